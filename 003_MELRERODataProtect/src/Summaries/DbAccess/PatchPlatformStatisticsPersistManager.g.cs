namespace MELRERO.Data.Protect.Summaries.DbAccess
{
    using System.CodeDom.Compiler;
    using System;
    using MELRERO.Data.DbAccessLayer;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Threading;
    using System.Threading.Tasks;
    
    
    /// <summary>
    /// Persist manager for retrieving one or more records from the 'PatchPlatformStatistics' table.
    /// </summary>
    [GeneratedCodeAttribute("DbalGenerator", "2.19.34467.0")]
    internal sealed class PatchPlatformStatisticsPersistManager : PersistManagerBase
    {
        
        /// <summary>
        /// `[dbo].[PatchPlatformStatistics_SelectByAge]`
        /// </summary>
        private const string SelectByAgeQuery = "[dbo].[PatchPlatformStatistics_SelectByAge]";

        /// <summary>
        /// Initializes a new instance of the <see cref="PatchPlatformStatisticsPersistManager"/> class.
        /// </summary>
        /// <param name="connection">
        /// The connection managing this manager.
        /// </param>
        internal PatchPlatformStatisticsPersistManager(Connection connection)
            : 
                base(connection)
        {
        }

        #region Methods

        /// <summary>
        /// Creates command and selects a IList&lt;PatchPlatformStatisticsAccessor&gt; by MaxAssessmentAge.
        /// </summary>
        /// <param name="maxAssessmentAge">The value for the MaxAssessmentAge parameter.</param>
        /// <param name="cancellationToken">Cancellation Token</param>
        /// <returns>IList of PatchPlatformStatisticsAccessor</returns>
        internal async Task<IList<PatchPlatformStatisticsAccessor>> SelectByAgeAsync(DateTime maxAssessmentAge, CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateSelectByAgeCommand(maxAssessmentAge))
            {
                return await PopulateListAsync<PatchPlatformStatisticsAccessor>(cmd, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        /// <summary>
        /// Creates a command to select data.
        /// </summary>
        /// <param name="maxAssessmentAge">The value of the MaxAssessmentAge parameter.</param>
        /// <returns>The newly created command.</returns>
        private static SqlCommand CreateSelectByAgeCommand(DateTime maxAssessmentAge)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectByAgeQuery);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@pMaxAssessmentAge", SqlDbType.DateTime).Value = maxAssessmentAge;
                
                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                
                throw;
            }
        }
        #endregion
    }
}
