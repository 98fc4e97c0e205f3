/*
 * Runs a power-on or power-off request for a set of virtual machines and waits for it to finish. A
 * factory fixes the action and the machine list. RunAsync then builds a command that carries a
 * status receiver address, hosts this same object as a WCF service at that address, and enqueues
 * the command on the orchestrator. The engine's OnStatus calls are forwarded to the event
 * aggregator, while OnComplete or Dispose sets the shared _doneEvent that RunAsync blocks on. A
 * cancel during that wait yields Cancelled; a normal release yields Completed.
 */
using MELRERO.ServiceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.Power;
using MELRERO.Core;
using MELRERO.Engines.Client.Power;
using MELRERO.Engines.Workflow.Power;
using MELRERO.Services.Interfaces.Console.Power;
using MELRERO.UI.Controllers.Power;

namespace MELRERO.UI.Controllers.Tasks
{
    /// <summary>
    /// WorkItem for power virtual.
    /// </summary>
    [ServiceBehavior(Namespace = "http://schemas.vendor.example/Services/Protect/Power", ConcurrencyMode = ConcurrencyMode.Multiple, InstanceContextMode = InstanceContextMode.Single)]
    public sealed class WorkItemPowerVirtualPower : WorkItem, IVirtualPowerStatus
    {
        #region Fields

        private readonly PowerStateAction _action;
        private readonly VirtualMachineItem[] _virtualMachines;
        /// <summary>
        /// Created per run only after the host opens; it is null before that and after Dispose, so
        /// OnComplete and Dispose do nothing then through the null-conditional calls.
        /// </summary>
        private ManualResetEventSlim _doneEvent;

        #endregion

        #region Constructors

        private WorkItemPowerVirtualPower(string name, PowerStateAction action, VirtualMachineItem[] virtualMachines) : base(name)
        {
            _action = action;
            _virtualMachines = virtualMachines;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Create WorkItemPowerVirtualPower for power on.
        /// </summary>
        /// <param name="virtualMachines">Virtual machines.</param>
        public static WorkItemPowerVirtualPower CreatePowerVirtualPowerOn(IEnumerable<VirtualMachineItem> virtualMachines)
        {
            Argument.NotNull(virtualMachines, nameof(virtualMachines));
            // ToArray takes a snapshot, so later changes to the caller's sequence do not change
            // the machines that are sent.
            return new WorkItemPowerVirtualPower("workItem.power.virtualOn", PowerStateAction.PowerOn, virtualMachines.ToArray());
        }

        /// <summary>
        /// Create WorkItemPowerVirtualPower for shutdown.
        /// </summary>
        /// <param name="virtualMachines">Virtual machines.</param>
        public static WorkItemPowerVirtualPower CreatePowerVirtualShutdown(IEnumerable<VirtualMachineItem> virtualMachines)
        {
            Argument.NotNull(virtualMachines, nameof(virtualMachines));
            return new WorkItemPowerVirtualPower("workItem.power.virtualOff", PowerStateAction.PowerOff, virtualMachines.ToArray());
        }

        /// <inheritdoc />
        public override async Task<ActionResult> RunAsync(PropertyBag state, CancellationToken cancellationToken)
        {
            Argument.NotNull(state, nameof(state));

            Register(cancellationToken);

            // Exits before any host is opened or any command is enqueued.
            if (cancellationToken.IsCancellationRequested)
            {
                Cancel();
                return Result = ActionResult.Canceled;
            }

            using (Trace.Out().Operation())
            {
                // Guid.Empty is passed as the fallback value for the ControllerId lookup.
                var controllerId = state.SelectValue("ControllerId", Guid.Empty);
                var statusReceiverUri = STEnvironment.BuildPowerStateStatusReceiverUri();

                var sendCommand = VirtualPowerCommandAdapter.CreateVirtualPowerCommand(Name, _virtualMachines, _action, statusReceiverUri);

                // A cancel here throws out of RunAsync instead of returning a result, because the
                // catch below covers only the wait.
                cancellationToken.ThrowIfCancellationRequested();

                // The host serves this instance, which the single-instance service behavior
                // allows, so engine callbacks reach the same _doneEvent. Multiple concurrency lets
                // those callbacks run while the wait blocks a thread.
                using (var serviceHost = new System.ServiceModel.ServiceHost(this, statusReceiverUri))
                {
                    await serviceHost.OpenAsync().ConfigureAwait(false);

                    _doneEvent = new ManualResetEventSlim();

                    // The value returned by the enqueue is disposed when the wait ends, before the
                    // host is closed.
                    using (await OrchestratorController.EnqueueCommandAsync(controllerId, VirtualPowerEngine.EngineId, sendCommand, cancellationToken).ConfigureAwait(false))
                    {
                        try
                        {
                            // Blocks the calling thread synchronously until OnComplete or Dispose
                            // sets the event or the token is cancelled.
                            _doneEvent?.Wait(cancellationToken);
                        }
                        catch (OperationCanceledException)
                        {
                            Cancel();
                            return Result = ActionResult.Cancelled;
                        }
                    }
                }
            }

            // Reached only when the wait ends without a cancel, since the catch above returns
            // Cancelled.
            return Result = ActionResult.Completed;
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            // Setting the event before disposing it releases a RunAsync still blocked in the wait,
            // which then returns Completed.
            _doneEvent?.Set();
            _doneEvent?.Dispose();
            _doneEvent = null;

            base.Dispose(disposing);
        }

        /// <inheritdoc />
        public void OnComplete(Guid contextId)
        {
            // contextId is not checked, so any completion call releases the wait.
            _doneEvent?.Set();
        }

        /// <inheritdoc />
        public void OnStatus(VirtualPowerMessage data)
        {
            Argument.NotNull(data, nameof(data));

            EventAggregator?.Send(new PowerStateVirtualStatusMessage(data));
        }

        #endregion
    }
}
