/*
 * Schedules a power-state (reboot options) deployment to target machines and blocks until the
 * remote engine reports completion. RunAsync reads the scheduler settings from this console's
 * stored configuration and combines them with the schedule and the options part into a deploy
 * specification. It turns that into a manually sourced command with a discovery filter and a
 * status receiver address. It then hosts this object as a service at that address, enqueues the
 * command, and waits on _doneEvent. OnStatus forwards status messages to the event aggregator,
 * OnComplete or Dispose ends the wait, and cancellation calls Cancel and returns Failed.
 */
namespace MELRERO.UI.Controllers.Tasks
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    using BusinessObjects.Configuration;
    using BusinessObjects.Power;
    using Core;
    using Core.Diagnostics;
    using Data;
    using Data.Protect.Policies;
    using Data.Services.Credentials;
    using Deployment.Protect;
    using Deployment.Protect.Power;
    using Deployment.Scheduling;
    using Engines.Client.Power;
    using Engines.Workflow.Power;
    using MELRERO.ServiceModel;
    using MELRERO.Services.Interfaces.Console.Power;
    using MELRERO.UI.Controllers.Power;

    using Trace = Core.Diagnostics.Trace;

    /// <summary>
    /// The host is built from this instance, which needs Single instance mode. Multiple concurrency
    /// allows callbacks to arrive while RunAsync blocks.
    /// </summary>
    [System.ServiceModel.ServiceBehavior(Namespace = "http://schemas.calvavex.com/Services/Protect/Power",

        ConcurrencyMode = System.ServiceModel.ConcurrencyMode.Multiple, InstanceContextMode = System.ServiceModel.InstanceContextMode.Single)]
    public sealed class WorkItemPowerStateDeploy : WorkItem, IPowerStateDeployStatus
    {
        #region Fields

        private readonly EnvelopedCmsUserCredential _defaultCredentials;

        private readonly CalvavexSchedule _calvavexSchedule;

        /// <summary>
        /// Supplies both the part id and the options object passed into the deploy specification.
        /// </summary>
        private readonly PowerRebootOptionsPart _summary;

        private readonly TargetMachines _targetMachines;

        /// <summary>
        /// Null until the host is open; callbacks that arrive earlier are ignored.
        /// </summary>
        private ManualResetEventSlim _doneEvent;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Only the internal factory below calls this, passing the resource-based name. No argument
        /// is null-checked.
        /// </summary>
        private WorkItemPowerStateDeploy(string name, CalvavexSchedule calvavexSchedule, PowerRebootOptionsPart summary, EnvelopedCmsUserCredential defaultCredentials, TargetMachines targetMachines)
            : base(name)
        {
            _summary = summary;
            _defaultCredentials = defaultCredentials;
            _calvavexSchedule = calvavexSchedule;
            _targetMachines = targetMachines;
        }

        #endregion
        #region Public Methods and Operators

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
                var consoleId = state.SelectValue("ControllerId", Guid.Empty);
                // The scheduler settings are loaded before the specification is built, because the
                // specification takes them as an input.
                var schedulerSpecification = await CreateSchedulerSpecificationAsync(cancellationToken).ConfigureAwait(false);

                // The work item name and the options part id identify the deployment in the
                // specification.
                var specification = new PowerStateDeploySpecification(Name, _summary.PartId, schedulerSpecification, _calvavexSchedule, _summary);
                var receiverUri = STEnvironment.BuildPowerStateStatusReceiverUri();

                var discoveryFilter = await ResolvableEntitiesAdapter.ConvertAsync(_targetMachines, _defaultCredentials, cancellationToken).ConfigureAwait(false);

                // The command is marked with SourceType.Manual and uses the global exclusion
                // setting from the user registry configuration.
                var deployPowerStateCommand = await
                    PowerStateDeployCommandAdapter.CreatePowerStateDeployCommandAsync(specification, MELRERO.Engines.SourceType.Manual,
                        discoveryFilter, UserRegistryConfigurationSettings.UseGlobalExclusion, receiverUri, cancellationToken).ConfigureAwait(false);

                using (var host = new System.ServiceModel.ServiceHost(this, receiverUri))
                {
                    await host.OpenAsync().ConfigureAwait(false);

                    // The event is created before the command is enqueued, so the completion for
                    // this command has an event to set.
                    _doneEvent = new ManualResetEventSlim(false);
                    // The returned disposable is kept for the whole wait and disposed when the
                    // wait ends.
                    using (await OrchestratorController.EnqueueCommandAsync(consoleId, PowerStateDeployEngine.EngineId, deployPowerStateCommand, cancellationToken).ConfigureAwait(false))
                    {
                        var token = cancellationToken;

                        try
                        {
                            // Waits until OnComplete or Dispose sets the event; a cancelled token
                            // calls Cancel and the method returns Failed, as the early check does.
                            _doneEvent?.Wait(token);
                        }
                        catch (OperationCanceledException)
                        {
                            Cancel();

                            return Result = ActionResult.Failed;
                        }
                    }
                }
            }

            // Reached once the event has been set by OnComplete or by Dispose.
            return Result = ActionResult.Completed;
        }

        #region Interface Methods

        /// <summary>
        /// Setting before disposing releases a waiting RunAsync. Nulling the field makes later
        /// callbacks no-ops.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _doneEvent?.Set();
            _doneEvent?.Dispose();
            _doneEvent = null;

            base.Dispose(disposing);
        }

        /// <summary>
        /// contextId is ignored, so any completion call ends the wait.
        /// </summary>
        public void OnComplete(Guid contextId)
        {
            _doneEvent?.Set();
        }

        /// <summary>
        /// A resolution-complete callback does not end the wait; only OnComplete or Dispose does.
        /// </summary>
        public void OnResolutionComplete(Guid contextId)
        {
        }

        public void OnStatus(PowerStateDeployMessage data)
        {
            Argument.NotNull(data, nameof(data));

            // When EventAggregator is null, the status message is dropped.
            EventAggregator?.Send(new PowerStateDeployStatusMessage(data));
        }

        #endregion

        #endregion
        #region Factory Methods

        /// <summary>
        /// The work item name comes from the PowerStateTemplate resource string.
        /// </summary>
        internal static WorkItemPowerStateDeploy CreateWorkItemPowerStateDeploy(CalvavexSchedule calvavexSchedule, PowerRebootOptionsPart summary,
            EnvelopedCmsUserCredential defaultCredentials, TargetMachines targetMachines)
        {
            return new WorkItemPowerStateDeploy(Properties.Resources.PowerStateTemplate, calvavexSchedule, summary, defaultCredentials, targetMachines);
        }

        /// <summary>
        /// Looks up this console's configuration by STEnvironment.ConsoleId and copies its
        /// scheduler type, port and lifetime.
        /// </summary>
        private static async Task<SchedulerSpecification> CreateSchedulerSpecificationAsync(CancellationToken cancellationToken)
        {
            var consoleConfiguration = await RepositoryFactory.Current.CreateInstance<MELRERO.Data.Protect.Console.IConsoleConfigurationRepository>()
                .FindAsync(STEnvironment.ConsoleId, cancellationToken).ConfigureAwait(false);

            // SchedulerLifetime is cast straight to CalvavexSchedulerDisposition, so the stored
            // value must match that enum's underlying numbers.
            var result = new SchedulerSpecification(consoleConfiguration.SchedulerType, consoleConfiguration.SchedulerPort, (CalvavexSchedulerDisposition)consoleConfiguration.SchedulerLifetime);

            return result;
        }

        #endregion
    }
}
