namespace MELRERO.Data.Protect.Virtual
{
    using System.Collections.Generic;
    using System.Linq;
    using MELRERO.Core;
    using MELRERO.Core.Collections.Generic;
    using MELRERO.Data.Services.Credentials;

    /// <summary>
    /// The result of a <see cref="ProtectDbStore.SelectVirtualInfrastructureAsync"/> database operation.
    /// </summary>
    public sealed class VirtualInfrastructure
    {
        internal VirtualInfrastructure(
            IReadOnlyList<VCenterServer> servers,
            IReadOnlyList<Hypervisor> hypervisors,
            IReadOnlyList<VirtualImage> virtualImages,
            IReadOnlyDictionary<int, UserCredential> vCenterCredentialsById,
            IReadOnlyDictionary<int, UserCredential> hypervisorCredentialsById)
        {
            Argument.NotNull(servers, nameof(servers));
            Argument.NotNull(hypervisors, nameof(hypervisors));
            Argument.NotNull(virtualImages, nameof(virtualImages));
            Argument.NotNull(vCenterCredentialsById, nameof(vCenterCredentialsById));
            Argument.NotNull(hypervisorCredentialsById, nameof(hypervisorCredentialsById));

            // The lookup returns an empty sequence for a hypervisor that hosts no images, so every
            // facade gets a list that may be empty but is never null.
            var virtualImagesByHypervisor = virtualImages.ToLookup(vm => vm.HypervisorId);
            // A hypervisor with no credential entry gets a null credential, because
            // GetValueOrDefault returns the default.
            _hypervisorFacades = hypervisors.Select(hyp => new HypervisorFacade(hyp, hypervisorCredentialsById.GetValueOrDefault(hyp.Id), virtualImagesByHypervisor[hyp.Id].ToArray()))
                                       .ToList();
            // Only managed hypervisors reach this lookup, so the -1 fallback never occurs. A
            // vCenter ID with no matching server leaves those hypervisors out of every vCenter
            // facade.
            var managedHypervisors = _hypervisorFacades.Where(model => model.Hypervisor.VCenterServerId.HasValue).ToLookup(model => model.Hypervisor.VCenterServerId ?? -1);
            _vCenterFacades = servers.Select(server => new VCenterFacade(server, managedHypervisors[server.Id], vCenterCredentialsById.GetValueOrDefault(server.Id)))
                                  .ToList();
        }

        /// <summary>
        /// Gets the total number of connectable endpoints that are hosting virtual machines within this infrastructure.
        /// </summary>
        /// <value>
        /// The total number of connectable endpoints that are hosting virtual machines within this infrastructure.
        /// </value>
        public int ConnectableEndPointCount => _vCenterFacades.Count + SelectUnmanagedHypervisors().Count;

        /// <summary>
        /// Gets the collection of hypervisors in the virtual infrastructure.
        /// </summary>
        /// <value>
        /// The collection of hypervisors in the virtual infrastructure.
        /// </value>
        public IReadOnlyList<HypervisorFacade> Hypervisors => _hypervisorFacades;

        /// <summary>
        /// Gets the collection of VCenter servers in the virtual infrastructure.
        /// </summary>
        /// <value>
        /// The collection of VCenter servers in the virtual infrastructure.
        /// </value>
        public IReadOnlyList<VCenterFacade> VCenterServers => _vCenterFacades;

        /// <summary>
        /// Finds the unique virtual server strictly by server name (without domain).
        /// </summary>
        /// <param name="name">
        /// The server name. A hostname string (without domain name).
        /// </param>
        /// <returns>
        /// The virtual server (hypervisor or a virtual center) identified by the given name.
        /// </returns>
        /// <remarks>
        /// No strictly designed virtual inventory will contain multiple servers with the same name, so this search
        /// will always produce a unique result. However, it is important to remember that in complex virtual
        /// infrastructures hypervisors can migrate between vCenters, absolutely unmanaged or move between administrative
        /// domains.
        /// </remarks>
        public IVirtualServerFacade FindVirtualServer(string name)
        {
            Argument.NotNullOrEmpty(name, nameof(name));

            // Servers without a thumbprint are skipped. When several names match, the vCenters
            // come first, followed by the unmanaged hypervisors.
            return SelectConnectableVirtualServerModels().FirstOrDefault(i => i.GetCertificateThumbprint() != null && string.Equals(i.Name, name, System.StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Selects every connectable (with complete credentials) virtual server model.
        /// </summary>
        /// <returns>
        /// An array of every connectable (with complete credentials) virtual server model.
        /// </returns>
        public IReadOnlyList<IVirtualServerFacade> SelectConnectableVirtualServerModels() => _vCenterFacades?.AsEnumerable<IVirtualServerFacade>()?.Union(SelectUnmanagedHypervisors()).ToArray();

        /// <summary>
        /// Selects a collection of hypervisors managed by vCenter servers.
        /// </summary>
        /// <returns>
        /// The collection of hypervisors managed by vCenter servers.
        /// </returns>
        public IReadOnlyList<Hypervisor> SelectManagedHypervisors() => _vCenterFacades.SelectMany(vc => vc.ManagedHypervisors).Select(model => model.Hypervisor).ToArray();

        /// <summary>
        /// Selects a collection of hypervisors that are managed by a specific vCenter server.
        /// </summary>
        /// <param name="server">
        /// The vCenter server whose managed hypervisors will be selected.
        /// </param>
        /// <returns>
        /// The collection of hypervisors that are managed by a specific vCenter server.
        /// </returns>
        public IReadOnlyList<Hypervisor> SelectManagedHypervisors(VCenterServer server)
        {
            Argument.NotNull(server, nameof(server));

            // SingleOrDefault throws if two facades share the server's ID. An unknown server
            // yields an empty array.
            return _vCenterFacades.SingleOrDefault(model => model.VCenter.Id == server.Id)?.ManagedHypervisors.Select(model => model.Hypervisor).ToArray() ?? System.Array.Empty<Hypervisor>();
        }

        /// <summary>
        /// Selects a collection of unmanaged hypervisors in the infrastructure.
        /// </summary>
        /// <returns>
        /// The unmanaged hypervisors in the infrastructure.
        /// </returns>
        public IReadOnlyList<HypervisorFacade> SelectUnmanagedHypervisors() => _hypervisorFacades.Where(hv => hv.Hypervisor.VCenterServerId is null).ToArray();

        private readonly IReadOnlyList<HypervisorFacade> _hypervisorFacades;
        private readonly IReadOnlyList<VCenterFacade> _vCenterFacades;
    }
}
