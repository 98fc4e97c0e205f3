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
    /// Persist manager for retrieving one or more records from the 'PatchTrend' table.
    /// </summary>
    [GeneratedCodeAttribute("DbalGenerator", "2.19.34467.0")]
    internal sealed class PatchTrendPersistManager : PersistManagerBase
    {
        
        /// <summary>
        /// `[dbo].[PatchTrend_SelectTop10ByMachineNameDomain]`
        /// </summary>
        private const string SelectTenMostRecentPatchScanResultsQuery = "[dbo].[PatchTrend_SelectTop10ByMachineNameDomain]";

        /// <summary>
        /// Initializes a new instance of the <see cref="PatchTrendPersistManager"/> class.
        /// </summary>
        /// <param name="connection">
        /// The connection managing this manager.
        /// </param>
        internal PatchTrendPersistManager(Connection connection)
            : 
                base(connection)
        {
        }

        #region Methods

        /// <summary>
        /// Creates command and selects a IList&lt;PatchTrendAccessor&gt; by MachineName, DomainName.
        /// </summary>
        /// <param name="machineName">The value for the MachineName parameter.</param>
        /// <param name="domainName">The value for the DomainName parameter.</param>
        /// <param name="cancellationToken">Cancellation Token</param>
        /// <returns>IList of PatchTrendAccessor</returns>
        internal async Task<IList<PatchTrendAccessor>> SelectTenMostRecentPatchScanResultsAsync(string machineName, string domainName, CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateSelectTenMostRecentPatchScanResultsCommand(machineName, domainName))
            {
                return await PopulateListAsync<PatchTrendAccessor>(cmd, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        /// <summary>
        /// Creates a command to select data.
        /// </summary>
        /// <param name="machineName">The value of the MachineName parameter.</param>
        /// <param name="domainName">The value of the DomainName parameter.</param>
        /// <returns>The newly created command.</returns>
        private static SqlCommand CreateSelectTenMostRecentPatchScanResultsCommand(string machineName, string domainName)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectTenMostRecentPatchScanResultsQuery);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@pMachineName", SqlDbType.NVarChar).Value = machineName;
                cmd.Parameters.Add("@pDomainName", SqlDbType.NVarChar).Value = domainName ?? (object)DBNull.Value;
                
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
