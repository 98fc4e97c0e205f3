namespace MELRERO.Virtual.Vim
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MELRERO.Core;
    using VMware.Vim;

    /// <summary>
    ///     Provides access to various data points and other details regarding an ESXi cluster.
    /// </summary>
    public sealed class Cluster
    {
        #region Non-Public Members

        /// <summary>
        /// Wrapped cluster view; its ConfigurationEx is cast to ClusterConfigInfoEx by the DRS
        /// members below.
        /// </summary>
        private readonly ClusterComputeResource              _cluster;
        /// <summary>
        /// Host list is built on first access only and then reused, so hosts added later are not
        /// seen by this instance.
        /// </summary>
        private readonly Lazy<IEnumerable<HostSystem>>       _hypervisors;
        private readonly VirtualInventoryModel               _model;
        private readonly VimClient                           _vimClient;

        #endregion

        #region Constructors

        internal Cluster(VirtualInventoryModel model, ClusterComputeResource cluster, VimClient vimClient)
        {
            Argument.NotNull(model, nameof(model));
            Argument.NotNull(cluster, nameof(cluster));
            Argument.NotNull(vimClient, nameof(vimClient));
            _model = model;
            _cluster = cluster;
            _vimClient = vimClient;
            // Lazy defers the host view round trips until Hypervisors is first read; construction
            // makes no server calls.
            _hypervisors = new Lazy<IEnumerable<HostSystem>>(InitHypervisors);
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets a value determining the default virtual machine DRS behavior.
        /// </summary>
        /// <value>
        ///     A value property indicating the default DRS behavior for this cluster; this only applies to virtual
        ///     machines operating within the cluster that were not assigned DRS behavior independently.
        /// </value>
        public DrsBehavior DrsDefaultVirtualMachineBehavior
        {
            get
            {
                // When DRS is off, the cluster default behavior is reported as None, whatever the
                // stored DefaultVmBehavior says.
                return !DrsEnabled
                    ? DrsBehavior.None
                    : MapDrsBehavior(((ClusterConfigInfoEx)_cluster.ConfigurationEx).DrsConfig.DefaultVmBehavior);
            }
        }

        /// <summary>
        ///     Gets a value indicating if this VMware cluster has DRS enabled or not.
        /// </summary>
        /// <value>
        ///     <c>true</c> if DRS is enabled; otherwise, <c>false</c>.
        /// </value>
        public bool DrsEnabled
        {
            get
            {
                // A missing Enabled value counts as disabled.
                return ((ClusterConfigInfoEx)_cluster.ConfigurationEx).DrsConfig.Enabled.GetValueOrDefault();
            }
        }

        /// <summary>
        ///     Gets an enumeration representing the hypervisor ESXi hosts attached to this cluster.
        /// </summary>
        public IEnumerable<HostSystem> Hypervisors
        {
            get
            {
                return _hypervisors.Value;
            }
        }

        /// <summary>
        ///     Gets the name of the cluster.
        /// </summary>
        /// <value>
        ///     A system-provided name property indicating the cluster name, assuming one exists; never
        ///     <see langword="null"/>.
        /// </value>
        public string Name
        {
            get
            {
                return _cluster.Name;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Gets an enumeration of DRS faults representing the DRS issues recorded in this cluster.
        /// </summary>
        /// <returns>
        ///     A <see cref="DrsFault"/> enumeration of faults detected; never <see langword="null"/>, but may
        ///     be empty.
        /// </returns>
        public IList<DrsFault> DrsFaults()
        {
            // Always returns a list, even on failure; errors come back as an entry in it, not as
            // an exception.
            List<DrsFault> list = new List<DrsFault>();

            try {
                // drsFault is read on demand through the client rather than from the cached view.
                object drsFault = _vimClient.RetrieveProperty(_cluster.MoRef, @"drsFault");

                if (drsFault != null) {
                    ClusterDrsFaults[] clusterDrsFaults = (ClusterDrsFaults[])drsFault;

                    // Only the first ClusterDrsFaults entry is read; any further entries are
                    // ignored.
                    if (clusterDrsFaults.Length > 0) {
                        foreach (ClusterDrsFaultsFaultsByVm fault in clusterDrsFaults[0].FaultsByVm) {
                            // Each fault group names one VM; that VM's name is attached to every
                            // message in the group.
                            global::VMware.Vim.VirtualMachine virtualMachine = _vimClient.FindMachine(fault.Vm);

                            #pragma warning disable CA2000 // Dispose objects before losing scope
                            // Each localized message becomes its own DrsFault, so one VM with
                            // three faults yields three entries.
                            list.AddRange(fault.Fault.Select(localizedMethodFault =>
                                new DrsFault(virtualMachine.Name, localizedMethodFault.LocalizedMessage)));
                            #pragma warning restore CA2000 // Dispose objects before losing scope
                        }
                    }
                }
            } catch (VimException unhandledException) {
                // Only VimException is caught here; any other exception type propagates to the
                // caller.
                Trace.Out().Error(@"Error retrieving property collection, drsFault");

                #pragma warning disable CA2000 // Dispose objects before losing scope
                // The failure is reported in-band as a fault whose VM name is a fixed description,
                // because DrsFault rejects empty names.
                list.Add(new DrsFault(@"Exception occurred retrieving DRS faults", unhandledException.Message));
                #pragma warning restore CA2000 // Dispose objects before losing scope
            }

            return list;
        }

        /// <summary>
        ///     Given a selection of virtual machines, analyzes the DRS configuration to disable fully automated
        ///     DRS on each as needed.
        /// </summary>
        /// <param name="virtualMachines">
        ///     An enumeration of virtual machines to analyze if they utilize fully automated DRS.
        /// </param>
        /// <returns>
        ///     A collection containing the virtual machines disabled, if any at all; never <see langword="null"/>,
        ///     but may be empty.
        /// </returns>
        public IList<VirtualMachine> FindVirtualMachinesWithFullyAutomatedDrsDisabled(
            IEnumerable<VirtualMachine> virtualMachines)
        {
            // With DRS disabled, every input machine counts as not fully automated, so the whole
            // input is returned.
            Argument.NotNull(virtualMachines, nameof(virtualMachines));

            // short-circuit on DRS not being enabled
            if (!DrsEnabled) {
                return virtualMachines.ToList();
            }

            List<VirtualMachine> disabledVirtualMachines = new List<VirtualMachine>();

            // Instance UUIDs of VMs that have a per-VM DRS override; these are excluded from the
            // cluster-default pass below.
            List<Guid> idsOfMachinesNotUsingDefault = new List<Guid>();

            if (((ClusterConfigInfoEx)_cluster.ConfigurationEx).DrsVmConfig != null) {
                foreach (ClusterDrsVmConfigInfo drsVmConfigInfo in ((ClusterConfigInfoEx)_cluster.ConfigurationEx).DrsVmConfig) {
                    // Each override key is resolved to a VM view so its instance UUID can be
                    // matched against the inputs.
                    ViewBase view = _cluster.Client.GetView(drsVmConfigInfo.Key, null);

                    if (view != null) {
                        // Config.InstanceUuid must parse as a Guid, or the Guid constructor
                        // throws.
                        Guid virtualMachineInstanceUid = new Guid(((global::VMware.Vim.VirtualMachine)view).Config.InstanceUuid);

                        // Recorded before the behavior check, so a VM with a fully automated
                        // override is also kept out of the default pass.
                        idsOfMachinesNotUsingDefault.Add(virtualMachineInstanceUid);

                        // Enabled is nullable; only an explicit false counts as disabled, so null
                        // with fullyAutomated is still skipped.
                        if (drsVmConfigInfo.Enabled != false
                            && drsVmConfigInfo.Behavior == global::VMware.Vim.DrsBehavior.fullyAutomated) {
                            continue;
                        }

                        // Override VMs that are not among the inputs are dropped; only
                        // caller-supplied instances are returned.
                        VirtualMachine remotableVirtualMachine =
                            virtualMachines.FirstOrDefault(
                                s => s.InstanceUuid.HasValue && s.InstanceUuid.Value == virtualMachineInstanceUid);

                        if (remotableVirtualMachine != null) {
                            disabledVirtualMachines.Add(remotableVirtualMachine);
                        }
                    }
                }
            }

            // Input VMs with no per-VM override inherit the cluster default, so they are added
            // only when that default is not fully automated.
            if (DrsDefaultVirtualMachineBehavior != DrsBehavior.FullyAutomated) {
                // Inputs without an InstanceUuid can never match, so they are never returned on
                // this path.
                disabledVirtualMachines.AddRange(virtualMachines.Where(vm =>
                    vm.InstanceUuid.HasValue && !idsOfMachinesNotUsingDefault.Contains(vm.InstanceUuid.Value)));
            }

            return disabledVirtualMachines;
        }

        /// <summary>
        /// Maps the SDK enum onto this library's DrsBehavior; a null or unlisted value becomes
        /// None.
        /// </summary>
        private static DrsBehavior MapDrsBehavior(global::VMware.Vim.DrsBehavior? drsBehavior)
        {
            if (drsBehavior.HasValue) {
                switch (drsBehavior.Value) {
                    case global::VMware.Vim.DrsBehavior.fullyAutomated:
                        return DrsBehavior.FullyAutomated;

                    case global::VMware.Vim.DrsBehavior.manual:
                        return DrsBehavior.Manual;

                    case global::VMware.Vim.DrsBehavior.partiallyAutomated:
                        return DrsBehavior.PartiallyAutomated;
                }
            }

            return DrsBehavior.None;
        }

        private IEnumerable<HostSystem> InitHypervisors()
        {
            try {
                // An empty property list is passed to GetViews, so each view is refreshed
                // explicitly below before use.
                List<ViewBase> views = _cluster.Client.GetViews(_cluster.Host, Array.Empty<string>());

                foreach (ViewBase view in views) {
                    view.UpdateViewData();
                }

                return views.Select(view => new HostSystem(_model, (global::VMware.Vim.HostSystem)view, _vimClient))
                    .ToList();
            } catch (VimException vimException) {
                // InvalidRequest is taken to mean the cluster has no hosts, and yields an empty
                // list rather than an error.
                if (vimException.MethodFault is InvalidRequest) {
                    Trace.Out().Verbose(@"The target cluster does not have any hypervisors.");
                    return Array.Empty<HostSystem>();
                }

                Trace.Out().Error(vimException, @"Unexpected error while retrieving virtual machines.");
                // Any other failure is logged and rethrown as VimClientException carrying the
                // cluster name.
                throw new VimClientException((int)ErrorCodes.FailedRetrievingHypervisors,
                    _cluster.Name, vimException.Message, vimException);
            }
        }

        #endregion
    }
}
