/*
 * Shuts down or restarts target machines and blocks until the remote engine reports that it is
 * done. RunAsync turns the targets and default credentials into a discovery filter and builds a
 * power command that carries a status receiver address. It then hosts this object as a service at
 * that address, enqueues the command, and waits on _doneEvent. Remote callbacks reach OnStatus,
 * which forwards messages to the event aggregator, and OnComplete, which releases the wait.
 * Cancellation before the run starts, or during the wait, calls Cancel and returns Failed.
 */
namespace MELRERO.UI.Controllers.Tasks
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    using MELRERO.BusinessObjects.Configuration;
    using MELRERO.BusinessObjects.Power;
    using MELRERO.Core;
    using MELRERO.Core.Diagnostics;
    using MELRERO.Data.Services.Credentials;
    using MELRERO.Engines.Client.Power;
    using MELRERO.Engines.Workflow.Power;
    using MELRERO.ServiceModel;
    using MELRERO.Services.Interfaces.Console.Power;
    using MELRERO.UI.Controllers.Power;

    using Trace = Core.Diagnostics.Trace;

    /// <summary>
    /// ServiceHost is given this existing instance, which requires InstanceContextMode.Single.
    /// Multiple concurrency lets status and completion callbacks arrive on separate threads while
    /// RunAsync is blocked waiting.
    /// </summary>
    [System.ServiceModel.ServiceBehavior(Namespace = "http://schemas.calvavex.com/Services/Protect/Power",
    ConcurrencyMode = System.ServiceModel.ConcurrencyMode.Multiple, InstanceContextMode = System.ServiceModel.InstanceContextMode.Single)]
    public sealed class WorkItemPowerShutdownOrRestart : WorkItem, IPowerStateStatus
    {
        #region Fields

        private readonly PowerStateAction _action;

        private readonly EnvelopedCmsUserCredential _defaultCredentials;

        private readonly TargetMachines _targetMachines;

        /// <summary>
        /// Stays null until RunAsync opens the host, so a callback before that point does nothing
        /// through the null-conditional calls.
        /// </summary>
        private ManualResetEventSlim _doneEvent;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Private, so instances come only from the two factories, which fix the name and the
        /// action. The arguments are stored without null checks.
        /// </summary>
        private WorkItemPowerShutdownOrRestart(string name, PowerStateAction action, EnvelopedCmsUserCredential defaultCredentials, TargetMachines targetMachines) : base(name)
        {
            _action = action;
            _defaultCredentials = defaultCredentials;
            _targetMachines = targetMachines;
        }

        #endregion

        #region Public Methods and Operators

        public static WorkItemPowerShutdownOrRestart CreatePowerRestart(EnvelopedCmsUserCredential defaultCredentials, TargetMachines targetMachines)
        {
            return new WorkItemPowerShutdownOrRestart("workItem.power.restart", PowerStateAction.Restart, defaultCredentials, targetMachines);
        }

        public static WorkItemPowerShutdownOrRestart CreatePowerShutdown(EnvelopedCmsUserCredential defaultCredentials, TargetMachines targetMachines)
        {
            return new WorkItemPowerShutdownOrRestart("workItem.power.off", PowerStateAction.Shutdown, defaultCredentials, targetMachines);
        }

        public override async Task<ActionResult> RunAsync(PropertyBag state, CancellationToken cancellationToken)
        {
            Argument.NotNull(state, "state");

            Register(cancellationToken);

            if (cancellationToken.IsCancellationRequested)
            {
                Cancel();

                return Result = ActionResult.Failed;
            }

            using (Trace.Out().Operation())
            {
                // If the state bag has no ControllerId, the command is enqueued for Guid.Empty.
                var consoleId = state.SelectValue("ControllerId", Guid.Empty);
                var receiverUri = STEnvironment.BuildPowerStateStatusReceiverUri();

                var discoveryFilter = await ResolvableEntitiesAdapter.ConvertAsync(_targetMachines, _defaultCredentials, cancellationToken).ConfigureAwait(false);

                var powerStateCommand = PowerStateCommandAdapter.CreatePowerStateCommand(Name, discoveryFilter, _action, UserRegistryConfigurationSettings.UseGlobalExclusion,
                    receiverUri);

                // This check throws OperationCanceledException rather than returning Failed,
                // unlike the checks before it and during the wait.
                cancellationToken.ThrowIfCancellationRequested();
                using (var host = new System.ServiceModel.ServiceHost(this, receiverUri))
                {
                    await host.OpenAsync().ConfigureAwait(false);

                    // The event is created before the command is enqueued, so a completion for
                    // that command has an event to set.
                    _doneEvent = new ManualResetEventSlim(false);

                    // The disposable returned by the enqueue stays alive for the whole wait. It is
                    // disposed when the wait ends, whether by completion or by cancellation.
                    using (await OrchestratorController.EnqueueCommandAsync(consoleId, ShutdownRestartEngine.EngineId, powerStateCommand, cancellationToken).ConfigureAwait(false))
                    {
                        var token = cancellationToken;

                        try
                        {
                            // ManualResetEventSlim.Wait blocks the current thread, so this thread
                            // is held until OnComplete or Dispose sets the event or the token is
                            // cancelled.
                            _doneEvent?.Wait(token);
                        }
                        catch (OperationCanceledException)
                        {
                            // Cancellation ends the wait here, so this path returns Failed, as the
                            // early check does.
                            Cancel();

                            return Result = ActionResult.Failed;
                        }
                    }
                }
            }

            // Reached once the event is set. Dispose also sets it, so disposal during the wait
            // leads here too.
            return Result = ActionResult.Completed;
        }

        #endregion

        #region Interface Methods

        /// <summary>
        /// Setting the event first releases a blocked RunAsync. Nulling the field afterwards makes
        /// later OnComplete calls no-ops.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _doneEvent?.Set();
            _doneEvent?.Dispose();
            _doneEvent = null;

            base.Dispose(disposing);
        }

        /// <summary>
        /// contextId is not checked, so any completion call ends the wait.
        /// </summary>
        public void OnComplete(Guid contextId)
        {
            _doneEvent?.Set();
        }

        public void OnStatus(PowerStateMessage data)
        {
            Argument.NotNull(data, nameof(data));

            // When EventAggregator is null, the status message is dropped.
            EventAggregator?.Send(new PowerStateStatusMessage(data));
        }

        #endregion
    }
}
