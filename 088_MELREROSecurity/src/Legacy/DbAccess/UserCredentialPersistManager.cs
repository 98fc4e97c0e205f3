using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Data.DbAccessLayer;


// Disables StyleCop errors and warnings in entire file.
#pragma warning disable 1587, 1591, 1592, 8073, SA1300, SA1101, SA1507, IDE1006, SA1508, SA1028, SA1623, SA1629, SA1124, SA1642, SA1402, SA1202, SA1405, SA1204, SA1502, SA1602



namespace MELRERO.Security.Legacy.DbAccess
{
	#region Concrete Persistment Manager: UserCredentialPersistManager
	/// <summary>
	/// This is a persistment manager for instances of UserCredential.
	/// </summary>
	[GeneratedCode("DbalGenerator", "2.19.34489.0")]
	internal sealed class UserCredentialPersistManager : PersistManagerBase
	{
		#region Constructors
		internal UserCredentialPersistManager(Connection connection)
			: base(connection)
		{
		}
		#endregion Constructors


		#region Non-public Methods
		private const String DeleteObjectsQuery = @"
IF (NOT EXISTS (SELECT [TABLE_NAME] FROM INFORMATION_SCHEMA.TABLES WHERE [TABLE_NAME] = N'UserCredential' AND [TABLE_SCHEMA] = N'dbo')) BEGIN RETURN; END;

DELETE usages
FROM [dbo].[UserCredentialUsage] AS usages
INNER JOIN [dbo].[UserCredential] AS cred ON cred.[id] = usages.[userCredentialId]
INNER JOIN @pUids AS candidates ON candidates.[Uid] = ISNULL(cred.[parentUid], cred.[uid]);

DELETE cred
FROM [dbo].[UserCredential] AS cred
INNER JOIN @pUids AS candidates ON candidates.[Uid] = ISNULL(cred.[parentUid], cred.[uid]);

IF (NOT EXISTS (SELECT * FROM [dbo].[UserCredential]))
BEGIN
DROP TABLE [dbo].[UserCredentialUsage];
DROP TABLE [dbo].[UserCredential];
END
";

		private const String SelectByOwnerSidMachineSidQuery = @"
IF (NOT EXISTS (SELECT [TABLE_NAME] FROM INFORMATION_SCHEMA.TABLES WHERE [TABLE_NAME] = N'UserCredential' AND [TABLE_SCHEMA] = N'dbo'))
BEGIN
    SELECT * FROM [dbo].[Credential] WHERE [Id] = -1;
    SELECT * FROM [dbo].[Credential] WHERE [Id] = -1;
END
ELSE
BEGIN
    WITH TargetCredentialWithState AS (
        SELECT cred.[uid], CAST(COUNT(shared.[id]) AS BIT) AS sharedWithService
        FROM [dbo].[UserCredential] AS cred
        LEFT OUTER JOIN [dbo].[UserCredential] AS shared ON cred.[uid] = shared.parentUid
        WHERE cred.[ownerSid] = @pOwnerSid
            AND cred.[ownerMachineSid] = @pOwnerMachineSid
        GROUP BY cred.[uid])

    SELECT
        cred.[id],
        cred.[uid],
        cred.[parentUid],
        targetCred.[sharedWithService],
        cred.[name],
        cred.[userName],
        cred.[password],
        cred.[ownerSid],
        cred.[ownerMachineSid]
    FROM [dbo].[UserCredential] AS cred
    INNER JOIN TargetCredentialWithState AS targetCred ON targetCred.[uid] = cred.[uid];

    SELECT
        usage.[userCredentialId],
        usage.[entityId],
        usage.[usageType]
    FROM [dbo].[UserCredentialUsage] AS usage
    INNER JOIN [dbo].[UserCredential] AS cred ON usage.[userCredentialId] = cred.[id]
    WHERE cred.[ownerSid] = @pOwnerSid
        AND cred.[ownerMachineSid] = @pOwnerMachineSid;
END
";
		#endregion Non-public Methods

		#region DeleteObjects
		internal async Task DeleteObjectsAsync(UidCollection uids, CancellationToken cancellationToken)
		{
			if (uids is null) { throw new ArgumentNullException(nameof(uids)); }
			using (SqlCommand cmd = CreateDeleteObjectsCommand(uids))
			{
				await ExecuteNonQueryAsync(cmd, chkRowCount: false, cancellationToken)
					.ConfigureAwait(false);
			}
		}

		private static SqlCommand CreateDeleteObjectsCommand(UidCollection uids)
		{
			SqlCommand result = null;
			try
			{
				result = DbCommandFactory.Create(DeleteObjectsQuery);
				result.CommandType = CommandType.Text;

				result.Parameters.Add(new SqlParameter("@pUids", SqlDbType.Structured)
				{
					TypeName = "[dbo].[UidSelection]"
				}).Value = uids;

				return result;
			}
			catch (Exception)
			{
				result?.Dispose();
				throw;
			}
		}
		#endregion DeleteObjects

		#region SelectByOwnerSidMachineSid
		internal async Task<(IList<UserCredentialAccessor> credentials, IList<UserCredentialUsageAccessor> usages)> SelectByOwnerSidMachineSidAsync(Byte[] ownerSid, Byte[] ownerMachineSid, CancellationToken cancellationToken)
		{
			Validation.ValidateParameter(ownerSid, nameof(ownerSid), CredentialAccessor.OwnerSidLength);
			Validation.ValidateParameter(ownerMachineSid, nameof(ownerMachineSid), CredentialAccessor.OwnerMachineSidLength);
			using (SqlCommand cmd = CreateSelectByOwnerSidMachineSidCommand(ownerSid, ownerMachineSid))
			{
				return (await PopulateMultipleResultListAsync<UserCredentialAccessor, UserCredentialUsageAccessor>(cmd, cancellationToken)
					.ConfigureAwait(false)).ToValueTuple();
			}
		}

		private static SqlCommand CreateSelectByOwnerSidMachineSidCommand(Byte[] ownerSid, Byte[] ownerMachineSid)
		{
			SqlCommand result = null;
			try
			{
				result = DbCommandFactory.Create(SelectByOwnerSidMachineSidQuery);
				result.CommandType = CommandType.Text;

				result.Parameters.Add("@pOwnerSid", SqlDbType.VarBinary, 68).Value = ownerSid;
				result.Parameters.Add("@pOwnerMachineSid", SqlDbType.VarBinary, 68).Value = ownerMachineSid;

				return result;
			}
			catch (Exception)
			{
				result?.Dispose();
				throw;
			}
		}
		#endregion SelectByOwnerSidMachineSid
	}
	#endregion Concrete Persistment Manager: UserCredentialPersistManager
}
