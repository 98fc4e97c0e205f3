namespace MELRERO.Data.Protect.Machines.DbAccess
{
	using System;
	using System.CodeDom.Compiler;
	using System.Collections.Generic;
	using System.Data.SqlClient;
	using System.Threading;
	using System.Threading.Tasks;

	using MELRERO.Data.DbAccessLayer;

	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class NetworkInterfacePersistManager : PersistManagerBase
	{
#region queries
		#region CreateTempTable

		private const string CreateTempTableQuery = @"CREATE TABLE [#NetworkInterface] ( [managedMachineId] [int] NOT NULL, [id] [tinyint] NOT NULL, [ipv4Address] [int] NULL, [ipv4SubnetMask] [int] NULL, [ipv6Address] [binary](16) NULL, [macAddress] [binary](6) NULL )";
		#endregion
		#region BulkMerge
		private const string BulkMergeQuery = @"DELETE [dbo].[NetworkInterface] FROM [dbo].[NetworkInterface] AS target INNER JOIN [#NetworkInterface] AS replacement ON replacement.[managedMachineId] = target.[managedMachineId]; INSERT INTO [dbo].[NetworkInterface] SELECT [managedMachineId], [id], [ipv4Address], [ipv4SubnetMask], [ipv6Address], [macAddress] FROM [#NetworkInterface]";
		#endregion

		#region Select.ByManagedMachineIds

		private const string SelectByManagedMachineIdsQuery = @"SELECT ni.[managedMachineId], ni.[id], ni.[ipv4Address], ni.[ipv4SubnetMask], ni.[ipv6Address], ni.[macAddress] FROM [dbo].[NetworkInterface] AS ni INNER JOIN @pmachineIds AS t ON t.[Id] = ni.[managedMachineId];";
		#endregion
#endregion
		internal NetworkInterfacePersistManager( Connection connection ) : base(connection)
		{
		}
		#region populating methods
		#region BulkInsert methods
		internal Task BulkInsertAsync( IEnumerable<NetworkInterfaceAccessor> accessors, CancellationToken cancellationToken )
		{
			return base.BulkInsertAsync<NetworkInterfaceAccessor>( "#NetworkInterface", accessors, NetworkInterfaceAccessor.CreateBulkCopyColumnMappings, cancellationToken );
		}
		#endregion
		#region CreateTempTable methods
		internal async Task CreateTempTableAsync(CancellationToken cancellationToken)
		{
			using (SqlCommand cmd = CreateCreateTempTableCommand())
			{
				// Launch execution; ignore the returned result...
				await base.ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait( false );
			}
		}

		private static SqlCommand CreateCreateTempTableCommand()
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(CreateTempTableQuery);
				cmd.CommandType = System.Data.CommandType.Text;

				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null) { cmd.Dispose(); }
				throw;
			}

		}
		#endregion

		#region BulkMerge methods
		internal async Task BulkMergeAsync(CancellationToken cancellationToken)
		{
			using (SqlCommand cmd = CreateBulkMergeCommand())
			{
				// Launch execution; ignore the returned result...
				await base.ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait( false );
			}
		}

		private static SqlCommand CreateBulkMergeCommand()
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(BulkMergeQuery);
				cmd.CommandType = System.Data.CommandType.Text;

				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null) { cmd.Dispose(); }
				throw;
			}

		}
		#endregion
		#region Select.ByManagedMachineIds
		internal async Task<IList<NetworkInterfaceAccessor>> SelectByManagedMachineIdsAsync( IdCollection machineIds, CancellationToken cancellationToken )
		{
			if (machineIds == null) { throw new ArgumentNullException( nameof( machineIds ) ); }

			using( SqlCommand cmd = CreateSelectByManagedMachineIdsCommand( machineIds ) )
			{
				return await base.PopulateListAsync<NetworkInterfaceAccessor>( cmd, cancellationToken )
					.ConfigureAwait( false );
			}
		}

		private static SqlCommand CreateSelectByManagedMachineIdsCommand( IdCollection machineIds )
		{
			SqlCommand cmd = null;

			try
			{
				cmd = DbCommandFactory.Create( SelectByManagedMachineIdsQuery );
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
		internal async Task BulkMergeAsync(IEnumerable<NetworkInterfaceAccessor> accessors, CancellationToken cancellationToken)
		{
			// Merge from temp table (#NetworkInterface) into NetworkInterface table
			await CreateTempTableAsync(cancellationToken).ConfigureAwait(false);
			await BulkInsertAsync(accessors, cancellationToken).ConfigureAwait( false );
			await BulkMergeAsync(cancellationToken).ConfigureAwait(false);

		}
	}
}
