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
	internal sealed class ACStatisticsPersistManager : PersistManagerBase
	{

		#region Constructors
		internal ACStatisticsPersistManager(Connection connection)
			: base(connection)
		{
		}
		#endregion

		
		#region Methods / Internal
		internal async Task<ACStatisticsAccessor> SelectByOSTypeAsync(byte oSType, CancellationToken cancellationToken)
		{
			using (var cmd = CreateSelectByOSTypeCommand(oSType))
			{
				return await PopulateObjectAsync<ACStatisticsAccessor>(cmd, cancellationToken)
					.ConfigureAwait(continueOnCapturedContext: false);
			}
		}
		#endregion
		

		#region Methods / Private
		private static SqlCommand CreateSelectByOSTypeCommand(byte oSType)
		{
			SqlCommand cmd = null;

			try
			{
				cmd = DbCommandFactory.Create(SelectByOSTypeQuery);
				cmd.CommandType = CommandType.StoredProcedure;

				cmd.Parameters.Add("@pOSType", SqlDbType.TinyInt).Value =	oSType;

				return cmd;
			}
			catch (Exception)
			{
				cmd?.Dispose();
				throw;
			}
		}
		#endregion


		private const string SelectByOSTypeQuery =
			  @"[dbo].[ACStatistics_SelectByOSType]";
	}
}
