namespace MELRERO.Virtual.Vim
{
    /// <summary>
    /// The codes a <see cref="HostPatchException"/> or a <see cref="VimClientException"/> carries;
    /// the numbers are those of <see cref="VimErrorCodes"/>.
    /// </summary>
    public enum ErrorCodes
    {
        FailedHostPatchOperation = VimErrorCodes.HostPatchInstallError,
        FailedHostPatchScan = VimErrorCodes.HostPatchScanError,
        FailedHostPatchStage = VimErrorCodes.HostPatchStageError,
        FailedHostPatchUninstallation = VimErrorCodes.HostPatchUninstallError,
        FailedInvalidHostState = VimErrorCodes.HostInInvalidState,
        FailedRetrievingHypervisors = VimErrorCodes.UnexpectedErrorGettingVirtualMachines,
    }
}
