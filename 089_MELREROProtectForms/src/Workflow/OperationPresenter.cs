/*
 * Drives the user side of running an agentless operation: a modal dialog gathers input, and the
 * prompt methods report whether the user chose to run now, scheduled the operation, or cancelled.
 * StartOperationAsync then picks a work item controller by operation type, attaches the
 * run-completed handler and publishes a run message through StateEventAggregator. When the
 * controller reports back, ControllerRunCompletedAsync sends the result to the cancel or success
 * path. Both paths decrement the background task counter and await the optional completion
 * callback. The _incremented flag is the state they share: only a presenter whose start path
 * incremented BackgroundTasks will decrement it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Scans;
using MELRERO.Licensing.Protect;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.CalmeRios;
using MELRERO.UI.Controllers.Power;
using MELRERO.UI.Controllers.Scans;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.Controllers.Tasks;
using MELRERO.UI.UserControls;
using ScheduleType = MELRERO.UI.Controllers.Scheduling.ScheduleType;

namespace MELRERO.Protect.Forms.Workflow
{
    /// <summary>
    /// Separated from OperationManager to decrease coupling with the UI.
    /// </summary>
    internal sealed class OperationPresenter
    {
        /// <summary>
        /// The operation that the prompts edit and report; its Id is set to -1 when the user lacks
        /// scan rights or cancels the dialog.
        /// </summary>
        private readonly AgentlessOperation _operation;
        /// <summary>
        /// Optional; when null, completion and cancellation are only logged. When present it
        /// receives this presenter and event args whose canceled flag tells the two outcomes apart.
        /// </summary>
        private readonly Func<OperationPresenter, ScanCompletionEventArgs, Task> _scanCompleteCallback;
        /// <summary>
        /// Owner window for the modal dialog, the error box and the power confirmation prompt.
        /// </summary>
        private readonly IWin32Window _view;
        /// <summary>
        /// Set by CreateWorkItemsAndStartAsync right after it increments BackgroundTasks, so
        /// UpdateBackgroundTaskCount decrements only counts this presenter added. A prompt that
        /// ends in cancel before any start leaves it false and the counter unchanged.
        /// </summary>
        private bool _incremented;

        /// <summary>
        /// Initializes a new instance of the OperationPresenter class.
        /// </summary>
        internal OperationPresenter(Func<OperationPresenter, ScanCompletionEventArgs, Task> scanCompleteCallback, IWin32Window view, AgentlessOperation operation)
        {
            _scanCompleteCallback = scanCompleteCallback;
            _view = view;
            _operation = operation;
        }

        /// <summary>
        /// True only when the dialog scheduled the operation, meaning any ScheduleType other than
        /// Now or Canceled. Running now and every cancel path give false.
        /// </summary>
        internal async Task<bool> PromptEditOperationAsync(CancellationToken cancellationToken)
        {
            var result = await PromptUserForMoreInputAsync(cancellationToken).ConfigureAwait(true);
            return result == Operation.ConsoleScheduled;
        }

        /// <summary>
        /// True only when the user chose to run now; the work itself is not started until
        /// StartOperationAsync is called.
        /// </summary>
        internal async Task<bool> PromptOperationAsync(CancellationToken cancellationToken)
        {
            var result = await PromptUserForMoreInputAsync(cancellationToken).ConfigureAwait(true);
            return result == Operation.Run;
        }

        internal static void ShowScheduledConsoleTaskNotification(Form owner, AgentlessOperation operation)
        {
            // Template and ad hoc script tasks get the "run scheduled" text; every other operation
            // type gets the "scan scheduled" text.
            var notification =
                operation is CalmeRioTemplateTask || operation is ITAdHocScriptTask
                    ? new Notification(FormResources.RunScheduled, FormResources.RunScheduledTitle, SvgImages.Calendar)
                    : new Notification(FormResources.ScanScheduled, FormResources.ScanScheduledTitle, SvgImages.Calendar);

            // Clicking the notification calls ShowScheduledConsoleTasksManager, which navigates to
            // the scheduled tasks view.
            Notifier.TaskbarNotification.ShowNotification(owner, notification, ShowScheduledConsoleTasksManager);
        }

        internal static void ShowScheduledConsoleTasksManager(object sender, EventArgs e)
        {
            StateEventAggregator.Publish(new NavigateToConsoleScheduledTasksViewMessage(ConsoleScheduledTasksView.Default));
        }

        internal static void ShowScheduledReports(object sender, EventArgs e)
        {
            StateEventAggregator.Publish(new NavigateToConsoleScheduledTasksViewMessage(ConsoleScheduledTasksView.Reports));
        }

        /// <summary>
        /// The returned task completes once the controller is created and published; the
        /// operation's completion arrives later through ControllerRunCompletedAsync.
        /// </summary>
        internal Task StartOperationAsync() => CreateWorkItemsAndStartAsync(_operation);

        /// <summary>
        /// Returns the result of ScheduleConsoleTaskAsync unchanged, using the default aggregator.
        /// </summary>
        internal static Task<bool> TryScheduleConsoleTaskAsync(AgentlessOperation operation, CancellationToken cancellationToken) =>
            operation.ScheduleConsoleTaskAsync(StateEventAggregator.Default, cancellationToken);

        /// <summary>
        /// Registered on each controller as its run-completed handler. A cancelled result takes the
        /// cancel path. Any other result takes the success path, which first resolves the scan id
        /// when the controller carries a source scan id.
        /// </summary>
        private async Task ControllerRunCompletedAsync(IWorkItemController sender, WorkItemControllerResult e)
        {
            // e.State must hold the AgentlessOperation; any other type throws InvalidCastException
            // here.
            var scanOperation = (AgentlessOperation)e.State;
            // Guid.Empty means the controller has no source scan, so no id needs resolving.
            var sourceScanId = ((WorkItemController)sender).FindOperationId();

            if(e.Result == ActionResult.Canceled)
            {
                await OnCanceledOperationAsync(scanOperation).ConfigureAwait(false);
            }
            else if(sourceScanId == Guid.Empty)
            {
                await OnSuccessfulOperationAsync(scanOperation).ConfigureAwait(false);
            }
            else
            {
                // This is to clean up empty scans caused by the operation
                try
                {
                    // Becomes the found scan's Id, or -1 when no scan was found and the input scan
                    // was deleted. The finally block makes the success path run even if the lookup
                    // throws; the exception then propagates afterwards.
                    scanOperation.Id = await FindScanIdAsync(scanOperation, sourceScanId).ConfigureAwait(false);
                }
                finally
                {
                    await OnSuccessfulOperationAsync(scanOperation).ConfigureAwait(false);
                }
            }
        }

        private async Task CreateWorkItemsAndStartAsync(AgentlessOperation operation)
        {
            // The matching decrement happens in UpdateBackgroundTaskCount when the controller's
            // completion reaches the cancel or success path.
            BackgroundTasks.Increment();
            _incremented = true;

            // Loaded once before the switch and passed to every controller factory except the
            // patch scan one.
            var scanOptions = await ConsoleOptionsController.LoadScanOptionsAsync(System.Threading.CancellationToken.None).ConfigureAwait(false);

            switch(operation)
            {
                case PatchScan _:
                    var downloadLocations = await ConsoleOptionsController.LoadDownloadLocationsAsync(System.Threading.CancellationToken.None).ConfigureAwait(false);
                    var patchScanController = await WorkItemFactory.CreateDownloadImportAndScanTaskAsync(operation, downloadLocations, StateEventAggregator.Default, System.Threading.CancellationToken.None).ConfigureAwait(false);
                    // Attached before the run message is published, so the handler is in place
                    // whatever the subscriber does with the controller.
                    patchScanController.AddRunCompletedHandler(ControllerRunCompletedAsync);
                    StateEventAggregator.Publish(new RunPatchScanMessage(patchScanController));
                    break;
                case AssetScan _:
                    var assetDownloadLocations = await ConsoleOptionsController.LoadDownloadLocationsAsync(System.Threading.CancellationToken.None).ConfigureAwait(false);
                    var assetScanController = await WorkItemFactory.CreateDownloadAndAssetScanTaskAsync(operation, scanOptions, assetDownloadLocations, StateEventAggregator.Default, System.Threading.CancellationToken.None).ConfigureAwait(false);
                    assetScanController.AddRunCompletedHandler(ControllerRunCompletedAsync);
                    StateEventAggregator.Publish(new RunAssetScanMessage(assetScanController));
                    break;
                case PowerStatusScan _:
                    var powerStatusController = await WorkItemFactory.CreatePowerStatusScanTaskAsync(operation, scanOptions, StateEventAggregator.Default, System.Threading.CancellationToken.None).ConfigureAwait(false);
                    powerStatusController.AddRunCompletedHandler(ControllerRunCompletedAsync);
                    StateEventAggregator.Publish(new RunPowerStatusScanMessage(powerStatusController, operation));
                    break;
                case CalmeRioTemplateTask scriptTemplateOperation:
                    var serviceData = await EnvironmentSettingsController.CreateAsync(System.Threading.CancellationToken.None).ConfigureAwait(false);
                    // Template runs take their PowerShell SSL flag and port from the environment
                    // settings, not from the operation.
                    var state = new CalmeRioRunState(
                                    operation.InitialTemplateId,
                                    serviceData.PowerShellUseSsl,
                                    serviceData.PowerShellPort,
                                    StateEventAggregator.Default)
                    {
                        ScriptName = GetScriptNameFromCalmeRioTemplateTask(scriptTemplateOperation)
                    };
                    var scriptTemplateController = await WorkItemFactory.CreateCalmeRioTaskAsync(operation, scanOptions, StateEventAggregator.Default, state, System.Threading.CancellationToken.None).ConfigureAwait(false);
                    scriptTemplateController.AddRunCompletedHandler(ControllerRunCompletedAsync);
                    StateEventAggregator.Publish(new RunCalmeRioMessage(scriptTemplateController));
                    break;
                case ITAdHocScriptTask scriptController:
                    // Ad hoc scripts bring their own run state instead of building one from the
                    // environment settings.
                    var adHocScriptController = await WorkItemFactory.CreateCalmeRioTaskAsync(scriptController, scanOptions, StateEventAggregator.Default, scriptController.State, System.Threading.CancellationToken.None).ConfigureAwait(false);
                    adHocScriptController.AddRunCompletedHandler(ControllerRunCompletedAsync);
                    StateEventAggregator.Publish(new RunCalmeRioMessage(adHocScriptController));
                    break;
                // Published directly as a message; no controller is created and no completion
                // handler is attached here.
                case PowerStateTask powerStateTask when operation is PowerStateTask _:
                    // Power state task not connected to a WorkItemController
                    StateEventAggregator.Publish(new PowerStateTaskMessage(powerStateTask));
                    break;
                default:
                    // Any other operation type throws, and the message names its runtime type.
                    throw new InvalidOperationException("Invalid operation type: " + operation.GetType());
            }
        }

        /// <summary>
        /// Finds the scan id for a scan based on its associated operation.
        /// </summary>
        /// <param name="scanInput">input copmonent of the scan</param>
        /// <param name="scanId">the id of the scan</param>
        private static async Task<int> FindScanIdAsync(IScheduledAction scanInput, Guid scanId)
        {
            // Returns the found scan's Id. If no scan matches, it deletes the scan with
            // scanInput.Id as an asset scan and returns -1. Database access errors are logged with
            // the Guid, then rethrown with their original stack.
            try
            {
                // The POST response does not contain a reference to the item that was just added. There is no
                // good way to figure it out right off. This process will fix that by getting the item after
                // the fact.
                var scan = await ScanItemsController.FindScanAsync(scanId, System.Threading.CancellationToken.None).ConfigureAwait(false);
                // A null scan means no scan matched scanId, so the input scan is deleted.
                if(scan != null)
                {
                    return scan.Id;
                }

                await ScanItemsController.DeleteScanByIdAsync(scanInput.Id, ScanType.Asset, System.Threading.CancellationToken.None).ConfigureAwait(false);
                return -1;
            }
            catch(DbAccessLayerException)
            {
                Trace.Out().Warning("Auto-deploy, if configured, may fail for scan with id '{0}'", scanId);
                throw;
            }
        }

        private static string GetScriptNameFromCalmeRioTemplateTask(AgentlessOperation scriptTemplateOperation)
        {
            // Uses the name from CalmeRioTemplateDetails when present. Otherwise it casts to
            // CalmeRioTemplateOperationStub, which throws InvalidCastException if Operation is
            // neither type.
            return scriptTemplateOperation.Operation is CalmeRioTemplateDetails scriptTemplate
                ? scriptTemplate.Name
                : ((CalmeRioTemplateOperationStub)scriptTemplateOperation.Operation).ScriptName;
        }

        private async Task OnCanceledOperationAsync(AgentlessOperation operation)
        {
            // Decrements the counter before logging and before the callback, so the callback
            // already sees the updated count.
            UpdateBackgroundTaskCount();
            Trace.Out().Information("Canceled {0} operation: {1}", operation.GetType(), operation.Name);

            if(_scanCompleteCallback != null)
            {
                await _scanCompleteCallback(this, new ScanCompletionEventArgs(operation, canceled: true)).ConfigureAwait(false);
            }
        }

        private async Task OnSuccessfulOperationAsync(AgentlessOperation operation)
        {
            // Same order as the cancel path, and the callback gets canceled: false.
            UpdateBackgroundTaskCount();
            Trace.Out().Information("Completed {0} operation: {1}", operation.GetType(), operation.Name);

            if(_scanCompleteCallback != null)
            {
                await _scanCompleteCallback(this, new ScanCompletionEventArgs(operation, canceled: false)).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Displays the modal dialog to gather scanning input from the user.
        /// </summary>
        /// <returns>
        /// The user action that was taken.
        /// </returns>
        private async Task<Operation> PromptUserForMoreInputAsync(CancellationToken cancellationToken)
        {
            // The scan-rights check runs before the dialog is built, so a user without rights sees
            // only the error box, and the cancel callback fires with Id -1.
            if(!ClientPermissions.CanScan)
            {
                STMessageBox.ShowError(_view, FormResources.InsufficientScanRights, PropertiesController.GetApplicationName());
                _operation.Id = -1;
                await OnCanceledOperationAsync(_operation).ConfigureAwait(true);
                return Operation.Cancel;
            }

            using(var runNowDialog = new RunOperation(_operation))
            {
                // A null dialog result is treated the same as an explicit cancel.
                var result = runNowDialog.ShowModal(_view);
                if(result == null || result.ScheduleType == ScheduleType.Canceled)
                {
                    _operation.Id = -1;
                    await OnCanceledOperationAsync(_operation).ConfigureAwait(true);
                    return Operation.Cancel;
                }

                // Reboot options need a second confirmation. Declining returns Cancel without
                // resetting the Id or invoking the cancel callback.
                if(_operation.Operation is PowerRebootOptionsPart && !UserPrompt.PromptToStartPowerState(_view))
                {
                    return Operation.Cancel;
                }

                // Item2 is the operation to report on; a null value means nothing was started or
                // scheduled.
                var tuple = await result.StartOperationAsync(_view, result.ScheduleType, cancellationToken).ConfigureAwait(true);
                if(tuple.Item2 is null)
                {
                    return Operation.Cancel;
                }

                // A scheduled operation gets no controller, so it is reported as successful here.
                // Because _incremented is still false, no decrement happens.
                if(result.ScheduleType != ScheduleType.Now)
                {
                    await OnSuccessfulOperationAsync(tuple.Item2).ConfigureAwait(true);
                    return Operation.ConsoleScheduled;
                }

                return Operation.Run;
            }
        }

        private void UpdateBackgroundTaskCount()
        {
            // Without this guard, a cancel that happens before start would decrement a count this
            // presenter never added.
            if(_incremented)
            {
                BackgroundTasks.Decrement();
            }
        }
    }
}
