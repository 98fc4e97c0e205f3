/*
 * Describes one virtualization server by name, port, server type, certificate thumbprint and
 * stored credential, and lazily connects to it through a VirtualInventoryModel to list hosts and
 * virtual machines. The factories look up credentials through a credential controller. A managed
 * hypervisor is resolved through its owning vCenter server and uses that server's power-management
 * credential, while an unmanaged one uses its own hypervisor-access credential. ConnectAsync
 * creates the model on first use and then refreshes the server type. FindHostedImagesAsync caches
 * the images produced by FindVirtualImagesAsync, which also collects host systems. Setting a new
 * credential or disposing discards the model, so the next connect rebuilds it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Security;
using MELRERO.BusinessObjects.Virtual;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect.Virtual;
using MELRERO.Data.Services;
using MELRERO.Data.Services.Credentials;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.Controllers.Properties;
using MELRERO.Virtual.Vim;

namespace MELRERO.UI.Controllers.Machines
{
    public sealed class VirtualInventoryResolver : IDisposable
    {
        /// <summary>
        /// Set only by the Hypervisor constructor and null on every other creation path.
        /// FindVirtualImagesAsync checks it to decide whether hosts must be resolved first.
        /// </summary>
        private readonly Hypervisor _hypervisor;

        private readonly string _serverName;

        private readonly int _webServicesPort;

        /// <summary>
        /// Read only when a new model is created. Changing it does not affect a model that already
        /// exists.
        /// </summary>
        private byte[] _certificateThumbprint;

        /// <summary>
        /// Starts empty. ResolveAsync replaces it wholesale, and FindVirtualImagesAsync appends to
        /// it.
        /// </summary>
        private List<HostSystem> _hosts = new List<HostSystem>();

        /// <summary>
        /// Once set, FindHostedImagesAsync returns it without another lookup. Nothing in this class
        /// resets it.
        /// </summary>
        private IReadOnlyList<CachedVirtualMachine> _hostedImages;

        /// <summary>
        /// Starts from the server definition or a default, and is overwritten with the model's type
        /// after each successful ConnectAsync.
        /// </summary>
        private VirtualServerType _type;

        private EnvelopedCmsUserCredential _userCredential;

        /// <summary>
        /// Created lazily by ConnectAsync and owned by this instance, which disposes it.
        /// </summary>
        private VirtualInventoryModel _virtualInventoryModel;

        /// <summary>
        /// Requires a name and a credential. The server type stays the generic default until a
        /// connection reports the real one.
        /// </summary>
        private VirtualInventoryResolver(string serverName, byte[] certificateThumbprint, int webServicePort, EnvelopedCmsUserCredential userCredential)
        {
            Argument.NotNullOrEmpty(serverName, nameof(serverName));
            Argument.NotNull(userCredential, nameof(userCredential));

            _userCredential = userCredential;
            _serverName = serverName;
            _webServicesPort = webServicePort;
            _type = VirtualServerType.VistaVirtualCenterOrHost;
            _certificateThumbprint = certificateThumbprint;

            Trace.Verbose("Created '{0}'", _serverName);
        }

        /// <summary>
        /// The chained definition constructor runs first, so a null hypervisor is already rejected
        /// there.
        /// </summary>
        private VirtualInventoryResolver(Hypervisor hypervisor, EnvelopedCmsUserCredential userCredential, byte[] certificateThumbprint) : this(hypervisor as IVirtualServerDefinition, userCredential, certificateThumbprint)
        {
            Argument.NotNull(hypervisor, nameof(hypervisor));

            _hypervisor = hypervisor;
        }

        /// <summary>
        /// The credential may be null here; ConnectAsync later reports that as error -2.
        /// </summary>
        private VirtualInventoryResolver(IVirtualServerDefinition server, EnvelopedCmsUserCredential userCredential, byte[] certificateThumbprint)
        {
            Argument.NotNull(server, nameof(server));

            _serverName = server.Name;
            _type = server.ServerType.ToVirtualServerType();
            _webServicesPort = server.Port;
            _userCredential = userCredential;
            _certificateThumbprint = certificateThumbprint;

            Trace.Verbose("Created '{0}'", _serverName);
        }

        public IReadOnlyCollection<HostSystem> Hosts => _hosts;

        public VirtualInventoryModel InventoryModel => _virtualInventoryModel;

        public string Name => _serverName;

        public EnvelopedCmsUserCredential UserCredential
        {
            get => _userCredential;
            // Disposing the model here ensures the next ConnectAsync builds a new model with the
            // new credential instead of reusing the old connection.
            set
            {
                _userCredential = value;

                if (_virtualInventoryModel != null)
                {
                    _virtualInventoryModel.Dispose();
                    _virtualInventoryModel = null;
                }
            }
        }

        public VirtualServerType VirtualServerType => _type;

        public int WebServicePort => _webServicesPort;

        public static VirtualInventoryResolver Create(VCenterFacade serverFacade)
        {
            Argument.NotNull(serverFacade, nameof(serverFacade));

            // The credential is null when the facade holds no server credential, in which case
            // connecting fails with error -2.
            return new VirtualInventoryResolver(serverFacade.VCenter, serverFacade.ServerCredential?.EnvelopedCmsUserCredential, serverFacade.GetCertificateThumbprint());
        }

        public static async Task<VirtualInventoryResolver> CreateAsync(VCenterServer server, CancellationToken cancellationToken)
        {
            Argument.NotNull(server, nameof(server));

            var cm = CredentialController.Create();
            // The credential is keyed by the current certificate user, the power-management usage
            // and the vCenter server id.
            var usageKey = CredentialUsageKey.Create(cm.UserCertificateManagerAdapter.GetCurrent(), UserCredentialUsageType.ToPowerManagement, server.Id);
            var serverCredential = await cm.FindAsync(usageKey, cancellationToken).ConfigureAwait(false);

            return new VirtualInventoryResolver(server, serverCredential, server.GetCertificateThumbprint());
        }

        public static Task<VirtualInventoryResolver> CreateAsync(HypervisorFacade hypervisorFacade, CancellationToken cancellationToken)
        {
            Argument.NotNull(hypervisorFacade, nameof(hypervisorFacade));

            // A managed hypervisor takes its owning vCenter's credential. Otherwise the facade's
            // own credential is used and the result is wrapped in an already completed task.
            if (hypervisorFacade.Hypervisor.IsManaged)
            {
                var cm = CredentialController.Create();
                return FromManagedHypervisorAsync(hypervisorFacade.Hypervisor, cm.UserCertificateManagerAdapter.GetCurrent(), cancellationToken);
            }

            return Task.FromResult(new VirtualInventoryResolver(hypervisorFacade.Hypervisor, hypervisorFacade.ServerCredential?.EnvelopedCmsUserCredential, hypervisorFacade.GetCertificateThumbprint()));
        }

        public static async Task<VirtualInventoryResolver> CreateAsync(Hypervisor hypervisor, CancellationToken cancellationToken)
        {
            Argument.NotNull(hypervisor, nameof(hypervisor));

            var cc = CredentialController.Create();
            var credentialUser = cc.UserCertificateManagerAdapter.GetCurrent();
            if (hypervisor.IsManaged)
            {
                return await FromManagedHypervisorAsync(hypervisor, credentialUser, cancellationToken).ConfigureAwait(false);
            }

            // Unmanaged hypervisors use the hypervisor-access usage keyed by their own id, not the
            // power-management usage.
            var usageKey = CredentialUsageKey.Create(credentialUser, UserCredentialUsageType.HypervisorAccess, hypervisor.Id);
            var serverCredential = await cc.FindAsync(usageKey, cancellationToken).ConfigureAwait(false);
            return new VirtualInventoryResolver(hypervisor, serverCredential, hypervisor.GetCertificateThumbprint());
        }

        public async Task<IReadOnlyList<CachedVirtualMachine>> FindHostedImagesAsync(CancellationToken cancellationToken = default)
        {
            if (_hostedImages != null)
            {
                return _hostedImages;
            }

            var images = await FindVirtualImagesAsync(cancellationToken).ConfigureAwait(false);
            // Whatever Bind returns is kept, and later calls return it as long as it is non-null.
            return _hostedImages = CachedVirtualMachine.Bind(images);
        }

        public byte[] GetCertificateThumbprint()
        {
            return _certificateThumbprint;
        }

        public void SetCertificateThumbprint(byte[] certificateThumbprint)
        {
            _certificateThumbprint = certificateThumbprint;
        }

        public async Task<bool> TryConnectionToServerAsync(CancellationToken cancellationToken)
        {
            try
            {
                // Because ConnectAsync rewraps every other exception as
                // VirtualServerConnectionException, failures of any kind, cancellation included,
                // surface here as false.
                await ConnectAsync(cancellationToken).ConfigureAwait(false);
                return true;
            }
            catch (VirtualServerConnectionException e)
            {
                Trace.Error(e);
                return false;
            }
        }

        public void Dispose()
        {
            // Calling this repeatedly is harmless, because the second call finds no model and does
            // nothing.
            if (_virtualInventoryModel != null)
            {
                _virtualInventoryModel.Dispose();
                _virtualInventoryModel = null;
                Trace.Verbose("Disposed '{0}'", _serverName);
            }
        }

        internal async Task ConnectAsync(CancellationToken cancellationToken)
        {
            if (_userCredential is null)
            {
                // Error code -2 marks the case where no credential was supplied, and it is thrown
                // before any model is created.
                throw new VirtualServerConnectionException(-2, _serverName, Resources.NoCredentialSupplied);
            }

            try
            {
                if (_virtualInventoryModel is null)
                {
                    var cm = CredentialController.Create();
                    // The stored credential is converted with the current certificate user before
                    // being handed to the model.
                    _virtualInventoryModel = new VirtualInventoryModel(_serverName, _certificateThumbprint, _userCredential.ToCredential(cm.UserCertificateManagerAdapter.GetCurrent()), _webServicesPort);
                }

                // Connecting is skipped when the existing model is already connected, so repeated
                // calls are cheap.
                if (!_virtualInventoryModel.IsConnected)
                {
                    await _virtualInventoryModel.ConnectAsync(cancellationToken).ConfigureAwait(false);
                }
            }
            catch (VirtualServerConnectionException)
            {
                // Connection errors that are already typed pass through unchanged instead of being
                // rewrapped with code -1.
                throw;
            }
            catch (Exception e)
            {
                // Any other failure becomes code -1. The server name is empty when the failure
                // happened while the model itself was being built.
                throw new VirtualServerConnectionException(-1, _virtualInventoryModel is null ? string.Empty : _virtualInventoryModel.ServerName, e.Message, e);
            }

            // The type is updated only after a successful connection, because every failure path
            // throws before reaching this point.
            _type = _virtualInventoryModel.VirtualServerType;
        }

        internal static VirtualInventoryResolver Create(VirtualInventoryResolver inventoryServer)
        {
            Argument.NotNull(inventoryServer, nameof(inventoryServer));

            // The copy shares the name, thumbprint, port and credential but has no model and no
            // hypervisor, and its type is the generic default until it connects.
            return new VirtualInventoryResolver(inventoryServer.Name, inventoryServer.GetCertificateThumbprint(), inventoryServer.WebServicePort, inventoryServer.UserCredential);
        }

        internal static async Task<VirtualInventoryResolver> CreateAsync(string name, byte[] certificateThumbprint, int connPort, EnvelopedCmsUserCredential credential, CancellationToken cancellationToken)
        {
            VirtualInventoryResolver newServer = null;
            try
            {
                newServer = new VirtualInventoryResolver(name, certificateThumbprint, connPort, credential);
                await newServer.ConnectAsync(cancellationToken).ConfigureAwait(false);

                return newServer;
            }
            catch
            {
                // A resolver that was built but failed to connect is disposed before the exception
                // is rethrown. If the constructor itself threw, nothing exists to dispose.
                newServer?.Dispose();
                throw;
            }
        }

        internal Task<IReadOnlyList<VirtualImage>> FindVirtualImagesAsync(CancellationToken cancellationToken)
        {
            return ThreadingExtensions.RunOnDefaultAsync<IReadOnlyList<VirtualImage>>(async () =>
            {
                // Hosts are resolved first only when neither a hypervisor nor a host list is
                // present. A failed connection at that point yields an empty result.
                if (_hypervisor is null && _hosts is null)
                {
                    if (!await TryConnectionToServerAsync(cancellationToken).ConfigureAwait(false))
                        return Array.Empty<VirtualImage>();

                    await ResolveAsync(cancellationToken).ConfigureAwait(false);
                }

                List<VirtualImage> summaries = new List<VirtualImage>();
                List<VirtualMachine> virtualMachines = null;
                try
                {
                    // When the model is already connected this only confirms it. A failed
                    // connection yields no machines instead of an error.
                    var connected = await TryConnectionToServerAsync(cancellationToken).ConfigureAwait(false);
                    // If the returned collection is not a List<VirtualMachine>, the as-cast gives
                    // null, which is replaced with an empty list below.
                    virtualMachines = connected ? _virtualInventoryModel.FindAllVirtualMachines() as List<VirtualMachine> : new List<VirtualMachine>(0);
                }
                catch (VimClientException e)
                {
                    Trace.Error(e);
                }
                catch (InvalidOperationException e)
                {
                    Trace.Error(e);
                }

                virtualMachines ??= new List<VirtualMachine>(0);

                // Inventory paths are grouped ignoring case, and every machine sharing a
                // duplicated path is dropped, not just the extra ones. For example, "/dc/vm/A" and
                // "/DC/vm/a" are both removed.
                string[] duplicates = virtualMachines.GroupBy(vm => vm.InventoryPath, StringComparer.OrdinalIgnoreCase).Where(g => g.Count() > 1).Select(g => g.Key).ToArray();
                foreach (string path in duplicates)
                {
                    Trace.Warning("Removing virtual machines with duplicated inventory path: {0}", path);
                }

                foreach (VirtualMachine vm in virtualMachines.Where(v => !duplicates.Contains(v.InventoryPath, StringComparer.OrdinalIgnoreCase)))
                {
                    // A machine qualifies only when its Config is present and its HostName is not
                    // blank.
                    if (!IsValidVMConfiguration(vm))
                    {
                        Trace.Information("VM {0} doesn't meet import criteria, skipping", vm.InventoryPath);
                        continue;
                    }

                    // Each host is added once, but hosts accumulate across calls alongside those
                    // set by ResolveAsync.
                    if (!_hosts.Contains(vm.HostSystem))
                    {
                        _hosts.Add(vm.HostSystem);
                    }

                    // The conversion is fully qualified because a class with this same name exists
                    // in another namespace.
                    summaries.Add(global::MELRERO.BusinessObjects.Virtual.VirtualInventoryResolver.VmToVirtualImage(vm));
                }

                return summaries;
            });
        }

        internal bool IsValidServerInput()
        {
            // Only the name and credential are checked; the port and thumbprint are not validated.
            return !string.IsNullOrEmpty(Name) && _userCredential is not null;
        }

        internal async Task ResolveAsync(CancellationToken cancellationToken)
        {
            // Unlike the helper below, this connect throws on failure.
            await ConnectAsync(cancellationToken).ConfigureAwait(false);

            async Task<List<HostSystem>> VmHosts()
            {
                try
                {
                    // When the connection check fails, or listing throws an invalid-operation
                    // error, the helper returns an empty host list.
                    var connected = await TryConnectionToServerAsync(cancellationToken).ConfigureAwait(false);
                    return connected ? _virtualInventoryModel.FindAllHosts() as List<HostSystem> : new List<HostSystem>(0);
                }
                catch (InvalidOperationException e)
                {
                    Trace.Error(e);
                }

                return new List<HostSystem>(0);
            }

            // The whole host list is replaced, discarding hosts collected by earlier image scans.
            _hosts = await VmHosts().ConfigureAwait(false);
        }

        private static async Task<VirtualInventoryResolver> FromManagedHypervisorAsync(Hypervisor hypervisor, CredentialUser credentialUser, CancellationToken cancellationToken)
        {
            var repo = RepositoryFactory.Current.CreateInstance<IVCenterServerRepository>();

            // The vCenter servers are those stored for the current user's SID. A hypervisor
            // without an owning server id is compared as -1.
            var vCenterServers = await repo.FindAsync(EnvironmentExtensions.GetUserSid(), cancellationToken).ConfigureAwait(false);

            var server = vCenterServers.FirstOrDefault(vc => vc.Id == (hypervisor.VCenterServerId ?? -1));
            if (server is null)
            {
                // Error code -8 means the owning vCenter was not found, and the message is
                // formatted in the current culture.
                throw new VirtualServerConnectionException(-8, hypervisor.Name, string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.OwningVCenterNotFound, hypervisor.VCenterServerId ?? -1));
            }

            var usageKey = CredentialUsageKey.Create(credentialUser, UserCredentialUsageType.ToPowerManagement, server.Id);

            var cm = CredentialController.Create();
            var managedServerCredential = await cm.FindAsync(usageKey, cancellationToken).ConfigureAwait(false);

            // The resolver is built from the vCenter definition but with the hypervisor's
            // thumbprint, and its hypervisor field stays null.
            return new VirtualInventoryResolver(server, managedServerCredential, hypervisor.GetCertificateThumbprint());
        }

        internal static bool IsValidVMConfiguration(VirtualMachine x)
        {
            // A null machine also fails the check, because of the null-conditional access.
            return x?.Config is not null && !string.IsNullOrWhiteSpace(x.HostName);
        }
    }
}
