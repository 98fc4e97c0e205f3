/*
 * Loads an owner's virtual infrastructure (vCenter servers, hypervisors and, optionally, virtual
 * images) from the database and attaches the stored credentials for the servers and hypervisors.
 * Each public query takes its own connection from the dispenser and opens it. It reads accessor
 * rows through VCenterServerPersistManager, passing the owner's SID in binary form. It then binds
 * those rows into domain objects and fetches credentials on that same connection before disposing
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Win32;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Machines.VirtualMachines;
using MELRERO.Data.Protect.Properties;
using MELRERO.Data.Protect.Virtual.DbAccess;
using MELRERO.Data.Services.Credentials;

namespace MELRERO.Data.Protect.Virtual
{
    public sealed class DbVirtualInfrastructureRepository : IVirtualInfrastructureRepository
    {
        public DbVirtualInfrastructureRepository()
            : this(DatabaseConfiguration.ConnectionString)
        {
        }

        /// <summary>
        /// Both constructors only wrap their argument in a ConnectionDispenser. Every query later
        /// acquires its connection from that dispenser.
        /// </summary>
        public DbVirtualInfrastructureRepository(string connectionString)
        {
            _conn = new ConnectionDispenser(connectionString);
        }

        public DbVirtualInfrastructureRepository(Connection connection)
        {
            _conn = new ConnectionDispenser(connection);
        }

        /// <summary>
        /// hypervisorId, count and start are optional. credentialUser and owner are required.
        /// </summary>
        public async Task<VirtualInfrastructure> FindAsync(
            int? hypervisorId, int? count, int? start, CredentialUser credentialUser,
            SecurityIdentifier owner, CancellationToken cancellationToken)
        {
            Argument.PositiveIfNotNull(hypervisorId, nameof(hypervisorId));
            Argument.PositiveIfNotNull(count, nameof(count));
            Argument.PositiveIfNotNull(start, nameof(start));
            Argument.NotNull(credentialUser, nameof(credentialUser));
            Argument.NotNull(owner, nameof(owner));

            using (var connection = _conn.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
                // When count is null it becomes int.MaxValue, so paging is effectively unlimited.
                // When start is null it becomes 0. For example, passing (null, null, null)
                // requests every row from the first.
                var childDataManager = new VCenterServerPersistManager(connection);

                (IList<VCenterServerAccessor> vCenterAccessors,
                    IList<HypervisorAccessor> hypervisorAccessors,
                    IList<VirtualImageAccessor> virtualImageAccessors) =
                    await childDataManager.SelectByIdIndexCountAndOwnerAsync(
                        hypervisorId, count ?? int.MaxValue, start ?? 0, owner.ToBinaryForm(), cancellationToken).ConfigureAwait(false);

                // The binding order is fixed. Hypervisors are bound against the vCenters, and
                // images against the hypervisors. VirtualImage.Bind looks each image's
                // HypervisorId up in a dictionary, so an image row whose hypervisor is not among
                // the loaded ones throws KeyNotFoundException.
                var vCenters = VCenterServer.Bind(vCenterAccessors);
                var hypervisors = Hypervisor.Bind(hypervisorAccessors, vCenters);
                var virtualImages = VirtualImage.Bind(virtualImageAccessors, hypervisors);
                // The credential lookup reuses the still-open connection, so it must be awaited
                // inside the using block.
                return await BindVirtualInfrastructureCredentialsAsync(connection, vCenters, hypervisors, virtualImages.ToArray(), credentialUser, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Reads only vCenter servers and hypervisors. The result always has an empty virtual image
        /// list.
        /// </summary>
        public async Task<VirtualInfrastructure> FindWithoutVirtualImagesAsync(CredentialUser credentialUser, SecurityIdentifier owner, CancellationToken cancellationToken)
        {
            Argument.NotNull(owner, nameof(owner));

            VirtualInfrastructure virtualInfrastructure;
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var vCenterServerPersistManager = new VCenterServerPersistManager(conn);

                (IList<VCenterServerAccessor> vCenterAccessors, IList<HypervisorAccessor> hypervisorAccessors) =
                    await vCenterServerPersistManager.SelectVirtualInfrastructureByOwnerSidAsync(owner.ToBinaryForm(), cancellationToken).ConfigureAwait(false);
                var vCenters = VCenterServer.Bind(vCenterAccessors);
                var hypervisors = Hypervisor.Bind(hypervisorAccessors, vCenters);

                // Passes an empty array so the resulting VirtualInfrastructure carries no images,
                // while the credential binding stays the same as in FindAsync.
                virtualInfrastructure = await BindVirtualInfrastructureCredentialsAsync(conn, vCenters, hypervisors, Array.Empty<VirtualImage>(), credentialUser, cancellationToken).ConfigureAwait(false);
            }
            return virtualInfrastructure;
        }

        /// <summary>
        /// Runs two lookups one after the other on the same connection. Hypervisor ids are looked
        /// up under the ReferenceHost usage type and vCenter ids under the VCenterServer usage
        /// type. Each lookup yields a dictionary keyed by entity id, and both go into the returned
        /// VirtualInfrastructure.
        /// </summary>
        private static async Task<VirtualInfrastructure> BindVirtualInfrastructureCredentialsAsync(
            Connection connection, IReadOnlyList<VCenterServer> vCenters, IReadOnlyList<Hypervisor> hypervisors, IReadOnlyList<VirtualImage> vms, CredentialUser credentialUser, CancellationToken cancellationToken)
        {
            var hypervisorIdToCredentialDictionary = await DbMachineGroupRepository
                .FindCredentialsByEntityIdsAsync(
                    UserCredentialUsageType.ReferenceHost, hypervisors.Select(hypervisor => hypervisor.Id).ToArray(),
                    credentialUser, connection, cancellationToken).ConfigureAwait(false);

            var vCenterIdToCredentialDictionary = await DbMachineGroupRepository
                .FindCredentialsByEntityIdsAsync(
                    UserCredentialUsageType.VCenterServer, vCenters.Select(vc => vc.Id).ToArray(),
                    credentialUser, connection, cancellationToken).ConfigureAwait(false);

            return new VirtualInfrastructure(
                servers: vCenters,
                hypervisors: hypervisors,
                virtualImages: vms,
                vCenterCredentialsById: vCenterIdToCredentialDictionary,
                hypervisorCredentialsById: hypervisorIdToCredentialDictionary);
        }

        private readonly ConnectionDispenser _conn;
    }
}
