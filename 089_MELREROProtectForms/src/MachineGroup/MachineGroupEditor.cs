/*
 * Edits one machine group held by a MachineGroupPresenter. The editable parts are the group's
 * name, description, path, connection method, server-type scan filter, group credentials and
 * email, and a grid of members built from its discovery filters and virtual systems. Input panels
 * on the tabs raise events that land here. Each handler changes _presenter.MachineGroup and then
 * calls UpdateViewAsync, which rebuilds the member list and re-derives every button's enabled
 * state from ClientPermissions, the group's system status and the grid selection. Editing a member
 * puts it into a per-type modify cache. When the edited value is added back, the old member's
 * credentials, note and email links move to the new one and the old member is deleted. Save, run,
 * copy, install-agent and machine-view actions each save first through SaveMachineGroupAsync.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Win;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using MELRERO.Core;
using MELRERO.Data.Protect.Emails;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Machines.VirtualMachines;
using MELRERO.Data.Services.Credentials;
using MELRERO.Data.Services.Machines;
using MELRERO.Licensing.Protect;
using MELRERO.Protect.Forms.MachineGroup.InputPanels;
using MELRERO.Protect.Forms.Main;
using MELRERO.Telemetry.Protect;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.MachineGroup
{
    /// <summary>
    /// Overrides STForm hooks for layout, loading, showing and saving. The presenter and this form
    /// hold references to each other: the presenter's Editor is set to this form, and almost every
    /// method here reads _presenter.MachineGroup.
    /// </summary>
    internal sealed class MachineGroupEditor : STForm
    {
        /// <summary>
        /// Members shown in the grid, keyed by UniqueId, so AddOrUpdate replaces a row that has the
        /// same key instead of adding a second one. The list starts empty and is bound to
        /// gdDiscoveryFilters in OnLoadAsync, before the first UpdateViewAsync fills it.
        /// </summary>
        private readonly ConcurrentFastBindingList<string, ManagedGroupMember> _members = new ConcurrentFastBindingList<string, ManagedGroupMember>(f => f.UniqueId, new List<ManagedGroupMember>());
        /// <summary>
        /// Holds at most one member under edit per DiscoveryFilterType. IPAddress, IPRange and
        /// IPv6Address are separate keys, so the three IP sub-panels can each be in modify mode at
        /// once. Each entry keeps the original member plus the panel's setters for button text and
        /// cancel visibility.
        /// </summary>
        private readonly Dictionary<DiscoveryFilterType, ModifyDiscoveryFilterCache> _modifyModeCacheDictionary = new Dictionary<DiscoveryFilterType, ModifyDiscoveryFilterCache>();
        private readonly MachineGroupPresenter _presenter;
        /// <summary>
        /// Becomes true only after the run-operation prompt is accepted. The form then closes
        /// through btnCancel, so the caller reads OperationStarted rather than DialogResult to
        /// learn what happened.
        /// </summary>
        private bool _operationStarted;

        /// <summary>
        /// One-shot flag: read once in OnLoadAsync and cleared the first time the Hosted tab is
        /// opened, so the hosted servers are refreshed at most once per form instance.
        /// </summary>
        private bool _refreshHostedVMs;

        /// <summary>
        /// Builds the controls only, and _presenter stays null. The presenter constructor chains
        /// here, and any method that reads _presenter fails if the form was built this way.
        /// </summary>
        public MachineGroupEditor()
        {
            InitializeComponent();

            pnlBackground.LayoutVersion = "2";

            // These run after InitializeComponent, so they override the values set there.
            // txtName's limit becomes 255 instead of 200.
            txtDescription.MaxLength = 255;
            txtName.MaxLength = 255;
            uxPath.Properties.MaxLength = 500;
        }

        /// <summary>
        /// Argument.NotNull rejects a null presenter. Setting Editor gives the presenter a way back
        /// into this form, for example through AddOrUpdateItems and UpdateViewAsync.
        /// </summary>
        public MachineGroupEditor(MachineGroupPresenter presenter) : this()
        {
            Argument.NotNull(presenter, nameof(presenter));

            _presenter = presenter;
            _presenter.Editor = this;
        }

        internal bool OperationStarted => _operationStarted;

        /// <summary>
        /// Rebinds the help topic each time the form is entered, because SetHelpId chooses the
        /// topic from whether the current group is the test-machines group. Design mode skips this
        /// because it has no presenter.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);

            if (IsActuallyDesignMode())
                return;

            SetHelpId();
        }

        /// <summary>
        /// Grid defaults are applied before the stored layout is loaded, so any stored column
        /// settings win over the defaults.
        /// </summary>
        protected override void LoadLayout()
        {
            gdDiscoveryFilters.SetDefaultAppearance();
            gdDiscoveryFilters.SetDefaultColumnValues();
            gdDiscoveryFilters.LoadLayout(LayoutConfigurationStore.ManagedGroupDiscoveryFilters);
            pnlBackground.LoadLayout(LayoutConfigurationStore.MachineGroupEditor);
        }

        /// <summary>
        /// Order matters here. Grid events are subscribed and the grid is bound to _members before
        /// UpdateViewAsync fills it, and the run button stays disabled until UpdateBeginOperation
        /// decides from the presenter. The cancel buttons of every input panel are hidden because
        /// nothing starts in modify mode. The path box offers the presenter's existing paths,
        /// sorted.
        /// </summary>
        protected override Task OnLoadAsync()
        {
            btnRunOperation.Enabled = false;

            SubscribeToEvents();

            // Read once here and consumed by NavAddItemsSelectedPageChanged the first time the
            // Hosted tab is shown.
            _refreshHostedVMs = RefreshPresenter.ShouldAutoRefreshVMServers();

            BindEvents();
            STBarManager.SetDefaultOptions(groupbar);
            STBarManager.SetDefaultOptions(tsMembers2);

            gdDiscoveryFilters.Bind(_members, this);
            ClearInputPanels(DiscoveryFilterType.None);
            // Name and description are written before OnShownAsync attaches the TextChanged
            // handlers, so this initial fill is not pushed back into the presenter.
            txtName.Text = _presenter.MachineGroup.ToMachineGroupName();
            txtDescription.Text = _presenter.MachineGroup.ToMachineGroupDescription();

            inputMachine.SetCancelBtnVisibility(false);
            inputDomain.SetCancelBtnVisibility(false);
            inputIP.SetCancelIndividualBtnVisibility(false);
            inputIP.SetCancelRangeBtnVisibility(false);
            inputIP.SetCancelIPv6BtnVisibility(false);
            inputOfflineVM.SetCancelDirectoryBtnVisibility(false);
            inputOfflineVM.SetCancelVMBtnVisibility(false);
            inputOU.SetCancelBtnVisibility(false);
            uxPath.AddRange(_presenter.Paths.ToSortedArray());
            uxPath.Text = _presenter.MachineGroup.Path;

            // Passing None makes ClearInputPanels empty all five input panels. The token cannot be
            // cancelled, so the only early exit is the Canceled check inside UpdateViewAsync.
            return UpdateViewAsync(_presenter.MachineGroup, MachineGroupPresenter.BuildCombinedDiscoveryFilters(_presenter.MachineGroup), DiscoveryFilterType.None, CancellationToken.None);
        }

        /// <summary>
        /// The TextChanged handlers are attached only after the form is shown. From then on every
        /// keystroke in name or description goes to the presenter. ToggleUIWhileLoading(true) stops
        /// the busy indicator.
        /// </summary>
        protected override Task OnShownAsync()
        {
            ShowMachineNameInput();
            txtName.Focus();
            txtName.TextChanged += NameOrDescriptionChanged;
            txtDescription.TextChanged += NameOrDescriptionChanged;
            ToggleUIWhileLoading(true);

            return Task.CompletedTask;
        }

        protected override void SaveLayout()
        {
            gdDiscoveryFilters.SaveLayout();
            pnlBackground.SaveLayout();
        }

        /// <summary>
        /// Assigns images, binds grid columns to member properties, registers help and applies
        /// permission rules. ApplyLicenseRules reads _presenter.MachineGroup, so outside design
        /// mode the presenter must already be set when this runs.
        /// </summary>
        protected override void SetResources()
        {
            btnHelp.SetImage(SvgImages.Help);
            btnRunOperation.SetImage(SvgImages.PatchScan);
            btnViewInMachineView.SetImage(SvgImages.Machine);
            btnGroupCredentials.SetImage(SvgImages.Key);
            miGroupCredentialsSet.SetImage(SvgImages.Key);
            miGroupCredentialsRemove.SetImage(SvgImages.KeyGray);
            miGroupEmailRemove.SetImage(SvgImages.MailGray);
            miGroupEmailSet.SetImage(SvgImages.MailYellow);
            miHelpMeChooseConnectionMethod.SetImage(SvgImages.Help);
            btnEmail.SetImage(SvgImages.MailYellow);
            btnSelectedRemove.SetImage(SvgImages.MinusSquare);
            btnModify.SetImage(SvgImages.Edit);
            miSelectedWhenScanning.SetImage(SvgImages.CheckGreen);
            miSelectedWhenScanningInclude.SetImage(SvgImages.CheckGreen);
            miSelectedWhenScanningExclude.SetImage(SvgImages.XRed);
            miSelectedCredentials.SetImage(SvgImages.Key);
            miSelectedCredentialsRemove.SetImage(SvgImages.KeyGray);
            miSelectedCredentialsSetAdmin.SetImage(SvgImages.Key);
            miSelectedEmail.SetImage(SvgImages.MailYellow);
            miSelectedEmailRemove.SetImage(SvgImages.MailGray);
            miSelectedEmailSet.SetImage(SvgImages.MailYellow);
            btnInstallAgentSelected.SetImage(SvgImages.AgentDefault);
            miSelectedTest.SetImage(SvgImages.Test);

            SetColumnFieldNames();

            GetHelpProvider().Register(this, HelpTopicIds.DefaultMachineGroupsEditor);
            fpHelpMeChooseConnectionMethod.SetMoreInfoLinkAction(() =>
            {
                HelpController.ShowHelp(HelpTopicIds.UnderstandingAgent);
            });

            ApplyLicenseRules();
        }

        /// <summary>
        /// Sizes and places the form relative to Owner. A null Owner throws here, so the form has
        /// to be shown with an owner.
        /// </summary>
        protected override void SetWindowSizeAndLocation()
        {
            SetWindowSizeAndLocation(Owner.Bounds, Owner.Location, 95);
        }

        /// <summary>
        /// The parameter reads as "UI enabled": true stops the busy indicator and false starts it.
        /// ShowServerConnectingSpinner inverts its own flag before calling this.
        /// </summary>
        protected override void ToggleUIWhileLoading(bool enabled)
        {
            if (enabled)
            {
                StopBusyIndicator();
            }
            else
            {
                StartBusyIndicator();
            }
        }

        /// <summary>
        /// This override accepts every state and reports no error. Checks done elsewhere, such as
        /// the presenter's save, decide whether a save goes ahead.
        /// </summary>
        protected override bool ValidForSave(out string errorMessage)
        {
            errorMessage = string.Empty;

            return true;
        }

        /// <summary>
        /// Merges the given items into the grid by UniqueId, then recomputes menu states and the
        /// run button. Other rows are left in place.
        /// </summary>
        internal void AddOrUpdateItems(IList<ManagedGroupMember> items)
        {
            _members.AddOrUpdate(items);
            DetermineEnabledMenuItems();
            UpdateBeginOperation();
        }

        /// <summary>
        /// Passing DiscoveryFilterType.None makes the rebuild clear every input panel, not just
        /// one.
        /// </summary>
        internal Task UpdateViewAsync(ManagedGroupDetails group, CancellationToken cancellationToken)
        {
            return UpdateViewAsync(group, DiscoveryFilterType.None, cancellationToken);
        }

        /// <summary>
        /// Returns false for a blank name. Also returns false when the presenter rejects the filter
        /// and promptOnDuplicate is true, after showing an error. When promptOnDuplicate is false,
        /// a rejected filter still returns true and still publishes telemetry; the nested-group
        /// caller ignores the result anyway.
        /// </summary>
        private bool AddDiscoveryFilter(TemporaryDiscoveryFilter tempFilter, bool promptOnDuplicate)
        {
            if (String.IsNullOrWhiteSpace(tempFilter.Name))
            {
                return false;
            }

            if (!_presenter.InsertNewDiscoveryFilterIfValid(tempFilter) && promptOnDuplicate)
            {
                // The localized "already exists" text is formatted with the filter's name and
                // shown with the form's title as caption.
                string message = string.Format(CultureInfo.CurrentCulture, FormResources.DiscoveryFilterAlreadyExists, tempFilter.Name);
                STMessageBox.ShowError(this, message, Text);
                return false;
            }

            StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.Details, "add.discoveryFilter.{0}", tempFilter.FilterType));
            return true;
        }

        /// <summary>
        /// True for Domain, Workgroup and OrganizationalUnit members. Also true for a Network
        /// member whose name exactly matches, ordinally, the localized MyDomain or EntireNetwork
        /// text; a Network member with any other name returns false. DetermineEnabledMenuItems
        /// enables Set Browse credentials only when every selected member passes this test.
        /// </summary>
        private static bool AllowsSettingContainerCredential(ManagedGroupMember filter)
        {
            if ((filter.Category == DiscoveryFilterType.Domain) || (filter.Category == DiscoveryFilterType.Workgroup) || (filter.Category == DiscoveryFilterType.OrganizationalUnit) ||
                ((string.Equals(filter.Name, FormResources.MyDomain, StringComparison.Ordinal) == true) && (filter.Category == DiscoveryFilterType.Network)) ||
                ((string.Equals(filter.Name, FormResources.EntireNetwork, StringComparison.Ordinal) == true) && (filter.Category == DiscoveryFilterType.Network)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Enables controls from ClientPermissions and is skipped in design mode. btnRunOperation
        /// is assigned twice, and the CanScan value is the one that stays. Copy needs modify rights
        /// and an already saved group whose SystemGroupOrder is MyTestMachines or None. Selection
        /// menus set here are overwritten later by DetermineEnabledMenuItems.
        /// </summary>
        private void ApplyLicenseRules()
        {
            if (IsActuallyDesignMode())
            {
                return;
            }

            var canManageAgents = ClientPermissions.CanManageAgents;
            btnInstallAgentSelected.SetVisibility(canManageAgents);

            var canModify = ClientPermissions.CanModifyConfiguration;
            ToggleFilters(canModify);

            btnRunOperation.Enabled = canModify;
            btnEmail.Enabled = canModify;
            navAddItems.Enabled = canModify;
            txtName.Enabled = canModify;
            txtDescription.Enabled = canModify;

            // Example: a new group gives false because IsNew is true. A saved user group with
            // order None and modify rights gives true.
            var enableCopyAsNotSystemGroup = canModify
            && !_presenter.MachineGroup.IsNew
            && (_presenter.MachineGroup.SystemGroupOrder == ManagedGroupDefault.MyTestMachines
            || _presenter.MachineGroup.SystemGroupOrder == ManagedGroupDefault.None);

            btnCopy.Enabled = enableCopyAsNotSystemGroup;

            var canScan = ClientPermissions.CanScan;
            lblFilterServer.Enabled = canScan;
            chkFilterDomain.Enabled = canScan;
            chkFilterPrint.Enabled = canScan;
            chkFilterServers.Enabled = canScan;
            chkFilterSql.Enabled = canScan;
            chkFilterWorkstations.Enabled = canScan;
            btnRunOperation.Enabled = canScan;
            miSelectedCredentials.Enabled = true; // Support Hosted VM image browse credentials
        }

        /// <summary>
        /// Awaited by the virtual-systems editor before servers are removed. The Cancel button sets
        /// e.Cancel; any other response goes ahead. An empty new group (blank name, no wildcard
        /// servers, no discovery filters) is removed without saving. Otherwise the group is saved
        /// first, and a failed save cancels the removal.
        /// </summary>
        private async Task BeforeServersRemoved(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string deleteAndSave = FormResources.SaveAndDeleteVirtualServers;
            string deleteDescriptionSave = FormResources.DeleteSelectedServersFromMachineGroup;
            string cancelKeep = FormResources.DoNotSaveKeepVirtualServers;
            string cancelKeepSave = FormResources.YouMustSavePendingChanges;

            var saveDeleteButton = new TaskDialogButton(ButtonId.Save, deleteAndSave, deleteDescriptionSave);
            var cancelKeepButton = new TaskDialogButton(ButtonId.Cancel, FormResources.Cancel, cancelKeep);
            // The response is compared only against the Cancel button's id, so closing the dialog
            // any other way counts as confirming.
            var response = TaskDialog.ShowStandardButtons(this, FormResources.DeleteVirtualServerCaption, FormResources.DeleteVirtualServer, cancelKeepSave, new []{saveDeleteButton, cancelKeepButton}, TaskDialogIcon.Warning);
            if(response == cancelKeepButton.ButtonId)
            {
                e.Cancel = true;
                return;
            }

            // This early return skips the save, so a group the user has not filled in yet is not
            // written just because a server was removed.
            var group = _presenter.MachineGroup;
            if (group.IsNew && string.IsNullOrWhiteSpace(group.Name) &&
                group.SelectWildcardHostedVirtualServers().Count == 0 && group.SelectDiscoveryFilters().Count == 0)
            {
                return;
            }

            // The raiser awaits this handler, so it reads e.Cancel only after the save has ended.
            if (!await SaveMachineGroupAsync(CancellationToken.None).ConfigureAwait(true))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Every event subscribed here must also be removed in UnbindEvents. CanNavigate and
        /// ShowServerConnectingProgress are plain delegate assignments rather than events, so
        /// UnbindEvents leaves them as they are.
        /// </summary>
        private void BindEvents()
        {
            inputMachine.NewItemAdded += BtnAddNewDiscoveryFilterClick;
            inputDomain.NewItemAdded += BtnAddNewDiscoveryFilterClick;
            inputOU.NewItemAdded += BtnAddNewDiscoveryFilterClick;
            inputIP.NewItemAdded += BtnAddNewDiscoveryFilterClick;
            inputOfflineVM.NewItemAdded += BtnAddNewDiscoveryFilterClick;
            inputNested.NewItemsAdded += BtnAddNewDiscoveryFiltersClick;

            inputIP.CancelIndividualClick += CancelDiscoveryFilterModification;
            inputIP.CancelRangeClick += CancelDiscoveryFilterModification;
            inputIP.CancelIPv6Click += CancelDiscoveryFilterModification;
            inputDomain.CancelClick += CancelDiscoveryFilterModification;
            inputMachine.CancelClick += CancelDiscoveryFilterModification;
            inputOfflineVM.CancelVMClick += CancelDiscoveryFilterModification;
            inputOfflineVM.CancelDirectoryClick += CancelDiscoveryFilterModification;
            inputOU.CancelClick += CancelDiscoveryFilterModification;

            inputVirtualEntities.ServersAdded += BtnAddWildcardServerToGroupClick;
            inputVirtualEntities.VirtualEntitiesAdded += BtnAddVirtualEntitiesToGroupClick;
            inputVirtualEntities.VirtualServerCredentialsChanged += SetVirtualServerCredentials;
            inputVirtualEntities.BeforeServersRemoved += BeforeServersRemoved;
            inputVirtualEntities.ServersRemoved += UpdateDiscoveryFilterView;
            inputVirtualEntities.CanNavigate = ToggleVirtualServerLoading;
            inputVirtualEntities.ShowServerConnectingProgress = ShowServerConnectingSpinner;

            inputMachine.BrowseNetworkClick += BtnBrowseNetworkClick;
            inputDomain.BrowseNetworkClick += BtnBrowseNetworkClick;
            inputOU.BrowseNetworkClick += BtnBrowseNetworkClick;

            inputMachine.ImportFromFileClick += BtnImportFromFileClick;
            inputDomain.ImportFromFileClick += BtnImportFromFileClick;
            inputIP.ImportFromIndividualFileClick += BtnImportFromFileClick;
            inputIP.ImportFromRangeFileClick += BtnImportFromFileClick;
            inputOfflineVM.ImportDirectoriesFromFileClick += BtnImportFromFileClick;
            inputOfflineVM.ImportImagesFromFileClick += BtnImportFromFileClick;

            inputDomain.LinkFileClick += BtnLinkFileClick;
            inputMachine.LinkFileClick += BtnLinkFileClick;
            inputIP.LinkFileIndividualClick += BtnLinkFileClick;
            inputIP.LinkFileRangeClick += BtnLinkFileClick;
            inputOfflineVM.LinkDirectoriesClick += BtnLinkFileClick;
            inputOfflineVM.LinkImagesClick += BtnLinkFileClick;
        }

        /// <summary>
        /// Handles Add or Update from single-item panels. When a member of this type is under edit
        /// and the name is unchanged apart from case, the form only leaves modify mode and the
        /// original keeps its settings. Otherwise the filter is added, CheckModificationCache moves
        /// the old member's settings onto it and deletes the old member, and the view is rebuilt.
        /// Example: editing "PC1" and entering "pc1" only exits edit; entering "PC2" adds PC2 with
        /// PC1's credentials, note and email links and removes PC1.
        /// </summary>
        private async void BtnAddNewDiscoveryFilterClick(object sender, NewDiscoveryFilterEventArgs e)
        {
            if (_modifyModeCacheDictionary.TryGetValue(e.NewFilter.FilterType, out var update))
            {
                if (String.Equals(update.FilterUnderEdit.Name, e.NewFilter.Name, StringComparison.OrdinalIgnoreCase))
                {
                    ClearModifyDiscoveryFilterCache(e.NewFilter.FilterType);
                    return;
                }
            }

            // A blank or duplicate name stops here with modify mode still active, so the user can
            // correct the value and press Update again.
            if (AddDiscoveryFilter(e.NewFilter, true) == false)
            {
                return;
            }

            // The await above may finish after the form has started closing. Stopping here keeps
            // the code from touching controls of a cancelled form.
            if (Canceled == true)
            {
                return;
            }

            CheckModificationCache(e.NewFilter);
            var machineGroup = _presenter.MachineGroup;
            var members = MachineGroupPresenter.BuildCombinedDiscoveryFilters(machineGroup);
            await UpdateViewAsync(machineGroup, members, e.NewFilter.FilterType, CancellationToken.None).ConfigureAwait(true);
        }

        /// <summary>
        /// Adds the groups picked on the nested tab. Each one is added without a duplicate prompt,
        /// so duplicates are skipped silently. The wait cursor stays until the rebuilt view,
        /// including its awaited lookups, has finished.
        /// </summary>
        private async void BtnAddNewDiscoveryFiltersClick(object sender, NewDiscoveryFiltersEventArgs e)
        {
            if (e.NewFilters == null)
            {
                return;
            }

            using (new WaitCursor())
            {
                foreach (TemporaryDiscoveryFilter item in e.NewFilters)
                {
                    AddDiscoveryFilter(item, false);
                }

                await UpdateViewAsync(_presenter.MachineGroup, CancellationToken.None).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// The presenter adds the chosen servers and machines. No view rebuild follows here.
        /// </summary>
        private async void BtnAddVirtualEntitiesToGroupClick(object sender,
            GenericEventArgs<IReadOnlyCollection<VirtualServer>, IReadOnlyCollection<CachedVirtualMachine>> e)
        {
            await _presenter.AddVirtualEntitiesToGroupAsync(e.Item1, e.Item2, CancellationToken.None).ConfigureAwait(true);
        }

        private void BtnAddWildcardServerToGroupClick(object sender, VirtualServerCollectionEventArgs e)
        {
            _presenter.AddOrUpdateWildcardServersToGroup(e.Servers);
        }

        /// <summary>
        /// Saves first and stops if the save fails. When the operation prompt is accepted, the flag
        /// is set before the form closes through btnCancel. That click also runs BtnCancelClick,
        /// which cancels pending virtual-entity actions.
        /// </summary>
        private async void BtnBeginScanClick(object sender, EventArgs e)
        {
            if (!await SaveMachineGroupAsync(CancellationToken.None).ConfigureAwait(true))
            {
                return;
            }

            if (await _presenter.PromptOperationAsync().ConfigureAwait(true))
            {
                _operationStarted = true;
                btnCancel.PerformClick();
            }
        }

        /// <summary>
        /// Lets the presenter browse the network for the panel's type and include/exclude choice,
        /// then rebuilds the view from the updated group, clearing every panel.
        /// </summary>
        private async void BtnBrowseNetworkClick(object sender, BrowseNetworkEventArgs e)
        {
            await _presenter.ProcessGroupNetworkBrowseAsync(_presenter.MachineGroup, e.BrowseType, e.Exclude, CancellationToken.None).ConfigureAwait(true);
            await UpdateViewAsync(_presenter.MachineGroup, CancellationToken.None).ConfigureAwait(true);
        }

        /// <summary>
        /// Pending work in the virtual-systems editor is cancelled before closing. btnCancel is
        /// also the form's CancelButton, so the Escape key takes this path too.
        /// </summary>
        private void BtnCancelClick(object sender, EventArgs e)
        {
            inputVirtualEntities.CancelPendingActions();

            Close();
        }

        /// <summary>
        /// Copying is based on the saved group, so a failed save blocks the copy.
        /// </summary>
        private async void BtnCopyGroupClick(object sender, ItemClickEventArgs e)
        {
            if (await SaveMachineGroupAsync(CancellationToken.None).ConfigureAwait(true))
            {
                _presenter.CopyCurrentGroup();
            }
        }

        /// <summary>
        /// The button views are refreshed after each presenter call, so captions, images and Remove
        /// items match the group's new credentials or email state.
        /// </summary>
        private async void BtnGroupCredentialsRemoveClick(object sender, ItemClickEventArgs e)
        {
            await _presenter.RemoveGroupCredentialsAsync(CancellationToken.None).ConfigureAwait(true);
            SetGroupCredentialButtonView();
        }

        private async void BtnGroupCredentialsSetClick(object sender, ItemClickEventArgs e)
        {
            await _presenter.ShowSetCredentialsAsync(CancellationToken.None).ConfigureAwait(true);
            SetGroupCredentialButtonView();
        }

        private async void BtnGroupEmailRemoveClick(object sender, ItemClickEventArgs e)
        {
            await _presenter.RemoveGroupEmailAsync(CancellationToken.None).ConfigureAwait(true);
            SetGroupEmailButtonView();
        }

        private async void BtnGroupEmailSetClick(object sender, ItemClickEventArgs e)
        {
            await _presenter.EditGroupEmailSettingsAsync(this, CancellationToken.None).ConfigureAwait(true);
            SetGroupEmailButtonView();
        }

        /// <summary>
        /// Writes the checkbox filter and path into the group without saving, so the export matches
        /// what the user sees on screen.
        /// </summary>
        private void BtnGroupExportFileClick(object sender, ItemClickEventArgs e)
        {
            SaveServerFilterTypes();

            SavePath();

            MachineGroupExportPresenter.ExportGroup(this, _presenter.MachineGroup);
        }

        private void BtnHelpGroupClick(object sender, EventArgs e)
        {
            StateEventAggregator.Publish(new ShowHelpMessage(HelpIndex));
        }

        /// <summary>
        /// Same flow as BtnBrowseNetworkClick, but the input comes from a file chosen through the
        /// presenter's import.
        /// </summary>
        private async void BtnImportFromFileClick(object sender, ImportFromFileEventArgs e)
        {
            MachineGroupPresenter.ProcessImportFromFile(this, _presenter.MachineGroup, e.BrowseType, e.Exclude);
            await UpdateViewAsync(_presenter.MachineGroup, CancellationToken.None).ConfigureAwait(true);
        }

        /// <summary>
        /// The message is published, and the form closed, only when the presenter returns at least
        /// one machine. Otherwise the form stays open with the group already saved.
        /// </summary>
        private async void BtnInstallAgentSelectedItemClick(object sender, ItemClickEventArgs e)
        {
            // Save the current state incase the user has changed the group name etc.
            if (!await SaveMachineGroupAsync(CancellationToken.None).ConfigureAwait(true))
            {
                return;
            }

            IReadOnlyCollection<ManagedGroupMember> selectedItems = GetSelectedDiscoveryFilters();

            UnmanagedMachinesActionMessage message = _presenter.InstallAgents(selectedItems);
            if (message.Machines != null && message.Machines.AnyFast())
            {
                StateEventAggregator.Publish(message);
                btnCancel.PerformClick();
            }
        }

        /// <summary>
        /// Links a file to the group for the given type and include/exclude choice, then rebuilds
        /// the view.
        /// </summary>
        private async void BtnLinkFileClick(object sender, LinkFileEventArgs e)
        {
            MachineGroupPresenter.ProcessLinkFile(_presenter.MachineGroup, e.BrowseType, e.Exclude);
            await UpdateViewAsync(_presenter.MachineGroup, CancellationToken.None).ConfigureAwait(true);
        }

        /// <summary>
        /// Validation and a successful save must both pass before navigating away. The form closes
        /// after the presenter navigates.
        /// </summary>
        private async void BtnMachineViewClick(object sender, EventArgs e)
        {
            if (!ValidForSaveWithErrorMessage())
            {
                return;
            }

            if (!await SaveMachineGroupAsync(CancellationToken.None).ConfigureAwait(true))
            {
                return;
            }

            _presenter.NavigateToMachineView();
            Close();
        }

        /// <summary>
        /// Only the first selected member is edited. The Modify button is enabled only for exactly
        /// one editable member, so a longer selection does not normally reach here.
        /// </summary>
        private void BtnModifyItemClick(object sender, ItemClickEventArgs e)
        {
            var selectedItem = GetSelectedDiscoveryFilters().FirstOrDefault();
            if(selectedItem == null)
            {
                Trace.Out().Verbose("No item to edit");
                return;
            }
			
            MakeItemAvailableForEdit(selectedItem);
        }

        /// <summary>
        /// Pre-fills the box with the first non-blank note among the selected members. The accepted
        /// text is cut to 100 characters and written to every selected member, so an empty entry
        /// clears all their notes. Example: three rows are selected and only the second has "rack
        /// 4"; the box opens with "rack 4", and OK sets it on all three.
        /// </summary>
        private void BtnNoteItemClick(object sender, ItemClickEventArgs e)
        {
            var selectedItems = GetSelectedDiscoveryFilters();
            var existingNote = selectedItems.FirstOrDefault(s => !string.IsNullOrWhiteSpace(s.Note));

            string defaultText = existingNote == null ? string.Empty : existingNote.Note;
            InputBoxResult result = InputBox.ShowDialog(
                this,
                FormResources.PrefixEnterNoteSelectedItems,
                FormResources.EditNote,
                defaultText,
                s => s.Length <= 100,
                100,
                string.Format(CultureInfo.CurrentCulture, FormResources.TextMustBeXCharactersOrLess_1, 100));
            if (result.Canceled)
            {
                return;
            }

            string note = result.UserText.Chop(100);

            foreach (ManagedGroupMember item in selectedItems)
            {
                item.Note = note;
            }
        }

        /// <summary>
        /// Closes only after validation passes and the save succeeds. A failed save keeps the form
        /// open with the user's changes.
        /// </summary>
        private async void BtnSaveClick(object sender, EventArgs e)
        {
            if (!ValidForSaveWithErrorMessage())
            {
                return;
            }

            if (await SaveMachineGroupAsync(CancellationToken.None).ConfigureAwait(true))
            {
                Close();
            }
        }

        private void BtnSelectedRemoveItemClick(object sender, ItemClickEventArgs e)
        {
            RemoveMembersInternal(GetSelectedDiscoveryFilters());
        }

        /// <summary>
        /// Raised by a panel's cancel button for one type. It leaves modify mode for that type and
        /// empties that panel only.
        /// </summary>
        private void CancelDiscoveryFilterModification(object sender, DiscoveryFilterType type)
        {
            ClearModifyDiscoveryFilterCache(type);
            ClearInputPanels(type);
        }

        /// <summary>
        /// Looks up the newly added filter by exact, case-sensitive name in a freshly built member
        /// list. Each of the cached original's admin credentials, browse credentials and note is
        /// copied over when not null, and its email links are added to the new member. The original
        /// is then deleted and its cache entry cleared. If no member has exactly that name, nothing
        /// is copied and the type stays in modify mode.
        /// </summary>
        private void CheckModificationCache(TemporaryDiscoveryFilter newFilter)
        {
            var members = MachineGroupPresenter.BuildCombinedDiscoveryFilters(_presenter.MachineGroup);
            if (_modifyModeCacheDictionary.TryGetValue(newFilter.FilterType, out var cache))
            {
                var beingModified = members.FirstOrDefault(m => m.Name == newFilter.Name);
                if (beingModified != null)
                {
                    if (cache.FilterUnderEdit.AdministrativeCredentials != null)
                    {
                        beingModified.SetAdminCredentials(cache.FilterUnderEdit.AdministrativeCredentials);
                    }

                    if (cache.FilterUnderEdit.BrowseCredentials != null)
                    {
                        beingModified.SetBrowseCredentials(cache.FilterUnderEdit.BrowseCredentials);
                    }

                    if (cache.FilterUnderEdit.Note != null)
                    {
                        beingModified.Note = cache.FilterUnderEdit.Note;
                    }

                    if (cache.FilterUnderEdit.EmailLinks != null)
                    {
                        foreach (IEmailLink link in cache.FilterUnderEdit.EmailLinks)
                        {
                            beingModified.AddEmailLink(link.EmailRecipientId, link.ReportId);
                        }
                    }

                    // Removal happens after the copy, because the original is the source of the
                    // settings being transferred.
                    RemoveMembersInternal(new[] { cache.FilterUnderEdit });

                    ClearModifyDiscoveryFilterCache(cache.FilterUnderEdit.Category);
                }
            }
        }

        /// <summary>
        /// None clears all five input panels, which excludes the nested-group and hosted panels.
        /// Each IP type clears only its own sub-panel. Any type not listed, such as Workgroup or
        /// VMServer, throws ArgumentOutOfRangeException, so UpdateViewAsync must only receive the
        /// listed types.
        /// </summary>
        private void ClearInputPanels(DiscoveryFilterType newlyAddedFilterType)
        {
            switch (newlyAddedFilterType)
            {
                case DiscoveryFilterType.None:
                    inputMachine.Clear();
                    inputDomain.Clear();
                    inputOfflineVM.Clear();
                    inputOU.Clear();
                    inputIP.Clear();
                    break;
                case DiscoveryFilterType.Machine:
                    inputMachine.Clear();
                    break;
                case DiscoveryFilterType.Domain:
                    inputDomain.Clear();
                    break;
                case DiscoveryFilterType.IPAddress:
                    inputIP.ClearIndividual();
                    break;
                case DiscoveryFilterType.IPRange:
                    inputIP.ClearRange();
                    break;
                case DiscoveryFilterType.OfflineHostDirectory:
                    inputOfflineVM.ClearDirectory();
                    break;
                case DiscoveryFilterType.OfflineImage:
                    inputOfflineVM.ClearImage();
                    break;
                case DiscoveryFilterType.OrganizationalUnit:
                    inputOU.Clear();
                    break;
                case DiscoveryFilterType.IPv6Address:
                    inputIP.ClearIndividualIPv6();
                    break;
                default:
                    throw new ArgumentOutOfRangeException(newlyAddedFilterType.ToString());
            }
        }

        /// <summary>
        /// Puts the type's panel back to Add with its cancel button hidden, then drops the entry.
        /// With None (the default), the whole dictionary is also emptied. Entries removed that way
        /// do not get their button text or cancel visibility reset.
        /// </summary>
        private void ClearModifyDiscoveryFilterCache(DiscoveryFilterType discoveryFilterType = DiscoveryFilterType.None)
        {
            if (_modifyModeCacheDictionary.TryGetValue(discoveryFilterType, out var cache))
            {
                cache.EditButtonTextAction(FormResources.Add);
                cache.SetCancelButtonVisibility(false);
                _modifyModeCacheDictionary.Remove(discoveryFilterType);
            }

            if (discoveryFilterType == DiscoveryFilterType.None)
            {
                _modifyModeCacheDictionary.Clear();
            }
        }

        /// <summary>
        /// Works in two passes. The first enables selection actions whenever something is selected
        /// and the user may modify. After returning on an empty selection, the second narrows them:
        /// Include/Exclude only when all selected members are excludable, Install Agent only when
        /// all are installable, Test when at least one is testable, Modify only for one editable
        /// member. ToggleMachineMenuLicenseStates runs last so system-group rules win.
        /// </summary>
        private void DetermineEnabledMenuItems()
        {
            bool canModify = ClientPermissions.CanModifyConfiguration;

            btnInstallAgentSelected.SetVisibility(canModify);

            IReadOnlyCollection<ManagedGroupMember> selectedItems = GetSelectedDiscoveryFilters();

            int selectedItemsCount = selectedItems.Count;

            bool nothingSelected = selectedItemsCount == 0;  // Selection count will be zero (zero) if there are no rows and nothing is selected.
            bool canMakeAvailableForEdit = !nothingSelected && canModify;
            bool adminCredentialSelectedItems = !nothingSelected && selectedItems.All(MachineGroupPresenter.AreAdminCredentialsAllowed);

            miSelectedCredentials.Enabled = !nothingSelected;
            miSelectedCredentialsSetAdmin.Enabled = adminCredentialSelectedItems;

            btnSelectedRemove.Enabled = canMakeAvailableForEdit;
            btnModify.Enabled = canMakeAvailableForEdit;
            miSelectedWhenScanning.Enabled = canMakeAvailableForEdit;
            miSelectedWhenScanningExclude.Enabled = canMakeAvailableForEdit;
            miSelectedWhenScanningInclude.Enabled = canMakeAvailableForEdit;
            miSelectedEmail.Enabled = canMakeAvailableForEdit;
            btnInstallAgentSelected.Enabled = canMakeAvailableForEdit;
            miSelectedTest.Enabled = canMakeAvailableForEdit;
            btnNote.Enabled = canMakeAvailableForEdit;

            if (nothingSelected)
            {
                return;
            }

            // Example: three members selected, two of them excludable. 3 ≠ 2, so Include, Exclude
            // and the When Scanning submenu are all disabled.
            int excludableCount = selectedItems.Count(filter => filter.IsExcludable);

            miSelectedWhenScanningInclude.Enabled = selectedItemsCount == excludableCount && canModify;

            int installableCount = selectedItems.Count(InstallAgentPresenter.AgentInstallationAllowed);
            btnInstallAgentSelected.Enabled = selectedItemsCount == installableCount && canModify;

            int testableCount = selectedItems.Count(MachineGroupPresenter.IsTestable);
            miSelectedTest.Enabled = testableCount > 0 && canModify;

            // Any selected member whose Category is None blocks both Remove menus and the whole
            // Credentials submenu.
            bool selectionHasOfflineImages = selectedItems.Any(filter => filter.Category == DiscoveryFilterType.None);

            // Browse credentials on VM, Hyper-V or vCenter server members do not count here, so
            // they alone do not enable Remove credentials.
            bool selectionHasAnyCredentials = selectedItems.Any(filter => filter.HasCredentials ||
                                                                         (filter.HasBrowseCredentials && !IsHostedVirtualFilter(filter)));

            miSelectedCredentialsRemove.Enabled = !selectionHasOfflineImages && selectionHasAnyCredentials;

            bool selectionHasAnyEmail = selectedItems.Any(filter => filter.EmailLinks.Any());
            miSelectedEmailRemove.Enabled = !selectionHasOfflineImages && selectionHasAnyEmail;

            bool allSelectedAllowCredentials = selectedItems.Count(AllowsSettingContainerCredential) == selectedItemsCount;
            miSelectedCredentialsSetBrowse.Enabled = allSelectedAllowCredentials;

            // The submenu is enabled when at least one child item is usable and no Category None
            // member is selected. This replaces the earlier non-empty check.
            miSelectedCredentials.Enabled = (miSelectedCredentialsRemove.Enabled
                                        || miSelectedCredentialsSetAdmin.Enabled
                                        || miSelectedCredentialsSetBrowse.Enabled)
                                        && !selectionHasOfflineImages;

            btnModify.Enabled = canModify && OnlyOneEditableItemSelected(selectedItems);

            miSelectedWhenScanningInclude.Enabled = selectedItemsCount == excludableCount && canModify;
            miSelectedWhenScanning.Enabled = miSelectedWhenScanningExclude.Enabled = miSelectedWhenScanningInclude.Enabled;

            ToggleMachineMenuLicenseStates();
        }

        private void FormResize(object sender, EventArgs e)
        {
            fpHelpMeChooseConnectionMethod.SetLocation();
        }

        /// <summary>
        /// Returns the grid's selected rows as members. An empty selection gives an empty
        /// collection, which the callers test for.
        /// </summary>
        private IReadOnlyCollection<ManagedGroupMember> GetSelectedDiscoveryFilters()
        {
            return gdDiscoveryFilters.GetSelectedEntities<string, ManagedGroupMember>();
        }

        /// <summary>
        /// Only PhysicalSystem members that pass IsTestable are kept, as their underlying
        /// DiscoveryFilter data. Virtual systems are dropped, so the result can be empty even when
        /// the Test item is enabled.
        /// </summary>
        private DiscoveryFilter[] GetSelectedTestableDiscoveryFilters()
        {
            IReadOnlyCollection<ManagedGroupMember> selectedItems = GetSelectedDiscoveryFilters();
            var physicalMachines = selectedItems.OfType<PhysicalSystem>();
            var testablePhysicalMachines = from machine in physicalMachines
                where MachineGroupPresenter.IsTestable(machine)
                select machine.Data;
            return testablePhysicalMachines.ToArray();
        }

        private void gvDiscoveryFilters_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            gdDiscoveryFilters.CustomDrawGroupRow(e);
        }

        private void GvDiscoveryFiltersCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            gdDiscoveryFilters.CustomDrawCell(e);
        }

        private void GvDiscoveryFiltersSelectionChanged(object sender, EventArgs e)
        {
            DetermineEnabledMenuItems();
        }

        /// <summary>
        /// The Delete key goes through the Remove button, so it runs the same removal path. The
        /// context-menu key opens the menu only when at least one row is selected.
        /// </summary>
        private void GvManagedGroupMembersKeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    btnSelectedRemove.PerformClick();
                    break;
                default:
                    bool isMenuKeyPress = (e.KeyData == Keys.Apps);
                    if (isMenuKeyPress && GetSelectedDiscoveryFilters().Count > 0)
                    {
                        SetMenuStateAndShow();
                    }
                    break;
            }
        }

        /// <summary>
        /// A right click opens the menu even with no selection. DetermineEnabledMenuItems has then
        /// disabled every selection action.
        /// </summary>
        private void GvManagedGroupMembersMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                SetMenuStateAndShow();
            }
        }

        /// <summary>
        /// True for any group that is not a system group, and for the test-machines group. These
        /// are the groups whose members and filters can be changed.
        /// </summary>
        private static bool IsCurrentGroupUserCreatedOrTestGroup(ManagedGroupDetails group)
        {
            return !group.System || MachineGroupPresenter.IsMyTestMachines(group);
        }

        private static bool IsHostedVirtualFilter(ManagedGroupMember filter)
        {
            return filter.Category == DiscoveryFilterType.VMServer ||
                   filter.Category == DiscoveryFilterType.HvServer ||
                   filter.Category == DiscoveryFilterType.VCenterServer;
        }

        /// <summary>
        /// Loads the member into its panel, caches it with that panel's setters, and switches to
        /// the matching tab. IPAddress and IPv6Address share SetAddress but have separate button
        /// setters and cancel events. Offline images carry only their path, and directories also
        /// carry IncludeChild. The accepted types are the eight listed in
        /// OnlyOneEditableItemSelected; any other category throws InvalidOperationException.
        /// </summary>
        private void MakeItemAvailableForEdit(ManagedGroupMember item)
        {
            switch (item.Category)
            {
                case DiscoveryFilterType.Machine:
                    inputMachine.SetValues(item.Name, item.IsExcluded);
                    SetModifyDiscoveryFilterCache(item, inputMachine.SetAddButtonText, inputMachine.SetCancelBtnVisibility);
                    navAddItems.SelectedTabPage = tpMachineName;
                    break;
                case DiscoveryFilterType.Domain:
                    inputDomain.SetValues(item.Name, item.IsExcluded);
                    SetModifyDiscoveryFilterCache(item, inputDomain.SetAddButtonText, inputDomain.SetCancelBtnVisibility);
                    navAddItems.SelectedTabPage = tpDomainName;
                    break;
                case DiscoveryFilterType.OfflineImage:
                    inputOfflineVM.SetOfflinePath(item.Name);
                    SetModifyDiscoveryFilterCache(item, inputOfflineVM.SetAddImageButtonText, inputOfflineVM.SetCancelVMBtnVisibility);
                    navAddItems.SelectedTabPage = tpImages;
                    break;
                case DiscoveryFilterType.OfflineHostDirectory:
                    inputOfflineVM.SetOfflineDirectory(item.Name, item.IncludeChild);
                    SetModifyDiscoveryFilterCache(item, inputOfflineVM.SetAddDirectoryButtonText, inputOfflineVM.SetCancelDirectoryBtnVisibility);
                    navAddItems.SelectedTabPage = tpImages;
                    break;
                case DiscoveryFilterType.IPAddress:
                    inputIP.SetAddress(item.Name, item.IsExcluded);
                    SetModifyDiscoveryFilterCache(item, inputIP.SetAddIndividualButtonText, inputIP.SetCancelIndividualBtnVisibility);
                    navAddItems.SelectedTabPage = tpIPAddresses;
                    break;
                case DiscoveryFilterType.IPRange:
                    inputIP.SetRange(item.Name, item.IsExcluded);
                    SetModifyDiscoveryFilterCache(item, inputIP.SetAddRangeButtonText, inputIP.SetCancelRangeBtnVisibility);
                    navAddItems.SelectedTabPage = tpIPAddresses;
                    break;
                case DiscoveryFilterType.IPv6Address:
                    inputIP.SetAddress(item.Name, item.IsExcluded);
                    SetModifyDiscoveryFilterCache(item, inputIP.SetAddIPv6ButtonText, inputIP.SetCancelIPv6BtnVisibility);
                    navAddItems.SelectedTabPage = tpIPAddresses;
                    break;
                case DiscoveryFilterType.OrganizationalUnit:
                    inputOU.SetValue(item.Name);
                    SetModifyDiscoveryFilterCache(item, inputOU.SetAddButtonText, inputOU.SetCancelBtnVisibility);
                    navAddItems.SelectedTabPage = tpOrganizationalUnits;
                    break;
                default:
                    throw new InvalidOperationException($"Item type for edit is not supported: {item.Category}");
            }
        }

        /// <summary>
        /// The connection-method items write the method to the group and refresh the Connect By
        /// caption, image and check marks. They only take effect on the next save.
        /// </summary>
        private void MiFqdnClick(object sender, ItemClickEventArgs e)
        {
            SetConnectionMethod(ConnectionMethod.FQDN);
        }

        private void MiHelpMeChooseConnectionMethodClick(object sender, ItemClickEventArgs e)
        {
            fpHelpMeChooseConnectionMethod.ShowPopup();
        }

        private void MiIPAddressClick(object sender, ItemClickEventArgs e)
        {
            SetConnectionMethod(ConnectionMethod.IPAddress);
        }

        /// <summary>
        /// These handlers pass the current selection to the presenter. None of them rebuilds the
        /// view itself.
        /// </summary>
        private async void MiSelectedCredentialsRemoveItemClick(object sender, ItemClickEventArgs e)
        {
            await _presenter.RemoveCredentialsAsync(GetSelectedDiscoveryFilters(), CancellationToken.None).ConfigureAwait(true);
        }

        /// <summary>
        /// The first selected member's admin credentials seed the presenter's dialog. First()
        /// throws on an empty selection, and the menu item is enabled only when at least one
        /// selected member allows admin credentials.
        /// </summary>
        private async void MiSelectedCredentialsSetAdminItemClick(object sender, ItemClickEventArgs e)
        {
            IReadOnlyCollection<ManagedGroupMember> selectedItems = GetSelectedDiscoveryFilters();
            UserCredential credentials = selectedItems.First().AdministrativeCredentials;
            await _presenter.SetDiscoveryFilterCredentialsAsync(credentials, selectedItems, MachineGroupPresenter.ApplyAdminCredentials, CancellationToken.None).ConfigureAwait(true);
        }

        /// <summary>
        /// Same as the admin handler, but seeded from the first member's browse credentials and
        /// applied through ApplyBrowseCredentials.
        /// </summary>
        private async void MiSelectedCredentialsSetBrowseItemClick(object sender, ItemClickEventArgs e)
        {
            IReadOnlyCollection<ManagedGroupMember> selectedItems = GetSelectedDiscoveryFilters();
            UserCredential credentials = selectedItems.First().BrowseCredentials;
            await _presenter.SetDiscoveryFilterCredentialsAsync(credentials, selectedItems, MachineGroupPresenter.ApplyBrowseCredentials, CancellationToken.None).ConfigureAwait(true);
        }

        private async void MiSelectedEmailRemoveItemClick(object sender, ItemClickEventArgs e)
        {
            await _presenter.RemoveEmailAsync(GetSelectedDiscoveryFilters(), CancellationToken.None).ConfigureAwait(true);
        }

        private async void MiSelectedEmailSetItemClick(object sender, ItemClickEventArgs e)
        {
            await _presenter.ChangeEmailAsync(this, GetSelectedDiscoveryFilters(), CancellationToken.None).ConfigureAwait(true);
        }

        /// <summary>
        /// Only testable physical members are passed. The array may be empty when the selection
        /// holds only virtual or untestable members.
        /// </summary>
        private void MiSelectedTestItemClick(object sender, ItemClickEventArgs e)
        {
            DiscoveryFilter[] machines = GetSelectedTestableDiscoveryFilters();
            _presenter.TestItems(machines);
        }

        private async void MiSelectedWhenScanningExcludeItemClick(object sender, ItemClickEventArgs e)
        {
            await _presenter.SetExcludedAsync(GetSelectedDiscoveryFilters(), CancellationToken.None).ConfigureAwait(true);
        }

        private async void MiSelectedWhenScanningIncludeItemClick(object sender, ItemClickEventArgs e)
        {
            await _presenter.SetIncludedAsync(GetSelectedDiscoveryFilters(), CancellationToken.None).ConfigureAwait(true);
        }

        private void MiUseConsoleWideSettingClick(object sender, ItemClickEventArgs e)
        {
            SetConnectionMethod(ConnectionMethod.NotSpecified);
        }

        /// <summary>
        /// Trimmed name and description go to the presenter on every keystroke. Export needs a
        /// non-blank name and a non-system group, the same rule UpdateSystemGroupView applies.
        /// </summary>
        private void NameOrDescriptionChanged(object sender, EventArgs e)
        {
            string name = this.txtName.Text.Trim();
            string description = this.txtDescription.Text.Trim();
            _presenter.SetNameAndDescription(name, description);

            bool groupNameHasText = !string.IsNullOrWhiteSpace(name);

            btnExport.Enabled = groupNameHasText && !_presenter.MachineGroup.System;
        }

        /// <summary>
        /// The nested-group list is fetched again each time its tab is opened. The Hosted tab
        /// refreshes all servers only on its first visit when auto-refresh was due, and then
        /// records the refresh time.
        /// </summary>
        private async void NavAddItemsSelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            if (navAddItems.SelectedTabPage == tpNestedGroup)
            {
                await UpdateNestedGroupListAsync().ConfigureAwait(true);
            }
            else if (_refreshHostedVMs && navAddItems.SelectedTabPage == tpHosted)
            {
                _refreshHostedVMs = false;
                await inputVirtualEntities.RefreshAllServersAsync().ConfigureAwait(true);
                RefreshPresenter.StoreVMServerRefreshTime();
            }
        }

        /// <summary>
        /// The current group's Id is passed along with the summaries to the nested-group panel.
        /// </summary>
        private void NestedGroupsLoaded(IEnumerable<MachineGroupSummaryItem> results)
        {
            inputNested.SetMachineGroups(results, _presenter.MachineGroup.Id);
        }

        /// <summary>
        /// True only when exactly one member is selected and its category is one of the eight that
        /// MakeItemAvailableForEdit handles. Examples: one Machine gives true, one VMServer gives
        /// false, two Machines give false.
        /// </summary>
        private static bool OnlyOneEditableItemSelected(IReadOnlyCollection<ManagedGroupMember> selectedItems)
        {
            switch (selectedItems.Count)
            {
                case 1:
                    DiscoveryFilterType category = selectedItems.First().Category;
                    switch (category)
                    {
                        case DiscoveryFilterType.Machine:
                        case DiscoveryFilterType.Domain:
                        case DiscoveryFilterType.OfflineHostDirectory:
                        case DiscoveryFilterType.OfflineImage:
                        case DiscoveryFilterType.OrganizationalUnit:
                        case DiscoveryFilterType.IPAddress:
                        case DiscoveryFilterType.IPRange:
                        case DiscoveryFilterType.IPv6Address:
                            return true;
                    }
                    break;
            }

            return false;
        }

        /// <summary>
        /// Virtual systems and physical systems are passed to the presenter as separate Data
        /// arrays; members of other types are only removed from the grid. List-change events are
        /// switched off during the loop so the grid does not refresh once per row. The finally
        /// block turns them back on, refreshes once and recomputes buttons even if a Remove call
        /// throws.
        /// </summary>
        private void RemoveMembersInternal(IReadOnlyCollection<ManagedGroupMember> membersToDelete)
        {
            _presenter.DeleteVirtualSystems(membersToDelete.OfType<VirtualSystem>().Select(s => s.Data).ToArray());
            _presenter.DeleteDiscoveryFilters(membersToDelete.OfType<PhysicalSystem>().Select(s => s.Data).ToArray());

            try
            {
                _members.RaiseListChangedEvents = false;
                foreach (ManagedGroupMember member in membersToDelete)
                {
                    _members.Remove(member);
                }
            }
            finally
            {
                _members.RaiseListChangedEvents = true;
                gdDiscoveryFilters.RefreshDataSource();
                DetermineEnabledMenuItems();
                UpdateBeginOperation();
            }
        }

        /// <summary>
        /// The checkboxes and path are written into the group before the presenter saves, so the
        /// save sees the current screen state. ConfigureAwait(true) keeps the continuation, and the
        /// disposal of the wait cursor, on the UI thread.
        /// </summary>
        private async Task<bool> SaveMachineGroupAsync(CancellationToken cancellationToken)
        {
            SaveServerFilterTypes();
            SavePath();

            using (new WaitCursor())
            {
                return await _presenter.SaveCurrentManagedGroupAsync(cancellationToken).ConfigureAwait(true);
            }
        }

        private void SavePath()
        {
            _presenter.MachineGroup.SetPath(uxPath.Text.Trim());
        }

        /// <summary>
        /// Rebuilds the flag value from scratch: reset to None, then one UpdateServerFilter call
        /// per checkbox with its state and flag. If the result is still None, All is stored
        /// instead. Example: only Servers and SQL checked gives a value containing those flags;
        /// nothing checked gives All.
        /// </summary>
        private void SaveServerFilterTypes()
        {
            _presenter.MachineGroup.ServerFilter = ServerFilterTypes.None;
            _presenter.UpdateServerFilter(chkFilterServers.Checked, ServerFilterTypes.Server);
            _presenter.UpdateServerFilter(chkFilterWorkstations.Checked, ServerFilterTypes.Workstation);
            _presenter.UpdateServerFilter(chkFilterSql.Checked, ServerFilterTypes.SQL);
            _presenter.UpdateServerFilter(chkFilterDomain.Checked, ServerFilterTypes.DomainController);
            _presenter.UpdateServerFilter(chkFilterPrint.Checked, ServerFilterTypes.Printer);

            if (_presenter.MachineGroup.ServerFilter == ServerFilterTypes.None)
            {
                _presenter.MachineGroup.ServerFilter = ServerFilterTypes.All;
            }
        }

        /// <summary>
        /// These strings must match member property names, because the grid binds columns by name.
        /// A renamed property leaves its column empty without any compile error.
        /// </summary>
        private void SetColumnFieldNames()
        {
            colDiscoveryFilterType.FieldName = "CategoryText";
            colDiscoveryFilterName.FieldName = "Name";
            colDiscoveryFilterBrowseCredential.FieldName = "BrowseCredentialsText";
            colDiscoveryFilterAdminCredential.FieldName = "AdministrativeCredentialsText";
            colDiscoveryFilterEmailOptions.FieldName = "EmailAssociatedText";
            colDiscoveryFilterWhenScanning.FieldName = "ExcludedText";
            colDiscoveryFilterNote.FieldName = "Note";
        }

        /// <summary>
        /// IP address and FQDN show "Connect by" with that method. NotSpecified, or any other
        /// value, shows the plain caption. The Machine image marks the console-wide default and the
        /// MachineGroup image marks a group-level choice.
        /// </summary>
        private void SetConnectByButtonView()
        {
            ConnectionMethod connectOptions = _presenter.MachineGroup.ConnectionMethod;
            switch (connectOptions)
            {
                case ConnectionMethod.IPAddress:
                    btnConnectBy.Caption = string.Format(CultureInfo.CurrentCulture, FormResources.ConnectBy_1, FormResources.IpAddress);
                    break;
                case ConnectionMethod.FQDN:
                    btnConnectBy.Caption = string.Format(CultureInfo.CurrentCulture, FormResources.ConnectBy_1, FormResources.Fqdn);
                    break;
                case ConnectionMethod.NotSpecified:
                default:
                    btnConnectBy.Caption = FormResources.ConnectBy;
                    break;
            }

            btnConnectBy.SetImage((connectOptions == ConnectionMethod.NotSpecified) ? SvgImages.Machine : SvgImages.MachineGroup);

            SetConnectionMethodMenuCheckMark();
        }

        private void SetConnectionMethod(ConnectionMethod connectionMethod)
        {
            _presenter.MachineGroup.ConnectionMethod = connectionMethod;
            SetConnectByButtonView();
        }

        /// <summary>
        /// At most one of the three items is checked; a value outside the three leaves all
        /// unchecked.
        /// </summary>
        private void SetConnectionMethodMenuCheckMark()
        {
            ConnectionMethod connectOptions = _presenter.MachineGroup.ConnectionMethod;
            miIPAddress.Checked = connectOptions == ConnectionMethod.IPAddress;
            miFqdn.Checked = connectOptions == ConnectionMethod.FQDN;
            miUseConsoleWideSetting.Checked = connectOptions == ConnectionMethod.NotSpecified;
        }

        /// <summary>
        /// The caption shows the credential's Name, or the default text when no credential is set.
        /// Remove is enabled only when a credential exists.
        /// </summary>
        private void SetGroupCredentialButtonView()
        {
            UserCredential user = _presenter.MachineGroup.GroupCredentials;
            btnGroupCredentials.Caption = user?.Name ?? FormResources.Credentials;
            btnGroupCredentials.SetImage(user is null ? SvgImages.KeyGray : SvgImages.Key);

            miGroupCredentialsRemove.Enabled = !(user is null);
        }

        private void SetGroupEmailButtonView()
        {
            bool emailAssigned = _presenter.MachineGroup.HasEmailAssigned;
            btnEmail.SetImage(emailAssigned ? SvgImages.MailYellow : SvgImages.MailGray);
            miGroupEmailRemove.Enabled = emailAssigned;
        }

        /// <summary>
        /// The test-machines group gets its own help topic; every other group uses the general
        /// editor topic.
        /// </summary>
        private void SetHelpId()
        {
            GetHelpProvider().Bind(this, MachineGroupPresenter.IsMyTestMachines(_presenter.MachineGroup) 
                ? HelpTopicIds.DefaultMyTestMachines : 
                HelpTopicIds.DefaultMachineGroupsEditor);
        }

        private void SetMachineGroupMembers(IReadOnlyCollection<ManagedGroupMember> members)
        {
            //This could happen if the user quits quickly before the initial load completes
            if (Canceled)
            {
                return;
            }

            // SetBindingValues fills _members from the rebuilt collection. ExpandAll then opens
            // every group row.
            gdDiscoveryFilters.SetBindingValues(_members, members);
            gdDiscoveryFilters.ExpandAll();
        }

        private void SetMachineViewLink(bool enabled)
        {
            btnViewInMachineView.Enabled = enabled;
        }

        private void SetMenuStateAndShow()
        {
            DetermineEnabledMenuItems();
            cmMembers.ShowPopup(MousePosition);
        }

        /// <summary>
        /// Any earlier entry for the same category is replaced, so starting a second edit of the
        /// same type discards the first without transferring anything. The panel then shows Update
        /// and its cancel button.
        /// </summary>
        private void SetModifyDiscoveryFilterCache(ManagedGroupMember item, Action<string> setButtonTextAction, Action<bool> setCancelBtnVisibility)
        {
            if (_modifyModeCacheDictionary.ContainsKey(item.Category))
            {
                _modifyModeCacheDictionary.Remove(item.Category);
            }

            _modifyModeCacheDictionary.Add(item.Category, new ModifyDiscoveryFilterCache(item, setButtonTextAction, setCancelBtnVisibility));
            setButtonTextAction(FormResources.Update);
            setCancelBtnVisibility(true);
        }

        /// <summary>
        /// When the stored value is All, the checkboxes are left as they are (unchecked on first
        /// load), which is how SaveServerFilterTypes writes All back. Otherwise each box reflects
        /// its bit. Example: Server|Printer checks Servers and Print only.
        /// </summary>
        private void SetServerFilterTypes()
        {
            if (_presenter.MachineGroup.ServerFilter != ServerFilterTypes.All)
            {
                chkFilterPrint.Checked = (_presenter.MachineGroup.ServerFilter & ServerFilterTypes.Printer) == ServerFilterTypes.Printer;
                chkFilterSql.Checked = (_presenter.MachineGroup.ServerFilter & ServerFilterTypes.SQL) == ServerFilterTypes.SQL;
                chkFilterWorkstations.Checked = (_presenter.MachineGroup.ServerFilter & ServerFilterTypes.Workstation) == ServerFilterTypes.Workstation;
                chkFilterServers.Checked = (_presenter.MachineGroup.ServerFilter & ServerFilterTypes.Server) == ServerFilterTypes.Server;
                chkFilterDomain.Checked = (_presenter.MachineGroup.ServerFilter & ServerFilterTypes.DomainController) == ServerFilterTypes.DomainController;
            }
        }

        private async void SetVirtualServerCredentials(object sender, GenericEventArgs<VirtualServer> server)
        {
            await _presenter.UpdateVirtualServerCredentialsAsync(server, CancellationToken.None).ConfigureAwait(true);
        }

        private void ShowMachineNameInput()
        {
            navAddItems.SelectedTabPage = tpMachineName;
        }

        /// <summary>
        /// Called by the virtual-systems editor. A shown spinner means busy, so the flag is
        /// inverted for ToggleUIWhileLoading.
        /// </summary>
        private void ShowServerConnectingSpinner(bool isShown)
        {
            ToggleUIWhileLoading(!isShown);
        }

        private void SubscribeToEvents()
        {
            btnHelp.Click += BtnHelpGroupClick;
            gvDiscoveryFilters.SelectionChanged += GvDiscoveryFiltersSelectionChanged;
            gdDiscoveryFilters.KeyUp += GvManagedGroupMembersKeyUp;
            gdDiscoveryFilters.MouseUp += GvManagedGroupMembersMouseUp;
        }

        /// <summary>
        /// The checkboxes stay disabled without modify rights, whatever the caller passes.
        /// </summary>
        private void ToggleFilters(bool enabled)
        {
            enabled = enabled && ClientPermissions.CanModifyConfiguration;
            chkFilterDomain.Enabled = enabled;
            chkFilterPrint.Enabled = enabled;
            chkFilterServers.Enabled = enabled;
            chkFilterSql.Enabled = enabled;
            chkFilterWorkstations.Enabled = enabled;
        }

        /// <summary>
        /// Drops Install Agent without modify rights, then applies the system-group restrictions of
        /// the current group.
        /// </summary>
        private void ToggleMachineMenuLicenseStates()
        {
            bool canModify = ClientPermissions.CanModifyConfiguration;
            btnInstallAgentSelected.Enabled = canModify && btnInstallAgentSelected.Enabled;

            var isCurrentGroupUserCreatedOrTestGroup = IsCurrentGroupUserCreatedOrTestGroup(_presenter.MachineGroup);
            ToggleSystemGroupEnabledMenuItems(isCurrentGroupUserCreatedOrTestGroup);
        }

        /// <summary>
        /// For groups that cannot be edited, or without modify rights, disables the add tabs and
        /// Remove and turns off When Scanning. When enabled, Remove is switched on and When
        /// Scanning keeps its current state.
        /// </summary>
        private void ToggleSystemGroupEnabledMenuItems(bool enabled)
        {
            enabled = enabled && ClientPermissions.CanModifyConfiguration;
            navAddItems.Enabled = enabled;
            btnSelectedRemove.Enabled = enabled;
            miSelectedWhenScanning.Enabled = miSelectedWhenScanning.Enabled & enabled;
        }

        /// <summary>
        /// Assigned to CanNavigate. Enables or disables the whole form while the virtual-systems
        /// editor loads servers.
        /// </summary>
        private void ToggleVirtualServerLoading(bool isEnabled)
        {
            Enabled = isEnabled;
        }

        /// <summary>
        /// Mirrors BindEvents plus the grid events from SubscribeToEvents. Dispose calls it so the
        /// input panels no longer call into this form.
        /// </summary>
        private void UnbindEvents()
        {
            gvDiscoveryFilters.SelectionChanged -= GvDiscoveryFiltersSelectionChanged;
            gdDiscoveryFilters.KeyUp -= GvManagedGroupMembersKeyUp;
            gdDiscoveryFilters.MouseUp -= GvManagedGroupMembersMouseUp;

            inputMachine.NewItemAdded -= BtnAddNewDiscoveryFilterClick;
            inputDomain.NewItemAdded -= BtnAddNewDiscoveryFilterClick;
            inputOU.NewItemAdded -= BtnAddNewDiscoveryFilterClick;
            inputIP.NewItemAdded -= BtnAddNewDiscoveryFilterClick;
            inputOfflineVM.NewItemAdded -= BtnAddNewDiscoveryFilterClick;

            inputIP.CancelIndividualClick -= CancelDiscoveryFilterModification;
            inputIP.CancelRangeClick -= CancelDiscoveryFilterModification;
            inputIP.CancelIPv6Click -= CancelDiscoveryFilterModification;
            inputDomain.CancelClick -= CancelDiscoveryFilterModification;
            inputMachine.CancelClick -= CancelDiscoveryFilterModification;
            inputOfflineVM.CancelVMClick -= CancelDiscoveryFilterModification;
            inputOfflineVM.CancelDirectoryClick -= CancelDiscoveryFilterModification;
            inputOU.CancelClick -= CancelDiscoveryFilterModification;

            inputNested.NewItemsAdded -= BtnAddNewDiscoveryFiltersClick;

            inputVirtualEntities.ServersAdded -= BtnAddWildcardServerToGroupClick;
            inputVirtualEntities.VirtualEntitiesAdded -= BtnAddVirtualEntitiesToGroupClick;
            inputVirtualEntities.VirtualServerCredentialsChanged -= SetVirtualServerCredentials;
            inputVirtualEntities.BeforeServersRemoved -= BeforeServersRemoved;
            inputVirtualEntities.ServersRemoved -= UpdateDiscoveryFilterView;

            inputMachine.BrowseNetworkClick -= BtnBrowseNetworkClick;
            inputDomain.BrowseNetworkClick -= BtnBrowseNetworkClick;
            inputOU.BrowseNetworkClick -= BtnBrowseNetworkClick;

            inputMachine.ImportFromFileClick -= BtnImportFromFileClick;
            inputDomain.ImportFromFileClick -= BtnImportFromFileClick;
            inputIP.ImportFromIndividualFileClick -= BtnImportFromFileClick;
            inputIP.ImportFromRangeFileClick -= BtnImportFromFileClick;
            inputOfflineVM.ImportDirectoriesFromFileClick -= BtnImportFromFileClick;
            inputOfflineVM.ImportImagesFromFileClick -= BtnImportFromFileClick;

            inputDomain.LinkFileClick -= BtnLinkFileClick;
            inputMachine.LinkFileClick -= BtnLinkFileClick;
            inputIP.LinkFileIndividualClick -= BtnLinkFileClick;
            inputIP.LinkFileRangeClick -= BtnLinkFileClick;
            inputOfflineVM.LinkDirectoriesClick -= BtnLinkFileClick;
            inputOfflineVM.LinkImagesClick -= BtnLinkFileClick;
        }

        private void UpdateBeginOperation()
        {
            btnRunOperation.Enabled = _presenter.IsAbleToRunOperation();
        }

        /// <summary>
        /// The presenter is read once into a local. The rebuild runs only when the group is still
        /// available after the refresh.
        /// </summary>
        private async void UpdateDiscoveryFilterView(object sender, VirtualServerCollectionEventArgs e)
        {
            MachineGroupPresenter presenter = _presenter;

            if (presenter != null)
            {
                await presenter.RefreshAsync().ConfigureAwait(true);
            }

            if (presenter?.MachineGroup != null)
            {
                await UpdateViewAsync(presenter.MachineGroup, CancellationToken.None).ConfigureAwait(true);
            }
        }

        private async Task UpdateNestedGroupListAsync()
        {
            IReadOnlyList<MachineGroupSummaryItem> results = await MachineGroupController.FindAllSummariesAsync(CancellationToken.None).ConfigureAwait(true);
            NestedGroupsLoaded(results);
        }

        /// <summary>
        /// System groups get read-only name, description and path. Filters and add tabs stay usable
        /// only for non-system groups and the test-machines group.
        /// </summary>
        private void UpdateSystemGroupView(ManagedGroupDetails group)
        {
            SetHelpId();

            bool allowUserInput = !group.System;

            txtName.Enabled = allowUserInput;
            txtDescription.Enabled = allowUserInput;
            uxPath.Enabled = allowUserInput;

            if (allowUserInput == false)
            {
                txtName.ApplyReadOnlyStyle();
                txtDescription.ApplyReadOnlyStyle();
            }

            btnExport.Enabled = allowUserInput && !string.IsNullOrWhiteSpace(group.Name);

            bool isCurrentGroupUserCreatedOrTestGroup = IsCurrentGroupUserCreatedOrTestGroup(group);
            ToggleFilters(isCurrentGroupUserCreatedOrTestGroup);
            ToggleSystemGroupEnabledMenuItems(isCurrentGroupUserCreatedOrTestGroup);
        }

        /// <summary>
        /// Returns without touching controls once the form is cancelled, then rebuilds the member
        /// list from the group.
        /// </summary>
        private async Task UpdateViewAsync(ManagedGroupDetails group, DiscoveryFilterType newlyAddedFilterType, CancellationToken cancellationToken)
        {
            if (Canceled)
            {
                return;
            }

            List<ManagedGroupMember> members = MachineGroupPresenter.BuildCombinedDiscoveryFilters(group);

            await UpdateViewAsync(group, members, newlyAddedFilterType, cancellationToken).ConfigureAwait(true);
        }

        /// <summary>
        /// Both lookups start before the synchronous refresh, so they run while the controls
        /// update. Persisted servers are fetched only while the hosted editor holds none. Members
        /// are bound before DetermineEnabledMenuItems so the selection reflects the new rows. The
        /// awaits come last, and their results fill the hosted editor and the nested-group panel.
        /// </summary>
        private async Task UpdateViewAsync(ManagedGroupDetails group, IReadOnlyCollection<ManagedGroupMember> members, DiscoveryFilterType newlyAddedFilterType, CancellationToken cancellationToken)
        {
            var findNestedGroups = MachineGroupController.FindAllSummariesAsync(cancellationToken);

            ClearInputPanels(newlyAddedFilterType);
            Task<IReadOnlyList<VirtualServer>> getVirtualServers = null;
            if (inputVirtualEntities.ServerCount == 0)
            {
                getVirtualServers = VirtualServerController.FindAllPersistedServersAsync(cancellationToken);
            }

            SetMachineViewLink(true);
            UpdateSystemGroupView(group);

            SetGroupCredentialButtonView();
            SetGroupEmailButtonView();
            SetConnectByButtonView();
            SetServerFilterTypes();
            SetMachineGroupMembers(members);

            DetermineEnabledMenuItems();

            UpdateBeginOperation();

            if (getVirtualServers != null)
            {
                var servers = await getVirtualServers.ConfigureAwait(true);
                inputVirtualEntities.SetVirtualServers(servers);
            }

            var nestedGroups = await findNestedGroups.ConfigureAwait(true);
            NestedGroupsLoaded(nestedGroups);
        }

        /// <summary>
        /// SetCanceled runs first, so async handlers that check Canceled stop before they reach
        /// disposed controls. Event unbinding and clearing the modify cache follow.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                SetCanceled();
                UnbindEvents();
                ClearModifyDiscoveryFilterCache(DiscoveryFilterType.None);
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Child controls, bars, layout items and grid columns created in InitializeComponent. The
        /// code above reaches them directly by these names.
        /// </summary>
        private STSimpleButton btnRunOperation;
        private AddMachine inputMachine;
        private AddDomain inputDomain;
        private AddIPAddress inputIP;
        private AddOrganizationalUnit inputOU;
        private AddOfflineImages inputOfflineVM;
        private AddNestedGroup inputNested;
        private STPanel pnlMembers;
        private STCheckBox chkFilterSql;
        private STCheckBox chkFilterDomain;
        private STCheckBox chkFilterWorkstations;
        private STCheckBox chkFilterServers;
        private STCheckBox chkFilterPrint;
        private STLabel lblFilterServer;
        private VirtualSystemsEditor inputVirtualEntities;
        private STSimpleButton btnCancel;
        private STSimpleButton btnSave;
        private STTextBox txtDescription;
        private STTextBox txtName;
        private STSimpleButton btnViewInMachineView;
        private STTabControl navAddItems;
        private XtraTabPage tpMachineName;
        private XtraTabPage tpDomainName;
        private XtraTabPage tpHosted;
        private XtraTabPage tpImages;
        private XtraTabPage tpIPAddresses;
        private XtraTabPage tpOrganizationalUnits;
        private XtraTabPage tpNestedGroup;
        private STBarManager bm;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private Bar groupbar;
        private BarButtonItem btnCopy;
        private BarSubItem btnGroupCredentials;
        private BarSubItem btnEmail;
        private BarButtonItem btnExport;
        private BarButtonItem miGroupCredentialsSet;
        private BarButtonItem miGroupCredentialsRemove;
        private BarButtonItem miGroupEmailSet;
        private BarButtonItem miGroupEmailRemove;
        private STHelpButton btnHelp;
        private StandaloneBarDockControl tsMembersActions2;
        private Bar tsMembers2;
        private BarStaticItem lblMembers;
        private BarButtonItem btnSelectedRemove;
        private BarButtonItem btnModify;
        private BarSubItem miSelectedWhenScanning;
        private BarButtonItem miSelectedWhenScanningInclude;
        private BarButtonItem miSelectedWhenScanningExclude;
        private BarSubItem miSelectedCredentials;
        private BarButtonItem miSelectedCredentialsSetAdmin;
        private BarButtonItem miSelectedCredentialsSetBrowse;
        private BarButtonItem miSelectedCredentialsRemove;
        private BarSubItem miSelectedEmail;
        private BarButtonItem miSelectedEmailSet;
        private BarButtonItem miSelectedEmailRemove;
        private BarButtonItem btnInstallAgentSelected;
        private BarButtonItem btnNote;
        private STLayoutControl pnlBackground;
        private STLayoutControlGroup root;
        private LayoutControlItem lcDescription;
        private LayoutControlItem lcName;
        private StandaloneBarDockControl ms;
        private LayoutControlItem lcGroupBar;
        private LayoutControlItem lcHelp;
        private LayoutControlItem lcMembers;
        private LayoutControlItem lcCancel;
        private LayoutControlItem lcSave;
        private LayoutControlItem lcViewInMachineView;
        private EmptySpaceItem emptySpaceItem1;
        private LayoutControlItem lcAddItems;
        private LayoutControlItem lcRunOperation;
        private LayoutControlItem lcScanOnly;
        private LayoutControlItem lcServers;
        private LayoutControlItem lcDomainControllers;
        private LayoutControlItem lcPrintServers;
        private LayoutControlItem lcSqlServers;
        private LayoutControlItem lcWorkstations;
        private BarButtonItem miSelectedTest;
        private ManagedGroupMemberGrid gdDiscoveryFilters;
        private STGridView gvDiscoveryFilters;
        private STGridColumn colDiscoveryFilterType;
        private STGridColumn colDiscoveryFilterName;
        private STGridColumn colDiscoveryFilterBrowseCredential;
        private STGridColumn colDiscoveryFilterAdminCredential;
        private STGridColumn colDiscoveryFilterEmailOptions;
        private STGridColumn colDiscoveryFilterWhenScanning;
        private STGridColumn colDiscoveryFilterNote;
        private STMRUEdit uxPath;
        private LayoutControlItem lcPath;
        private PopupMenu cmMembers;
        private SplitterItem splitterItem1;
        private STLayoutControlGroup grpScanOnly;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Creates and arranges every control and wires the tab change, buttons, bar items, grid
        /// drawing and resize handlers. The grid sorts by name, when-scanning text and note.
        /// btnCancel is the form's CancelButton with DialogResult Cancel. txtName's limit of 200
        /// set here is later raised to 255 by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MachineGroupEditor));
            this.navAddItems = new MELRERO.UI.UserControls.STTabControl();
            this.tpMachineName = new DevExpress.XtraTab.XtraTabPage();
            this.inputMachine = new MELRERO.Protect.Forms.MachineGroup.InputPanels.AddMachine();
            this.tpDomainName = new DevExpress.XtraTab.XtraTabPage();
            this.inputDomain = new MELRERO.Protect.Forms.MachineGroup.InputPanels.AddDomain();
            this.tpHosted = new DevExpress.XtraTab.XtraTabPage();
            this.inputVirtualEntities = new MELRERO.Protect.Forms.MachineGroup.VirtualSystemsEditor();
            this.tpImages = new DevExpress.XtraTab.XtraTabPage();
            this.inputOfflineVM = new MELRERO.Protect.Forms.MachineGroup.InputPanels.AddOfflineImages();
            this.tpIPAddresses = new DevExpress.XtraTab.XtraTabPage();
            this.inputIP = new MELRERO.Protect.Forms.MachineGroup.InputPanels.AddIPAddress();
            this.tpOrganizationalUnits = new DevExpress.XtraTab.XtraTabPage();
            this.inputOU = new MELRERO.Protect.Forms.MachineGroup.InputPanels.AddOrganizationalUnit();
            this.tpNestedGroup = new DevExpress.XtraTab.XtraTabPage();
            this.inputNested = new MELRERO.Protect.Forms.MachineGroup.InputPanels.AddNestedGroup();
            this.fpHelpMeChooseConnectionMethod = new MELRERO.UI.UserControls.STFlyoutPanel();
            this.btnRunOperation = new MELRERO.UI.UserControls.STSimpleButton();
            this.pnlBackground = new MELRERO.UI.UserControls.STLayoutControl();
            this.uxPath = new MELRERO.UI.UserControls.STMRUEdit();
            this.bm = new MELRERO.UI.UserControls.STBarManager(this.components);
            this.groupbar = new DevExpress.XtraBars.Bar();
            this.btnGroupCredentials = new DevExpress.XtraBars.BarSubItem();
            this.miGroupCredentialsSet = new DevExpress.XtraBars.BarButtonItem();
            this.miGroupCredentialsRemove = new DevExpress.XtraBars.BarButtonItem();
            this.btnEmail = new DevExpress.XtraBars.BarSubItem();
            this.miGroupEmailSet = new DevExpress.XtraBars.BarButtonItem();
            this.miGroupEmailRemove = new DevExpress.XtraBars.BarButtonItem();
            this.btnConnectBy = new DevExpress.XtraBars.BarSubItem();
            this.miIPAddress = new DevExpress.XtraBars.BarCheckItem();
            this.miFqdn = new DevExpress.XtraBars.BarCheckItem();
            this.miUseConsoleWideSetting = new DevExpress.XtraBars.BarCheckItem();
            this.miHelpMeChooseConnectionMethod = new DevExpress.XtraBars.BarButtonItem();
            this.btnCopy = new DevExpress.XtraBars.BarButtonItem();
            this.btnExport = new DevExpress.XtraBars.BarButtonItem();
            this.ms = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.tsMembers2 = new DevExpress.XtraBars.Bar();
            this.lblMembers = new DevExpress.XtraBars.BarStaticItem();
            this.btnSelectedRemove = new DevExpress.XtraBars.BarButtonItem();
            this.btnModify = new DevExpress.XtraBars.BarButtonItem();
            this.miSelectedWhenScanning = new DevExpress.XtraBars.BarSubItem();
            this.miSelectedWhenScanningInclude = new DevExpress.XtraBars.BarButtonItem();
            this.miSelectedWhenScanningExclude = new DevExpress.XtraBars.BarButtonItem();
            this.miSelectedCredentials = new DevExpress.XtraBars.BarSubItem();
            this.miSelectedCredentialsSetAdmin = new DevExpress.XtraBars.BarButtonItem();
            this.miSelectedCredentialsSetBrowse = new DevExpress.XtraBars.BarButtonItem();
            this.miSelectedCredentialsRemove = new DevExpress.XtraBars.BarButtonItem();
            this.miSelectedEmail = new DevExpress.XtraBars.BarSubItem();
            this.miSelectedEmailSet = new DevExpress.XtraBars.BarButtonItem();
            this.miSelectedEmailRemove = new DevExpress.XtraBars.BarButtonItem();
            this.btnInstallAgentSelected = new DevExpress.XtraBars.BarButtonItem();
            this.miSelectedTest = new DevExpress.XtraBars.BarButtonItem();
            this.btnNote = new DevExpress.XtraBars.BarButtonItem();
            this.tsMembersActions2 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.chkFilterWorkstations = new MELRERO.UI.UserControls.STCheckBox();
            this.chkFilterPrint = new MELRERO.UI.UserControls.STCheckBox();
            this.chkFilterSql = new MELRERO.UI.UserControls.STCheckBox();
            this.chkFilterDomain = new MELRERO.UI.UserControls.STCheckBox();
            this.chkFilterServers = new MELRERO.UI.UserControls.STCheckBox();
            this.lblFilterServer = new MELRERO.UI.UserControls.STLabel();
            this.btnViewInMachineView = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnSave = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnHelp = new MELRERO.UI.UserControls.STHelpButton();
            this.btnCancel = new MELRERO.UI.UserControls.STSimpleButton();
            this.pnlMembers = new MELRERO.UI.UserControls.STPanel();
            this.gdDiscoveryFilters = new MELRERO.Protect.Forms.MachineGroup.ManagedGroupMemberGrid();
            this.gvDiscoveryFilters = new MELRERO.UI.UserControls.STGridView();
            this.colDiscoveryFilterType = new MELRERO.UI.UserControls.STGridColumn();
            this.colDiscoveryFilterName = new MELRERO.UI.UserControls.STGridColumn();
            this.colDiscoveryFilterBrowseCredential = new MELRERO.UI.UserControls.STGridColumn();
            this.colDiscoveryFilterAdminCredential = new MELRERO.UI.UserControls.STGridColumn();
            this.colDiscoveryFilterEmailOptions = new MELRERO.UI.UserControls.STGridColumn();
            this.colDiscoveryFilterWhenScanning = new MELRERO.UI.UserControls.STGridColumn();
            this.colDiscoveryFilterNote = new MELRERO.UI.UserControls.STGridColumn();
            this.txtDescription = new MELRERO.UI.UserControls.STTextBox();
            this.txtName = new MELRERO.UI.UserControls.STTextBox();
            this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcDescription = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcGroupBar = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcHelp = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcMembers = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcSave = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcViewInMachineView = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcAddItems = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcPath = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.lcRunOperation = new DevExpress.XtraLayout.LayoutControlItem();
            this.grpScanOnly = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcScanOnly = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcServers = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcDomainControllers = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcPrintServers = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcSqlServers = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcWorkstations = new DevExpress.XtraLayout.LayoutControlItem();
            this.cmMembers = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.navAddItems)).BeginInit();
            this.navAddItems.SuspendLayout();
            this.tpMachineName.SuspendLayout();
            this.tpDomainName.SuspendLayout();
            this.tpHosted.SuspendLayout();
            this.tpImages.SuspendLayout();
            this.tpIPAddresses.SuspendLayout();
            this.tpOrganizationalUnits.SuspendLayout();
            this.tpNestedGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpHelpMeChooseConnectionMethod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFilterWorkstations.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFilterPrint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFilterSql.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFilterDomain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFilterServers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMembers)).BeginInit();
            this.pnlMembers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdDiscoveryFilters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDiscoveryFilters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGroupBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMembers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcViewInMachineView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcAddItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRunOperation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpScanOnly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcScanOnly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcServers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDomainControllers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPrintServers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSqlServers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcWorkstations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmMembers)).BeginInit();
            this.SuspendLayout();
            // 
            // navAddItems
            // 
            resources.ApplyResources(this.navAddItems, "navAddItems");
            this.navAddItems.Name = "navAddItems";
            this.navAddItems.SelectedTabPage = this.tpMachineName;
            this.navAddItems.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpMachineName,
            this.tpDomainName,
            this.tpHosted,
            this.tpImages,
            this.tpIPAddresses,
            this.tpOrganizationalUnits,
            this.tpNestedGroup});
            this.navAddItems.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.NavAddItemsSelectedPageChanged);
            // 
            // tpMachineName
            // 
            this.tpMachineName.Controls.Add(this.inputMachine);
            this.tpMachineName.Name = "tpMachineName";
            resources.ApplyResources(this.tpMachineName, "tpMachineName");
            // 
            // inputMachine
            // 
            resources.ApplyResources(this.inputMachine, "inputMachine");
            this.inputMachine.Name = "inputMachine";
            // 
            // tpDomainName
            // 
            this.tpDomainName.Controls.Add(this.inputDomain);
            this.tpDomainName.Name = "tpDomainName";
            resources.ApplyResources(this.tpDomainName, "tpDomainName");
            // 
            // inputDomain
            // 
            resources.ApplyResources(this.inputDomain, "inputDomain");
            this.inputDomain.Name = "inputDomain";
            // 
            // tpHosted
            // 
            this.tpHosted.Controls.Add(this.inputVirtualEntities);
            this.tpHosted.Name = "tpHosted";
            resources.ApplyResources(this.tpHosted, "tpHosted");
            // 
            // inputVirtualEntities
            // 
            resources.ApplyResources(this.inputVirtualEntities, "inputVirtualEntities");
            this.inputVirtualEntities.Name = "inputVirtualEntities";
            // 
            // tpImages
            // 
            this.tpImages.Controls.Add(this.inputOfflineVM);
            this.tpImages.Name = "tpImages";
            resources.ApplyResources(this.tpImages, "tpImages");
            // 
            // inputOfflineVM
            // 
            resources.ApplyResources(this.inputOfflineVM, "inputOfflineVM");
            this.inputOfflineVM.Name = "inputOfflineVM";
            // 
            // tpIPAddresses
            // 
            this.tpIPAddresses.Controls.Add(this.inputIP);
            this.tpIPAddresses.Name = "tpIPAddresses";
            resources.ApplyResources(this.tpIPAddresses, "tpIPAddresses");
            // 
            // inputIP
            // 
            resources.ApplyResources(this.inputIP, "inputIP");
            this.inputIP.Name = "inputIP";
            // 
            // tpOrganizationalUnits
            // 
            this.tpOrganizationalUnits.Controls.Add(this.inputOU);
            this.tpOrganizationalUnits.Name = "tpOrganizationalUnits";
            resources.ApplyResources(this.tpOrganizationalUnits, "tpOrganizationalUnits");
            // 
            // inputOU
            // 
            resources.ApplyResources(this.inputOU, "inputOU");
            this.inputOU.Name = "inputOU";
            // 
            // tpNestedGroup
            // 
            this.tpNestedGroup.Controls.Add(this.inputNested);
            this.tpNestedGroup.Name = "tpNestedGroup";
            resources.ApplyResources(this.tpNestedGroup, "tpNestedGroup");
            // 
            // inputNested
            // 
            resources.ApplyResources(this.inputNested, "inputNested");
            this.inputNested.Name = "inputNested";
            // 
            // fpHelpMeChooseConnectionMethod
            // 
            this.fpHelpMeChooseConnectionMethod.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.fpHelpMeChooseConnectionMethod.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.fpHelpMeChooseConnectionMethod.Appearance.Options.UseBackColor = true;
            this.fpHelpMeChooseConnectionMethod.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.fpHelpMeChooseConnectionMethod, "fpHelpMeChooseConnectionMethod");
            this.fpHelpMeChooseConnectionMethod.Name = "fpHelpMeChooseConnectionMethod";
            this.fpHelpMeChooseConnectionMethod.Options.AnchorType = DevExpress.Utils.Win.PopupToolWindowAnchor.Bottom;
            this.fpHelpMeChooseConnectionMethod.OptionsBeakPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.fpHelpMeChooseConnectionMethod.OwnerControl = this;
            // 
            // btnRunOperation
            // 
            this.btnRunOperation.Appearance.Options.UseTextOptions = true;
            this.btnRunOperation.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnRunOperation.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnRunOperation.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnRunOperation, "btnRunOperation");
            this.btnRunOperation.Name = "btnRunOperation";
            this.btnRunOperation.StyleController = this.pnlBackground;
            this.btnRunOperation.Click += new System.EventHandler(this.BtnBeginScanClick);
            // 
            // pnlBackground
            // 
            this.pnlBackground.AllowCustomization = false;
            this.pnlBackground.Controls.Add(this.uxPath);
            this.pnlBackground.Controls.Add(this.chkFilterWorkstations);
            this.pnlBackground.Controls.Add(this.chkFilterPrint);
            this.pnlBackground.Controls.Add(this.chkFilterSql);
            this.pnlBackground.Controls.Add(this.chkFilterDomain);
            this.pnlBackground.Controls.Add(this.chkFilterServers);
            this.pnlBackground.Controls.Add(this.lblFilterServer);
            this.pnlBackground.Controls.Add(this.navAddItems);
            this.pnlBackground.Controls.Add(this.btnViewInMachineView);
            this.pnlBackground.Controls.Add(this.btnRunOperation);
            this.pnlBackground.Controls.Add(this.ms);
            this.pnlBackground.Controls.Add(this.btnSave);
            this.pnlBackground.Controls.Add(this.btnHelp);
            this.pnlBackground.Controls.Add(this.btnCancel);
            this.pnlBackground.Controls.Add(this.pnlMembers);
            this.pnlBackground.Controls.Add(this.txtDescription);
            this.pnlBackground.Controls.Add(this.txtName);
            resources.ApplyResources(this.pnlBackground, "pnlBackground");
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1792, 286, 250, 350);
            this.pnlBackground.Root = this.root;
            // 
            // uxPath
            // 
            resources.ApplyResources(this.uxPath, "uxPath");
            this.uxPath.MenuManager = this.bm;
            this.uxPath.Name = "uxPath";
            this.uxPath.Properties.DropDownRows = 15;
            this.uxPath.Properties.MaxLength = 500;
            this.uxPath.StyleController = this.pnlBackground;
            // 
            // bm
            // 
            this.bm.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.groupbar,
            this.tsMembers2});
            this.bm.DockControls.Add(this.barDockControlTop);
            this.bm.DockControls.Add(this.barDockControlBottom);
            this.bm.DockControls.Add(this.barDockControlLeft);
            this.bm.DockControls.Add(this.barDockControlRight);
            this.bm.DockControls.Add(this.tsMembersActions2);
            this.bm.DockControls.Add(this.ms);
            this.bm.Form = this;
            this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnCopy,
            this.btnGroupCredentials,
            this.btnEmail,
            this.btnExport,
            this.miGroupCredentialsSet,
            this.miGroupCredentialsRemove,
            this.miGroupEmailSet,
            this.miGroupEmailRemove,
            this.lblMembers,
            this.btnSelectedRemove,
            this.btnModify,
            this.miSelectedWhenScanning,
            this.miSelectedWhenScanningInclude,
            this.miSelectedWhenScanningExclude,
            this.miSelectedCredentials,
            this.miSelectedCredentialsSetAdmin,
            this.miSelectedCredentialsSetBrowse,
            this.miSelectedCredentialsRemove,
            this.miSelectedEmail,
            this.miSelectedEmailSet,
            this.miSelectedEmailRemove,
            this.btnInstallAgentSelected,
            this.btnNote,
            this.miSelectedTest,
            this.btnConnectBy,
            this.miHelpMeChooseConnectionMethod,
            this.miIPAddress,
            this.miFqdn,
            this.miUseConsoleWideSetting});
            this.bm.MaxItemId = 38;
            // 
            // groupbar
            // 
            this.groupbar.BarName = "Custom 2";
            this.groupbar.DockCol = 0;
            this.groupbar.DockRow = 0;
            this.groupbar.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.groupbar.FloatLocation = new System.Drawing.Point(528, 478);
            this.groupbar.FloatSize = new System.Drawing.Size(241, 29);
            this.groupbar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnGroupCredentials, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnEmail, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnConnectBy),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCopy),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExport)});
            this.groupbar.OptionsBar.AllowQuickCustomization = false;
            this.groupbar.OptionsBar.DisableClose = true;
            this.groupbar.OptionsBar.DisableCustomization = true;
            this.groupbar.OptionsBar.DrawDragBorder = false;
            this.groupbar.StandaloneBarDockControl = this.ms;
            resources.ApplyResources(this.groupbar, "groupbar");
            // 
            // btnGroupCredentials
            // 
            resources.ApplyResources(this.btnGroupCredentials, "btnGroupCredentials");
            this.btnGroupCredentials.Id = 1;
            this.btnGroupCredentials.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miGroupCredentialsSet),
            new DevExpress.XtraBars.LinkPersistInfo(this.miGroupCredentialsRemove)});
            this.btnGroupCredentials.Name = "btnGroupCredentials";
            // 
            // miGroupCredentialsSet
            // 
            resources.ApplyResources(this.miGroupCredentialsSet, "miGroupCredentialsSet");
            this.miGroupCredentialsSet.Id = 5;
            this.miGroupCredentialsSet.Name = "miGroupCredentialsSet";
            this.miGroupCredentialsSet.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnGroupCredentialsSetClick);
            // 
            // miGroupCredentialsRemove
            // 
            resources.ApplyResources(this.miGroupCredentialsRemove, "miGroupCredentialsRemove");
            this.miGroupCredentialsRemove.Id = 6;
            this.miGroupCredentialsRemove.Name = "miGroupCredentialsRemove";
            this.miGroupCredentialsRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnGroupCredentialsRemoveClick);
            // 
            // btnEmail
            // 
            resources.ApplyResources(this.btnEmail, "btnEmail");
            this.btnEmail.Id = 3;
            this.btnEmail.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miGroupEmailSet),
            new DevExpress.XtraBars.LinkPersistInfo(this.miGroupEmailRemove)});
            this.btnEmail.Name = "btnEmail";
            // 
            // miGroupEmailSet
            // 
            resources.ApplyResources(this.miGroupEmailSet, "miGroupEmailSet");
            this.miGroupEmailSet.Id = 7;
            this.miGroupEmailSet.Name = "miGroupEmailSet";
            this.miGroupEmailSet.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnGroupEmailSetClick);
            // 
            // miGroupEmailRemove
            // 
            resources.ApplyResources(this.miGroupEmailRemove, "miGroupEmailRemove");
            this.miGroupEmailRemove.Id = 8;
            this.miGroupEmailRemove.Name = "miGroupEmailRemove";
            this.miGroupEmailRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnGroupEmailRemoveClick);
            // 
            // btnConnectBy
            // 
            resources.ApplyResources(this.btnConnectBy, "btnConnectBy");
            this.btnConnectBy.Id = 29;
            this.btnConnectBy.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miIPAddress),
            new DevExpress.XtraBars.LinkPersistInfo(this.miFqdn),
            new DevExpress.XtraBars.LinkPersistInfo(this.miUseConsoleWideSetting),
            new DevExpress.XtraBars.LinkPersistInfo(this.miHelpMeChooseConnectionMethod, true)});
            this.btnConnectBy.Name = "btnConnectBy";
            // 
            // miIPAddress
            // 
            resources.ApplyResources(this.miIPAddress, "miIPAddress");
            this.miIPAddress.Id = 35;
            this.miIPAddress.Name = "miIPAddress";
            this.miIPAddress.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiIPAddressClick);
            // 
            // miFqdn
            // 
            resources.ApplyResources(this.miFqdn, "miFqdn");
            this.miFqdn.Id = 36;
            this.miFqdn.Name = "miFqdn";
            this.miFqdn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiFqdnClick);
            // 
            // miUseConsoleWideSetting
            // 
            resources.ApplyResources(this.miUseConsoleWideSetting, "miUseConsoleWideSetting");
            this.miUseConsoleWideSetting.Id = 37;
            this.miUseConsoleWideSetting.Name = "miUseConsoleWideSetting";
            this.miUseConsoleWideSetting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiUseConsoleWideSettingClick);
            // 
            // miHelpMeChooseConnectionMethod
            // 
            resources.ApplyResources(this.miHelpMeChooseConnectionMethod, "miHelpMeChooseConnectionMethod");
            this.miHelpMeChooseConnectionMethod.Id = 33;
            this.miHelpMeChooseConnectionMethod.Name = "miHelpMeChooseConnectionMethod";
            this.miHelpMeChooseConnectionMethod.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiHelpMeChooseConnectionMethodClick);
            // 
            // btnCopy
            // 
            resources.ApplyResources(this.btnCopy, "btnCopy");
            this.btnCopy.Id = 0;
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnCopyGroupClick);
            // 
            // btnExport
            // 
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Id = 4;
            this.btnExport.Name = "btnExport";
            this.btnExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnGroupExportFileClick);
            // 
            // ms
            // 
            this.ms.CausesValidation = false;
            resources.ApplyResources(this.ms, "ms");
            this.ms.Manager = this.bm;
            this.ms.Name = "ms";
            // 
            // tsMembers2
            // 
            this.tsMembers2.BarName = "Custom 3";
            this.tsMembers2.DockCol = 0;
            this.tsMembers2.DockRow = 0;
            this.tsMembers2.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.tsMembers2.FloatLocation = new System.Drawing.Point(414, 750);
            this.tsMembers2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.lblMembers),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSelectedRemove),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnModify),
            new DevExpress.XtraBars.LinkPersistInfo(this.miSelectedWhenScanning),
            new DevExpress.XtraBars.LinkPersistInfo(this.miSelectedCredentials),
            new DevExpress.XtraBars.LinkPersistInfo(this.miSelectedEmail),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnInstallAgentSelected, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miSelectedTest, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnNote, true)});
            this.tsMembers2.OptionsBar.AllowQuickCustomization = false;
            this.tsMembers2.OptionsBar.DisableClose = true;
            this.tsMembers2.OptionsBar.DisableCustomization = true;
            this.tsMembers2.OptionsBar.DrawDragBorder = false;
            this.tsMembers2.OptionsBar.UseWholeRow = true;
            this.tsMembers2.StandaloneBarDockControl = this.tsMembersActions2;
            resources.ApplyResources(this.tsMembers2, "tsMembers2");
            // 
            // lblMembers
            // 
            resources.ApplyResources(this.lblMembers, "lblMembers");
            this.lblMembers.Id = 9;
            this.lblMembers.ItemAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblMembers.ItemAppearance.Normal.FontStyleDelta")));
            this.lblMembers.ItemAppearance.Normal.Options.UseFont = true;
            this.lblMembers.Name = "lblMembers";
            // 
            // btnSelectedRemove
            // 
            resources.ApplyResources(this.btnSelectedRemove, "btnSelectedRemove");
            this.btnSelectedRemove.Id = 10;
            this.btnSelectedRemove.Name = "btnSelectedRemove";
            this.btnSelectedRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnSelectedRemoveItemClick);
            // 
            // btnModify
            // 
            resources.ApplyResources(this.btnModify, "btnModify");
            this.btnModify.Id = 11;
            this.btnModify.Name = "btnModify";
            this.btnModify.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnModifyItemClick);
            // 
            // miSelectedWhenScanning
            // 
            resources.ApplyResources(this.miSelectedWhenScanning, "miSelectedWhenScanning");
            this.miSelectedWhenScanning.Id = 12;
            this.miSelectedWhenScanning.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miSelectedWhenScanningInclude),
            new DevExpress.XtraBars.LinkPersistInfo(this.miSelectedWhenScanningExclude)});
            this.miSelectedWhenScanning.Name = "miSelectedWhenScanning";
            // 
            // miSelectedWhenScanningInclude
            // 
            resources.ApplyResources(this.miSelectedWhenScanningInclude, "miSelectedWhenScanningInclude");
            this.miSelectedWhenScanningInclude.Id = 13;
            this.miSelectedWhenScanningInclude.Name = "miSelectedWhenScanningInclude";
            this.miSelectedWhenScanningInclude.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiSelectedWhenScanningIncludeItemClick);
            // 
            // miSelectedWhenScanningExclude
            // 
            resources.ApplyResources(this.miSelectedWhenScanningExclude, "miSelectedWhenScanningExclude");
            this.miSelectedWhenScanningExclude.Id = 14;
            this.miSelectedWhenScanningExclude.Name = "miSelectedWhenScanningExclude";
            this.miSelectedWhenScanningExclude.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiSelectedWhenScanningExcludeItemClick);
            // 
            // miSelectedCredentials
            // 
            resources.ApplyResources(this.miSelectedCredentials, "miSelectedCredentials");
            this.miSelectedCredentials.Id = 15;
            this.miSelectedCredentials.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miSelectedCredentialsSetAdmin),
            new DevExpress.XtraBars.LinkPersistInfo(this.miSelectedCredentialsSetBrowse),
            new DevExpress.XtraBars.LinkPersistInfo(this.miSelectedCredentialsRemove)});
            this.miSelectedCredentials.Name = "miSelectedCredentials";
            // 
            // miSelectedCredentialsSetAdmin
            // 
            resources.ApplyResources(this.miSelectedCredentialsSetAdmin, "miSelectedCredentialsSetAdmin");
            this.miSelectedCredentialsSetAdmin.Id = 16;
            this.miSelectedCredentialsSetAdmin.Name = "miSelectedCredentialsSetAdmin";
            this.miSelectedCredentialsSetAdmin.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiSelectedCredentialsSetAdminItemClick);
            // 
            // miSelectedCredentialsSetBrowse
            // 
            resources.ApplyResources(this.miSelectedCredentialsSetBrowse, "miSelectedCredentialsSetBrowse");
            this.miSelectedCredentialsSetBrowse.Id = 17;
            this.miSelectedCredentialsSetBrowse.Name = "miSelectedCredentialsSetBrowse";
            this.miSelectedCredentialsSetBrowse.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiSelectedCredentialsSetBrowseItemClick);
            // 
            // miSelectedCredentialsRemove
            // 
            resources.ApplyResources(this.miSelectedCredentialsRemove, "miSelectedCredentialsRemove");
            this.miSelectedCredentialsRemove.Id = 18;
            this.miSelectedCredentialsRemove.Name = "miSelectedCredentialsRemove";
            this.miSelectedCredentialsRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiSelectedCredentialsRemoveItemClick);
            // 
            // miSelectedEmail
            // 
            resources.ApplyResources(this.miSelectedEmail, "miSelectedEmail");
            this.miSelectedEmail.Id = 19;
            this.miSelectedEmail.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miSelectedEmailSet),
            new DevExpress.XtraBars.LinkPersistInfo(this.miSelectedEmailRemove)});
            this.miSelectedEmail.Name = "miSelectedEmail";
            // 
            // miSelectedEmailSet
            // 
            resources.ApplyResources(this.miSelectedEmailSet, "miSelectedEmailSet");
            this.miSelectedEmailSet.Id = 20;
            this.miSelectedEmailSet.Name = "miSelectedEmailSet";
            this.miSelectedEmailSet.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiSelectedEmailSetItemClick);
            // 
            // miSelectedEmailRemove
            // 
            resources.ApplyResources(this.miSelectedEmailRemove, "miSelectedEmailRemove");
            this.miSelectedEmailRemove.Id = 21;
            this.miSelectedEmailRemove.Name = "miSelectedEmailRemove";
            this.miSelectedEmailRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiSelectedEmailRemoveItemClick);
            // 
            // btnInstallAgentSelected
            // 
            resources.ApplyResources(this.btnInstallAgentSelected, "btnInstallAgentSelected");
            this.btnInstallAgentSelected.Id = 22;
            this.btnInstallAgentSelected.Name = "btnInstallAgentSelected";
            this.btnInstallAgentSelected.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnInstallAgentSelectedItemClick);
            // 
            // miSelectedTest
            // 
            resources.ApplyResources(this.miSelectedTest, "miSelectedTest");
            this.miSelectedTest.Id = 28;
            this.miSelectedTest.Name = "miSelectedTest";
            this.miSelectedTest.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiSelectedTestItemClick);
            // 
            // btnNote
            // 
            resources.ApplyResources(this.btnNote, "btnNote");
            this.btnNote.Id = 27;
            this.btnNote.Name = "btnNote";
            this.btnNote.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnNoteItemClick);
            // 
            // tsMembersActions2
            // 
            resources.ApplyResources(this.tsMembersActions2, "tsMembersActions2");
            this.tsMembersActions2.CausesValidation = false;
            this.tsMembersActions2.Manager = this.bm;
            this.tsMembersActions2.Name = "tsMembersActions2";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Manager = this.bm;
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Manager = this.bm;
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Manager = this.bm;
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Manager = this.bm;
            // 
            // chkFilterWorkstations
            // 
            this.chkFilterWorkstations.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkFilterWorkstations, "chkFilterWorkstations");
            this.chkFilterWorkstations.Name = "chkFilterWorkstations";
            this.chkFilterWorkstations.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkFilterWorkstations.Properties.AutoWidth = true;
            this.chkFilterWorkstations.Properties.Caption = resources.GetString("chkFilterWorkstations.Properties.Caption");
            this.chkFilterWorkstations.StyleController = this.pnlBackground;
            // 
            // chkFilterPrint
            // 
            this.chkFilterPrint.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkFilterPrint, "chkFilterPrint");
            this.chkFilterPrint.Name = "chkFilterPrint";
            this.chkFilterPrint.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkFilterPrint.Properties.AutoWidth = true;
            this.chkFilterPrint.Properties.Caption = resources.GetString("chkFilterPrint.Properties.Caption");
            this.chkFilterPrint.StyleController = this.pnlBackground;
            // 
            // chkFilterSql
            // 
            this.chkFilterSql.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkFilterSql, "chkFilterSql");
            this.chkFilterSql.Name = "chkFilterSql";
            this.chkFilterSql.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkFilterSql.Properties.AutoWidth = true;
            this.chkFilterSql.Properties.Caption = resources.GetString("chkFilterSql.Properties.Caption");
            this.chkFilterSql.StyleController = this.pnlBackground;
            // 
            // chkFilterDomain
            // 
            this.chkFilterDomain.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkFilterDomain, "chkFilterDomain");
            this.chkFilterDomain.Name = "chkFilterDomain";
            this.chkFilterDomain.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkFilterDomain.Properties.AutoWidth = true;
            this.chkFilterDomain.Properties.Caption = resources.GetString("chkFilterDomain.Properties.Caption");
            this.chkFilterDomain.StyleController = this.pnlBackground;
            // 
            // chkFilterServers
            // 
            this.chkFilterServers.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkFilterServers, "chkFilterServers");
            this.chkFilterServers.Name = "chkFilterServers";
            this.chkFilterServers.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkFilterServers.Properties.AutoWidth = true;
            this.chkFilterServers.Properties.Caption = resources.GetString("chkFilterServers.Properties.Caption");
            this.chkFilterServers.StyleController = this.pnlBackground;
            // 
            // lblFilterServer
            // 
            resources.ApplyResources(this.lblFilterServer, "lblFilterServer");
            this.lblFilterServer.Name = "lblFilterServer";
            this.lblFilterServer.StyleController = this.pnlBackground;
            // 
            // btnViewInMachineView
            // 
            resources.ApplyResources(this.btnViewInMachineView, "btnViewInMachineView");
            this.btnViewInMachineView.AutoWidthInLayoutControl = true;
            this.btnViewInMachineView.Name = "btnViewInMachineView";
            this.btnViewInMachineView.StyleController = this.pnlBackground;
            this.btnViewInMachineView.Click += new System.EventHandler(this.BtnMachineViewClick);
            // 
            // btnSave
            // 
            this.btnSave.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.StyleController = this.pnlBackground;
            this.btnSave.Click += new System.EventHandler(this.BtnSaveClick);
            // 
            // btnHelp
            // 
            this.btnHelp.AllowFocus = false;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.StyleController = this.pnlBackground;
            this.btnHelp.Click += new System.EventHandler(this.BtnHelpGroupClick);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlBackground;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // pnlMembers
            // 
            this.pnlMembers.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlMembers.Controls.Add(this.gdDiscoveryFilters);
            this.pnlMembers.Controls.Add(this.tsMembersActions2);
            resources.ApplyResources(this.pnlMembers, "pnlMembers");
            this.pnlMembers.Name = "pnlMembers";
            // 
            // gdDiscoveryFilters
            // 
            resources.ApplyResources(this.gdDiscoveryFilters, "gdDiscoveryFilters");
            this.gdDiscoveryFilters.MainView = this.gvDiscoveryFilters;
            this.gdDiscoveryFilters.MenuManager = this.bm;
            this.gdDiscoveryFilters.Name = "gdDiscoveryFilters";
            this.gdDiscoveryFilters.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDiscoveryFilters});
            // 
            // gvDiscoveryFilters
            // 
            this.gvDiscoveryFilters.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDiscoveryFilterType,
            this.colDiscoveryFilterName,
            this.colDiscoveryFilterBrowseCredential,
            this.colDiscoveryFilterAdminCredential,
            this.colDiscoveryFilterEmailOptions,
            this.colDiscoveryFilterWhenScanning,
            this.colDiscoveryFilterNote});
            this.gvDiscoveryFilters.GridControl = this.gdDiscoveryFilters;
            this.gvDiscoveryFilters.Name = "gvDiscoveryFilters";
            this.gvDiscoveryFilters.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDiscoveryFilters.OptionsBehavior.AutoExpandAllGroups = true;
            this.gvDiscoveryFilters.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDiscoveryFilterName, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDiscoveryFilterWhenScanning, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDiscoveryFilterNote, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvDiscoveryFilters.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.GvDiscoveryFiltersCustomDrawCell);
            this.gvDiscoveryFilters.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.gvDiscoveryFilters_CustomDrawGroupRow);
            // 
            // colDiscoveryFilterType
            // 
            resources.ApplyResources(this.colDiscoveryFilterType, "colDiscoveryFilterType");
            this.colDiscoveryFilterType.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colDiscoveryFilterType.ImagePadding = 3;
            this.colDiscoveryFilterType.Name = "colDiscoveryFilterType";
            this.colDiscoveryFilterType.SortMode = DevExpress.XtraGrid.ColumnSortMode.Default;
            // 
            // colDiscoveryFilterName
            // 
            resources.ApplyResources(this.colDiscoveryFilterName, "colDiscoveryFilterName");
            this.colDiscoveryFilterName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colDiscoveryFilterName.ImagePadding = 3;
            this.colDiscoveryFilterName.Name = "colDiscoveryFilterName";
            this.colDiscoveryFilterName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Default;
            // 
            // colDiscoveryFilterBrowseCredential
            // 
            resources.ApplyResources(this.colDiscoveryFilterBrowseCredential, "colDiscoveryFilterBrowseCredential");
            this.colDiscoveryFilterBrowseCredential.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colDiscoveryFilterBrowseCredential.ImagePadding = 3;
            this.colDiscoveryFilterBrowseCredential.Name = "colDiscoveryFilterBrowseCredential";
            this.colDiscoveryFilterBrowseCredential.SortMode = DevExpress.XtraGrid.ColumnSortMode.Default;
            // 
            // colDiscoveryFilterAdminCredential
            // 
            resources.ApplyResources(this.colDiscoveryFilterAdminCredential, "colDiscoveryFilterAdminCredential");
            this.colDiscoveryFilterAdminCredential.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colDiscoveryFilterAdminCredential.ImagePadding = 3;
            this.colDiscoveryFilterAdminCredential.Name = "colDiscoveryFilterAdminCredential";
            this.colDiscoveryFilterAdminCredential.SortMode = DevExpress.XtraGrid.ColumnSortMode.Default;
            // 
            // colDiscoveryFilterEmailOptions
            // 
            resources.ApplyResources(this.colDiscoveryFilterEmailOptions, "colDiscoveryFilterEmailOptions");
            this.colDiscoveryFilterEmailOptions.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colDiscoveryFilterEmailOptions.ImagePadding = 3;
            this.colDiscoveryFilterEmailOptions.Name = "colDiscoveryFilterEmailOptions";
            this.colDiscoveryFilterEmailOptions.SortMode = DevExpress.XtraGrid.ColumnSortMode.Default;
            // 
            // colDiscoveryFilterWhenScanning
            // 
            resources.ApplyResources(this.colDiscoveryFilterWhenScanning, "colDiscoveryFilterWhenScanning");
            this.colDiscoveryFilterWhenScanning.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colDiscoveryFilterWhenScanning.ImagePadding = 3;
            this.colDiscoveryFilterWhenScanning.Name = "colDiscoveryFilterWhenScanning";
            this.colDiscoveryFilterWhenScanning.SortMode = DevExpress.XtraGrid.ColumnSortMode.Default;
            // 
            // colDiscoveryFilterNote
            // 
            resources.ApplyResources(this.colDiscoveryFilterNote, "colDiscoveryFilterNote");
            this.colDiscoveryFilterNote.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colDiscoveryFilterNote.ImagePadding = 3;
            this.colDiscoveryFilterNote.Name = "colDiscoveryFilterNote";
            this.colDiscoveryFilterNote.SortMode = DevExpress.XtraGrid.ColumnSortMode.Default;
            // 
            // txtDescription
            // 
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.MaxLength = 255;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Properties.MaxLength = 255;
            this.txtDescription.StyleController = this.pnlBackground;
            this.txtDescription.UseSystemPasswordChar = false;
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.MaxLength = 200;
            this.txtName.Name = "txtName";
            this.txtName.Properties.MaxLength = 200;
            this.txtName.StyleController = this.pnlBackground;
            this.txtName.UseSystemPasswordChar = false;
            // 
            // root
            // 
            resources.ApplyResources(this.root, "root");
            this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.root.GroupBordersVisible = false;
            this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcDescription,
            this.lcName,
            this.lcGroupBar,
            this.lcHelp,
            this.lcMembers,
            this.lcCancel,
            this.lcSave,
            this.lcViewInMachineView,
            this.emptySpaceItem1,
            this.lcAddItems,
            this.lcPath,
            this.splitterItem1,
            this.lcRunOperation,
            this.grpScanOnly});
            this.root.Name = "Root";
            this.root.Size = new System.Drawing.Size(938, 623);
            this.root.TextVisible = false;
            // 
            // lcDescription
            // 
            this.lcDescription.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcDescription.Control = this.txtDescription;
            this.lcDescription.CustomizationFormText = "lcDescription";
            this.lcDescription.Location = new System.Drawing.Point(212, 24);
            this.lcDescription.Name = "lcDescription";
            this.lcDescription.Size = new System.Drawing.Size(678, 24);
            resources.ApplyResources(this.lcDescription, "lcDescription");
            this.lcDescription.TextSize = new System.Drawing.Size(57, 13);
            // 
            // lcName
            // 
            this.lcName.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcName.Control = this.txtName;
            this.lcName.CustomizationFormText = "lcName";
            this.lcName.Location = new System.Drawing.Point(0, 0);
            this.lcName.Name = "lcName";
            this.lcName.Size = new System.Drawing.Size(890, 24);
            resources.ApplyResources(this.lcName, "lcName");
            this.lcName.TextSize = new System.Drawing.Size(57, 13);
            // 
            // lcGroupBar
            // 
            this.lcGroupBar.Control = this.ms;
            this.lcGroupBar.CustomizationFormText = "lcGroupBar";
            this.lcGroupBar.Location = new System.Drawing.Point(0, 48);
            this.lcGroupBar.Name = "lcGroupBar";
            this.lcGroupBar.Size = new System.Drawing.Size(918, 24);
            this.lcGroupBar.TextSize = new System.Drawing.Size(0, 0);
            this.lcGroupBar.TextVisible = false;
            // 
            // lcHelp
            // 
            this.lcHelp.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lcHelp.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lcHelp.Control = this.btnHelp;
            this.lcHelp.CustomizationFormText = "lcHelp";
            this.lcHelp.Location = new System.Drawing.Point(890, 0);
            this.lcHelp.Name = "lcHelp";
            this.lcHelp.Size = new System.Drawing.Size(28, 48);
            this.lcHelp.TextSize = new System.Drawing.Size(0, 0);
            this.lcHelp.TextVisible = false;
            // 
            // lcMembers
            // 
            this.lcMembers.Control = this.pnlMembers;
            this.lcMembers.CustomizationFormText = "lcMembers";
            this.lcMembers.Location = new System.Drawing.Point(0, 315);
            this.lcMembers.Name = "lcMembers";
            this.lcMembers.Size = new System.Drawing.Size(918, 261);
            this.lcMembers.TextSize = new System.Drawing.Size(0, 0);
            this.lcMembers.TextVisible = false;
            // 
            // lcCancel
            // 
            this.lcCancel.Control = this.btnCancel;
            this.lcCancel.CustomizationFormText = "lcCancel";
            this.lcCancel.Location = new System.Drawing.Point(839, 576);
            this.lcCancel.Name = "lcCancel";
            this.lcCancel.Size = new System.Drawing.Size(79, 27);
            this.lcCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lcCancel.TextVisible = false;
            // 
            // lcSave
            // 
            this.lcSave.Control = this.btnSave;
            this.lcSave.CustomizationFormText = "lcSave";
            this.lcSave.Location = new System.Drawing.Point(760, 576);
            this.lcSave.MaxSize = new System.Drawing.Size(80, 32);
            this.lcSave.MinSize = new System.Drawing.Size(80, 27);
            this.lcSave.Name = "lcSave";
            this.lcSave.Size = new System.Drawing.Size(79, 27);
            this.lcSave.TextSize = new System.Drawing.Size(0, 0);
            this.lcSave.TextVisible = false;
            // 
            // lcViewInMachineView
            // 
            this.lcViewInMachineView.Control = this.btnViewInMachineView;
            this.lcViewInMachineView.CustomizationFormText = "lcViewInMachineView";
            this.lcViewInMachineView.Location = new System.Drawing.Point(0, 576);
            this.lcViewInMachineView.Name = "lcViewInMachineView";
            this.lcViewInMachineView.Size = new System.Drawing.Size(118, 27);
            this.lcViewInMachineView.TextSize = new System.Drawing.Size(0, 0);
            this.lcViewInMachineView.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(204, 576);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(556, 27);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcAddItems
            // 
            this.lcAddItems.Control = this.navAddItems;
            this.lcAddItems.CustomizationFormText = "lcAddItems";
            this.lcAddItems.Location = new System.Drawing.Point(0, 96);
            this.lcAddItems.MinSize = new System.Drawing.Size(1, 100);
            this.lcAddItems.Name = "lcAddItems";
            this.lcAddItems.Size = new System.Drawing.Size(918, 209);
            this.lcAddItems.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lcAddItems.TextSize = new System.Drawing.Size(0, 0);
            this.lcAddItems.TextVisible = false;
            // 
            // lcPath
            // 
            this.lcPath.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcPath.Control = this.uxPath;
            this.lcPath.CustomizationFormText = "lcPath";
            this.lcPath.Location = new System.Drawing.Point(0, 24);
            this.lcPath.Name = "lcPath";
            this.lcPath.Size = new System.Drawing.Size(212, 24);
            resources.ApplyResources(this.lcPath, "lcPath");
            this.lcPath.TextSize = new System.Drawing.Size(57, 13);
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.Location = new System.Drawing.Point(0, 305);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.ShowSplitGlyph = DevExpress.Utils.DefaultBoolean.False;
            this.splitterItem1.Size = new System.Drawing.Size(918, 10);
            // 
            // lcRunOperation
            // 
            this.lcRunOperation.Control = this.btnRunOperation;
            this.lcRunOperation.CustomizationFormText = "lcRunOperation";
            this.lcRunOperation.Location = new System.Drawing.Point(118, 576);
            this.lcRunOperation.Name = "lcRunOperation";
            this.lcRunOperation.Size = new System.Drawing.Size(86, 27);
            this.lcRunOperation.TextSize = new System.Drawing.Size(0, 0);
            this.lcRunOperation.TextVisible = false;
            // 
            // grpScanOnly
            // 
            resources.ApplyResources(this.grpScanOnly, "grpScanOnly");
            this.grpScanOnly.GroupBordersVisible = false;
            this.grpScanOnly.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcScanOnly,
            this.lcServers,
            this.lcDomainControllers,
            this.lcPrintServers,
            this.lcSqlServers,
            this.lcWorkstations});
            this.grpScanOnly.Location = new System.Drawing.Point(0, 72);
            this.grpScanOnly.Name = "grpScanOnly";
            this.grpScanOnly.Size = new System.Drawing.Size(918, 24);
            this.grpScanOnly.TextVisible = false;
            // 
            // lcScanOnly
            // 
            this.lcScanOnly.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcScanOnly.Control = this.lblFilterServer;
            resources.ApplyResources(this.lcScanOnly, "lcScanOnly");
            this.lcScanOnly.Location = new System.Drawing.Point(0, 0);
            this.lcScanOnly.Name = "lcScanOnly";
            this.lcScanOnly.Size = new System.Drawing.Size(117, 24);
            this.lcScanOnly.TextSize = new System.Drawing.Size(0, 0);
            this.lcScanOnly.TextVisible = false;
            // 
            // lcServers
            // 
            this.lcServers.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcServers.Control = this.chkFilterServers;
            resources.ApplyResources(this.lcServers, "lcServers");
            this.lcServers.Location = new System.Drawing.Point(117, 0);
            this.lcServers.Name = "lcServers";
            this.lcServers.Size = new System.Drawing.Size(64, 24);
            this.lcServers.TextSize = new System.Drawing.Size(0, 0);
            this.lcServers.TextVisible = false;
            // 
            // lcDomainControllers
            // 
            this.lcDomainControllers.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcDomainControllers.Control = this.chkFilterDomain;
            resources.ApplyResources(this.lcDomainControllers, "lcDomainControllers");
            this.lcDomainControllers.Location = new System.Drawing.Point(181, 0);
            this.lcDomainControllers.Name = "lcDomainControllers";
            this.lcDomainControllers.Size = new System.Drawing.Size(117, 24);
            this.lcDomainControllers.TextSize = new System.Drawing.Size(0, 0);
            this.lcDomainControllers.TextVisible = false;
            // 
            // lcPrintServers
            // 
            this.lcPrintServers.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcPrintServers.Control = this.chkFilterPrint;
            resources.ApplyResources(this.lcPrintServers, "lcPrintServers");
            this.lcPrintServers.Location = new System.Drawing.Point(298, 0);
            this.lcPrintServers.MaxSize = new System.Drawing.Size(95, 24);
            this.lcPrintServers.MinSize = new System.Drawing.Size(89, 24);
            this.lcPrintServers.Name = "lcPrintServers";
            this.lcPrintServers.Size = new System.Drawing.Size(89, 24);
            this.lcPrintServers.TextSize = new System.Drawing.Size(0, 0);
            this.lcPrintServers.TextVisible = false;
            // 
            // lcSqlServers
            // 
            this.lcSqlServers.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcSqlServers.Control = this.chkFilterSql;
            resources.ApplyResources(this.lcSqlServers, "lcSqlServers");
            this.lcSqlServers.Location = new System.Drawing.Point(387, 0);
            this.lcSqlServers.MaxSize = new System.Drawing.Size(86, 24);
            this.lcSqlServers.MinSize = new System.Drawing.Size(79, 24);
            this.lcSqlServers.Name = "lcSqlServers";
            this.lcSqlServers.Size = new System.Drawing.Size(86, 24);
            this.lcSqlServers.TextSize = new System.Drawing.Size(0, 0);
            this.lcSqlServers.TextVisible = false;
            // 
            // lcWorkstations
            // 
            this.lcWorkstations.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcWorkstations.Control = this.chkFilterWorkstations;
            resources.ApplyResources(this.lcWorkstations, "lcWorkstations");
            this.lcWorkstations.Location = new System.Drawing.Point(473, 0);
            this.lcWorkstations.Name = "lcWorkstations";
            this.lcWorkstations.Size = new System.Drawing.Size(445, 24);
            this.lcWorkstations.TextSize = new System.Drawing.Size(0, 0);
            this.lcWorkstations.TextVisible = false;
            // 
            // cmMembers
            // 
            this.cmMembers.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSelectedRemove),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnModify),
            new DevExpress.XtraBars.LinkPersistInfo(this.miSelectedWhenScanning, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miSelectedCredentials),
            new DevExpress.XtraBars.LinkPersistInfo(this.miSelectedEmail),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnInstallAgentSelected, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miSelectedTest, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnNote, true)});
            this.cmMembers.Manager = this.bm;
            this.cmMembers.Name = "cmMembers";
            // 
            // MachineGroupEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.fpHelpMeChooseConnectionMethod);
            this.Controls.Add(this.pnlBackground);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.IconOptions.ShowIcon = false;
            this.MinimizeBox = false;
            this.Name = "MachineGroupEditor";
            this.ShowInTaskbar = false;
            this.Resize += new System.EventHandler(this.FormResize);
            ((System.ComponentModel.ISupportInitialize)(this.navAddItems)).EndInit();
            this.navAddItems.ResumeLayout(false);
            this.tpMachineName.ResumeLayout(false);
            this.tpDomainName.ResumeLayout(false);
            this.tpHosted.ResumeLayout(false);
            this.tpImages.ResumeLayout(false);
            this.tpIPAddresses.ResumeLayout(false);
            this.tpOrganizationalUnits.ResumeLayout(false);
            this.tpNestedGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fpHelpMeChooseConnectionMethod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
            this.pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uxPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFilterWorkstations.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFilterPrint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFilterSql.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFilterDomain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFilterServers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMembers)).EndInit();
            this.pnlMembers.ResumeLayout(false);
            this.pnlMembers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdDiscoveryFilters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDiscoveryFilters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGroupBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMembers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcViewInMachineView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcAddItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRunOperation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpScanOnly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcScanOnly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcServers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDomainControllers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPrintServers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSqlServers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcWorkstations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmMembers)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Controls for the Connect By submenu and the help flyout it opens. The menu items' check
        /// marks are set only by SetConnectionMethodMenuCheckMark.
        /// </summary>
        private BarSubItem btnConnectBy;
        private BarButtonItem miHelpMeChooseConnectionMethod;
        private STFlyoutPanel fpHelpMeChooseConnectionMethod;
        private BarCheckItem miIPAddress;
        private BarCheckItem miFqdn;
        private BarCheckItem miUseConsoleWideSetting;
    }
}
