/*
 * Fixes the generic result-monitor proxy to DeployOperationStatus, giving one concrete type for
 * tracking a deployment.
 */
using System.Diagnostics.CodeAnalysis;
using MELRERO.Data.Protect.Deployments;

namespace MELRERO.PSModule.Protect
{
    public sealed class DeployMonitorProxy : AsyncOperationResultMonitorProxy<AsyncOperationResultMonitor<DeployOperationStatus>, DeployOperationStatus>
    { }
}
