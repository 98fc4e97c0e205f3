/*
 * Keeps the persisted and live views of vCenter servers and hypervisors in step: it reads stored
 * servers, resolves their live inventories, adds new servers with their credentials, saves the
 * inventories it discovers, and deletes servers. Every repository is created per call through
 * RepositoryFactory.Current, and every user-scoped call passes the current user's SID. Resolving
 * goes through a shared internal routine that builds a VirtualInventoryResolver, resolves it, and
 * turns connection failures into pinned notifications. Saving sends each
 * FindVirtualInventoryResult through a hypervisor or vCenter save helper. The helper fills a
 * per-result hypervisor map, which is then used to attach the discovered images before they are
 * merged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Virtual;
using MELRERO.Data.Services.Credentials;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.Controllers.Properties;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Security;
using MELRERO.BusinessObjects.Virtual;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Virtual.Vim;

namespace MELRERO.UI.Controllers.Machines
{
    /// <summary>
    /// Holds no state of its own, so every method gets its repositories, credential controller and
    /// current user afresh on each call.
    /// </summary>
    public static class VirtualServerController
    {
        /// <summary>
        /// Creates a <see cref="FindVirtualInventoryResult"/> instance based on a <see cref="VirtualServerResolved"/> instance.
        /// </summary>
        /// <param name="server">
        /// The <see cref="VirtualServerResolved"/> instance.
        /// </param>
        /// <returns>
        /// An instance with the result of finding any virtual machines in the virtual inventory.
        /// </returns>
        internal static FindVirtualInventoryResult CreateResult(VirtualServerResolved server)
        {
            // Used by both ResolveAndFindHostedVirtualMachinesAsync overloads to wrap their
            // resolved server.
            return new FindVirtualInventoryResult(server);
        }

        /// <exception cref="OperationCanceledException">
        /// <paramref name="cancellationToken"/> has been canceled.
        /// </exception>
        public static Task DeleteAsync(VCenterServer server, CancellationToken cancellationToken = default)
        {
            Argument.NotNull(server, nameof(server));

            // Removal goes through RemoveServerAsync: the vCenter record is removed first with the
            // caller's token, then the machine-group filter that names this server is deleted.
            return RemoveServerAsync<IVCenterServerRepository, VCenterServer>(
                server, 
                (repository, vCenterServer) => repository.RemoveAsync(vCenterServer, EnvironmentExtensions.GetUserSid(), cancellationToken));
        }

        /// <exception cref="OperationCanceledException">
        /// <paramref name="cancellationToken"/> has been canceled.
        /// </exception>
        public static Task DeleteAsync(Hypervisor hypervisor, CancellationToken cancellationToken = default)
        {
            Argument.NotNull(hypervisor, nameof(hypervisor));

            // Same removal path as the vCenter overload: the hypervisor record is removed, then
            // the machine-group filter keyed by its name is deleted.
            return RemoveServerAsync<IHypervisorRepository, Hypervisor>(
                hypervisor,
                (repository, hyp) => repository.RemoveAsync(hyp, EnvironmentExtensions.GetUserSid(), cancellationToken));
        }

        /// <exception cref="OperationCanceledException">
        /// <paramref name="cancellationToken"/> has been canceled.
        /// </exception>
        public static async Task DeleteAsync(VirtualServer serverToDelete, CancellationToken cancellationToken = default)
        {
            Argument.NotNull(serverToDelete, nameof(serverToDelete));

            // The generic VirtualServer is dispatched on ServerType; a type that is neither
            // VCenter nor Hypervisor makes the method return without touching any repository.
            if (serverToDelete.ServerType == VirtualManagementServerType.VCenter)
            {
                // The stored entity is looked up by name for the current user, because the removal
                // helpers need the persisted VCenterServer rather than the view model.
                var server = await RepositoryFactory.Current.CreateInstance<IVCenterServerRepository>()
                    .FindAsync(serverToDelete.Name, EnvironmentExtensions.GetUserSid(), cancellationToken)
                    .ConfigureAwait(false);

                // When nothing is stored under that name the method returns early, so the
                // machine-group filter is left untouched as well.
                if (server == null)
                    return;

                await RemoveServerAsync<IVCenterServerRepository, VCenterServer>(
                    server,
                    (repo, vCenter) => repo.RemoveAsync(vCenter, EnvironmentExtensions.GetUserSid(), cancellationToken)).ConfigureAwait(false);

                return;
            }

            // Looks up the stored Hypervisor by name for the current user, in the same way as the
            // vCenter branch.
            if (serverToDelete.ServerType == VirtualManagementServerType.Hypervisor)
            {
                var server = await RepositoryFactory.Current.CreateInstance<IHypervisorRepository>()
                    .FindAsync(serverToDelete.Name, EnvironmentExtensions.GetUserSid(), cancellationToken)
                    .ConfigureAwait(false);

                // A missing hypervisor record ends the call quietly, with no filter deletion.
                if (server == null)
                   return;

                await RemoveServerAsync<IHypervisorRepository, Hypervisor>(
                    server,
                    (repo, hypervisor) => repo.RemoveAsync(hypervisor, EnvironmentExtensions.GetUserSid(), cancellationToken)).ConfigureAwait(false);
            }
        }

        /// <exception cref="OperationCanceledException">
        /// <paramref name="cancellationToken"/> has been canceled.
        /// </exception>
        public static async Task<IReadOnlyList<VirtualServer>> FindAllPersistedServersAsync(CancellationToken cancellationToken)
        {
            // Loads the full infrastructure, images included. ToVirtualServers then turns each
            // vCenter into one server carrying its managed hypervisors, and adds each unmanaged
            // hypervisor as a standalone server.
            var virtualInfrastructure = await FindVirtualInfrastructureAsync(cancellationToken).ConfigureAwait(false);
            return ToVirtualServers(virtualInfrastructure);
        }

        /// <exception cref="OperationCanceledException">
        /// <paramref name="cancellationToken"/> has been canceled.
        /// </exception>
        public static Task<Hypervisor> FindHypervisorAsync(string name, CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(name, nameof(name));
            // The repository lookup runs through RunOnDefaultAsync; an empty or null name is
            // rejected before anything is scheduled.
            return ThreadingExtensions.RunOnDefaultAsync(() =>
                RepositoryFactory.Current.CreateInstance<IHypervisorRepository>().FindAsync(name, EnvironmentExtensions.GetUserSid(), cancellationToken));
        }

        public static async Task<IReadOnlyList<VirtualServer>> FindOwningVirtualServersAsync(
            IReadOnlyCollection<HostSystemItem> hosts, 
            IEventAggregator eventAggregator, 
            CancellationToken cancellationToken)
        {
            Argument.NotNull(hosts, nameof(hosts));

            // Fault reporting through AddOnFaulted with the given event aggregator is attached
            // before the load is awaited.
            var allServers = await FindAllPersistedServersAsync(cancellationToken)
                .AddOnFaulted(eventAggregator)
                .ConfigureAwait(false);

            var result = new List<VirtualServer>();
            foreach (var server in allServers)
            {
                // A server is appended once for every host it manages, so duplicates are possible.
                // Example: with servers A and B and hosts h1 and h2, where A manages both hosts
                // and B neither, the result is [A, A]. The order follows allServers.
                result.AddRange(from host in hosts where server.IsHostManaged(host) select server);
            }

            return result;
        }

        public static async Task<IReadOnlyList<string>> FindRelatedMachineGroupsAsync(IVirtualServerDefinition server, CancellationToken cancellationToken)
        {
            Argument.NotNull(server, nameof(server));
            // Machine groups are matched on the server's name and type together, and only the
            // group names are returned.
            var references = await RepositoryFactory.Current.CreateInstance<IMachineGroupRepository>()
                                                .FindByVirtualServerReferenceAsync(server.Name, server.ServerType, cancellationToken)
                                                .ConfigureAwait(false);

            return references.Select(summary => summary.Name).ToArray();
        }

        /// <exception cref="OperationCanceledException">
        /// <paramref name="cancellationToken"/> has been canceled.
        /// </exception>
        public static Task<VCenterServer> FindVCenterAsync(string name, CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(name, nameof(name));

            // The lookup runs through RunOnDefaultAsync; the name is the only key and is scoped to
            // the current user's SID.
            return ThreadingExtensions.RunOnDefaultAsync(() =>
                RepositoryFactory.Current.CreateInstance<IVCenterServerRepository>().FindAsync(name, EnvironmentExtensions.GetUserSid(), cancellationToken));
        }

        /// <exception cref="OperationCanceledException">
        /// <paramref name="cancellationToken"/> has been canceled.
        /// </exception>
        public static Task<VirtualInfrastructure> FindVirtualInfrastructureAsync(CancellationToken cancellationToken)
        {
            // The credential controller is created on the calling thread. GetCurrent runs inside
            // the scheduled lambda, so the user certificate is read when the repository call
            // starts. The three leading arguments are passed as null.
            ICredentialController controller = CredentialController.Create();
            return ThreadingExtensions.RunOnDefaultAsync(() =>
                RepositoryFactory.Current.CreateInstance<IVirtualInfrastructureRepository>()
                    .FindAsync(null, null, null, controller.UserCertificateManagerAdapter.GetCurrent(), EnvironmentExtensions.GetUserSid(), cancellationToken));
        }

        public static async Task<FindVirtualInventoryResult> ResolveAndFindHostedVirtualMachinesAsync(
            VCenterFacade server, IEventAggregator eventAggregator)
        {
            Argument.NotNull(server, nameof(server));
            // CancellationToken.None is used, and unlike the hypervisor overload no AddOnFaulted
            // wrapper is applied. Connection failures still yield a result, because the internal
            // resolve turns them into a notification.
            VirtualServerResolved virtualServerResolved = await ResolveVCenterServerAsync(server, eventAggregator, CancellationToken.None).ConfigureAwait(false);
            return CreateResult(virtualServerResolved);
        }

        public static async Task<FindVirtualInventoryResult> ResolveAndFindHostedVirtualMachinesAsync(
            HypervisorFacade hypervisorFacade, IEventAggregator eventAggregator)
        {
            Argument.NotNull(hypervisorFacade, nameof(hypervisorFacade));

            // Resolution is not cancellable here; faults other than connection failures are
            // reported through AddOnFaulted before the await rethrows them.
            VirtualServerResolved resolved = await ResolveHypervisorAsync(hypervisorFacade, eventAggregator, CancellationToken.None)
                .AddOnFaulted(eventAggregator)
                .ConfigureAwait(false);

            return CreateResult(resolved);
        }

        /// <exception cref="OperationCanceledException">
        /// <paramref name="cancellationToken"/> has been canceled.
        /// </exception>
        internal static Task<VirtualServerResolved> ResolveHypervisorAsync(
            HypervisorFacade hypervisorFacade, 
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            // Passing the async factory VirtualInventoryResolver.CreateAsync selects the
            // ResolveVirtualServerInternalAsync overload that takes a Func returning Task together
            // with the cancellation token.
            return ThreadingExtensions.RunOnDefaultAsync(() => ResolveVirtualServerInternalAsync(hypervisorFacade, VirtualInventoryResolver.CreateAsync, eventAggregator, cancellationToken));
        }

        /// <exception cref="OperationCanceledException">
        /// <paramref name="cancellationToken"/> has been canceled.
        /// </exception>
        internal static Task<VirtualServerResolved> ResolveVCenterServerAsync(
            VCenterFacade vCenterFacade, 
            IEventAggregator eventAggregator, 
            CancellationToken cancellationToken)
        {
            // Passing the synchronous VirtualInventoryResolver.Create selects the overload whose
            // factory takes only the server definition, so creating the resolver is not
            // cancellable.
            return ThreadingExtensions.RunOnDefaultAsync(() => ResolveVirtualServerInternalAsync(vCenterFacade, VirtualInventoryResolver.Create, eventAggregator, cancellationToken));
        }

        /// <summary>
        /// Persists the found virtual servers and virtual machines for each mapped <see cref="FindVirtualInventoryResult"/> instance.
        /// </summary>
        /// <param name="inventoryResults">
        /// The mapped <see cref="FindVirtualInventoryResult"/> instances belonging to the virtual inventory model.
        /// </param>
        internal static async Task SaveAsync(ICollection<FindVirtualInventoryResult> inventoryResults)
        {
            // All three repositories are created once and shared by every result in the loop.
            Argument.NotNull(inventoryResults, nameof(inventoryResults));
            var hypervisorRepository = RepositoryFactory.Current.CreateInstance<IHypervisorRepository>();
            var vcenterRepo = RepositoryFactory.Current.CreateInstance<IVCenterServerRepository>();
            var virtualImageRepository = RepositoryFactory.Current.CreateInstance<IVirtualImageRepository>();

            // Results without an inventory model and single-host results are skipped entirely. A
            // model of any other type reaches the image merge without a server save, and with an
            // empty hypervisor map.
            foreach (var result in inventoryResults.Where(r => r.Server.InventoryModel != null && r.Server.InventoryModel.VirtualServerType != VirtualServerType.SingleHost))
            {
                VirtualInventoryModel model = result.Server.InventoryModel;
                // The map is new for each result and keyed case-insensitively by host name. The
                // save helpers fill it, and the image loop below reads it.
                var hypervisors = new Dictionary<string, Hypervisor>(StringComparer.OrdinalIgnoreCase);

                // A directory result saves one hypervisor and records its credential usage; a
                // vCenter result saves the vCenter and reconciles its managed hypervisors against
                // the reloaded snapshot.
                if (model.VirtualServerType == VirtualServerType.Directory)
                    await SaveHypervisorsAsync(hypervisorRepository, result, hypervisors, CancellationToken.None).ConfigureAwait(false);
                else if (model.VirtualServerType == VirtualServerType.VMwareVirtualCenter)
                {
                    // The snapshot is reloaded before each vCenter is saved, so it also holds the
                    // hypervisors stored for earlier results of this save.
                    var existingInfrastructure = await FindInfrastructureWithoutImagesAsync().ConfigureAwait(false);
                    await SaveVirtualCentersAsync(vcenterRepo, result, hypervisorRepository, hypervisors, existingInfrastructure, CancellationToken.None).ConfigureAwait(false);
                }

                // The hosted images are read only after the servers are saved, so each image can
                // be tied to a hypervisor that is already persisted.
                var images = await result.FindHostedItemsAsync().ConfigureAwait(false);

                foreach (var image in images)
                {
                    // The lookup uses the dictionary indexer, so every image's EsxServerName must
                    // be a key recorded by the save helper; otherwise a KeyNotFoundException ends
                    // the save for this and all later results.
                    image.ApplyHypervisor(hypervisors[image.EsxServerName]);
                }

                // An empty image list skips the merge call.
                if (images.Count != 0)
                    await virtualImageRepository.MergeAsync(images, EnvironmentExtensions.GetUserSid(), cancellationToken: CancellationToken.None).ConfigureAwait(false);
            }
        }

        /// <exception cref="OperationCanceledException">
        /// <paramref name="cancellationToken"/> has been canceled.
        /// </exception>
        private static async Task<VirtualInventoryResolver> SaveCredentialAsync(VirtualInventoryResolver server, CancellationToken cancellationToken)
        {
            // Persists the server record and the current user's credential usage for a freshly
            // resolved server, then builds a new resolver from the stored entity. The input
            // resolver is only read.
            VirtualInventoryModel virtualInventory = server.InventoryModel;
            ICredentialFacade credentialFacade = CredentialFacade.Create();
            CredentialUser currentUser = credentialFacade.UserCertificateManagerAdapter.GetCurrent();
            if (server.VirtualServerType == VirtualServerType.VMwareVirtualCenter)
            {
                // The vCenter takes its thumbprint from the resolver, while the directory branch
                // below takes it from the inventory model.
                var vCenter = new VCenterServer(virtualInventory.ServerName, virtualInventory.WebServicePort, server.GetCertificateThumbprint());
                // Both writes run in one scheduled delegate: the server is added or updated first,
                // and the credential usage recorded after it refers to vCenter.Id.
                await ThreadingExtensions.RunOnDefaultAsync(async () =>
                {
                    await RepositoryFactory.Current.CreateInstance<IVCenterServerRepository>()
                            .AddOrUpdateAsync(vCenter, EnvironmentExtensions.GetUserSid(), cancellationToken)
                            .ConfigureAwait(false);

                    await credentialFacade.AddOrReplaceUsagesAsync(
                            new[] { UserCredentialUsage.Create(server.UserCredential.Uid, currentUser.SubjectKeyIdentifier, UserCredentialUsageType.VCenter, vCenter.Id) }, 
                            cancellationToken: cancellationToken)
                            .ConfigureAwait(false);

                }, cancellationToken).ConfigureAwait(false);

                // A new resolver is created from the stored VCenterServer; TryAddServerAsync wraps
                // this one into the returned VirtualServer.
                return await VirtualInventoryResolver.CreateAsync(vCenter, cancellationToken: cancellationToken).ConfigureAwait(false);
            }

            if (server.VirtualServerType == VirtualServerType.Directory)
            {
                // The server name serves as both the hypervisor name and its host system name; the
                // port is copied from the inventory model.
                var hypervisor = new Hypervisor(virtualInventory.ServerName, virtualInventory.ServerName, virtualInventory.GetCertificateThumbprint()) { Port = virtualInventory.WebServicePort };
                // Same order as the vCenter branch: the hypervisor is stored, then a usage of type
                // Hypervisor is recorded against hypervisor.Id.
                await ThreadingExtensions.RunOnDefaultAsync(async () =>
                {
                    await RepositoryFactory.Current.CreateInstance<IHypervisorRepository>()
                        .AddOrUpdateAsync(hypervisor, EnvironmentExtensions.GetUserSid(), cancellationToken)
                        .ConfigureAwait(false);

                    await credentialFacade.AddOrReplaceUsagesAsync(
                        new[] { UserCredentialUsage.Create(server.UserCredential.Uid, currentUser.SubjectKeyIdentifier, UserCredentialUsageType.Hypervisor, hypervisor.Id) }, 
                        cancellationToken: cancellationToken)
                        .ConfigureAwait(false);

                }, cancellationToken).ConfigureAwait(false);

                return await VirtualInventoryResolver.CreateAsync(hypervisor, cancellationToken: cancellationToken).ConfigureAwait(false);
            }
            // Any type other than VMwareVirtualCenter or Directory throws. TryAddServerAsync never
            // passes SingleHost here, because it filters that type out first.
            throw new InvalidOperationException("Unexpected virtual server type: " + server.VirtualServerType);
        }

        /// <exception cref="OperationCanceledException">
        /// <paramref name="cancellationToken"/> has been canceled.
        /// </exception>
        internal static Task<VirtualServerResolved> ResolveVirtualServerAsync(VirtualServer server, IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            Argument.NotNull(server, nameof(server));
            // A server without a credential or a certificate thumbprint is returned as a name-only
            // result, and no connection is attempted.
            if (server.UserCredential == null || server.GetCertificateThumbprint() == null)
            {
                // manual server case. Nothing to resolve here
                return Task.FromResult(new VirtualServerResolved(server.Name));
            }

            // The factory ignores its definition argument and builds the resolver from the
            // captured server's name, thumbprint, port and enveloped credential.
            return ResolveVirtualServerInternalAsync(server, 
                (vc, ct) => VirtualInventoryResolver.CreateAsync(server.Name, server.GetCertificateThumbprint(), server.Port, server.UserCredential?.EnvelopedCmsUserCredential, ct), 
                eventAggregator, cancellationToken);
        }

        /// <exception cref="OperationCanceledException">
        /// <paramref name="cancellationToken"/> has been canceled.
        /// </exception>
        public static async Task<(VirtualServer, bool)> TryAddServerAsync(
            string serverName,
            byte[] certificateThumbprint,
            int port,
            EnvelopedCmsUserCredential credential,
            IReadOnlyCollection<VirtualServer> existingServers,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            // Returns (server, false) on success. It returns (null, false) when no resolver is
            // produced, the server is single-host, or login details are missing. It returns (null,
            // true) when a stored server with the same name has a different type.
            Argument.NotNullOrEmpty(serverName, nameof(serverName));
            Argument.NotNull(certificateThumbprint, nameof(certificateThumbprint));

            VirtualInventoryResolver virtualInventory = null;
            try
            {
                // The trimmed name is used to build the resolver; the duplicate check below
                // compares the untrimmed serverName.
                var name = serverName.Trim();
                virtualInventory = await VirtualInventoryResolver.CreateAsync(name, certificateThumbprint, port, credential, cancellationToken).ConfigureAwait(false);
                if (virtualInventory != null && virtualInventory.VirtualServerType != VirtualServerType.SingleHost)
                {
                    // Incomplete login input publishes an error and stops before anything is
                    // persisted.
                    if (!virtualInventory.IsValidServerInput())
                    {
                        eventAggregator?.Publish(new ErrorMessage(Resources.MissingServerLoginInfo));
                        return (null, false);
                    }

                    // user can manually add or update an existing directory, vcenter server
                    var existing = existingServers.FirstOrDefault(s => string.Equals(s.Name, serverName, StringComparison.OrdinalIgnoreCase));
                    // A stored server of the same type passes and is updated. Example: "vc01"
                    // stored as VMwareVirtualCenter but now resolved as Directory publishes the
                    // duplicate error and returns (null, true).
                    if (existing != null && existing.CategoryValue != virtualInventory.VirtualServerType)
                    {
                        eventAggregator?.Publish(new ErrorMessage(string.Format(CultureInfo.CurrentCulture, Resources.DuplicateServerOrTypeChanged_1, serverName)));
                        return (null, true);
                    }

                    // We want to avoid persisting the virtual machine list a second time after adding the server,
                    // and thus prefer to only save the credential firsthand.
                    VirtualInventoryResolver virtualServerMergeInventory = 
                        await SaveCredentialAsync(virtualInventory, cancellationToken).ConfigureAwait(false);
                    // The returned server starts with no cached virtual machines; it falls back to
                    // the original resolver only if SaveCredentialAsync returned null.
                    return (new VirtualServer(virtualServerMergeInventory ?? virtualInventory, Array.Empty<CachedVirtualMachine>()), false);
                }
            }
            finally
            {
                // The resolver created in this method is disposed on every exit path, including
                // exceptions. The resolver returned by SaveCredentialAsync is a separate instance
                // and is not disposed here.
                virtualInventory?.Dispose();
            }

            // Reached when the resolver is null or single-host, neither of which publishes a
            // message.
            return (null, false);
        }

        /// <exception cref="OperationCanceledException">
        /// <paramref name="cancellationToken"/> has been canceled.
        /// </exception>
        private static async Task<VirtualServerResolved> ResolveVirtualServerInternalAsync<TServerDefinition>(TServerDefinition server,
            Func<TServerDefinition, VirtualInventoryResolver> createModel,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
            where TServerDefinition : class, IVirtualServerDefinition
        {
            // Connection failures are logged as warnings and published as pinned notifications
            // carrying the server name and type. Execution then falls through to the final return
            // with the same vmServer reference, which is null if the factory itself threw. Every
            // other exception, cancellation included, disposes the resolver and is rethrown.
            VirtualInventoryResolver vmServer = null;
            try
            {
                vmServer = createModel(server);
                await vmServer.ResolveAsync(cancellationToken).ConfigureAwait(false);
                return new VirtualServerResolved(server.Name, vmServer);
            }
            catch (VirtualServerConnectionException ex)
            {
                vmServer?.Dispose();
                Trace.Out().Warning(ex.Message);
                var notification = new Notification(string.Format(CultureInfo.CurrentCulture, Resources.ConnectionFailedToXPrefixY_2, server.Name, ex.Message), server.Name, null, server.ServerType) { Pin = true };
                eventAggregator?.Publish(notification);
            }
            catch (Exception)
            {
                vmServer?.Dispose();
                throw;
            }

            return new VirtualServerResolved(server.Name, vmServer);
        }

        /// <exception cref="OperationCanceledException">
        /// <paramref name="cancellationToken"/> has been canceled.
        /// </exception>
        private static async Task<VirtualServerResolved> ResolveVirtualServerInternalAsync<TServerDefinition>(
            TServerDefinition server,
            Func<TServerDefinition, CancellationToken, Task<VirtualInventoryResolver>> createModelAsync,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken) where TServerDefinition : class, IVirtualServerDefinition
        {
            VirtualInventoryResolver vmServer = null;
            try
            {
                // Identical to the synchronous overload, except that the factory is awaited and
                // receives the cancellation token, so creating the resolver can be cancelled.
                vmServer = await createModelAsync(server, cancellationToken).ConfigureAwait(false);
                await vmServer.ResolveAsync(cancellationToken).ConfigureAwait(false);
                return new VirtualServerResolved(server.Name, vmServer);
            }
            catch (VirtualServerConnectionException ex)
            {
                vmServer?.Dispose();
                Trace.Out().Warning(ex.Message);
                var notification = new Notification(string.Format(CultureInfo.CurrentCulture, Resources.ConnectionFailedToXPrefixY_2, server.Name, ex.Message), server.Name, null, server.ServerType) { Pin = true };
                eventAggregator?.Publish(notification);
            }
            catch (Exception)
            {
                vmServer?.Dispose();
                throw;
            }

            return new VirtualServerResolved(server.Name, vmServer);
        }

        /// <exception cref="OperationCanceledException">
        /// <paramref name="cancellationToken"/> has been canceled.
        /// </exception>
        private static async Task SaveHypervisorsAsync(
            IHypervisorRepository hypervisorRepository,
            FindVirtualInventoryResult result,
            IDictionary<string, Hypervisor> hypervisors,
            CancellationToken cancellationToken)
        {
            // Host details are applied only when FindHost finds a host whose name equals the
            // hypervisor's name; otherwise the hypervisor is stored as ToHypervisor produced it.
            var hypervisor = result.ToHypervisor();
            var esxHost = result.FindHost(hypervisor.Name);
            esxHost?.ApplyToHypervisor(hypervisor);

            await ThreadingExtensions.RunOnDefaultAsync(() => hypervisorRepository.AddOrUpdateAsync(hypervisor, EnvironmentExtensions.GetUserSid(), cancellationToken), cancellationToken).ConfigureAwait(false);
            // The key is HostSystemName, and the map is new for each result, so this is its only
            // entry on the directory path.
            hypervisors.Add(hypervisor.HostSystemName, hypervisor);

            ICredentialController controller = CredentialController.Create();
            CredentialUser currentUser = controller.UserCertificateManagerAdapter.GetCurrent();
            var credentialUsage = UserCredentialUsage.Create(
                result.UserCredential.Uid,
                currentUser.SubjectKeyIdentifier,
                UserCredentialUsageType.Hypervisor,
                hypervisor.Id);

            // The usage ties the result's credential to the current user and to the hypervisor's
            // Id, with an access type derived from the credential and that user.
            await controller.AddOrReplaceUsageAsync(credentialUsage, result.UserCredential.ToAccessType(currentUser), cancellationToken: cancellationToken).ConfigureAwait(false);
        }

        /// <exception cref="OperationCanceledException">
        /// <paramref name="cancellationToken"/> has been canceled.
        /// </exception>
        private static async Task SaveVirtualCentersAsync(
            IVCenterServerRepository vCenterRepository,
            FindVirtualInventoryResult result,
            IHypervisorRepository hypervisorRepository,
            IDictionary<string, Hypervisor> hypervisors,
            VirtualInfrastructure previousInventorySnapshot,
            CancellationToken cancellationToken)
        {
            // The steps run in order: save the vCenter, record the credential usage, remove
            // hypervisors that have dropped out, then add the current ones.
            var vCenter = result.ToVCenter();

            await ThreadingExtensions.RunOnDefaultAsync(() => vCenterRepository.AddOrUpdateAsync(vCenter, EnvironmentExtensions.GetUserSid(), cancellationToken), cancellationToken).ConfigureAwait(false);
            ICredentialController controller = CredentialController.Create();
            CredentialUser currentUser = controller.UserCertificateManagerAdapter.GetCurrent();
            var credentialUsage = UserCredentialUsage.Create(
                    result.UserCredential.Uid,
                    currentUser.SubjectKeyIdentifier,
                    UserCredentialUsageType.VCenter,
                    vCenter.Id);

            await controller.AddOrReplaceUsageAsync(credentialUsage, result.UserCredential.ToAccessType(currentUser), cancellationToken: cancellationToken).ConfigureAwait(false);

            // remove previously saved hypervisor that no longer belongs to the virtual center discovered this time.
            IReadOnlyList<Hypervisor> previouslyManagedHypervisors =
                previousInventorySnapshot.SelectManagedHypervisors(vCenter);
            Hypervisor[] currentHypervisors = result.SelectHypervisors(vCenter);
            // The Except uses Hypervisor's equality. Example: with {h1, h2} previously managed and
            // {h2, h3} discovered now, h1 is removed, and h2 and h3 are then added or updated by
            // the loop below.
            foreach (Hypervisor h in previouslyManagedHypervisors.Except(currentHypervisors))
            {
                await hypervisorRepository.RemoveAsync(h, EnvironmentExtensions.GetUserSid(), cancellationToken).ConfigureAwait(false);
            }

            // add all new hypervisors
            foreach (Hypervisor hv in currentHypervisors)
            {
                // A host system can only be managed by one entity
                if (hypervisors.ContainsKey(hv.Name))
                {
                    // Log it and move on
                    Trace.Out().Information("Hypervisor '{0}' already exists", hv.Name);
                    continue;
                }

                // add hypervisors and record it, to use it in "affects" of machines.
                await hypervisorRepository.AddOrUpdateAsync(hv, EnvironmentExtensions.GetUserSid(), cancellationToken).ConfigureAwait(false);
                // Recorded under its Name, which is the key SaveAsync later looks up through each
                // image's EsxServerName.
                hypervisors.Add(hv.Name, hv);
            }
        }

        /// <exception cref="OperationCanceledException">
        /// <paramref name="cancellationToken"/> has been canceled.
        /// </exception>
        private static async Task RemoveServerAsync<TRepository, TVirtualServer>(TVirtualServer server, Func<TRepository, TVirtualServer, Task> removeServer)
            where TRepository : IRepository where TVirtualServer : IVirtualServerDefinition
        {
            // The repository type comes from the type parameter, so both server kinds share this
            // path.
            var repository = RepositoryFactory.Current.CreateInstance<TRepository>();
            await removeServer(repository, server).ConfigureAwait(false);

            var applicationRepository = RepositoryFactory.Current.CreateInstance<IMachineGroupRepository>();
            // Filter deletion runs only if removeServer completed, and it uses
            // CancellationToken.None, so the caller's token cannot stop it once the server is
            // removed.
            await applicationRepository.DeleteVirtualServerFilterAsync(server.Name, CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// Loads the stored infrastructure without images and without cancellation; SaveAsync uses
        /// it as the snapshot for reconciling hypervisors.
        /// </summary>
        private static Task<VirtualInfrastructure> FindInfrastructureWithoutImagesAsync()
        {
            ICredentialController controller = CredentialController.Create();
            return RepositoryFactory.Current.CreateInstance<IVirtualInfrastructureRepository>()
                .FindWithoutVirtualImagesAsync(controller.UserCertificateManagerAdapter.GetCurrent(), EnvironmentExtensions.GetUserSid(), CancellationToken.None);
        }

        private static VirtualServer ToVirtualServer(HypervisorFacade hypervisorFacade)
        {
            // Each hosted image becomes a cached machine; the hypervisor's own credential is
            // passed on to the view model.
            var cachedMachines = hypervisorFacade.HostedImages.Select(image => new CachedVirtualMachine(image)).ToArray();

            return new VirtualServer(hypervisorFacade.Hypervisor, hypervisorFacade.ServerCredential, cachedMachines);
        }

        private static VirtualServer ToVirtualServer(VCenterFacade vCenter)
        {
            // Images of every managed hypervisor are flattened into one list, and the hypervisors
            // themselves are passed as a separate array.
            var cachedMachines = vCenter.ManagedHypervisors.SelectMany(hyp => hyp.HostedImages).Select(image => new CachedVirtualMachine(image)).ToArray();

            return new VirtualServer(vCenter.VCenter, vCenter.ServerCredential, cachedMachines, vCenter.ManagedHypervisors.Select(hyp => hyp.Hypervisor).ToArray());
        }

        private static VirtualServer[] ToVirtualServers(VirtualInfrastructure virtualInfrastructure)
        {
            var managed = virtualInfrastructure.VCenterServers.Select(ToVirtualServer);
            var unmanaged = virtualInfrastructure.SelectUnmanagedHypervisors().Select(ToVirtualServer);

            // vCenter servers come first, then unmanaged hypervisors. Union drops items that
            // VirtualServer's equality treats as duplicates, so two vCenters and three unmanaged
            // hypervisors give at most five servers.
            return managed.Union(unmanaged).ToArray();
        }
    }
}
