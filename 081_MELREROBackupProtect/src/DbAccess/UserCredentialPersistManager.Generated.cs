#pragma warning disable 618
#pragma warning disable 612
#pragma warning disable 414
#pragma warning disable 219
#pragma warning disable 8019
#pragma warning disable 168

namespace MELRERO.Backup.Protect.DbAccess
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Collections.Generic;
    using System.Security;
    using System.Security.Cryptography;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Core.Security;
    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Core;
    using static MELRERO.Data.DbAccessLayer.Validation;
    #region UserCredentialPersistManager

    [GeneratedCode("DbalGenerator", "2.19.34521.0")]
    internal sealed class UserCredentialPersistManager : PersistManagerBase
    {
        const string CreateTempTableQuery = "CREATE TABLE [#UserCredential]\r\n(\r\n\t[id]\t\tINT NULL,\r\n\t[uid]\t\tUNIQUEIDENTIFIER NOT NULL,\r\n\t[parentUid]\tUNIQUEIDENTIFIER NULL,\r\n\t[name]\t\tNVARCHAR(100) COLLATE DATABASE_DEFAULT NULL,\r\n\t[userName]\tVARBINARY(512) NOT NULL,\r\n\t[password]\tVARBINARY(1024) NOT NULL,\r\n\t[ownerSid]\tVARBINARY(68) NULL,\r\n\t[ownerMachineSid] VARBINARY(68) NULL\r\n)\r\n";

        const string DeleteInvalidCredentialsQuery = "UPDATE [dbo].[MachineDeployment]\r\nSET    [adminPassword] = NULL,\r\n       [adminUsername] = NULL,\r\n       [viUsername] = NULL,\r\n       [viPassword] = NULL";

        const string UpdateOwnerSidOwnerMachineSidQuery = "UPDATE [dbo].[Credential]\r\nSET    [OwnerSid] = @pCurrentOwnerSid,\r\n       [OwnerMachineSid] = @pCurrentOwnerMachineSid\r\nWHERE  [OwnerSid] = @pOriginalOwnerSid\r\n       AND [OwnerMachineSid] = @pOriginalOwnerMachineSid;\r\nIF (EXISTS\r\n    (\r\n        SELECT [TABLE_NAME]\r\n        FROM   INFORMATION_SCHEMA.TABLES\r\n        WHERE  [TABLE_NAME] = N'UserCredential'\r\n               AND [TABLE_SCHEMA] = N'dbo'\r\n    )\r\n   )\r\nBEGIN\r\n    UPDATE [dbo].[UserCredential]\r\n    SET    [ownerSid] = @pCurrentOwnerSid,\r\n           [ownerMachineSid] = @pCurrentOwnerMachineSid\r\n    WHERE  [ownerSid] = @pOriginalOwnerSid\r\n           AND [ownerMachineSid] = @pOriginalOwnerMachineSid;\r\nEND\r\n";

        const string UpdateUserNamePasswordQuery = "UPDATE [dbo].[UserCredential]\r\nSET    [password] = newCreds.[password],\r\n       [userName] = newCreds.[userName]\r\nFROM   [#UserCredential] AS newCreds\r\n       INNER JOIN [dbo].[UserCredential] AS originalCreds\r\n       ON newCreds.[uid] = originalCreds.[uid];\r\n\r\nDROP TABLE [#UserCredential];";
        internal UserCredentialPersistManager(Connection connection)
        : base(connection)
        {
        }

        #region Bulk Insert

        internal Task BulkInsertAsync(IEnumerable<UserCredentialAccessor> accessors, CancellationToken cancellationToken)
        {
            return BulkInsertAsync("[#UserCredential]", accessors, UserCredentialAccessor.CreateBulkCopyColumnMappings, cancellationToken);
        }
        #endregion
        internal async Task CreateTempTableAsync(CancellationToken cancellationToken)
        {
            // Query contains no data sensitive elements and can be traced.
            using (var cmd = CreateCreateTempTableCommand())
            {
                await ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
            }
        }

        internal async Task DeleteInvalidCredentialsAsync(CancellationToken cancellationToken)
        {
            // Query contains no data sensitive elements and can be traced.
            using (var cmd = CreateDeleteInvalidCredentialsCommand())
            {
                await ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
            }
        }

        internal async Task UpdateOwnerSidOwnerMachineSidAsync(byte[] currentOwnerSid, byte[] currentOwnerMachineSid, byte[] originalOwnerSid, byte[] originalOwnerMachineSid, CancellationToken cancellationToken)
        {
            ValidateParameter(currentOwnerSid, "currentOwnerSid", 68);
            ValidateParameter(currentOwnerMachineSid, "currentOwnerMachineSid", 68);
            ValidateParameter(originalOwnerSid, "originalOwnerSid", 68);
            ValidateParameter(originalOwnerMachineSid, "originalOwnerMachineSid", 68);

            // Query contains no data sensitive elements and can be traced.
            using (var cmd = CreateUpdateOwnerSidOwnerMachineSidCommand(currentOwnerSid, currentOwnerMachineSid, originalOwnerSid, originalOwnerMachineSid))
            {
                await ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
            }
        }

        internal async Task UpdateUserNamePasswordAsync(CancellationToken cancellationToken)
        {
            // Query contains no data sensitive elements and can be traced.
            using (var cmd = CreateUpdateUserNamePasswordCommand())
            {
                await ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
            }
        }

        static SqlCommand CreateCreateTempTableCommand()
        {
            SqlCommand result = null;

            try
            {
                // Query contains no data sensitive elements and can be traced.
                result = DbCommandFactory.Create(CreateTempTableQuery);
                result.CommandType = System.Data.CommandType.Text;
                return result;
            }
            catch (Exception)
            {
                result?.Dispose();
                throw;
            }
        }

        static SqlCommand CreateDeleteInvalidCredentialsCommand()
        {
            SqlCommand result = null;

            try
            {
                // Query contains no data sensitive elements and can be traced.
                result = DbCommandFactory.Create(DeleteInvalidCredentialsQuery);
                result.CommandType = System.Data.CommandType.Text;
                return result;
            }
            catch (Exception)
            {
                result?.Dispose();
                throw;
            }
        }

        static SqlCommand CreateUpdateOwnerSidOwnerMachineSidCommand(byte[] currentOwnerSid, byte[] currentOwnerMachineSid, byte[] originalOwnerSid, byte[] originalOwnerMachineSid)
        {
            SqlCommand result = null;

            try
            {
                // Query contains no data sensitive elements and can be traced.
                result = DbCommandFactory.Create(UpdateOwnerSidOwnerMachineSidQuery);
                result.CommandType = System.Data.CommandType.Text;
                result.Parameters.Add("@pCurrentOwnerSid", SqlDbType.VarBinary, 68).Value = currentOwnerSid;
                result.Parameters.Add("@pCurrentOwnerMachineSid", SqlDbType.VarBinary, 68).Value = currentOwnerMachineSid;
                result.Parameters.Add("@pOriginalOwnerSid", SqlDbType.VarBinary, 68).Value = originalOwnerSid;
                result.Parameters.Add("@pOriginalOwnerMachineSid", SqlDbType.VarBinary, 68).Value = originalOwnerMachineSid;
                return result;
            }
            catch (Exception)
            {
                result?.Dispose();
                throw;
            }
        }

        static SqlCommand CreateUpdateUserNamePasswordCommand()
        {
            SqlCommand result = null;

            try
            {
                // Query contains no data sensitive elements and can be traced.
                result = DbCommandFactory.Create(UpdateUserNamePasswordQuery);
                result.CommandType = System.Data.CommandType.Text;
                return result;
            }
            catch (Exception)
            {
                result?.Dispose();
                throw;
            }
        }
    }
    #endregion
}
#pragma warning restore 8019
#pragma warning restore 168
#pragma warning restore 219
#pragma warning restore 414
#pragma warning restore 612
#pragma warning restore 618
