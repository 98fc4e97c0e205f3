using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Data.DbAccessLayer;


// Disables StyleCop errors and warnings in entire file.
#pragma warning disable 1587, 1591, 1592, 8073, SA1300, SA1101, SA1507, IDE1006, SA1508, SA1028, SA1623, SA1629, SA1124, SA1642, SA1402, SA1202, SA1405, SA1204, SA1502, SA1602



namespace MELRERO.Security.Legacy.DbAccess
{
	#region Concrete Persistment Manager: CredentialUsagePersistManager
	/// <summary>
	/// This is a persistment manager for instances of CredentialUsage.
	/// </summary>
	[GeneratedCode("DbalGenerator", "2.19.34521.0")]
	internal sealed class CredentialUsagePersistManager : PersistManagerBase
	{
		#region Constructors
		internal CredentialUsagePersistManager(Connection connection)
			: base(connection)
		{
		}
		#endregion Constructors


		#region Non-public Methods
		private const String InsertOrUpdateQuery = "[dbo].[CredentialUsage_InsertOrUpdate]";
		#endregion Non-public Methods

		#region InsertOrUpdate
		internal async Task InsertOrUpdateAsync(IEnumerable<CredentialUsageAccessor> credentialUsage, CancellationToken cancellationToken)
		{
			if (credentialUsage is null) { throw new ArgumentNullException(nameof(credentialUsage)); }
			using (SqlCommand cmd = CreateInsertOrUpdateCommand(credentialUsage))
			{
				await ExecuteNonQueryAsync(cmd, chkRowCount: false, cancellationToken)
					.ConfigureAwait(false);
			}
		}

		private static SqlCommand CreateInsertOrUpdateCommand(IEnumerable<CredentialUsageAccessor> credentialUsage)
		{
			SqlCommand result = null;
			try
			{
				result = DbCommandFactory.Create(InsertOrUpdateQuery);
				result.CommandType = CommandType.StoredProcedure;

				SqlParameter tvpParam = result.Parameters.Add(new SqlParameter("@pCredentialUsage", SqlDbType.Structured)
				{
					TypeName = "[dbo].[CredentialUsage]"
				});
				tvpParam.Value = from acc in credentialUsage select acc.ToSqlDataRecord();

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
	#endregion Concrete Persistment Manager: CredentialUsagePersistManager
}
