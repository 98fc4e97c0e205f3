/*
 * Inserts one agent registration log entry and hands back the same accessor with its
 * database-assigned id filled in. InsertObjectAsync rejects a null accessor and runs the base
 * class's insert preparation. It then builds a parameterised INSERT from the accessor's fields and
 * runs it. Finally it copies the output identity into the accessor, so the caller's reference sees
 * the new Id.
 */
using System.Data.SqlClient;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;
using System;
using System.Threading;

namespace MELRERO.Data.Services.Agents.DbAccess
{
    [global::System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class AgentRegistrationLogPersistManager : PersistManagerBase
    {
        #region Inline SQL

        /// <summary>
        /// SCOPE_IDENTITY returns the identity generated by this INSERT in this scope, so inserts
        /// done elsewhere, such as by triggers, do not change the returned id.
        /// </summary>
        private const string InsertObjectQuery = "INSERT INTO [dbo].[AgentRegistrationLog] ( [userName], [selectedPolicyId], [selectedPolicyName], [dateTime], [agentId], [ipAddress] ) VALUES ( @puserName, @pselectedPolicyId, @pselectedPolicyName, @pdateTime, @pagentId, @pipAddress ); SELECT @pid = SCOPE_IDENTITY();";

        #endregion

        /// <summary>
        /// Initializes a new instance of the AgentRegistrationLogPersistManager class.
        /// </summary>
        internal AgentRegistrationLogPersistManager(Connection connection) : base(connection) {}

        /// <summary>
        /// Executes the "InsertObject" operation against the database.
        /// The operation is executed in a async manner.
        /// </summary>
        /// <param name="accessor">The <c>AgentRegistrationLogAccessor</c> instance.</param>
        /// <returns>The <c>AgentRegistrationLogAccessor</c> instance.</returns>
        internal async Task<AgentRegistrationLogAccessor> InsertObjectAsync(AgentRegistrationLogAccessor accessor, CancellationToken cancellationToken)
        {
            if (accessor == null)
            {
                throw new ArgumentNullException("accessor");
            }
            // Runs before any command exists, so a failure here leaves nothing to dispose.
            PrepareInsert(accessor);
            using (SqlCommand cmd = CreateInsertObjectCommand(accessor))
            {
                await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                // The output parameter is only populated once execution has finished, which is why
                // it is read after the await and inside the using block.
                accessor._data.Id = (System.Int32)cmd.Parameters["@pid"].Value;
            }
            return accessor;
        }

        /// <summary>
        /// Creates a configured instance of the ICommand interface.
        /// </summary>
        /// <param name="accessor">The <c>AgentRegistrationLogAccessor</c> instance with column values.</param>
        /// <returns>A newly created IDbCommand object.</returns>
        private static SqlCommand CreateInsertObjectCommand(AgentRegistrationLogAccessor accessor)
        {
            SqlCommand c = null;
            try
            {
                c = DbCommandFactory.Create(InsertObjectQuery);
                c.CommandType = global::System.Data.CommandType.Text;
                // Output direction lets the INSERT text hand the new identity back through this
                // parameter without a result set.
                c.Parameters.Add("@pid", global::System.Data.SqlDbType.Int).Direction = global::System.Data.ParameterDirection.Output;
                // Null optional strings are sent as DBNull, since a SQL NULL has to be passed as
                // DBNull.Value.
                c.Parameters.Add("@puserName", global::System.Data.SqlDbType.NVarChar, 255).Value = (object)accessor._data.UserName ?? global::System.DBNull.Value;
                c.Parameters.Add("@pselectedPolicyId", global::System.Data.SqlDbType.UniqueIdentifier).Value = (object)accessor._data.SelectedPolicyId;
                c.Parameters.Add("@pselectedPolicyName", global::System.Data.SqlDbType.NVarChar, 255).Value = (object)accessor._data.SelectedPolicyName ?? global::System.DBNull.Value;
                c.Parameters.Add("@pdateTime", global::System.Data.SqlDbType.DateTime).Value = (object)accessor._data.DateTime;
                // agentId gets no DBNull fallback because the column is required.
                c.Parameters.Add("@pagentId", global::System.Data.SqlDbType.Binary, 20).Value = (object)accessor._data.AgentId;
                // The VarBinary length of 16 matches IpAddressLength, which the accessor's setter
                // already enforces.
                c.Parameters.Add("@pipAddress", global::System.Data.SqlDbType.VarBinary, 16).Value = (object)accessor._data.IpAddress ?? global::System.DBNull.Value;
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
