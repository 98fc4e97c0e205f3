namespace MELRERO.Data.Protect.Resolution
{
    /// <summary>
    /// Defines values indicating the status of a resolution process.
    /// </summary>
    public enum ResolutionResultCode
    {
        /// <summary>
        /// An invalid state.
        /// </summary>
        Invalid = -1,

        /// <summary>
        /// No problems occurred.
        /// </summary>
        None = 0,

        /// <summary>
        /// A native operation failed.
        /// </summary>
        NativeError,

        /// <summary>
        /// One or more of the provided credentials was not valid.
        /// </summary>
        InvalidCredential,

        /// <summary>
        /// There are issues with the scan file.
        /// </summary>
        InvalidFile,

        /// <summary>
        /// The needed machine information couldn't be accessed at the time the report was scheduled to run.
        /// </summary>
        UnauthorizedAccess,

        /// <summary>
        /// The provided container was empty.
        /// </summary>
        EmptyContainer,

        /// <summary>
        /// There were no valid containers in the results.
        /// </summary>
        UnsupportedContainer,

        /// <summary>
        /// The provided machine IP is not a valid IPv4 or IPv6 format
        /// </summary>
        InvalidIPFormat,

        /// <summary>
        /// Couldn't find any virtual info.
        /// </summary>
        VirtualInfoNotFound,

        /// <summary>
        /// Failed to connect to the specified virtual server.
        /// </summary>
        UnableToConnectToVirtualServer,

        /// <summary>
        /// The machine group ID was not a valid value.
        /// </summary>
        MachineGroupNotFound,
        // The names the web API uses.
        DiscoveryFilterNotFound,
        FilterInvalid,
        Information,
        ItemNotSupported,
        ManagedGroupNotAvailable,
        NoCredentialSetForFilter,
        NoMachinesFound,
        Successful,
        UnableToConnectToServer,
        UnhandledException,
        AccessDenied,
        // The name the data layer uses for a result equal to the one already stored.
        Equivalent,
   } //End enum ResolutionResultCode
}
