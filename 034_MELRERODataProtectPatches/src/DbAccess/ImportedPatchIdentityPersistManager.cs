using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Patches.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class ImportedPatchIdentityPersistManager : PersistManagerBase
	{
		private const string SelectAllPatchesQuery = "SELECT patch.[patchID] AS [patchId], patch.[patchLevel] AS isServicePack, prod.[uid] AS [productUid], productLevel.[spplID] AS [productLevelId], productLevel.[spplOrdinal] AS [servicePackOrdinal], patchProductLevel.[pspplAnnotation] AS [comment], patchProductLevel.[pspplID], patchProductLevel.[patchUid] FROM [dbo].[ServicePacks] AS sp INNER JOIN [dbo].[LinkSPProduct] AS productLevel ON sp.[spID] = productLevel.[spplspID] INNER JOIN [dbo].[Products] AS prod ON prod.[prodID] = productLevel.[spplprodID] INNER JOIN [dbo].[LinkPatchProduct] AS patchProductLevel ON productLevel.[spplID] = patchProductLevel.[pspplspplID] INNER JOIN [dbo].[Patches] AS patch ON patch.[patchID] = patchProductLevel.[pspplpatchID] WHERE patch.[patchLevel] = 0 OR (patch.[patchLevel] = 1 AND productLevel.[spplOrdinal] != 0)";

		#region Constructors

		internal ImportedPatchIdentityPersistManager(Connection connection)
			: base(connection)
		{
		}

		#endregion

		internal async Task<IList<ImportedPatchIdentityAccessor>> SelectAllPatchesAsync(CancellationToken cancellationToken)
		{
			using (var cmd = CreateSelectAllPatchesCommand())
			{
				return await PopulateListAsync<ImportedPatchIdentityAccessor>(cmd, cancellationToken).ConfigureAwait(false);
			}
		}

		private static SqlCommand CreateSelectAllPatchesCommand()
		{
			SqlCommand cmd = null;

			try
			{
				cmd = DbCommandFactory.Create(SelectAllPatchesQuery);
				cmd.CommandType = CommandType.Text;

				return cmd;
			}
			catch (System.Exception)
			{
				cmd?.Dispose();
				throw;
			}
		}
	}
}
