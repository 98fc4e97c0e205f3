/*
 * Maps each patch status entry of a tracker status request into a PatchDeploymentStatusUpdate on
 * the batch model held by the base adapter. The status code decides both the stored result and
 * which install timestamp, start or end, the entry's timestamp fills.
 */
using System;
using MELRERO.Core;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Deployments.StatusUpdates;
using MELRERO.Services.Import.BatchImporter;
using MELRERO.Services.Interfaces.Deployment.Tracker.V92;
using V92 = MELRERO.Services.Interfaces.Deployment.Tracker.V92;

namespace MELRERO.Services.Import.Patch
{
    internal sealed class PatchDeploymentStatusResultAdapter : StatusResultAdapter<V92.PatchDeploymentStatusRequest, PatchDeploymentStatusBatch>
    {
        internal PatchDeploymentStatusResultAdapter(PatchDeploymentStatusBatch model) : base(model)
        { }

        internal override void MapResult(V92.PatchDeploymentStatusRequest statusRequest)
        {
            Argument.NotNull(statusRequest, "statusRequest");
            // A null or empty status array adds nothing, but a null request itself is rejected by
            // the check above.
            if (statusRequest.PatchDeploymentStatuses == null || statusRequest.PatchDeploymentStatuses.Length == 0) return;
            foreach (PatchDeploymentStatusDto statusDto in statusRequest.PatchDeploymentStatuses)
            {
                // Only AuditingProgress is translated, to Auditing. Other status integers are cast
                // unchanged to DeploymentResult.
                var result = statusDto.Status == (int)TrackingDeploymentResults.AuditingProgress ? DeploymentResult.Auditing : (DeploymentResult)statusDto.Status;
                DateTime? installStart = null;
                // Only an InProgress entry records its timestamp as the install start. Every other
                // status leaves it null.
                if (statusDto.Status == (int)TrackingDeploymentResults.InProgress) installStart = statusDto.Timestamp;
                DateTime? installEnd = null;
                // Succeeded, Failed and PartialFailure are the end statuses that record the
                // timestamp as the install end. Any other status, including InProgress, leaves the
                // end null.
                if (statusDto.Status == (int)TrackingDeploymentResults.Succeeded || statusDto.Status == (int)TrackingDeploymentResults.Failed || statusDto.Status == (int)TrackingDeploymentResults.PartialFailure)
                {
                    installEnd = statusDto.Timestamp;
                }

                var pdsu = new PatchDeploymentStatusUpdate(statusDto.DeploymentId, statusDto.PatchId, (DeploymentState)statusDto.OverallState, statusDto.Sequence,
                    result, statusDto.Timestamp)
                {
                    InstallEnd = installEnd,
                    InstallStart = installStart,
                    NativeCode = statusDto.NativeCode
                };
                // Entries go in through AddOrUpdate, not Add.
                this._persistModel.AddOrUpdate(pdsu);
            }
        }
    }
}
