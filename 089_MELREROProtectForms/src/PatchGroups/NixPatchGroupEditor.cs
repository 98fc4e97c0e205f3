/*
 * Runs a modal dialog for choosing which Linux patches belong to a patch group. EditPatchGroup
 * stores the group and the window placement, then shows the dialog. While loading, the form
 * fetches the patch catalog asynchronously and fills the type/severity filter in the meantime. It
 * then indexes every catalog patch by UniqueId, and that dictionary feeds both the filtered left
 * grid and the resolution of the group's current ids. Add and Remove move selected rows between
 * two keyed binding lists. The group itself is written back only in BtnCloseClick; btnClose is
 * also the form's accept and cancel button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using MELRERO.Core;
using MELRERO.Data.CatalogData.Nix;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Nix;
using MELRERO.Engines.Policy.Capabilities.LinuxPatch;
using MELRERO.Engines.Policy.Capabilities.Patch;
using MELRERO.Protect.Forms.Properties;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Nix;
using MELRERO.UI.UserControls;
using CatalogDataController = MELRERO.CatalogData.CatalogDataController;
using PatchGroup = MELRERO.Data.Protect.Nix.PatchGroup;

namespace MELRERO.Protect.Forms.PatchGroups {
    public sealed class NixPatchGroupEditor : STForm {
        /// <summary>
        /// Fallback severities, used when no checked filter item supplies any.
        /// </summary>
        private static readonly IReadOnlyCollection<PatchSeverity> _allDisplayedPatchSeverities =
            PatchScanConfiguration.AllDisplayedPatchSecurities;

        /// <summary>
        /// Fallback patch types, used in the same way as the severities above.
        /// </summary>
        private static readonly IReadOnlyCollection<PatchType> _allDisplayedPatchTypes =
            PatchScanConfiguration.AllDisplayedPatchTypes;

        /// <summary>
        /// Catalog patches that pass the current filters, bound to gdAllPatches and rebuilt by
        /// UpdateAllPatchesGrid; keyed by each item's UniqueId.
        /// </summary>
        private readonly ConcurrentFastBindingList<Guid, PatchItem>
            _allPatches = new ConcurrentFastBindingList<Guid, PatchItem>(p => p.UniqueId);

        /// <summary>
        /// Working set bound to gdIncludedPatches, also keyed by UniqueId; its contents become the
        /// group's id list when the dialog is closed through btnClose.
        /// </summary>
        private readonly ConcurrentFastBindingList<Guid, PatchItem> _includedPatches =
            new ConcurrentFastBindingList<Guid, PatchItem>(p => p.UniqueId);

        /// <summary>
        /// Every catalog patch indexed by UniqueId; null until LoadAllPatchesListAsync completes,
        /// and both filtering and id resolution read it.
        /// </summary>
        private Dictionary<Guid, PatchItem> _allPatchesUnfilteredByPatchId;
        /// <summary>
        /// Set by EditPatchGroup before ShowDialog; OnLoadAsync reads it, as does
        /// SetWindowSizeAndLocation for the two placement fields below.
        /// </summary>
        private PatchGroup _patchGroup;
        private Rectangle _showBounds;
        private Point _showLocation;

        /// <summary>
        /// Key-up and mouse-up handlers are wired here, while double-click, selection and filter
        /// events are wired inside InitializeComponent.
        /// </summary>
        public NixPatchGroupEditor() {
            this.InitializeComponent();

            gdAllPatches.KeyUp += GdAllPatchesKeyUp;
            gdAllPatches.MouseUp += GdAllPatchesMouseUp;
            gdIncludedPatches.KeyUp += GdIncludedPatchesKeyUp;
            gdIncludedPatches.MouseUp += GdIncludedPatchesMouseUp;
        }

        /// <summary>
        /// Both grids restore from the same layout store entry after default appearance and column
        /// values are applied.
        /// </summary>
        protected override void LoadLayout() {
            gdAllPatches.SetDefaultAppearance();
            gdAllPatches.SetDefaultColumnValues();
            gdAllPatches.LoadLayout(LayoutConfigurationStore.NixPatchGroupEditor);

            gdIncludedPatches.SetDefaultAppearance();
            gdIncludedPatches.SetDefaultColumnValues();
            gdIncludedPatches.LoadLayout(LayoutConfigurationStore.NixPatchGroupEditor);
        }

        /// <summary>
        /// The catalog fetch starts first and the filter list is filled while it runs;
        /// ConfigureAwait(true) resumes on the UI thread, and everything after the await needs the
        /// dictionary it produces.
        /// </summary>
        protected override async Task OnLoadAsync() {
            // Appends the group name to the title, so _patchGroup must already be set.
            Text = string.Format(CultureInfo.InvariantCulture, "{0} - {1}", Text, _patchGroup.Name);

            Task loadAllPatchesTask = LoadAllPatchesListAsync();
            PopulatePatchTypeList();
            await loadAllPatchesTask.ConfigureAwait(true);

            UpdateAllPatchesGrid();
            // Group ids are resolved against the full catalog rather than the filtered list, so
            // included patches appear even when the current filters would hide them.
            _includedPatches.AddOrUpdateBatch(GetPatchItemsFromUnfiltered(_patchGroup.PatchIds), false);

            gdAllPatches.Bind(_allPatches);
            gdIncludedPatches.Bind(_includedPatches);

            // Size handlers are attached only after both grids are bound, so the empty-list
            // messages are checked against real data.
            gdAllPatches.SizeChanged += GdAllPatchesSizedChanged;
            gdIncludedPatches.SizeChanged += GvIncludedPatchesSizedChanged;
        }

        /// <summary>
        /// Passing true ends the busy state and makes the empty-list messages appear for the first
        /// time.
        /// </summary>
        protected override Task OnShownAsync() {
            ToggleUIWhileLoading(true);
            gvIncludedPatches.BestFitColumns();

            return Task.CompletedTask;
        }

        protected override void SaveLayout() {
            gdAllPatches.SaveLayout();
            gdIncludedPatches.SaveLayout();
        }

        protected override void SetResources() {
            btnHelp.SetImage(SvgImages.Help);
            btnRemovePatch.SetImage(SvgImages.MinusSquare);
            btnAddPatch.SetImage(SvgImages.Plus);

            btnAllPatchesViewPackages.SetImage(SvgImages.Search);
            btnIncludedPatchesViewPackages.SetImage(SvgImages.Search);

            // Registers the same help topic id that ShowHelp opens.
            GetHelpProvider().Register(this, 805);

            // Column bindings use nameof on PatchItem properties, so renaming a property breaks
            // compilation instead of silently emptying a column.
            colAllPatchesPatchName.FieldName = nameof(PatchItem.PatchName);
            colAllPatchesDistributionName.FieldName = nameof(PatchItem.SourceContentName);
            colAllPatchesIssuedDate.FieldName = nameof(PatchItem.IssuedDate);
            colAllPatchesRevisedDate.FieldName = nameof(PatchItem.RevisedDate);
            colAllPatchesPatchType.FieldName = nameof(PatchItem.PatchType);
            colAllPatchesPatchSeverity.FieldName = nameof(PatchItem.Severity);
            colAllPatchesPackageCount.FieldName = nameof(PatchItem.PackageCount);
            colAllPatchesReplacedBy.FieldName = nameof(PatchItem.ReplacedBy);
            colAllPatchesCves.FieldName = nameof(PatchItem.Cves);
            colAllPatchesNotifications.FieldName = nameof(PatchItem.Notifications);
            colAllPatchesEditions.FieldName = nameof(PatchItem.PlatformEditions);
            colAllPatchesRequiresReboot.FieldName = nameof(PatchItem.RequiresReboot);

            colIncludedPatchesPatchName.FieldName = nameof(PatchItem.PatchName);
            colIncludedPatchesNotificationsName.FieldName = nameof(PatchItem.Notifications);
            colIncludedPatchesDistributionName.FieldName = nameof(PatchItem.SourceContentName);
        }

        protected override void SetWindowSizeAndLocation() {
            // Uses the bounds and location captured by EditPatchGroup.
            SetWindowSizeAndLocation(_showBounds, _showLocation, 95);
        }

        /// <summary>
        /// true means loading has finished: the busy indicator stops and both empty-list messages
        /// are re-evaluated; false starts the indicator.
        /// </summary>
        protected override void ToggleUIWhileLoading(bool enabled) {
            if (enabled) {
                StopBusyIndicator();

                ToggleAllPatchesItemCountMessage();
                ToggleIncludedPatchesItemCountMessage();
            } else {
                StartBusyIndicator();
            }
        }

        /// <summary>
        /// Entry point for callers. ShowDialog blocks until the form closes. patchGroup must be
        /// non-null because OnLoadAsync reads its Name and PatchIds.
        /// </summary>
        internal void EditPatchGroup(IWin32Window owner, Rectangle showBounds, Point showLocation,
            PatchGroup patchGroup) {
            Argument.NotNull(owner, nameof(owner));

            _patchGroup = patchGroup;
            _showBounds = showBounds;
            _showLocation = showLocation;

            ShowDialog(owner);
        }

        #region Event Handlers

        /// <summary>
        /// Adds the rows selected in the left grid to the included list, refits its columns, and
        /// refreshes the empty message.
        /// </summary>
        private void BtnAddPatchClick(object sender, EventArgs e) {
            _includedPatches.AddOrUpdateBatch(GetSelectedAllPatchItems(), true);

            gvIncludedPatches.BestFitColumns();

            ToggleIncludedPatchesItemCountMessage();
        }

        private void BtnAllPatchesViewPackages(object sender, EventArgs e) {
            ShowSelectedPackages(GetSelectedAllPatchItems());
        }

        /// <summary>
        /// The id array follows the included list's current order and replaces the group's ids
        /// wholesale, removals included.
        /// </summary>
        private void BtnCloseClick(object sender, EventArgs e) {
            IEnumerable<Guid> patch = _includedPatches.Select(patchItem => patchItem.UniqueId);
            _patchGroup.SetPatchIds(patch.ToArray());
            Close();
        }

        private void BtnHelpClick(object sender, EventArgs e) {
            ShowHelp();
        }

        private void BtnIncludedPatchesViewPackages(object sender, EventArgs e) {
            ShowSelectedPackages(GetSelectedIncludedPatchItems());
        }

        private void BtnRemovePatchClick(object sender, EventArgs e) {
            _includedPatches.RemoveItemsBatch(GetSelectedIncludedPatchItems());

            gvIncludedPatches.BestFitColumns();

            ToggleIncludedPatchesItemCountMessage();
        }

        /// <summary>
        /// The checkbox drives the replaced-patch rule, so the left list is rebuilt from the full
        /// dictionary.
        /// </summary>
        private void ChkShowReplacedPatchesCheckChanged(object sender, EventArgs e) {
            UpdateAllPatchesGrid();
        }

        /// <summary>
        /// Any filter check change rebuilds the left list.
        /// </summary>
        private void ClbPatchTypeFilterItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e) {
            UpdateAllPatchesGrid();
        }

        /// <summary>
        /// The Apps (context menu) key opens the menu only when rows are selected; the popup
        /// appears at the mouse position, not at the focused row.
        /// </summary>
        private void GdAllPatchesKeyUp(object sender, KeyEventArgs e) {
            if (e.KeyData != Keys.Apps) {
                return;
            }

            int allPatchesItemCount = GetSelectedAllPatchItems().Count;
            if (allPatchesItemCount == 0) {
                return;
            }

            cmAllPatches.ShowPopup(Control.MousePosition);
        }

        /// <summary>
        /// IsDoubleClickable screens out double-clicks that should not open the package dialog.
        /// </summary>
        private void GdAllPatchesMouseDoubleClick(object sender, MouseEventArgs e) {
            if (!gdAllPatches.IsDoubleClickable(e)) {
                return;
            }

            ShowSelectedPackages(GetSelectedAllPatchItems());
        }

        /// <summary>
        /// A right-click with nothing selected shows no menu.
        /// </summary>
        private void GdAllPatchesMouseUp(object sender, MouseEventArgs e) {
            if (e.Button != MouseButtons.Right) {
                return;
            }

            int allPatchesItemCount = GetSelectedAllPatchItems().Count;
            if (allPatchesItemCount == 0) {
                return;
            }

            cmAllPatches.ShowPopup(Control.MousePosition);
        }

        private void GdAllPatchesSizedChanged(object sender, EventArgs e) {
            ToggleAllPatchesItemCountMessage();
        }

        private void GdIncludedPatchesKeyUp(object sender, KeyEventArgs e) {
            if (e.KeyData != Keys.Apps) {
                return;
            }

            int includedPatchItemCount = GetSelectedIncludedPatchItems().Count;
            if (includedPatchItemCount == 0) {
                return;
            }

            cmIncludedPatches.ShowPopup(Control.MousePosition);
        }

        private void GdIncludedPatchesMouseDoubleClick(object sender, MouseEventArgs e) {
            if (!gdIncludedPatches.IsDoubleClickable(e)) {
                return;
            }

            ShowSelectedPackages(GetSelectedIncludedPatchItems());
        }

        private void GdIncludedPatchesMouseUp(object sender, MouseEventArgs e) {
            if (e.Button != MouseButtons.Right) {
                return;
            }

            int includedPatchItemCount = GetSelectedIncludedPatchItems().Count;
            if (includedPatchItemCount == 0) {
                return;
            }

            cmIncludedPatches.ShowPopup(Control.MousePosition);
        }

        /// <summary>
        /// A column filter can empty the visible rows, so the empty message is re-checked.
        /// </summary>
        private void GvAllPatchesColumnFilterChanged(object sender, EventArgs e) {
            ToggleAllPatchesItemCountMessage();
        }

        /// <summary>
        /// Add and View Packages both need at least one selected row.
        /// </summary>
        private void GvAllPatchesSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e) {
            btnAddPatch.Enabled = btnAllPatchesViewPackages.Enabled = gdAllPatches.HasSelection;
        }

        private void GvIncludedPatchesColumnFilterChanged(object sender, EventArgs e) {
            ToggleIncludedPatchesItemCountMessage();
        }

        private void GvIncludedPatchesSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e) {
            btnRemovePatch.Enabled = btnIncludedPatchesViewPackages.Enabled = gdIncludedPatches.HasSelection;
        }

        private void GvIncludedPatchesSizedChanged(object sender, EventArgs e) {
            ToggleIncludedPatchesItemCountMessage();
        }

        /// <summary>
        /// Fetches the catalog without cancellation and builds one PatchItem per patch key.
        /// ToDictionary throws if two items share a UniqueId.
        /// </summary>
        private async Task LoadAllPatchesListAsync() {
            NixPatchCatalog nixPatchCatalog =
                await CatalogDataController
                .FindLinuxPatchCatalogAsync(StateEventAggregator.Default, CancellationToken.None)
                .ConfigureAwait(true);

            _allPatchesUnfilteredByPatchId =
                PatchItem.Create(nixPatchCatalog.PatchKeys, nixPatchCatalog)
                    .ToDictionary(patchItem => patchItem.UniqueId, patchItem => patchItem);
        }

        /// <summary>
        /// Export works from the grid view rather than the bound list.
        /// </summary>
        private void MiExportAllPatchesSelected(object sender, ItemClickEventArgs e) {
            NixPatchGroupPresenter.ExportSelectedPackages(this, gvAllPatches);
        }

        private void MiExportIncludedPatchesSelected(object sender, ItemClickEventArgs e) {
            NixPatchGroupPresenter.ExportSelectedPackages(this, gvIncludedPatches);
        }

        private void NixPatchGroupEditorKeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.F1) {
                ShowHelp();
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Walks the group's ids in order and skips any id not in the catalog. For example, a group
        /// holding three ids, one of them missing from the catalog, shows two patches, and closing
        /// through btnClose saves only those two.
        /// </summary>
        private IReadOnlyList<PatchItem> GetPatchItemsFromUnfiltered(
            IReadOnlyCollection<Guid> patchGroupPatchIds) {
            List<PatchItem> includedPatches = new List<PatchItem>();

            foreach (Guid patchId in patchGroupPatchIds) {
                if (_allPatchesUnfilteredByPatchId.TryGetValue(patchId, out PatchItem patchItem)) {
                    includedPatches.Add(patchItem);
                }
            }

            return includedPatches;
        }

        private IReadOnlyCollection<PatchItem> GetSelectedAllPatchItems() {
            return gdAllPatches.GetSelectedEntities<Guid, PatchItem>();
        }

        /// <summary>
        /// Each checked item contributes its type to one list and its severity to the other, so the
        /// type–severity pairing is flattened. For example, checked (Security, Critical) and
        /// (Recommended, Important) yield types {Security, Recommended} and severities {Critical,
        /// Important}.
        /// </summary>
        private ValueTuple<IReadOnlyCollection<PatchType>, IReadOnlyCollection<PatchSeverity>>
            GetSelectedFilterLists() {
            List<PatchType> validSelectedPatchTypes = new List<PatchType>();
            List<PatchSeverity> validSelectedPatchSeverities = new List<PatchSeverity>();
            NixPatchTypePatchSecurityItem[] selectedPatchTypePatchSecurities =
                clbPatchTypeFilter
                .SelectCheckedValues<NixPatchTypePatchSecurityItem>().ToArray();

            foreach (NixPatchTypePatchSecurityItem nixPatchTypeItem in selectedPatchTypePatchSecurities) {
                validSelectedPatchTypes.Add(nixPatchTypeItem.PatchType);
                validSelectedPatchSeverities.Add(nixPatchTypeItem.NixPatchSeverity);
            }

            // With nothing checked, every displayed type passes instead of none.
            if (validSelectedPatchTypes.Count == 0) {
                validSelectedPatchTypes.AddRange(_allDisplayedPatchTypes);
            }

            if (validSelectedPatchSeverities.Count == 0) {
                validSelectedPatchSeverities.AddRange(_allDisplayedPatchSeverities);
            }

            return (validSelectedPatchTypes, validSelectedPatchSeverities);
        }

        private IReadOnlyCollection<PatchItem> GetSelectedIncludedPatchItems() {
            return gdIncludedPatches.GetSelectedEntities<Guid, PatchItem>();
        }

        /// <summary>
        /// Fills the filter with the valid type/severity tuples, then checks the defaults.
        /// </summary>
        private void PopulatePatchTypeList() {
            clbPatchTypeFilter.Fill(PatchScanConfiguration
                .BuildValidPatchTypePatchSeverityTuples()
                .Select(NixPatchTypePatchSecurityItem.Create)
                .ToArray());

            // Default checks are built from the Security and Recommended types with the Critical
            // and Important severities.
            clbPatchTypeFilter.CheckItems(NixPatchTypePatchSecurityItem.CreateListOfEnabledBits(
                new[] { PatchType.Security, PatchType.Recommended },
                new[] { PatchSeverity.Critical, PatchSeverity.Important }));

            // Attached only after the defaults are checked. This runs before the catalog await
            // finishes, so an early check event cannot reach UpdateAllPatchesGrid while the
            // dictionary is still null.
            clbPatchTypeFilter.ItemCheck += ClbPatchTypeFilterItemCheck;
        }

        private static void ShowHelp() {
            HelpController.ShowHelp(805);
        }

        /// <summary>
        /// An empty selection opens no dialog. Otherwise the packages of all selected patches are
        /// shown together.
        /// </summary>
        private void ShowSelectedPackages(IReadOnlyCollection<PatchItem> selectedPatchItems) {
            if (!selectedPatchItems.AnyFast()) {
                return;
            }

            NixPackagesPresenter.ShowAffectedPackagesDialog(
                this,
                PackageItem.Create(selectedPatchItems));
        }

        /// <summary>
        /// Skipped while busy or after disposal begins. RowCount comes from the grid, so search and
        /// column filters count as well, not just the bound list.
        /// </summary>
        private void ToggleAllPatchesItemCountMessage() {
            if (IsBusy || Canceled) {
                return;
            }

            if (((IGridProvider)gdAllPatches).RowCount == 0) {
                uxAllPatchesNoItemsMessage.Show(
                    FormResources.NixNoItemsPatches,
                    gdAllPatches);
            } else {
                uxAllPatchesNoItemsMessage.Hide();
            }
        }

        private void ToggleIncludedPatchesItemCountMessage() {
            if (IsBusy || Canceled) {
                return;
            }

            if (((IGridProvider)gdIncludedPatches).RowCount == 0) {
                uxIncludedPatchesNoItemsMessage.Show(
                    FormResources.NoItemsToShow,
                    gdIncludedPatches);
            } else {
                uxIncludedPatchesNoItemsMessage.Hide();
            }
        }

        /// <summary>
        /// Rebuilds the left list from the full dictionary using the checked filters and the
        /// hide-replaced checkbox.
        /// </summary>
        private void UpdateAllPatchesGrid() {
            (IReadOnlyCollection<PatchType> patchTypes, IReadOnlyCollection<PatchSeverity> patchSeverities) =
                GetSelectedFilterLists();

            IEnumerable<PatchItem> filteredPatchItems = _allPatchesUnfilteredByPatchId.Values.Where(
                patchItem => {
                    NixPatch nixPatch = patchItem.Patch;

                    // chkHideReplacedPatches.Checked means replaced patches are hidden.
                    if (nixPatch.IsReplaced && chkHideReplacedPatches.Checked) {
                        return false;
                    }

                    if (!patchTypes.Contains(nixPatch.PatchType)) {
                        return false;
                    }

                    // Severity is tested only for Security patches. With the default checks, a
                    // Security patch whose severity is neither Critical nor Important is dropped,
                    // while a Recommended patch passes whatever its severity.
                    if (nixPatch.PatchType == PatchType.Security &&
                        !patchSeverities.Contains(nixPatch.Severity)) {
                        return false;
                    }

                    return true;
                });

            // Clearing first removes patches that no longer match. The lazy Where is evaluated
            // inside AddOrUpdateBatch, reading the checkbox and filter lists at that moment.
            _allPatches.Clear();
            _allPatches.AddOrUpdateBatch(filteredPatchItems, true);
        }

        #endregion

        protected override void Dispose(bool disposing) {
            if (disposing) {
                // Marking the form canceled first makes the empty-message toggles return early
                // while child controls are torn down.
                SetCanceled();

                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Designer

#pragma warning disable IDE1006

        /// <summary>
        /// Controls created by InitializeComponent; the grid, view and column fields are the ones
        /// the code above binds and configures.
        /// </summary>
        private IContainer components;
        private STSplitContainer scLeftRight;
        private STLayoutControl stLayoutControl2;
        private STLayoutControlGroup stLayoutControlGroup2;
        private STLayoutControl root;
        private STSimpleButton btnClose;
        private STLayoutControlGroup stLayoutControlGroup3;
        private LayoutControlItem lcSplitterLeftRight;
        private Bar bar1;
        private STCheckedListBox clbPatchTypeFilter;
        private STGroupControl stGroupControl1;
        private STSplitContainer scFilterAndInclusion;
        private STLayoutControl stLayoutControl3;
        private STLayoutControlGroup stLayoutControlGroup4;
        private STSimpleButton btnRemovePatch;
        private STSimpleButton btnAddPatch;
        private LayoutControlItem lcRemovePatch;
        private EmptySpaceItem emptySpaceItem5;
        private LayoutControlItem lcAddPatch;
        private EmptySpaceItem emptySpaceItem3;
        private LayoutControlItem lcClose;
        private STSearchControl uxAllPatchesSearch;
        private LayoutControlItem lcAllPatchesSearch;
        private STSimpleButton btnAllPatchesViewPackages;
        private LayoutControlItem lcAllPatchesViewPackages;
        private STCheckBox chkHideReplacedPatches;
        private LayoutControlItem lcHideReplacedPatches;
        private STSimpleButton btnIncludedPatchesViewPackages;
        private LayoutControlItem lcIncludedPatchesViewPackages;
        private STSearchControl uxIncludedPatchesSearch;
        private LayoutControlItem lcIncludedPatchesSearch;
        private STHelpButton btnHelp;
        private LayoutControlItem lcHelp;
        private EmptySpaceItem emptySpaceItem1;
        private STPanel pnlAllPatches;
        private NixPatchGrid gdAllPatches;
        private STGridView gvAllPatches;
        private STGridColumn colAllPatchesPatchName;
        private STGridColumn colAllPatchesIssuedDate;
        private STGridColumn colAllPatchesPackageCount;
        private STGridColumn colAllPatchesDistributionName;
        private STGridColumn colAllPatchesPatchType;
        private STGridColumn colAllPatchesPatchSeverity;
        private STGridColumn colAllPatchesCves;
        private STGridColumn colAllPatchesNotifications;
        private STGridColumn colAllPatchesEditions;
        private STGridColumn colAllPatchesReplacedBy;
        private NoItemsMessageContainer uxAllPatchesNoItemsMessage;
        private LayoutControlItem lcAllPatches;
        private STPanel pnlIncludedPatches;
        private NixPatchGrid gdIncludedPatches;
        private STGridView gvIncludedPatches;
        private STGridColumn colIncludedPatchesPatchName;
        private STGridColumn colIncludedPatchesDistributionName;
        private LayoutControlItem layoutControlItem1;
        private NoItemsMessageContainer uxIncludedPatchesNoItemsMessage;
        private STGridColumn colAllPatchesRevisedDate;
        private STGridColumn colIncludedPatchesNotificationsName;
        private PopupMenu cmAllPatches;
        private BarManager bmAllPatches;
        private BarButtonItem miExportAllPatchesSelected;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private PopupMenu cmIncludedPatches;
        private BarDockControl barDockControl3;
        private BarManager bmIncludedPatches;
        private BarDockControl barDockControl1;
        private BarDockControl barDockControl2;
        private BarDockControl barDockControl4;
        private BarButtonItem miExportIncludedPatchesSelected;
        private STGridColumn colAllPatchesRequiresReboot;

        /// <summary>
        /// Builds the control tree: a left-right splitter holding the filter list and included grid
        /// on one side and the catalog grid on the other. It also creates two bar managers, each
        /// with a one-item export popup. btnClose has DialogResult.Cancel and is both AcceptButton
        /// and CancelButton.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NixPatchGroupEditor));
            scLeftRight = new STSplitContainer();
            scFilterAndInclusion = new STSplitContainer();
            stGroupControl1 = new STGroupControl();
            clbPatchTypeFilter = new STCheckedListBox();
            stLayoutControl3 = new STLayoutControl();
            pnlIncludedPatches = new STPanel();
            gdIncludedPatches = new NixPatchGrid();
            gvIncludedPatches = new STGridView();
            colIncludedPatchesNotificationsName = new STGridColumn();
            colIncludedPatchesPatchName = new STGridColumn();
            colIncludedPatchesDistributionName = new STGridColumn();
            uxIncludedPatchesNoItemsMessage = new NoItemsMessageContainer();
            uxIncludedPatchesSearch = new STSearchControl();
            btnIncludedPatchesViewPackages = new STSimpleButton();
            btnRemovePatch = new STSimpleButton();
            stLayoutControlGroup4 = new STLayoutControlGroup();
            lcRemovePatch = new LayoutControlItem();
            emptySpaceItem5 = new EmptySpaceItem();
            lcIncludedPatchesViewPackages = new LayoutControlItem();
            lcIncludedPatchesSearch = new LayoutControlItem();
            layoutControlItem1 = new LayoutControlItem();
            stLayoutControl2 = new STLayoutControl();
            pnlAllPatches = new STPanel();
            gdAllPatches = new NixPatchGrid();
            gvAllPatches = new STGridView();
            colAllPatchesNotifications = new STGridColumn();
            colAllPatchesPatchName = new STGridColumn();
            colAllPatchesEditions = new STGridColumn();
            colAllPatchesCves = new STGridColumn();
            colAllPatchesDistributionName = new STGridColumn();
            colAllPatchesPatchType = new STGridColumn();
            colAllPatchesPatchSeverity = new STGridColumn();
            colAllPatchesPackageCount = new STGridColumn();
            colAllPatchesRequiresReboot = new STGridColumn();
            colAllPatchesIssuedDate = new STGridColumn();
            colAllPatchesRevisedDate = new STGridColumn();
            colAllPatchesReplacedBy = new STGridColumn();
            uxAllPatchesNoItemsMessage = new NoItemsMessageContainer();
            btnHelp = new STHelpButton();
            chkHideReplacedPatches = new STCheckBox();
            btnAllPatchesViewPackages = new STSimpleButton();
            uxAllPatchesSearch = new STSearchControl();
            btnAddPatch = new STSimpleButton();
            btnClose = new STSimpleButton();
            stLayoutControlGroup2 = new STLayoutControlGroup();
            lcAddPatch = new LayoutControlItem();
            emptySpaceItem3 = new EmptySpaceItem();
            lcClose = new LayoutControlItem();
            lcAllPatchesSearch = new LayoutControlItem();
            lcAllPatchesViewPackages = new LayoutControlItem();
            lcHideReplacedPatches = new LayoutControlItem();
            lcHelp = new LayoutControlItem();
            emptySpaceItem1 = new EmptySpaceItem();
            lcAllPatches = new LayoutControlItem();
            root = new STLayoutControl();
            stLayoutControlGroup3 = new STLayoutControlGroup();
            lcSplitterLeftRight = new LayoutControlItem();
            bar1 = new Bar();
            cmAllPatches = new PopupMenu(components);
            miExportAllPatchesSelected = new BarButtonItem();
            bmAllPatches = new BarManager(components);
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            cmIncludedPatches = new PopupMenu(components);
            miExportIncludedPatchesSelected = new BarButtonItem();
            bmIncludedPatches = new BarManager(components);
            barDockControl1 = new BarDockControl();
            barDockControl2 = new BarDockControl();
            barDockControl3 = new BarDockControl();
            barDockControl4 = new BarDockControl();
            ((ISupportInitialize)scLeftRight).BeginInit();
            scLeftRight.SuspendLayout();
            ((ISupportInitialize)scFilterAndInclusion).BeginInit();
            scFilterAndInclusion.SuspendLayout();
            ((ISupportInitialize)stGroupControl1).BeginInit();
            stGroupControl1.SuspendLayout();
            ((ISupportInitialize)clbPatchTypeFilter).BeginInit();
            ((ISupportInitialize)stLayoutControl3).BeginInit();
            stLayoutControl3.SuspendLayout();
            ((ISupportInitialize)pnlIncludedPatches).BeginInit();
            pnlIncludedPatches.SuspendLayout();
            ((ISupportInitialize)gdIncludedPatches).BeginInit();
            ((ISupportInitialize)gvIncludedPatches).BeginInit();
            ((ISupportInitialize)uxIncludedPatchesSearch.Properties).BeginInit();
            ((ISupportInitialize)stLayoutControlGroup4).BeginInit();
            ((ISupportInitialize)lcRemovePatch).BeginInit();
            ((ISupportInitialize)emptySpaceItem5).BeginInit();
            ((ISupportInitialize)lcIncludedPatchesViewPackages).BeginInit();
            ((ISupportInitialize)lcIncludedPatchesSearch).BeginInit();
            ((ISupportInitialize)layoutControlItem1).BeginInit();
            ((ISupportInitialize)stLayoutControl2).BeginInit();
            stLayoutControl2.SuspendLayout();
            ((ISupportInitialize)pnlAllPatches).BeginInit();
            pnlAllPatches.SuspendLayout();
            ((ISupportInitialize)gdAllPatches).BeginInit();
            ((ISupportInitialize)gvAllPatches).BeginInit();
            ((ISupportInitialize)chkHideReplacedPatches.Properties).BeginInit();
            ((ISupportInitialize)uxAllPatchesSearch.Properties).BeginInit();
            ((ISupportInitialize)stLayoutControlGroup2).BeginInit();
            ((ISupportInitialize)lcAddPatch).BeginInit();
            ((ISupportInitialize)emptySpaceItem3).BeginInit();
            ((ISupportInitialize)lcClose).BeginInit();
            ((ISupportInitialize)lcAllPatchesSearch).BeginInit();
            ((ISupportInitialize)lcAllPatchesViewPackages).BeginInit();
            ((ISupportInitialize)lcHideReplacedPatches).BeginInit();
            ((ISupportInitialize)lcHelp).BeginInit();
            ((ISupportInitialize)emptySpaceItem1).BeginInit();
            ((ISupportInitialize)lcAllPatches).BeginInit();
            ((ISupportInitialize)root).BeginInit();
            root.SuspendLayout();
            ((ISupportInitialize)stLayoutControlGroup3).BeginInit();
            ((ISupportInitialize)lcSplitterLeftRight).BeginInit();
            ((ISupportInitialize)cmAllPatches).BeginInit();
            ((ISupportInitialize)bmAllPatches).BeginInit();
            ((ISupportInitialize)cmIncludedPatches).BeginInit();
            ((ISupportInitialize)bmIncludedPatches).BeginInit();
            SuspendLayout();
            // 
            // scLeftRight
            // 
            resources.ApplyResources(scLeftRight, "scLeftRight");
            scLeftRight.Name = "scLeftRight";
            // 
            // scLeftRight.Panel1
            // 
            scLeftRight.Panel1.Controls.Add(scFilterAndInclusion);
            scLeftRight.Panel1.MinSize = 250;
            resources.ApplyResources(scLeftRight.Panel1, "scLeftRight.Panel1");
            // 
            // scLeftRight.Panel2
            // 
            scLeftRight.Panel2.Controls.Add(stLayoutControl2);
            scLeftRight.Panel2.MinSize = 225;
            resources.ApplyResources(scLeftRight.Panel2, "scLeftRight.Panel2");
            scLeftRight.ShowSplitGlyph = DevExpress.Utils.DefaultBoolean.True;
            scLeftRight.SplitterPosition = 200;
            // 
            // scFilterAndInclusion
            // 
            resources.ApplyResources(scFilterAndInclusion, "scFilterAndInclusion");
            scFilterAndInclusion.Horizontal = false;
            scFilterAndInclusion.Name = "scFilterAndInclusion";
            // 
            // scFilterAndInclusion.Panel1
            // 
            scFilterAndInclusion.Panel1.Controls.Add(stGroupControl1);
            resources.ApplyResources(scFilterAndInclusion.Panel1, "scFilterAndInclusion.Panel1");
            // 
            // scFilterAndInclusion.Panel2
            // 
            scFilterAndInclusion.Panel2.Controls.Add(stLayoutControl3);
            scFilterAndInclusion.Panel2.MinSize = 200;
            resources.ApplyResources(scFilterAndInclusion.Panel2, "scFilterAndInclusion.Panel2");
            scFilterAndInclusion.ShowSplitGlyph = DevExpress.Utils.DefaultBoolean.True;
            scFilterAndInclusion.SplitterPosition = 166;
            // 
            // stGroupControl1
            // 
            stGroupControl1.Controls.Add(clbPatchTypeFilter);
            resources.ApplyResources(stGroupControl1, "stGroupControl1");
            stGroupControl1.Name = "stGroupControl1";
            // 
            // clbPatchTypeFilter
            // 
            clbPatchTypeFilter.CheckOnClick = true;
            resources.ApplyResources(clbPatchTypeFilter, "clbPatchTypeFilter");
            clbPatchTypeFilter.Name = "clbPatchTypeFilter";
            clbPatchTypeFilter.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            // 
            // stLayoutControl3
            // 
            stLayoutControl3.AllowCustomization = false;
            stLayoutControl3.Controls.Add(pnlIncludedPatches);
            stLayoutControl3.Controls.Add(uxIncludedPatchesSearch);
            stLayoutControl3.Controls.Add(btnIncludedPatchesViewPackages);
            stLayoutControl3.Controls.Add(btnRemovePatch);
            resources.ApplyResources(stLayoutControl3, "stLayoutControl3");
            stLayoutControl3.Name = "stLayoutControl3";
            stLayoutControl3.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(499, 296, 650, 400);
            stLayoutControl3.Root = (LayoutControlGroup)stLayoutControlGroup4;
            // 
            // pnlIncludedPatches
            // 
            pnlIncludedPatches.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlIncludedPatches.Controls.Add(gdIncludedPatches);
            pnlIncludedPatches.Controls.Add(uxIncludedPatchesNoItemsMessage);
            resources.ApplyResources(pnlIncludedPatches, "pnlIncludedPatches");
            pnlIncludedPatches.Name = "pnlIncludedPatches";
            // 
            // gdIncludedPatches
            // 
            resources.ApplyResources(gdIncludedPatches, "gdIncludedPatches");
            gdIncludedPatches.MainView = gvIncludedPatches;
            gdIncludedPatches.Name = "gdIncludedPatches";
            gdIncludedPatches.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            gvIncludedPatches});
            gdIncludedPatches.MouseDoubleClick += GdIncludedPatchesMouseDoubleClick;
            // 
            // gvIncludedPatches
            // 
            gvIncludedPatches.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            colIncludedPatchesNotificationsName,
            colIncludedPatchesPatchName,
            colIncludedPatchesDistributionName});
            gvIncludedPatches.GridControl = gdIncludedPatches;
            gvIncludedPatches.Name = "gvIncludedPatches";
            gvIncludedPatches.OptionsBehavior.AutoExpandAllGroups = true;
            gvIncludedPatches.OptionsView.BestFitMode = DevExpress.XtraGrid.Views.Grid.GridBestFitMode.Full;
            gvIncludedPatches.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Default;
            gvIncludedPatches.SelectionChanged += GvIncludedPatchesSelectionChanged;
            gvIncludedPatches.ColumnFilterChanged += GvIncludedPatchesColumnFilterChanged;
            // 
            // colIncludedPatchesNotificationsName
            // 
            resources.ApplyResources(colIncludedPatchesNotificationsName, "colIncludedPatchesNotificationsName");
            colIncludedPatchesNotificationsName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colIncludedPatchesNotificationsName.Name = "colIncludedPatchesNotificationsName";
            colIncludedPatchesNotificationsName.OptionsColumn.AllowEdit = false;
            colIncludedPatchesNotificationsName.OptionsColumn.AllowShowHide = false;
            colIncludedPatchesNotificationsName.OptionsColumn.ReadOnly = true;
            colIncludedPatchesNotificationsName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colIncludedPatchesPatchName
            // 
            resources.ApplyResources(colIncludedPatchesPatchName, "colIncludedPatchesPatchName");
            colIncludedPatchesPatchName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colIncludedPatchesPatchName.Name = "colIncludedPatchesPatchName";
            colIncludedPatchesPatchName.OptionsColumn.AllowEdit = false;
            colIncludedPatchesPatchName.OptionsColumn.AllowShowHide = false;
            colIncludedPatchesPatchName.OptionsColumn.ReadOnly = true;
            colIncludedPatchesPatchName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colIncludedPatchesDistributionName
            // 
            resources.ApplyResources(colIncludedPatchesDistributionName, "colIncludedPatchesDistributionName");
            colIncludedPatchesDistributionName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colIncludedPatchesDistributionName.Name = "colIncludedPatchesDistributionName";
            colIncludedPatchesDistributionName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // uxIncludedPatchesNoItemsMessage
            // 
            resources.ApplyResources(uxIncludedPatchesNoItemsMessage, "uxIncludedPatchesNoItemsMessage");
            uxIncludedPatchesNoItemsMessage.Name = "uxIncludedPatchesNoItemsMessage";
            // 
            // uxIncludedPatchesSearch
            // 
            uxIncludedPatchesSearch.Client = gdIncludedPatches;
            resources.ApplyResources(uxIncludedPatchesSearch, "uxIncludedPatchesSearch");
            uxIncludedPatchesSearch.Name = "uxIncludedPatchesSearch";
            uxIncludedPatchesSearch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            uxIncludedPatchesSearch.Properties.Client = gdIncludedPatches;
            uxIncludedPatchesSearch.Properties.EditValueChangedDelay = 1000;
            uxIncludedPatchesSearch.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            uxIncludedPatchesSearch.StyleController = stLayoutControl3;
            // 
            // btnIncludedPatchesViewPackages
            // 
            btnIncludedPatchesViewPackages.AutoWidthInLayoutControl = true;
            resources.ApplyResources(btnIncludedPatchesViewPackages, "btnIncludedPatchesViewPackages");
            btnIncludedPatchesViewPackages.Name = "btnIncludedPatchesViewPackages";
            btnIncludedPatchesViewPackages.StyleController = stLayoutControl3;
            btnIncludedPatchesViewPackages.Click += BtnIncludedPatchesViewPackages;
            // 
            // btnRemovePatch
            // 
            btnRemovePatch.AutoWidthInLayoutControl = true;
            resources.ApplyResources(btnRemovePatch, "btnRemovePatch");
            btnRemovePatch.Name = "btnRemovePatch";
            btnRemovePatch.StyleController = stLayoutControl3;
            btnRemovePatch.Click += BtnRemovePatchClick;
            // 
            // stLayoutControlGroup4
            // 
            resources.ApplyResources(stLayoutControlGroup4, "stLayoutControlGroup4");
            stLayoutControlGroup4.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            stLayoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            lcRemovePatch,
            emptySpaceItem5,
            lcIncludedPatchesViewPackages,
            lcIncludedPatchesSearch,
            layoutControlItem1});
            stLayoutControlGroup4.Name = "Root";
            stLayoutControlGroup4.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            stLayoutControlGroup4.Size = new Size(250, 540);
            // 
            // lcRemovePatch
            // 
            lcRemovePatch.Control = btnRemovePatch;
            lcRemovePatch.Location = new Point(170, 491);
            lcRemovePatch.Name = "lcRemovePatch";
            lcRemovePatch.Size = new Size(80, 27);
            lcRemovePatch.TextSize = new Size(0, 0);
            lcRemovePatch.TextVisible = false;
            // 
            // emptySpaceItem5
            // 
            emptySpaceItem5.AllowHotTrack = false;
            emptySpaceItem5.Location = new Point(0, 491);
            emptySpaceItem5.Name = "emptySpaceItem5";
            emptySpaceItem5.Size = new Size(170, 27);
            emptySpaceItem5.TextSize = new Size(0, 0);
            // 
            // lcIncludedPatchesViewPackages
            // 
            lcIncludedPatchesViewPackages.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            lcIncludedPatchesViewPackages.Control = btnIncludedPatchesViewPackages;
            resources.ApplyResources(lcIncludedPatchesViewPackages, "lcIncludedPatchesViewPackages");
            lcIncludedPatchesViewPackages.Location = new Point(160, 0);
            lcIncludedPatchesViewPackages.Name = "lcIncludedPatchesViewPackages";
            lcIncludedPatchesViewPackages.Padding = new DevExpress.XtraLayout.Utils.Padding(11, 2, 2, 2);
            lcIncludedPatchesViewPackages.Size = new Size(90, 27);
            lcIncludedPatchesViewPackages.TextSize = new Size(0, 0);
            lcIncludedPatchesViewPackages.TextVisible = false;
            // 
            // lcIncludedPatchesSearch
            // 
            lcIncludedPatchesSearch.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            lcIncludedPatchesSearch.Control = uxIncludedPatchesSearch;
            resources.ApplyResources(lcIncludedPatchesSearch, "lcIncludedPatchesSearch");
            lcIncludedPatchesSearch.Location = new Point(0, 0);
            lcIncludedPatchesSearch.Name = "lcIncludedPatchesSearch";
            lcIncludedPatchesSearch.Size = new Size(160, 27);
            lcIncludedPatchesSearch.TextSize = new Size(0, 0);
            lcIncludedPatchesSearch.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = pnlIncludedPatches;
            layoutControlItem1.Location = new Point(0, 27);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new Size(250, 464);
            layoutControlItem1.TextSize = new Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // stLayoutControl2
            // 
            stLayoutControl2.AllowCustomization = false;
            stLayoutControl2.Controls.Add(pnlAllPatches);
            stLayoutControl2.Controls.Add(btnHelp);
            stLayoutControl2.Controls.Add(chkHideReplacedPatches);
            stLayoutControl2.Controls.Add(btnAllPatchesViewPackages);
            stLayoutControl2.Controls.Add(uxAllPatchesSearch);
            stLayoutControl2.Controls.Add(btnAddPatch);
            stLayoutControl2.Controls.Add(btnClose);
            resources.ApplyResources(stLayoutControl2, "stLayoutControl2");
            stLayoutControl2.Name = "stLayoutControl2";
            stLayoutControl2.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(1174, 354, 650, 400);
            stLayoutControl2.Root = (LayoutControlGroup)stLayoutControlGroup2;
            // 
            // pnlAllPatches
            // 
            pnlAllPatches.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlAllPatches.Controls.Add(gdAllPatches);
            pnlAllPatches.Controls.Add(uxAllPatchesNoItemsMessage);
            resources.ApplyResources(pnlAllPatches, "pnlAllPatches");
            pnlAllPatches.Name = "pnlAllPatches";
            // 
            // gdAllPatches
            // 
            resources.ApplyResources(gdAllPatches, "gdAllPatches");
            gdAllPatches.MainView = gvAllPatches;
            gdAllPatches.Name = "gdAllPatches";
            gdAllPatches.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            gvAllPatches});
            gdAllPatches.MouseDoubleClick += GdAllPatchesMouseDoubleClick;
            // 
            // gvAllPatches
            // 
            gvAllPatches.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            colAllPatchesNotifications,
            colAllPatchesPatchName,
            colAllPatchesEditions,
            colAllPatchesCves,
            colAllPatchesDistributionName,
            colAllPatchesPatchType,
            colAllPatchesPatchSeverity,
            colAllPatchesPackageCount,
            colAllPatchesRequiresReboot,
            colAllPatchesIssuedDate,
            colAllPatchesRevisedDate,
            colAllPatchesReplacedBy});
            gvAllPatches.GridControl = gdAllPatches;
            gvAllPatches.Name = "gvAllPatches";
            gvAllPatches.OptionsView.ColumnAutoWidth = false;
            gvAllPatches.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(colAllPatchesIssuedDate, DevExpress.Data.ColumnSortOrder.Descending)});
            gvAllPatches.SelectionChanged += GvAllPatchesSelectionChanged;
            gvAllPatches.ColumnFilterChanged += GvAllPatchesColumnFilterChanged;
            // 
            // colAllPatchesNotifications
            // 
            resources.ApplyResources(colAllPatchesNotifications, "colAllPatchesNotifications");
            colAllPatchesNotifications.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colAllPatchesNotifications.Name = "colAllPatchesNotifications";
            colAllPatchesNotifications.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colAllPatchesPatchName
            // 
            resources.ApplyResources(colAllPatchesPatchName, "colAllPatchesPatchName");
            colAllPatchesPatchName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colAllPatchesPatchName.Name = "colAllPatchesPatchName";
            colAllPatchesPatchName.OptionsColumn.AllowEdit = false;
            colAllPatchesPatchName.OptionsColumn.AllowShowHide = false;
            colAllPatchesPatchName.OptionsColumn.ReadOnly = true;
            colAllPatchesPatchName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colAllPatchesEditions
            // 
            resources.ApplyResources(colAllPatchesEditions, "colAllPatchesEditions");
            colAllPatchesEditions.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colAllPatchesEditions.Name = "colAllPatchesEditions";
            colAllPatchesEditions.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colAllPatchesCves
            // 
            resources.ApplyResources(colAllPatchesCves, "colAllPatchesCves");
            colAllPatchesCves.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colAllPatchesCves.Name = "colAllPatchesCves";
            colAllPatchesCves.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colAllPatchesDistributionName
            // 
            resources.ApplyResources(colAllPatchesDistributionName, "colAllPatchesDistributionName");
            colAllPatchesDistributionName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colAllPatchesDistributionName.Name = "colAllPatchesDistributionName";
            colAllPatchesDistributionName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colAllPatchesPatchType
            // 
            resources.ApplyResources(colAllPatchesPatchType, "colAllPatchesPatchType");
            colAllPatchesPatchType.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colAllPatchesPatchType.Name = "colAllPatchesPatchType";
            colAllPatchesPatchType.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colAllPatchesPatchSeverity
            // 
            resources.ApplyResources(colAllPatchesPatchSeverity, "colAllPatchesPatchSeverity");
            colAllPatchesPatchSeverity.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colAllPatchesPatchSeverity.Name = "colAllPatchesPatchSeverity";
            colAllPatchesPatchSeverity.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colAllPatchesPackageCount
            // 
            resources.ApplyResources(colAllPatchesPackageCount, "colAllPatchesPackageCount");
            colAllPatchesPackageCount.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colAllPatchesPackageCount.Name = "colAllPatchesPackageCount";
            colAllPatchesPackageCount.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colAllPatchesRequiresReboot
            // 
            resources.ApplyResources(colAllPatchesRequiresReboot, "colAllPatchesRequiresReboot");
            colAllPatchesRequiresReboot.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colAllPatchesRequiresReboot.Name = "colAllPatchesRequiresReboot";
            colAllPatchesRequiresReboot.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colAllPatchesIssuedDate
            // 
            resources.ApplyResources(colAllPatchesIssuedDate, "colAllPatchesIssuedDate");
            colAllPatchesIssuedDate.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colAllPatchesIssuedDate.Name = "colAllPatchesIssuedDate";
            colAllPatchesIssuedDate.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colAllPatchesRevisedDate
            // 
            resources.ApplyResources(colAllPatchesRevisedDate, "colAllPatchesRevisedDate");
            colAllPatchesRevisedDate.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colAllPatchesRevisedDate.Name = "colAllPatchesRevisedDate";
            colAllPatchesRevisedDate.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colAllPatchesReplacedBy
            // 
            resources.ApplyResources(colAllPatchesReplacedBy, "colAllPatchesReplacedBy");
            colAllPatchesReplacedBy.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colAllPatchesReplacedBy.Name = "colAllPatchesReplacedBy";
            colAllPatchesReplacedBy.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // uxAllPatchesNoItemsMessage
            // 
            resources.ApplyResources(uxAllPatchesNoItemsMessage, "uxAllPatchesNoItemsMessage");
            uxAllPatchesNoItemsMessage.Name = "uxAllPatchesNoItemsMessage";
            // 
            // btnHelp
            // 
            btnHelp.AllowFocus = false;
            resources.ApplyResources(btnHelp, "btnHelp");
            btnHelp.Name = "btnHelp";
            btnHelp.StyleController = stLayoutControl2;
            btnHelp.Click += BtnHelpClick;
            // 
            // chkHideReplacedPatches
            // 
            chkHideReplacedPatches.AutoSizeInLayoutControl = true;
            chkHideReplacedPatches.CausesValidation = false;
            resources.ApplyResources(chkHideReplacedPatches, "chkHideReplacedPatches");
            chkHideReplacedPatches.Name = "chkHideReplacedPatches";
            chkHideReplacedPatches.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            chkHideReplacedPatches.Properties.Appearance.BackColor = Color.Transparent;
            chkHideReplacedPatches.Properties.Appearance.Options.UseBackColor = true;
            chkHideReplacedPatches.Properties.Caption = resources.GetString("chkHideReplacedPatches.Properties.Caption");
            chkHideReplacedPatches.StyleController = stLayoutControl2;
            chkHideReplacedPatches.CheckedChanged += ChkShowReplacedPatchesCheckChanged;
            // 
            // btnAllPatchesViewPackages
            // 
            btnAllPatchesViewPackages.AutoWidthInLayoutControl = true;
            resources.ApplyResources(btnAllPatchesViewPackages, "btnAllPatchesViewPackages");
            btnAllPatchesViewPackages.Name = "btnAllPatchesViewPackages";
            btnAllPatchesViewPackages.StyleController = stLayoutControl2;
            btnAllPatchesViewPackages.Click += BtnAllPatchesViewPackages;
            // 
            // uxAllPatchesSearch
            // 
            uxAllPatchesSearch.Client = gdAllPatches;
            resources.ApplyResources(uxAllPatchesSearch, "uxAllPatchesSearch");
            uxAllPatchesSearch.Name = "uxAllPatchesSearch";
            uxAllPatchesSearch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            uxAllPatchesSearch.Properties.Client = gdAllPatches;
            uxAllPatchesSearch.Properties.EditValueChangedDelay = 1000;
            uxAllPatchesSearch.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            uxAllPatchesSearch.StyleController = stLayoutControl2;
            // 
            // btnAddPatch
            // 
            btnAddPatch.AutoWidthInLayoutControl = true;
            resources.ApplyResources(btnAddPatch, "btnAddPatch");
            btnAddPatch.Name = "btnAddPatch";
            btnAddPatch.StyleController = stLayoutControl2;
            btnAddPatch.Click += BtnAddPatchClick;
            // 
            // btnClose
            // 
            btnClose.AutoWidthInLayoutControl = true;
            btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(btnClose, "btnClose");
            btnClose.Name = "btnClose";
            btnClose.StyleController = stLayoutControl2;
            btnClose.Click += BtnCloseClick;
            // 
            // stLayoutControlGroup2
            // 
            resources.ApplyResources(stLayoutControlGroup2, "stLayoutControlGroup2");
            stLayoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            stLayoutControlGroup2.GroupBordersVisible = false;
            stLayoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            lcAddPatch,
            emptySpaceItem3,
            lcClose,
            lcAllPatchesSearch,
            lcAllPatchesViewPackages,
            lcHideReplacedPatches,
            lcHelp,
            emptySpaceItem1,
            lcAllPatches});
            stLayoutControlGroup2.Name = "Root";
            stLayoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            stLayoutControlGroup2.Size = new Size(830, 716);
            stLayoutControlGroup2.TextVisible = false;
            // 
            // lcAddPatch
            // 
            lcAddPatch.Control = btnAddPatch;
            lcAddPatch.Location = new Point(0, 689);
            lcAddPatch.Name = "lcAddPatch";
            lcAddPatch.Size = new Size(79, 27);
            lcAddPatch.TextSize = new Size(0, 0);
            lcAddPatch.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            emptySpaceItem3.AllowHotTrack = false;
            emptySpaceItem3.Location = new Point(79, 689);
            emptySpaceItem3.Name = "emptySpaceItem3";
            emptySpaceItem3.Size = new Size(672, 27);
            emptySpaceItem3.TextSize = new Size(0, 0);
            // 
            // lcClose
            // 
            lcClose.Control = btnClose;
            lcClose.Location = new Point(751, 689);
            lcClose.Name = "lcClose";
            lcClose.Size = new Size(79, 27);
            lcClose.TextSize = new Size(0, 0);
            lcClose.TextVisible = false;
            // 
            // lcAllPatchesSearch
            // 
            lcAllPatchesSearch.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            lcAllPatchesSearch.Control = uxAllPatchesSearch;
            lcAllPatchesSearch.Location = new Point(0, 0);
            lcAllPatchesSearch.Name = "lcAllPatchesSearch";
            lcAllPatchesSearch.Size = new Size(152, 28);
            lcAllPatchesSearch.TextSize = new Size(0, 0);
            lcAllPatchesSearch.TextVisible = false;
            // 
            // lcAllPatchesViewPackages
            // 
            lcAllPatchesViewPackages.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            lcAllPatchesViewPackages.Control = btnAllPatchesViewPackages;
            resources.ApplyResources(lcAllPatchesViewPackages, "lcAllPatchesViewPackages");
            lcAllPatchesViewPackages.Location = new Point(152, 0);
            lcAllPatchesViewPackages.Name = "lcAllPatchesViewPackages";
            lcAllPatchesViewPackages.Padding = new DevExpress.XtraLayout.Utils.Padding(11, 2, 2, 2);
            lcAllPatchesViewPackages.Size = new Size(90, 28);
            lcAllPatchesViewPackages.TextSize = new Size(0, 0);
            lcAllPatchesViewPackages.TextVisible = false;
            // 
            // lcHideReplacedPatches
            // 
            lcHideReplacedPatches.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            lcHideReplacedPatches.Control = chkHideReplacedPatches;
            resources.ApplyResources(lcHideReplacedPatches, "lcHideReplacedPatches");
            lcHideReplacedPatches.Location = new Point(242, 0);
            lcHideReplacedPatches.Name = "lcHideReplacedPatches";
            lcHideReplacedPatches.Size = new Size(133, 28);
            lcHideReplacedPatches.TextSize = new Size(0, 0);
            lcHideReplacedPatches.TextVisible = false;
            // 
            // lcHelp
            // 
            lcHelp.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            lcHelp.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
            lcHelp.Control = btnHelp;
            resources.ApplyResources(lcHelp, "lcHelp");
            lcHelp.Location = new Point(802, 0);
            lcHelp.Name = "lcHelp";
            lcHelp.Size = new Size(28, 28);
            lcHelp.TextSize = new Size(0, 0);
            lcHelp.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new Point(375, 0);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new Size(427, 28);
            emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // lcAllPatches
            // 
            lcAllPatches.Control = pnlAllPatches;
            lcAllPatches.Location = new Point(0, 28);
            lcAllPatches.Name = "lcAllPatches";
            lcAllPatches.Size = new Size(830, 661);
            lcAllPatches.TextSize = new Size(0, 0);
            lcAllPatches.TextVisible = false;
            // 
            // root
            // 
            root.AllowCustomization = false;
            root.Controls.Add(scLeftRight);
            resources.ApplyResources(root, "root");
            root.Name = "root";
            root.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(1174, 332, 650, 400);
            root.Root = (LayoutControlGroup)stLayoutControlGroup3;
            // 
            // stLayoutControlGroup3
            // 
            resources.ApplyResources(stLayoutControlGroup3, "stLayoutControlGroup3");
            stLayoutControlGroup3.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            stLayoutControlGroup3.GroupBordersVisible = false;
            stLayoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            lcSplitterLeftRight});
            stLayoutControlGroup3.Name = "Root";
            stLayoutControlGroup3.Size = new Size(1110, 736);
            stLayoutControlGroup3.TextVisible = false;
            // 
            // lcSplitterLeftRight
            // 
            lcSplitterLeftRight.Control = scLeftRight;
            lcSplitterLeftRight.Location = new Point(0, 0);
            lcSplitterLeftRight.Name = "lcSplitterLeftRight";
            lcSplitterLeftRight.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            lcSplitterLeftRight.Size = new Size(1090, 716);
            lcSplitterLeftRight.TextSize = new Size(0, 0);
            lcSplitterLeftRight.TextVisible = false;
            // 
            // bar1
            // 
            bar1.BarName = "Main menu";
            bar1.DockCol = 0;
            bar1.DockRow = 0;
            bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            bar1.FloatLocation = new Point(555, 224);
            bar1.OptionsBar.AllowQuickCustomization = false;
            bar1.OptionsBar.DisableClose = true;
            bar1.OptionsBar.DisableCustomization = true;
            bar1.OptionsBar.DrawDragBorder = false;
            resources.ApplyResources(bar1, "bar1");
            // 
            // cmAllPatches
            // 
            cmAllPatches.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(miExportAllPatchesSelected)});
            cmAllPatches.Manager = bmAllPatches;
            cmAllPatches.Name = "cmAllPatches";
            // 
            // miExportAllPatchesSelected
            // 
            resources.ApplyResources(miExportAllPatchesSelected, "miExportAllPatchesSelected");
            miExportAllPatchesSelected.Id = 0;
            miExportAllPatchesSelected.Name = "miExportAllPatchesSelected";
            miExportAllPatchesSelected.ItemClick += MiExportAllPatchesSelected;
            // 
            // bmAllPatches
            // 
            bmAllPatches.DockControls.Add(barDockControlTop);
            bmAllPatches.DockControls.Add(barDockControlBottom);
            bmAllPatches.DockControls.Add(barDockControlLeft);
            bmAllPatches.DockControls.Add(barDockControlRight);
            bmAllPatches.Form = this;
            bmAllPatches.Items.AddRange(new BarItem[] {
            miExportAllPatchesSelected});
            bmAllPatches.MaxItemId = 1;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            resources.ApplyResources(barDockControlTop, "barDockControlTop");
            barDockControlTop.Manager = bmAllPatches;
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
            barDockControlBottom.Manager = bmAllPatches;
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
            barDockControlLeft.Manager = bmAllPatches;
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            resources.ApplyResources(barDockControlRight, "barDockControlRight");
            barDockControlRight.Manager = bmAllPatches;
            // 
            // cmIncludedPatches
            // 
            cmIncludedPatches.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(miExportIncludedPatchesSelected)});
            cmIncludedPatches.Manager = bmIncludedPatches;
            cmIncludedPatches.Name = "cmIncludedPatches";
            // 
            // miExportIncludedPatchesSelected
            // 
            resources.ApplyResources(miExportIncludedPatchesSelected, "miExportIncludedPatchesSelected");
            miExportIncludedPatchesSelected.Id = 0;
            miExportIncludedPatchesSelected.Name = "miExportIncludedPatchesSelected";
            miExportIncludedPatchesSelected.ItemClick += MiExportIncludedPatchesSelected;
            // 
            // bmIncludedPatches
            // 
            bmIncludedPatches.DockControls.Add(barDockControl1);
            bmIncludedPatches.DockControls.Add(barDockControl2);
            bmIncludedPatches.DockControls.Add(barDockControl3);
            bmIncludedPatches.DockControls.Add(barDockControl4);
            bmIncludedPatches.Form = this;
            bmIncludedPatches.Items.AddRange(new BarItem[] {
            miExportIncludedPatchesSelected});
            bmIncludedPatches.MaxItemId = 1;
            // 
            // barDockControl1
            // 
            barDockControl1.CausesValidation = false;
            resources.ApplyResources(barDockControl1, "barDockControl1");
            barDockControl1.Manager = bmIncludedPatches;
            // 
            // barDockControl2
            // 
            barDockControl2.CausesValidation = false;
            resources.ApplyResources(barDockControl2, "barDockControl2");
            barDockControl2.Manager = bmIncludedPatches;
            // 
            // barDockControl3
            // 
            barDockControl3.CausesValidation = false;
            resources.ApplyResources(barDockControl3, "barDockControl3");
            barDockControl3.Manager = bmIncludedPatches;
            // 
            // barDockControl4
            // 
            barDockControl4.CausesValidation = false;
            resources.ApplyResources(barDockControl4, "barDockControl4");
            barDockControl4.Manager = bmIncludedPatches;
            // 
            // NixPatchGroupEditor
            // 
            AcceptButton = btnClose;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnClose;
            Controls.Add(root);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Controls.Add(barDockControl3);
            Controls.Add(barDockControl4);
            Controls.Add(barDockControl2);
            Controls.Add(barDockControl1);
            IconOptions.ShowIcon = false;
            MinimizeBox = false;
            Name = "NixPatchGroupEditor";
            KeyDown += NixPatchGroupEditorKeyDown;
            ((ISupportInitialize)scLeftRight).EndInit();
            scLeftRight.ResumeLayout(false);
            ((ISupportInitialize)scFilterAndInclusion).EndInit();
            scFilterAndInclusion.ResumeLayout(false);
            ((ISupportInitialize)stGroupControl1).EndInit();
            stGroupControl1.ResumeLayout(false);
            ((ISupportInitialize)clbPatchTypeFilter).EndInit();
            ((ISupportInitialize)stLayoutControl3).EndInit();
            stLayoutControl3.ResumeLayout(false);
            ((ISupportInitialize)pnlIncludedPatches).EndInit();
            pnlIncludedPatches.ResumeLayout(false);
            ((ISupportInitialize)gdIncludedPatches).EndInit();
            ((ISupportInitialize)gvIncludedPatches).EndInit();
            ((ISupportInitialize)uxIncludedPatchesSearch.Properties).EndInit();
            ((ISupportInitialize)stLayoutControlGroup4).EndInit();
            ((ISupportInitialize)lcRemovePatch).EndInit();
            ((ISupportInitialize)emptySpaceItem5).EndInit();
            ((ISupportInitialize)lcIncludedPatchesViewPackages).EndInit();
            ((ISupportInitialize)lcIncludedPatchesSearch).EndInit();
            ((ISupportInitialize)layoutControlItem1).EndInit();
            ((ISupportInitialize)stLayoutControl2).EndInit();
            stLayoutControl2.ResumeLayout(false);
            ((ISupportInitialize)pnlAllPatches).EndInit();
            pnlAllPatches.ResumeLayout(false);
            ((ISupportInitialize)gdAllPatches).EndInit();
            ((ISupportInitialize)gvAllPatches).EndInit();
            ((ISupportInitialize)chkHideReplacedPatches.Properties).EndInit();
            ((ISupportInitialize)uxAllPatchesSearch.Properties).EndInit();
            ((ISupportInitialize)stLayoutControlGroup2).EndInit();
            ((ISupportInitialize)lcAddPatch).EndInit();
            ((ISupportInitialize)emptySpaceItem3).EndInit();
            ((ISupportInitialize)lcClose).EndInit();
            ((ISupportInitialize)lcAllPatchesSearch).EndInit();
            ((ISupportInitialize)lcAllPatchesViewPackages).EndInit();
            ((ISupportInitialize)lcHideReplacedPatches).EndInit();
            ((ISupportInitialize)lcHelp).EndInit();
            ((ISupportInitialize)emptySpaceItem1).EndInit();
            ((ISupportInitialize)lcAllPatches).EndInit();
            ((ISupportInitialize)root).EndInit();
            root.ResumeLayout(false);
            ((ISupportInitialize)stLayoutControlGroup3).EndInit();
            ((ISupportInitialize)lcSplitterLeftRight).EndInit();
            ((ISupportInitialize)cmAllPatches).EndInit();
            ((ISupportInitialize)bmAllPatches).EndInit();
            ((ISupportInitialize)cmIncludedPatches).EndInit();
            ((ISupportInitialize)bmIncludedPatches).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

#pragma warning restore IDE1006

        #endregion
    }
}
