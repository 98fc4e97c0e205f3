/*
 * Sends a wake-on-LAN request for a set of machines and waits until the engine reports completion.
 * The factory copies the machine summaries. RunAsync builds the command asynchronously with a
 * status receiver address, hosts this object as a WCF service at that same address, then enqueues
 * the command on the orchestrator. OnStatus forwards progress to the event aggregator, and
 * OnComplete or Dispose sets the shared _doneEvent that RunAsync waits on. That release gives
 * Completed, while cancelling the wait gives Cancelled.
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
using MELRERO.Data.Protect.Machines;
using MELRERO.Engines.Workflow.Power;
using MELRERO.Services.Interfaces.Console.Power;
using MELRERO.UI.Controllers.Power;

namespace MELRERO.UI.Controllers.Tasks
{
    /// <summary>
    /// WorkItem for power wol.
    /// </summary>
    [ServiceBehavior(Namespace = "http://schemas.vendor.example/Services/Protect/Power", ConcurrencyMode = ConcurrencyMode.Multiple, InstanceContextMode = InstanceContextMode.Single)]
    public sealed class WorkItemPowerWakeOnLan : WorkItem, IPowerStateStatus
    {
        #region Fields

        private readonly MachineSummary[] _machineSummaries;
        /// <summary>
        /// Exists only while a run is waiting; null-conditional access makes OnComplete and Dispose
        /// harmless before the run creates it and after disposal.
        /// </summary>
        private ManualResetEventSlim _doneEvent;

        #endregion

        #region Constructors

        private WorkItemPowerWakeOnLan(string name, MachineSummary[] machineSummaries) : base(name)
        {
            // Keeps a private copy so later changes to the passed array do not affect the command.
            _machineSummaries = machineSummaries.ToArray();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Create WorkItemPowerWakeOnLan.
        /// </summary>
        /// <param name="machineSummaries">MachineSummary.</param>
        public static WorkItemPowerWakeOnLan CreatePowerWakeOnLan(IEnumerable<MachineSummary> machineSummaries)
        {
            Argument.NotNullOrEmpty(machineSummaries, nameof(machineSummaries));
            return new WorkItemPowerWakeOnLan("workItem.power.sendWol", machineSummaries.ToArray());
        }

        /// <inheritdoc />
        public override async Task<ActionResult> RunAsync(PropertyBag state, CancellationToken cancellationToken)
        {
            Argument.NotNull(state, nameof(state));

            Register(cancellationToken);

            if (cancellationToken.IsCancellationRequested)
            {
                Cancel();
                return Result = ActionResult.Canceled;
            }

            using (Trace.Out().Operation())
            {
                // Guid.Empty is the fallback value passed with the ControllerId lookup.
                var controllerId = state.SelectValue("ControllerId", Guid.Empty);
                var statusReceiverUri = STEnvironment.BuildPowerStateStatusReceiverUri();

                // The receiver address goes into the command, so the engine's callbacks reach the
                // host opened below at the same address.
                var sendCommand = await WakeOnLanCommandAdapter.CreateWakeOnLanCommandAsync(_machineSummaries, statusReceiverUri).ConfigureAwait(false);

                // Cancellation here throws out of RunAsync, since the try below only covers the
                // wait.
                cancellationToken.ThrowIfCancellationRequested();

                using (var serviceHost = new System.ServiceModel.ServiceHost(this, statusReceiverUri))
                {
                    await serviceHost.OpenAsync().ConfigureAwait(false);

                    _doneEvent = new ManualResetEventSlim();

                    // Disposed after the wait ends and before the host closes.
                    using (await OrchestratorController.EnqueueCommandAsync(controllerId, WakeOnLanEngine.EngineId, sendCommand, cancellationToken).ConfigureAwait(false))
                    {
                        try
                        {
                            // Synchronous wait on the current thread; OnComplete, Dispose or the
                            // token releases it.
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

            // Reached only after the wait completes without cancellation.
            return Result = ActionResult.Completed;
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            // Releases any blocked wait before the event is disposed, so RunAsync finishes with
            // Completed.
            _doneEvent?.Set();
            _doneEvent?.Dispose();
            _doneEvent = null;

            base.Dispose(disposing);
        }

        /// <inheritdoc />
        public void OnComplete(Guid contextId)
        {
            _doneEvent?.Set();
        }

        /// <inheritdoc />
        public void OnStatus(PowerStateMessage data)
        {
            Argument.NotNull(data, nameof(data));

            // Each status is wrapped and sent only if an event aggregator is set.
            EventAggregator?.Send(new PowerStateStatusMessage(data));
        }

        #endregion
    }
}
