/*
 * Holds the outcome of installing one detected patch within a deployment. Its state lives in an
 * accessor row that PrepareForInsert completes and hands to persistence. The setters write
 * straight into that row, while the action list is kept alongside it and is not part of the row.
 */
namespace MELRERO.Data.Protect.Nix
{
    using System;
    using System.Collections.Generic;

    using MELRERO.Data.Protect.Nix.DbAccess;

    public sealed class IndividualPatchDeployResult
    {
        private readonly PatchDeploymentDetectedPatchAccessor _accessor;
        private readonly PatchDeployment _deployment;
        private readonly DetectedPatchResult _detectedPatchResult;
        private IReadOnlyList<DeploymentDetectedPatchAction> _deploymentDetectedPatchActions;

        internal IndividualPatchDeployResult(
            PatchDeployment deployment,
            DetectedPatchResult detectedPatchResult,
            DateTime startedOn,
            DateTime endedOn)
        {
            _deployment = deployment;
            _detectedPatchResult = detectedPatchResult;
            // Id and CompletionCode start at -1 as placeholders, and DetectedPatchId stays unset
            // until PrepareForInsert fills it in.
            _accessor = new PatchDeploymentDetectedPatchAccessor
                          {
                              Id = -1,
                              PatchDeploymentId = deployment.Id,
                              CompletionCode = -1,
                              InstallEndedOn = endedOn,
                              InstallStartedOn = startedOn
                          };
        }

        public CompletionCode CompletionCode
        {
            get => (CompletionCode) _accessor.CompletionCode;
            
            // The enum is narrowed to short for storage, so the -1 placeholder reads back as
            // (CompletionCode)(-1) until a real code is set.
            set => _accessor.CompletionCode = (short) value;
        }

        public PatchDeployment Deployment => _deployment;

        public IReadOnlyList<DeploymentDetectedPatchAction> DeploymentDetectedPatchActions
        {
            get => _deploymentDetectedPatchActions;

            set => _deploymentDetectedPatchActions = value;
        }

        public int? ErrorCode
        {
            get => _accessor.ErrorCode;

            set => _accessor.ErrorCode = value;
        }

        public string ErrorNote
        {
            get => _accessor.ErrorNote;

            set => _accessor.ErrorNote = value;
        }

        public PatchDeploymentErrorStep? ErrorStep
        {
            get => (PatchDeploymentErrorStep?) _accessor.ErrorStep;

            // Stored as a nullable byte, so setting null clears the step.
            set => _accessor.ErrorStep = (byte?) value;
        }

        internal long Id => _accessor.Id;

        public DateTime InstallEndedOn
        {
            get => _accessor.InstallEndedOn;

            set => _accessor.InstallEndedOn = value;
        }

        public DateTime InstallStartedOn
        {
            get => _accessor.InstallStartedOn;

            set => _accessor.InstallStartedOn = value;
        }

        public DetectedPatchResult PatchResult => _detectedPatchResult;

        /// <summary>
        /// Refreshes PatchDeploymentId because the deployment's Id is settable and may have changed
        /// since construction, for example from the -1 placeholder to its saved value.
        /// </summary>
        internal PatchDeploymentDetectedPatchAccessor PrepareForInsert(long idToUpdate)
        {
            _accessor.Id = idToUpdate;
            _accessor.DetectedPatchId = _detectedPatchResult.DetectedPatch.Id;
            _accessor.PatchDeploymentId = _deployment.Id;
            // Returns the same accessor instance, so later setter calls also change the row handed
            // out here.
            return _accessor;
        }
    }
}
