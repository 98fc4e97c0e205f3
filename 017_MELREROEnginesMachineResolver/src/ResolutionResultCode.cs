/*
 * Outcome codes for resolution results, holding general codes, the ResolutionErrorCode numbers and
 * the VMware numbers in one enum. Because these sets overlap, several names share a value:
 * NativeError, Canceled and VmVirtualMachineOffline are all 1, and UnauthorizedAccess,
 * MachineWasExcluded and VmFileNotFound are all 4. A stored number alone therefore cannot tell
 * which meaning was meant, and Enum.ToString may show any of the names that share it.
 */
namespace MELRERO.Engines.MachineResolver
{
    public enum ResolutionResultCode
    {
        Invalid = -1,
        None = 0,
        NativeError = 1,
        InvalidCredential = 2,
        InvalidFile = 3,
        UnauthorizedAccess = 4,
        EmptyContainer = 5,
        UnsupportedContainer = 6,
        InvalidIPFormat = 7,
        VirtualInfoNotFound = 8,
        UnableToConnectToVirtualServer = 9,
        MachineGroupNotFound = 10,

        // Container results that name what went wrong with the container itself.
        ContainerEmpty = EmptyContainer,
        /// <summary>
        /// Numbers 11 to 20 continue the general codes after MachineGroupNotFound (10).
        /// </summary>
        ContainerContentNotFound = 11,
        PathInvalid = 12,
        ContainerMissing = 13,
        EntityNotFound = 14,
        VirtualServerCredentialsNull = 15,
        FilterTypeUnknown = 16,
        IpFileBadFormat = 17,
        FileHasNoItems = 18,
        ResolutionFailed = 19,
        VirtualMachineUnableToRetrieveCredentials = 20,

        // The numbers a ResolutionException carries in ErrorCode (see ResolutionErrorCode).
        Canceled = ResolutionErrorCode.Canceled,
        /// <summary>
        /// MachineWasExcluded takes the Filtered number (4), and MachineIsExcluded takes the
        /// Excluded number (5).
        /// </summary>
        MachineWasExcluded = ResolutionErrorCode.Filtered,
        MachineIsExcluded = ResolutionErrorCode.Excluded,
        FailedToEnumerate = ResolutionErrorCode.FailedToEnumerate,
        InvalidDns = ResolutionErrorCode.InvalidDnsEntry,
        EndpointNotAvailable = ResolutionErrorCode.EndpointNotAvailable,
        NetworkResourcesUnavailable = ResolutionErrorCode.NoNetworkResources,
        DirectoryEntryNotContainer = ResolutionErrorCode.DirectoryEntryNotContainer,
        AccessDenied = ResolutionErrorCode.LogOnFailure,
        MissingIpAddress = ResolutionErrorCode.NoIPAddress,
        NetworkError = ResolutionErrorCode.NetworkProblem,
        RpcServerAvailable = ResolutionErrorCode.SystemNotFound,
        ConnectionRefused = ResolutionErrorCode.ConnectionRefused,
        MachineNameMismatch = ResolutionErrorCode.MachineMismatch,
        UnableToConnect = ResolutionErrorCode.UnableToConnect,

        // The numbers a VMwareResolutionException carries in ErrorCode (see VMwareResolutionErrorCode).
        VmVirtualMachineOffline = 1,
        VmVirtualMachineNotFound = 2,
        VmFailedToRetrieveVmxFile = 3,
        VmFileNotFound = 4,
        VmUnableToContactHost = 5,
        VmUnableToRetrieveVirtualMachines = 6,
        VmwareToolsNotRunning = 7,
        VmInvalidCertificate = 8,
        VmOfflineOperationNotSupported = 9,
        /// <summary>
        /// 0x331 is 817, set well apart from the VMware numbers 1 to 9.
        /// </summary>
        VmwareUnableToOpenVmxFile = 0x331,
        // A machine group's discovery filter that no longer exists.
        DiscoveryFilterNotFound = 21,
        /// <summary>
        /// Continues the general numbering after DiscoveryFilterNotFound (21), not after the VMware
        /// numbers.
        /// </summary>
        NoCredentialSetForFilter = 22,
    }
}
