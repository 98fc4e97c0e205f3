/*
 * Reports the status of one patch scan, identified by an id, to API callers and cancels it on
 * request. The status starts as a snapshot taken at creation. After that it comes from the stored
 * scan record when one exists. Once CancelAsync succeeds, the snapshot is marked Canceled and
 * returned from then on without a database lookup.
 */
namespace MELRERO.Services.Api.Protect.Patch
{
    using System;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Web.Http;

    using MELRERO.Console.Client;
    using MELRERO.Console.Client.Engines;
    using MELRERO.Core.Security;
    using MELRERO.Data;
    using MELRERO.Data.Configuration;
    using MELRERO.Data.Protect.Scans;
    using MELRERO.Services.Api.Protect.Models;

    internal sealed class PatchScanManager : IOperation
    {
        private readonly Guid _id;
        private readonly string _connectionString = DatabaseConfiguration.ConnectionString;

        /// <summary>
        /// Fallback returned while no scan record exists yet; after a successful cancel it becomes
        /// the only answer.
        /// </summary>
        private OperationStatus _knownOperationStatus;

        internal PatchScanManager(Guid id, OperationStatus statusAtCreationTime)
        {
            _id = id;
            _knownOperationStatus = statusAtCreationTime;
        }

        /// <summary>
        /// The scan is cancelled through the orchestrator under the caller's run-as identity. The
        /// local status changes only after that call returns, so an exception leaves the status
        /// unchanged.
        /// </summary>
        public async Task CancelAsync(ApiController controller, Guid? runAsCredentialId, CancellationToken cancellationToken)
        {
            var isLocal = controller.Request.IsLocal();
            var orchestrator = ApiServiceComponent.GetService<IOrchestrator>();
            var credential = await RunAsContext.FindRunAsCredAsync(_connectionString, (System.Security.Principal.WindowsIdentity)controller.User.Identity, isLocal, runAsCredentialId, cancellationToken).ConfigureAwait(true);
            using (var context = RunAsContext.Create((System.Security.Principal.WindowsIdentity)controller.User.Identity, isLocal, credential))
            {
                await orchestrator.CancelCommandAsync(_id, context.RunAsIdentity, cancellationToken).ConfigureAwait(true);
            }

            SetOperationStatus(OperationState.Canceled);
        }

        public async Task<OperationStatus> ToOperationStatusAsync(ApiController controller, CancellationToken cancellationToken)
        {
            if (_knownOperationStatus.Status == OperationState.Canceled)
            {
                return _knownOperationStatus;
            }

            var scan = await PatchScansController.FindInternalAsync(_connectionString, _id, cancellationToken).ConfigureAwait(true);
            if (scan == null)
            {
                return _knownOperationStatus;
            }

            // Percent is 100 once complete; otherwise 30 of 40 results received gives (int)(30 *
            // 100.0 / 40) = 75. A resource link is built only for a completed scan when a
            // controller is available.
            return new OperationStatus(
                Operation.PatchScan,
                scan.Started,
                scan.Date,
                scan.IsComplete ? OperationState.Succeeded : OperationState.Running,
                scan.IsComplete ? 100 : (int?)(scan.ReceivedResultCount * 100.0 / scan.ExpectedResultTotal),
                scan.IsComplete && controller != null ? new Uri(controller.Url.Link("v1.0_PatchScans_Id", new { id = _id })) : null);
        }

        /// <summary>
        /// Keeps the operation, creation time, percent and location, and replaces only the state
        /// and the last-updated time.
        /// </summary>
        private void SetOperationStatus(OperationState operationState)
        {
            _knownOperationStatus = new OperationStatus(
                _knownOperationStatus.Operation,
                _knownOperationStatus.Created,
                DateTime.UtcNow,
                operationState,
                _knownOperationStatus.PercentComplete,
                _knownOperationStatus.ResourceLocation);
        }
    }
}
