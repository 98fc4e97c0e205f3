// Stand-in for VMware.Vim (the VMware vSphere SDK client library), which no package registry
// serves: the enumerations the callers read.
namespace VMware.Vim
{
    public enum VirtualMachinePowerState
    {
        poweredOff,
        poweredOn,
        suspended
    }

    public enum HostSystemPowerState
    {
        poweredOn,
        poweredOff,
        standBy,
        unknown
    }

    public enum VirtualMachineToolsVersionStatus
    {
        guestToolsNotInstalled,
        guestToolsNeedUpgrade,
        guestToolsCurrent,
        guestToolsUnmanaged,
        guestToolsTooOld,
        guestToolsSupportedOld,
        guestToolsSupportedNew,
        guestToolsTooNew,
        guestToolsBlacklisted
    }

    public enum VirtualMachineToolsStatus
    {
        toolsNotInstalled,
        toolsNotRunning,
        toolsOld,
        toolsOk
    }

    public enum VirtualMachineToolsRunningStatus
    {
        guestToolsNotRunning,
        guestToolsRunning,
        guestToolsExecutingScripts
    }

    public enum TaskInfoState
    {
        queued,
        running,
        success,
        error
    }

    public enum VirtualDeviceConfigSpecOperation
    {
        add,
        remove,
        edit
    }

    public enum DrsBehavior
    {
        manual,
        partiallyAutomated,
        fullyAutomated
    }
}
