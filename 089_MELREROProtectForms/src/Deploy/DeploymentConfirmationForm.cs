/*
 * Runs the confirmation dialog shown before a patch install or uninstall deployment. It previews
 * the target machines and the review grid, lets the user pick a deployment template and a
 * stage/execute schedule, and copies the chosen schedules and template id into the supplied
 * DeploymentSettings when Deploy is clicked. The constructor starts a download-estimate task
 * (install only) and a distribution-server lookup, so both run while the form loads.
 * OnShownInternalAsync awaits these results, and so does the template-change handler. The
 * patch-note fields are set by ConfigurePatchNotes and read by BuildNotesText and the
 * template-change handler, so they must be filled before the first template is shown.
 * RebootOptionsDescription is shared by the template, schedule and Edit paths, and rebuilds both
 * the reboot text and the Deploy caption.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using MELRERO.BusinessObjects;
using MELRERO.Branding;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.DistributionServers;
using MELRERO.Data.Protect.Policies;
using MELRERO.Deployment.Packaging;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.UserControls;
using IO = System.IO;

namespace MELRERO.Protect.Forms.Deploy
{
    internal sealed class DeploymentConfirmationForm :
        STForm
    {
        /// <summary>
        /// Started in the constructor. For uninstall it is an already-completed task holding null,
        /// so only the install path may await and use its result.
        /// </summary>
        private readonly Task<Download.PatchDownloadPresenter> _buildPresenterAsync;
        private readonly int _defaultTemplateId;
        private readonly DeploymentSettings _deploymentSettings;
        /// <summary>
        /// Started once in the constructor. Each template change awaits this same task, so the
        /// server lookup runs only once per form.
        /// </summary>
        private readonly Task<bool> _findDistributionServersAsync;
        /// <summary>
        /// True only for DeployMode.Install; every other mode is treated as uninstall for captions,
        /// reboot text and disk checks.
        /// </summary>
        private readonly bool _install;
        private readonly DeployActionState _state;

        /// <summary>
        /// Null when the condition does not apply, otherwise the warning text from
        /// ConfigurePatchNotes. A null field means no note.
        /// </summary>
        private string _nonAutomaticDownloadNote;
        private string _nonDeployablePatchNote;
        /// <summary>
        /// Second item of the preview summary. It stays null until OnShownInternalAsync receives
        /// the summary, and SaveDeployment writes it to a log file under verbose tracing.
        /// </summary>
        private string _serializedSummary;

        private STSimpleButton btnEdit;
        private STSimpleButton btnNew;
        private STLabel txtDeployTo;
        private STSimpleButton btnCancel;
        private STSimpleButton btnDeploy;
        private STLabel txtRebootHow;
        private STComboBox cmbDeployTemplates;
        private STLayoutControl pnlDeploymentConfiguration;
        private STLayoutControlGroup root;
        private LayoutControlItem lcTxtDeployTo;
        private LayoutControlItem lcCmbDeployTemplates;
        private LayoutControlItem lcBtnNew;
        private LayoutControlItem lcBtnEdit;
        private LayoutControlItem lcTxtRebootHow;
        private LayoutControlItem lcBtnCancel;
        private LayoutControlItem lcBtnDeploy;
        private EmptySpaceItem emptySpaceItem1;
        private STLayoutControlGroup grpSchedule;
        private StageAndExecuteSchedule uxSchedule;
        private LayoutControlItem lcUxSchedule;
        private STMemoEdit txtNotesAgents;
        private STMemoEdit txtNotesDisk;
        private PictureEdit peAgent;
        private STPanel pnlDisk;
        private LayoutControlItem lcPnlDisk;
        private WhiteoutSpinner spinnerDisk;
        private LayoutControlItem lcTxtNotesAgents;
        private LayoutControlItem lcPeAgent;
        private STMemoEdit txtNotes;
        private LayoutControlItem lcTxtNotes;
        private PatchDeploymentInformationItemGridView uxDeployReview;
        private LayoutControlItem lcUxDeployReview;
        private STCheckBox chkToggleDownloadMethods;
        private LayoutControlItem lcChkToggleDownloadMethods;

        /// <summary>
        /// Builds only the designer controls. The fields set by the internal constructor keep their
        /// default values.
        /// </summary>
        public DeploymentConfirmationForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Hooks the two change handlers, then hides the agent and notes items. The disk panel
        /// stays visible so its spinner shows while the estimate loads.
        /// </summary>
        internal DeploymentConfirmationForm(DeploymentSettings deploymentSettings, DeployActionState state, DeployMode deployMode, int defaultTemplateId)
            : this()
        {
            cmbDeployTemplates.EditValueChanged += CboDeploymentTemplatesEditValueChanged;
            uxSchedule.ExecuteOptionChanged += UxScheduleExecuteOptionChanged;

            lcPeAgent.SetVisibility(false);
            lcTxtNotesAgents.SetVisibility(false);
            lcTxtNotes.SetVisibility(false);
            lcPnlDisk.SetVisibility(true);

            _deploymentSettings = deploymentSettings;
            _state = state;
            _defaultTemplateId = defaultTemplateId;
            _install = deployMode == DeployMode.Install;
            // A download estimate is needed only when installing, so uninstall gets a completed
            // null task instead of a real fetch.
            _buildPresenterAsync = _install
                ? Download.PatchDownloadPresenter.CreateDownloadEstimateAsync(_state.DownloadPath, _state.PatchesToDownload)
                : Task.FromResult<Download.PatchDownloadPresenter>(null);
            // Starting the lookup here lets it overlap with template loading instead of delaying
            // the first selection change.
            _findDistributionServersAsync = FindDistributionServersAsync();
        }

        /// <summary>
        /// The base class awaits this after the form appears, so the loading work runs with the
        /// window already on screen.
        /// </summary>
        protected override Task OnShownAsync()
        {
            return OnShownInternalAsync();
        }

        protected override void SetResources()
        {
            peAgent.ApplyReadOnlyDefaults();
            peAgent.SetImage(SvgImages.PatchBandageGreen, new Size(32, 32));
            // Placeholder text; the template-change handler later replaces it with the notes or
            // the distribution-server error.
            txtNotes.Text = FormResources.LoadingDots;

            this.GetHelpProvider().Register(this, HelpTopicIds.DeploymentConfirmationForm);
        }

        /// <summary>
        /// true stops the busy indicator and false starts it; OnShownInternalAsync passes true only
        /// after every loading step has finished.
        /// </summary>
        protected override void ToggleUIWhileLoading(bool enabled)
        {
            if (enabled)
            { base.StopBusyIndicator(); }
            else
            { base.StartBusyIndicator(); }
        }

        /// <summary>
        /// btnDeploy's DialogResult is OK, so the dialog would close on any click. Resetting it to
        /// None when SaveDeployment fails keeps the form open.
        /// </summary>
        private void BtnDeployClick(object sender, EventArgs e)
        {
            if (!SaveDeployment()) { this.DialogResult = DialogResult.None; }
        }

        /// <summary>
        /// Looks the template up again by the selected id, then opens the editor. When the editor
        /// returns a template, the list is reloaded with that id selected and the reboot text is
        /// rebuilt from the current schedule. ConfigureAwait(true) keeps every continuation on the
        /// UI thread that owns the controls.
        /// </summary>
        private async void BtnEditClick(object sender, EventArgs e)
        {
            using (new WaitCursor())
            {
                var deployTemplate = await DeploymentTemplatesController.FindDeployTemplateAsync(GetSelectedDeploymentTemplateId(), CancellationToken.None).ConfigureAwait(true);
                var template = await DeploymentTemplateEditorPresenter.EditDeployTemplateAsync(this, deployTemplate).ConfigureAwait(true);
                if (template != null)
                {
                    await LoadDeploymentTemplatesAsync(template.Id).ConfigureAwait(true);
                    RebootOptionsDescription(uxSchedule.BuildCurrentArguments(), template);
                }
            }
        }

        private async void BtnNewClick(object sender, EventArgs e)
        {
            // A template with an empty name is the starting point for a new one; the returned
            // template's Id selects it after the reload.
            var template = await DeploymentTemplateEditorPresenter.EditDeployTemplateAsync(this, new PatchDeployTemplate(string.Empty)).ConfigureAwait(true);
            if (template != null) { await LoadDeploymentTemplatesAsync(template.Id).ConfigureAwait(true); }
        }

        /// <summary>
        /// Both notes present gives the download note, a blank line, then the non-deployable note.
        /// One note gives that note alone, and neither gives an empty string.
        /// </summary>
        private string BuildNotesText()
        {
            if ((_nonAutomaticDownloadNote != null) && (_nonDeployablePatchNote != null))
            {
                return string.Format(CultureInfo.CurrentCulture, "{0}{1}{1}{2}", _nonAutomaticDownloadNote, Environment.NewLine, _nonDeployablePatchNote);
            }
            return _nonAutomaticDownloadNote ?? _nonDeployablePatchNote ?? string.Empty;
        }

        /// <summary>
        /// Waits for the selected template and the server lookup, then makes all control changes
        /// inside Send. When the template's distribution-server configuration check fails, Deploy
        /// is disabled and an error is both shown and written into the notes memo. Example: servers
        /// not configured and both notes set gives the error, a blank line, the download note, a
        /// blank line, then the non-deployable note.
        /// </summary>
        private async void CboDeploymentTemplatesEditValueChanged(object sender, EventArgs e)
        {
            var template = await GetSelectedDeploymentTemplateAsync().ConfigureAwait(true);
            var distributionServersExist = await _findDistributionServersAsync.ConfigureAwait(true);
            Send(() =>
            {
                RebootOptionsDescription(uxSchedule.BuildCurrentArguments(), template);

                // Read here, so ConfigurePatchNotes must have run before this handler first fires.
                var hasNotes = (_nonAutomaticDownloadNote != null) || (_nonDeployablePatchNote != null);
                var distributionServerUriConfigured = DeploymentTemplatesController.IsDeploymentTemplateDistributionServerConfigurationValue(template.Details, distributionServersExist);

                if (!distributionServerUriConfigured)
                {
                    lcTxtNotes.SetVisibility(true);
                    var error = FormResources.DistributionServersNotConfigurued;
                    if (hasNotes) { error = string.Format(CultureInfo.CurrentCulture, "{0}{1}{1}{2}", error, Environment.NewLine, BuildNotesText()); }
                    txtNotes.Text = error;
                    txtNotes.ApplyCriticalStyle();
                    STMessageBox.ShowError(this, error, FormResources.Error);
                    // Deploy stays disabled until a later selection passes the check and the else
                    // branch enables it again.
                    btnDeploy.Enabled = false;
                }
                else
                {
                    // Without notes the memo item is hidden, and its text is set to the empty
                    // string from BuildNotesText.
                    lcTxtNotes.SetVisibility(hasNotes);
                    txtNotes.Text = BuildNotesText();
                    btnDeploy.Enabled = true;
                }
                //All controls enabled except for btnEdit for system templates
                btnEdit.Enabled = !template.IsSystem;
                btnNew.Enabled = true;
            });
        }

        private void chkToggleDownloadMethods_CheckedChanged(object sender, EventArgs e)
        {
            // Checked shows only the patches that need a non-automatic download; unchecked
            // restores the full list.
            if (chkToggleDownloadMethods.Checked) { uxDeployReview.ShowNonAutomaticPatches(); }
            else { uxDeployReview.ShowAllPatches(); }
        }

        /// <summary>
        /// True only when the model is non-null and lists at least one server; no servers or no
        /// model both count as none.
        /// </summary>
        private static async Task<bool> FindDistributionServersAsync()
        {
            var userSettings = await DistributionServerController.SelectDistributionServerModelWithCredentialsAsync(CancellationToken.None).ConfigureAwait(true);
            return (userSettings != null) && (userSettings.Servers.Count > 0);
        }

        private PatchDeployTemplate GetSelectedDeploymentTemplate()
        {
            // Null when nothing is selected, because the null-conditional then skips the Data
            // access.
            var templateItem = (PatchDeploymentTemplateSummaryItem) cmbDeployTemplates.SelectedItem;
            return (PatchDeployTemplate) templateItem?.Data;
        }

        /// <summary>
        /// Never returns null: when the lookup finds no template, an empty-named
        /// PatchDeployTemplate is wrapped instead.
        /// </summary>
        private async Task<DeploymentTemplate> GetSelectedDeploymentTemplateAsync()
        {
            var template = await DeploymentTemplatesController.FindDeployTemplateAsync(GetSelectedDeploymentTemplateId(), CancellationToken.None).ConfigureAwait(true);
            return new DeploymentTemplate(template ?? new PatchDeployTemplate(string.Empty));
        }

        /// <summary>
        /// -1 when nothing is selected. UxScheduleExecuteOptionChanged treats any id of 0 or less
        /// as no template.
        /// </summary>
        private int GetSelectedDeploymentTemplateId()
        {
            var template = GetSelectedDeploymentTemplate();
            return template?.UniqueId ?? -1;
        }

        /// <summary>
        /// Checks template selection first and reports it itself, then defers to the schedule
        /// control's own validation.
        /// </summary>
        private bool IsValid()
        {
            if (cmbDeployTemplates.SelectedIndex == -1)
            {
                STMessageBox.ShowError(this, FormResources.MustSelectDeploymentTemplate, FormResources.Deployment);
                return false;
            }
            return uxSchedule.IsValid();
        }

        private async Task LoadDeploymentTemplatesAsync(int idForSelection)
        {
            var id = idForSelection;
            // Fetches the full template list each time, so edits and new templates appear with
            // their current names.
            var patchDeploymentTemplateSummaries = await DeploymentTemplatesController.FindPatchDeploymentTemplateItemsAsync(CancellationToken.None).ConfigureAwait(true);
            ShowDeploymentTemplates(id, patchDeploymentTemplateSummaries);
        }

        /// <summary>
        /// Both fetches start before the synchronous setup so they overlap with it. Canceled is
        /// checked after each await because Dispose sets it and the form may be closed while a
        /// fetch is pending.
        /// </summary>
        private async Task OnShownInternalAsync()
        {
            spinnerDisk.Start();

            var deployTemplatesAsync = DeploymentTemplatesController.FindPatchDeploymentTemplateItemsAsync(CancellationToken.None);
            var buildSummaryAsync = ThreadingExtensions.Run(PatchDeployPresenter.BuildDeploymentPreviewSummary, _state.PatchesToDeployWithExtraContext);

            uxDeployReview.SetItems(_state.PatchesToDeployWithExtraContext);
            if (!_install)
            {
                // Swaps the install wording for the uninstall wording inside the designer-set
                // reboot text.
                txtRebootHow.Text = txtRebootHow.Text.Replace(FormResources.DeploymentUninstallSnippitInstall, FormResources.DeploymentUninstallSnippitUninstall);
                btnDeploy.Text = FormResources.Uninstall;
            }
            // Told to configure for uninstall whenever _install is false, and for install
            // otherwise.
            uxSchedule.ConfigureForUninstall(!_install);
            // The notes are set before the templates are shown, because the template change
            // handler reads them when it decides whether the notes memo is shown.
            ConfigurePatchNotes();

            var defaultTemplateId = _defaultTemplateId;

            var deploymentTemplates = await deployTemplatesAsync.ConfigureAwait(true);
            // Filling the combo can raise the template-change handler, which reads the notes set
            // just above.
            ShowDeploymentTemplates(defaultTemplateId, deploymentTemplates);
            if (Canceled) { return; }

            var deploymentPreview = await buildSummaryAsync.ConfigureAwait(true);
            if (Canceled) { return; }
            // Item1 is the target description shown at the top; Item2 is kept only for the verbose
            // log.
            txtDeployTo.Text = deploymentPreview.Item1;
            _serializedSummary = deploymentPreview.Item2;

            ConfigureAgentNotes();

            // Disk notes are awaited last, so the busy indicator stops only after every section is
            // filled.
            await ConfigureDiskSpaceNotesAsync().ConfigureAwait(true);
            ToggleUIWhileLoading(true);
        }

        private async Task ConfigureDiskSpaceNotesAsync()
        {
            // Uninstall has no download estimate; the awaited task would hold null.
            if (!_install) { return; }

            var presenter = await _buildPresenterAsync.ConfigureAwait(true);
            // Item1 marks a critical issue and Item2 is the message, which may be empty.
            var diskSpaceIssue = presenter.BuildDiskSpaceIssueMessage(null, false);
            if (Canceled) { return; }

            txtNotesDisk.Clear();
            txtNotesDisk.AppendText(diskSpaceIssue.Item2);
            var hasMessage = !string.IsNullOrEmpty(diskSpaceIssue.Item2);
            if (diskSpaceIssue.Item1) { txtNotesDisk.ApplyCriticalStyle(); }
            else { txtNotesDisk.ApplyReadOnlyStyle(); }
            txtNotesDisk.Properties.BorderStyle = BorderStyles.Simple;
            spinnerDisk.Stop();
            // The disk panel is hidden when there is no message.
            lcPnlDisk.SetVisibility(hasMessage);
        }

        private void ConfigurePatchNotes()
        {
            _nonAutomaticDownloadNote = _state.HasNonAutomaticPatchesNotYetDownloaded() ? FormResources.ManualDownloadWarning : null;
            _nonDeployablePatchNote = _state.HasNonDeployablePatches() ? FormResources.NonDeployablePatchesIgnored : null;
            // The download-method filter checkbox is useful only when some patches still need a
            // manual download.
            lcChkToggleDownloadMethods.SetVisibility(_nonAutomaticDownloadNote != null);
            txtNotes.ApplyCriticalStyle();
        }

        private void ConfigureAgentNotes()
        {
            // Agent notes and icon stay hidden, as set by the constructor, unless at least one
            // target machine has an agent.
            if (_state.Machines.Any(m => m.HasAgent))
            {
                txtNotesAgents.Clear();
                txtNotesAgents.AppendText(string.Format(CultureInfo.CurrentCulture, FormResources.ScannedByAgents_1, Branded.AgentProductName));
                txtNotesAgents.ApplyCriticalStyle();
                lcPeAgent.SetVisibility(true);
                lcTxtNotesAgents.SetVisibility(true);
            }
        }

        /// <summary>
        /// Builds one line for before execution and one for after, then picks the button caption.
        /// Priority is stage-only, then may-reboot, then will-reboot, then plain. Example: install,
        /// not at reboot, RebootBeforeWhen not DoNotReboot, RebootAfterWhen RebootIfRequired and
        /// not stage-only sets both flags, and the caption is DeployMachinesMayReboot because the
        /// warning is checked first.
        /// </summary>
        private void RebootOptionsDescription(ExecuteOptionEventArgs e, IDeployTemplateSummary template)
        {
            var installAtReboot = e.InstallAtReboot;
            var rebootWarning = false;
            var requiresReboot = false;

            var rebootHow = new StringBuilder();
            // Install-at-reboot replaces the before-execution line and never sets requiresReboot.
            if (installAtReboot)
            {
                rebootHow.AppendLine(_install ? FormResources.PreDeploymentInstall : FormResources.PreDeploymentUninstall);
            }
            else
            {
                if (template.RebootBeforeWhen == RebootWhenOption.DoNotReboot)
                {
                    rebootHow.AppendLine(FormResources.DoNotRebootBeforeExecution);
                }
                else
                {
                    requiresReboot = true;
                    rebootHow.AppendLine(FormResources.RebootBeforeInstalling);
                }
            }

            // These two power states replace the after-execution line, so RebootAfterWhen is not
            // consulted and neither flag is set from it.
            if ((template.TargetPowerState == TargetPowerState.AlwaysOnShutdownAfterPatching) ||
                (template.TargetPowerState == TargetPowerState.OffSuspendToDiskAfterPatching))
            {
                rebootHow.AppendLine(FormResources.ShutDownTargetMachinesAfterPatching);
            }
            else
            {
                // RebootWhenOption values not listed here add no after-execution line and leave
                // both flags unchanged.
                switch (template.RebootAfterWhen)
                {
                    case RebootWhenOption.RebootIfRequired:
                        rebootWarning = true;
                        rebootHow.AppendLine(_install ? FormResources.RebootIfRequiredAfterInstalling : FormResources.RebootIfRequiredAfterUninstalling);
                        break;
                    case RebootWhenOption.RebootIfRequiredAfter:
                    case RebootWhenOption.RebootIfRequiredLogOnUser:
                        rebootWarning = true;
                        rebootHow.AppendLine(_install ? FormResources.RebootIfRequiredScheduledAfterInstalling : FormResources.RebootIfRequiredScheduledAfterUninstalling);
                        break;
                    case RebootWhenOption.AutomaticReboot:
                    case RebootWhenOption.RebootAfter:
                    case RebootWhenOption.LogOnUser:
                        requiresReboot = true;
                        rebootHow.AppendLine(_install ? FormResources.RebootAfterInstalling : FormResources.RebootAfterUninstalling);
                        break;
                    case RebootWhenOption.DoNotReboot:
                        rebootHow.AppendLine(FormResources.DoNotRebootAfterExecution);
                        break;
                }
            }

            if (_install)
            {
                if (e.StageOnly) { btnDeploy.Text = FormResources.Deploy; }
                else if (rebootWarning) { btnDeploy.Text = FormResources.DeployMachinesMayReboot; }
                else if (requiresReboot) { btnDeploy.Text = FormResources.DeployMachinesWillReboot; }
                else { btnDeploy.Text = FormResources.Deploy; }
            }
            else
            {
                if (e.StageOnly) { btnDeploy.Text = FormResources.Uninstall; }
                else if (rebootWarning) { btnDeploy.Text = FormResources.UninstallMachinesMayReboot; }
                else if (requiresReboot) { btnDeploy.Text = FormResources.UninstallMachinesWillReboot; }
                else { btnDeploy.Text = FormResources.Uninstall; }
            }
            txtRebootHow.Text = rebootHow.ToString();
        }

        /// <summary>
        /// Returns false only when validation fails. After that it writes the optional log, then
        /// copies both schedules and the selected template id into the settings shared with the
        /// caller.
        /// </summary>
        private bool SaveDeployment()
        {
            if (!IsValid()) { return false; }

            using (new WaitCursor())
            {
                if (TracingLevelController.UITracingIsAtLeastVerbose)
                {
                    // The file name comes from a resource format filled with the current Windows
                    // user name and is written into the configured log directory.
                    var fileName = string.Format(CultureInfo.CurrentCulture, FormResources.DeployStatusVerboseLog_1, Environment.UserName);
                    var filePath = IO.Path.Combine(PropertiesController.LogFileDirectory, fileName);
                    IO.File.WriteAllText(filePath, _serializedSummary);
                }

                _deploymentSettings.StageSpecification = uxSchedule.CreateStageSchedule();
                _deploymentSettings.ExecutionSpecification = uxSchedule.CreateExecutionSchedule();

                var templateId = GetSelectedDeploymentTemplateId();
                _deploymentSettings.DeploymentTemplateId = templateId;
            }
            return true;
        }

        /// <summary>
        /// Template ids of 0 or less become 0. If that id selects nothing and the list has items,
        /// the first item is chosen. An empty list leaves nothing selected, so IsValid blocks
        /// Deploy.
        /// </summary>
        private void ShowDeploymentTemplates(int defaultTemplateId, IEnumerable<PatchDeploymentTemplateItem> templates)
        {
            if (Canceled) { return; }

            var id = defaultTemplateId > 0 ? defaultTemplateId : 0;
            cmbDeployTemplates.Fill(ToSummaryItems(templates));
            cmbDeployTemplates.SelectSummaryItem(id);
            if ((cmbDeployTemplates.SelectedIndex == -1) && (cmbDeployTemplates.Items.Count > 0)) { cmbDeployTemplates.SelectedIndex = 0; }
            cmbDeployTemplates.Invalidate();
        }

        private static PatchDeploymentTemplateSummaryItem[] ToSummaryItems(IEnumerable<PatchDeploymentTemplateItem> summaries)
        {
            // Each item keeps the source template as its data and shows its Name.
            return summaries
                .Select(template => new PatchDeploymentTemplateSummaryItem(template, template.Name))
                .ToArray();
        }

        /// <summary>
        /// Only refreshes when a real template is selected; the arguments come straight from the
        /// event instead of BuildCurrentArguments.
        /// </summary>
        private async void UxScheduleExecuteOptionChanged(object sender, ExecuteOptionEventArgs e)
        {
            if (GetSelectedDeploymentTemplateId() > 0)
            {
                var template = await GetSelectedDeploymentTemplateAsync().ConfigureAwait(true);
                RebootOptionsDescription(e, template);
                btnEdit.Enabled = !template.IsSystem;
            }
        }

        /// <summary>
        /// SetCanceled runs before disposal so pending async continuations that check Canceled
        /// return without touching disposed controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Must precede base.Dispose, because continuations queued on the UI thread may run
            // between the two calls.
            SetCanceled();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls. btnDeploy is the AcceptButton with DialogResult OK.
        /// btnCancel is the CancelButton and skips validation. The disk panel, reboot text, notes
        /// memo and filter checkbox sit in grpSchedule beside the schedule control.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(DeploymentConfirmationForm));
            this.pnlDeploymentConfiguration = new STLayoutControl();
            this.chkToggleDownloadMethods = new STCheckBox();
            this.uxDeployReview = new PatchDeploymentInformationItemGridView();
            this.txtNotes = new STMemoEdit();
            this.pnlDisk = new STPanel();
            this.spinnerDisk = new WhiteoutSpinner();
            this.txtNotesDisk = new STMemoEdit();
            this.peAgent = new PictureEdit();
            this.txtNotesAgents = new STMemoEdit();
            this.uxSchedule = new StageAndExecuteSchedule();
            this.btnDeploy = new STSimpleButton();
            this.btnCancel = new STSimpleButton();
            this.txtRebootHow = new STLabel();
            this.txtDeployTo = new STLabel();
            this.btnEdit = new STSimpleButton();
            this.btnNew = new STSimpleButton();
            this.cmbDeployTemplates = new STComboBox();
            this.root = new STLayoutControlGroup();
            this.lcTxtDeployTo = new LayoutControlItem();
            this.lcCmbDeployTemplates = new LayoutControlItem();
            this.lcBtnNew = new LayoutControlItem();
            this.lcBtnEdit = new LayoutControlItem();
            this.lcBtnCancel = new LayoutControlItem();
            this.lcBtnDeploy = new LayoutControlItem();
            this.emptySpaceItem1 = new EmptySpaceItem();
            this.grpSchedule = new STLayoutControlGroup();
            this.lcUxSchedule = new LayoutControlItem();
            this.lcPnlDisk = new LayoutControlItem();
            this.lcTxtRebootHow = new LayoutControlItem();
            this.lcTxtNotes = new LayoutControlItem();
            this.lcChkToggleDownloadMethods = new LayoutControlItem();
            this.lcTxtNotesAgents = new LayoutControlItem();
            this.lcPeAgent = new LayoutControlItem();
            this.lcUxDeployReview = new LayoutControlItem();
            ((ISupportInitialize)(this.pnlDeploymentConfiguration)).BeginInit();
            this.pnlDeploymentConfiguration.SuspendLayout();
            ((ISupportInitialize)(this.chkToggleDownloadMethods.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtNotes.Properties)).BeginInit();
            ((ISupportInitialize)(this.pnlDisk)).BeginInit();
            this.pnlDisk.SuspendLayout();
            ((ISupportInitialize)(this.txtNotesDisk.Properties)).BeginInit();
            ((ISupportInitialize)(this.peAgent.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtNotesAgents.Properties)).BeginInit();
            ((ISupportInitialize)(this.cmbDeployTemplates.Properties)).BeginInit();
            ((ISupportInitialize)(this.root)).BeginInit();
            ((ISupportInitialize)(this.lcTxtDeployTo)).BeginInit();
            ((ISupportInitialize)(this.lcCmbDeployTemplates)).BeginInit();
            ((ISupportInitialize)(this.lcBtnNew)).BeginInit();
            ((ISupportInitialize)(this.lcBtnEdit)).BeginInit();
            ((ISupportInitialize)(this.lcBtnCancel)).BeginInit();
            ((ISupportInitialize)(this.lcBtnDeploy)).BeginInit();
            ((ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((ISupportInitialize)(this.grpSchedule)).BeginInit();
            ((ISupportInitialize)(this.lcUxSchedule)).BeginInit();
            ((ISupportInitialize)(this.lcPnlDisk)).BeginInit();
            ((ISupportInitialize)(this.lcTxtRebootHow)).BeginInit();
            ((ISupportInitialize)(this.lcTxtNotes)).BeginInit();
            ((ISupportInitialize)(this.lcChkToggleDownloadMethods)).BeginInit();
            ((ISupportInitialize)(this.lcTxtNotesAgents)).BeginInit();
            ((ISupportInitialize)(this.lcPeAgent)).BeginInit();
            ((ISupportInitialize)(this.lcUxDeployReview)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlDeploymentConfiguration
            // 
            this.pnlDeploymentConfiguration.AllowCustomization = false;
            this.pnlDeploymentConfiguration.Controls.Add(this.chkToggleDownloadMethods);
            this.pnlDeploymentConfiguration.Controls.Add(this.uxDeployReview);
            this.pnlDeploymentConfiguration.Controls.Add(this.txtNotes);
            this.pnlDeploymentConfiguration.Controls.Add(this.pnlDisk);
            this.pnlDeploymentConfiguration.Controls.Add(this.peAgent);
            this.pnlDeploymentConfiguration.Controls.Add(this.txtNotesAgents);
            this.pnlDeploymentConfiguration.Controls.Add(this.uxSchedule);
            this.pnlDeploymentConfiguration.Controls.Add(this.btnDeploy);
            this.pnlDeploymentConfiguration.Controls.Add(this.btnCancel);
            this.pnlDeploymentConfiguration.Controls.Add(this.txtRebootHow);
            this.pnlDeploymentConfiguration.Controls.Add(this.txtDeployTo);
            this.pnlDeploymentConfiguration.Controls.Add(this.btnEdit);
            this.pnlDeploymentConfiguration.Controls.Add(this.btnNew);
            this.pnlDeploymentConfiguration.Controls.Add(this.cmbDeployTemplates);
            resources.ApplyResources(this.pnlDeploymentConfiguration, "pnlDeploymentConfiguration");
            this.pnlDeploymentConfiguration.Name = "pnlDeploymentConfiguration";
            this.pnlDeploymentConfiguration.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(1261, 236, 250, 350);
            this.pnlDeploymentConfiguration.Root = this.root;
            // 
            // chkToggleDownloadMethods
            // 
            this.chkToggleDownloadMethods.AutoSizeInLayoutControl = true;
            this.chkToggleDownloadMethods.CausesValidation = false;
            resources.ApplyResources(this.chkToggleDownloadMethods, "chkToggleDownloadMethods");
            this.chkToggleDownloadMethods.Name = "chkToggleDownloadMethods";
            this.chkToggleDownloadMethods.Properties.AccessibleRole = AccessibleRole.CheckButton;
            this.chkToggleDownloadMethods.Properties.Caption = resources.GetString("chkToggleDownloadMethods.Properties.Caption");
            this.chkToggleDownloadMethods.StyleController = this.pnlDeploymentConfiguration;
            this.chkToggleDownloadMethods.CheckedChanged += new EventHandler(this.chkToggleDownloadMethods_CheckedChanged);
            // 
            // uxDeployReview
            // 
            resources.ApplyResources(this.uxDeployReview, "uxDeployReview");
            this.uxDeployReview.Name = "uxDeployReview";
            // 
            // txtNotes
            // 
            resources.ApplyResources(this.txtNotes, "txtNotes");
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.Properties.BorderStyle = BorderStyles.Simple;
            this.txtNotes.Properties.ScrollBars = ScrollBars.None;
            this.txtNotes.StyleController = this.pnlDeploymentConfiguration;
            // 
            // pnlDisk
            // 
            resources.ApplyResources(this.pnlDisk, "pnlDisk");
            this.pnlDisk.BorderStyle = BorderStyles.NoBorder;
            this.pnlDisk.Controls.Add(this.spinnerDisk);
            this.pnlDisk.Controls.Add(this.txtNotesDisk);
            this.pnlDisk.Name = "pnlDisk";
            // 
            // spinnerDisk
            // 
            resources.ApplyResources(this.spinnerDisk, "spinnerDisk");
            this.spinnerDisk.Name = "spinnerDisk";
            // 
            // txtNotesDisk
            // 
            resources.ApplyResources(this.txtNotesDisk, "txtNotesDisk");
            this.txtNotesDisk.Name = "txtNotesDisk";
            this.txtNotesDisk.Properties.BorderStyle = BorderStyles.Simple;
            this.txtNotesDisk.Properties.ScrollBars = ScrollBars.None;
            // 
            // peAgent
            // 
            this.peAgent.Cursor = Cursors.Default;
            resources.ApplyResources(this.peAgent, "peAgent");
            this.peAgent.Name = "peAgent";
            this.peAgent.Properties.AllowFocused = false;
            this.peAgent.Properties.Appearance.BackColor = Color.Transparent;
            this.peAgent.Properties.Appearance.Options.UseBackColor = true;
            this.peAgent.Properties.BorderStyle = BorderStyles.NoBorder;
            this.peAgent.Properties.ReadOnly = true;
            this.peAgent.Properties.ShowMenu = false;
            this.peAgent.StyleController = this.pnlDeploymentConfiguration;
            // 
            // txtNotesAgents
            // 
            resources.ApplyResources(this.txtNotesAgents, "txtNotesAgents");
            this.txtNotesAgents.Name = "txtNotesAgents";
            this.txtNotesAgents.Properties.BorderStyle = BorderStyles.Simple;
            this.txtNotesAgents.Properties.ScrollBars = ScrollBars.None;
            this.txtNotesAgents.StyleController = this.pnlDeploymentConfiguration;
            // 
            // uxSchedule
            // 
            resources.ApplyResources(this.uxSchedule, "uxSchedule");
            this.uxSchedule.Name = "uxSchedule";
            // 
            // btnDeploy
            // 
            resources.ApplyResources(this.btnDeploy, "btnDeploy");
            this.btnDeploy.AutoWidthInLayoutControl = true;
            this.btnDeploy.DialogResult = DialogResult.OK;
            this.btnDeploy.Name = "btnDeploy";
            this.btnDeploy.StyleController = this.pnlDeploymentConfiguration;
            this.btnDeploy.Click += new EventHandler(this.BtnDeployClick);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlDeploymentConfiguration;
            // 
            // txtRebootHow
            // 
            resources.ApplyResources(this.txtRebootHow, "txtRebootHow");
            this.txtRebootHow.Name = "txtRebootHow";
            this.txtRebootHow.StyleController = this.pnlDeploymentConfiguration;
            // 
            // txtDeployTo
            // 
            resources.ApplyResources(this.txtDeployTo, "txtDeployTo");
            this.txtDeployTo.Name = "txtDeployTo";
            this.txtDeployTo.StyleController = this.pnlDeploymentConfiguration;
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.AutoWidthInLayoutControl = true;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.StyleController = this.pnlDeploymentConfiguration;
            this.btnEdit.Click += new EventHandler(this.BtnEditClick);
            // 
            // btnNew
            // 
            resources.ApplyResources(this.btnNew, "btnNew");
            this.btnNew.AutoWidthInLayoutControl = true;
            this.btnNew.Name = "btnNew";
            this.btnNew.StyleController = this.pnlDeploymentConfiguration;
            this.btnNew.Click += new EventHandler(this.BtnNewClick);
            // 
            // cmbDeployTemplates
            // 
            resources.ApplyResources(this.cmbDeployTemplates, "cmbDeployTemplates");
            this.cmbDeployTemplates.Name = "cmbDeployTemplates";
            this.cmbDeployTemplates.Properties.AllowNullInput = DefaultBoolean.False;
            this.cmbDeployTemplates.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("cmbDeployTemplates.Properties.Buttons"))});
            this.cmbDeployTemplates.Properties.PopupFormMinSize = new Size(332, 40);
            this.cmbDeployTemplates.Properties.PopupSizeable = true;
            this.cmbDeployTemplates.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.cmbDeployTemplates.StyleController = this.pnlDeploymentConfiguration;
            // 
            // root
            // 
            resources.ApplyResources(this.root, "root");
            this.root.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.root.GroupBordersVisible = false;
            this.root.Items.AddRange(new BaseLayoutItem[] {
                this.lcTxtDeployTo,
                this.lcCmbDeployTemplates,
                this.lcBtnNew,
                this.lcBtnEdit,
                this.lcBtnCancel,
                this.lcBtnDeploy,
                this.emptySpaceItem1,
                this.grpSchedule,
                this.lcTxtNotesAgents,
                this.lcPeAgent,
                this.lcUxDeployReview});
            this.root.Name = "root";
            this.root.Size = new Size(849, 668);
            this.root.TextVisible = false;
            // 
            // lcTxtDeployTo
            // 
            this.lcTxtDeployTo.ContentVertAlignment = VertAlignment.Center;
            this.lcTxtDeployTo.Control = this.txtDeployTo;
            this.lcTxtDeployTo.Location = new Point(0, 0);
            this.lcTxtDeployTo.Name = "lcTxtDeployTo";
            this.lcTxtDeployTo.Size = new Size(829, 17);
            resources.ApplyResources(this.lcTxtDeployTo, "lcTxtDeployTo");
            this.lcTxtDeployTo.TextSize = new Size(137, 13);
            // 
            // lcCmbDeployTemplates
            // 
            this.lcCmbDeployTemplates.ContentVertAlignment = VertAlignment.Center;
            this.lcCmbDeployTemplates.Control = this.cmbDeployTemplates;
            resources.ApplyResources(this.lcCmbDeployTemplates, "lcCmbDeployTemplates");
            this.lcCmbDeployTemplates.Location = new Point(0, 17);
            this.lcCmbDeployTemplates.Name = "lcCmbDeployTemplates";
            this.lcCmbDeployTemplates.Size = new Size(671, 27);
            this.lcCmbDeployTemplates.TextSize = new Size(137, 13);
            // 
            // lcBtnNew
            // 
            this.lcBtnNew.Control = this.btnNew;
            this.lcBtnNew.Location = new Point(671, 17);
            this.lcBtnNew.Name = "lcBtnNew";
            this.lcBtnNew.Size = new Size(79, 27);
            this.lcBtnNew.TextSize = new Size(0, 0);
            this.lcBtnNew.TextVisible = false;
            // 
            // lcBtnEdit
            // 
            this.lcBtnEdit.Control = this.btnEdit;
            this.lcBtnEdit.Location = new Point(750, 17);
            this.lcBtnEdit.Name = "lcBtnEdit";
            this.lcBtnEdit.Size = new Size(79, 27);
            this.lcBtnEdit.TextSize = new Size(0, 0);
            this.lcBtnEdit.TextVisible = false;
            // 
            // lcBtnCancel
            // 
            this.lcBtnCancel.Control = this.btnCancel;
            this.lcBtnCancel.Location = new Point(750, 621);
            this.lcBtnCancel.Name = "lcBtnCancel";
            this.lcBtnCancel.Size = new Size(79, 27);
            this.lcBtnCancel.TextSize = new Size(0, 0);
            this.lcBtnCancel.TextVisible = false;
            // 
            // lcBtnDeploy
            // 
            this.lcBtnDeploy.Control = this.btnDeploy;
            this.lcBtnDeploy.Location = new Point(671, 621);
            this.lcBtnDeploy.Name = "lcBtnDeploy";
            this.lcBtnDeploy.Size = new Size(79, 27);
            this.lcBtnDeploy.TextSize = new Size(0, 0);
            this.lcBtnDeploy.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new Point(0, 621);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new Size(671, 27);
            this.emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // grpSchedule
            // 
            resources.ApplyResources(this.grpSchedule, "grpSchedule");
            this.grpSchedule.GroupBordersVisible = false;
            this.grpSchedule.Items.AddRange(new BaseLayoutItem[] {
                this.lcUxSchedule,
                this.lcPnlDisk,
                this.lcTxtRebootHow,
                this.lcTxtNotes,
                this.lcChkToggleDownloadMethods});
            this.grpSchedule.Location = new Point(0, 44);
            this.grpSchedule.Name = "grpSchedule";
            this.grpSchedule.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.grpSchedule.Size = new Size(829, 300);
            this.grpSchedule.TextVisible = false;
            // 
            // lcUxSchedule
            // 
            this.lcUxSchedule.Control = this.uxSchedule;
            this.lcUxSchedule.Location = new Point(0, 0);
            this.lcUxSchedule.Name = "lcUxSchedule";
            this.lcUxSchedule.Size = new Size(354, 206);
            this.lcUxSchedule.TextSize = new Size(0, 0);
            this.lcUxSchedule.TextVisible = false;
            // 
            // lcPnlDisk
            // 
            this.lcPnlDisk.AppearanceItemCaption.FontStyleDelta = ((FontStyle)(resources.GetObject("lcPnlDisk.AppearanceItemCaption.FontStyleDelta")));
            this.lcPnlDisk.AppearanceItemCaption.Options.UseFont = true;
            this.lcPnlDisk.Control = this.pnlDisk;
            this.lcPnlDisk.Location = new Point(354, 0);
            this.lcPnlDisk.Name = "lcPnlDisk";
            this.lcPnlDisk.Size = new Size(475, 206);
            resources.ApplyResources(this.lcPnlDisk, "lcPnlDisk");
            this.lcPnlDisk.TextLocation = Locations.Top;
            this.lcPnlDisk.TextSize = new Size(137, 13);
            // 
            // lcTxtRebootHow
            // 
            this.lcTxtRebootHow.AppearanceItemCaption.FontStyleDelta = ((FontStyle)(resources.GetObject("lcTxtRebootHow.AppearanceItemCaption.FontStyleDelta")));
            this.lcTxtRebootHow.AppearanceItemCaption.Options.UseFont = true;
            this.lcTxtRebootHow.Control = this.txtRebootHow;
            this.lcTxtRebootHow.Location = new Point(0, 206);
            this.lcTxtRebootHow.Name = "lcTxtRebootHow";
            this.lcTxtRebootHow.Size = new Size(354, 94);
            resources.ApplyResources(this.lcTxtRebootHow, "lcTxtRebootHow");
            this.lcTxtRebootHow.TextLocation = Locations.Top;
            this.lcTxtRebootHow.TextSize = new Size(137, 13);
            // 
            // lcTxtNotes
            // 
            this.lcTxtNotes.AppearanceItemCaption.FontStyleDelta = ((FontStyle)(resources.GetObject("lcTxtNotes.AppearanceItemCaption.FontStyleDelta")));
            this.lcTxtNotes.AppearanceItemCaption.Options.UseFont = true;
            this.lcTxtNotes.Control = this.txtNotes;
            this.lcTxtNotes.Location = new Point(354, 206);
            this.lcTxtNotes.Name = "lcTxtNotes";
            this.lcTxtNotes.Size = new Size(475, 70);
            resources.ApplyResources(this.lcTxtNotes, "lcTxtNotes");
            this.lcTxtNotes.TextLocation = Locations.Top;
            this.lcTxtNotes.TextSize = new Size(137, 13);
            // 
            // lcChkToggleDownloadMethods
            // 
            this.lcChkToggleDownloadMethods.Control = this.chkToggleDownloadMethods;
            this.lcChkToggleDownloadMethods.Location = new Point(354, 276);
            this.lcChkToggleDownloadMethods.Name = "lcChkToggleDownloadMethods";
            this.lcChkToggleDownloadMethods.Size = new Size(475, 24);
            this.lcChkToggleDownloadMethods.TextSize = new Size(0, 0);
            this.lcChkToggleDownloadMethods.TextVisible = false;
            // 
            // lcTxtNotesAgents
            // 
            this.lcTxtNotesAgents.AppearanceItemCaption.FontStyleDelta = ((FontStyle)(resources.GetObject("lcTxtNotesAgents.AppearanceItemCaption.FontStyleDelta")));
            this.lcTxtNotesAgents.AppearanceItemCaption.Options.UseFont = true;
            this.lcTxtNotesAgents.Control = this.txtNotesAgents;
            this.lcTxtNotesAgents.Location = new Point(36, 571);
            this.lcTxtNotesAgents.Name = "lcTxtNotesAgents";
            this.lcTxtNotesAgents.Size = new Size(793, 50);
            resources.ApplyResources(this.lcTxtNotesAgents, "lcTxtNotesAgents");
            this.lcTxtNotesAgents.TextLocation = Locations.Top;
            this.lcTxtNotesAgents.TextSize = new Size(137, 13);
            // 
            // lcPeAgent
            // 
            this.lcPeAgent.ContentHorzAlignment = HorzAlignment.Center;
            this.lcPeAgent.ContentVertAlignment = VertAlignment.Center;
            this.lcPeAgent.Control = this.peAgent;
            resources.ApplyResources(this.lcPeAgent, "lcPeAgent");
            this.lcPeAgent.Location = new Point(0, 571);
            this.lcPeAgent.Name = "lcPeAgent";
            this.lcPeAgent.Size = new Size(36, 50);
            this.lcPeAgent.TextSize = new Size(0, 0);
            this.lcPeAgent.TextVisible = false;
            // 
            // lcUxDeployReview
            // 
            this.lcUxDeployReview.AppearanceItemCaption.FontStyleDelta = ((FontStyle)(resources.GetObject("lcUxDeployReview.AppearanceItemCaption.FontStyleDelta")));
            this.lcUxDeployReview.AppearanceItemCaption.Options.UseFont = true;
            this.lcUxDeployReview.Control = this.uxDeployReview;
            this.lcUxDeployReview.Location = new Point(0, 344);
            this.lcUxDeployReview.Name = "lcUxDeployReview";
            this.lcUxDeployReview.Size = new Size(829, 227);
            resources.ApplyResources(this.lcUxDeployReview, "lcUxDeployReview");
            this.lcUxDeployReview.TextLocation = Locations.Top;
            this.lcUxDeployReview.TextSize = new Size(137, 13);
            // 
            // DeploymentConfirmationForm
            // 
            this.AcceptButton = this.btnDeploy;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlDeploymentConfiguration);
            this.IconOptions.ShowIcon = false;
            this.MinimizeBox = false;
            this.Name = "DeploymentConfirmationForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Show;
            ((ISupportInitialize)(this.pnlDeploymentConfiguration)).EndInit();
            this.pnlDeploymentConfiguration.ResumeLayout(false);
            ((ISupportInitialize)(this.chkToggleDownloadMethods.Properties)).EndInit();
            ((ISupportInitialize)(this.txtNotes.Properties)).EndInit();
            ((ISupportInitialize)(this.pnlDisk)).EndInit();
            this.pnlDisk.ResumeLayout(false);
            ((ISupportInitialize)(this.txtNotesDisk.Properties)).EndInit();
            ((ISupportInitialize)(this.peAgent.Properties)).EndInit();
            ((ISupportInitialize)(this.txtNotesAgents.Properties)).EndInit();
            ((ISupportInitialize)(this.cmbDeployTemplates.Properties)).EndInit();
            ((ISupportInitialize)(this.root)).EndInit();
            ((ISupportInitialize)(this.lcTxtDeployTo)).EndInit();
            ((ISupportInitialize)(this.lcCmbDeployTemplates)).EndInit();
            ((ISupportInitialize)(this.lcBtnNew)).EndInit();
            ((ISupportInitialize)(this.lcBtnEdit)).EndInit();
            ((ISupportInitialize)(this.lcBtnCancel)).EndInit();
            ((ISupportInitialize)(this.lcBtnDeploy)).EndInit();
            ((ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((ISupportInitialize)(this.grpSchedule)).EndInit();
            ((ISupportInitialize)(this.lcUxSchedule)).EndInit();
            ((ISupportInitialize)(this.lcPnlDisk)).EndInit();
            ((ISupportInitialize)(this.lcTxtRebootHow)).EndInit();
            ((ISupportInitialize)(this.lcTxtNotes)).EndInit();
            ((ISupportInitialize)(this.lcChkToggleDownloadMethods)).EndInit();
            ((ISupportInitialize)(this.lcTxtNotesAgents)).EndInit();
            ((ISupportInitialize)(this.lcPeAgent)).EndInit();
            ((ISupportInitialize)(this.lcUxDeployReview)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
