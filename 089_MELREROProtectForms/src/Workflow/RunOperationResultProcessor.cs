/*
 * Turns the choices made in a RunOperationSelector into saved schedule settings and a started or
 * scheduled operation. ScheduleRequestedOperationAsync saves patch options and schedule info. For
 * a non-immediate schedule, it first asks for a scheduler credential. StartOperationAsync builds
 * the selected action and follows one of three paths: a power-state request is published as a
 * message, an immediate operation runs through OperationWizard, and any other operation is
 * scheduled as a console task. Every method reads its data from the selector given to the
 * constructor.
 */
namespace MELRERO.Protect.Forms.Workflow
{
    #region Using Statements

    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    using MELRERO.BusinessObjects.Security;
    using MELRERO.Data.Services.Credentials;
    using MELRERO.Data.Protect;
    using MELRERO.Data.Protect.Deployments;
    using MELRERO.Data.Protect.Policies;
    using MELRERO.Protect.Forms.Credentials;
    using MELRERO.UI.Controllers.Scheduling;
    using MELRERO.UI.Controllers.Tasks;
    using MELRERO.UI.UserControls;
    using ScheduleType = MELRERO.UI.Controllers.Scheduling.ScheduleType;

    #endregion

    internal sealed class RunOperationResultProcessor
    {
        #region Fields

        readonly RunOperationSelector _selector;

        #endregion

        #region Constructor

        internal RunOperationResultProcessor(RunOperationSelector selector)
        {
            _selector = selector;
        }

        #endregion

        #region Properties
        
        /// <summary>
        /// Asks the selector each time it is read, so it reflects the selector's current state
        /// rather than a cached value.
        /// </summary>
        public ScheduleType ScheduleType
        {
            get { return _selector.GetScheduleType(); }
        }

        #endregion

        #region Methods

        internal Task<ScheduleType> SaveOperationSettingsAsync()
        {
            return _selector.SaveOperationSettingsAsync();
        }

        /// <summary>
        /// Saves patch options first. An immediate schedule then saves schedule info without a
        /// credential and returns true. Otherwise the user is asked for a scheduler credential; if
        /// none is returned, nothing more is saved and the method returns false.
        /// </summary>
        internal async Task<bool> ScheduleRequestedOperationAsync(IWin32Window owner, CancellationToken cancellationToken)
        {
            await _selector.SavePatchSpecificOptionsAsync(cancellationToken).ConfigureAwait(true);

            if (_selector.GetScheduleType() == ScheduleType.Immediate)
            {
                await SaveScheduleAsync(null).ConfigureAwait(true);
                return true;
            }

            var validCred = await CredentialPresenter.Create().CheckConsoleSchedulerCredentialAndScheduleAsync(owner, false, false, cancellationToken).ConfigureAwait(true);

            if (validCred != null)
            {
                await SaveScheduleAsync(validCred).ConfigureAwait(true);
            }

            return validCred != null;
        }

        /// <summary>
        /// Returns a pair of a success flag and the operation that was started, scheduled or
        /// attempted.
        /// </summary>
        internal async Task<Tuple<bool, AgentlessOperation>> StartOperationAsync(IWin32Window owner, ScheduleType scheduleType, CancellationToken cancellationToken)
        {
            var selectedAction = await _selector.BuildSelectedActionAsync().ConfigureAwait(true);
            var machines = _selector.GetSelectedMachines();
            var operation = _selector.GetOperation();

            // Check if this is an agentless power state request. If so use a different process for starting those commands.
            var powerOptions = selectedAction.Data as PowerRebootOptionsPart;
            // On the power-state path the scheduleType argument and the factory are bypassed; the
            // task is published for immediate handling and the method always reports success.
            if (powerOptions != null)
            {
                var powerStateTask = new PowerStateTask(machines,  new MELRERO.UI.Controllers.Power.PowerStateTemplateItem(powerOptions), _selector.GetUserDefinedOperationName());
                powerStateTask.CopySchedulingProperties(operation);
                StartPowerStateNow(powerStateTask);

                return Tuple.Create(true, (AgentlessOperation)powerStateTask);
            }

            // The warning defaults to the scan text and switches to the deploy text for a
            // PatchDeployTemplate. It is passed inside a callback, so the confirmation is shown
            // only if the factory calls it.
            var softwareDistributionNag = FormResources.SoftwareDistributionScanWarning;

            if (selectedAction.Data is PatchDeployTemplate)
            {
                softwareDistributionNag = FormResources.SoftwareDistributionDeployWarning;
            }

            var finalOperation = await AgentlessOperationFactory.CreateAsync(operation, machines, selectedAction.Data, scheduleType, _selector.GetUserDefinedOperationName(),
                () => UserPrompt.ConfirmUseOfSoftwareDistribution(owner, softwareDistributionNag), cancellationToken).ConfigureAwait(true);

            if (finalOperation == null)
            {
                // A null from the factory gives (false, null), with nothing started or scheduled.
                return Tuple.Create(false, (AgentlessOperation)null);
            }

            if (scheduleType == ScheduleType.Immediate)
            {
                var wizard = new OperationWizard(owner);
                await wizard.StartOperationAsync(finalOperation).ConfigureAwait(true);
                // For an immediate run, success is reported once the wizard's start has been
                // awaited.
                return Tuple.Create(true, finalOperation);
            }

            // ConfigureAwait(true) keeps the code after this on the UI thread, including
            // the notification call.
            if (await OperationPresenter.TryScheduleConsoleTaskAsync(finalOperation, cancellationToken).ConfigureAwait(true))
            {
                var form = owner.FindNearestForm();

                // The notification needs a Form; if the owner has none nearby, scheduling still
                // counts as success and no notification is shown.
                if (form != null)
                {
                    OperationPresenter.ShowScheduledConsoleTaskNotification(form, finalOperation);
                }

                return Tuple.Create(true, finalOperation);
            }

            // Scheduling failed, but the built operation is still returned to the caller.
            return Tuple.Create(false, finalOperation);
        }

        Task SaveScheduleAsync(EnvelopedCmsUserCredential schedulerCredential)
        {
            // Certificate info is fetched even when the credential is null; the null-conditional
            // call then passes null to SaveScheduleInfoAsync.
            var certificateInfo = MELRERO.UI.Controllers.Credentials.CredentialController.Create().UserCertificateManagerAdapter.GetForService();

            return _selector.SaveScheduleInfoAsync(schedulerCredential?.ToCredential(certificateInfo));
        }

        static void StartPowerStateNow(PowerStateTask task)
        {
            // Only publishes a message; the task is started by whoever handles
            // PowerStateTaskMessage.
            StateEventAggregator.Publish(new MELRERO.UI.Controllers.Power.PowerStateTaskMessage(task));
        }

        #endregion
    }
}
