using System.Data.SqlClient;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;
using System;
using System.Threading;

namespace MELRERO.Data.Services.Agents.DbAccess
{
    [global::System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34506.0")]
    internal sealed class AgentPushInstallPersistManager : PersistManagerBase
    {
        #region Inline SQL

        /// <summary>
        /// UPDLOCK holds the push row from the read until the updates finish, so concurrent callers
        /// for the same cookie are serialized. Status only increases on the push row. The agent row
        /// is overwritten when it is older than the push creation, even if that lowers its status.
        /// An unknown cookie leaves the variables null, and nothing is updated.
        /// </summary>
        private const string UpdateDeploymentStatusWithPropagationQuery =
              "DECLARE @targetMachineId INT; "
            + "DECLARE @pushInstallId INT; "
            + "DECLARE @pushInstallCreated DATETIME; "

            + "SELECT @targetMachineId = [machineId], @pushInstallId = [id], @pushInstallCreated = [created] FROM [dbo].[AgentPushInstall] AS pushInstall WITH (UPDLOCK) WHERE pushInstall.[cookie] = @pCookie; "

            + "UPDATE [dbo].[AgentPushInstall] SET [status] = @pNewStatus, [lastModified] = @pLastModified WHERE [status] < @pNewStatus AND [id] = @pushInstallId; "

            + "UPDATE agent SET [status] = @pNewStatus, [lastModified] = @pLastModified FROM [dbo].[Agent] AS agent WHERE ( ISNULL(agent.[lastModified], CONVERT(DATETIME,0)) < @pushInstallCreated OR agent.[status] < @pNewStatus ) AND agent.[machineId] = @targetMachineId;";

        private const string UpdateTimeoutQuery =
            "UPDATE [dbo].[AgentPushInstall] SET [expirationDate] = @pExpirationDate WHERE [cookie] = @pCookie;";

        /// <summary>
        /// A push counts as non-expired only when expirationDate is strictly after the cutoff.
        /// </summary>
        private const string CountOfNonExpiredPushInstallsByAgentIdQuery =
              "SELECT COUNT(agentPushInstall.[id]) "
            + "FROM [dbo].[AgentPushInstall] AS agentPushInstall "
            + "INNER JOIN [dbo].[Agent] AS agent ON agentPushInstall.[machineId] = agent.[machineId] "
            + "WHERE agent.[agentId] = @pagentId AND agentPushInstall.[expirationDate] > @pcutoffTime";

        #endregion

        /// <summary>
        /// Initializes a new instance of the AgentPushInstallPersistManager class.
        /// </summary>
        internal AgentPushInstallPersistManager(Connection connection) : base(connection) {}

        /// <summary>
        /// Executes the "UpdateDeploymentStatusWithPropagation" operation against the database.
        /// The operation is executed in a blocking manner, i.e. the method will not return
        /// until the operation has completed.
        /// </summary>
        /// <param name="cookie">The value for the <c>cookie</c> database column.</param>
        /// <param name="newStatus">The value for the <c>status</c> database column.</param>
        /// <param name="lastModified">The value for the <c>lastModified</c> database column.</param>
        internal void UpdateDeploymentStatusWithPropagation(global::System.Guid cookie, short newStatus, global::System.DateTime lastModified)
        {
            // This is the only synchronous operation here; it blocks the calling thread until the
            // batch completes.
            using (SqlCommand c = CreateUpdateDeploymentStatusWithPropagationCommand(cookie, newStatus, lastModified))
            {
                ExecuteNonQuery(c, false);
            }
        }

        /// <summary>
        /// Executes the "UpdateTimeout" operation against the database.
        /// The operation is executed in a async manner.
        /// </summary>
        /// <param name="cookie">The value for the <c>cookie</c> database column.</param>
        /// <param name="expirationDate">The value for the <c>expirationDate</c> database column.</param>
        internal async System.Threading.Tasks.Task UpdateTimeoutAsync(global::System.Guid cookie, global::System.DateTime expirationDate, CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateUpdateTimeoutCommand(cookie, expirationDate))
            {
                await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        /// <summary>
        /// Executes the "CountOfNonExpiredPushInstallsByAgentId" operation against the database.
        /// The operation is executed in a async manner.
        /// </summary>
        /// <param name="agentId">The value for the <c>agentId</c> database column.</param>
        /// <param name="cutoffTime">The value for the <c>cutoffTime</c> database column.</param>
        /// <returns>The value returned from ExecuteScalar.</returns>
        internal async Task<int> CountOfNonExpiredPushInstallsByAgentIdAsync(byte[] agentId, global::System.DateTime cutoffTime, CancellationToken cancellationToken)
        {
            Validation.ValidateParameter(agentId, "agentId", 20);
            using (SqlCommand cmd = CreateCountOfNonExpiredPushInstallsByAgentIdCommand(agentId, cutoffTime))
            {
                // COUNT always returns exactly one int row, so the cast cannot see a null.
                return (int) await ExecuteScalarAsync(cmd, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        /// <summary>
        /// Creates a configured instance of the ICommand interface.
        /// </summary>
        /// <param name="cookie">The value for the <c>cookie</c> database column.</param>
        /// <param name="newStatus">The value for the <c>status</c> database column.</param>
        /// <param name="lastModified">The value for the <c>lastModified</c> database column.</param>
        /// <returns>A newly created IDbCommand object.</returns>
        private static SqlCommand CreateUpdateDeploymentStatusWithPropagationCommand(global::System.Guid cookie, short newStatus, global::System.DateTime lastModified)
        {
            SqlCommand c = null;
            try
            {
                c = DbCommandFactory.Create(UpdateDeploymentStatusWithPropagationQuery);
                c.CommandType = global::System.Data.CommandType.Text;
                c.Parameters.Add("@pCookie", global::System.Data.SqlDbType.UniqueIdentifier).Value = (object)cookie;
                // SmallInt matches the short AgentInstallState codes stored in the status columns.
                c.Parameters.Add("@pNewStatus", global::System.Data.SqlDbType.SmallInt).Value = (object)newStatus;
                c.Parameters.Add("@pLastModified", global::System.Data.SqlDbType.DateTime).Value = (object)lastModified;
                return c;
            }
            catch (global::System.Exception)
            {
                if (c != null)
                {
                    c.Dispose();
                }
                throw;
            }
        }

        /// <summary>
        /// Creates a configured instance of the ICommand interface.
        /// </summary>
        /// <param name="cookie">The value for the <c>cookie</c> database column.</param>
        /// <param name="expirationDate">The value for the <c>expirationDate</c> database column.</param>
        /// <returns>A newly created IDbCommand object.</returns>
        private static SqlCommand CreateUpdateTimeoutCommand(global::System.Guid cookie, global::System.DateTime expirationDate)
        {
            SqlCommand c = null;
            try
            {
                c = DbCommandFactory.Create(UpdateTimeoutQuery);
                c.CommandType = global::System.Data.CommandType.Text;
                c.Parameters.Add("@pCookie", global::System.Data.SqlDbType.UniqueIdentifier).Value = (object)cookie;
                c.Parameters.Add("@pExpirationDate", global::System.Data.SqlDbType.DateTime).Value = (object)expirationDate;
                return c;
            }
            catch (global::System.Exception)
            {
                if (c != null)
                {
                    c.Dispose();
                }
                throw;
            }
        }

        /// <summary>
        /// Creates a configured instance of the ICommand interface.
        /// </summary>
        /// <param name="agentId">The value for the <c>agentId</c> database column.</param>
        /// <param name="cutoffTime">The value for the <c>cutoffTime</c> database column.</param>
        /// <returns>A newly created IDbCommand object.</returns>
        private static SqlCommand CreateCountOfNonExpiredPushInstallsByAgentIdCommand(byte[] agentId, global::System.DateTime cutoffTime)
        {
            SqlCommand c = null;
            try
            {
                c = DbCommandFactory.Create(CountOfNonExpiredPushInstallsByAgentIdQuery);
                c.CommandType = global::System.Data.CommandType.Text;
                c.Parameters.Add("@pagentId", global::System.Data.SqlDbType.Binary, 20).Value = (object)agentId;
                c.Parameters.Add("@pcutoffTime", global::System.Data.SqlDbType.DateTime).Value = (object)cutoffTime;
                return c;
            }
            catch (global::System.Exception)
            {
                if (c != null)
                {
                    c.Dispose();
                }
                throw;
            }
        }
    }
}
