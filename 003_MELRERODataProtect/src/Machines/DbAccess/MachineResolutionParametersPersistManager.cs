namespace MELRERO.Data.Protect.Machines.DbAccess
{
	using System;
	using System.CodeDom.Compiler;
	using System.Collections.Generic;
	using System.Data.SqlClient;
	using System.Threading;
	using System.Threading.Tasks;

	using MELRERO.Data.DbAccessLayer;

	[GeneratedCode( "DbalGenerator", "2.19.34467.0" )]
	internal sealed class MachineResolutionParametersPersistManager : PersistManagerBase
	{
		#region queries
		#region Select.DiscoveryFiltersBySelectedIds

		private const string SelectDiscoveryFiltersBySelectedIdsQuery = @"SELECT DISTINCT candidate.[Id] AS scanMachineId, sm.[smachmmKey] AS machineId, discoveryFilter.[id] AS discoveryFilterId, discoveryFilter.[name] AS discoveryFilterName, discoveryFilter.[type] AS discoveryFilterType, sm.[smachName] AS machineName FROM @pmachineIds AS candidate INNER JOIN [dbo].[ScanMachines] AS sm ON candidate.[Id] = sm.[smachID] LEFT OUTER JOIN [dbo].[DiscoveryFilter] AS discoveryFilter ON discoveryFilter.[id] = sm.[managedListId];";
		#endregion
		#endregion

		internal MachineResolutionParametersPersistManager( Connection connection ) : base( connection )
		{
		}
		#region populating methods
		#region Select.DiscoveryFiltersBySelectedIds
		internal async Task<IList<MachineResolutionParametersAccessor>> SelectDiscoveryFiltersBySelectedIdsAsync( IdCollection machineIds, CancellationToken cancellationToken )
		{
			if (machineIds == null) { throw new ArgumentNullException( nameof( machineIds ) ); }

			using( SqlCommand cmd = CreateSelectDiscoveryFiltersBySelectedIdsCommand( machineIds ) )
			{
				return await base.PopulateListAsync<MachineResolutionParametersAccessor>( cmd, cancellationToken )
					.ConfigureAwait( false );
			}
		}

		private static SqlCommand CreateSelectDiscoveryFiltersBySelectedIdsCommand( IdCollection machineIds )
		{
			SqlCommand cmd = null;

			try
			{
				cmd = DbCommandFactory.Create( SelectDiscoveryFiltersBySelectedIdsQuery );
				cmd.CommandType = System.Data.CommandType.Text;

				SqlParameter sqlParameter1 = cmd.Parameters.Add( new SqlParameter( "@pmachineIds", System.Data.SqlDbType.Structured ) { TypeName = "[dbo].[IdSelection]" } );
				sqlParameter1.Value = machineIds;

				return cmd;
			}
			catch( Exception )
			{
				if( cmd != null ) { cmd.Dispose(); }
				throw;
			}
		}
		#endregion
		#endregion
	}
}
