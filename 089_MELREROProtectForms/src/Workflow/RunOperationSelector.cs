/*
 * Builds the pane where a user picks an agentless operation, its target machines and its schedule.
 * The left side holds a name box and a machine selector; the right side holds a tab control with
 * one page per kind of operation: patch, asset, power state, power status and CalmeRio scripts or
 * templates. Each page has its own run button and schedule picker, and every page except power
 * status also has an operation combo. SetInitialStateAsync stores the operation in _operation,
 * removes pages that don't apply, and fills the combos, the machines and the schedule defaults.
 * From then on the selected tab decides which combo, schedule picker and summary type each query
 * uses. A button click passes date and name checks before raising DoOperation, and the save
 * methods then write the name, machines, action, credential and schedule into that same _operation
 * instance.
 */
namespace MELRERO.Protect.Forms.Workflow
{
    using System;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Data.Protect;
    using Data.Protect.Policies;
    using Data.Protect.PowerShell;
    using Data.Protect.Scans;
    using Data.Services;
    using MELRERO.BusinessObjects.Configuration;
    using MELRERO.Core;
    using MELRERO.Core.Messaging;
    using MELRERO.Core.Security;
    using MELRERO.Data.Protect.Patches;
    using MELRERO.UI.Controllers.Configuration;
    using MELRERO.UI.Controllers.CalmeRios;
    using MELRERO.UI.Controllers.Machines;
    using MELRERO.UI.Controllers.Scans;
    using MELRERO.UI.Controllers.Scheduling;
    using MELRERO.UI.Controllers.Tasks;
    using MELRERO.UI.UserControls;
    using MELRERO.Deployment.Protect;
    using MELRERO.Licensing.Protect;
    using DevExpress.XtraEditors;
    using DevExpress.XtraTab;
    using Trace = MELRERO.Protect.Forms.Trace;
    using ScheduleType = MELRERO.UI.Controllers.Scheduling.ScheduleType;

    /// <summary>
    /// Agentless operation selection and scheduling interface.
    /// </summary>
    internal sealed class RunOperationSelector : STUserControl, IListener<RefreshOptionsMessage>
    {
        /// <summary>
        /// Latest deployment options. Set at the end of OnLoadAsync and replaced on each
        /// RefreshOptionsMessage. SetPatchDeploymentValuesAsync hands it to the patch pane, so it
        /// is null there until the first load finishes.
        /// </summary>
        private DeploymentOptions _deploymentOptions;
        /// <summary>
        /// The operation being built or edited. It is assigned only in SetInitialStateAsync, and
        /// the save methods change it in place, so most members that read it need
        /// SetInitialStateAsync to have run first.
        /// </summary>
        private AgentlessOperation _operation;

        #region construction

        public RunOperationSelector()
        {
            InitializeComponent();

            // Only the power-state schedule picker is switched to auto-size; the other pickers
            // keep their designer sizes.
            uxPowerStateSchedule.AutoSize = true;
        }

        /// <summary>
        /// Occurs when and operation is selected AND/OR the OK button is pressed.
        /// </summary>
        internal event EventHandler DoOperation;

        /// <summary>
        /// Starts the deployment-options load first and awaits it only at the end, so picker setup
        /// and event wiring run while the load is in flight. The busy indicator started here is
        /// stopped by SetInitialStateAsync, not by this method.
        /// </summary>
        protected override async Task OnLoadAsync()
        {
            StartBusyIndicator();

            Task<DeploymentOptions> deploymentOptionsWork = ConsoleOptionsController.LoadDeploymentOptionsAsync();

            // hide "Power Status" option from the list (ST-363773)
            uxPowerTemplate.AllowPowerStatus = false;

            // Lets each of the four operation combos show up to 20 rows before it scrolls.
            foreach (var op in SelectOperationPickers())
            {
                op.Properties.DropDownRows = 20;
            }

            // These handlers are attached here rather than in the designer, so changes made before
            // load don't reach them.
            uxPowerTemplate.OperationChanged += UxPowerTemplateOperationChanged;
            uxScriptOrTemplate.OperationChanged += UxScriptOrTemplateOperationChanged;
            uxScriptSettings.ChangeMade += UxScriptSettingsChangeMade;

            // Fills every schedule picker with Run now allowed. SetInitialStateAsync calls this
            // again with the operation's own AllowRunNow value.
            SetSchedulingDefaults(true);

            // Must come after SetSchedulingDefaults, because PopulateScheduling sets AllowPlusX to
            // true on every picker and would undo this setting.
            uxPowerStateSchedule.AllowPlusX = false;

            uxAssetSchedule.RunOptionChanged += UxAssetScheduleRunOptionChanged;
            uxPowerStateSchedule.RunOptionChanged += UxPowerStateScheduleRunOptionChanged;
            uxPowerStatusSchedule.RunOptionChanged += UxPowerStatusScheduleRunOptionChanged;
            uxScriptSchedule.RunOptionChanged += UxScriptScheduleRunOptionChanged;
            uxPatchConfiguration.DoOperation += UxPatchConfigurationDoOperation;
            uxMachines.SelectedItemsCountChanged += UxMachinesSelectedItemsCountChanged;
            txtName.TextChanged += TxtNameTextChanged;
            // Registers for RefreshOptionsMessage. StopListening undoes this, and Dispose calls
            // StopListening.
            StateEventAggregator.Subscribe(this);

            // Mamke sure the last selected tab is the first tab. This way the patch pane is always the first pane to paint
            // as the later painted panes dont get their data binding resolved (e.g.: script settings). 
            // See this for more info ST-266011.
            navOperations.SelectedTabPage = tpPatch;

            // ConfigureAwait(true) resumes on the UI context, so the field is assigned on the UI
            // thread like the other control work.
            DeploymentOptions deploymentOptions = await deploymentOptionsWork.ConfigureAwait(true);

            _deploymentOptions = deploymentOptions;

        }

        /// <summary>
        /// Gives the four tab buttons 24-pixel icons with matching font sizes; the patch pane sets
        /// up its own button. Then it hides pages the user's licence or role does not allow.
        /// </summary>
        protected override void SetResources()
        {
            btnAssetScan.SetImage(SvgImages.AssetScan, 24);
            btnAssetScan.SetFontSizeToAlignWithImage24();
            btnScriptsRun.SetImage(SvgImages.PowerShell, 24);
            btnScriptsRun.SetFontSizeToAlignWithImage24();
            btnPowerStateOperation.SetImage(SvgImages.PowerGray, 24);
            btnPowerStateOperation.SetFontSizeToAlignWithImage24();
            btnPowerStatusScan.SetImage(SvgImages.PowerGreenCheck, 24);
            btnPowerStatusScan.SetFontSizeToAlignWithImage24();

            RestrictViewByLicenseAndRole();
        }

        public void StopListening()
        {
            StateEventAggregator.Unsubscribe(this);
        }

        /// <summary>
        /// Handles RefreshOptionsMessage. Because the method is async void, the publisher does not
        /// wait for it to finish. It always reloads the deployment options, but it repopulates the
        /// operation combos only when the show-only-my-items setting changed, passing _operation so
        /// each combo can keep that operation's selection.
        /// </summary>
        public async void Receive(RefreshOptionsMessage receivedEvent)
        {
            DeploymentOptions deploymentOptions = await ConsoleOptionsController.LoadDeploymentOptionsAsync().ConfigureAwait(true);

            _deploymentOptions = deploymentOptions;

            if (receivedEvent.ShowOnlyMyItemsChanged)
            {
                await PopulateOperationPickersAsync(CancellationToken.None).ConfigureAwait(true);
            }
        }

        #endregion

        /// <summary>
        /// Gets the selected operation as a <see cref="SummaryItem"/>.
        /// </summary>
        /// <returns></returns>
        internal async Task<SummaryItem> BuildSelectedActionAsync()
        {
            // Returns null when the control is canceled or no known tab is selected. For script
            // stubs and template stubs it first attaches a run state built from the script
            // settings editor, so the item carries the user's script settings; any other item
            // comes back unchanged.
            var selected = GetCurrentOperation();

            if (selected == null)
            {
                Trace.Out().Warning("No operation returned.");

                return null;
            }

            if (selected.Data is CalmeRioOperationStub stub)
            {
                // IsValidRunOnceTimeAsync and SaveOperationSettingsAsync both call this method, so
                // both also wait on the script editor building its state.
                stub.SetRunState(await uxScriptSettings.BuildTaskStateAsync().ConfigureAwait(true));
                return selected;
            }

            if (selected.Data is CalmeRioTemplateOperationStub template)
            {
                template.SetRunState(await uxScriptSettings.BuildTaskStateAsync().ConfigureAwait(true));
                return selected;
            }

            return selected;
        }

        /// <summary>
        /// Gets the selected operation.
        /// </summary>
        /// <returns></returns>
        internal AgentlessOperation GetOperation()
        {
            // Returns the same instance passed to SetInitialStateAsync, including whatever the
            // save methods have written into it.
            return _operation;
        }

        /// <summary>
        /// Gets the selected schedule (Run now or schedule).
        /// </summary>
        /// <returns></returns>
        internal ScheduleType GetScheduleType()
        {
            // If the selected tab has no schedule picker, the result is TaskSchedulerError, a
            // distinct value, instead of an exception.
            SchedulePicker schedulePicker = GetCurrentSchedulePicker();

            if (schedulePicker == null)
            {
                Trace.Out().Warning("No schedule selector in context.");

                return ScheduleType.TaskSchedulerError;
            }

            return schedulePicker.SelectCurrentScheduleType();
        }

        /// <summary>
        /// Gets the selected target machines.
        /// </summary>
        /// <returns></returns>
        internal TargetMachines GetSelectedMachines()
        {
            return uxMachines.SelectedMachines;
        }

        internal string GetUserDefinedOperationName()
        {
            // Reads the name stored on the operation. SaveOperationSettingsAsync overwrites it
            // from the text box or from a machine summary; before that it is the name the
            // operation arrived with.
            return _operation.Name;
        }

        /// <summary>
        /// Some operation types will restrict the options that are available for building a new operation.
        /// <para>
        /// For example; patch scans only allow the selection of patch templates.
        /// </para>
        /// </summary>
        /// <param name="operation"></param>
        internal void RestrictInterfaceToSpecificOperation(AgentlessOperation operation)
        {
            // Removes tab pages so that only the page for the operation's type remains.
            // Wake-on-LAN is always restricted this way; other types are restricted only when
            // RestrictOperationToCurrentType is set. Each type check returns early, and the
            // finally block runs on every path: it sets the header visibility and ends the batched
            // update.
            try
            {
                navOperations.BeginUpdate();

                // ST-390226, ST-599114
                if (operation is WakeOnLanTask)
                {
                    // Wake-on-LAN reuses the power-state page, with its button relabelled Send and
                    // given the green power icon. This check comes before the restriction flag, so
                    // it applies whatever that flag says.
                    navOperations.RemovePages(new[] { tpPatch, tpAsset, tpCalmeRios, tpPowerStatus });

                    // set the button to 'WakeOnLan" text and icon
                    btnPowerStateOperation.Text = HotKeys.Send;
                    btnPowerStateOperation.SetImage(SvgImages.PowerGreen, 24);
                    btnPowerStateOperation.SetFontSizeToAlignWithImage24();
                    return;
                }

                if (!operation.RestrictOperationToCurrentType)
                {
                    return; // if interface not being restricted, show all operation types.
                }

                if (operation is PatchScan)
                {
                    navOperations.RemovePages(new[] { tpPowerState, tpAsset, tpCalmeRios, tpPowerStatus });
                    return;
                }

                if (operation is AssetScan)
                {
                    navOperations.RemovePages(new[] { tpPowerState, tpPatch, tpCalmeRios, tpPowerStatus });
                    return;
                }

                // Ad hoc scripts and CalmeRio templates share the CalmeRio page.
                if (operation is ITAdHocScriptTask || operation is CalmeRioTemplateTask) // Run a Script/Template
                {
                    navOperations.RemovePages(new[] { tpPowerState, tpAsset, tpPatch, tpPowerStatus });
                    return;
                }

                // Power-state tasks also keep only the power-state page, but the button keeps its
                // normal label and icon.
                if (operation is PowerStateTask) // Power template
                {
                    navOperations.RemovePages(new[] { tpPatch, tpAsset, tpCalmeRios, tpPowerStatus });
                    return;
                }

                // ST-363773
                if (operation is PowerStatusScan)
                {
                    // Any type not matched above keeps every page, even with the restriction flag
                    // set.
                    navOperations.RemovePages(new[] { tpPatch, tpAsset, tpCalmeRios, tpPowerState });
                }
            }
            finally
            {
                // For example, after four of the five pages are removed, one is left and the
                // header is hidden. For an unrestricted operation nothing is removed and the
                // header stays visible.
                navOperations.ShowTabHeader = navOperations.TabPages.Count == 1 ? DevExpress.Utils.DefaultBoolean.False : DevExpress.Utils.DefaultBoolean.True;

                navOperations.EndUpdate();
            }
        }

        /// <summary>
        /// Gets the selected operation and schedule.
        /// </summary>
        /// <returns></returns>
        internal async Task<ScheduleType> SaveOperationSettingsAsync()
        {
            // Writes the name, machines and selected action into _operation, then reports the
            // current tab's schedule type. It does not save the schedule itself;
            // SaveScheduleInfoAsync does that.
            await SaveOperationSettingsAsync(_operation).ConfigureAwait(true);

            return GetScheduleType();
        }

        /// <summary>
        /// If the patch tab is selected, save user options (including scan settings) for patch deployment.
        /// </summary>
        internal Task SavePatchSpecificOptionsAsync(CancellationToken cancellationToken)
        {
            // Requires _operation to be a PatchScan whenever the patch tab is selected; otherwise
            // the cast throws.
            if (GetCurrentOperationType() == SummaryType.Patch)
            {
                return uxPatchConfiguration.SaveDeploymentOptionsAsync((PatchScan)_operation, cancellationToken);
            }

            // Other tabs have nothing patch-specific to save, so an already completed task is
            // returned.
            return Task.CompletedTask;
        }

        internal Task SaveScheduleInfoAsync(Credential credential)
        {
            // The credential is stored before the picker check, so it stays on the operation even
            // when no schedule is saved.
            _operation.Credential = credential; // user or machine (for linux)

            SchedulePicker schedulePicker = GetCurrentSchedulePicker();

            if (schedulePicker == null)
            {
                Trace.Out().Warning("No schedule selector in context.");

                return Task.CompletedTask;
            }

            // Returns the picker's save task without awaiting it, so the caller's await covers the
            // save.
            return schedulePicker.SaveScheduleAsync(_operation); // IScheduledAction
        }

        internal async Task SetInitialStateAsync(AgentlessOperation operation)
        {
            // In design mode nothing runs, and _operation stays null.
            if (IsActuallyDesignMode())
            {
                return;
            }

            // The field must be set before SetSchedulingDefaults below, because that method reads
            // _operation to apply the saved schedule in its edit branch.
            _operation = operation;

            RestrictInterfaceToSpecificOperation(operation);

            SetOperationName(operation.Name);

            // Only reload operations if applicable, otherwise the selection in the last/refresh view might be lost
            foreach (STOperationComboBox op in SelectOperationPickers().Where(op => op.NeedToLoad()))
            {
                // ST-391673: DevExpress has a memory leak when clearning an image combo box (not the "Data Source" but the list item).
                // So just deal with existing controls, defaulting to none as the last resort fallback. Hence,
                // we just pass in the operation and the control takes of the operation or fallback default populating. It doesn't get
                // deep as clear the operation as that won't get us any memory savings due to the DevExpress bug.
                await op.PopulateOperationsAsync(operation).ConfigureAwait(true);
            }

            // Loads the machine list from the operation. Selection-count changes from this control
            // go to UxMachinesSelectedItemsCountChanged, which enables the run buttons only when
            // at least one item is selected.
            await uxMachines.PopulateMachinesAsync(operation).ConfigureAwait(true);

            // Runs again now that _operation is set, so the edit branch applies the operation's
            // saved schedule to the current tab's picker. If AllowRunNow is false, every picker
            // starts on a dated schedule.
            SetSchedulingDefaults(operation.AllowRunNow);

            // ST-426207/ST-429980: The saved operation always wins. Because when Edit is selected this is what should be remembered.
            // But, when Repeat is selected we do the specification->deployment setting construction in
            // EdgeController#BuildDeploySettingsForRepeatOperation.
            await SetPatchDeploymentValuesAsync(_operation as PatchScan).ConfigureAwait(true);

            // Ends the busy indicator that OnLoadAsync started.
            StopBusyIndicator();
        }

        /// <summary>
        /// Determines whether scheduled times are valid.
        /// </summary>
        /// <param name="schedulePicker"></param>
        /// <returns></returns>
        private Task<bool> AreDateTimesValidAsync(SchedulePicker schedulePicker)
        {
            // A one-time dated run gets the full run-once check, including message boxes; a
            // recurring task gets only the picker's own check. Run now, and any other schedule
            // type, passes.
            if (schedulePicker.SelectCurrentScheduleType() == ScheduleType.Date)
            {
                return IsValidRunOnceTimeAsync();
            }

            if (schedulePicker.SelectCurrentScheduleType() == ScheduleType.Task)
            {
                return Task.FromResult(IsValidRecurringTime());
            }

            return Task.FromResult(true);
        }

        /// <summary>
        /// User has clicked the 'Scan Now' button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void BtnAssetScanClick(object sender, EventArgs e)
        {
            // DoOperation is raised only after the schedule times pass. ValidName checks names
            // only on the CalmeRio tab, so on the asset tab any schedule type that passed the time
            // check goes ahead.
            if (!await AreDateTimesValidAsync(uxAssetSchedule).ConfigureAwait(true))
            {
                return;
            }

            if (uxAssetSchedule.SelectCurrentScheduleType() == ScheduleType.Run || ValidName()) // always run all operations types when user marks ready to scan.
            {
                OnDoOperation(sender, e);
            }
        }

        private async void BtnPowerStateOperationClick(object sender, EventArgs e)
        {
            if (!await AreDateTimesValidAsync(uxPowerStateSchedule).ConfigureAwait(true))
            {
                return;
            }

            // As on the asset tab, ValidName passes here, so only the time check can block the
            // operation.
            if (uxPowerStateSchedule.SelectCurrentScheduleType() == ScheduleType.Run || ValidName())
            {
                OnDoOperation(sender, e);
            }
        }

        private async void BtnPowerStatusScanClick(object sender, EventArgs e)
        {           
            if (!await AreDateTimesValidAsync(uxPowerStatusSchedule).ConfigureAwait(true))
            {
                return;
            }

            // Power status follows the same rule: only the time check can stop it.
            if (uxPowerStatusSchedule.SelectCurrentScheduleType() == ScheduleType.Run || ValidName())
            {
                OnDoOperation(sender, e);
            }
        }

        private async void BtnScriptsRunClick(object sender, EventArgs e)
        {
            if (!await AreDateTimesValidAsync(uxScriptSchedule).ConfigureAwait(true))
            {
                return;
            }

            // On the CalmeRio tab ValidName does check the name, so the run-now branch and the
            // scheduled branch both need a valid name before DoOperation is raised.
            if (uxScriptSchedule.SelectCurrentScheduleType() == ScheduleType.Run)
            {
                if (ValidName())
                {
                    OnDoOperation(sender, e);
                }

                return;
            }

            if (ValidName())
            {
                OnDoOperation(sender, e);
            }
        }

        /// <summary>
        /// Change the UI in response to the selected script type (DB, file system, etc.).
        /// </summary>
        /// <param name="selectedOperation"></param>
        /// <returns></returns>
        private async Task DoUglyScriptHackStuffAsync(SummaryItem selectedOperation)
        {
            // Chooses how the script settings editor loads, based on the selected item's data type
            // and the operation being edited, then shows the settings area unless the choice is
            // console-only. A DefaultOperation reloads the editor from the item. A template stub
            // loads the operation's initial template. Template details load console scripts when
            // console-only and otherwise the template by the item's SummaryId. A script stub loads
            // the edited task's script, or Guid.Empty when nothing is being edited. A console-only
            // ad hoc script loads console scripts.
            if ((object)_operation is DefaultOperation)
            {
                await uxScriptSettings.ReloadAsync(selectedOperation.Data).ConfigureAwait(true);
            }
            else if (selectedOperation.Data is CalmeRioTemplateOperationStub) // add new
            {
                await uxScriptSettings.LoadTargetTemplatesAsync(_operation.InitialTemplateId).ConfigureAwait(true);
            }
            else if (selectedOperation.Data is CalmeRioTemplateDetails Details) // scheduled operations - scripts or templates (add, edit, copy)
            {
                if (Details.ExecutionType == ScriptExecutionTypes.ConsoleOnly)
                {
                    uxScriptSettings.SetTemplate(Details);

                    await uxScriptSettings.LoadConsoleScriptsAsync().ConfigureAwait(true);
                }
                else
                {
                    await uxScriptSettings.LoadTargetTemplatesAsync(selectedOperation.SummaryId).ConfigureAwait(true);
                }
            }
            else if (selectedOperation.Data is CalmeRioOperationStub stub) // ad hoc pick script...
            {
                if (_operation is ITAdHocScriptTask task) // editing from the Operations List (not Ops History or Ops Timeline)
                {
                    await uxScriptSettings.LoadTargetScriptsAsync(task.State.ScriptUid).ConfigureAwait(true);
                }
                else // not editing
                {
                    await uxScriptSettings.LoadTargetScriptsAsync(Guid.Empty).ConfigureAwait(true);
                }
            }
            else if (selectedOperation.Data is AdHocScriptSummary script)
            {
                if (script.IsConsoleOnlyScript) // user selected an existing ad hoc, shared between audits
                {
                    await uxScriptSettings.LoadConsoleScriptsAsync().ConfigureAwait(true);
                }
            }

            // Console-only templates and console-only ad hoc scripts hide the settings area; every
            // other item, stubs included, shows it. For example, template details whose
            // ExecutionType is ConsoleOnly give false, and lcScriptSettings is hidden.
            bool showScriptSettings;

            if (selectedOperation.Data is CalmeRioTemplateDetails template)
            {
                showScriptSettings = template.ExecutionType != ScriptExecutionTypes.ConsoleOnly;
            }
            else if (selectedOperation.Data is AdHocScriptSummary script)
            {
                showScriptSettings = !script.IsConsoleOnlyScript;
            }
            else
            {
                showScriptSettings = true;
            }

            lcScriptSettings.SetVisibility(showScriptSettings);
        }

        /// <summary>
        /// Gets the user selected operation object.
        /// </summary>
        /// <returns></returns>
        private SummaryItem GetCurrentOperation()
        {
            // Once SetCanceled has run (Dispose calls it), no selection is returned. Otherwise the
            // selected tab decides which control supplies the item. The power-status page has no
            // combo, so a new power-status summary is built on every call.
            if (Canceled)
            {
                Trace.Out().Warning("canceled");

                return null;
            }

            XtraTabPage tab = navOperations.SelectedTabPage;

            if (tab == tpAsset)
            {
                return uxAssetTemplate.SelectedAction;
            }

            if (tab == tpCalmeRios)
            {
                return uxScriptOrTemplate.SelectedAction;
            }

            if (tab == tpPatch)
            {
                return uxPatchConfiguration.SelectedAction;
            }

            if (tab == tpPowerState)
            {
                return uxPowerTemplate.SelectedAction;
            }

            // ST-363773
            if (tab == tpPowerStatus)
            {
                return new SummaryItem(new PowerStatusScanSummary(FormResources.PowerStatusScan), SvgImages.PowerGreenCheck);
            }

            return null;
        }

        /// <summary>
        /// Gets the user selected summary type from the operation object.
        /// </summary>
        /// <returns></returns>
        private SummaryType GetCurrentOperationType()
        {
            // Maps tabs to summary types in the same order as GetCurrentOperation. ValidName and
            // SavePatchSpecificOptionsAsync use this mapping instead of inspecting the selected
            // item.
            if (Canceled)
            {
                Trace.Out().Warning("canceled");

                return SummaryType.Undefined;
            }

            XtraTabPage tab = navOperations.SelectedTabPage;

            if (tab == tpAsset)
            {
                return SummaryType.Asset;
            }

            if (tab == tpCalmeRios)
            {
                return SummaryType.CalmeRio;
            }

            if (tab == tpPatch)
            {
                return SummaryType.Patch;
            }

            if (tab == tpPowerState)
            {
                return SummaryType.StateChange;
            }

            // ST-363773
            if (tab == tpPowerStatus)
            {
                return SummaryType.PowerStatus;
            }

            return SummaryType.Undefined;
        }

        /// <summary>
        /// Returns the schedule picker associated with the selected operation.
        /// </summary>
        /// <returns></returns>
        private SchedulePicker GetCurrentSchedulePicker()
        {
            // Unlike the two methods above, this does not check Canceled. The patch page's picker
            // lives inside the patch configuration control. Null means no known tab is selected,
            // and each caller deals with null rather than throwing.
            XtraTabPage tab = navOperations.SelectedTabPage;

            if (tab == tpAsset)
            {
                return uxAssetSchedule;
            }

            if (tab == tpCalmeRios)
            {
                return uxScriptSchedule;
            }

            if (tab == tpPatch)
            {
                return uxPatchConfiguration.GetSchedulePicker();
            }

            if (tab == tpPowerState)
            {
                return uxPowerStateSchedule;
            }

            // ST-363773
            if (tab == tpPowerStatus)
            {
                return uxPowerStatusSchedule;
            }

            return null;
        }

        /// <summary>
        /// Determines how many machine resources will be targeted by the selected operation.
        /// <para>
        /// For example, targeting a VM instead of a Host, the machine resource would be two rather than one.
        /// </para>
        /// </summary>
        /// <returns></returns>
        private int GetSelectedMachineTargetCount()
        {
            // Counts targets as the machine selector reports them, which can differ from the
            // number of selected rows.
            return uxMachines.SelectedMachineTargetCount;
        }

        private static bool IsPowerState(SummaryItem selectedOperation)
        {
            return selectedOperation.Data.SummaryType == SummaryType.StateChange;
        }

        private static bool IsScan(SummaryItem selectedOperation)
        {
            // Power status counts as a scan here, so in UxPowerTemplateOperationChanged it gets
            // the scan-now label unless an earlier rule overrides it.
            SummaryType summaryType = selectedOperation.Data.SummaryType;

            return summaryType == SummaryType.Asset
                   || summaryType == SummaryType.Patch
                   || summaryType == SummaryType.PowerStatus;
        }

        private bool IsValidRecurringTime()
        {
            SchedulePicker schedulePicker = GetCurrentSchedulePicker();

            if (schedulePicker == null)
            {
                Trace.Out().Warning("No schedule selector in context.");

                return false;
            }

            return schedulePicker.IsValidRecurringTime();
        }

        private async Task<bool> IsValidRunOnceTimeAsync()
        {
            SchedulePicker schedulePicker = GetCurrentSchedulePicker();
            // A missing picker and a picker without a complete date both give a null time and
            // therefore the same error message.
            DateTime? scheduledTime = schedulePicker?.BuildRunOnceDateTime();

            if (!scheduledTime.HasValue)
            {
                STMessageBox.ShowError(this, FormResources.ScheduledOperationNeedsDateTime, FormResources.Schedule);
                return false;
            }

            // Rejects times that IsTooSoonForConsoleTask judges too close to now, with an error
            // box.
            if (ViewExtensions.IsTooSoonForConsoleTask(scheduledTime))
            {
                STMessageBox.ShowError(this, FormResources.ScheduledOperationWithinFiveMinutes, FormResources.Schedule);
                return false;
            }

            // Only a power-reboot item asks the user to confirm the future time; any other item,
            // or no item at all, is accepted. For a reboot the result is whatever the prompt
            // returns, so declining stops the click handler.
            var summaryItem = (await BuildSelectedActionAsync().ConfigureAwait(true))?.Data;

            return !(summaryItem is PowerRebootOptionsPart)
                   || UserPrompt.FutureOperationWarning(this, null, scheduledTime.Value, FormResources.PowerStateTemplate, FormResources.PowerStateAction);
        }

        private static bool IsWakeOnLan(SummaryItem selectedOperation)
        {
            return selectedOperation.Data.SummaryType == SummaryType.WakeOnLan;
        }

        private void OnDoOperation(object sender, EventArgs e)
        {
            DoOperation?.Invoke(sender, e);
        }

        private async Task PopulateOperationPickersAsync(CancellationToken cancellationToken)
        {
            foreach (var op in SelectOperationPickers())
            {
                // Passes false and the token through to each combo. The combos are refreshed one
                // after another, not in parallel.
                await op.PopulateOperationsAsync(_operation, false, cancellationToken).ConfigureAwait(true);
            }
        }

        private void PopulateScheduling(DateTime now, bool allowImmediate)
        {
            // Resets every picker, including those on hidden tabs, to the same starting point:
            // plus-X offsets on, Run when immediate runs are allowed and Date otherwise, times
            // relative to now, and scheduling gated by the scan permission.
            foreach (var schedule in SelectSchedulePickers())
            {
                schedule.AllowPlusX = true;
                schedule.SetScheduleType(allowImmediate ? ScheduleType.Run : ScheduleType.Date);
                schedule.PopulateScheduling(now);
                schedule.AllowScheduling(allowImmediate, ClientPermissions.CanScan);
            }
        }

        private void RestrictViewByLicenseAndRole()
        {
            // Adds or removes the CalmeRio and power-state pages depending on what the user may
            // see. Inserting at index 2 puts the power-state page third, after the patch and asset
            // pages when both are present.
            try
            {
                navOperations.BeginUpdate();

                if (PermittedViews.IsCalmeRiosTemplatesSectionVisible)
                {
                    navOperations.AddPage(tpCalmeRios);
                }
                else
                {
                    navOperations.RemovePage(tpCalmeRios);
                }

                if (PermittedViews.IsPowerStateTemplatesSectionVisible)
                {
                    // Current position of tpPowerState is 1. In 2.0 it was shown after tpPatch.
                    // Consistant ordering of these pages is helpful to losts of testers, who have trouble finding recent changes in the UI. ST-400668
                    navOperations.InsertPage(2, tpPowerState);
                }
                else
                {
                    navOperations.RemovePage(tpPowerState);
                }

                // Only hides the header when one page is left; unlike
                // RestrictInterfaceToSpecificOperation, it never turns the header back on.
                if (navOperations.TabPages.Count == 1)
                {
                    navOperations.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
                }
            }
            finally
            {
                navOperations.EndUpdate();
            }
        }

        /// <summary>
        /// Construct a name for the operation and selects the operation object.
        /// </summary>
        /// <param name="agentlessOperation"></param>
        /// <returns></returns>
        private async Task SaveOperationSettingsAsync(AgentlessOperation agentlessOperation)
        {
            // When machines may change, the target list is cleared and refilled from the selector,
            // so machines the user deselected drop out. This happens before the name is built,
            // because an empty name falls back to a description of those targets. The action is
            // copied only when one is selected and is stored as IScannerInput, which becomes null
            // if the item's data is not of that type.
            if (agentlessOperation.AllowMachineChanges)
            {
                agentlessOperation.TargetMachines.Clear();

                uxMachines.UpdateMachines(agentlessOperation);
            }

            string name = txtName.Text.Trim().Chop(100);

            if (string.IsNullOrEmpty(name))
            {
                // For example, an empty or all-space name box leads here, and the target-machine
                // summary, passed through Chop(100), becomes the name.
                name = (await TargetMachinesDescriptionBuilder.BuildStringSummaryAsync(agentlessOperation.TargetMachines).ConfigureAwait(true)).Chop(100);
            }

            agentlessOperation.Name = name;

            SummaryItem selectedAction = await BuildSelectedActionAsync().ConfigureAwait(true);

            if (selectedAction != null)
            {
                agentlessOperation.Operation = selectedAction.Data as IScannerInput;
            }
        }

        /// <summary>
        /// Gets the operation controls.
        /// </summary>
        /// <returns></returns>
        private STOperationComboBox[] SelectOperationPickers()
        {
            // The patch combo comes from inside the patch configuration control. These four combos
            // are the ones that OnLoadAsync, SetInitialStateAsync and
            // PopulateOperationPickersAsync loop over.
            return [
                uxPatchConfiguration.GetOperationPicker(),
                uxAssetTemplate,
                uxPowerTemplate,
                uxScriptOrTemplate
                ];
        }

        /// <summary>
        /// Gets the schedule controls.
        /// </summary>
        /// <returns></returns>
        private SchedulePicker[] SelectSchedulePickers()
        {
            // Five pickers in all: the power-status page has a schedule but no combo, so this list
            // has one more entry than SelectOperationPickers.
            return [
                uxPatchConfiguration.GetSchedulePicker(),
                uxAssetSchedule,
                uxPowerStateSchedule,
                uxPowerStatusSchedule,
                uxScriptSchedule
                ];
        }



        /// <summary>
        /// Sets the name of the operation.
        /// </summary>
        /// <param name="name"></param>
        private void SetOperationName(string name)
        {
            // A zero-length selection at position 0 leaves the caret at the start, so the loaded
            // name is not highlighted.
            txtName.Text = name;
            txtName.SelectionStart = 0;
            txtName.SelectionLength = 0;
        }

        private Task SetPatchDeploymentValuesAsync(PatchScan operation)
        {
            // If the operation is null (not a PatchScan) or has no deployment setting, the patch
            // pane gets nulls and template id -1. Otherwise it gets the saved stage, execution and
            // template values. Either way it also gets the current deployment options.
            StageSpecification stageSpecification = null;
            ExecutionSpecification executionSpecification = null;
            int deploymentTemplateId = -1;

            if (operation?.DeploymentSetting != null)
            {
                stageSpecification = operation.DeploymentSetting.StageSpecification;
                executionSpecification = operation.DeploymentSetting.ExecutionSpecification;
                deploymentTemplateId = operation.DeploymentSetting.DeploymentTemplateId;
            }

            return uxPatchConfiguration.LoadStageAndExecuteSettingsAsync(_deploymentOptions, deploymentTemplateId, stageSpecification, executionSpecification, CancellationToken.None);
        }

        /// <summary>
        /// Sets which day of the week and time a recurring scan will run. Dynamically adds the upper part of the range to be selected. 
        /// </summary>
        /// <param name="allowRunNow">Specifies whether the user can select the Run immediately option. If false, the console needs to schedule the operation for a future date.</param>
        private void SetSchedulingDefaults(bool allowRunNow)
        {
            // After cancel, no picker is touched.
            if (Canceled)
            {
                return;
            }

            // All pickers and the patch defaults share one timestamp, so they start from the same
            // time.
            DateTime now = DateTime.Now;

            PopulateScheduling(now, allowRunNow);

            // Only an existing operation gets its own schedule. With no ScheduleConsole, the
            // current picker is set to Run and the patch pane resets its own defaults; otherwise
            // the saved scheduled-task data is loaded into the current picker.
            if (_operation != null) // Edit
            {
                SchedulePicker schedule = GetCurrentSchedulePicker();

                if (schedule == null)
                {
                    Trace.Out().Warning("No schedule selector in context. Not setting operation defaults.");

                    return;
                }

                if (_operation.ScheduleConsole == null)
                {
                    schedule.SetScheduleType(ScheduleType.Run);
                    uxPatchConfiguration.SetSchedulingDefaults(now);
                }
                else
                {
                    schedule.SetSchedule(_operation.ScheduleConsole.ScheduledTaskDto);
                }

                // Plus-X offsets are turned off on the current picker for power-state tasks, as
                // OnLoadAsync does for the power-state picker.
                schedule.AllowPlusX = !(_operation is PowerStateTask);
            }
        }

        private void TxtNameTextChanged(object sender, EventArgs e)
        {
            ep.SetError(txtName, string.Empty); // the little red x
            ep.ClearErrors(); // the red border
        }

        private void UxAssetScheduleRunOptionChanged(object sender, EventArgs e)
        {
            // Passes the picker's chosen type back to its SetScheduleType, then labels the button
            // with the scan-now or schedule text.
            uxAssetSchedule.SetScheduleType(uxAssetSchedule.SelectCurrentScheduleType());
            btnAssetScan.Text = uxAssetSchedule.IsRunNow ? HotKeys.ScanNowButtonText : HotKeys.ScheduleButtonText;
        }

        private void UxMachinesSelectedItemsCountChanged(object sender, GenericEventArgs<int> e)
        {
            // Buttons are enabled only when at least one item is selected; a count of 0 disables
            // all four buttons and the patch button. A partial CalmeRio operation also needs valid
            // script settings.
            bool usePartial = e.Item > 0;
            foreach(var button in new[] { btnAssetScan, btnPowerStateOperation, btnPowerStatusScan, btnScriptsRun })
                button.Enabled = usePartial;

            uxPatchConfiguration.SetOperationButtonEnabled(usePartial);

            if (uxScriptOrTemplate.IsPartialOperation && btnScriptsRun.Enabled)
            {
                btnScriptsRun.Enabled = uxScriptSettings.IsValid;
            }
        }

        // Btnpatch
        private void UxPatchConfigurationDoOperation(object sender, EventArgs e)
        {
            // The patch pane raises its own DoOperation. No date check runs here, and ValidName
            // passes whenever the patch tab is selected, because it checks names only on the
            // CalmeRio tab.
            if (uxPatchConfiguration.SelectCurrentScheduleType() == ScheduleType.Run || ValidName())
            {
                OnDoOperation(sender, e);
            }
        }

        private void UxPowerStateScheduleRunOptionChanged(object sender, EventArgs e)
        {
            uxPowerStateSchedule.SetScheduleType(uxPowerStateSchedule.SelectCurrentScheduleType());
            btnPowerStateOperation.Text = uxPowerStateSchedule.IsRunNow ? HotKeys.Run : HotKeys.ScheduleButtonText;
            // This uses the target count, which may differ from the selected-item count that
            // UxMachinesSelectedItemsCountChanged uses.
            btnPowerStateOperation.Enabled = GetSelectedMachineTargetCount() > 0;
        }

        private void UxPowerStatusScheduleRunOptionChanged(object sender, EventArgs e)
        {
            uxPowerStatusSchedule.SetScheduleType(uxPowerStatusSchedule.SelectCurrentScheduleType());
            btnPowerStatusScan.Text = uxPowerStatusSchedule.IsRunNow ? HotKeys.ScanNowButtonText : HotKeys.ScheduleButtonText;
            btnPowerStatusScan.Enabled = GetSelectedMachineTargetCount() > 0;
        }

        private void UxPowerTemplateOperationChanged(object sender, GenericEventArgs<SummaryItem> e)
        {
            // Label priority: wake-on-LAN gives Send, then power state gives Run, then a scan type
            // gives the scan-now text, and anything else gives Send. For example, a StateChange
            // item shows Run when Run now is selected and the schedule text otherwise.
            SummaryItem selectedOperation = e.Item;
            bool isPowerState = IsPowerState(selectedOperation);
            bool isWakeOnLan = IsWakeOnLan(selectedOperation);
            string tag = IsScan(selectedOperation) ? HotKeys.ScanNowButtonText : HotKeys.Send;
            tag = isPowerState? HotKeys.Run: tag;
            tag = isWakeOnLan ? HotKeys.Send : tag;

            btnPowerStateOperation.Text = uxPowerStateSchedule.IsRunNow ? tag : HotKeys.ScheduleButtonText;
            btnPowerStateOperation.Enabled = GetSelectedMachineTargetCount() > 0;
        }

        private async void UxScriptOrTemplateOperationChanged(object sender, GenericEventArgs<SummaryItem> e)
        {
            // The editor is reloaded before the validity check, so IsValid reflects the newly
            // chosen script or template.
            await DoUglyScriptHackStuffAsync(e.Item).ConfigureAwait(true);
            if (uxScriptOrTemplate.IsPartialOperation && btnScriptsRun.Enabled)
            {
                btnScriptsRun.Enabled = uxScriptSettings.IsValid;
            }
        }

        private void UxScriptScheduleRunOptionChanged(object sender, EventArgs e)
        {
            uxScriptSchedule.SetScheduleType(uxScriptSchedule.SelectCurrentScheduleType());
            btnScriptsRun.Text = uxScriptSchedule.IsRunNow ? HotKeys.Run : HotKeys.ScheduleButtonText;
            // The script button needs valid settings as well as targets.
            btnScriptsRun.Enabled = uxScriptSettings.IsValid && GetSelectedMachineTargetCount() > 0;
        }

        private void UxScriptSettingsChangeMade(object sender, EventArgs e)
        {
            // Runs on every change the settings editor reports, so the button's label and enabled
            // state follow the editor's validity.
            btnScriptsRun.Text = uxScriptSchedule.IsRunNow ? HotKeys.Run : HotKeys.ScheduleButtonText;
            btnScriptsRun.Enabled = uxScriptSettings.IsValid && GetSelectedMachineTargetCount() > 0;
            if (uxScriptOrTemplate.IsPartialOperation && btnScriptsRun.Enabled)
            {
                btnScriptsRun.Enabled = uxScriptSettings.IsValid;
            }
        }

        private bool ValidName()
        {
            // Only the CalmeRio tab validates the name. The helper gets the error provider, the
            // text box and the CalmeRios output directory; TxtNameTextChanged clears any error it
            // shows.
            return GetCurrentOperationType() != SummaryType.CalmeRio ||
                   ViewExtensions.ValidateOperationName(txtName.Text.Trim(), ep, txtName, STEnvironment.CalmeRiosOutputDirectory);
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            // Unsubscribes and marks the control canceled before disposing its children.
            // Afterwards GetCurrentOperation, GetCurrentOperationType and SetSchedulingDefaults
            // return early.
            StopListening();

            SetCanceled();

            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the name box and machine selector in a left group, and the operation
        /// tab control on the right. Pages are added in the order patch, asset, power state, power
        /// status, CalmeRio, with patch selected first. The name box is limited to 100 characters,
        /// matching the Chop(100) in SaveOperationSettingsAsync, and each page's run button is
        /// wired to its click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RunOperationSelector));
            this.uxMachines = new MachineSelector();
            this.pnlOperations = new MELRERO.UI.UserControls.STLayoutControl();
            this.txtName = new MELRERO.UI.UserControls.STTextBox();
            this.navOperations = new MELRERO.UI.UserControls.STTabControl();
            this.tpPatch = new DevExpress.XtraTab.XtraTabPage();
            this.uxPatchConfiguration = new PatchWorkflowConfiguration();
            this.tpAsset = new DevExpress.XtraTab.XtraTabPage();
            this.pnlAsset = new MELRERO.UI.UserControls.STLayoutControl();
            this.btnAssetScan = new MELRERO.UI.UserControls.STSimpleButton();
            this.uxAssetTemplate = new AssetOperationComboBox();
            this.uxAssetSchedule = new SchedulePicker();
            this.grpAsset = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcAssetTemplate = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcAssetSchedule = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnAssetScan = new DevExpress.XtraLayout.LayoutControlItem();
            this.tpPowerState = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPowerState = new MELRERO.UI.UserControls.STLayoutControl();
            this.btnPowerStateOperation = new MELRERO.UI.UserControls.STSimpleButton();
            this.uxPowerStateSchedule = new SchedulePicker();
            this.uxPowerTemplate = new PowerStateOperationComboBox();
            this.grpPowerState = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcPowerTemplate = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcPowerSchedule = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnPowerStateOperation = new DevExpress.XtraLayout.LayoutControlItem();
            this.tpPowerStatus = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPowerStatus = new MELRERO.UI.UserControls.STLayoutControl();
            this.uxPowerStatusSchedule = new SchedulePicker();
            this.btnPowerStatusScan = new MELRERO.UI.UserControls.STSimpleButton();
            this.grpPowerStatus = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcBtnPowerStatusScan = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcPowerStatusSchedule = new DevExpress.XtraLayout.LayoutControlItem();
            this.tpCalmeRios = new DevExpress.XtraTab.XtraTabPage();
            this.pnlScripts = new MELRERO.UI.UserControls.STLayoutControl();
            this.btnScriptsRun = new MELRERO.UI.UserControls.STSimpleButton();
            this.uxScriptSchedule = new SchedulePicker();
            this.uxScriptOrTemplate = new ScriptOperationComboBox();
            this.uxScriptSettings = new ScriptSettingsEditor();
            this.grpScript = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.grpScriptSchedule = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcScriptSchedule = new DevExpress.XtraLayout.LayoutControlItem();
            this.grpScriptSettings = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcScriptSettings = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcScriptOrTemplate = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnScriptsRun = new DevExpress.XtraLayout.LayoutControlItem();
            this.operationRoot = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.grpLeft = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcMachines = new DevExpress.XtraLayout.LayoutControlItem();
            this.grpRight = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcOperations = new DevExpress.XtraLayout.LayoutControlItem();
            this.ep = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pnlOperations)).BeginInit();
            this.pnlOperations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navOperations)).BeginInit();
            this.navOperations.SuspendLayout();
            this.tpPatch.SuspendLayout();
            this.tpAsset.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAsset)).BeginInit();
            this.pnlAsset.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxAssetTemplate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpAsset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcAssetTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcAssetSchedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnAssetScan)).BeginInit();
            this.tpPowerState.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPowerState)).BeginInit();
            this.pnlPowerState.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxPowerTemplate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPowerState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPowerTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPowerSchedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnPowerStateOperation)).BeginInit();
            this.tpPowerStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPowerStatus)).BeginInit();
            this.pnlPowerStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpPowerStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnPowerStatusScan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPowerStatusSchedule)).BeginInit();
            this.tpCalmeRios.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlScripts)).BeginInit();
            this.pnlScripts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxScriptOrTemplate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpScript)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpScriptSchedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcScriptSchedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpScriptSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcScriptSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcScriptOrTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnScriptsRun)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.operationRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMachines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOperations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep)).BeginInit();
            this.SuspendLayout();
            // 
            // uxMachines
            // 
            resources.ApplyResources(this.uxMachines, "uxMachines");
            this.uxMachines.Name = "uxMachines";
            // 
            // pnlOperations
            // 
            this.pnlOperations.AllowCustomization = false;
            this.pnlOperations.Controls.Add(this.txtName);
            this.pnlOperations.Controls.Add(this.uxMachines);
            this.pnlOperations.Controls.Add(this.navOperations);
            resources.ApplyResources(this.pnlOperations, "pnlOperations");
            this.pnlOperations.Name = "pnlOperations";
            this.pnlOperations.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1814, 321, 493, 501);
            this.pnlOperations.Root = this.operationRoot;
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.MaxLength = 100;
            this.txtName.Name = "txtName";
            this.txtName.Properties.MaxLength = 100;
            this.txtName.StyleController = this.pnlOperations;
            this.txtName.UseSystemPasswordChar = false;
            // 
            // navOperations
            // 
            resources.ApplyResources(this.navOperations, "navOperations");
            this.navOperations.Name = "navOperations";
            this.navOperations.SelectedTabPage = this.tpPatch;
            this.navOperations.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpPatch,
            this.tpAsset,
            this.tpPowerState,
            this.tpPowerStatus,
            this.tpCalmeRios});
            // 
            // tpPatch
            // 
            this.tpPatch.Controls.Add(this.uxPatchConfiguration);
            this.tpPatch.Name = "tpPatch";
            resources.ApplyResources(this.tpPatch, "tpPatch");
            // 
            // uxPatchConfiguration
            // 
            resources.ApplyResources(this.uxPatchConfiguration, "uxPatchConfiguration");
            this.uxPatchConfiguration.Name = "uxPatchConfiguration";
            // 
            // tpAsset
            // 
            this.tpAsset.Controls.Add(this.pnlAsset);
            this.tpAsset.Name = "tpAsset";
            resources.ApplyResources(this.tpAsset, "tpAsset");
            // 
            // pnlAsset
            // 
            this.pnlAsset.AllowCustomization = false;
            this.pnlAsset.Controls.Add(this.btnAssetScan);
            this.pnlAsset.Controls.Add(this.uxAssetTemplate);
            this.pnlAsset.Controls.Add(this.uxAssetSchedule);
            resources.ApplyResources(this.pnlAsset, "pnlAsset");
            this.pnlAsset.Name = "pnlAsset";
            this.pnlAsset.Root = this.grpAsset;
            // 
            // btnAssetScan
            // 
            resources.ApplyResources(this.btnAssetScan, "btnAssetScan");
            this.btnAssetScan.AutoWidthInLayoutControl = true;
            this.btnAssetScan.Name = "btnAssetScan";
            this.btnAssetScan.StyleController = this.pnlAsset;
            this.btnAssetScan.Click += new System.EventHandler(this.BtnAssetScanClick);
            // 
            // uxAssetTemplate
            // 
            resources.ApplyResources(this.uxAssetTemplate, "uxAssetTemplate");
            this.uxAssetTemplate.Name = "uxAssetTemplate";
            this.uxAssetTemplate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.uxAssetTemplate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("uxAssetTemplate.Properties.Buttons"))))});
            this.uxAssetTemplate.Properties.PopupSizeable = true;
            this.uxAssetTemplate.StyleController = this.pnlAsset;
            // 
            // uxAssetSchedule
            // 
            this.uxAssetSchedule.AllowPlusX = true;
            resources.ApplyResources(this.uxAssetSchedule, "uxAssetSchedule");
            this.uxAssetSchedule.Name = "uxAssetSchedule";
            // 
            // grpAsset
            // 
            resources.ApplyResources(this.grpAsset, "grpAsset");
            this.grpAsset.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.grpAsset.GroupBordersVisible = false;
            this.grpAsset.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcAssetTemplate,
            this.lcAssetSchedule,
            this.lcBtnAssetScan});
            this.grpAsset.Name = "grpAsset";
            this.grpAsset.Size = new System.Drawing.Size(691, 659);
            this.grpAsset.TextVisible = false;
            // 
            // lcAssetTemplate
            // 
            this.lcAssetTemplate.Control = this.uxAssetTemplate;
            this.lcAssetTemplate.Location = new System.Drawing.Point(0, 0);
            this.lcAssetTemplate.Name = "lcAssetTemplate";
            this.lcAssetTemplate.Size = new System.Drawing.Size(304, 40);
            resources.ApplyResources(this.lcAssetTemplate, "lcAssetTemplate");
            this.lcAssetTemplate.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcAssetTemplate.TextSize = new System.Drawing.Size(122, 13);
            // 
            // lcAssetSchedule
            // 
            this.lcAssetSchedule.Control = this.uxAssetSchedule;
            this.lcAssetSchedule.Location = new System.Drawing.Point(0, 40);
            this.lcAssetSchedule.Name = "lcAssetSchedule";
            this.lcAssetSchedule.Size = new System.Drawing.Size(671, 599);
            resources.ApplyResources(this.lcAssetSchedule, "lcAssetSchedule");
            this.lcAssetSchedule.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcAssetSchedule.TextSize = new System.Drawing.Size(122, 13);
            // 
            // lcBtnAssetScan
            // 
            this.lcBtnAssetScan.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lcBtnAssetScan.Control = this.btnAssetScan;
            resources.ApplyResources(this.lcBtnAssetScan, "lcBtnAssetScan");
            this.lcBtnAssetScan.Location = new System.Drawing.Point(304, 0);
            this.lcBtnAssetScan.Name = "lcBtnAssetScan";
            this.lcBtnAssetScan.Size = new System.Drawing.Size(367, 40);
            this.lcBtnAssetScan.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnAssetScan.TextVisible = false;
            // 
            // tpPowerState
            // 
            this.tpPowerState.Controls.Add(this.pnlPowerState);
            this.tpPowerState.Name = "tpPowerState";
            resources.ApplyResources(this.tpPowerState, "tpPowerState");
            // 
            // pnlPowerState
            // 
            this.pnlPowerState.AllowCustomization = false;
            this.pnlPowerState.Controls.Add(this.btnPowerStateOperation);
            this.pnlPowerState.Controls.Add(this.uxPowerStateSchedule);
            this.pnlPowerState.Controls.Add(this.uxPowerTemplate);
            resources.ApplyResources(this.pnlPowerState, "pnlPowerState");
            this.pnlPowerState.Name = "pnlPowerState";
            this.pnlPowerState.Root = this.grpPowerState;
            // 
            // btnPowerStateOperation
            // 
            resources.ApplyResources(this.btnPowerStateOperation, "btnPowerStateOperation");
            this.btnPowerStateOperation.AutoWidthInLayoutControl = true;
            this.btnPowerStateOperation.Name = "btnPowerStateOperation";
            this.btnPowerStateOperation.StyleController = this.pnlPowerState;
            this.btnPowerStateOperation.Click += new System.EventHandler(this.BtnPowerStateOperationClick);
            // 
            // uxPowerStateSchedule
            // 
            this.uxPowerStateSchedule.AllowPlusX = true;
            resources.ApplyResources(this.uxPowerStateSchedule, "uxPowerStateSchedule");
            this.uxPowerStateSchedule.Name = "uxPowerStateSchedule";
            // 
            // uxPowerTemplate
            // 
            resources.ApplyResources(this.uxPowerTemplate, "uxPowerTemplate");
            this.uxPowerTemplate.Name = "uxPowerTemplate";
            this.uxPowerTemplate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.uxPowerTemplate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("uxPowerTemplate.Properties.Buttons"))))});
            this.uxPowerTemplate.Properties.PopupSizeable = true;
            this.uxPowerTemplate.StyleController = this.pnlPowerState;
            // 
            // grpPowerState
            // 
            resources.ApplyResources(this.grpPowerState, "grpPowerState");
            this.grpPowerState.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.grpPowerState.GroupBordersVisible = false;
            this.grpPowerState.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcPowerTemplate,
            this.lcPowerSchedule,
            this.lcBtnPowerStateOperation});
            this.grpPowerState.Name = "grpPowerState";
            this.grpPowerState.Size = new System.Drawing.Size(691, 659);
            this.grpPowerState.TextVisible = false;
            // 
            // lcPowerTemplate
            // 
            this.lcPowerTemplate.Control = this.uxPowerTemplate;
            this.lcPowerTemplate.Location = new System.Drawing.Point(0, 0);
            this.lcPowerTemplate.Name = "lcPowerTemplate";
            this.lcPowerTemplate.Size = new System.Drawing.Size(304, 40);
            resources.ApplyResources(this.lcPowerTemplate, "lcPowerTemplate");
            this.lcPowerTemplate.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcPowerTemplate.TextSize = new System.Drawing.Size(124, 13);
            // 
            // lcPowerSchedule
            // 
            this.lcPowerSchedule.Control = this.uxPowerStateSchedule;
            this.lcPowerSchedule.Location = new System.Drawing.Point(0, 40);
            this.lcPowerSchedule.Name = "lcPowerSchedule";
            this.lcPowerSchedule.Size = new System.Drawing.Size(671, 599);
            resources.ApplyResources(this.lcPowerSchedule, "lcPowerSchedule");
            this.lcPowerSchedule.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcPowerSchedule.TextSize = new System.Drawing.Size(124, 13);
            // 
            // lcBtnPowerStateOperation
            // 
            this.lcBtnPowerStateOperation.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lcBtnPowerStateOperation.Control = this.btnPowerStateOperation;
            resources.ApplyResources(this.lcBtnPowerStateOperation, "lcBtnPowerStateOperation");
            this.lcBtnPowerStateOperation.Location = new System.Drawing.Point(304, 0);
            this.lcBtnPowerStateOperation.Name = "lcBtnPowerStateOperation";
            this.lcBtnPowerStateOperation.Size = new System.Drawing.Size(367, 40);
            this.lcBtnPowerStateOperation.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnPowerStateOperation.TextVisible = false;
            // 
            // tpPowerStatus
            // 
            this.tpPowerStatus.Controls.Add(this.pnlPowerStatus);
            this.tpPowerStatus.Name = "tpPowerStatus";
            resources.ApplyResources(this.tpPowerStatus, "tpPowerStatus");
            // 
            // pnlPowerStatus
            // 
            this.pnlPowerStatus.AllowCustomization = false;
            this.pnlPowerStatus.Controls.Add(this.uxPowerStatusSchedule);
            this.pnlPowerStatus.Controls.Add(this.btnPowerStatusScan);
            resources.ApplyResources(this.pnlPowerStatus, "pnlPowerStatus");
            this.pnlPowerStatus.Name = "pnlPowerStatus";
            this.pnlPowerStatus.Root = this.grpPowerStatus;
            // 
            // uxPowerStatusSchedule
            // 
            this.uxPowerStatusSchedule.AllowPlusX = true;
            resources.ApplyResources(this.uxPowerStatusSchedule, "uxPowerStatusSchedule");
            this.uxPowerStatusSchedule.Name = "uxPowerStatusSchedule";
            // 
            // btnPowerStatusScan
            // 
            this.btnPowerStatusScan.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnPowerStatusScan, "btnPowerStatusScan");
            this.btnPowerStatusScan.Name = "btnPowerStatusScan";
            this.btnPowerStatusScan.StyleController = this.pnlPowerStatus;
            this.btnPowerStatusScan.Click += new System.EventHandler(this.BtnPowerStatusScanClick);
            // 
            // grpPowerStatus
            // 
            resources.ApplyResources(this.grpPowerStatus, "grpPowerStatus");
            this.grpPowerStatus.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.grpPowerStatus.GroupBordersVisible = false;
            this.grpPowerStatus.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcBtnPowerStatusScan,
            this.lcPowerStatusSchedule});
            this.grpPowerStatus.Name = "grpPowerStatus";
            this.grpPowerStatus.Size = new System.Drawing.Size(691, 659);
            this.grpPowerStatus.TextVisible = false;
            // 
            // lcBtnPowerStatusScan
            // 
            this.lcBtnPowerStatusScan.Control = this.btnPowerStatusScan;
            this.lcBtnPowerStatusScan.Location = new System.Drawing.Point(0, 0);
            this.lcBtnPowerStatusScan.Name = "lcBtnPowerStatusScan";
            this.lcBtnPowerStatusScan.Size = new System.Drawing.Size(671, 27);
            this.lcBtnPowerStatusScan.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnPowerStatusScan.TextVisible = false;
            // 
            // lcPowerStatusSchedule
            // 
            this.lcPowerStatusSchedule.Control = this.uxPowerStatusSchedule;
            this.lcPowerStatusSchedule.Location = new System.Drawing.Point(0, 27);
            this.lcPowerStatusSchedule.Name = "lcPowerStatusSchedule";
            this.lcPowerStatusSchedule.Size = new System.Drawing.Size(671, 612);
            resources.ApplyResources(this.lcPowerStatusSchedule, "lcPowerStatusSchedule");
            this.lcPowerStatusSchedule.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcPowerStatusSchedule.TextSize = new System.Drawing.Size(87, 13);
            // 
            // tpCalmeRios
            // 
            this.tpCalmeRios.Controls.Add(this.pnlScripts);
            this.tpCalmeRios.Name = "tpCalmeRios";
            resources.ApplyResources(this.tpCalmeRios, "tpCalmeRios");
            // 
            // pnlScripts
            // 
            this.pnlScripts.AllowCustomization = false;
            this.pnlScripts.Controls.Add(this.btnScriptsRun);
            this.pnlScripts.Controls.Add(this.uxScriptSchedule);
            this.pnlScripts.Controls.Add(this.uxScriptOrTemplate);
            this.pnlScripts.Controls.Add(this.uxScriptSettings);
            resources.ApplyResources(this.pnlScripts, "pnlScripts");
            this.pnlScripts.Name = "pnlScripts";
            this.pnlScripts.Root = this.grpScript;
            // 
            // btnScriptsRun
            // 
            resources.ApplyResources(this.btnScriptsRun, "btnScriptsRun");
            this.btnScriptsRun.AutoWidthInLayoutControl = true;
            this.btnScriptsRun.Name = "btnScriptsRun";
            this.btnScriptsRun.StyleController = this.pnlScripts;
            this.btnScriptsRun.Click += new System.EventHandler(this.BtnScriptsRunClick);
            // 
            // uxScriptSchedule
            // 
            this.uxScriptSchedule.AllowPlusX = true;
            this.uxScriptSchedule.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.uxScriptSchedule.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.uxScriptSchedule, "uxScriptSchedule");
            this.uxScriptSchedule.Name = "uxScriptSchedule";
            // 
            // uxScriptOrTemplate
            // 
            resources.ApplyResources(this.uxScriptOrTemplate, "uxScriptOrTemplate");
            this.uxScriptOrTemplate.Name = "uxScriptOrTemplate";
            this.uxScriptOrTemplate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.uxScriptOrTemplate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("uxScriptOrTemplate.Properties.Buttons"))))});
            this.uxScriptOrTemplate.Properties.PopupSizeable = true;
            this.uxScriptOrTemplate.StyleController = this.pnlScripts;
            // 
            // uxScriptSettings
            // 
            this.uxScriptSettings.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.uxScriptSettings.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.uxScriptSettings, "uxScriptSettings");
            this.uxScriptSettings.Name = "uxScriptSettings";
            // 
            // grpScript
            // 
            resources.ApplyResources(this.grpScript, "grpScript");
            this.grpScript.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.grpScript.GroupBordersVisible = false;
            this.grpScript.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.grpScriptSchedule,
            this.grpScriptSettings});
            this.grpScript.Name = "grpScript";
            this.grpScript.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.grpScript.Size = new System.Drawing.Size(691, 659);
            this.grpScript.TextVisible = false;
            // 
            // grpScriptSchedule
            // 
            resources.ApplyResources(this.grpScriptSchedule, "grpScriptSchedule");
            this.grpScriptSchedule.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcScriptSchedule});
            this.grpScriptSchedule.Location = new System.Drawing.Point(0, 288);
            this.grpScriptSchedule.Name = "grpScriptSchedule";
            this.grpScriptSchedule.Size = new System.Drawing.Size(691, 371);
            // 
            // lcScriptSchedule
            // 
            this.lcScriptSchedule.Control = this.uxScriptSchedule;
            this.lcScriptSchedule.Location = new System.Drawing.Point(0, 0);
            this.lcScriptSchedule.Name = "lcScriptSchedule";
            this.lcScriptSchedule.Size = new System.Drawing.Size(667, 325);
            resources.ApplyResources(this.lcScriptSchedule, "lcScriptSchedule");
            this.lcScriptSchedule.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcScriptSchedule.TextSize = new System.Drawing.Size(0, 0);
            this.lcScriptSchedule.TextVisible = false;
            // 
            // grpScriptSettings
            // 
            resources.ApplyResources(this.grpScriptSettings, "grpScriptSettings");
            this.grpScriptSettings.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcScriptSettings,
            this.lcScriptOrTemplate,
            this.lcBtnScriptsRun});
            this.grpScriptSettings.Location = new System.Drawing.Point(0, 0);
            this.grpScriptSettings.Name = "grpScriptSettings";
            this.grpScriptSettings.Size = new System.Drawing.Size(691, 288);
            // 
            // lcScriptSettings
            // 
            this.lcScriptSettings.Control = this.uxScriptSettings;
            this.lcScriptSettings.Location = new System.Drawing.Point(0, 40);
            this.lcScriptSettings.Name = "lcScriptSettings";
            this.lcScriptSettings.Size = new System.Drawing.Size(667, 202);
            this.lcScriptSettings.TextSize = new System.Drawing.Size(0, 0);
            this.lcScriptSettings.TextVisible = false;
            // 
            // lcScriptOrTemplate
            // 
            this.lcScriptOrTemplate.Control = this.uxScriptOrTemplate;
            this.lcScriptOrTemplate.Location = new System.Drawing.Point(0, 0);
            this.lcScriptOrTemplate.Name = "lcScriptOrTemplate";
            this.lcScriptOrTemplate.Size = new System.Drawing.Size(304, 40);
            resources.ApplyResources(this.lcScriptOrTemplate, "lcScriptOrTemplate");
            this.lcScriptOrTemplate.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcScriptOrTemplate.TextSize = new System.Drawing.Size(129, 13);
            // 
            // lcBtnScriptsRun
            // 
            this.lcBtnScriptsRun.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lcBtnScriptsRun.Control = this.btnScriptsRun;
            resources.ApplyResources(this.lcBtnScriptsRun, "lcBtnScriptsRun");
            this.lcBtnScriptsRun.Location = new System.Drawing.Point(304, 0);
            this.lcBtnScriptsRun.Name = "lcBtnScriptsRun";
            this.lcBtnScriptsRun.Size = new System.Drawing.Size(363, 40);
            this.lcBtnScriptsRun.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnScriptsRun.TextVisible = false;
            // 
            // operationRoot
            // 
            resources.ApplyResources(this.operationRoot, "operationRoot");
            this.operationRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.operationRoot.GroupBordersVisible = false;
            this.operationRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.grpLeft,
            this.grpRight});
            this.operationRoot.Name = "Root";
            this.operationRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.operationRoot.Size = new System.Drawing.Size(961, 688);
            this.operationRoot.TextVisible = false;
            // 
            // grpLeft
            // 
            resources.ApplyResources(this.grpLeft, "grpLeft");
            this.grpLeft.GroupBordersVisible = false;
            this.grpLeft.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcName,
            this.lcMachines});
            this.grpLeft.Location = new System.Drawing.Point(0, 0);
            this.grpLeft.Name = "grpLeft";
            this.grpLeft.Size = new System.Drawing.Size(264, 688);
            this.grpLeft.TextVisible = false;
            // 
            // lcName
            // 
            this.lcName.Control = this.txtName;
            this.lcName.Location = new System.Drawing.Point(0, 0);
            this.lcName.Name = "lcName";
            this.lcName.Size = new System.Drawing.Size(264, 40);
            resources.ApplyResources(this.lcName, "lcName");
            this.lcName.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcName.TextSize = new System.Drawing.Size(149, 13);
            // 
            // lcMachines
            // 
            this.lcMachines.Control = this.uxMachines;
            this.lcMachines.Location = new System.Drawing.Point(0, 40);
            this.lcMachines.Name = "lcMachines";
            this.lcMachines.Size = new System.Drawing.Size(264, 648);
            resources.ApplyResources(this.lcMachines, "lcMachines");
            this.lcMachines.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcMachines.TextSize = new System.Drawing.Size(149, 13);
            // 
            // grpRight
            // 
            resources.ApplyResources(this.grpRight, "grpRight");
            this.grpRight.GroupBordersVisible = false;
            this.grpRight.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcOperations});
            this.grpRight.Location = new System.Drawing.Point(264, 0);
            this.grpRight.Name = "grpRight";
            this.grpRight.Size = new System.Drawing.Size(697, 688);
            this.grpRight.TextVisible = false;
            // 
            // lcOperations
            // 
            this.lcOperations.Control = this.navOperations;
            this.lcOperations.Location = new System.Drawing.Point(0, 0);
            this.lcOperations.Name = "lcOperations";
            this.lcOperations.Size = new System.Drawing.Size(697, 688);
            resources.ApplyResources(this.lcOperations, "lcOperations");
            this.lcOperations.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcOperations.TextSize = new System.Drawing.Size(0, 0);
            this.lcOperations.TextVisible = false;
            // 
            // ep
            // 
            this.ep.ContainerControl = this;
            // 
            // RunOperationSelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlOperations);
            this.Name = "RunOperationSelector";
            ((System.ComponentModel.ISupportInitialize)(this.pnlOperations)).EndInit();
            this.pnlOperations.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navOperations)).EndInit();
            this.navOperations.ResumeLayout(false);
            this.tpPatch.ResumeLayout(false);
            this.tpAsset.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlAsset)).EndInit();
            this.pnlAsset.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uxAssetTemplate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpAsset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcAssetTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcAssetSchedule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnAssetScan)).EndInit();
            this.tpPowerState.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlPowerState)).EndInit();
            this.pnlPowerState.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uxPowerTemplate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPowerState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPowerTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPowerSchedule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnPowerStateOperation)).EndInit();
            this.tpPowerStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlPowerStatus)).EndInit();
            this.pnlPowerStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpPowerStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnPowerStatusScan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPowerStatusSchedule)).EndInit();
            this.tpCalmeRios.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlScripts)).EndInit();
            this.pnlScripts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uxScriptOrTemplate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpScript)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpScriptSchedule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcScriptSchedule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpScriptSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcScriptSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcScriptOrTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnScriptsRun)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.operationRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMachines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOperations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private PatchWorkflowConfiguration uxPatchConfiguration;
        private MELRERO.UI.UserControls.STTextBox txtName;
        /// <summary>
        /// Supplies the selected machines and target counts, and raises the selection-count event
        /// that enables the buttons.
        /// </summary>
        private MachineSelector uxMachines;
        private ScriptSettingsEditor uxScriptSettings;
        /// <summary>
        /// Error provider that the name-validation helper marks and TxtNameTextChanged clears.
        /// </summary>
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider ep;
        /// <summary>
        /// Its selected page decides which combo, schedule picker and summary type the query
        /// methods use.
        /// </summary>
        private MELRERO.UI.UserControls.STTabControl navOperations;
        private DevExpress.XtraTab.XtraTabPage tpPatch;
        private DevExpress.XtraTab.XtraTabPage tpAsset;
        private DevExpress.XtraTab.XtraTabPage tpPowerState;
        private DevExpress.XtraTab.XtraTabPage tpPowerStatus;
        private DevExpress.XtraTab.XtraTabPage tpCalmeRios;
        private MELRERO.UI.UserControls.STLayoutControl pnlScripts;
        private ScriptOperationComboBox uxScriptOrTemplate;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpScript;
        private DevExpress.XtraLayout.LayoutControlItem lcScriptOrTemplate;
        private SchedulePicker uxScriptSchedule;
        /// <summary>
        /// Layout item that DoUglyScriptHackStuffAsync hides for console-only scripts and
        /// templates.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem lcScriptSettings;
        private DevExpress.XtraLayout.LayoutControlItem lcScriptSchedule;
        private AssetOperationComboBox uxAssetTemplate;
        private SchedulePicker uxAssetSchedule;
        /// <summary>
        /// The power-status page holds only this picker and its button, with no operation combo.
        /// </summary>
        private SchedulePicker uxPowerStatusSchedule;
        private SchedulePicker uxPowerStateSchedule;
        private PowerStateOperationComboBox uxPowerTemplate;
        private MELRERO.UI.UserControls.STLayoutControl pnlAsset;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpAsset;
        private DevExpress.XtraLayout.LayoutControlItem lcAssetTemplate;
        private DevExpress.XtraLayout.LayoutControlItem lcAssetSchedule;
        private MELRERO.UI.UserControls.STLayoutControl pnlPowerState;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpPowerState;
        private DevExpress.XtraLayout.LayoutControlItem lcPowerTemplate;
        private DevExpress.XtraLayout.LayoutControlItem lcPowerSchedule;
        private MELRERO.UI.UserControls.STLayoutControl pnlOperations;
        private MELRERO.UI.UserControls.STLayoutControlGroup operationRoot;
        private DevExpress.XtraLayout.LayoutControlItem lcOperations;
        private MELRERO.UI.UserControls.STSimpleButton btnAssetScan;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnAssetScan;
        private MELRERO.UI.UserControls.STSimpleButton btnPowerStateOperation;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnPowerStateOperation;
        private MELRERO.UI.UserControls.STSimpleButton btnScriptsRun;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnScriptsRun;
        private DevExpress.XtraLayout.LayoutControlItem lcName;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpLeft;
        private DevExpress.XtraLayout.LayoutControlItem lcMachines;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpScriptSchedule;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpScriptSettings;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpRight;
        private MELRERO.UI.UserControls.STSimpleButton btnPowerStatusScan;
        private MELRERO.UI.UserControls.STLayoutControl pnlPowerStatus;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpPowerStatus;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnPowerStatusScan;
        private DevExpress.XtraLayout.LayoutControlItem lcPowerStatusSchedule;

        #endregion
    }
}
