using MELRERO.Services.Api.Protect.Models;
using System;

namespace MELRERO.Services.Api.Protect.Patch {
    /// <summary>
    /// Tracks the deployment queuing state, error status and progress for a single endpoint.
    /// </summary>
    internal sealed class PatchDeploymentStatus
    {
        /// <summary>
        /// Stays null until OnError or OnDownloadError runs; each call replaces the previous error.
        /// </summary>
        private OperationError _operationError;
        private PatchDeploymentQueuingStatus _patchDeploymentQueuingStatus;
        private Double _percentComplete;

        internal PatchDeploymentStatus()
        {
            _patchDeploymentQueuingStatus = PatchDeploymentQueuingStatus.None;
        }

        internal OperationError OperationError
        {
            get
            {
                return _operationError;
            }
        }

        internal PatchDeploymentQueuingStatus PatchDeploymentQueuingStatus
        {
            get
            {
                return _patchDeploymentQueuingStatus;
            }
            set
            {
                _patchDeploymentQueuingStatus = value;
            }
        }

        internal Double PercentComplete
        {
            get
            {
                // The negated comparison also catches NaN (0/0 when total is zero), reporting it
                // as 100 rather than NaN, and caps overshoot such as 150 at 100.
                if (!(_percentComplete < 100)) {
                    return 100;
                }
                return _percentComplete;
            }
        }

        /// <summary>
        /// Set the error status for the task.
        /// </summary>
        /// <param name="errorMessage">Descriptive error message</param>
        internal void OnError(string errorMessage)
        {
            // A cancellation already recorded wins over a later failure, so the status stays
            // Canceled while the error is still stored.
            _patchDeploymentQueuingStatus = _patchDeploymentQueuingStatus == PatchDeploymentQueuingStatus.Canceled ? PatchDeploymentQueuingStatus.Canceled : PatchDeploymentQueuingStatus.Failed;
            _operationError = new OperationError(errorMessage);
        }

        /// <summary>
        /// Set the error status for the task from Patch plugin.
        /// </summary>
        /// <param name="errorCode">PatchDeployment error code</param>
        /// <param name="errorMessage">Formatted localized error message</param>
        internal void OnDownloadError(int errorCode, string errorMessage)
        {
            // Same rule as OnError: Canceled is kept, otherwise the status becomes DownloadError
            // instead of Failed.
            _patchDeploymentQueuingStatus = _patchDeploymentQueuingStatus == PatchDeploymentQueuingStatus.Canceled ? PatchDeploymentQueuingStatus.Canceled : PatchDeploymentQueuingStatus.DownloadError;

            _operationError = new OperationError(errorCode, errorMessage);
        }

        /// <summary>
        /// Sets current task progress.
        /// </summary>
        /// <param name="completed">The completed.</param>
        /// <param name="total">The total.</param>
        internal void OnProgress(Int64 completed, Int64 total)
        {
            // Double arithmetic: total of zero gives infinity or NaN rather than throwing, and
            // 100.0 first keeps Int64 division from truncating; 3 of 8 gives 37.5.
            _percentComplete = 100.0 * completed / total;
        }
    }
}
