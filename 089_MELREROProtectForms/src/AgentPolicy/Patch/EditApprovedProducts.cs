/*
 * Edits two policy parts, patch approval and service pack approval, through one panel of check
 * boxes, radio buttons and group combo boxes. SetApprovedPatchesAsync and
 * SetApprovedServicePacksAsync store a part, copy its values into the controls, then fetch the
 * groups from the controllers and fill each combo box sorted by name, preselecting the group id
 * held in _selectedPatchGroupId or _selectedServicePackGroupId. CheckedChanged, EnabledChanged and
 * SelectedIndexChanged handlers keep each section's enabled states consistent with its deployment
 * check box and radio choice, and combo selections write the group id straight into the part.
 * Save, and DisableAllDeployment, write back to both parts and call their Save, skipping any part
 * not yet set. New and edit requests leave through the public events for patches and through
 * StateEventAggregator messages for service packs, and the Set...GroupAsync and Update...Async
 * methods reload the lists afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Threading.Tasks;
using DevExpress.XtraEditors.Controls;

using MELRERO.Core;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.ServicePacks;
using MELRERO.Protect.Forms.PatchGroups;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.AgentPolicy.Patch
{
    /// <summary>
    /// The panel that shows patch and service pack subscription properties.
    /// </summary>
    public sealed partial class EditApprovedProducts : STUserControl
    {
        /// <summary>
        /// Patch part being edited; null until SetApprovedPatchesAsync runs, and
        /// SaveApprovedPatches and DisableAllDeployment skip it while null.
        /// </summary>
        private ApprovedPatchPart _patchPart;
        /// <summary>
        /// Id of the patch group to preselect whenever the combo box is refilled;
        /// DisplayPatchGroups compares each group's Id against it, and LoadPatchGroupViewAsync
        /// passes 0 when the part has no group.
        /// </summary>
        private int _selectedPatchGroupId;
        /// <summary>
        /// Id of the service pack group to preselect on refill; set by LoadServicePackGroupsAsync
        /// and by OnEditServicePackClicked so a reload after editing keeps the edited group
        /// selected.
        /// </summary>
        private int _selectedServicePackGroupId;
        /// <summary>
        /// Service pack part being edited; null until SetApprovedServicePacksAsync runs, and the
        /// save paths skip it while null.
        /// </summary>
        private ApprovedServicePackPart _spPart;

        /// <summary>
        /// Occurs when the check boxes are changed, indicating that the deployment policy is enabled.
        /// </summary>
        internal event EventHandler DeploymentCheckChanged;

        /// <summary>
        /// Occurs when the user wants to edit a patch group.
        /// </summary>
        internal event EventHandler EditPatchGroupClicked;

        /// <summary>
        /// Occurs when the user wants to create a new patch group.
        /// </summary>
        internal event EventHandler NewPatchGroupClicked;

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the EditApprovedProducts class.
        /// </summary>
        public EditApprovedProducts()
        {
            InitializeComponent();

            // The chained assignment puts both patch radio buttons in group 0 and both service
            // pack radio buttons in group 1, so checking one button clears only its partner in the
            // same section.
            rbAllMissingPatches.Properties.RadioGroupIndex = rbPatchGroup.Properties.RadioGroupIndex = 0;
            rbAllMissingServicePacks.Properties.RadioGroupIndex = rbServicePackGroup.Properties.RadioGroupIndex = 1;

            // approved patches event handlers.
            rbAllMissingPatches.CheckedChanged += RbLocallyApprovedCheckedChanged;
            // Both patch radio buttons share one handler; checking either one changes both states,
            // and the handler reads only rbPatchGroup.Checked.
            rbPatchGroup.CheckedChanged += RbLocallyApprovedCheckedChanged;
            cmbPatchGroups.SelectedIndexChanged += CmbPatchGroupsSelectedIndexChanged;
            // The EnabledChanged handler selects the first group whenever items exist but none is
            // selected.
            cmbPatchGroups.EnabledChanged += CmbPatchGroupsEnabledChanged;
            btnNewPatchGroup.Click += BtnNewPatchGroupClick;
            btnEditPatchGroup.Click += BtnEditPatchGroupClick;

            // service packs event handlers.
            chkEnableServicePackDeployment.CheckedChanged += ChkEnableServicePackDeploymentCheckedChanged;
            rbAllMissingServicePacks.CheckedChanged += RbAllMissingServicePacksCheckedChanged;
            rbServicePackGroup.CheckedChanged += RbAllMissingServicePacksCheckedChanged;
            cmbServicePackGroups.SelectedIndexChanged += CmbServicePackGroupsSelectedIndexChanged;
            cmbServicePackGroups.EnabledChanged += CmbServicePackGroupsEnabledChanged;
            btnEditServicePackGroup.Click += BtnEditServicePackGroupClick;
            chkLimitServicePacks.CheckedChanged += ChkLimitServicePacksCheckedChanged;
            btnNewServicePackGroup.Click += BtnNewServicePackGroupClick;
            lnkServicePackHelp.OpenLink += LnkServicePackHelpLinkClicked;
            chkEnablePatchDeployment.CheckedChanged += ChkEnablePatchDeploymentCheckedChanged;

            // Sets the 1 to 100 range for the per-day limit, matching the designer's MinValue and
            // MaxValue.
            SetControlLimits();
        }

        #endregion Constructor

        #region Properties

        internal bool IsPatchDeploymentEnabled => chkEnablePatchDeployment.Checked;

        internal bool IsServicePackDeploymentEnabled => chkEnableServicePackDeployment.Checked;

        /// <summary>
        /// Gets a value indicating whether the patch data are valid.
        /// </summary>
        internal bool IsValidPatch
        {
            get
            {
                if (!IsPatchDeploymentEnabled) return true;
                // Group mode is valid only when the part already holds a group id and the combo
                // box has a selection; the id reaches the part through AssignPatchGroup when the
                // selection changes.
                if (rbPatchGroup.Checked) return _patchPart.PatchGroupId.HasValue && cmbPatchGroups.SelectedIndex > -1;
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the service pack data are valid.
        /// </summary>
        internal bool IsValidServicePack
        {
            get
            {
                if (!IsServicePackDeploymentEnabled) return true;
                // Same rule for service packs; CmbServicePackGroupsSelectedIndexChanged is what
                // writes ServicePackGroupId into the part.
                if (rbServicePackGroup.Checked) return _spPart.ServicePackGroupId.HasValue && cmbServicePackGroups.SelectedIndex > -1;
                return true;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Sets the language of the form.
        /// </summary>
        protected override void SetResources()
        {
            // Recomputes enabled states from the radio buttons before refreshing the link text.
            SetDefaultControlStates();

            #region Set hyperlink controls font

            // Clearing EditValue and then restoring it makes the link editor apply its text again,
            // which the region name ties to the hyperlink font.
            object linkBackup = lnkServicePackHelp.EditValue;
            lnkServicePackHelp.EditValue = null;
            lnkServicePackHelp.EditValue = linkBackup;

            #endregion Set hyperlink controls font
        }

        /// <summary>
        /// Writes a no-deployment state directly into both parts and saves them, without reading
        /// any control; a part that has not been set is skipped.
        /// </summary>
        internal void DisableAllDeployment()
        {
            if (_patchPart != null)
            {
                _patchPart.PatchGroupId = null;
                _patchPart.ApprovedPatchType = ApprovedPatchType.None;
                _patchPart.Save();
            }
            if (_spPart != null)
            {
                _spPart.ServicePackGroupId = null;

                _spPart.UseLatestServicePack = false;
                _spPart.UseServicePackGroup = false;
                _spPart.Enabled = false;
                _spPart.Save();
            }
        }

        /// <summary>
        /// Saves patches first and then service packs; each step returns early when its part is
        /// null.
        /// </summary>
        internal void Save()
        {
            SaveApprovedPatches();
            SaveApprovedServicePacks();
        }

        /// <summary>
        /// The part must be stored first because LoadPatchGroupViewAsync reads it;
        /// DeploymentCheckChanged is raised only after loading, so listeners see the loaded check
        /// box state.
        /// </summary>
        internal async Task SetApprovedPatchesAsync(ApprovedPatchPart part, PatchDeployTemplate deployOptions)
        {
            _patchPart = part;
            // ConfigureAwait(true) resumes on the captured context, so the control updates after
            // the await stay on the UI thread.
            await LoadPatchGroupViewAsync(deployOptions).ConfigureAwait(true);
            OnDeploymentCheckChanged(this, EventArgs.Empty);
        }

        internal async Task SetApprovedServicePacksAsync(ApprovedServicePackPart part)
        {
            _spPart = part;
            await LoadServicePackGroupViewAsync().ConfigureAwait(true);
            OnDeploymentCheckChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Refills the patch combo box and selects the given group id, for example after the parent
        /// has created or edited a group.
        /// </summary>
        internal Task SetSelectedPatchGroupAsync(int patchGroupId) => LoadPatchGroupsAsync(patchGroupId);

        internal Task SetSelectedServicePackGroupAsync(ServicePackGroup @group) => LoadServicePackGroupsAsync(group.Id);

        /// <summary>
        /// Remembers which radio button was checked, reloads the list with the current selected id,
        /// then sets both radio buttons explicitly so the section returns to the same mode.
        /// </summary>
        internal async Task UpdateApprovedPatchesAsync()
        {
            bool checkState = rbAllMissingPatches.Checked;
            await LoadPatchGroupsAsync(_selectedPatchGroupId).ConfigureAwait(true);
            rbAllMissingPatches.Checked = checkState;
            rbPatchGroup.Checked = !checkState;
        }

        internal async Task UpdateApprovedServicePacksAsync()
        {
            bool checkState = rbAllMissingServicePacks.Checked;
            await LoadServicePackGroupsAsync(_selectedServicePackGroupId).ConfigureAwait(true);
            rbAllMissingServicePacks.Checked = checkState;
            rbServicePackGroup.Checked = !checkState;
        }

        /// <summary>
        /// Copies the id only when a PatchGroupSummaryItem is selected; otherwise the part keeps
        /// its previous PatchGroupId.
        /// </summary>
        private void AssignPatchGroup()
        {
            PatchGroupSummaryItem selectedSummary = cmbPatchGroups.SelectedItem as PatchGroupSummaryItem;
            if (selectedSummary != null)
                _patchPart.PatchGroupId = selectedSummary.SummaryId;
        }

        /// <summary>
        /// While the group lookup and the edit dialog run, the Disable scopes cover both the new
        /// and edit buttons; nothing happens when no summary is selected.
        /// </summary>
        private async void BtnEditPatchGroupClick(object sender, EventArgs e)
        {
            PatchGroupSummaryItem selectedSummary = cmbPatchGroups.SelectedItem as PatchGroupSummaryItem;
            if (selectedSummary != null)
            {
                using (new Disable(btnNewPatchGroup))
                using (new Disable(btnEditPatchGroup))
                {
                    // Fetches the full group details by the summary id before the dialog is shown.
                    PatchGroupDetail selectedGroup = await PatchGroupController.FindPatchGroupAsync(selectedSummary.SummaryId).ConfigureAwait(true);
                    await EditPatchGroupAsync(selectedGroup).ConfigureAwait(true);
                }
            }
        }

        private void BtnEditServicePackGroupClick(object sender, EventArgs e)
        {
            OnEditServicePackClicked();
        }

        private void BtnNewPatchGroupClick(object sender, EventArgs e)
        {
            NewPatchesClicked(EventArgs.Empty);
        }

        private void BtnNewServicePackGroupClick(object sender, EventArgs e)
        {
            OnNewServicePackClicked();
        }

        private void ChkEnablePatchDeploymentCheckedChanged(object sender, EventArgs e)
        {
            // Example: deployment checked, rbPatchGroup checked, zero groups loaded; the combo box
            // and the critical check box stay disabled while the New button is enabled, so a first
            // group can be created.
            bool enabled = chkEnablePatchDeployment.Checked;
            rbAllMissingPatches.Enabled = enabled;
            rbPatchGroup.Enabled = enabled;
            // rbPatchGroup.Enabled was just set to the deployment state, so this also depends on
            // the deployment check box.
            chkPlusAllCriticalPatches.Enabled = rbPatchGroup.Enabled && rbPatchGroup.Checked && cmbPatchGroups.ItemCount > 0;
            btnNewPatchGroup.Enabled = enabled && rbPatchGroup.Checked;
            cmbPatchGroups.Enabled = enabled && rbPatchGroup.Enabled && rbPatchGroup.Checked && cmbPatchGroups.ItemCount > 0;
            btnEditPatchGroup.Enabled = enabled && rbPatchGroup.Enabled && cmbPatchGroups.SelectedIndex > -1;
            OnDeploymentCheckChanged(sender, e);
        }

        private void ChkEnableServicePackDeploymentCheckedChanged(object sender, EventArgs e)
        {
            bool enabled = chkEnableServicePackDeployment.Checked;
            rbAllMissingServicePacks.Enabled = enabled;
            rbServicePackGroup.Enabled = enabled;
            chkLimitServicePacks.Enabled = enabled;
            // The numeric limit is enabled only when the limit check box is both enabled and
            // checked.
            numLimitServicePacks.Enabled = chkLimitServicePacks.Enabled && chkLimitServicePacks.Checked;
            btnNewServicePackGroup.Enabled = enabled && rbServicePackGroup.Checked;
            cmbServicePackGroups.Enabled = enabled && rbServicePackGroup.Enabled && rbServicePackGroup.Checked && cmbServicePackGroups.ItemCount > 0;
            btnEditServicePackGroup.Enabled = enabled && rbServicePackGroup.Enabled && cmbServicePackGroups.SelectedIndex > -1;
            OnDeploymentCheckChanged(sender, e);
        }

        private void ChkLimitServicePacksCheckedChanged(object sender, EventArgs e)
        {
            numLimitServicePacks.Enabled = chkLimitServicePacks.Checked;
        }

        private void CmbPatchGroupsEnabledChanged(object sender, EventArgs e)
        {
            // Runs on both enabling and disabling; it picks the first group when items exist but
            // none is selected, which also writes that group into the part through the selection
            // handler.
            if (cmbPatchGroups.Items.Count > 0 && cmbPatchGroups.SelectedIndex == -1)
                cmbPatchGroups.SelectedIndex = 0;
        }

        private void CmbPatchGroupsSelectedIndexChanged(object sender, EventArgs e)
        {
            // Each selection change copies the chosen group into the patch part.
            AssignPatchGroup();
            chkPlusAllCriticalPatches.Enabled = true;
        }

        private void CmbServicePackGroupsEnabledChanged(object sender, EventArgs e)
        {
            // Forces the combo box back to disabled when it has no items; that assignment raises
            // EnabledChanged again, and the second pass changes nothing because ItemCount is zero.
            if (cmbServicePackGroups.Enabled && cmbServicePackGroups.ItemCount == 0)
            {
                cmbServicePackGroups.Enabled = false;
                return;
            }
            if (cmbServicePackGroups.ItemCount > 0 && cmbServicePackGroups.SelectedIndex == -1)
                cmbServicePackGroups.SelectedIndex = 0;
        }

        private void CmbServicePackGroupsSelectedIndexChanged(object sender, EventArgs e)
        {
            // Writes the chosen group id into the part at once, and the edit button follows
            // whether a selection exists.
            ServicePackGroupListItem spgListItem = GetSelectedServicePackGroup();
            if (spgListItem != null)
                _spPart.ServicePackGroupId = spgListItem.Data.Id;
            btnEditServicePackGroup.Enabled = spgListItem != null;
        }

        /// <summary>
        /// Rebuilds the list in the order LogicalStringComparer.Default gives for the names,
        /// recording the list index of the group whose Id equals _selectedPatchGroupId; with no
        /// match the index stays -1.
        /// </summary>
        private void DisplayPatchGroups(IReadOnlyList<PatchGroupItem> groupSummaries)
        {
            int selectedIndex = -1;
            cmbPatchGroups.BeginUpdate();
            cmbPatchGroups.Items.Clear();
            foreach (PatchGroupItem summary in groupSummaries.OrderBy(static summary => summary.Name, LogicalStringComparer.Default))
            {
                int listIndex = cmbPatchGroups.Items.Add(new PatchGroupSummaryItem(summary));
                if (summary.Id == _selectedPatchGroupId)
                    selectedIndex = listIndex;
            }
            cmbPatchGroups.EndUpdate();
            // Setting SelectedIndex after EndUpdate raises SelectedIndexChanged when the index
            // changes, which assigns the matched group to the part; -1 leaves nothing selected.
            cmbPatchGroups.SelectedIndex = selectedIndex;
            cmbPatchGroups.Enabled = rbPatchGroup.Checked && cmbPatchGroups.Items.Count > 0;
            btnEditPatchGroup.Enabled = cmbPatchGroups.SelectedIndex > -1;
        }

        private void EditPatchesClicked(EventArgs e)
        {
            using (new Disable(btnNewPatchGroup))
            using (new Disable(btnEditPatchGroup))
                EditPatchGroupClicked?.Invoke(this, e);
        }

        private async Task EditPatchGroupAsync(PatchGroupDetail patchGroup)
        {
            // Shows the group dialog, remembers the returned group's id so the next reload selects
            // it, clears the list, and raises EditPatchGroupClicked so the parent can trigger that
            // reload.
            PatchGroupDetail returnedGroup = await PolicyPresenter.DisplayPatchGroupAsync(this, patchGroup).ConfigureAwait(true);
            _selectedPatchGroupId = returnedGroup.Id;
            cmbPatchGroups.Items.Clear();
            EditPatchesClicked(EventArgs.Empty);
        }

        /// <summary>
        /// Finds the enclosing PatchTaskControl with FindParentOfType; it is sent as the owner in
        /// service pack group messages.
        /// </summary>
        private PatchTaskControl FindParentTask()
        {
            return this.FindParentOfType<PatchTaskControl>();
        }

        private ServicePackGroupListItem GetSelectedServicePackGroup()
        {
            return cmbServicePackGroups.SelectedItem as ServicePackGroupListItem;
        }

        private void LnkServicePackHelpLinkClicked(object sender, EventArgs e)
        {
            HelpController.ShowHelp(466);
        }

        /// <summary>
        /// Records the id to preselect and empties the combo box before the fetch starts, so the
        /// old list is gone while the request runs.
        /// </summary>
        private Task LoadPatchGroupsAsync(int idToSelect)
        {
            _selectedPatchGroupId = idToSelect;
            cmbPatchGroups.Items.Clear();
            return LoadPatchGroupsAsync();
        }

        private async Task LoadPatchGroupsAsync()
        {
            IReadOnlyList<PatchGroupItem> summaries = await PatchGroupController.FindAllSummariesAsync().ConfigureAwait(true);
            // Hands the fetched summaries to DisplayPatchGroups through Send.
            Send<IReadOnlyList<PatchGroupItem>>(DisplayPatchGroups, summaries);
        }

        private Task LoadPatchGroupViewAsync(PatchDeployTemplate deployOptions)
        {
            // Zero stands for no group to preselect when the part has none.
            int patchGroupId = 0;
            // Deployment shows as enabled only when the part is enabled and deploy options were
            // supplied; a null deployOptions leaves it unchecked, and a change raises
            // ChkEnablePatchDeploymentCheckedChanged.
            chkEnablePatchDeployment.Checked = _patchPart.Enabled && deployOptions != null;

            if (_patchPart.PatchGroupId.HasValue)
            {
                patchGroupId = _patchPart.PatchGroupId.Value;
                rbPatchGroup.Checked = true;
                // The critical check box is loaded only when the part has a group; otherwise it
                // keeps its current value.
                chkPlusAllCriticalPatches.Checked = _patchPart.ApprovedPatchType == ApprovedPatchType.PatchGroupAndAllCritical;
            }
            else
                rbAllMissingPatches.Checked = true;

            return LoadPatchGroupsAsync(patchGroupId);
        }

        private async Task LoadServicePackGroupsAsync(int idToSelect)
        {
            _selectedServicePackGroupId = idToSelect;
            // Unlike the patch path, the combo box is not cleared before this fetch, so the old
            // items stay visible until LoadServicePackGroupsInternal rebuilds the list.
            IReadOnlyList<ServicePackGroupItem> groups = await ServicePackGroupController.FindAllAsync().ConfigureAwait(true);
            LoadServicePackGroupsInternal(groups);
        }

        private void LoadServicePackGroupsInternal(IEnumerable<ServicePackGroupItem> servicePackGroups)
        {
            int selectedIndex = -1;
            cmbServicePackGroups.BeginUpdate();
            cmbServicePackGroups.Items.Clear();
            foreach (ServicePackGroupItem spg in servicePackGroups.OrderBy(static spg => spg.Name, LogicalStringComparer.Default))
            {
                // Each list item wraps spg.Group, while the preselect match compares spg.Id.
                int listIndex = cmbServicePackGroups.Items.Add(new ServicePackGroupListItem(spg.Group));
                if (spg.Id == _selectedServicePackGroupId)
                    selectedIndex = listIndex;
            }
            cmbServicePackGroups.EndUpdate();
            cmbServicePackGroups.SelectedIndex = selectedIndex;
            cmbServicePackGroups.Enabled = rbServicePackGroup.Checked && cmbServicePackGroups.Items.Count > 0;
            btnEditServicePackGroup.Enabled = cmbServicePackGroups.SelectedIndex > -1;
        }

        private Task LoadServicePackGroupViewAsync()
        {
            int spGroupId = 0;
            // A change here raises ChkEnableServicePackDeploymentCheckedChanged, which updates the
            // section's enabled states.
            chkEnableServicePackDeployment.Checked = _spPart.Enabled;

            if (_spPart.ServicePackGroupId.HasValue)
            {
                spGroupId = _spPart.ServicePackGroupId.Value;
                rbServicePackGroup.Checked = true;
            }
            else
                rbAllMissingServicePacks.Checked = true;

            chkLimitServicePacks.Checked = _spPart.LimitDeploymentsPerDay;
            // The stored per-day maximum goes into the numeric editor, whose range is 1 to 100.
            numLimitServicePacks.Value = _spPart.MaxServicePacksPerDay;
            return LoadServicePackGroupsAsync(spGroupId);
        }

        private void NewPatchesClicked(EventArgs e)
        {
            using (new Disable(btnNewPatchGroup))
            using (new Disable(btnEditPatchGroup))
                NewPatchGroupClicked?.Invoke(this, e);
        }

        /// <summary>
        /// Forwards the given sender rather than this control, so listeners may receive the check
        /// box that changed.
        /// </summary>
        private void OnDeploymentCheckChanged(object sender, EventArgs e)
        {
            DeploymentCheckChanged?.Invoke(sender, e);
        }

        private void OnEditServicePackClicked()
        {
            ServicePackGroupListItem selectedItem = GetSelectedServicePackGroup();
            if (selectedItem == null) return;

            // Remembers the group so UpdateApprovedServicePacksAsync reselects it after the edit.
            _selectedServicePackGroupId = selectedItem.Data.Id;
            // Publishes an Edit request for the selected group, tagged with the enclosing task
            // control.
            StateEventAggregator.Send(new ServicePackGroupMessage(FindParentTask(), Operation.Edit, selectedItem.Data));
        }

        private void OnNewServicePackClicked()
        {
            // Publishes an Add request that carries a new group created with an empty name.
            StateEventAggregator.Send(new ServicePackGroupMessage(FindParentTask(), Operation.Add, new ServicePackGroup(string.Empty)));
        }

        private void RbAllMissingServicePacksCheckedChanged(object sender, EventArgs e)
        {
            // Only the group radio state matters here; the New button follows it even when the
            // list is empty.
            bool enabled = rbServicePackGroup.Checked;
            btnNewServicePackGroup.Enabled = enabled;
            cmbServicePackGroups.Enabled = cmbServicePackGroups.ItemCount > 0 && rbServicePackGroup.Checked;
            btnEditServicePackGroup.Enabled = enabled && cmbServicePackGroups.SelectedIndex > -1;
        }

        private void RbLocallyApprovedCheckedChanged(object sender, EventArgs e)
        {
            bool enabled = rbPatchGroup.Checked;
            btnNewPatchGroup.Enabled = enabled;
            btnEditPatchGroup.Enabled = enabled && cmbPatchGroups.SelectedIndex > -1;
            chkPlusAllCriticalPatches.Enabled = enabled && cmbPatchGroups.ItemCount > 0;
            cmbPatchGroups.Enabled = cmbPatchGroups.ItemCount > 0 && rbPatchGroup.Checked;
        }

        /// <summary>
        /// Mapping: deployment unchecked gives None with no group; all missing gives AllMissing
        /// with no group; group mode takes the combo's group and PatchGroupAndAllCritical or
        /// PatchGroup depending on the critical check box.
        /// </summary>
        private void SaveApprovedPatches()
        {
            if (_patchPart == null) return;

            if (chkEnablePatchDeployment.Checked)
            {
                if (rbAllMissingPatches.Checked)
                {
                    // No group is selected, so the second checkbox value doesn't apply.
                    _patchPart.PatchGroupId = null;
                    _patchPart.ApprovedPatchType = ApprovedPatchType.AllMissing;
                }
                else
                {
                    AssignPatchGroup();
                    _patchPart.ApprovedPatchType = chkPlusAllCriticalPatches.Checked ? ApprovedPatchType.PatchGroupAndAllCritical : ApprovedPatchType.PatchGroup;
                }
            }
            else
            {
                _patchPart.PatchGroupId = null;
                _patchPart.ApprovedPatchType = ApprovedPatchType.None;
            }
            _patchPart.Save();
        }

        private void SaveApprovedServicePacks()
        {
            if (_spPart == null) return;

            _spPart.Enabled = chkEnableServicePackDeployment.Checked;
            // The cast to byte holds because the editor range set in SetControlLimits is 1 to 100.
            _spPart.MaxServicePacksPerDay = (byte)numLimitServicePacks.Value;
            _spPart.LimitDeploymentsPerDay = chkLimitServicePacks.Checked;
            // Both flags come from the radio pair, which its shared RadioGroupIndex keeps mutually
            // exclusive.
            _spPart.UseServicePackGroup = rbServicePackGroup.Checked;
            _spPart.UseLatestServicePack = rbAllMissingServicePacks.Checked;
            if (_spPart.UseLatestServicePack)
            {
                _spPart.ServicePackGroupId = null;
            }
            else
            {
                // something is wrong if an item cannot be found, but I don't think we
                // really need a throw statement.
                ServicePackGroupListItem item = GetSelectedServicePackGroup();
                // With no selected item the part keeps whatever ServicePackGroupId it already had.
                if (item != null)
                    _spPart.ServicePackGroupId = item.Data.Id;
            }

            _spPart.Save();
        }

        private void SetControlLimits()
        {
            numLimitServicePacks.Minimum = 1;
            numLimitServicePacks.Maximum = 100;
        }

        /// <summary>
        /// Sets the group controls from the radio states alone, without checking the deployment
        /// check boxes or whether a group is selected.
        /// </summary>
        private void SetDefaultControlStates()
        {
            bool patchEnabled = rbPatchGroup.Checked;
            btnNewPatchGroup.Enabled = patchEnabled;
            btnEditPatchGroup.Enabled = patchEnabled;
            cmbPatchGroups.Enabled = patchEnabled;
            chkPlusAllCriticalPatches.Enabled = patchEnabled && cmbPatchGroups.ItemCount > 0;

            bool spEnabled = rbServicePackGroup.Checked;
            btnNewServicePackGroup.Enabled = spEnabled;
            btnEditServicePackGroup.Enabled = spEnabled;
            cmbServicePackGroups.Enabled = spEnabled;
        }

        #endregion Methods
    }
}
