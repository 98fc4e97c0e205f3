using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Machines.DbAccess;
using MELRERO.Data.Protect.Emails.DbAccess;
using MELRERO.Data.Services.Machines.DbAccess;

namespace MELRERO.Data.Protect.Machines
{
	/// <summary>
	/// Persists machine details to the persistent store.
	/// </summary>
	public sealed class DbMachineDetailsRepository : IMachineDetailsRepository, IRepository
	{
		#region - Field -

			private readonly ConnectionDispenser _conn;
		#endregion

		#region - Constructor -

			/// <summary>
			/// Constructs the default repository.
			/// </summary>
			public DbMachineDetailsRepository()
				: this(DatabaseConfiguration.ConnectionString)
			{
			}

			/// <summary>
			/// Constructs the instance with a connection string.
			/// </summary>
			/// <param name="connectionString"></param>
			public DbMachineDetailsRepository(string connectionString)
			{
				_conn = new ConnectionDispenser(connectionString);
			}

			/// <summary>
			/// Constructs the instance with an existing connection.
			/// </summary>
			/// <param name="existingConnection"></param>
			public DbMachineDetailsRepository(Connection existingConnection)
			{
				_conn = new ConnectionDispenser(existingConnection);
			}
		#endregion

		#region - Find -

			/// <summary>
			/// Finds all the machines in the persistent store.
			/// </summary>
			/// <returns>All machines in the store.</returns>
			public async Task<IReadOnlyList<ManagedMachineDetails>> FindAsync(CancellationToken cancellationToken)
			{
				IList<ManagedMachinesAccessor> machines;
				using (var conn = _conn.AcquireConnection())
				{
					await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
					var persistManager = new ManagedMachinesPersistManager(conn);
					machines = await persistManager.SelectAllAsync(cancellationToken).ConfigureAwait(false);
				}

				// Only the machine rows are loaded here, so every result has empty Annotations and
				// EmailLinks even if links exist in the store. Saving one of these objects does
				// not delete the links it does not show, since rows that were never bound are
				// never removed.
				return ManagedMachineDetails.Bind(new ManagedMachinesRelationModel(machines, Array.Empty<LinkEmailRecManagedMachinesAccessor>(), Array.Empty<LinkEmailRecMachineAnnotationsAccessor>()));
			}

			/// <summary>
			/// Finds a single machine by id.
			/// </summary>
			/// <param name="machineId">Machine id.</param>
			/// <returns>Machine with all relationships loaded.</returns>
			public async Task<ManagedMachineDetails> FindAsync(int machineId, CancellationToken cancellationToken)
			{
				ManagedMachinesRelationModel relationModel;
				using (var conn = _conn.AcquireConnection())
				{
					await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
					var persistManager = new ManagedMachineDetailsPersistManager(conn);
					relationModel = await persistManager.SelectDetailsAsync(machineId, cancellationToken).ConfigureAwait(false);
				}

				var details = ManagedMachineDetails.Bind(relationModel);
				// An id with no matching machine gives null rather than an exception.
				return details.Count == 0 ? null : details[0];
			}

			/// <summary>
			/// Finds a single machine by name and domain.
			/// </summary>
			/// <param name="machineName">Name of the machine. Should be FQDN for agentless/Azure AD.</param>
			/// <param name="machineDomain">Name of the Domain. Set to Null for Azure AD.</param>
			/// <returns>Machine with limited details.</returns>
			public async Task<MachineDetails> FindAsync(string machineName, string machineDomain, CancellationToken cancellationToken)
			{
				// The name must be non-empty. The domain may be null, which is how a machine with
				// no domain is looked up.
				Argument.NotNullOrEmpty(machineName, "machineName");
				ManagedMachinesAccessor accessor;
				using (var conn = _conn.AcquireConnection())
				{
					await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
					var persistManager = new ManagedMachinesPersistManager(conn);
					accessor = await persistManager.SelectByNameAndDomainAsync(machineName, machineDomain, cancellationToken).ConfigureAwait(false);
				}

				return MachineDetails.Bind(accessor);
			}

			/// <summary>
			/// Finds the detailed information for a collection of machine ids.
			/// </summary>
			/// <param name="machineIds">Collection of machine ids to load.</param>
			/// <returns>A collection of <see cref="ManagedMachineDetails"/>.</returns>
			public async Task<IReadOnlyList<ManagedMachineDetails>> FindAsync(IReadOnlyCollection<int> machineIds, CancellationToken cancellationToken)
			{
				Argument.NotNull(machineIds, "machineIds");

				var ids = new IdCollection(machineIds);
				// An empty id set returns at once, without opening a connection or sending a query
				// with nothing in it.
				if (ids.Count == 0)
				{
					return Array.Empty<ManagedMachineDetails>();
				}

				ManagedMachinesRelationModel details;
				using (var conn = _conn.AcquireConnection())
				{
					await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
					var persistManager = new ManagedMachineDetailsPersistManager(conn);
					details = await persistManager.SelectMultipleMachineDetailsAsync(ids, cancellationToken).ConfigureAwait(false);
				}

				return ManagedMachineDetails.Bind(details);
			}
		#endregion

		#region - Update -

			/// <summary>
			/// Applies the specified detail updates to one or many machines.
			/// </summary>
			/// <param name="updateMachineDetails">Specifies which machines to update and what details to update.</param>
			public async Task UpdateAsync(UpdateMachinePropertySpec updateMachineDetails, CancellationToken cancellationToken)
			{
				Argument.NotNull(updateMachineDetails, "updateMachineDetails");

				// Unlike the finds, an empty id set is not checked here, and the transaction and
				// connection are still opened.
				var ids = new IdCollection(updateMachineDetails.MachineIds);
				using (var tx = TransactionFactory.CreateCommittableTransaction())
				using (var conn = _conn.AcquireConnection())
				{
					await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
					var persistManager = new ManagedMachinesPersistManager(conn);
					// One statement writes the shared values from the details' accessor to every
					// listed machine. Only fields whose flag is set are changed, and the others
					// keep their stored values.
					await persistManager.BulkUpdateCommonPropertiesAsync(
						updateMachineDetails.Details.Accessor,
						updateMachineDetails.ShouldUpdateDeploymentDrive,
						updateMachineDetails.ShouldUpdateCriticality,
						updateMachineDetails.ShouldUpdateCustom1,
						updateMachineDetails.ShouldUpdateCustom2,
						updateMachineDetails.ShouldUpdateCustom3,
						updateMachineDetails.ShouldUpdateRdpPort,
						updateMachineDetails.ShouldUpdateAssignedGroup,
						updateMachineDetails.ShouldUpdateConnectionMethod,
						ids, cancellationToken).ConfigureAwait(false);

					await tx.CommitAsync().ConfigureAwait(false);
				}
			}
		#endregion
	}
}
