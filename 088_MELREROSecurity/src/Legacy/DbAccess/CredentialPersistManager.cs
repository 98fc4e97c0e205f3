using System;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Services;


// Disables StyleCop errors and warnings in entire file.
#pragma warning disable 1587, 1591, 1592, 8073, SA1300, SA1101, SA1507, IDE1006, SA1508, SA1028, SA1623, SA1629, SA1124, SA1642, SA1402, SA1202, SA1405, SA1204, SA1502, SA1602



namespace MELRERO.Security.Legacy.DbAccess
{
	#region Concrete Persistment Manager: CredentialPersistManager
	/// <summary>
	/// This is a persistment manager for instances of Credential.
	/// </summary>
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class CredentialPersistManager : PersistManagerBase
	{
		#region Constructors
		internal CredentialPersistManager(Connection connection)
			: base(connection)
		{
		}
		#endregion Constructors


		#region Non-public Methods
		private const String InsertOrUpdateQuery = @"
DECLARE @calculatedName NVARCHAR(100) = @pName;
DECLARE @idx INT = -1;
WHILE @idx >= -99
BEGIN
    IF (EXISTS (
        SELECT *
        FROM [dbo].[Credential]
        WHERE [Name] = @calculatedName
            AND [Uid] <> @pUid
    ))
    BEGIN
        SET @calculatedName = LEFT(@pName, 97) + FORMAT(@idx, 'd2');
    END
    ELSE
    BEGIN
        BREAK;
    END

    SET @idx = @idx - 1;
END

SELECT @pId = [Id]
FROM [dbo].[Credential]
WHERE [Uid] = @pUid;

IF (@pId IS NOT NULL)
BEGIN
    UPDATE [dbo].[Credential]
    SET [Name] = @calculatedName,
        [UserName] = @pUserName,
        [EncryptedPassword] = @pEncryptedPassword,
        [OwnerSid] = @pOwnerSid,
        [OwnerMachineSid] = @pOwnerMachineSid
    WHERE [Id] = @pId;

    DELETE FROM [dbo].[CredentialUsage]
    WHERE [CredentialId] = @pId
        AND [UsageType] NOT IN (3, 4, 9);

    DELETE [dbo].[CredentialAccess]
    FROM [dbo].[CredentialAccess] AS access
    LEFT OUTER JOIN [dbo].[CredentialUsage] AS usage ON usage.[SubjectKeyIdentifier] = access.[SubjectKeyIdentifier]
        AND usage.[CredentialId] = access.[CredentialId]
    WHERE access.[CredentialId] = @pId
        AND usage.[CredentialId] IS NULL;
END
ELSE
BEGIN
    INSERT INTO [dbo].[Credential] (
        [Uid],
        [Name],
        [UserName],
        [EncryptedPassword],
        [OwnerSid],
        [OwnerMachineSid]
    )
    VALUES (
        @pUid,
        @calculatedName,
        @pUserName,
        @pEncryptedPassword,
        @pOwnerSid,
        @pOwnerMachineSid
    );

    SELECT @pId = SCOPE_IDENTITY();
END;

WITH newAccess AS (SELECT @pId AS [CredentialId], [blob] FROM @pAccess)
INSERT INTO [dbo].[CredentialAccess]
SELECT @pId, [blob]
FROM newAccess AS candidate
LEFT OUTER JOIN [dbo].[CredentialAccess] AS existing ON candidate.[blob] = existing.[SubjectKeyIdentifier]
    AND candidate.[CredentialId] = existing.[CredentialId]
WHERE existing.[CredentialId] IS NULL;
";

		#endregion Non-public Methods

		#region InsertOrUpdate
		internal async Task<CredentialAccessor> InsertOrUpdateAsync(CredentialAccessor accessor, VarBinaryCollection access, CancellationToken cancellationToken)
		{
			if (accessor is null) { throw new ArgumentNullException(nameof(accessor)); }
			if (access is null) { throw new ArgumentNullException(nameof(access)); }
			PrepareInsert(accessor);
			using (SqlCommand cmd = CreateInsertOrUpdateCommand(accessor, access))
			{
				await ExecuteNonQueryAsync(cmd, chkRowCount: true, cancellationToken)
					.ConfigureAwait(false);
				accessor._data.Id = (Int32)cmd.Parameters["@pId"].Value;
				return accessor;
			}
		}

		private static SqlCommand CreateInsertOrUpdateCommand(CredentialAccessor accessor, VarBinaryCollection access)
		{
			SqlCommand result = null;
			try
			{
				result = DbCommandFactory.Create(InsertOrUpdateQuery);
				result.CommandType = CommandType.Text;

				result.Parameters.Add("@pId", SqlDbType.Int).Direction = ParameterDirection.Output;
				result.Parameters.Add("@pUid", SqlDbType.UniqueIdentifier).Value = accessor._data.Uid;
				result.Parameters.Add("@pName", SqlDbType.NVarChar, 100).Value = accessor._data.Name;
				result.Parameters.Add("@pUserName", SqlDbType.NVarChar, 256).Value = accessor._data.UserName;
				result.Parameters.Add("@pEncryptedPassword", SqlDbType.VarBinary, -1).Value = accessor._data.EncryptedPassword;
				result.Parameters.Add("@pOwnerSid", SqlDbType.VarBinary, 68).Value = accessor._data.OwnerSid;
				result.Parameters.Add("@pOwnerMachineSid", SqlDbType.VarBinary, 68).Value = accessor._data.OwnerMachineSid;
				result.Parameters.Add(new SqlParameter("@pAccess", SqlDbType.Structured)
				{
					TypeName = "[dbo].[VarBinarySelection]"
				}).Value = access;

				return result;
			}
			catch (Exception)
			{
				result?.Dispose();
				throw;
			}
		}
		#endregion InsertOrUpdate
	}
	#endregion Concrete Persistment Manager: CredentialPersistManager
}
