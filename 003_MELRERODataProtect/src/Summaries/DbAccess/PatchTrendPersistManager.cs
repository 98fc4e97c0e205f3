using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;


namespace MELRERO.Data.Protect.Summaries.DbAccess
{

	[System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class PatchTrendPersistManager : PersistManagerBase
	{

		#region Constructors
		internal PatchTrendPersistManager(Connection connection)
			: base(connection)
		{
		}
		#endregion
		

		#region Methods / Internal
		internal async Task<IList<PatchTrendAccessor>> SelectTenMostRecentPatchScanResultsAsync(string smachName, string domainName, CancellationToken cancellationToken)
		{
			using (var cmd = CreateSelectTenMostRecentPatchScanResultsCommand(smachName, domainName))
			{
				return await PopulateListAsync<PatchTrendAccessor>(cmd, cancellationToken)
					.ConfigureAwait(continueOnCapturedContext: false);
			}
		}
		#endregion
		

		#region Methods / Private
		private static SqlCommand CreateSelectTenMostRecentPatchScanResultsCommand(string smachName, string domainName)
		{
			SqlCommand cmd = null;

			try
			{
				cmd = DbCommandFactory.Create(SelectTenMostRecentPatchScanResultsQuery);
				cmd.CommandType = CommandType.StoredProcedure;

				if (smachName == null)
				{
					cmd.Parameters.Add("@pSmachName", SqlDbType.NVarChar, 15).Value = DBNull.Value;
				}
				else
				{
					cmd.Parameters.Add("@pSmachName", SqlDbType.NVarChar, 15).Value = smachName;
				}

				if (domainName == null)
				{
					cmd.Parameters.Add("@pDomainName", SqlDbType.NVarChar, 256).Value = DBNull.Value;
				}
				else
				{
					cmd.Parameters.Add("@pDomainName", SqlDbType.NVarChar, 256).Value = domainName;
				}

				return cmd;
			}
			catch (Exception)
			{
				cmd?.Dispose();
				throw;
			}
		}
		#endregion


		private const string SelectTenMostRecentPatchScanResultsQuery =
			  @"[dbo].[Dashboard_TenMostRecentPatchScanResults]";
	}
}
