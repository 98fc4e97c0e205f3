/*
 * Listens on the state event aggregator for machine actions and hypervisor patch scan or deploy
 * requests. It turns each one into a wizard prompt, a status dialog or a hypervisor operation tied
 * to the owner form. Hypervisor requests first check for a stored credential; when none is found,
 * a pinned notification is published and nothing starts. Script runs require at least one approved
 * script. ValidateThenRunConsoleScriptAsync is static and works without any subscription.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.Core;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.Controllers.CalmeRios;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.Controllers.Tasks;
using MELRERO.UI.UserControls;
using MELRERO.UI.Controllers;

namespace MELRERO.Protect.Forms.Main
{
    internal sealed class StartOperationPresenter : Core.Messaging.IListener<MachineActionMessage>,
        IDisposable,
        Core.Messaging.IListener<RequestHypervisorPatchScanMessage>,
        Core.Messaging.IListener<RequestHypervisorPatchDeployMessage>
    {
        /// <summary>
        /// Subscribes at once, so messages are received from construction until StopListening or
        /// Dispose unsubscribes.
        /// </summary>
        internal StartOperationPresenter(Form owner)
        {
            _owner = owner;
            StateEventAggregator.Subscribe(this);
        }


        public void Dispose()
        {
            StopListening();
        }

        public void StopListening()
        {
            StateEventAggregator.Unsubscribe(this);
        }

        /// <summary>
        /// async void handler. Continuations resume on the captured context, so the wizard stays on
        /// the UI thread. Exceptions thrown after the first await surface on that context, not to
        /// the publisher.
        /// </summary>
        public async void Receive(MachineActionMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            await ReceiveMachineActionMessageInternalAsync(receivedEvent, CancellationToken.None).ConfigureAwait(true);
        }

        /// <summary>
        /// Blocks on .Result until the credential lookup finishes. When it returns false, the
        /// pinned notification is the only outcome. Otherwise every field of the request goes into
        /// a deploy operation, which a fresh HypervisorOperationPresenter starts.
        /// </summary>
        public void Receive(RequestHypervisorPatchDeployMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            if (!ValidateCredentialAndNotifyAsync(receivedEvent.InventoryModel, CancellationToken.None).Result)
            {
                return;
            }
            var operation = new HypervisorPatchDeployOperation(new TargetMachines(receivedEvent.Hypervisors),
                receivedEvent.DeployName, receivedEvent.Bulletins, receivedEvent.AllMissing,
                receivedEvent.RestorePowerState, receivedEvent.InventoryModel, receivedEvent.DeployOptions);
            var target = new Workflow.HypervisorOperationPresenter();
            target.StartOperation(operation);
        }

        /// <summary>
        /// Same shape as the deploy handler, but the credential check uses the request's Model.
        /// </summary>
        public void Receive(RequestHypervisorPatchScanMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            if (!ValidateCredentialAndNotifyAsync(receivedEvent.Model, CancellationToken.None).Result)
            {
                return;
            }
            var operation = new HypervisorPatchScanOperation(new TargetMachines(receivedEvent.Hypervisors), receivedEvent.ScanName, receivedEvent.Model);
            var target = new Workflow.HypervisorOperationPresenter();
            target.StartOperation(operation);
        }

        /// <summary>
        /// The steps run in order: the approval check, then the operation selector, then the All
        /// Machines group lookup, then the wizard. Only a Cancel result stops the flow; any other
        /// dialog result continues. State is read before the dialog is disposed.
        /// </summary>
        internal static async Task ValidateThenRunConsoleScriptAsync(Form owner, CancellationToken cancellationToken)
        {
            var approved = await CalmeRioController.AtLeastOneConsoleOnlyScriptIsApprovedAsync().ConfigureAwait(true);
            if (!approved)
            {
                UserPrompt.NoScriptsApproved(owner);
                return;
            }

            CalmeRioRunState state;
            using (var cv = new CalmeRios.CalmeRioOperationSelector())
            {
                var result = cv.ShowDialog(owner);
                if (result == DialogResult.Cancel)
                {
                    return;
                }
                state = cv.State;
            }

            var dets = await MachineGroupController.FindSystemGroupDetailsAsync(MELRERO.Data.Protect.Machines.ManagedGroupDefault.AllMachines).ConfigureAwait(true);

            var presenter = new Workflow.OperationWizard(owner);
            await presenter.PromptConsoleScriptAsync(dets.Id, state, cancellationToken).ConfigureAwait(true);
        }

        /// <summary>
        /// Dispatches on Action. The wizard, status dialog and prompts use the nearest form to the
        /// owner. Any other action completes immediately without doing anything.
        /// </summary>
        private Task ReceiveMachineActionMessageInternalAsync(MachineActionMessage receivedEvent, CancellationToken cancellationToken)
        {
            switch (receivedEvent.Action)
            {
                case MachineAction.ChangePowerState:
                    {
                        var presenter = new Workflow.OperationWizard(_owner.FindNearestForm());
                        return presenter.PromptPowerStatusAsync(receivedEvent.Machines, cancellationToken);
                    }

                case MachineAction.RunScript:
                    {
                        return ValidateThenRunScriptAsync(receivedEvent, cancellationToken);
                    }

                case MachineAction.UninstallSchedulers:
                    {
                        return UninstallSchedulersAsync(receivedEvent);
                    }
                default:
                    // ignore
                    return Task.CompletedTask;
            }
        }

        /// <summary>
        /// The await sits inside the using block, so the status object is disposed only after the
        /// non-modal status task has finished.
        /// </summary>
        private async Task UninstallSchedulersAsync(MachineActionMessage receivedEvent)
        {
            using (var status = new LongRunningTask(FormResources.UninstallSchedulersTitle, false))
            {
                var wic = WorkItemFactory.CreateUninstallSchedulersTask(receivedEvent.Machines, status, StateEventAggregator.Default);
                await status.ShowNonModalStatusAsync(_owner.FindNearestForm(), wic).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Returns true only when the model has a credential and FindAsync returns a non-null
        /// result for its Uid. Otherwise it publishes a pinned notification, with the vCenter image
        /// for VCenter servers and the hypervisor image for all others, and returns false.
        /// </summary>
        private static async Task<bool> ValidateCredentialAndNotifyAsync(VirtualInventoryResolver model, CancellationToken cancellationToken)
        {
            var credentialController = CredentialController.Create();
            if (model.UserCredential != null && await credentialController.FindAsync(model.UserCredential.Uid, cancellationToken)
                .ConfigureAwait(false) is
                { })
            {
                return true;
            }
            var image = model.VirtualServerType == Virtual.Vim.VirtualServerType.VCenter ? SvgImages.VCenter : SvgImages.Hypervisor;
            StateEventAggregator.Publish(new UI.Controllers.Notification(FormResources.CredentialsRequired, model.Name, image) {Pin = true});
            return false;
        }

        /// <summary>
        /// Unlike the console path, no selector dialog is shown. A new run state is built from
        /// fixed arguments and the default aggregator.
        /// </summary>
        private async Task ValidateThenRunScriptAsync(MachineActionMessage receivedEvent, CancellationToken cancellationToken)
        {
            var approved = await CalmeRioController.AtLeastOneScriptIsApprovedAsync().ConfigureAwait(true);
            if (!approved)
            {
                UserPrompt.NoScriptsApproved(_owner);
                return;
            }
            var ms = new CalmeRioRunState(0, false, 0, StateEventAggregator.Default);
            var presenter = new Workflow.OperationWizard(_owner.FindNearestForm());
            await presenter.PromptScriptAsync(receivedEvent.Machines, ms, cancellationToken).ConfigureAwait(true);
        }

        /// <summary>
        /// Owner form used directly for the no-scripts prompt, and through FindNearestForm for
        /// wizards and status dialogs.
        /// </summary>
        private readonly Form _owner;
    }
}
