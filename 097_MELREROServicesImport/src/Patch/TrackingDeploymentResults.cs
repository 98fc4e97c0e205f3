using MELRERO.Data.Protect.Deployments;

namespace MELRERO.Services.Import.Patch
{
    /// <summary>
    /// The status codes the deployment tracker reports. They share their numbers with DeploymentResult,
    /// into which the import casts them, except AuditingProgress, which has no value there.
    /// </summary>
    internal enum TrackingDeploymentResults
    {
        Failed = (int)DeploymentResult.Failed,
        InProgress = (int)DeploymentResult.Executing,
        PartialFailure = (int)DeploymentResult.Incomplete,
        Succeeded = (int)DeploymentResult.Succeeded,
        AuditingProgress = 1000,
    }
}
