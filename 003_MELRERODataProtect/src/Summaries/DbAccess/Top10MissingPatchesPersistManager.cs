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
	internal sealed class Top10MissingPatchesPersistManager : PersistManagerBase
	{

		#region Constructors
		internal Top10MissingPatchesPersistManager(Connection connection)
			: base(connection)
		{
		}
		#endregion
		

		#region Methods / Internal
		internal async Task<IList<Top10MissingPatchesAccessor>> SelectAllAsync(CancellationToken cancellationToken)
		{
			using (var cmd = CreateSelectAllCommand())
			{
				return await PopulateListAsync<Top10MissingPatchesAccessor>(cmd, cancellationToken)
					.ConfigureAwait(continueOnCapturedContext: false);
			}
		}
		#endregion
		

		#region Methods / Private
		private static SqlCommand CreateSelectAllCommand()
		{
			SqlCommand cmd = null;

			try
			{
				cmd = DbCommandFactory.Create(SelectAllQuery);
				cmd.CommandType = CommandType.StoredProcedure;

				return cmd;
			}
			catch (Exception)
			{
				cmd?.Dispose();
				throw;
			}
		}
		#endregion


		private const string SelectAllQuery =
			  @"[dbo].[Top10MissingPatches_SelectAll]";
	}
}
