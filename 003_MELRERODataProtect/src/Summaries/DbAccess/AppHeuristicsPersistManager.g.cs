namespace MELRERO.Data.Protect.Summaries.DbAccess
{
    using System.CodeDom.Compiler;
    using System;
    using MELRERO.Data.DbAccessLayer;
    using System.Data;
    using System.Data.SqlClient;
    using System.Threading;
    using System.Threading.Tasks;
    
    
    /// <summary>
    /// Persist manager for retrieving one or more records from the 'Heuristics' table.
    /// </summary>
    [GeneratedCodeAttribute("DbalGenerator", "2.19.34467.0")]
    internal sealed class AppHeuristicsPersistManager : PersistManagerBase
    {
        
        /// <summary>
        /// `SELECT COUNT(*) AS scanCount FROM [dbo].[Scans]`
        /// </summary>
        private const string SelectQuery = "SELECT COUNT(*) AS scanCount FROM [dbo].[Scans]";

        /// <summary>
        /// Initializes a new instance of the <see cref="AppHeuristicsPersistManager"/> class.
        /// </summary>
        /// <param name="connection">
        /// The connection managing this manager.
        /// </param>
        internal AppHeuristicsPersistManager(Connection connection)
            : 
                base(connection)
        {
        }

        #region Methods

        /// <summary>
        /// Selects a(n) <see cref="AppHeuristicsAccessor"/> object asynchronously from the database.
        /// </summary>
        /// <param name="cancellationToken">Cancellation Token</param>
        /// <returns>Found accessor.</returns>
        internal async Task<AppHeuristicsAccessor> SelectAsync(CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateSelectCommand())
            {
                return await PopulateObjectAsync<AppHeuristicsAccessor>(cmd, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        /// <summary>
        /// Creates a command to select data.
        /// </summary>
        /// <returns>The newly created command.</returns>
        private static SqlCommand CreateSelectCommand()
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectQuery);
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
