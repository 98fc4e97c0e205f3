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
    /// Persist manager for retrieving one or more records from the 'AgentVsAgentless' table.
    /// </summary>
    [GeneratedCodeAttribute("DbalGenerator", "2.19.34467.0")]
    internal sealed class AgentVsAgentlessPersistManager : PersistManagerBase
    {
        
        /// <summary>
        /// `SELECT agentCount = ( SELECT COUNT(a.[id]) FROM [dbo].[Agent] AS a INNER JOIN
        /// [dbo].[ManagedMachines] AS mm ON a.[machineId] = mm.[mmKey] WHERE a.[agentId] IS
        /// NOT NULL ), agentlessCount = ( SELECT COUNT(mm.[mmKey]) FROM [dbo].[ManagedMachines]
        /// AS mm LEFT OUTER JOIN [dbo].[Agent] AS a ON mm.[mmKey] = a.[machineId] WHERE
        /// a.[machineId] IS NULL )`
        /// </summary>
        private const string SelectQuery = "SELECT agentCount = ( SELECT COUNT(a.[id]) FROM [dbo].[Agent] AS a INNER JOIN [dbo" +
            "].[ManagedMachines] AS mm ON a.[machineId] = mm.[mmKey] WHERE a.[agentId] IS NOT NULL ), " +
            "agentlessCount = ( SELECT COUNT(mm.[mmKey]) FROM [dbo].[ManagedMachines] AS mm LEFT OUTER " +
            "JOIN [dbo].[Agent] AS a ON mm.[mmKey] = a.[machineId] WHERE a.[machineId] IS NULL )";

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentVsAgentlessPersistManager"/> class.
        /// </summary>
        /// <param name="connection">
        /// The connection managing this manager.
        /// </param>
        internal AgentVsAgentlessPersistManager(Connection connection)
            : 
                base(connection)
        {
        }

        #region Methods

        /// <summary>
        /// Selects a(n) <see cref="AgentVsAgentlessAccessor"/> object asynchronously from the database.
        /// </summary>
        /// <param name="cancellationToken">Cancellation Token</param>
        /// <returns>Found accessor.</returns>
        internal async Task<AgentVsAgentlessAccessor> SelectAsync(CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateSelectCommand())
            {
                return await PopulateObjectAsync<AgentVsAgentlessAccessor>(cmd, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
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
