/*
 * Integer error codes for failures when resolving a VMware virtual machine, held as constants so
 * results can be compared by number.
 */
namespace MELRERO.Engines.MachineResolver.VMware
{
    public static class VMwareResolutionErrorCode
    {
        public const int VirtualMachineOffline = 0x00000001;
        public const int VirtualMachineNotFound = 0x00000002;
        public const int FailedToRetrieveVmxFiles = 0x00000003;
        public const int FileNotFound = 0x00000004;
        public const int UnableToConnect = 0x00000005;
        public const int UnableToRetrieveVms = 0x00000006;
        public const int VMwareToolsNotRunning = 0x00000007;
        public const int InvalidCertificate = 0x00000008;
        public const int OfflineOperationsNotSupported = 0x00000009;

        /// <summary>
        /// Codes one through nine form a consecutive run; this value lies well outside it, so a new
        /// code can take ten without clashing.
        /// </summary>
        public const int UnableToOpenVmxFile = 0x00000331;
    }
}
