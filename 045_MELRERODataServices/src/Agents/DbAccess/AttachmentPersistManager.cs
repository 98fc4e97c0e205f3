using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;
using System.Threading;

namespace MELRERO.Data.Services.Agents.DbAccess
{
    [global::System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class AttachmentPersistManager : PersistManagerBase
    {
        #region Inline SQL

        private const string InsertObjectQuery = "INSERT INTO [dbo].[Attachment] ( [uid], [type], [attachmentBlob], [created] ) VALUES ( @puid, @ptype, @pattachmentBlob, @pcreated ); SELECT @pid = SCOPE_IDENTITY();";

        /// <summary>
        /// Agents are matched by their 20-byte agentId, not by the internal Agent.id.
        /// AgentAttachment joins on the attachment uid, so one attachment can be linked to many
        /// agents.
        /// </summary>
        private const string SelectByAgentIdAndAcknowledgedQuery = "SELECT attachment.[id], attachment.[uid], attachment.[type], attachment.[attachmentBlob], attachment.[created] FROM [dbo].[Attachment] AS attachment INNER JOIN [dbo].[AgentAttachment] AS agentAttachment ON attachment.[uid] = agentAttachment.[attachmentUid] INNER JOIN [dbo].[Agent] AS agent ON agentAttachment.[agentId] = agent.[id] WHERE agentAttachment.[acknowledged] = @pAcknowledged AND agent.[agentId] = @pagentId;";

        #endregion

        /// <summary>
        /// Initializes a new instance of the AttachmentPersistManager class.
        /// </summary>
        internal AttachmentPersistManager(Connection connection) : base(connection) {}

        /// <summary>
        /// Executes the "InsertObject" operation against the database.
        /// The operation is executed in a async manner.
        /// </summary>
        /// <param name="accessor">The <c>AttachmentAccessor</c> instance.</param>
        /// <returns>The <c>AttachmentAccessor</c> instance.</returns>
        internal async Task<AttachmentAccessor> InsertObjectAsync(AttachmentAccessor accessor, CancellationToken cancellationToken)
        {
            if (accessor == null)
            {
                throw new ArgumentNullException("accessor");
            }
            // Rejects the row before any SQL runs if required fields are unset.
            PrepareInsert(accessor);
            using (SqlCommand cmd = CreateInsertObjectCommand(accessor))
            {
                await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                // The output parameter only holds the new identity once the command has executed.
                accessor._data.Id = (System.Int32)cmd.Parameters["@pid"].Value;
            }
            return accessor;
        }

        /// <summary>
        /// Creates a configured instance of the ICommand interface.
        /// </summary>
        /// <param name="accessor">The <c>AttachmentAccessor</c> instance with column values.</param>
        /// <returns>A newly created IDbCommand object.</returns>
        private static SqlCommand CreateInsertObjectCommand(AttachmentAccessor accessor)
        {
            SqlCommand c = null;
            try
            {
                c = DbCommandFactory.Create(InsertObjectQuery);
                c.CommandType = global::System.Data.CommandType.Text;
                c.Parameters.Add("@pid", global::System.Data.SqlDbType.Int).Direction = global::System.Data.ParameterDirection.Output;
                c.Parameters.Add("@puid", global::System.Data.SqlDbType.UniqueIdentifier).Value = (object)accessor._data.Uid;
                c.Parameters.Add("@ptype", global::System.Data.SqlDbType.Int).Value = (object)accessor._data.Type;
                // A size of -1 maps the parameter to varbinary(max), so the blob has no length
                // limit.
                c.Parameters.Add("@pattachmentBlob", global::System.Data.SqlDbType.VarBinary, -1).Value = (object)accessor._data.AttachmentBlob;
                c.Parameters.Add("@pcreated", global::System.Data.SqlDbType.DateTime).Value = (object)accessor._data.Created;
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
        /// Executes the "SelectByAgentIdAndAcknowledged" operation against the database.
        /// The operation is executed in a async manner.
        /// </summary>
        /// <param name="agentId">The value for the <c>agentId</c> database column.</param>
        /// <param name="acknowledged">The value for the <c>acknowledged</c> database column.</param>
        /// <returns>A list of matching <c>AttachmentAccessor</c> instances.</returns>
        internal async Task<global::System.Collections.Generic.IList<AttachmentAccessor>> SelectByAgentIdAndAcknowledgedAsync(byte[] agentId, bool acknowledged, CancellationToken cancellationToken)
        {
            // Validated before the command is built, because Binary(20) would silently pad or
            // truncate a wrong-length id.
            Validation.ValidateParameter(agentId, "agentId", 20);
            // The command is disposed once the list has been fully read.
            using (SqlCommand cmd = CreateSelectByAgentIdAndAcknowledgedCommand(agentId, acknowledged))
            {
                return await PopulateListAsync<AttachmentAccessor>(cmd, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        /// <summary>
        /// Creates a configured instance of the ICommand interface.
        /// </summary>
        /// <param name="agentId">The value for the <c>agentId</c> database column.</param>
        /// <param name="acknowledged">The value for the <c>acknowledged</c> database column.</param>
        /// <returns>A newly created IDbCommand object.</returns>
        private static SqlCommand CreateSelectByAgentIdAndAcknowledgedCommand(byte[] agentId, bool acknowledged)
        {
            SqlCommand c = null;
            try
            {
                c = DbCommandFactory.Create(SelectByAgentIdAndAcknowledgedQuery);
                c.CommandType = global::System.Data.CommandType.Text;
                c.Parameters.Add("@pagentId", global::System.Data.SqlDbType.Binary, 20).Value = (object)agentId;
                c.Parameters.Add("@pAcknowledged", global::System.Data.SqlDbType.Bit).Value = (object)acknowledged;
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
