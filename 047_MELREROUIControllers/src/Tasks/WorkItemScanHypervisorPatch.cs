/*
 * Runs a hypervisor patch scan and waits for it to finish. It builds a scan command for the
 * inventory server's hypervisors, then hosts itself as a WCF service at a status receiver
 * endpoint. Next it enqueues the command with the orchestrator and blocks until OnComplete is
 * called or the token is canceled. Status callbacks arriving at that endpoint are forwarded to the
 * event aggregator through OnStatus.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.Scans;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Data.Protect.Virtual;
using MELRERO.Engines.MachineResolver;
using MELRERO.Services.Interfaces.Engines.HypervisorPatch;
using MELRERO.ServiceModel;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Properties;

namespace MELRERO.UI.Controllers.Tasks
{
    /// <summary>
    /// This object is the single service instance, and Multiple concurrency lets callbacks such as
    /// OnStatus and OnComplete run on other threads while RunAsync is still waiting.
    /// </summary>
    [ServiceBehavior(Namespace = "http://schemas.vendor.example/Services/Protect/HypervisorPatch", InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public sealed class WorkItemScanHypervisorPatch : WorkItem, IHypervisorPatchStatus
    {
        private readonly ICollection<Hypervisor> _hypervisors;
        private readonly VirtualInventoryResolver _inventoryServer;
        /// <summary>
        /// Created only after the service host is open; before that, OnComplete has nothing to set.
        /// </summary>
        private ManualResetEventSlim? _doneEvent;

        public WorkItemScanHypervisorPatch(VirtualInventoryResolver inventoryServer, ICollection<Hypervisor> hypervisors)
            : base("workItem.scan.hypervisorPatch")
        {
            Argument.NotNull(inventoryServer, nameof(inventoryServer));
            Argument.NotNull(hypervisors, nameof(hypervisors));
            _inventoryServer = inventoryServer;
            _hypervisors = hypervisors;
        }

        protected override void Cancel()
        {
            Trace.Out().Verbose("Canceling...");
            base.Cancel();
        }

        protected override void Dispose(bool disposing)
        {
            // Setting the event first releases a RunAsync that is still waiting, and only then is
            // the event disposed.
            _doneEvent?.Set();
            _doneEvent?.Dispose();
            _doneEvent = null;
            base.Dispose(disposing);
        }

        public override async Task<ActionResult> RunAsync(PropertyBag state, CancellationToken cancellationToken)
        {
            Argument.NotNull(state, nameof(state));
            Register(cancellationToken);
            if (cancellationToken.IsCancellationRequested)
            {
                Cancel();
                return Result = ActionResult.Canceled;
            }

            using var operation = Trace.Out().Operation(nameof(RunAsync));
            try
            {
                // When the state has no ControllerId, Guid.Empty is used both for the operation id
                // and for enqueueing.
                var controllerId = state.SelectValue<Guid>("ControllerId", Guid.Empty);
                SetOperationId(state, controllerId);

                var endPoint = STEnvironment.BuildHypervisorPatchStatusReceiverUri();
                var credentialUser = CredentialController.Create().UserCertificateManagerAdapter.GetCurrent();
                var hypervisorScanCommand = await HypervisorScanAndDeployAdapter.CreateScanCommandAsync(
                    _inventoryServer.Name,
                    _inventoryServer.WebServicePort,
                    _inventoryServer.UserCredential?.ToCredential(credentialUser),
                    _inventoryServer.GetCertificateThumbprint(),
                    _hypervisors,
                    endPoint,
                    cancellationToken).ConfigureAwait(false);

                // Checked before the host opens, so a cancellation during command creation does
                // not open the endpoint.
                cancellationToken.ThrowIfCancellationRequested();
                // The host and the execution state are disposed when the try block exits, which
                // closes the endpoint after the wait ends.
                using var hypervisorPatchStatusReceiverSvcHost = new System.ServiceModel.ServiceHost(this, endPoint);
                await hypervisorPatchStatusReceiverSvcHost.OpenAsync().ConfigureAwait(false);

                _doneEvent = new ManualResetEventSlim();
                // The event exists before the command is enqueued, so a completion callback for
                // this command finds it.
                using var executionState = await OrchestratorController.EnqueueCommandAsync(controllerId, Engines.Workflow.HypervisorPatch.HypervisorPatchScanEngine.EngineId, hypervisorScanCommand, cancellationToken).ConfigureAwait(false);

                try
                {
                    // Blocks until OnComplete signals or the token is canceled; cancellation
                    // returns Canceled, as the early check does.
                    _doneEvent?.Wait(cancellationToken);
                }
                catch (OperationCanceledException)
                {
                    Cancel();
                    return Result = ActionResult.Canceled;
                }
            }
            catch (FaultException<Services.Interfaces.Engines.EngineFault> faultException)
            {
                Trace.Out().Error(faultException);
                throw new UserViewableException(
                    string.Format(CultureInfo.CurrentCulture, Resources.HypervisorPatchScanFailedX, faultException.Detail.Description),
                    false);
            }
            catch (CommunicationException communicationException)
            {
                Trace.Out().Error(communicationException, "{0}", Resources.HypervisorPatchScanServiceNotRunning);
                throw new UserViewableException(Resources.HypervisorPatchScanServiceNotRunning, false);
            }
            catch (TimeoutException timeOutException)
            {
                Trace.Out().Error(timeOutException, "{0}", Resources.HypervisorPatchScanServiceNotRunning);
                throw new UserViewableException(Resources.HypervisorPatchScanServiceNotRunning, false);
            }

            return Result = ActionResult.Completed;
        }

        /// <summary>
        /// Releases the wait in RunAsync, which then returns Completed.
        /// </summary>
        public void OnComplete()
        {
            _doneEvent?.Set();
        }

        public void OnStatus(HypervisorPatchStatusMessage data)
        {
            // Does nothing when no event aggregator is set.
            EventAggregator?.Send(new HypervisorPatchOperationStatusMessage(data));
        }
    }
}
