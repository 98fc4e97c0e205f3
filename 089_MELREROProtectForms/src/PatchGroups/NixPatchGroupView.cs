/*
 * Edits one patch group in a modal dialog. EditPatchGroup stores the group and shows the form.
 * OnLoadAsync then fetches the policies and configurations that use the group, fills the Used By
 * tab, and binds the group's name, path and catalog patches. Patch additions and removals live
 * only in _patches until CopySettingsToGroup writes the name, path and patch ids back onto
 * _patchGroup, which happens before the add-patch dialog and before saving. Grid events keep the
 * buttons, the context menu and the no-items message in step with the grid's selection, size and
 * filter.
 */
using MELRERO.CatalogData;
using MELRERO.Core;
using MELRERO.Data.CatalogData.Nix;
using MELRERO.Data.Protect.Nix;
using MELRERO.UI.Controllers.Nix;
using MELRERO.UI.UserControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Automation.Provider;
using System.Windows.Forms;

namespace MELRERO.Protect.Forms.PatchGroups
{
    internal sealed partial class NixPatchGroupView : STForm
    {
        #region Member Data

        /// <summary>
        /// Keyed by each item's UniqueId; CopySettingsToGroup reads these same ids back as the
        /// group's patch list.
        /// </summary>
        private readonly ConcurrentFastBindingList<Guid, PatchItem> _patches = new ConcurrentFastBindingList<Guid, PatchItem>(p => p.UniqueId);
        /// <summary>
        /// Null until LoadGroupAsync finishes; BtnAddPatchClick also needs it to rebuild items
        /// after the add-patch dialog.
        /// </summary>
        private NixPatchCatalog _nixPatchCatalog;
        /// <summary>
        /// Must be set by EditPatchGroup before the dialog is shown, because OnLoadAsync and
        /// LoadGroupAsync read it.
        /// </summary>
        private PatchGroup _patchGroup;

        #endregion Member Data

        #region Internal Methods

        internal NixPatchGroupView()
        {
            InitializeComponent();
            // Both handlers open the cmPatches context menu, one for a right click and one for the
            // Apps key.
            gdPatches.MouseUp += GdPatchesMouseUp;
            gdPatches.KeyUp += GdPatchesKeyUp;
        }

        protected override void LoadLayout()
        {
            gdPatches.SetDefaultAppearance();
            gdPatches.SetDefaultColumnValues();
            // The defaults are applied first, and the layout stored under NixPatchGroupSummary is
            // loaded afterwards on top of them.
            gdPatches.LoadLayout(LayoutConfigurationStore.NixPatchGroupSummary);
        }

        protected override async Task OnLoadAsync()
        {
            // Both lookups start before either is awaited, so they run at the same time.
            var configsUsingTask = PatchGroupController.FindEntitiesAffectedByDeleteAsync(_patchGroup.Id, CancellationToken.None);
            var policiesUsingTask = PatchGroupController.FindRelatedPoliciesAsync(_patchGroup.Id, CancellationToken.None);

            // ConfigureAwait(true) resumes on the UI thread, which the next lines need because
            // they write to controls.
            await Task.WhenAll(configsUsingTask, policiesUsingTask).ConfigureAwait(true);

            // Item1 holds the scan configuration names and Item2 the deploy configuration names,
            // matching PopulateUsedBy's parameter order.
            PopulateUsedBy(policiesUsingTask.Result, configsUsingTask.Result.Item1, configsUsingTask.Result.Item2);

            await LoadGroupAsync().ConfigureAwait(true);
            // Subscribed only after the grid is bound, so resizes during loading do not toggle the
            // no-items message.
            gdPatches.SizeChanged += GdPatchesSizedChanged;
        }

        protected override Task OnShownAsync()
        {
            UpdateViewBasedOnSelection();
            ToggleUIWhileLoading(true);
            return Task.CompletedTask;
        }

        protected override void SaveLayout()
        {
            gdPatches.SaveLayout();
        }

        protected override void SetResources()
        {
            btnHelp.SetImage(SvgImages.Help);
            btnRemovePatches.SetImage(SvgImages.MinusSquare);
            btnAddPatch.SetImage(SvgImages.Plus);
            btnViewPackages.SetImage(SvgImages.Search);

            GetHelpProvider().Register(this, 805);
            colNotifications.FieldName = "Notifications";
            colPatchName.FieldName = "PatchName";
            colDistributionName.FieldName = "SourceContentName";
            colIssuedDate.FieldName = "IssuedDate";
            colRevisedDate.FieldName = "RevisedDate";
        }

        /// <summary>
        /// Passing false starts the busy indicator and stops there. Passing true stops the
        /// indicator first, which matters because TogglePatchesItemCountMessage does nothing while
        /// IsBusy is set.
        /// </summary>
        protected override void ToggleUIWhileLoading(Boolean enabled)
        {
            if (!enabled)
            {
                StartBusyIndicator();
                return;
            }

            StopBusyIndicator();
            TogglePatchesItemCountMessage();
            txtName.Focus();
        }

        protected override Boolean ValidForSave(out String errorMessage)
        {
            if (String.IsNullOrWhiteSpace(txtName.Text))
            {
                errorMessage = FormResources.ANameMustBeEntered;
                return false;
            }

            errorMessage = String.Empty;
            return true;
        }

        #endregion Internal Methods

        #region Private Methods

        internal void EditPatchGroup(IWin32Window owner, PatchGroup patchGroup)
        {
            Argument.NotNull(owner, nameof(owner));

            _patchGroup = patchGroup;
            ShowDialog(owner);
        }

        /// <summary>
        /// Current edits are copied onto the group first so the add-patch dialog works from them.
        /// Afterwards _patches is rebuilt from the group's PatchIds, which the dialog may have
        /// changed.
        /// </summary>
        private void BtnAddPatchClick(Object sender, EventArgs e)
        {
            CopySettingsToGroup();
            NixPatchGroupPresenter.EditPatchGroup(this, Owner.Bounds, Owner.Location, _patchGroup);
            _patches.Clear();
            _patches.AddOrUpdateBatch(PatchItem.Create(_patchGroup.PatchIds, _nixPatchCatalog), true);
            TogglePatchesItemCountMessage();
        }

        private void BtnCloseClick(Object? sender, EventArgs e) => Close();

        private void BtnHelpClick(Object sender, EventArgs e) => HelpController.ShowHelp(805);

        /// <summary>
        /// Removal only changes _patches; the group's ids change when CopySettingsToGroup runs.
        /// </summary>
        private void BtnRemovePatchClick(Object sender, EventArgs e)
        {
            _patches.RemoveItemsBatch(GetSelectedPatchItems());
            TogglePatchesItemCountMessage();
        }

        /// <summary>
        /// The form closes only when validation passes and SaveGroupAsync returns true.
        /// </summary>
        private async void BtnSaveClick(Object? sender, EventArgs e)
        {
            if (!ValidForSaveWithErrorMessage())
            {
                return;
            }

            if (!(await SaveGroupAsync(CancellationToken.None).ConfigureAwait(true)))
            {
                return;
            }

            Close();
        }

        private void BtnViewPackagesClick(Object? sender, EventArgs e) => ViewPackages();

        private void CopySettingsToGroup()
        {
            // The limits 255 and 500 are the same values LoadGroupAsync sets as MaxLength on
            // txtName and txtPath.
            _patchGroup.Name = txtName.Text.Trim().Chop(255);
            _patchGroup.SetPath(ViewExtensions.TrimDirectories(txtPath.Text).Chop(500));
            _patchGroup.SetPatchIds(_patches.Select(patchItem => patchItem.UniqueId).ToArray());
        }

        private void GdPatchesKeyUp(Object sender, KeyEventArgs e)
        {
            // The Apps key opens the same menu as a right click, and only when at least one row is
            // selected.
            if (e.KeyData != Keys.Apps)
            {
                return;
            }

            if (GetSelectedPatchItems().Count == 0)
            {
                return;
            }

            cmPatches.ShowPopup(Control.MousePosition);
        }

        private void GdPatchesMouseDoubleClick(Object? sender, MouseEventArgs e)
        {
            if (!gdPatches.IsDoubleClickable(e))
            {
                return;
            }

            ViewPackages();
        }

        private void GdPatchesMouseUp(Object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            if (GetSelectedPatchItems().Count == 0)
            {
                return;
            }

            cmPatches.ShowPopup(Control.MousePosition);
        }

        private void GdPatchesSizedChanged(Object? sender, EventArgs e) => TogglePatchesItemCountMessage();

        private IReadOnlyCollection<PatchItem> GetSelectedPatchItems() => gdPatches.GetSelectedEntities<Guid, PatchItem>();

        private void GvPatchesColumnFilterChanged(Object sender, EventArgs e) => TogglePatchesItemCountMessage();

        private void GvPatchesSelectionChanged(Object sender, DevExpress.Data.SelectionChangedEventArgs e) => UpdateViewBasedOnSelection();

        /// <summary>
        /// Builds an error message only when the name is blank. The three inserts at position 0 go
        /// in reverse order, so the text reads as YouCannotSaveTemplate, two newlines, and then the
        /// error lines.
        /// </summary>
        private Boolean IsValid()
        {
            var errors1 = new StringBuilder();
            var errors2 = new StringBuilder();

            if (String.IsNullOrWhiteSpace(txtName.Text))
            {
                errors1.AppendLine(FormResources.YouMustProvideAName);
            }

            if (errors1.Length > 0)
            {
                errors1.AppendLine(errors2.ToString());
                errors1.Insert(0, Environment.NewLine);
                errors1.Insert(0, Environment.NewLine);
                errors1.Insert(0, FormResources.YouCannotSaveTemplate);

                STMessageBox.ShowError(this, errors1.ToString(), FormResources.InvalidEntry);
                return false;
            }

            return true;
        }

        private async Task LoadGroupAsync()
        {
            // Returns early in the designer, where there is no patch group or catalog to load.
            if (IsActuallyDesignMode())
            {
                return;
            }

            txtName.MaxLength = 255;
            txtName.Text = _patchGroup.Name;

            txtPath.MaxLength = 500;
            txtPath.Text = _patchGroup.Path;

            _nixPatchCatalog = await CatalogDataController.FindLinuxPatchCatalogAsync(StateEventAggregator.Default, CancellationToken.None).ConfigureAwait(true);
            // PatchItem.Create pairs each of the group's patch ids with the catalog just fetched.
            _patches.AddOrUpdateBatch(PatchItem.Create(_patchGroup.PatchIds, _nixPatchCatalog), false);
            gdPatches.Bind(_patches);
        }

        private void MiExportSelected(Object sender, DevExpress.XtraBars.ItemClickEventArgs e) => NixPatchGroupPresenter.ExportSelectedPackages(this, gvPatches);

        private void PatchGroupViewKeyDown(Object? sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.F1)
            {
                return;
            }
            HelpController.ShowHelp(805);
        }

        /// <summary>
        /// populateTextControl is a local function, so the call above its declaration is legal. An
        /// empty list shows FormResources.NoItem, while two names are joined by
        /// FormatNameWithNewLines.
        /// </summary>
        private void PopulateUsedBy(IReadOnlyCollection<Data.Protect.Policies.Policy> usingPolicyNames, IReadOnlyCollection<String> usingScanConfigNames, IReadOnlyCollection<String> usingDeployConfigNames)
        {
            populateTextControl(usingPolicyNames.Select(p => p.Name).ToArray(), txtUsedByPolicies);

            void populateTextControl(IReadOnlyCollection<String> names, Control txtUsedBy)
            {
                txtUsedBy.Text = null;
                txtUsedBy.Text = names.Count > 0 ? names.FormatNameWithNewLines() : FormResources.NoItem;
            }

            populateTextControl(usingScanConfigNames, txtUsedByScanConfigs);
            populateTextControl(usingDeployConfigNames, txtUsedByDeployConfigs);
        }

        private async Task<Boolean> SaveGroupAsync(CancellationToken cancellationToken)
        {
            // A disabled Save button counts as success, so BtnSaveClick closes the form without
            // validating or saving.
            if (!btnSave.Enabled)
            {
                return true;
            }

            if (!IsValid())
            {
                return false;
            }

            CopySettingsToGroup();

            return await NixPatchGroupPresenter.SavePatchGroupAsync(this, _patchGroup, _patchGroup.Name, false, StateEventAggregator.Default, cancellationToken).ConfigureAwait(true);
        }

        private void TogglePatchesItemCountMessage()
        {
            // Does nothing while the form is busy or Canceled is set. Otherwise it shows the
            // message over gdPatches when the grid has zero rows and hides it when there are rows.
            if (IsBusy || Canceled)
            {
                return;
            }

            if (((IGridProvider)gdPatches).RowCount == 0)
            {
                uxNoItemsMessage.Show(FormResources.NoItemsToShow, gdPatches);
                return;
            }

            uxNoItemsMessage.Hide();
        }

        private void UpdateViewBasedOnSelection()
        {
            // Both buttons act on selected rows, so both follow the same HasSelection flag.
            btnViewPackages.Enabled = btnRemovePatches.Enabled = gdPatches.HasSelection;
        }

        /// <summary>
        /// Shared by the View Packages button and a grid double click; an empty selection opens
        /// nothing.
        /// </summary>
        private void ViewPackages()
        {
            var packages = GetSelectedPatchItems();

            if (packages.Count == 0)
            {
                return;
            }

            NixPackagesPresenter.ShowAffectedPackagesDialog(this, PackageItem.Create(packages));
        }

        #endregion Private Methods
    }
}
