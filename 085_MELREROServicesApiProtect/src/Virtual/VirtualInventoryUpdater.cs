/*
 * Builds a snapshot of one virtualization server from a VirtualInventoryResolver and writes it to
 * the database in a single transaction. The constructor copies the resolver's name, thumbprint,
 * port, host list and server type. FindVirtualImagesAsync then runs discovery and takes the
 * resolver's images and server type. SaveAsync must come after it: until then the image list is
 * empty and the type is the one read at construction. SaveAsync stores either one ESX hypervisor
 * or a vCenter with its managed hypervisors, records credential usage, attaches each image to its
 * saved hypervisor, merges the images and commits.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Virtual;
using MELRERO.Data;
using MELRERO.Data.Protect.Virtual;
using MELRERO.Data.Services.Credentials;
using MELRERO.Virtual.Vim;

namespace MELRERO.Services.Api.Protect.Virtual
{
    internal sealed class VirtualInventoryUpdater
    {
        private readonly byte[] _certificateThumbprint;
        private readonly string _connectionString;
        /// <summary>
        /// Host systems taken from the resolver at construction; FindHost and SelectHypervisors
        /// read them, and the field is never reassigned.
        /// </summary>
        private readonly IReadOnlyCollection<HostSystem> _hosts;
        private readonly string _name;
        private readonly EnvelopedCmsUserCredential _userCredential;
        private readonly int _webServicesPort;

        /// <summary>
        /// Empty until FindVirtualImagesAsync replaces it, so a SaveAsync called first saves
        /// servers but merges no images.
        /// </summary>
        private IReadOnlyCollection<VirtualImage> _hostedItems;
        /// <summary>
        /// Stays null until SaveAsync stores a server, and stays null when the server type is
        /// neither ESX nor vCenter.
        /// </summary>
        private int? _virtualManagementServerId;
        private VirtualServerType _virtualServerType;

        internal VirtualInventoryUpdater(string connectionString, EnvelopedCmsUserCredential userCredential, VirtualInventoryResolver resolver)
        {
            _connectionString = connectionString;
            _name = resolver.Name;
            _certificateThumbprint = resolver.GetCertificateThumbprint();
            _userCredential = userCredential;
            _hostedItems = new VirtualImage[0];
            _hosts = resolver.Hosts;
            _virtualServerType = resolver.VirtualServerType;
            _webServicesPort = resolver.WebServicePort;
        }

        internal int? VirtualManagementServerId => _virtualManagementServerId;

        internal VirtualServerType VirtualServerType => _virtualServerType;

        internal HostSystem FindHost(string hypervisorName)
        {
            // The match on InventoryServerName ignores case and returns the first hit or null, so
            // "ESX01" finds a host listed as "esx01".
            return _hosts.FirstOrDefault(esxHost => string.Equals(esxHost.InventoryServerName, hypervisorName, System.StringComparison.OrdinalIgnoreCase));
        }

        internal async Task FindVirtualImagesAsync(VirtualInventoryResolver virtualInventoryResolver)
        {
            await virtualInventoryResolver.FindVirtualImagesAsync().ConfigureAwait(false);

            // The server type is taken from the resolver again after discovery, and SaveAsync
            // branches on this refreshed value.
            _hostedItems = virtualInventoryResolver.HostedImages;
            _virtualServerType = virtualInventoryResolver.VirtualServerType;
        }

        internal async Task SaveAsync(WindowsIdentity ownerIdentity, CredentialUser credentialUser, CancellationToken cancellationToken)
        {
            // Maps hypervisor names, ignoring case, to the saved Hypervisor objects; the save
            // helpers fill it and the image loop below reads it.
            var hypervisors = new Dictionary<string, Hypervisor>(System.StringComparer.OrdinalIgnoreCase);

            // Every write shares this transaction and connection; CommitAsync runs only if every
            // step before it completes without throwing, including the image lookups.
            using (var tx = TransactionFactory.CreateCommittableTransaction())
            using (var conn = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                var hypervisorRepository = RepositoryFactory.Current.CreateInstance<IHypervisorRepository>(conn);
                
                // Any other server type saves no server, leaves the map empty and leaves the id
                // null.
                if (this.VirtualServerType == VirtualServerType.VMwareEsx)
                {
                    _virtualManagementServerId = await SaveHypervisorAsync(conn, hypervisorRepository, hypervisors, ownerIdentity.User, credentialUser, cancellationToken).ConfigureAwait(false);
                }
                else if (this.VirtualServerType == VirtualServerType.VMwareVirtualCenter)
                {
                    // The infrastructure stored earlier for this credential user and owner, loaded
                    // without images, lets SaveVirtualCentersAsync find hypervisors that no longer
                    // belong to the vCenter.
                    var previousInventorySnapshot = await RepositoryFactory.Current.CreateInstance<IVirtualInfrastructureRepository>(conn).FindWithoutVirtualImagesAsync(credentialUser, ownerIdentity.User, cancellationToken).ConfigureAwait(false);
                    var vcenterRepo = RepositoryFactory.Current.CreateInstance<IVCenterServerRepository>(conn);

                    _virtualManagementServerId = await SaveVirtualCentersAsync(conn, vcenterRepo, hypervisorRepository, hypervisors, previousInventorySnapshot, ownerIdentity.User, credentialUser, cancellationToken).ConfigureAwait(false);
                }

                if (_hostedItems.Count != 0)
                {
                    foreach (var image in _hostedItems)
                    {
                        // The indexer needs each image's EsxServerName to be a key saved above; a
                        // missing name throws KeyNotFoundException, so CommitAsync is never
                        // reached.
                        image.ApplyHypervisor(hypervisors[image.EsxServerName]);
                    }

                    var repo = RepositoryFactory.Current.CreateInstance<IVirtualImageRepository>(conn);

                    await repo.MergeAsync(_hostedItems, ownerIdentity.User, cancellationToken).ConfigureAwait(false);
                }

                await tx.CommitAsync().ConfigureAwait(false);
            }
        }

        internal Hypervisor[] SelectHypervisors(VCenterServer vCenter)
        {
            // Builds one Hypervisor per host, each tied to the given vCenter through the host's
            // own ToHypervisor.
            return _hosts.Select(host => host.ToHypervisor(vCenter)).ToArray();
        }

        internal Hypervisor ToHypervisor()
        {
            // The resolver's name fills both of the first two constructor arguments; the port is
            // set after construction.
            return new Hypervisor(_name, _name, _certificateThumbprint) { Port = _webServicesPort };
        }

        internal VCenterServer ToVCenter()
        {
            return new VCenterServer(_name, _webServicesPort, _certificateThumbprint);
        }

        private static Task AddUsageAsync(IRepositoryConnection connection, EnvelopedCmsUserCredential credential, CredentialUser credentialUser, int entityId, UserCredentialUsageType usageType, CancellationToken cancellationToken)
        {
            // Writes one usage record through AddOrReplaceAsync, linking the credential's Uid and
            // the user's SubjectKeyIdentifier to the saved entity's id under the given usage type.
            return RepositoryFactory.Current.CreateInstance<IUserCredentialUsageRepository>(connection)
                .AddOrReplaceAsync(new[]
                {
                    UserCredentialUsage.Create(credential.Uid, credentialUser.SubjectKeyIdentifier, usageType, entityId)
                }, cancellationToken);
        }

        private async Task<int> SaveHypervisorAsync(IRepositoryConnection connection, IHypervisorRepository hypervisorRepository, IDictionary<string, Hypervisor> hypervisors, SecurityIdentifier owner, CredentialUser credentialUser, CancellationToken cancellationToken)
        {
            var hv = ToHypervisor();
            // The hypervisor's own name is looked up among the hosts. On a match, that host's data
            // is applied to hv before saving; otherwise hv is saved with only its name, thumbprint
            // and port.
            var host = FindHost(hv.Name);

            if (host != null)
            {
                host.ApplyToHypervisor(hv);
            }

            await hypervisorRepository.AddOrUpdateAsync(hv, owner, cancellationToken).ConfigureAwait(false);
            // Keyed by HostSystemName, which images match through their EsxServerName; Add would
            // throw on an existing key, but the map is still empty on this path.
            hypervisors.Add(hv.HostSystemName, hv);

            // hv.Id is read after AddOrUpdateAsync, so the usage record and the returned id both
            // use the id of the stored entity.
            await AddUsageAsync(connection, _userCredential, credentialUser, hv.Id, UserCredentialUsageType.Hypervisor, cancellationToken).ConfigureAwait(false);

            return hv.Id;
        }

        private async Task<int> SaveVirtualCentersAsync(IRepositoryConnection connection, IVCenterServerRepository vcenterRepo, IHypervisorRepository hypervisorRepository, IDictionary<string, Hypervisor> hypervisors, VirtualInfrastructure previousInventorySnapshot, SecurityIdentifier owner, CredentialUser credentialUser, CancellationToken cancellationToken)
        {
            var vCenter = ToVCenter();

            await vcenterRepo.AddOrUpdateAsync(vCenter, owner, cancellationToken).ConfigureAwait(false);
            await AddUsageAsync(connection, _userCredential, credentialUser, vCenter.Id, UserCredentialUsageType.VCenterServer, cancellationToken).ConfigureAwait(false);

            var oldHypervisors = previousInventorySnapshot.SelectManagedHypervisors(vCenter);
            var currentHypervisors = SelectHypervisors(vCenter);
            // Except keeps old hypervisors that have no equal entry in the current list, by
            // Hypervisor's own equality, and yields each one once; for old {A, B} and current {B,
            // C}, only A is removed.
            var hypervisorsToRemove = oldHypervisors.Except(currentHypervisors);

            foreach (var hypervisor in hypervisorsToRemove)
            {
                await hypervisorRepository.RemoveAsync(hypervisor, owner, cancellationToken).ConfigureAwait(false);
            }

            foreach (var hv in currentHypervisors)
            {
                // A repeated host name, compared ignoring case, is logged and skipped, so the
                // first entry wins and Add never throws.
                if (hypervisors.ContainsKey(hv.Name))
                {
                    Trace.Out().Information("Hypervisor '{0}' already exists", hv.Name);
                }
                else
                {
                    await hypervisorRepository.AddOrUpdateAsync(hv, owner, cancellationToken).ConfigureAwait(false);
                    hypervisors.Add(hv.Name, hv);
                }
            }

            // The vCenter's id, not a hypervisor's, becomes the management server id.
            return vCenter.Id;
        }
    }
}
