using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;


namespace MELRERO.Data.Protect.Summaries.DbAccess
{
	[System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class AppHeuristicsPersistManager : PersistManagerBase
	{

		#region Constructors
		internal AppHeuristicsPersistManager(Connection connection)
			: base(connection)
		{
		}
		#endregion
		

		#region Methods / Internal
		internal async Task<AppHeuristicsAccessor> SelectAsync(CancellationToken cancellationToken)
		{
			using (var cmd = CreateSelectCommand())
			{
				return await PopulateObjectAsync<AppHeuristicsAccessor>(cmd, cancellationToken)
					.ConfigureAwait(continueOnCapturedContext: false);
			}
		}
		#endregion
		

		#region Methods / Private
		private static SqlCommand CreateSelectCommand()
		{
			SqlCommand cmd = null;

			try
			{
				cmd = DbCommandFactory.Create(SelectQuery);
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


		private const string SelectQuery =
			  @"[dbo].[AppHeuristics_Select]";
	}
}
