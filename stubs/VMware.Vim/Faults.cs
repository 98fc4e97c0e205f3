// Stand-in for VMware.Vim (the VMware vSphere SDK client library), which no package registry
// serves: the faults a server reports, as the callers tell them apart.
namespace VMware.Vim
{
    /// <summary>Stand-in: a fault reported by the server.</summary>
    public class MethodFault
    {
        /// <summary>
        /// FaultMessage is one plain string in this stub, while the vSphere API gives a fault's
        /// message as an array of LocalizableMessage objects and also carries a FaultCause.
        /// </summary>
        public string FaultMessage { get; set; }
    }

    public class RuntimeFault : MethodFault
    {
    }

    public class VimFault : MethodFault
    {
    }

    public class InvalidState : VimFault
    {
    }

    public class InvalidPowerState : InvalidState
    {
        public VirtualMachinePowerState? RequestedState { get; set; }

        public VirtualMachinePowerState ExistingState { get; set; }
    }

    public class SecurityError : RuntimeFault
    {
    }

    public class NoPermission : SecurityError
    {
    }

    public class NotAuthenticated : NoPermission
    {
    }

    public class TaskInProgress : VimFault
    {
    }

    public class ToolsUnavailable : VimFault
    {
    }

    public class InvalidLogin : VimFault
    {
    }

    public class RequestCanceled : RuntimeFault
    {
    }

    public class Timedout : VimFault
    {
    }

    public class InvalidRequest : RuntimeFault
    {
    }

    public class NotSupported : RuntimeFault
    {
    }

    public class NotEnoughLicenses : RuntimeFault
    {
    }

    public class InvalidArgument : RuntimeFault
    {
    }

    public class FileFault : VimFault
    {
    }

    public class FileNotFound : FileFault
    {
    }

    public class GuestOperationsFault : VimFault
    {
    }

    public class GuestOperationsUnavailable : GuestOperationsFault
    {
    }

    public class InvalidGuestLogin : GuestOperationsFault
    {
    }

    public class GuestComponentsOutOfDate : GuestOperationsFault
    {
    }
}
