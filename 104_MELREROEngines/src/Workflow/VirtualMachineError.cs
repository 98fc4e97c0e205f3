/*
 * Reasons a virtual machine deployment can fail, from reaching the server through snapshots and
 * conversions to the deployment itself.
 */
namespace MELRERO.Engines.Workflow.Deployment
{
    /// <summary>Why a deployment to a virtual machine failed.</summary>
    public enum VirtualMachineError
    {
        /// <summary>
        /// Numbering starts at 1, so the default value 0 names no error.
        /// </summary>
        UnableToConnectToVirtualServer = 1,
        UnableToFindVirtualMachine,
        UnableToDeployToSuspendedVirtualMachine,
        UnableToDeployToOfflineVirtualMachineUsingDistributionServers,
        OnlineCredentialsAreNotAvailable,
        PreDeploySnapshotFailed,
        ConvertToVirtualMachineFailed,
        ConvertToTemplateFailed,
        VirtualDeploymentInProgress,
        VirtualDeploymentFailed,
    }
}
