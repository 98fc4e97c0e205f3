/*
 * Reads machine summaries for a credential user from the database, binds the returned accessor
 * rows into MachineSummary or MachineSummaryModel objects, and deletes a machine while
 * uninstalling its agent. Every Find method follows the same path: validate arguments, return an
 * empty result early where an empty selection makes a query pointless, acquire a connection from
 * the shared ConnectionDispenser, open it, and make one MachineSummaryPersistManager call with the
 * user's byte form. The connection is then disposed and the rows are bound outside the using
 * block. Some queries return machine, virtual machine and virtual server lists for Bind to join;
 * the name/IP, patch and bulletin queries return machine rows only.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Machines.DbAccess;
using MELRERO.Data.Protect.Machines.VirtualMachines.DbAccess;
using MELRERO.Data.Protect.Scans.DbAccess;
using MELRERO.Data.Services;
using MELRERO.Data.Services.Credentials;
using MELRERO.Data.Services.Machines;
using MELRERO.Data.Services.Machines.DbAccess;

namespace MELRERO.Data.Protect.Machines
{
	/// <summary>
	/// A database implementation of a <see cref="IMachineSummaryRepository"/>.
	/// </summary>
	public sealed class DbMachineSummaryRepository : IMachineSummaryRepository
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DbMachineSummaryRepository"/> class
		/// using the database configured connection string.
		/// </summary>
		public DbMachineSummaryRepository() : this( DatabaseConfiguration.ConnectionString )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DbMachineSummaryRepository"/> class
		/// with the given connection string.
		/// </summary>
		/// <param name="connectionString">The connection string to use.</param>
		public DbMachineSummaryRepository( string connectionString )
		{
			// Connections are later acquired through a dispenser built from this string, one per
			// call.
			_conn = new ConnectionDispenser( connectionString );
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DbMachineSummaryRepository"/> class
		/// using the given connection.
		/// </summary>
		/// <param name="existingConnection">The connection to use.</param>
		public DbMachineSummaryRepository( Connection existingConnection )
		{
			// The dispenser wraps the caller's connection, so every method acquires its connection
			// through it instead of through a connection string.
			_conn = new ConnectionDispenser( existingConnection );
		}

		/// <summary>
		/// This field is shared by every method and never reassigned after construction; each call
		/// takes its own connection from it and disposes that connection when its using block ends.
		/// </summary>
		private readonly ConnectionDispenser _conn;

		/// <inheritdoc />
		public async Task<IReadOnlyList<MachineSummary>> FindAsync(CredentialUser credentialUser, CancellationToken cancellationToken )
		{
			// Arguments are checked before any connection is acquired, so a null user fails
			// without touching the database.
			Argument.NotNull( credentialUser, "credentialUser" );
			IList<MachineSummaryAccessor> machineAccessorList;
			IList<MELRERO.Data.Protect.Machines.VirtualMachines.DbAccess.VirtualMachineAccessor> vmAccessorList;
			IList<MELRERO.Data.Protect.Machines.VirtualMachines.DbAccess.VirtualServerAccessor> serverAccessorList;

			using ( var conn = _conn.AcquireConnection() )
			{
				// The connection must be open before the persist manager runs its query; the
				// results are deconstructed into the locals above so binding can happen after the
				// connection is disposed.
				await conn.OpenAsync( cancellationToken ).ConfigureAwait( false );
				var pm = new MachineSummaryPersistManager( conn );
				(machineAccessorList, vmAccessorList, serverAccessorList) = await pm.SelectAllMachineSummariesAsync(credentialUser.ToByteArray(), cancellationToken).ConfigureAwait( false );
			}

			// Bind receives all three lists together and combines the machine rows with the
			// virtual machine and server rows returned by the same query.
			return MachineSummary.Bind( machineAccessorList, vmAccessorList, serverAccessorList );
		}

		/// <inheritdoc />
		public async Task<MachineSummary> FindAsync( int machineId, CredentialUser credentialUser, CancellationToken cancellationToken )
		{
			Argument.NotNull( credentialUser, "credentialUser" );
			IList<MachineSummaryAccessor> machineAccessorList;
			IList<MELRERO.Data.Protect.Machines.VirtualMachines.DbAccess.VirtualMachineAccessor> vmAccessorList;
			IList<MELRERO.Data.Protect.Machines.VirtualMachines.DbAccess.VirtualServerAccessor> serverAccessorList;

			using ( var connection = _conn.AcquireConnection() )
			{
				await connection.OpenAsync( cancellationToken ).ConfigureAwait( false );
				var mgr = new MachineSummaryPersistManager( connection );
				(machineAccessorList, vmAccessorList, serverAccessorList) = await mgr.SelectMachineSummaryByIdAsync(machineId, credentialUser.ToByteArray(), cancellationToken).ConfigureAwait( false );
			}

			// With no machine row for this id and user, null is returned instead of a summary
			// built only from virtual machine or server rows.
			if ( machineAccessorList.Count == 0 )
			{
				return null;
			}

			// Only the first row of each list is used; an empty virtual machine or server list is
			// passed as null, so a machine with neither still binds.
			return MachineSummary.Bind(
				machineAccessorList.Count == 0 ? null : machineAccessorList[0],
				vmAccessorList.Count == 0 ? null : vmAccessorList[0],
				serverAccessorList.Count == 0 ? null : serverAccessorList[0] );
		}

		/// <inheritdoc />
		public async Task<IReadOnlyList<MachineSummary>> FindAsync( IEnumerable<int> managedMachineIds, CredentialUser credentialUser, CancellationToken cancellationToken )
		{
			Argument.NotNull( credentialUser, "credentialUser" );
			Argument.NotNull( managedMachineIds, "managedMachineIds" );
			// Emptiness is tested on the built IdCollection; an empty selection returns the shared
			// empty array and opens no connection.
			var ids = new IdCollection( managedMachineIds );

			if ( ids.Count == 0 )
			{
				return Array.Empty<MachineSummary>();
			}

			IList<MachineSummaryAccessor> machineAccessorList;
			IList<MELRERO.Data.Protect.Machines.VirtualMachines.DbAccess.VirtualMachineAccessor> vmAccessorList;
			IList<MELRERO.Data.Protect.Machines.VirtualMachines.DbAccess.VirtualServerAccessor> serverAccessorList;

			using ( var conn = _conn.AcquireConnection() )
			{
				await conn.OpenAsync( cancellationToken ).ConfigureAwait( false );
				var pm = new MachineSummaryPersistManager( conn );
				(machineAccessorList, vmAccessorList, serverAccessorList) = await pm.SelectAllMachineSummariesBySelectedIdsAsync(ids, credentialUser.ToByteArray(), cancellationToken).ConfigureAwait( false );
			}

			return MachineSummary.Bind( machineAccessorList, vmAccessorList, serverAccessorList );
		}

		/// <inheritdoc />
		public async Task<IReadOnlyList<MachineSummary>> FindAsync(
			int? count,
			int? start,
			string name,
			string domain,
			IPAddress address,
			CredentialUser credentialUser,
			CancellationToken cancellationToken )
		{
			// A null count or start skips its check; a given count must be positive and a given
			// start nonnegative, so count 0 or start -1 fails before any query.
			if ( count != null )
			{
				Argument.Positive( count.Value, "count" );
			}

			if ( start != null )
			{
				Argument.Nonnegative( start.Value, "start" );
			}

			Argument.NotNull( credentialUser, "credentialUser" );
			IList<MachineSummaryAccessor> machineAccessorList;
			IList<MELRERO.Data.Protect.Machines.VirtualMachines.DbAccess.VirtualMachineAccessor> vmAccessorList;
			IList<MELRERO.Data.Protect.Machines.VirtualMachines.DbAccess.VirtualServerAccessor> serverAccessorList;

			using ( var conn = _conn.AcquireConnection() )
			{
				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
				// A null count is sent as Int32.MaxValue, so count null with start 40 passes start
				// 40 and a limit of Int32.MaxValue; a null address is sent as null, an IPv4
				// address as 4 bytes and an IPv6 address as 16.
				var mgr = new MachineSummaryPersistManager( conn );
				(machineAccessorList, vmAccessorList, serverAccessorList) = await mgr.SelectMachineSummaryByNameDomainIPAndCountAsync(
					count ?? Int32.MaxValue,
					start,
					name,
					domain,
					address?.GetAddressBytes(),
					credentialUser.ToByteArray(),
					cancellationToken).ConfigureAwait( false );
			}

			return MachineSummary.Bind( machineAccessorList, vmAccessorList, serverAccessorList );
		}

		/// <inheritdoc />
		public async Task<IReadOnlyList<MachineSummary>> FindAsync( IEnumerable<string> names, IEnumerable<IPAddress> addresses, CredentialUser credentialUser, CancellationToken cancellationToken )
		{
			Argument.NotNull( credentialUser, "credentialUser" );
			Argument.NotNull( names, "names" );
			Argument.NotNull( addresses, "addresses" );
			// Each address is turned into its raw bytes inside the lambda, so a null element in
			// addresses raises a NullReferenceException here.
			var ipSelection = new VarBinaryCollection( addresses.Select( a => a.GetAddressBytes() ).ToList() );
			var nameSelection = new NCharCollection( names );

			// The early return needs both selections to be empty; with names but no addresses, or
			// the reverse, the query still runs on the non-empty side.
			if ( nameSelection.Count == 0 && ipSelection.Count == 0 )
			{
				return Array.Empty<MachineSummary>();
			}

			IList<MachineSummaryAccessor> machineAccessorList;
			using ( var conn = _conn.AcquireConnection() )
			{
				await conn.OpenAsync( cancellationToken ).ConfigureAwait( false );
				var pm = new MachineSummaryPersistManager( conn );
				machineAccessorList = await pm.SelectAllMachineSummariesByNameOrIPAsync(nameSelection, ipSelection, credentialUser.ToByteArray(), cancellationToken).ConfigureAwait( false );
			}

			// Only machine rows come back from this query, so the single-list Bind overload is
			// used.
			return MachineSummary.Bind( machineAccessorList );
		}

		/// <inheritdoc />
		public async Task<IReadOnlyList<MachineSummaryModel>> FindSummaryModelAsync( IEnumerable<int> scanMachineIds, CredentialUser credentialUser, CancellationToken cancellationToken )
		{
			Argument.NotNull( scanMachineIds, "scanMachineIds" );
			Argument.NotNull( credentialUser, "credentialUser" );
			var ids = new IdCollection( scanMachineIds );

			// An empty id set returns the shared empty array, and no scan, virtual machine or
			// server rows are read.
			if ( ids.Count == 0 )
			{
				return Array.Empty<MachineSummaryModel>();
			}

			IList<MachineSummaryAccessor> scanMachineAccessors;
			IList<ScanMachineSummaryAccessor> summaryAccessor;
			IList<MELRERO.Data.Protect.Machines.VirtualMachines.DbAccess.VirtualMachineAccessor> vmAccessors;
			IList<MELRERO.Data.Protect.Machines.VirtualMachines.DbAccess.VirtualServerAccessor> serverAccessors;

			using ( var conn = _conn.AcquireConnection() )
			{
				await conn.OpenAsync( cancellationToken ).ConfigureAwait( false );
				var pm = new MachineSummaryPersistManager( conn );
				(scanMachineAccessors, summaryAccessor, vmAccessors, serverAccessors) = await pm.SelectSummariesByScanMachineIdsAsync(ids, credentialUser.ToByteArray(), cancellationToken).ConfigureAwait( false );
			}

			// Four lists are bound together: scan machine rows, their scan summaries, and the
			// virtual machine and server rows for the same machines.
			return MachineSummaryModel.Bind( scanMachineAccessors, summaryAccessor, vmAccessors, serverAccessors );
		}

		/// <inheritdoc />
		public async Task<IReadOnlyList<MachineSummary>> FindWithInstalledPatchAsync(
			int patchId,
			IReadOnlyList<int> machineIds,
			CredentialUser credentialUser,
			CancellationToken cancellationToken)
		{
			Argument.NotNull( credentialUser, "credentialUser" );
			Argument.NotNull( machineIds, "machineIds" );

			// Here the input list is checked for emptiness before the IdCollection is built, so an
			// empty list allocates no collection and opens no connection.
			if ( machineIds.Count == 0 )
			{
				return Array.Empty<MachineSummary>();
			}


			var machineIdSelection = new IdCollection( machineIds );
			IList<MachineSummaryAccessor> machineAccessorList;
			using ( var conn = _conn.AcquireConnection() )
			{
				await conn.OpenAsync( cancellationToken ).ConfigureAwait( false );
				var pm = new MachineSummaryPersistManager( conn );
				// The patch id and the machine id selection are passed together, so a machine
				// outside machineIds is not requested even if it has the patch.
				machineAccessorList = await pm.SelectAllMachineSummariesWithInstalledPatchAsync(machineIdSelection, patchId, credentialUser.ToByteArray(), cancellationToken).ConfigureAwait( false );
			}

			return MachineSummary.Bind( machineAccessorList );
		}

		/// <inheritdoc />
		public async Task<IReadOnlyList<MachineSummary>> FindWithInstalledPatchAsync( string bulletinId, CredentialUser credentialUser, CancellationToken cancellationToken)
		{
			Argument.NotNull( credentialUser, "credentialUser" );
			IList<MachineSummaryAccessor> machineAccessorList;
			using ( var conn = _conn.AcquireConnection() )
			{
				await conn.OpenAsync( cancellationToken ).ConfigureAwait( false );
				var pm = new MachineSummaryPersistManager( conn );
				// With no id list to test, this bulletin query always goes to the database.
				machineAccessorList = await pm.SelectAllMachineSummariesWithInstalledBulletinAsync(bulletinId, credentialUser.ToByteArray(), cancellationToken).ConfigureAwait( false );
			}

			return MachineSummary.Bind( machineAccessorList );
		}

		/// <inheritdoc />
		public async Task<IReadOnlyList<MachineSummary>> FindWithMissingPatchAsync(
			int patchId,
			IReadOnlyList<int> machineIds,
			CredentialUser credentialUser,
			CancellationToken cancellationToken)
		{
			Argument.NotNull( credentialUser, "credentialUser" );
			Argument.NotNull( machineIds, "machineIds" );

			if ( machineIds.Count == 0 )
			{
				return Array.Empty<MachineSummary>();
			}


			var machineIdSelection = new IdCollection( machineIds );
			IList<MachineSummaryAccessor> machineAccessorList;
			using ( var conn = _conn.AcquireConnection() )
			{
				await conn.OpenAsync( cancellationToken ).ConfigureAwait( false );
				var pm = new MachineSummaryPersistManager( conn );
				// This mirrors the installed-patch query, with the same empty-list early return
				// and single-list binding.
				machineAccessorList = await pm.SelectAllMachineSummariesWithMissingPatchAsync(machineIdSelection, patchId, credentialUser.ToByteArray(), cancellationToken).ConfigureAwait( false );
			}

			return MachineSummary.Bind( machineAccessorList );
		}

		/// <inheritdoc />
		public async Task<IReadOnlyList<MachineSummary>> FindWithMissingPatchAsync(
			string bulletinId,
			CredentialUser credentialUser,
			CancellationToken cancellationToken)
		{
			Argument.NotNull( credentialUser, "credentialUser" );
			IList<MachineSummaryAccessor> machineAccessorList;
			using ( var conn = _conn.AcquireConnection() )
			{
				await conn.OpenAsync( cancellationToken ).ConfigureAwait( false );
				var pm = new MachineSummaryPersistManager( conn );
				machineAccessorList = await pm.SelectAllMachineSummariesWithMissingBulletinAsync(bulletinId, credentialUser.ToByteArray(), cancellationToken).ConfigureAwait( false );
			}

			return MachineSummary.Bind( machineAccessorList );
		}

		/// <inheritdoc />
		public Task RemoveUninstallAgentAsync( int machineId, CancellationToken cancellationToken )
		{
			// AttemptTransaction.TryAsync is handed the internal method with the machine id and
			// token, and the work runs through it.
			return AttemptTransaction.TryAsync( RemoveUninstallAgentInternalAsync, machineId, cancellationToken );
		}

		private async Task RemoveUninstallAgentInternalAsync( int machineId, CancellationToken cancellationToken )
		{
            using ( var conn = _conn.AcquireConnection() )
			using ( var tx = conn.Enlisted ? null : TransactionFactory.CreateCommittableTransaction() )
			{
				// The connection is opened with tx, which may be null, so the delete runs inside
				// whichever transaction was chosen above.
				await conn.OpenAsync( tx, cancellationToken ).ConfigureAwait( false );

				var pm = new ManagedMachinesPersistManager( conn );
				await pm.DeleteAndUninstallAgentAsync( machineId, cancellationToken ).ConfigureAwait( false );

				// Only a transaction created here is committed; if the delete throws, the commit
				// is skipped and tx is disposed uncommitted.
				if ( tx != null )
				{
					await tx.CommitAsync().ConfigureAwait( false );
				}
			}
		}
	}
}
