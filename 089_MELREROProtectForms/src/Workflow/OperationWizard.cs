/*
 * Builds agentless operations (asset scan, patch scan, power status, script, wake-on-LAN) either
 * from a machine selection or from a saved scheduled task, then hands each one to a presenter that
 * shows the wizard over the owner window. For an edit, EditScheduledTaskAsync loads the task's
 * machines and operation input, then dispatches on the task type to an Edit method. That method
 * sets the edit flags, links ScheduleConsole to the task and opens the edit wizard. Each
 * OperationPresenter built here gets OperationCompletedAsync as its completion callback, which
 * cleans up or auto-deploys and then refreshes the task list. Wake-on-LAN goes through
 * WakeOnLanPresenter instead, so that callback does not run for it. The only shared state is the
 * owner window.
 */
using MELRERO.Core;
using MELRERO.BusinessObjects;
using MELRERO.UI.UserControls;
using System.Windows.Forms;
using System.Collections.Generic;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.CalmeRios;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.Controllers.Tasks;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Scans;
using MELRERO.Deployment.Protect;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.Controllers.Machines;
using System.Threading;
using System;
using System.Threading.Tasks;

namespace MELRERO.Protect.Forms.Workflow
{
    /// <summary>
    /// This class manages the steps needed for the user to enter or edit a task. With the exception of <see cref="PromptWakeOnLanAsync(IReadOnlyCollection{Machine}, CancellationToken)"/>,
    /// these steps correlate with the wizard pages in the task Wizard. This class is also responsible for starting
    /// the operation after the wizard steps.
    /// </summary>
    internal sealed class OperationWizard
    {
        /// <summary>
        /// Owner window passed to every presenter and message box so the dialogs open over it; it
        /// is set once in the constructor and is never null.
        /// </summary>
        private readonly IWin32Window _view;

        internal OperationWizard(IWin32Window view)
        {
            // Rejected here so that every later presenter and message box has a valid owner.
            Argument.NotNull(view, nameof(view));
            _view = view;
        }

        /// <summary>
        /// Returns the result of the edit prompt, or false without showing any wizard when the task
        /// type is not handled. The machines and the operation input are both loaded before the
        /// switch and are then passed to the matching Edit method.
        /// </summary>
        public async Task<bool> EditScheduledTaskAsync(ScheduledTaskItem task, CancellationToken cancellationToken)
        {
            TargetMachines targetMachines = await task.SelectTargetMachinesAsync(StateEventAggregator.Default, cancellationToken).ConfigureAwait(true);
            IScannerInput input = await task.SelectOperationAsync(cancellationToken).ConfigureAwait(true);
            switch (task.TaskTypeValue)
            {
                case Command.AssetScan:
                    return await EditAssetAsync(targetMachines, input, task, cancellationToken).ConfigureAwait(true);

                case Command.Patch:
                    return await EditPatchAsync(targetMachines, input, task, cancellationToken).ConfigureAwait(true);

                case Command.WakeOnLanRequest:
                    return await EditWakeOnLanAsync(targetMachines, input, task, cancellationToken).ConfigureAwait(true);

                case Command.PowerStatusScan:
                    // Power status takes no operation input, so the input loaded above is not used
                    // on this path.
                    return await EditPowerStatusAsync(targetMachines, task, cancellationToken).ConfigureAwait(true);

                case Command.CalmeRios:
                    return await EditCalmeRiosAsync(targetMachines, input, task, cancellationToken).ConfigureAwait(true);

                default:
                    // This warning is the only trace of a rejected task type; the caller just sees
                    // false.
                    Trace.Out().Warning("Scheduled task type {0} may not be editted", task.TaskTypeValue);
                    return false;
            }
        }

        /// <summary>
        /// Starts a new asset scan for the selected machines with an empty name and the given
        /// template preset. The Task&lt;bool&gt; from PromptAsync is returned as a plain Task, so
        /// the caller does not see the result.
        /// </summary>
        internal Task PromptAssetAsync(IReadOnlyCollection<Machine> selectedMachines, IScannerInput scanTemplate, CancellationToken cancellationToken)
        {
            AssetScan operation = new AssetScan(new TargetMachines(selectedMachines), string.Empty)
            {
                Operation = scanTemplate,
                RestrictOperationToCurrentType = true
            };
            return PromptAsync(operation, cancellationToken);
        }

        internal Task<bool> PromptAsync(AgentlessOperation operation, CancellationToken cancellationToken)
        {
            // The lambda wraps OperationCompletedAsync as the presenter's completion callback. The
            // other prompt methods build the presenter with this same callback.
            OperationPresenter operationPresenter = new OperationPresenter(async (presenter, result) => await OperationCompletedAsync(presenter, result).ConfigureAwait(true), _view, operation);
            return operationPresenter.PromptOperationAsync(cancellationToken);
        }

        /// <summary>
        /// Targets a managed group by id rather than a list of machines.
        /// </summary>
        internal Task PromptConsoleScriptAsync(int managedGroupId, CalmeRioRunState state, CancellationToken cancellationToken)
        {
            AgentlessOperation operation;
            // A positive TemplateId selects a saved script template; zero or negative means an ad
            // hoc script. PromptScriptAsync and EditCalmeRiosAsync use the same split.
            if (state.TemplateId > 0)
            {
                operation = new CalmeRioTemplateTask(new TargetMachines(managedGroupId), string.Empty, state.TemplateId);
            }
            else
            {
                operation = new ITAdHocScriptTask(new TargetMachines(managedGroupId), string.Empty, state, true);
            }

            // The group, the operation type and the operation itself are all locked, so the wizard
            // only edits the remaining settings.
            operation.AllowMachineChanges = false;
            operation.RestrictOperationToCurrentType = true;
            operation.AllowOperationChange = false;
            OperationPresenter operationPresenter = new OperationPresenter(async (presenter, result) => await OperationCompletedAsync(presenter, result).ConfigureAwait(true), _view, operation);
            return operationPresenter.PromptOperationAsync(cancellationToken);
        }

        internal Task<bool> PromptEditOperationAsync(AgentlessOperation operation, CancellationToken cancellationToken)
        {
            OperationPresenter operationPresenter = new OperationPresenter(async (presenter, result) => await OperationCompletedAsync(presenter, result).ConfigureAwait(true), _view, operation);
            return operationPresenter.PromptEditOperationAsync(cancellationToken);
        }

        internal Task PromptPatchAsync(IReadOnlyCollection<Machine> selectedMachines, IScannerInput scanTemplate, CancellationToken cancellationToken)
        {
            PatchScan operation = new PatchScan(new TargetMachines(selectedMachines), string.Empty)
            {
                Operation = scanTemplate,
                RestrictOperationToCurrentType = true,
            };

            return PromptAsync(operation, cancellationToken);
        }

        /// <summary>
        /// Overload for machines that have not been scanned. Unlike the Machine overload, it names
        /// the operation after scanTemplate.Name, so a null scanTemplate throws here.
        /// </summary>
        internal Task PromptPatchAsync(IReadOnlyCollection<UnscannedMachine> selectedMachines, IScannerInput scanTemplate, CancellationToken cancellationToken)
        {
            PatchScan operation = new PatchScan(new TargetMachines(selectedMachines), scanTemplate.Name)
            {
                Operation = scanTemplate,
                RestrictOperationToCurrentType = true,
            };

            return PromptAsync(operation, cancellationToken);
        }

        internal Task PromptPowerStatusAsync(IReadOnlyCollection<Machine> selectedMachines, CancellationToken cancellationToken)
        {
            // No operation template is set, so only the machines and the type restriction shape
            // this wizard.
            PowerStatusScan operation = new PowerStatusScan(new TargetMachines(selectedMachines), string.Empty)
            {
                RestrictOperationToCurrentType = true,
            };
            OperationPresenter operationPresenter = new OperationPresenter(async (presenter, result) => await OperationCompletedAsync(presenter, result).ConfigureAwait(true), _view, operation);
            return operationPresenter.PromptOperationAsync(cancellationToken);
        }

        /// <summary>
        /// Uses the same TemplateId split as the console path, but passes false as the last ad hoc
        /// argument instead of true. It also allows run now and changes to machines and operation,
        /// where the console path locks them.
        /// </summary>
        internal Task PromptScriptAsync(IReadOnlyCollection<Machine> selectedMachines, CalmeRioRunState state, CancellationToken cancellationToken)
        {
            AgentlessOperation operation = state.TemplateId <= 0
                ? new ITAdHocScriptTask(new TargetMachines(selectedMachines), string.Empty, state, false)
                : (AgentlessOperation)new CalmeRioTemplateTask(new TargetMachines(selectedMachines), string.Empty, state.TemplateId);
            operation.AllowRunNow = true;
            operation.AllowOperationChange = true;
            operation.RestrictOperationToCurrentType = true;
            operation.AllowMachineChanges = true;
            OperationPresenter operationPresenter = new OperationPresenter(async (presenter, result) => await OperationCompletedAsync(presenter, result).ConfigureAwait(true), _view, operation);
            return operationPresenter.PromptOperationAsync(cancellationToken);
        }

        internal async Task PromptWakeOnLanAsync(IReadOnlyCollection<Machine> machines, CancellationToken cancellationToken)
        {
            // A null or empty selection shows a message box and returns without opening the
            // wizard.
            if (machines == null || machines.Count == 0)
            {
                STMessageBox.Show(_view, FormResources.SelectMachinesBeforeSendingWakeOnLanRequest, FormResources.WakeOnLanRequest);
                return;
            }

            TargetMachines targetMachines = new TargetMachines(machines);
            // Like the edit path, this uses ConfigureAwait(true), so the presenter is created and
            // prompted on the UI thread.
            string description = await TargetMachinesDescriptionBuilder.BuildStringSummaryAsync(targetMachines).ConfigureAwait(true);
            // The machine summary built above becomes the task's description.
            WakeOnLanPresenter presenter = new WakeOnLanPresenter(_view, new WakeOnLanTask(targetMachines, description));
            await presenter.PromptWakeOnLanAsync(cancellationToken).ConfigureAwait(true);
        }

        /// <summary>
        /// Calls the presenter's StartOperationAsync rather than a prompt method. It still uses the
        /// same completion callback, so cancel cleanup and the task-list refresh apply.
        /// </summary>
        internal Task StartOperationAsync(AgentlessOperation operation)
        {
            OperationPresenter operationPresenter = new OperationPresenter(async (presenter, result) => await OperationCompletedAsync(presenter, result).ConfigureAwait(true), _view, operation);
            return operationPresenter.StartOperationAsync();
        }

        private Task<bool> EditAssetAsync(TargetMachines targetMachines, IScannerInput input, ScheduledTaskItem task, CancellationToken cancellationToken)
        {
            // Edit settings: machines and operation may change, run now is off, and
            // ScheduleConsole ties the wizard back to the stored task.
            AssetScan operation = new AssetScan(targetMachines, task.Description)
            {
                AllowMachineChanges = true,
                AllowOperationChange = true,
                AllowRunNow = false,
                Operation = input,
                RestrictOperationToCurrentType = true,
                ScheduleConsole = task,
            };

            return PromptEditOperationAsync(operation, cancellationToken);
        }

        private Task<bool> EditCalmeRiosAsync(TargetMachines targetMachines, IScannerInput input, ScheduledTaskItem task, CancellationToken cancellationToken)
        {
            // The cast assumes SelectOperationAsync returns an CalmeRioTemplateOperationStub for
            // script tasks; any other input type throws InvalidCastException here.
            CalmeRioRunState state = ((CalmeRioTemplateOperationStub)input).State;
            AgentlessOperation operation;
            if (state.TemplateId > 0)
            {
                operation = new CalmeRioTemplateTask(targetMachines, task.Description, state.TemplateId);
            }
            else
            {
                operation = new ITAdHocScriptTask(targetMachines, task.Description, state, false);
            }

            operation.AllowMachineChanges = true;
            operation.AllowOperationChange = true;
            operation.AllowRunNow = false;
            operation.Operation = input;
            operation.RestrictOperationToCurrentType = true;
            operation.ScheduleConsole = task;
            OperationPresenter operationPresenter = new OperationPresenter(async (presenter, result) => await OperationCompletedAsync(presenter, result).ConfigureAwait(true), _view, operation);
            return operationPresenter.PromptEditOperationAsync(cancellationToken);
        }

        private Task<bool> EditPatchAsync(TargetMachines targetMachines, IScannerInput input, ScheduledTaskItem task, CancellationToken cancellationToken)
        {
            PatchScan operation = new PatchScan(targetMachines, task.Description)
            {
                AllowMachineChanges = true,
                AllowOperationChange = true,
                AllowRunNow = false,
                Operation = input,
                RestrictOperationToCurrentType = true,
                ScheduleConsole = task,
            };

            // Only auto-deploy tasks get DeploymentSettings. When StageScheduleSpecificationDto is
            // null, the stage spec is a default one and the execution spec is built from
            // DeploymentType. Otherwise both specs are built from the stored DTOs.
            if (task.AutoDeployValue)
            {
                StageSpecification stageSpecification = task.StageScheduleSpecificationDto == null ? new StageSpecification() : new StageSpecification(task.StageScheduleSpecificationDto);
                ExecutionSpecification executionSpecification = task.StageScheduleSpecificationDto == null ? new ExecutionSpecification(task.DeploymentType) : new ExecutionSpecification(task.ExecutionScheduleSpecificationDto);
                // AutoDeployTemplateId picks the deployment template, and AutoDeploy marks the
                // settings active for the completion check.
                operation.DeploymentSetting = new DeploymentSettings(task.AutoDeployTemplateId, stageSpecification, executionSpecification)
                {
                    AutoDeploy = true,
                };
            }

            return PromptEditOperationAsync(operation, cancellationToken);
        }

        private Task<bool> EditPowerStatusAsync(TargetMachines targetMachines, ScheduledTaskItem task, CancellationToken cancellationToken)
        {
            // Unlike the other edits, the operation cannot be changed here and no input is
            // assigned.
            PowerStatusScan operation = new PowerStatusScan(targetMachines, task.Description)
            {
                AllowMachineChanges = true,
                AllowOperationChange = false,
                AllowRunNow = false,
                RestrictOperationToCurrentType = true,
                ScheduleConsole = task,
            };
            OperationPresenter operationPresenter = new OperationPresenter(async (presenter, result) => await OperationCompletedAsync(presenter, result).ConfigureAwait(true), _view, operation);
            return operationPresenter.PromptEditOperationAsync(cancellationToken);
        }

        private async Task<bool> EditWakeOnLanAsync(TargetMachines targetMachines, IScannerInput input, ScheduledTaskItem task, CancellationToken cancellationToken)
        {
            // The description is rebuilt from the current machine summary, and the saved
            // task.Description goes into Name instead.
            string description = await TargetMachinesDescriptionBuilder.BuildStringSummaryAsync(targetMachines).ConfigureAwait(true);
            WakeOnLanTask operation = new WakeOnLanTask(targetMachines, description)
            {
                AllowMachineChanges = true,
                AllowOperationChange = false,
                AllowRunNow = false,
                Name = task.Description,
                Operation = input,
                RestrictOperationToCurrentType = true,
                ScheduleConsole = task,
            };

            var presenter = new WakeOnLanPresenter(_view, operation);
            // The result comes straight from WakeOnLanPresenter, so OperationCompletedAsync does
            // not run for this edit.
            return await presenter.PromptWakeOnLanAsync(cancellationToken).ConfigureAwait(true);
        }

        /// <summary>
        /// Completion callback for every OperationPresenter built here. A canceled operation has
        /// its temporary items deleted. A finished patch scan whose ShouldAutoDeployNow is true is
        /// deployed automatically. The Tasks refresh is then published in every case. With
        /// ConfigureAwait(false), the code after an await may continue off the UI thread.
        /// </summary>
        private async Task OperationCompletedAsync(OperationPresenter operationPresenter, ScanCompletionEventArgs e)
        {
            AgentlessOperation operation = e.Operation;
            if (e.Canceled)
            {
                await operation.DeleteTemporaryItemsAsync().ConfigureAwait(false);
            }
            else if (operation is PatchScan patchScan && patchScan.ShouldAutoDeployNow())
            {
                AutoPatchDeployPresenter autoDeployPresenter = new AutoPatchDeployPresenter(patchScan);
                // The owner window is passed so any deployment dialog opens over it.
                await autoDeployPresenter.AutoDeployIfNecessaryAsync(_view).ConfigureAwait(false);
            }

            // Published whether the operation was canceled, deployed or neither, so the task list
            // reloads after every wizard handled by this callback.
            StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.Tasks));
        }
    }
}
