/*
 * Hosts a modal dialog that edits or displays a deployment template, with general, reboot, email,
 * custom action, distribution server, hosted VM and used-by tabs. A caller opens it through
 * EditTemplate or ViewTemplate, which store the template, the path list and the start tab before
 * ShowDialog. Loading then runs in OnLoadAsync (reboot controls, license view, template, email
 * recipients) and in OnShownAsync (related policies and custom actions, tab selection, then the
 * read-only view or the path list). Custom actions live in a bound list shown in the grid, and
 * each add, copy or edit also goes to the template through MultiUserPresenter.TrySave. A row's
 * Data links it to the template's stored action. Saving checks ValidForSave and closes the dialog
 * only when the save succeeds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Emails;
using MELRERO.Deployment.Packaging;
using MELRERO.Protect.Forms.Email;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Deploy {
    /// <summary>
    /// Editor for Deployment Templates.
    /// </summary>
    public sealed partial class DeploymentTemplateEditor : STForm {
        /// <summary>
        /// The custom actions are stored in here. This is a concurrent list so the entire list itself can be replaced in a
        /// thread safe manner. Any call to the custom actions should dereference this list regardless of how it is retrieved (i.e.
        /// passed as a parameter or exposed in a property).
        /// </summary>
        private readonly ConcurrentFastBindingList<int, CustomActionItem> _customActions =
            new ConcurrentFastBindingList<int, CustomActionItem>(e => e.UniqueId, new List<CustomActionItem>());

        /// <summary>
        /// Reboot option sets for before and after installation. The constructor creates both as
        /// user-initiated, and they stay null when the form is built in design mode.
        /// </summary>
        private readonly ConfigSafeRebootOptions _postInstallRebootOptions;
        private readonly ConfigSafeRebootOptions _preInstallRebootOptions;
        private readonly DateTime _tomorrow;
        /// <summary>
        /// When true, ValidForSave refuses to save and shows the distribution server failure
        /// message, even when a name has been entered.
        /// </summary>
        private bool _currentDsConfigWillFail;
        /// <summary>
        /// Set when the custom action settings are displayed, and used to map a custom action's
        /// path to its file type.
        /// </summary>
        private CustomDeployActionsPresenter _customActionPresenter;
        /// <summary>
        /// Tab page index selected in OnShownAsync. EditTemplate sets it from the requested tab,
        /// while ViewTemplate leaves it at 0, the first tab.
        /// </summary>
        private int _defaultTabIndex;

        /// <summary>
        /// The deployment we are currently editing. This is the definition of the entire deployment to be performed.
        /// </summary>
        private DeploymentTemplate _deploymentTemplate;

        /// <summary>
        /// The known template paths.
        /// </summary>
        private string[] _paths;

        /// <summary>
        /// Set only by ViewTemplate. It selects the read-only view in OnShownAsync and disables the
        /// path box. It also makes IsTemplateValidBeforeCreateCustomActionAsync refuse an unsaved
        /// template instead of offering to save it.
        /// </summary>
        private bool _readOnly;
        /// <summary>
        /// Value that EditTemplate returns after the dialog closes, telling the caller whether the
        /// template was revised.
        /// </summary>
        private bool _revisedTheTemplate;

        private SafeRebootControl preRebootControl;
        private STCheckBox chkPingBackMessages;
        private STCheckBox chkAutomaticallyCleanupPatches;
        private STCheckBox chkIIS;
        private STCheckBox chkSQL;
        private STLabel lblDeployAfter;
        private STLabel lblDeployDuring;
        private STLabel lblDeployBefore;
        private STLabel lblHoursUntilEmail;
        private SafeRebootControl postRebootControl;
        private STPanel pnlCustomActions;
        private STNumericUpDown numHoursUntilEmail;
        private ReportConfiguration emailOptions;
        private STLabel lblRemoteDialogNotUsed;
        private STCheckBox chkShowDialog;
        private STTextBox txtRemoteDialogCaption;
        private STTextBox txtRemoteDialogTitle;
        private STRadioButton rbDistroRebootAndMinutes;
        private STRadioButton rbDistroAfterReboot;
        private STRadioButton rbPatchNotOnDistroRetryNever;
        private STLabel lblPatchNotObtained;
        private STNumericUpDown numStaggerMinutes;
        private STCheckBox chkUseDSSpecific;
        private STCheckBox chkUseVendorSite;
        private STCheckBox chkStaggerStarts;
        private STTextBox txtDescription;
        private STTextBox txtName;
        private STSimpleButton btnCancel;
        private STSimpleButton btnSave;
        private STLabel lblOfflineVMInstruction;
        private STCheckBox chkTakePreDepSnapshot;
        private STCheckBox chkTakePostDepSnapshot;
        private STCheckBox chkEnableMaxSnapshots;
        private STNumericUpDown numMaxSnapshots;
        private STCheckBox chkEnableOldestSnapshot;
        private STNumericUpDown numOldestSnapshot;
        private STRadioButton rbDsConsolePush;
        private STRadioButton rbUseDistroServer;
        private STLabel lblDsInfo;
        private STComboBox cmbDistroServers;
        private STGroupControl gpPolicies;
        private STMemoEdit lbPolicies;
        /// <summary>
        /// SelectedTabPageIndex is set from _defaultTabIndex, which is the DeploymentTemplateTabs
        /// value cast to int, so the order of those enum values must match the order of these
        /// pages.
        /// </summary>
        private STTabControl navDeployTemplate;
        private XtraTabPage tpGeneral;
        private XtraTabPage tpPreDeployReboot;
        private XtraTabPage tpPostDeployReboot;
        private XtraTabPage tpEmail;
        private XtraTabPage tpCustomActions;
        private XtraTabPage tpDistributionServers;
        private XtraTabPage tpHostedVMs;
        private XtraTabPage tpUsedBy;
        private StandaloneBarDockControl tsCustomActions;
        private STBarManager bm;
        private Bar bar1;
        private BarButtonItem btnNewCustomAction;
        private BarButtonItem btnEditCustomAction;
        private BarButtonItem btnCopyCustomAction;
        private BarButtonItem btnDeleteCustomAction;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private STCheckBox chkUseDSByRange;
        private STMemoEdit txtDsPreview;
        private STLayoutControl pnlBackground;
        private STLayoutControlGroup layoutControlGroup1;
        private LayoutControlItem lcTxtName;
        private LayoutControlItem lcTxtDescription;
        private LayoutControlItem lcNavDeployTemplate;
        private LayoutControlItem lcBtnCancel;
        private LayoutControlItem lcBtnSave;
        private EmptySpaceItem emptySpaceItem2;
        private STHelpButton btnHelp;
        private LayoutControlItem lcBtnHelp;
        private STLayoutControl pnlGeneral;
        private STLayoutControlGroup layoutControlGroup2;
        private LayoutControlItem lcLblHoursUntilEmail;
        private LayoutControlItem lcNumHoursUntilEmail;
        private STLayoutControlGroup grpGeneralSettings;
        private STLayoutControlGroup grpDeploymentActions;
        private LayoutControlItem lcLblDeployBefore;
        private LayoutControlItem lcLblDeployDuring;
        private LayoutControlItem lcLblDeployAfter;
        private LayoutControlItem lcChkAutomaticallyCleanupPatches;
        private LayoutControlItem lcChkPingBackMessages;
        private LayoutControlItem lcChkIIS;
        private LayoutControlItem lcChkSQL;
        private STLayoutControlGroup grpRemoteDialog;
        private LayoutControlItem lcLblRemoteDialogNotUsed;
        private LayoutControlItem lcTxtRemoteDialogCaption;
        private LayoutControlItem lcTxtRemoteDialogTitle;
        private LayoutControlItem lcChkShowDialog;
        private STLayoutControl pnlDistroServers;
        private STLayoutControlGroup layoutControlGroup3;
        private LayoutControlItem lcLblDsInfo;
        private LayoutControlItem lcRbDsConsolePush;
        private LayoutControlItem lcRbUseDistroServer;
        private LayoutControlItem lcChkUseDSByRange;
        private LayoutControlItem lcChkUseDSSpecific;
        private LayoutControlItem lcCmbDistroServers;
        private LayoutControlItem lcChkUseVendorSite;
        private LayoutControlItem lcChkStaggerStarts;
        private LayoutControlItem lcNumStaggerMinutes;
        private LayoutControlItem lcLblPatchNotObtained;
        private LayoutControlItem lcRbPatchNotOnDistroRetryNever;
        private LayoutControlItem lcRbDistroAfterReboot;
        private LayoutControlItem lcRbDistroRebootAndMinutes;
        private LayoutControlItem lcTxtDsPreview;
        private STLayoutControl pnlOfflineVMs;
        private STLayoutControlGroup layoutControlGroup4;
        private LayoutControlItem lcLblOfflineVMInstruction;
        private LayoutControlItem lcChkTakePreDepSnapshot;
        private LayoutControlItem lcChkTakePostDepSnapshot;
        private LayoutControlItem lcChkEnableMaxSnapshots;
        private LayoutControlItem lcNumMaxSnapshots;
        private LayoutControlItem lcChkEnableOldestSnapshot;
        private LayoutControlItem lcNumOldestSnapshot;
        /// <summary>
        /// GetSelectedCustomActions reads its selected rows, and LoadLayout limits the selection to
        /// one row, so copy, edit and delete act on a single action.
        /// </summary>
        private CustomActionGrid gdCustomActions;
        private STGridView gvCustomActions;
        private STGridColumn colCustomInstall;
        private STGridColumn colCustomAction;
        private STGridColumn colCustomCommand;
        private STMRUEdit uxPath;
        private LayoutControlItem lcUxPath;
        private DefaultToolTipController ttc;
        private IContainer components;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeploymentTemplateEditor" /> class.
        /// </summary>
        public DeploymentTemplateEditor() {
            InitializeComponent();
            // Runtime state and event wiring are skipped inside the designer, where only
            // InitializeComponent runs.
            if (!this.IsActuallyDesignMode()) {
                //Needed explicitly because when new form is shown modally it replaces our cancel button.
                CancelButton = btnCancel;

                _tomorrow = DateTime.Now.AddDays(1);
                // Equal RadioGroupIndex values make radio buttons mutually exclusive. Group 100
                // pairs console push with distribution server, and group 200 holds the three
                // choices for a patch not obtained from the distribution server.
                rbDsConsolePush.Properties.RadioGroupIndex = 100;
                rbUseDistroServer.Properties.RadioGroupIndex = 100;

                rbPatchNotOnDistroRetryNever.Properties.RadioGroupIndex = 200;
                rbDistroAfterReboot.Properties.RadioGroupIndex = 200;
                rbDistroRebootAndMinutes.Properties.RadioGroupIndex = 200;

                // Toggling the dialog check box enables or disables the remote dialog fields, and
                // toggling staggering re-evaluates whether the minutes box is usable.
                chkShowDialog.CheckedChanged += ChkShowDialogCheckStateChanged;
                chkStaggerStarts.CheckedChanged += ChkStaggerStartsCheckStateChanged;

                // Changing the vendor site option recomputes the distribution server preview
                // summary.
                chkUseVendorSite.CheckedChanged += DistributionServerConfigChanged;
                // The path, description and name boxes are each limited to 255 characters.
                uxPath.Properties.MaxLength = 255;

                // Moving focus onto Save or Cancel disables the custom action edit, copy and
                // delete buttons.
                btnSave.Enter += BtnSaveEnter;
                btnCancel.Enter += BtnCancelEnter;
                btnSave.Click += BtnSaveClick;
                btnCancel.Click += BtnCancelClick;

                txtDescription.MaxLength = 255;
                txtName.MaxLength = 255;
                txtName.TextChanged += TxtTemplateNameTextChanged;

                _preInstallRebootOptions = new ConfigSafeRebootOptions(SafeRebootRequestor.UserInitiated);
                _postInstallRebootOptions = new ConfigSafeRebootOptions(SafeRebootRequestor.UserInitiated);

                gvCustomActions.SelectionChanged += TlCustomActionsSelectionChanged;
                gdCustomActions.MouseDoubleClick += TlCustomActionsMouseDoubleClick;
            }
        }

        /// <summary>
        /// Loads the layout.
        /// </summary>
        protected override void LoadLayout() {
            gdCustomActions.SetDefaultAppearance();
            gdCustomActions.SetDefaultColumnValues();
            gdCustomActions.LoadLayout(LayoutConfigurationStore.DeploymentTemplateCustomActions);
            // Single selection keeps copy, edit and delete acting on exactly one custom action,
            // which they take as the first item of the selection.
            gvCustomActions.OptionsSelection.MultiSelect = false;
        }

        /// <inheritdoc />
        protected override async Task OnLoadAsync() {
            // Only the pre-install control is switched to Pre mode, while both controls cap the
            // logged-on user's reboot delay at seven days.
            preRebootControl.SetMode(SafeRebootControl.SafeRebootMode.Pre);
            preRebootControl.SetLoggedOnUserMaximumRebootAfterWhenMinutes(TimeSpan.FromDays(7));
            postRebootControl.SetLoggedOnUserMaximumRebootAfterWhenMinutes(TimeSpan.FromDays(7));
            UpdateViewBasedOnLicense();
            // ConfigureAwait(true) resumes on the UI thread, which the control updates that follow
            // require. The template loads before the recipients are fetched and handed to the
            // email options.
            await LoadTemplateAsync().ConfigureAwait(true);
            var emails = await RecipientController.FindEmailRecipientsAsync().ConfigureAwait(true);
            LoadEmailSettingsInternal(emails);
        }

        /// <inheritdoc />
        protected override async Task OnShownAsync() {
            // _deploymentTemplate must already be set by EditTemplate or ViewTemplate. The policy
            // query starts here and runs alongside the custom action load, and both are awaited
            // together, so findPolicies.Result below is already complete and does not block.
            var findPolicies = DeploymentTemplatesController.FindRelatedPoliciesAsync(_deploymentTemplate.Id, CancellationToken.None);
            await Task.WhenAll(findPolicies, LoadCustomActionsSettingsAsync()).ConfigureAwait(true);
            PopulateUsedByPolicies(findPolicies.Result);
            navDeployTemplate.SelectedTabPageIndex = _defaultTabIndex;
            txtName.Focus();
            // Read-only mode gets the read-only view and no path choices. Edit mode fills the path
            // list and shows the template's current path.
            if (_readOnly) {
                SetReadOnlyView();
            }
            else {
                uxPath.AddRange(_paths);
                uxPath.Text = _deploymentTemplate.Path;
            }

            uxPath.Enabled = !_readOnly;
            // Passing true marks loading as finished, which stops the busy indicator.
            ToggleUIWhileLoading(true);
        }

        /// <summary>
        /// Saves the layout.
        /// </summary>
        protected override void SaveLayout() {
            gdCustomActions.SaveLayout();
        }

        /// <summary>
        /// Applies localized text and images to this form.
        /// </summary>
        protected override void SetResources() {
            btnHelp.SetImage(SvgImages.Help);
            // Topic 355 is the same help topic that BtnHelpClick opens.
            GetHelpProvider().Register(this, 355);

            // Appends the agents note to the group caption through a two-argument format resource.
            grpDeploymentActions.Text = string.Format(CultureInfo.CurrentCulture, FormResources.XDashY_2, grpDeploymentActions.Text,
                FormResources.AppliesToAgents);
            lblOfflineVMInstruction.Text = string.Format(CultureInfo.CurrentCulture, FormResources.OfflineVMInstructionDeploymentTemplate_1,
                PropertiesController.GetApplicationName());
            chkEnableMaxSnapshots.Text = string.Format(CultureInfo.CurrentCulture, FormResources.MaxSnapshotsXWillManage_1, PropertiesController.GetApplicationName());
            chkEnableOldestSnapshot.Text = string.Format(CultureInfo.CurrentCulture, FormResources.DeleteSnapshotsOldThanDays_1, PropertiesController.GetApplicationName());
            // Grid columns are bound by property name through nameof, so renaming a
            // CustomActionItem property keeps the bindings in step.
            colCustomInstall.FieldName = nameof(CustomActionItem.WhenInstalling);
            colCustomAction.FieldName = nameof(CustomActionItem.ActionType);
            colCustomCommand.FieldName = nameof(CustomActionItem.Command);
        }

        /// <summary>
        /// Sets the size and location of the window.
        /// </summary>
        protected override void SetWindowSizeAndLocation() {
            const int percentOfParent = 95;
            // Reads the owner's bounds and location to size the window to 95 percent of the owner,
            // so the form needs an owner when this runs.
            SetWindowSizeAndLocation(Owner.Bounds, Owner.Location, percentOfParent);
        }

        /// <inheritdoc />
        protected override void ToggleUIWhileLoading(bool enabled) {
            // The flag means the UI is usable: true stops the busy indicator and false starts it.
            if (enabled) {
                StopBusyIndicator();
            }
            else {
                StartBusyIndicator();
            }
        }

        /// <inheritdoc />
        protected override bool ValidForSave(out string errorMessage) {
            // Checks run in order, so a blank name is reported before a distribution server
            // problem. For example, a name of three spaces fails here whatever
            // _currentDsConfigWillFail holds.
            if (string.IsNullOrWhiteSpace(txtName.Text)) {
                errorMessage = FormResources.ANameMustBeEntered;
                return false;
            }

            if (_currentDsConfigWillFail) {
                errorMessage = FormResources.CurrentDsSelectionWillFailDeploy;
                return false;
            }

            // Success returns an empty message rather than null.
            errorMessage = string.Empty;
            return true;
        }

        /// <summary>
        /// Shows the editor for the given template, opened at the given tab.
        /// </summary>
        /// <returns><c>true</c> if the template was revised.</returns>
        internal bool EditTemplate(IWin32Window owner, DeploymentTemplate template, DeploymentTemplateTabs templateTab, string[] paths) {
            _deploymentTemplate = template;
            // A null path list becomes an empty array, so uxPath.AddRange in OnShownAsync always
            // receives an array.
            _paths = paths ?? Array.Empty<string>();
            // The enum value is used directly as the tab page index.
            _defaultTabIndex = (int)templateTab;
            // ShowDialog blocks until the form closes, so the returned flag covers the whole
            // editing session.
            ShowDialog(owner);
            return _revisedTheTemplate;
        }

        /// <summary>
        /// Shows the given template read only.
        /// </summary>
        internal void ViewTemplate(IWin32Window owner, DeploymentTemplate myTemplate) {
            _deploymentTemplate = myTemplate;
            // No path suggestions are offered while viewing, and OnShownAsync disables the path
            // box as well.
            _paths = Array.Empty<string>();
            _readOnly = true;
            ShowDialog(owner);
        }

        /// <summary>
        /// Adds the custom action to the template.
        /// </summary>
        private void AddCustomActionInternal(CustomActionItem newCustomAction) {
            // The template returns the stored action, and the item keeps it so that later edit and
            // delete calls can reach it through Data.Id.
            newCustomAction.Data = _deploymentTemplate.AddCustomAction(newCustomAction);
        }

        /// <summary>
        /// Handles the CancelClick event of the BtnCancel control.
        /// </summary>
        private void BtnCancelClick(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// Handles the Enter event of the BtnCancel control.
        /// </summary>
        private void BtnCancelEnter(object sender, EventArgs e) {
            // While Cancel has focus, the buttons that need a selected row are turned off.
            btnEditCustomAction.Enabled = btnCopyCustomAction.Enabled = btnDeleteCustomAction.Enabled = false;
        }

        /// <summary>
        /// Handles the ItemClick event of the BtnCopyCustomActionItem control.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031", Justification = "The code is run in an Event Handler.")]
        [SuppressMessage("Microsoft.Design", "CA2201", Justification = "Message is needed to display to user.")]
        private void BtnCopyCustomActionItemClick(object sender, ItemClickEventArgs e) {
            // With multi-select off, the selection holds at most one item. An empty selection does
            // nothing.
            var selectedActions = GetSelectedCustomActions();
            if (selectedActions.Count == 0) {
                return;
            }

            var copyMe = selectedActions.First();
            // The copy constructor builds a new item from the selected one. The new item gets its
            // own Data only through the add below.
            var copiedAction = new CustomActionItem(copyMe);
            // The bound list changes only if the multi-user save of the new action succeeds, so a
            // failed save leaves the grid unchanged. After the refresh, the original row stays
            // selected rather than the copy.
            if (MultiUserPresenter.TrySave(this, () => AddCustomActionInternal(copiedAction), FormResources.PatchDeploymentTemplateTitle,
                _deploymentTemplate.Name)) {
                _customActions.Add(copiedAction);
                RefreshCustomActions(copyMe);
            }
        }

        /// <summary>
        /// Handles the ItemClick event of the BtnDeleteCustomActionItem control.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031", Justification = "The code is run in an Event Handler.")]
        [SuppressMessage("Microsoft.Design", "CA2201", Justification = "Message is needed to display to user.")]
        private void BtnDeleteCustomActionItemClick(object sender, ItemClickEventArgs e) {
            var selectedActions = GetSelectedCustomActions();
            if (selectedActions.Count == 0) {
                return;
            }

            var toRemove = selectedActions.First();

            // People could remove a new custom action that they never saved.
            if (toRemove.Data != null) {
                // Deletion in the template goes through the stored action's Id.
                _deploymentTemplate.DeleteCustomAction(toRemove.Data.Id);
            }

            _customActions.Remove(toRemove);
            // After removal, the first remaining action is selected, or null when the list is now
            // empty.
            RefreshCustomActions(_customActions.FirstOrDefault());
        }

        /// <summary>
        /// Handles the ItemClick event of the BtnEditCustomActionItem control.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031", Justification = "The code is run in an Event Handler.")]
        [SuppressMessage("Microsoft.Design", "CA2201", Justification = "Message is needed to display to user.")]
        private async void BtnEditCustomActionItemClick(object sender, ItemClickEventArgs e) {
            var selectedActions = GetSelectedCustomActions();
            if (selectedActions.Count == 0) {
                return;
            }

            var source = selectedActions.First();
            // A new presenter is created for each edit dialog, and the await resumes on the UI
            // thread before the dialog is shown.
            var presenter = await CustomDeployActionsPresenter.CreateAsync(StateEventAggregator.Default, CancellationToken.None).ConfigureAwait(true);
            // The dialog receives the selected item itself, and after OK its FileType and
            // CustomAction are read back from that same object. The using block disposes the
            // dialog on every path.
            using (var edit = new CustomDeployActions(source, presenter)) {
                edit.ShowDialog(this);
                if (!edit.IsOk) {
                    return;
                }

                // ActionType is display text built from the file type and the action, so it is
                // recomputed after the edit.
                source.ActionType = Map.CustomActionToString(source.FileType, source.CustomAction);
                // Needs source.Data, which rows loaded from the template and rows added through
                // AddCustomActionInternal carry. On success only the grid's data source is
                // refreshed, because the row object is already in the list.
                if (MultiUserPresenter.TrySave(this, () => _deploymentTemplate.EditCustomAction(source.Data.Id, source), FormResources.PatchDeploymentTemplateTitle,
                    _deploymentTemplate.Name)) {
                    gdCustomActions.RefreshDataSource();
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the BtnHelp control.
        /// </summary>
        private void BtnHelpClick(object sender, EventArgs e) {
            HelpController.ShowHelp(355);
        }

        /// <summary>
        /// Handles the ItemClick event of the BtnNewCustomActionItem control.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031", Justification = "The code is run in an Event Handler.")]
        [SuppressMessage("Microsoft.Design", "CA2201", Justification = "Message is needed to display to user.")]
        private async void BtnNewCustomActionItemClick(object sender, ItemClickEventArgs e) {
            // A custom action can only be attached to a template that already has a stored Id, so
            // an unsaved template has to be saved first.
            if (!await IsTemplateValidBeforeCreateCustomActionAsync().ConfigureAwait(true)) {
                return;
            }

            var presenter = await CustomDeployActionsPresenter.CreateAsync(StateEventAggregator.Default, CancellationToken.None).ConfigureAwait(true);
            var newCustomAction = new CustomActionItem();
            using (var add = new CustomDeployActions(newCustomAction, presenter)) {
                add.ShowDialog(this);
                if (add.IsOk) {
                    // If the multi-user save fails, the new item is discarded and never enters the
                    // list.
                    if (!MultiUserPresenter.TrySave(this, () => AddCustomActionInternal(newCustomAction), FormResources.PatchDeploymentTemplateTitle,
                        _deploymentTemplate.Name)) {
                        return;
                    }

                    // The display text is set after the save and before the item is added, so the
                    // grid shows it as soon as the row appears.
                    newCustomAction.ActionType =
                        Map.CustomActionToString(newCustomAction.FileType, newCustomAction.CustomAction);

                    _customActions.Add(newCustomAction);
                    RefreshCustomActions(newCustomAction);
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the BtnSave control.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031", Justification = "The code is run in an Event Handler.")]
        private async void BtnSaveClick(object sender, EventArgs e) {
            // Invalid input shows its message and keeps the dialog open. A failed save also leaves
            // the dialog open so the user can try again.
            if (!ValidForSaveWithErrorMessage()) {
                return;
            }

            if (await SaveTemplateAsync().ConfigureAwait(true)) {
                Close();
            }
        }

        /// <summary>
        /// Handles the Enter event of the BtnSave control.
        /// </summary>
        private void BtnSaveEnter(object sender, EventArgs e) {
            btnEditCustomAction.Enabled = btnCopyCustomAction.Enabled = btnDeleteCustomAction.Enabled = false;
        }

        /// <summary>
        /// Handles the CheckedChanged event of the chkEnableMaxSnapshots control.
        /// </summary>
        private void ChkEnableMaxSnapshotsCheckedChanged(object sender, EventArgs e) {
            // The count box is usable only while its check box is checked.
            numMaxSnapshots.Enabled = chkEnableMaxSnapshots.Checked;
        }

        /// <summary>
        /// Handles the CheckedChanged event of the chkEnableOldestSnapshot control.
        /// </summary>
        private void ChkEnableOldestSnapshotCheckedChanged(object sender, EventArgs e) {
            // The age box is usable only while its check box is checked.
            numOldestSnapshot.Enabled = chkEnableOldestSnapshot.Checked;
        }

        /// <summary>
        /// Chks the show dialog check state changed.
        /// </summary>
        private void ChkShowDialogCheckStateChanged(object sender, EventArgs e) {
            SetAllowDialogInfo(chkShowDialog.Checked);
        }

        /// <summary>
        /// Chks the stagger starts check state changed.
        /// </summary>
        private void ChkStaggerStartsCheckStateChanged(object sender, EventArgs e) {
            // Stagger minutes need both the stagger option and the distribution server radio
            // button. For example, stagger checked with console push selected leaves the box
            // disabled.
            numStaggerMinutes.Enabled = chkStaggerStarts.Checked && rbUseDistroServer.Checked;
        }

        /// <summary>
        /// Handles the CheckStateChanged event of the chkSpecificServer control.
        /// </summary>
        private async void ChkUseSpecificServerCheckStateChanged(object sender, EventArgs e) {
            // The selector state is updated first, so the preview summary reads the new choice.
            ToggleDistributionServerSelectorState();
            await UpdateDistributionServerPreviewSummaryAsync().ConfigureAwait(true);
        }

        /// <summary>
        /// The contacts have been received.
        /// </summary>
        private void ContactsReceived(IList<EmailRecipient> result) {
            emailOptions.SetRecipients(result);
        }

        /// <summary>
        /// Displays the custom action settings.
        /// </summary>
        private void DisplayCustomActionSettings(CustomDeployActionsPresenter presenter) {
            // The presenter is kept in the field and maps each action path to its file type in the
            // loop below.
            _customActionPresenter = presenter;
            foreach (var customActionData in _deploymentTemplate.CustomActions) {
                var pathString = customActionData.PatchActedOn;

                var deploymentAction = customActionData.ActionType;
                CustomActionFileType fileType;
                // An action with no patch path is treated as a patch action and shown with the
                // localized Always text.
                if (string.IsNullOrEmpty(pathString)) {
                    fileType = CustomActionFileType.Patch;
                    pathString = FormResources.Always;
                }
                else {
                    // Skips the first colon and the character after it. For example, Install:
                    // C:\x.msi has its colon at index 7, so the substring starts at index 9 and
                    // yields C:\x.msi. Without a colon, IndexOf returns -1 and the substring
                    // starts at index 1.
                    var startingPath = pathString.Substring(pathString.IndexOf(':') + 2);
                    fileType = _customActionPresenter.GetCustomActionFileType(startingPath);
                }

                // The grid item keeps the full original path text for display, the stored action
                // in Data, and display text built from the file type and the action.
                var item = new CustomActionItem(deploymentAction, fileType, pathString, customActionData.Command) {
                    Data = customActionData,
                    ActionType = Map.CustomActionToString(fileType, deploymentAction)
                };

                _customActions.Add(item);
            }

            // After loading, the first action is selected, or null when the template has none.
            RefreshCustomActions(_customActions.FirstOrDefault());
        }

        /// <summary>
        /// Handles the change of a distribution server config.
        /// </summary>
        private async void DistributionServerConfigChanged(object sender, EventArgs e) {
            await UpdateDistributionServerPreviewSummaryAsync().ConfigureAwait(true);
        }

        private IReadOnlyCollection<CustomActionItem> GetSelectedCustomActions() {
            // Reads the grid's selected rows as items keyed by int, the same key type as the
            // UniqueId key of the bound list.
            return gdCustomActions.GetSelectedEntities<int, CustomActionItem>();
        }

        /// <summary>
        /// Determines whether the template is saved so that a custom action can be created, offering to save it first.
        /// </summary>
        /// <returns>A <see cref="Task"/> returning <see cref="bool"/>.</returns>
        private async Task<bool> IsTemplateValidBeforeCreateCustomActionAsync() {
            // A positive Id means the template is already stored, so no prompt is needed.
            if (_deploymentTemplate.Id > 0) {
                return true;
            }

            if (!_readOnly) {
                // Only a No answer stops here. Any other answer goes on to save the template, and
                // the result of that save decides whether creation continues.
                if (this.ShowSaveQuestion(FormResources.CustomActionSaveTemplateNow, FormResources.DeploymentTemplateTitle) == DialogResult.No) {
                    return false;
                }

                return await SaveTemplateAsync().ConfigureAwait(true);
            }

            // A read-only template without a stored Id cannot be saved from here, so the user is
            // told and creation is refused.
            this.ShowInformation(FormResources.DeploymentTemplateTitle, FormResources.CustomActionValidTemplateRequired);
            return false;
        }
    }
}
