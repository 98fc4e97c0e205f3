// Stand-in for VMware.Vim (the VMware vSphere SDK client library), which no package registry
// serves: the views of server objects. Their data is what a server would have filled in; every
// operation needs the server and so fails as a lost connection does.
using System;
using System.Net;

namespace VMware.Vim
{
    /// <summary>Stand-in: a local view of a server object.</summary>
    public class ViewBase
    {
        public ViewBase()
        {
        }

        public ViewBase(VimClient client, ManagedObjectReference moRef)
        {
            Client = client;
            MoRef = moRef;
        }

        public VimClient Client { get; set; }

        public ManagedObjectReference MoRef { get; set; }

        public void UpdateViewData()
        {
            UpdateViewData(null);
        }

        /// <summary>
        /// This always throws, for the parameterless overload too (it passes a null array), so a
        /// view's properties never change here and hold only what a caller set by hand. In
        /// VMware.Vim this reads the view's properties from the server.
        /// </summary>
        public void UpdateViewData(params string[] properties)
        {
            throw VimClientImpl.NotConnected();
        }

        /// <summary>
        /// Every server call in this stub ends here and throws, so no method that returns a
        /// ManagedObjectReference ever returns one, and no argument passed to these methods is ever
        /// read or checked. In VMware.Vim these calls go to the server and return the reference it
        /// sends back.
        /// </summary>
        protected static ManagedObjectReference Call()
        {
            throw VimClientImpl.NotConnected();
        }
    }

    public class EntityViewBase : ViewBase
    {
        public EntityViewBase()
        {
        }

        public EntityViewBase(VimClient client, ManagedObjectReference moRef) : base(client, moRef)
        {
        }

        public string Name { get; set; }

        public ManagedObjectReference Parent { get; set; }
    }

    public class VirtualMachine : EntityViewBase
    {
        public VirtualMachine()
        {
        }

        public VirtualMachine(VimClient client, ManagedObjectReference moRef) : base(client, moRef)
        {
        }

        public VirtualMachineConfigInfo Config { get; set; }

        public VirtualMachineRuntimeInfo Runtime { get; set; }

        public GuestInfo Guest { get; set; }

        public VirtualMachineSummary Summary { get; set; }

        public VirtualMachineSnapshotInfo Snapshot { get; set; }

        public ManagedObjectReference ResourcePool { get; set; }

        public void MarkAsTemplate()
        {
            Call();
        }

        public void MarkAsVirtualMachine(ManagedObjectReference pool, ManagedObjectReference host)
        {
            Call();
        }

        public ManagedObjectReference PowerOffVM_Task()
        {
            return Call();
        }

        public void PowerOnVM(ManagedObjectReference host)
        {
            Call();
        }

        public ManagedObjectReference PowerOnVM_Task(ManagedObjectReference host)
        {
            return Call();
        }

        public void ResetVM()
        {
            Call();
        }

        public void RebootGuest()
        {
            Call();
        }

        public void ShutdownGuest()
        {
            Call();
        }

        public ManagedObjectReference CreateSnapshot(string name, string description, bool memory, bool quiesce)
        {
            return Call();
        }

        public ManagedObjectReference SuspendVM_Task()
        {
            return Call();
        }

        public ManagedObjectReference UpgradeTools_Task(string installerOptions)
        {
            return Call();
        }

        public ManagedObjectReference ReconfigVM_Task(VirtualMachineConfigSpec spec)
        {
            return Call();
        }
    }

    public class VirtualMachineSnapshot : ViewBase
    {
        public VirtualMachineSnapshot()
        {
        }

        public VirtualMachineSnapshot(VimClient client, ManagedObjectReference moRef) : base(client, moRef)
        {
        }

        public ManagedObjectReference RemoveSnapshot_Task(bool removeChildren, bool? consolidate)
        {
            return Call();
        }

        public ManagedObjectReference RevertToSnapshot_Task(ManagedObjectReference host, bool? suppressPowerOn)
        {
            return Call();
        }
    }

    public class HostSystem : EntityViewBase
    {
        public HostSystem()
        {
        }

        public HostSystem(VimClient client, ManagedObjectReference moRef) : base(client, moRef)
        {
        }

        public HostListSummary Summary { get; set; }

        public HostConfigInfo Config { get; set; }

        public HostRuntimeInfo Runtime { get; set; }

        public HostCapability Capability { get; set; }

        public HostConfigManager ConfigManager { get; set; }

        public ManagedObjectReference[] Vm { get; set; }

        public ManagedObjectReference[] Datastore { get; set; }

        public void EnterMaintenanceMode(int timeout, bool? evacuatePoweredOffVms, HostMaintenanceSpec maintenanceSpec)
        {
            Call();
        }

        public void ExitMaintenanceMode(int timeout)
        {
            Call();
        }

        public void RebootHost(bool force)
        {
            Call();
        }
    }

    public class ComputeResource : EntityViewBase
    {
        public ComputeResource()
        {
        }

        public ComputeResource(VimClient client, ManagedObjectReference moRef) : base(client, moRef)
        {
        }

        public ManagedObjectReference ResourcePool { get; set; }

        public ManagedObjectReference[] Host { get; set; }

        public ComputeResourceConfigInfo ConfigurationEx { get; set; }
    }

    public class ClusterComputeResource : ComputeResource
    {
        public ClusterComputeResource()
        {
        }

        public ClusterComputeResource(VimClient client, ManagedObjectReference moRef) : base(client, moRef)
        {
        }
    }

    public class Folder : EntityViewBase
    {
        public Folder()
        {
        }

        public Folder(VimClient client, ManagedObjectReference moRef) : base(client, moRef)
        {
        }

        public string[] ChildType { get; set; }

        public ManagedObjectReference[] ChildEntity { get; set; }
    }

    public class Datacenter : EntityViewBase
    {
        public Datacenter()
        {
        }

        public Datacenter(VimClient client, ManagedObjectReference moRef) : base(client, moRef)
        {
        }

        public ManagedObjectReference VmFolder { get; set; }

        public ManagedObjectReference HostFolder { get; set; }

        public ManagedObjectReference[] Datastore { get; set; }
    }

    public class Datastore : EntityViewBase
    {
        public Datastore()
        {
        }

        public Datastore(VimClient client, ManagedObjectReference moRef) : base(client, moRef)
        {
        }

        public DatastoreSummary Summary { get; set; }
    }

    public class Task : ViewBase
    {
        public Task()
        {
        }

        public Task(VimClient client, ManagedObjectReference moRef) : base(client, moRef)
        {
        }

        public TaskInfo Info { get; set; }
    }

    public class PropertyCollector : ViewBase
    {
        public PropertyCollector(VimClient client, ManagedObjectReference moRef) : base(client, moRef)
        {
        }

        public ManagedObjectReference CreateFilter(PropertyFilterSpec spec, bool partialUpdates)
        {
            return Call();
        }

        /// <summary>
        /// This throws directly rather than through Call because it returns an array, not a
        /// reference, so it never yields any ObjectContent.
        /// </summary>
        public ObjectContent[] RetrieveProperties(PropertyFilterSpec[] specSet)
        {
            throw VimClientImpl.NotConnected();
        }
    }

    public class HostPatchManager : ViewBase
    {
        public HostPatchManager(VimClient client, ManagedObjectReference moRef) : base(client, moRef)
        {
        }

        public ManagedObjectReference InstallHostPatchV2_Task(string[] metaUrls, string[] bundleUrls, string[] vibUrls, HostPatchManagerPatchManagerOperationSpec spec)
        {
            return Call();
        }

        public ManagedObjectReference QueryHostPatch_Task(HostPatchManagerPatchManagerOperationSpec spec)
        {
            return Call();
        }

        public ManagedObjectReference ScanHostPatchV2_Task(string[] metaUrls, string[] bundleUrls, HostPatchManagerPatchManagerOperationSpec spec)
        {
            return Call();
        }

        public ManagedObjectReference StageHostPatch_Task(string[] metaUrls, string[] bundleUrls, string[] vibUrls, HostPatchManagerPatchManagerOperationSpec spec)
        {
            return Call();
        }

        public ManagedObjectReference UninstallHostPatch_Task(string[] bulletinIds, HostPatchManagerPatchManagerOperationSpec spec)
        {
            return Call();
        }
    }

    public class SearchIndex : ViewBase
    {
        public SearchIndex(VimClient client, ManagedObjectReference moRef) : base(client, moRef)
        {
        }

        public ManagedObjectReference FindByInventoryPath(string inventoryPath)
        {
            return Call();
        }
    }

    public class OptionManager : ViewBase
    {
        public OptionManager(VimClient client, ManagedObjectReference moRef) : base(client, moRef)
        {
        }

        public OptionValue[] Setting { get; set; }
    }

    public class HostServiceSystem : ViewBase
    {
        public HostServiceSystem(VimClient client, ManagedObjectReference moRef) : base(client, moRef)
        {
        }

        public void RefreshServices()
        {
            Call();
        }
    }

    public class GuestOperationsManager : ViewBase
    {
        public GuestOperationsManager(VimClient client, ManagedObjectReference moRef) : base(client, moRef)
        {
        }

        public ManagedObjectReference FileManager { get; set; }
    }

    public class GuestFileManager : ViewBase
    {
        public GuestFileManager(VimClient client, ManagedObjectReference moRef) : base(client, moRef)
        {
        }

        /// <summary>
        /// This throws directly like RetrieveProperties, so no transfer URL or size is ever
        /// produced and no file leaves the guest.
        /// </summary>
        public FileTransferInformation InitiateFileTransferFromGuest(ManagedObjectReference vm, NamePasswordAuthentication auth, string guestFilePath)
        {
            throw VimClientImpl.NotConnected();
        }

        public void DeleteFileInGuest(ManagedObjectReference vm, NamePasswordAuthentication auth, string filePath)
        {
            Call();
        }
    }
}
