namespace MELRERO.Data.Protect.Deployments
{
    /// <summary>
    /// Specialized extensions for determining the disposition of the deployment result
    /// </summary>
    public static class DeploymentResultExtensions
    {
        /// <summary>
        /// The package has been successfully or partially installed on the machine.
        /// </summary>
        /// <param name="result">The result value to query. </param>
        /// <returns>True if package has been installed; otherwise, false.</returns>
        public static bool HasExecuted(this DeploymentResult result)
        {
            // Listed results count as executed, including ones still awaiting a reboot or rescan,
            // because the package ran even if the outcome is not yet verified.
            switch (result)
            {
                case DeploymentResult.Executed:
                case DeploymentResult.PendingReboot:
                case DeploymentResult.VerifiedMissing:
                case DeploymentResult.VerifiedFixed:
                case DeploymentResult.UnableToVerify:
                case DeploymentResult.CompleteNotVerified:
                case DeploymentResult.PendingRescan:
                case DeploymentResult.InferredFixed:
                case DeploymentResult.FinishedPendingReboot:
                case DeploymentResult.RescanInProgress:
                case DeploymentResult.Finished:                    // this is a valid success value
                    return true;
                default:
                    // Any result not listed is treated as executed when its numeric value is 80 or
                    // above, so new values in that range are counted as executed without being
                    // added here.
                    return (int)result >= 80;
            }
        }

        /// <summary>
        /// Determines whether the result denotes a virtual machine deployment error.
        /// </summary>
        /// <param name="result">The result value to query.</param>
        /// <returns>True if the result is a virtual machine error; otherwise, false.</returns>
        public static bool IsVirtualMachineError(this DeploymentResult result)
        {
            // Only the listed results are virtual machine errors; every other value, including
            // unknown ones, returns false.
            switch (result)
            {
                case DeploymentResult.VirtualDeploymentFailed:
                // The values 97 and 98 are matched by number because no named member is used for
                // them here; they still count as virtual machine errors.
                case (DeploymentResult)97:
                case (DeploymentResult)98:
                case DeploymentResult.DisableNetworkFailed:
                case DeploymentResult.PowerOnFailed:
                case DeploymentResult.MonitorStatusInvalidHostCredentials:
                case DeploymentResult.MonitorStatusInvalidGuestCredentials:
                case DeploymentResult.PowerOffFailed:
                case DeploymentResult.EnableNetworkFailed:
                case DeploymentResult.EnableSysprepFailed:
                case DeploymentResult.TakeSnapshotPostDeployFailed:
                case DeploymentResult.CleanupSnapshotRemovalFailed:
                case DeploymentResult.ConvertToTemplateFailed:
                case DeploymentResult.VirtualDeploymentFailedInvalidState:
                case DeploymentResult.VirtualDeploymentFailedExpirationTimeExceeded:
                case DeploymentResult.VirtualDeploymentFailedTimeExceeded:
                case DeploymentResult.MonitorStatusVMwareToolsNotRunning:
                case DeploymentResult.OfflineOperationsNotSupported:
                case DeploymentResult.UnableToConnectToVirtualServer:
                case DeploymentResult.UnableToFindVirtualMachine:
                case DeploymentResult.UnableToDeployToSuspendedVirtualMachine:
                case DeploymentResult.UnableToDeployToOfflineVirtualMachineUsingDistributionServers:
                case DeploymentResult.OnlineCredentialsAreNotAvailable:
                    return true;
                default:
                    return false;
            }
        }
    }
}
