// Stand-in for VMware.Vim (the VMware vSphere SDK client library), which no package registry
// serves: the data objects the callers read and fill. Plain holders, no server behind them.
using System;

namespace VMware.Vim
{
    /// <summary>Stand-in: a reference to an object on the server: its type and id.</summary>
    public class ManagedObjectReference
    {
        public ManagedObjectReference()
        {
        }

        public ManagedObjectReference(string type, string value)
        {
            Type = type;
            Value = value;
        }

        public string Type { get; set; }

        public string Value { get; set; }
    }

    public class DynamicProperty
    {
        public string Name { get; set; }

        public object Val { get; set; }
    }

    public class LocalizedMethodFault
    {
        public MethodFault Fault { get; set; }

        public string LocalizedMessage { get; set; }
    }

    public class MissingProperty
    {
        public string Path { get; set; }

        public LocalizedMethodFault Fault { get; set; }
    }

    public class ObjectContent
    {
        public ManagedObjectReference Obj { get; set; }

        public DynamicProperty[] PropSet { get; set; }

        public MissingProperty[] MissingSet { get; set; }
    }

    public class SelectionSpec
    {
        public string Name { get; set; }
    }

    public class TraversalSpec : SelectionSpec
    {
        public string Type { get; set; }

        public string Path { get; set; }

        public bool? Skip { get; set; }

        public SelectionSpec[] SelectSet { get; set; }
    }

    public class PropertySpec
    {
        public string Type { get; set; }

        public bool? All { get; set; }

        public string[] PathSet { get; set; }
    }

    public class ObjectSpec
    {
        public ManagedObjectReference Obj { get; set; }

        public bool? Skip { get; set; }

        public SelectionSpec[] SelectSet { get; set; }
    }

    public class PropertyFilterSpec
    {
        public PropertySpec[] PropSet { get; set; }

        public ObjectSpec[] ObjectSet { get; set; }
    }

    public class AboutInfo
    {
        public string Name { get; set; }

        public string FullName { get; set; }

        public string Version { get; set; }

        public string Build { get; set; }

        public string ApiType { get; set; }

        public string ApiVersion { get; set; }

        public string ProductLineId { get; set; }

        public string InstanceUuid { get; set; }
    }

    public class ServiceContent
    {
        public AboutInfo About { get; set; }

        public ManagedObjectReference RootFolder { get; set; }

        public ManagedObjectReference PropertyCollector { get; set; }

        public ManagedObjectReference SearchIndex { get; set; }

        public ManagedObjectReference Setting { get; set; }

        public ManagedObjectReference GuestOperationsManager { get; set; }
    }

    public class OptionValue
    {
        public string Key { get; set; }

        public object Value { get; set; }
    }

    public class TaskInfo
    {
        public string Name { get; set; }

        public TaskInfoState State { get; set; }

        public object Result { get; set; }

        public LocalizedMethodFault Error { get; set; }
    }

    public class NamePasswordAuthentication
    {
        public string Username { get; set; }

        public string Password { get; set; }

        public bool InteractiveSession { get; set; }
    }

    public class FileTransferInformation
    {
        public string Url { get; set; }

        public long Size { get; set; }
    }

    public class HostPatchManagerResult
    {
        public string XmlResult { get; set; }

        public string[] Version { get; set; }
    }

    public class HostPatchManagerPatchManagerOperationSpec
    {
        public string Proxy { get; set; }

        public int? Port { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public string CmdOption { get; set; }
    }

    // ----- virtual machine -----

    public class Description
    {
        public string Label { get; set; }

        public string Summary { get; set; }
    }

    public class VirtualDeviceConnectInfo
    {
        public bool StartConnected { get; set; }

        public bool Connected { get; set; }

        public bool AllowGuestControl { get; set; }
    }

    public class VirtualDeviceBackingInfo
    {
    }

    public class VirtualDeviceFileBackingInfo : VirtualDeviceBackingInfo
    {
        public string FileName { get; set; }
    }

    public class VirtualDevice
    {
        public int Key { get; set; }

        public Description DeviceInfo { get; set; }

        public VirtualDeviceBackingInfo Backing { get; set; }

        public VirtualDeviceConnectInfo Connectable { get; set; }
    }

    public class VirtualDisk : VirtualDevice
    {
        public long CapacityInKB { get; set; }
    }

    public class VirtualEthernetCard : VirtualDevice
    {
        public string MacAddress { get; set; }

        public bool? WakeOnLanEnabled { get; set; }
    }

    public class VirtualDeviceConfigSpec
    {
        public VirtualDeviceConfigSpecOperation? Operation { get; set; }

        public VirtualDevice Device { get; set; }
    }

    public class VirtualMachineConfigSpec
    {
        public VirtualDeviceConfigSpec[] DeviceChange { get; set; }
    }

    public class VirtualHardware
    {
        public int NumCPU { get; set; }

        public int MemoryMB { get; set; }

        public VirtualDevice[] Device { get; set; }
    }

    public class ResourceAllocationInfo
    {
        public long? Limit { get; set; }
    }

    public class VirtualMachineFileInfo
    {
        public string VmPathName { get; set; }

        public string SnapshotDirectory { get; set; }

        public string SuspendDirectory { get; set; }

        public string LogDirectory { get; set; }
    }

    public class ToolsConfigInfo
    {
        public int? ToolsVersion { get; set; }
    }

    public class VirtualMachineConfigInfo
    {
        public string Name { get; set; }

        public string Version { get; set; }

        public string Uuid { get; set; }

        public string InstanceUuid { get; set; }

        public string Annotation { get; set; }

        public string GuestFullName { get; set; }

        public bool Template { get; set; }

        public VirtualHardware Hardware { get; set; }

        public ResourceAllocationInfo CpuAllocation { get; set; }

        public ResourceAllocationInfo MemoryAllocation { get; set; }

        public VirtualMachineFileInfo Files { get; set; }

        public ToolsConfigInfo Tools { get; set; }
    }

    public class GuestDiskInfo
    {
        public string DiskPath { get; set; }

        public long? Capacity { get; set; }

        public long? FreeSpace { get; set; }
    }

    public class GuestInfo
    {
        public string HostName { get; set; }

        public string IpAddress { get; set; }

        public string GuestFullName { get; set; }

        public GuestDiskInfo[] Disk { get; set; }

        public VirtualMachineToolsStatus? ToolsStatus { get; set; }

        public string ToolsRunningStatus { get; set; }

        public string ToolsVersionStatus { get; set; }

        public string ToolsVersionStatus2 { get; set; }
    }

    public class VirtualMachineRuntimeInfo
    {
        public ManagedObjectReference Host { get; set; }

        public VirtualMachinePowerState PowerState { get; set; }

        public DateTime? BootTime { get; set; }

        public int? MaxMemoryUsage { get; set; }

        public long? MemoryOverhead { get; set; }
    }

    public class VirtualMachineQuickStats
    {
        public int? GuestMemoryUsage { get; set; }

        public int? HostMemoryUsage { get; set; }

        public int? OverallCpuUsage { get; set; }
    }

    public class VirtualMachineSummary
    {
        public VirtualMachineQuickStats QuickStats { get; set; }
    }

    public class VirtualMachineSnapshotTree
    {
        public ManagedObjectReference Snapshot { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public DateTime CreateTime { get; set; }

        public VirtualMachineSnapshotTree[] ChildSnapshotList { get; set; }
    }

    public class VirtualMachineSnapshotInfo
    {
        public ManagedObjectReference CurrentSnapshot { get; set; }

        public VirtualMachineSnapshotTree[] RootSnapshotList { get; set; }
    }

    // ----- host -----

    public class HostIpConfig
    {
        public string IpAddress { get; set; }

        public string SubnetMask { get; set; }
    }

    public class HostVirtualNicSpec
    {
        public HostIpConfig Ip { get; set; }

        public string Mac { get; set; }
    }

    public class HostVirtualNic
    {
        public string Device { get; set; }

        public string Portgroup { get; set; }

        public HostVirtualNicSpec Spec { get; set; }
    }

    public class HostVirtualSwitch
    {
        public string Name { get; set; }

        public string Key { get; set; }

        public int NumPorts { get; set; }
    }

    public class HostDnsConfig
    {
        public string HostName { get; set; }

        public string DomainName { get; set; }
    }

    public class HostIpRouteConfig
    {
        public string DefaultGateway { get; set; }
    }

    public class HostNetworkInfo
    {
        public HostVirtualNic[] Vnic { get; set; }

        public HostVirtualNic[] ConsoleVnic { get; set; }

        public HostVirtualSwitch[] Vswitch { get; set; }

        public HostDnsConfig DnsConfig { get; set; }

        public HostIpRouteConfig IpRouteConfig { get; set; }

        public bool? IpV6Enabled { get; set; }
    }

    public class HostProductInfo
    {
        public string Name { get; set; }

        public string FullName { get; set; }

        public string Version { get; set; }

        public string ProductLineId { get; set; }
    }

    public class HostConfigInfo
    {
        public HostNetworkInfo Network { get; set; }

        public HostProductInfo Product { get; set; }
    }

    public class HostConfigSummary
    {
        public string Name { get; set; }

        public bool FaultToleranceEnabled { get; set; }

        public bool VmotionEnabled { get; set; }

        public HostProductInfo Product { get; set; }
    }

    public class HostHardwareSummary
    {
        public string Uuid { get; set; }

        public long MemorySize { get; set; }

        public short NumCpuCores { get; set; }

        public int CpuMhz { get; set; }
    }

    public class HostListSummary
    {
        public HostConfigSummary Config { get; set; }

        public HostHardwareSummary Hardware { get; set; }

        public string ManagementServerIp { get; set; }
    }

    public class HostRuntimeInfo
    {
        public bool InMaintenanceMode { get; set; }

        public DateTime? BootTime { get; set; }

        public HostSystemPowerState PowerState { get; set; }
    }

    public class HostCapability
    {
        public bool MaintenanceModeSupported { get; set; }

        public bool RebootSupported { get; set; }
    }

    public class HostConfigManager
    {
        public ManagedObjectReference PatchManager { get; set; }

        public ManagedObjectReference ServiceSystem { get; set; }
    }

    /// <summary>
    /// Empty in this stub, unlike the vSphere API's HostMaintenanceSpec, which carries a vSAN mode
    /// for entering maintenance, so no such setting can be passed through this one.
    /// </summary>
    public class HostMaintenanceSpec
    {
    }

    // ----- cluster and datastore -----

    public class ClusterDrsConfigInfo
    {
        public bool? Enabled { get; set; }

        public DrsBehavior? DefaultVmBehavior { get; set; }
    }

    public class ClusterDrsVmConfigInfo
    {
        public ManagedObjectReference Key { get; set; }

        public bool? Enabled { get; set; }

        public DrsBehavior? Behavior { get; set; }
    }

    /// <summary>
    /// An empty base in this stub, unlike the vSphere API's ComputeResourceConfigInfo, which also
    /// holds settings such as where virtual machine swap files are placed; here only the cluster
    /// subclass carries any values.
    /// </summary>
    public class ComputeResourceConfigInfo
    {
    }

    public class ClusterConfigInfoEx : ComputeResourceConfigInfo
    {
        public ClusterDrsConfigInfo DrsConfig { get; set; }

        public ClusterDrsVmConfigInfo[] DrsVmConfig { get; set; }
    }

    public class ClusterDrsFaultsFaultsByVm
    {
        public ManagedObjectReference Vm { get; set; }

        public LocalizedMethodFault[] Fault { get; set; }
    }

    public class ClusterDrsFaults
    {
        public ClusterDrsFaultsFaultsByVm[] FaultsByVm { get; set; }
    }

    public class DatastoreSummary
    {
        public string Name { get; set; }

        public bool Accessible { get; set; }

        public long FreeSpace { get; set; }

        public long Capacity { get; set; }
    }
}
