/*
 * Defines fixed negative integer codes for VimClientException and maps a VimException's method
 * fault onto one of them. MapErrorCode tests the fault type in a fixed order and returns on the
 * first match. Any fault not listed, including a null fault, gives Unknown (-1).
 */
using VMware.Vim;

namespace MELRERO.Virtual.Vim
{
    // NB: Do not modify or reorder the existing error codes, since these will flow up into the VIM services.
    //     New error codes can be added at the end of the list, with the ErrorCode enumeration.
    public static class VimErrorCodes
    {
        /// <summary>
        /// The codes run consecutively from -1 down to -32, each value used once.
        /// </summary>
        public const int Unknown                                   = -1;
        public const int InvalidCredentials                        = -2;
        public const int HostNotAvailable                          = -3;
        public const int InvalidUserNameFormat                     = -4;
        public const int HostNotConnected                          = -5;
        public const int ItemNotFound                              = -6;
        public const int CannotQueryRecentTasks                    = -7;
        public const int UnableToDetermineHostSystemParent         = -8;
        public const int InvalidPowerState                         = -9;
        public const int InvalidState                              = -10;
        public const int RuntimeFault                              = -11;
        public const int TaskInProgress                            = -12;
        public const int ToolsUnavailable                          = -13;
        public const int HostPatchInstallError                     = -14;
        public const int HostPatchScanError                        = -15;
        public const int HostPatchStageError                       = -16;
        public const int HostPatchUninstallError                   = -17;
        public const int HostInInvalidState                        = -18;
        public const int HostSystemNotInitialized                  = -19;
        public const int HostUuidError                             = -20;
        public const int MachineAlreadyOff                         = -21;
        public const int MachineAlreadyOn                          = -22;
        public const int PowerOffInvalidState                      = -23;
        public const int PowerOffNotSupported                      = -24;
        public const int ErrorRebootingHost                        = -25;
        public const int UnexpectedErrorGettingDataStores          = -26;
        public const int UnexpectedErrorEnteringMaintenanceMode    = -27;
        public const int UnexpectedErrorGettingVirtualMachines     = -28;
        public const int DisconnectFailed                          = -29;
        public const int ErrorRetrievingDataFromVirtualServer      = -30;
        public const int InvalidCertificateThumbprint              = -31;
        public const int NoPermission                              = -32;

        /// <summary>
        /// Order matters because the is test also matches derived types, so a fault deriving from a
        /// type tested earlier gets that earlier code. In the vSphere fault hierarchy
        /// InvalidPowerState derives from InvalidState, so testing it first keeps it from being
        /// reported as InvalidState.
        /// </summary>
        internal static int MapErrorCode(VimException ex)
        {
            if (ex.MethodFault is VMware.Vim.InvalidPowerState)
            {
                return InvalidPowerState;
            }

            if (ex.MethodFault is VMware.Vim.InvalidState)
            {
                return InvalidState;
            }
            
            // In the vSphere fault hierarchy NoPermission derives from RuntimeFault through
            // SecurityError, so it must be tested before RuntimeFault, or it would map to
            // RuntimeFault.
            if (ex.MethodFault is VMware.Vim.NoPermission)
            {
                return NoPermission;
            }
           
            if (ex.MethodFault is VMware.Vim.RuntimeFault)
            {
                return RuntimeFault;
            }
            
            if (ex.MethodFault is VMware.Vim.TaskInProgress)
            {
                return TaskInProgress;
            }
            
            if (ex.MethodFault is VMware.Vim.ToolsUnavailable)
            {
                return ToolsUnavailable;
            }

            // A failed login maps to InvalidCredentials. Any fault that reaches past this test
            // falls through to Unknown.
            if (ex.MethodFault is InvalidLogin)
            {
                return InvalidCredentials;
            }

            return Unknown;
        }
    }
}
