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
    /// Persist manager for retrieving one or more records from the 'OSDistribution' table.
    /// </summary>
    [GeneratedCodeAttribute("DbalGenerator", "2.19.34467.0")]
    internal sealed class OSDistributionPersistManager : PersistManagerBase
    {
        
        /// <summary>
        /// `SELECT [Occurrences], [Name], [ProductLevel] FROM [dbo].[OSDistribution]`
        /// </summary>
        private const string SelectAllQuery = "SELECT [Occurrences], [Name], [ProductLevel] FROM [dbo].[OSDistribution]";

        /// <summary>
        /// Initializes a new instance of the <see cref="OSDistributionPersistManager"/> class.
        /// </summary>
        /// <param name="connection">
        /// The connection managing this manager.
        /// </param>
        internal OSDistributionPersistManager(Connection connection)
            : 
                base(connection)
        {
        }

        #region Methods

        /// <summary>
        /// Selects all <see cref="OSDistributionAccessor"/> objects asynchronously from the database.
        /// </summary>
        /// <param name="cancellationToken">Cancellation Token</param>
        /// <returns>All the found accessors.</returns>
        internal async Task<IList<OSDistributionAccessor>> SelectAllAsync(CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateSelectAllCommand())
            {
                return await PopulateListAsync<OSDistributionAccessor>(cmd, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        /// <summary>
        /// Creates a command to select all data.
        /// </summary>
        /// <returns>The newly created command.</returns>
        private static SqlCommand CreateSelectAllCommand()
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectAllQuery);
                cmd.CommandType = CommandType.Text;
                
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
