/*
 * A DevExpress user control that lists machines in an upper grid and shows, in a lower tab
 * control, details for the selected machines: Windows patches, Windows deployment history, Linux
 * patches, Linux deployment history, software assets and hardware assets. OnLoadAsync must run
 * first, because it creates the presenter and wires most events. A machine selection change goes
 * to AutoChangeMiddleViewIfApplicableAsync. That method updates the tab captions, may switch to a
 * tab that fits the selection, and then fills the visible tab through PopulateMiddleTabAsync. Each
 * Populate method either shows a "select a machine" panel or starts a spinner and asks the
 * presenter for data. The presenter calls back into the Build methods, which fill the grids and
 * stop the spinners. Right-click or the Apps key on a grid sets up and shows that grid's context
 * menu, and the menu items forward the selected rows to the presenter.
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
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTab;
using MELRERO.BusinessObjects.Patch;
using MELRERO.CatalogData;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Core.Messaging;
using MELRERO.Data.CatalogData.AssetInventory;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.ServicePacks;
using MELRERO.Data.Protect.SmartFilters;
using MELRERO.Protect.Forms.SmartFilter;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration.Assets;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.Controllers.Machines;
using Machine = MELRERO.UI.Controllers.Machines.Machine;
using MELRERO.UI.Controllers.Nix;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.UserControls;
using MELRERO.Licensing.Protect;

namespace MELRERO.Protect.Forms.SummaryViews
{
    public sealed partial class MachineSummaryView : SummaryView, IListener<SummaryMessage>
    {
        /// <summary>
        /// Stays null from construction until OnLoadAsync has created it; every handler except
        /// UxMachinesSelectionChanged uses it without a null check. It is disposed with the
        /// control.
        /// </summary>
        private MachineSummaryPresenter _presenter;

        /// <summary>
        /// Only builds the designer controls. The presenter, search-bar bindings and most event
        /// subscriptions are created later, in OnLoadAsync.
        /// </summary>
        public MachineSummaryView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Exposes the designer's search bar to the rest of the assembly through its interface, so
        /// callers never get the concrete control.
        /// </summary>
        internal ISearchBar SearchBar => searchBar;

        /// <summary>
        /// Reloads through the presenter. This requires OnLoadAsync to have completed, because the
        /// presenter does not exist before then.
        /// </summary>
        protected override Task RefreshInternalAsync()
        {
            return _presenter.RefreshAsync();
        }

        /// <summary>
        /// A license change only re-applies the fixed enabled and visible state of the Windows
        /// patch menu items and the licensed grid columns; no data is reloaded.
        /// </summary>
        public override void Receive(RefreshLicenseMessage receivedEvent)
        {
            RestrictViewBasedOnLicense();
        }

        /// <summary>
        /// Rebinds the search bar to a new set of saved smart filters and selects the given group
        /// among them.
        /// </summary>
        internal override void RefreshSmartFilters(
            IReadOnlyCollection<SmartFilterGroup> savedFilters,
            SmartFilterGroup groupToSelect)
        {
            searchBar.BindSmartFilters(savedFilters, groupToSelect);
        }

        /// <summary>
        /// Restores saved splitter positions for the machine split and the Windows patch split
        /// only. The Linux patch split keeps its designer position and gets only the minimum sizes
        /// set below.
        /// </summary>
        protected override void LoadLayout()
        {
            scMachines.LoadLayout(LayoutConfigurationStore.MachineViewWindowsPatchTop);
            scWindowsPatches.LoadLayout(LayoutConfigurationStore.MachineViewWindowsPatchBottom);

            // Replaces the designer's upper minimum of 200 with 175 for both patch splits. It runs
            // after the layouts are loaded, so these limits apply to the restored positions. The
            // chained assignment gives the Windows and Linux panels the same value.
            scWindowsPatches.Panel1.MinSize = scLinuxPatches.Panel1.MinSize = 175;
            scWindowsPatches.Panel2.MinSize = scLinuxPatches.Panel2.MinSize = 50;
        }

        /// <summary>
        /// Keeps the continuation on the UI thread with ConfigureAwait(true). Every later line
        /// touches controls, and the presenter needs the smart-filter presenter that is created
        /// first.
        /// </summary>
        protected override async Task OnLoadAsync()
        {
            SmartFilterPresenter smartFilterPresenter = await SmartFilterPresenter.CreateAsync(GroupType.Machine).ConfigureAwait(true);
            _presenter = new MachineSummaryPresenter(this, smartFilterPresenter);

            // Binds the machine grid to the presenter's machine collection. The grid's selection
            // later drives every tab in the lower area.
            uxMachines.Bind(_presenter, _presenter.ViewMachines);
            // Passing null here binds the saved filters without preselecting any group.
            searchBar.BindSmartFilters(_presenter.SavedFilters, null);
            // The search bar gets the lower-case "machines" label and the machine grid it
            // searches.
            searchBar.SetConfiguration(new SearchBarConfig(FormResources.MachinesLower, uxMachines));
            searchBar.SmartFilterChanged += SearchBarOnSmartFilterChanged;
            searchBar.DeleteSmartFilterClick += SearchBarOnDeleteSmartFilterClick;
            searchBar.NewSmartFilterClick += SearchBarOnNewSmartFilterClick;
            searchBar.HelpClick += SearchBarHelpClick;
            searchBar.ReloadAllClick += SearchBarOnReloadAllClick;
            searchBar.EditSmartFilterClick += SearchBarOnEditSmartFilterClick;

            // These deployment-history subscriptions are made here rather than in the designer, so
            // they exist only after the presenter is ready.
            uxWindowsDeploymentHistory.DateRangeChanged += UxWindowsDeploymentHistoryDateRangeChanged;
            uxWindowsDeploymentHistory.KeyUp += UxWindowsDeploymentHistoryKeyUp;
            uxWindowsDeploymentHistory.MouseUp += UxWindowsDeploymentHistoryMouseUp;

            uxLinuxDeploymentHistory.DateRangeChanged += UxLinuxDeploymentHistoryDateRangeChanged;
            uxLinuxDeploymentHistory.KeyUp += UxLinuxDeploymentHistoryKeyUp;
            uxLinuxDeploymentHistory.MouseUp += UxLinuxDeploymentHistoryMouseUp;

            // BeforePopup re-applies the permission-based visibility each time the Windows patch
            // menu opens, on top of the enabled states set just before it is shown.
            cmWindowsPatches.BeforePopup += WindowsPatchesMenuOpened;

            windowsPatchInformation.ConfigureView();
            // Subscribed only after the presenter exists, so a selection change cannot reach
            // AutoChangeMiddleViewIfApplicableAsync before there is a presenter to load data.
            uxMachines.SelectionChanged += UxMachinesSelectionChanged;

            // Applies the hardware grid's default appearance, column defaults and border removal
            // once, before any asset data is built into it.
            gdHardwareAssets.SetDefaultAppearance();
            gdHardwareAssets.SetDefaultColumnValues();
            gdHardwareAssets.RemoveBorder();
            uxSoftwareAssets.KeyUp += UxSoftwareAssetsKeyUp;
            uxSoftwareAssets.MouseUp += UxSoftwareAssetsMouseUp;
            gdHardwareAssets.KeyUp += GdHardwareAssetsKeyUp;
            gdHardwareAssets.MouseUp += GdHardwareAssetsMouseUp;

            uxLinuxPatchItem.ConfigureView();
            // Puts the Linux patch empty panel in front of the split container, so the Linux tab
            // shows the "select a machine" text until that tab is populated.
            pnlLinuxPatchGridEmptyItems.BringToFront();

            cmLinuxPatches.BeforePopup += LinuxPatchesMenuOpened;

            // Runs last, so the menu items and licensed columns start in their licensed state once
            // everything above is wired.
            RestrictViewBasedOnLicense();
        }

        /// <summary>
        /// Saves the same two split containers that LoadLayout restores; the Linux patch split is
        /// not persisted.
        /// </summary>
        protected override void SaveLayout()
        {
            scWindowsPatches.SaveLayout();
            scMachines.SaveLayout();
        }

        protected override void SetResources()
        {
            // Binds the help provider to this control with topic id 403, then sets the text and
            // the images.
            GetHelpProvider().Bind(this, 403);
            SetResourcesStrings();
            SetResourcesImages();
        }

        /// <summary>
        /// Implements IListener&lt;SummaryMessage&gt;. Only Edit, Delete and
        /// LastScanPatchDeployResult publish a ReloadMachineViewMessage; every other operation is
        /// ignored. A null message is rejected by Argument.NotNull.
        /// </summary>
        public void Receive(SummaryMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));

            switch (receivedEvent.Operation)
            {
                case Operation.Edit:
                case Operation.Delete:
                case Operation.LastScanPatchDeployResult:
                    StateEventAggregator.Publish(new ReloadMachineViewMessage());
                    break;
            }
        }


        /// <summary>
        /// Paired with EndReload. The machine spinner and the grid's reload mode start here and are
        /// stopped there.
        /// </summary>
        internal void BeginReload()
        {
            loadingMachines.Start();
            uxMachines.BeginReloadAll();
        }

        /// <summary>
        /// Fills the hardware category combo box. The edit-value handler is detached while the
        /// items are cleared and re-added, so rebuilding the list does not trigger a hardware
        /// reload part-way through.
        /// </summary>
        internal async Task BuildAssetDropDownAsync()
        {
            cboHardwareAsset.BeginUpdate();
            cboHardwareAsset.EditValueChanged -= CboHardwareFilterEditValueChanged;
            cboHardwareAsset.Items.Clear();

            var assetInventoryData =
                await CatalogDataController.FindAssetInventoryDataModelAsync(StateEventAggregator.Default, CancellationToken.None).ConfigureAwait(true);

            // Flattens the query names of all categories into one list, in catalog order. Example:
            // categories A with [x, y] and B with [z] give the items x, y, z.
            var categories = assetInventoryData.AssetInventoryCategories.SelectMany(category => category.WmiQueryNames);

            foreach(var category in categories)
            {
                cboHardwareAsset.Items.Add(category);
            }

            // The handler is reattached before the first item is assigned. Selecting item 0
            // therefore goes through CboHardwareFilterEditValueChanged just like a user's choice.
            // This relies on the catalog yielding at least one query name.
            cboHardwareAsset.EditValueChanged += CboHardwareFilterEditValueChanged;
            cboHardwareAsset.EditValue = cboHardwareAsset.Items[0];
            cboHardwareAsset.EndUpdate();
        }

        /// <summary>
        /// A presenter callback that rebuilds the hardware grid for the category currently chosen
        /// in the combo box, using the hardware rows the presenter passes in.
        /// </summary>
        internal async Task BuildHardwareViewAsync(IReadOnlyCollection<DetectedHardware> hardwareAssets)
        {
            var category = cboHardwareAsset.EditValue as string;

            if(category is null)
            {
                Trace.Out().Verbose("No category selected.");
            }
            else
            {
                // Saves the search text, then clears the filter and detaches the search control
                // from the grid while the grid is rebuilt, so the rebuild is not filtered on stale
                // columns.
                var filter = uxSearch.Text;

                try
                {
                    uxSearch.ClearFilter();
                    uxSearch.Client = null;

                    var grid = gdHardwareAssets;
                    // The column model for the grid depends only on the category name and is
                    // fetched again on each rebuild.
                    var model = await MachineSummaryPresenter.FindQueryDataAsync(category).ConfigureAwait(true);

                    grid.BuildAssetView(model, hardwareAssets, category);
                }
                finally
                {
                    // Runs even if fetching the model or building the grid throws. The search
                    // control is reattached, the old search text is reapplied to the new rows, and
                    // the spinner stops.
                    uxSearch.Client = gdHardwareAssets;
                    uxSearch.SetFilter(filter);
                    loadingHardware.Stop();
                }
            }
        }

        /// <summary>
        /// A presenter callback: it loads the Linux deployment history rows and then stops that
        /// tab's spinner.
        /// </summary>
        internal void BuildLinuxDeploymentHistoryView(IReadOnlyCollection<NixDeploymentHistoryViewItem> nixDeploymentHistoryItems)
        {
            uxLinuxDeploymentHistory.SetDeploymentHistoryItems(nixDeploymentHistoryItems);
            loadingLinuxDeploymentHistory.Stop();
        }

        internal void BuildLinuxPatchesView(IReadOnlyCollection<MELRERO.UI.Controllers.Nix.DetectedPatchDetailComposite> patchComposites)
        {
            // SelectionChanged is unhooked while the grid is refilled, so resetting the rows does
            // not trigger a detail reload for each intermediate selection. It is hooked again
            // before the detail pane is cleared.
            uxLinuxPatches.SelectionChanged -= UxLinuxPatchesSelectionChanged;
            uxLinuxPatches.SetPatches(patchComposites);
            uxLinuxPatches.SelectionChanged += UxLinuxPatchesSelectionChanged;
            loadingLinuxPatches.Stop();
            // The detail pane is cleared because any previously shown patch belongs to the old
            // data set.
            uxLinuxPatchItem.Clear();
        }

        /// <summary>
        /// A presenter callback: it loads the software rows and stops the software spinner.
        /// </summary>
        internal void BuildSoftwareView(IReadOnlyCollection<DetectedSoftwareItem> softwareAssets)
        {
            uxSoftwareAssets.SetAssets(softwareAssets);
            loadingSoftware.Stop();
        }

        /// <summary>
        /// A presenter callback: it loads the Windows deployment history rows and stops that tab's
        /// spinner.
        /// </summary>
        internal void BuildWindowsDeploymentHistoryView(IReadOnlyCollection<DeploymentHistoryViewItem> deploymentHistoryItems)
        {
            uxWindowsDeploymentHistory.SetDeploymentHistoryItems(deploymentHistoryItems);
            loadingWindowsDeploymentHistory.Stop();
        }

        /// <summary>
        /// Follows the same steps as BuildLinuxPatchesView. Refilling the Windows patch grid with
        /// its selection handler detached avoids detail loads during the reset, and the information
        /// pane is cleared afterwards.
        /// </summary>
        internal void BuildWindowsPatchesView(IReadOnlyCollection<MELRERO.UI.Controllers.Patches.DetectedPatchDetailComposite> patchSummaries)
        {
            uxWindowsPatches.SelectionChanged -= UxWindowsPatchesSelectionChanged;
            uxWindowsPatches.SetPatches(patchSummaries);
            uxWindowsPatches.SelectionChanged += UxWindowsPatchesSelectionChanged;
            loadingWindowsPatches.Stop();
            windowsPatchInformation.Clear();
        }

        /// <summary>
        /// Ends the reload started by BeginReload.
        /// </summary>
        internal void EndReload()
        {
            loadingMachines.Stop();
            uxMachines.EndReloadAll();
        }

        /// <summary>
        /// Forwards the group to the presenter; this view only passes it through.
        /// </summary>
        internal void NavigateToManagedGroupView(ManagedGroupDetails receivedEventMachineGroup)
        {
            _presenter.NavigateToManagedGroupView(receivedEventMachineGroup);
        }

        /// <summary>
        /// Only NamedItem.WindowsPatches is handled. Any other value leaves the selected tab
        /// unchanged. Changing the tab raises SelectedPageChanged, which populates the tab.
        /// </summary>
        internal void NavigateToView(NamedItem namedView)
        {
            if(namedView == NamedItem.WindowsPatches)
            {
                navMiddle.SelectedTabPage = tpWindowsPatches;
            }
        }

        /// <summary>
        /// Passes quick-search text straight to the search bar.
        /// </summary>
        internal void SetQuickSearch(string searchText)
        {
            searchBar.SetQuickSearch(searchText);
        }

        /// <summary>
        /// Runs on every machine selection change. It relabels each tab with the number of machines
        /// that fit it, then either switches to a better tab or repopulates the current one.
        /// </summary>
        private async Task AutoChangeMiddleViewIfApplicableAsync(IReadOnlyCollection<Machine> machines)
        {
            int machineCount = machines.Count;

            // One machine can be counted in several of these totals. Example: 3 selected machines,
            // 2 with a Windows patch scan and 1 Linux, give "2" on both Windows patch tabs and "1"
            // on both Linux tabs.
            var windowsPatchMachineCount = machines.Count(m => m.HasWindowsPatchScan());
            var windowsAssetCount = machines.Count(m => m.HasWindowsAssetScan());
            var linuxMachineCount = machines.Count(m => m.IsLinuxMachine());

            // Each deployment-history tab shows the same count as the matching patch tab.
            tpWindowsDeploymentHistory.Text = string.Format(CultureInfo.CurrentCulture, FormResources.WindowsDeploymentHistory_1, windowsPatchMachineCount);
            tpLinuxDeploymentHistory.Text = string.Format(CultureInfo.CurrentCulture, FormResources.LinuxDeploymentHistory_1, linuxMachineCount);

            tpWindowsPatches.Text = string.Format(CultureInfo.CurrentCulture, FormResources.WindowsPatches_1, windowsPatchMachineCount);
            tpLinuxPatches.Text = string.Format(CultureInfo.CurrentCulture, FormResources.LinuxPatches_1, linuxMachineCount);

            tpSoftware.Text = string.Format(CultureInfo.CurrentCulture, FormResources.WindowsSoftwareAssets_1, windowsAssetCount);
            tpHardware.Text = string.Format(CultureInfo.CurrentCulture, FormResources.WindowsHardwareAssets_1, windowsAssetCount);

            // Returns true when the validation switched tabs.
            var tabPageChanged = NavMiddleTabValidation(machineCount, windowsPatchMachineCount, windowsAssetCount, linuxMachineCount);

            // When the tab was switched, the SelectedPageChanged handler already populates the new
            // tab. Populating here only when nothing changed avoids loading twice.
            if(!tabPageChanged)
            {
                await PopulateMiddleTabAsync(machines).ConfigureAwait(true);   
            }
        }

        /// <summary>
        /// Skips the lookup while the submenu is disabled. Otherwise it rebuilds the submenu from
        /// the current Linux patch groups, with MiAddToLinuxPatchGroup as the click handler for
        /// each entry.
        /// </summary>
        private async Task BuildLinuxPatchGroupDropDownAsync()
        {
            if(!miLinuxPatchesAddToPatchGroup.Enabled)
            {
                return;
            }

            var patchGroups = await SummaryPresenter.FindLinuxPatchGroupsAsync().ConfigureAwait(true);
            MenuBuilder.BuildDynamicDropDown(patchGroups, bm, miLinuxPatchesAddToPatchGroup,
                MiAddToLinuxPatchGroup);
        }

        /// <summary>
        /// Looks up product-level information for the composite's product instance across the
        /// selected machines. It then builds one submenu entry per installable service pack, each
        /// wired to MiDeploySpecificServicePackClick.
        /// </summary>
        private async Task BuildServicePackDeployMenuAsync(PatchBase composite, CancellationToken cancellationToken)
        {
            var productLevelInfo = await MachineSummaryPresenter.SelectProductLevelInfoByNameAsync(GetSelectedMachines(),
                    composite.ProductInstanceName)
                .ConfigureAwait(true);

            await SummaryPresenter.BuildDynamicServicePackMenuAsync(productLevelInfo, bm, miWindowsPatchesDeployServicePack,
                MiDeploySpecificServicePackClick, cancellationToken).ConfigureAwait(true);

            // The submenu is enabled only when at least one entry was produced.
            miWindowsPatchesDeployServicePack.Enabled = miWindowsPatchesDeployServicePack.ItemLinks.Count > 0;

            miWindowsPatchesDeployServicePack.ToggleChildren();
        }

        /// <summary>
        /// Same steps as the Linux version, but for Windows patch groups, with
        /// MiAddToWindowsPatchGroup as the entry handler.
        /// </summary>
        private async Task BuildWindowsPatchGroupDropDownAsync()
        {
            if(!miWindowsPatchesAddToPatchGroup.Enabled)
            {
                return;
            }

            var patchGroups = await SummaryPresenter.FindWindowsPatchGroupsAsync().ConfigureAwait(true);
            MenuBuilder.BuildDynamicDropDown(patchGroups, bm, miWindowsPatchesAddToPatchGroup,
                MiAddToWindowsPatchGroup);
        }

        /// <summary>
        /// Runs when the hardware category changes. It reloads the hardware for the Windows or
        /// unknown-OS machines in the selection. If no such machine is selected, nothing is
        /// requested and the spinner is not started.
        /// </summary>
        private async void CboHardwareFilterEditValueChanged(object sender, EventArgs e)
        {
            var selectedHardwareAsset = ((ComboBoxEdit) sender).EditValue as string;

            if(selectedHardwareAsset == null)
            {
                return;
            }

            var selectedMachines = GetSelectedMachinesWindows();

            if(selectedMachines.Count > 0)
            {
                loadingHardware.Start();
                await _presenter.ShowHardwareForSelectedMachinesAsync(selectedMachines, selectedHardwareAsset)
                    .ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Walks backwards so that RemoveAt never shifts a link that is still to be visited.
        /// Example: with 3 links it removes index 2, then 1, then 0. Each item's click handler is
        /// detached before its link is disposed.
        /// </summary>
        private void ClearServicePackDeployMenu()
        {
            for(int i = miWindowsPatchesDeployServicePack.ItemLinks.Count - 1; i >= 0; i--)
            {
                var link = miWindowsPatchesDeployServicePack.ItemLinks[i];
                link.Item.ItemClick -= MiDeploySpecificServicePackClick;
                miWindowsPatchesDeployServicePack.ItemLinks.RemoveAt(i);
                link.Dispose();
            }
        }

        /// <summary>
        /// KeyData equals Keys.Apps only when the context-menu key is pressed with no modifier.
        /// </summary>
        private void GdHardwareAssetsKeyUp(object sender, KeyEventArgs e)
        {
            if(e.KeyData == Keys.Apps)
            {
                SetHardwareAssetMenuStateAndShow();
            }
        }

        /// <summary>
        /// A right-button release opens the hardware menu the same way the Apps key does.
        /// </summary>
        private void GdHardwareAssetsMouseUp(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Right)
            {
                SetHardwareAssetMenuStateAndShow();
            }
        }

        /// <summary>
        /// Max over nullable ids skips nulls and returns null when none are left, including when no
        /// machine is selected. That case maps to -1. Example: ids 5, null and 9 give 9; all null
        /// gives -1.
        /// </summary>
        private int GetLatestScanId()
        {
            var maxId = GetSelectedMachines().Max(x => x.LatestPatchScanId);

            return maxId ?? -1;
        }

        private IReadOnlyCollection<NixDeploymentHistoryViewItem> GetSelectedLinuxDeploymentHistoryItems()
        {
            // These getters read the current selection from each grid at call time; none of them
            // cache it.
            return uxLinuxDeploymentHistory.GetSelectedItems();
        }

        private IReadOnlyCollection<MELRERO.UI.Controllers.Nix.DetectedPatchDetailComposite> GetSelectedLinuxPatches()
        {
            return uxLinuxPatches.GetSelectedPatches();
        }

        private IReadOnlyCollection<Machine> GetSelectedMachines()
        {
            // Returns the full selection, Windows and Linux mixed. The two getters below filter it
            // by operating system.
            return uxMachines.GetSelectedMachines();
        }

        /// <summary>
        /// Returns a copied array of the selected Linux machines only.
        /// </summary>
        private IReadOnlyCollection<Machine> GetSelectedMachinesLinux()
        {
            return uxMachines.GetSelectedMachines()
                .Where(m => m.IsLinuxMachine())
                .ToArray();
        }

        /// <summary>
        /// Machines of unknown OS count as Windows here, as they do for the Windows and asset tabs
        /// in PopulateMiddleTabAsync.
        /// </summary>
        private IReadOnlyCollection<Machine> GetSelectedMachinesWindows()
        {
            return uxMachines.GetSelectedMachines()
                .Where(m => m.IsWindowsOrUnknownMachine())
                .ToArray();
        }

        private IReadOnlyCollection<DetectedSoftwareItem> GetSelectedSoftwareAssets()
        {
            return uxSoftwareAssets.GetSelectedItems();
        }

        private IReadOnlyCollection<DeploymentHistoryViewItem> GetSelectedWindowsDeploymentHistoryItems()
        {
            return uxWindowsDeploymentHistory.GetSelectedItems();
        }

        private IReadOnlyCollection<MELRERO.UI.Controllers.Patches.DetectedPatchDetailComposite> GetSelectedWindowsPatches()
        {
            return uxWindowsPatches.GetSelectedPatches();
        }

        /// <summary>
        /// Returns the same selection typed as PatchBase, which is the form the patch-group calls
        /// take.
        /// </summary>
        private IReadOnlyList<PatchBase> GetSelectedWindowsPatchesAsSummary()
        {
            return GetSelectedWindowsPatches().ToList();
        }

        /// <summary>
        /// Unbound column values for the hardware grid are computed by HardwareAssetGrid itself.
        /// </summary>
        private void GvHardwareAssetsCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            HardwareAssetGrid.CustomUnboundColumnData(e);
        }

        /// <summary>
        /// Opens the filter builder with the group, the mode and the machine grid's current column
        /// selection.
        /// </summary>
        private void LaunchSmartFilterBuilder(SmartFilterGroup @group, FilterBuilderMode mode)
        {
            _presenter.EditSmartFilter(@group, searchBar, mode, uxMachines.SelectColumns());
        }

        /// <summary>
        /// Re-applies the permission-based visibility each time the Linux patch menu is about to
        /// open.
        /// </summary>
        private void LinuxPatchesMenuOpened(object sender, EventArgs e)
        {
            ToggleLinuxPatchMenuLicenseStates();
        }

        /// <summary>
        /// The category list is built only the first time the hardware tab is populated. Once it
        /// has items, later calls finish at once.
        /// </summary>
        private Task LoadHardwareQueriesAsync()
        {
            return cboHardwareAsset.Items.Count == 0 ? 
                  BuildAssetDropDownAsync() 
                : Task.CompletedTask;
        }

        /// <summary>
        /// Edits comments on the selected Windows patches. Only when the edit was saved and exactly
        /// one patch is selected is the detail pane reloaded, because that pane shows a single
        /// patch.
        /// </summary>
        private async void MiAddCommentClick(object sender, ItemClickEventArgs e)
        {
            var selectedPatches = GetSelectedWindowsPatches();
            var wasSaved = await _presenter.EditCommentsAsync(selectedPatches).ConfigureAwait(true);

            if(wasSaved && selectedPatches.Count == 1)
            {
                await windowsPatchInformation.SetActivePatchAsync(selectedPatches.First().Patch, GetSelectedMachinesWindows())
                    .ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Only entries whose Tag is a Linux patch group act. Composites with no Patch are skipped,
        /// so only detected patches' ids are added. A refresh of the Linux patch views is published
        /// afterwards.
        /// </summary>
        private async void MiAddToLinuxPatchGroup(object sender, ItemClickEventArgs e)
        {
            if(e.Item?.Tag is MELRERO.UI.Controllers.Nix.PatchGroupItem group)
            {
                await SummaryPresenter.AddToExistingLinuxPatchGroupAsync(this, GetSelectedLinuxPatches()
                        .Where(validPatch => validPatch.Patch != null)
                        .Select(composite => composite.Patch.Id)
                        .ToArray(),
                    group, StateEventAggregator.Default, CancellationToken.None).ConfigureAwait(true);
                StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.LinuxPatches));
            }
        }

        /// <summary>
        /// Only entries tagged with a Windows patch group act. If the user declines the
        /// software-distribution prompt, nothing is added. Otherwise the patch-group views are told
        /// to refresh.
        /// </summary>
        private async void MiAddToWindowsPatchGroup(object sender, ItemClickEventArgs e)
        {
            if(e.Item?.Tag is MELRERO.UI.Controllers.Patches.PatchGroupItem group)
            {
                if(!UserPrompt.ContinueWithSoftwareDistributionCheck(this,
                    FormResources.SoftwareDistributionPatch, GetSelectedWindowsPatches()))
                {
                    return;
                }

                await SummaryPresenter.AddToExistingWindowsPatchGroupAsync(this, GetSelectedWindowsPatchesAsSummary(), group)
                    .ConfigureAwait(true);
                StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.PatchGroupsWindows));
            }
        }

        /// <summary>
        /// Deletes the selected patches through the presenter, then redraws the grid so changed
        /// states show.
        /// </summary>
        private async void MiDeletePatchesClick(object sender, ItemClickEventArgs e)
        {
            await _presenter.DeletePatchesAsync(GetSelectedWindowsPatches()).ConfigureAwait(true);
            uxWindowsPatches.Refresh();
        }

        /// <summary>
        /// Deploys all missing patches to the selected Windows or unknown-OS machines only.
        /// </summary>
        private async void MiDeployAllClick(object sender, ItemClickEventArgs e)
        {
            await _presenter.DeployAllMissingPatchesAsync(GetSelectedMachinesWindows()).ConfigureAwait(true);
        }

        /// <summary>
        /// Deploys the chosen patches to the selected Windows machines after the
        /// software-distribution prompt is accepted. Declining it does nothing.
        /// </summary>
        private async void MiDeploySelectedClick(object sender, ItemClickEventArgs e)
        {
            if(UserPrompt.ContinueWithSoftwareDistributionCheck(
                this,
                FormResources.SoftwareDistributionDeployWarning,
                selectedPatches: GetSelectedWindowsPatches()))
            {
                // The scan id comes from the whole selection, Linux machines included, as computed
                // in GetLatestScanId.
                var scanId = GetLatestScanId();

                // Patches that are already installed are dropped, so only missing ones are sent
                // for deployment.
                var patchesToDeploymentCandidates = GetSelectedWindowsPatches()
                    .Where(MELRERO.UI.Controllers.Patches.DetectedPatchDetailComposite.IsPatchNotInstalled)
                    .ToArray();

                await _presenter.DeployPatchesWithScanNameAsync(
                            patchesToDeploymentCandidates,
                            GetSelectedMachinesWindows(),
                            scanId)
                    .ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Runs from a dynamic service-pack entry. Entries without an InstallableServicePack tag
        /// are ignored.
        /// </summary>
        private async void MiDeploySpecificServicePackClick(object sender, ItemClickEventArgs e)
        {
            if(!(e.Item?.Tag is InstallableServicePack sp))
            {
                return;
            }

            // Takes only the first selected patch that is a missing service pack. If there is
            // none, a message box is shown and nothing is deployed.
            var selectedPatchesFiltered =
                GetSelectedWindowsPatches()
                    .FirstOrDefault(MELRERO.UI.Controllers.Patches.DetectedPatchDetailComposite.IsMissingServicePack);

            if(selectedPatchesFiltered is null)
            {
                STMessageBox.Show(this, FormResources.OnlyOneServicePackPerScan, FormResources.DeployServicePack);
                return;
            }

            // Deploys the service pack to every selected machine, passing the entry's name and the
            // service pack from its tag.
            await _presenter.DeployProductLevelAsync(selectedPatchesFiltered, GetSelectedMachines(), 0, e.Item.Name, sp).ConfigureAwait(true);
        }

        /// <summary>
        /// Downloads the selected Windows patches through the shared summary presenter.
        /// </summary>
        private async void MiDownloadSelectedClick(object sender, ItemClickEventArgs e)
        {
            await SummaryPresenter.DownloadSelectedAsync(this, GetSelectedWindowsPatches()).ConfigureAwait(true);
        }

        /// <summary>
        /// The export methods hand the whole grid control to the presenter, which reads the
        /// selection from it.
        /// </summary>
        private void MiHardwareAssetsExportSelectedClick(object sender, ItemClickEventArgs e)
        {
            _presenter.ExportSelectedHardwareAssets(gdHardwareAssets);
        }

        private void MiLinuxDeploymentHistoryExportSelectedClick(object sender, ItemClickEventArgs e)
        {
            _presenter.ExportSelectedLinuxDeploymentHistoryItems(uxLinuxDeploymentHistory);
        }

        private void MiLinuxPatchesExportClick(object sender, ItemClickEventArgs e)
        {
            _presenter.ExportSelectedPatches(uxLinuxPatches);
        }

        private async void MiNewLinuxPatchGroupClick(object sender, ItemClickEventArgs e)
        {
            await SummaryPresenter.CreateLinuxPatchGroupAsync(this, GetSelectedLinuxPatches()
                    .Where(validPatch => validPatch.Patch != null)
                    .Select(composite => composite.Patch.Id).ToArray(),
                StateEventAggregator.Default, CancellationToken.None).ConfigureAwait(true);
        }

        private async void MiNewWindowsPatchGroupClick(object sender, ItemClickEventArgs e)
        {
            if(UserPrompt.ContinueWithSoftwareDistributionCheck(this,
                FormResources.SoftwareDistributionPatch, GetSelectedWindowsPatches()))
            {
                await SummaryPresenter.CreateWindowsPatchGroupAsync(this, GetSelectedWindowsPatchesAsSummary()).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Does nothing when the selection is null or empty.
        /// </summary>
        private async void MiOpenBulletinClick(object sender, ItemClickEventArgs e)
        {
            var patchComposites = GetSelectedWindowsPatches();

            if(patchComposites is null || patchComposites.IsEmpty())
            {
                return;
            }

            // A set keeps each URL once, so patches that share a bulletin open it only once.
            var bulletinUrls = patchComposites.Select(p => p.BulletinUrl).ToHashSet();

            await SummaryPresenter.OpenPatchBulletinUrlAsync(this, bulletinUrls).ConfigureAwait(true);
        }

        private async void MiPatchesCreateDownloadPackageItemClick(object sender, ItemClickEventArgs e)
        {
            // Builds a download package from the selected Windows patches.
            await SummaryPresenter.CreateDownloadPackageAsync(this, GetSelectedWindowsPatches()).ConfigureAwait(true);
        }

        private void MiPatchesExportClick(object sender, ItemClickEventArgs e)
        {
            _presenter.ExportSelectedPatches(uxWindowsPatches);
        }

        private void MiSoftwareAssetsExportClick(object sender, ItemClickEventArgs e)
        {
            _presenter.ExportSoftwareAssets(uxSoftwareAssets);
        }

        private async void MiUninstallSelectedClick(object sender, ItemClickEventArgs e)
        {
            // Uninstall uses the full machine selection, not the Windows-only subset.
            await _presenter.UninstallPatchesAsync(GetSelectedWindowsPatches(), GetSelectedMachines())
                .ConfigureAwait(true);
        }

        private void MiWindowsDeploymentHistoryExportSelectedClick(object sender, ItemClickEventArgs e)
        {
            _presenter.ExportSelectedWindowsDeploymentHistoryItems(uxWindowsDeploymentHistory);
        }

        /// <summary>
        /// Each tab change reloads the new tab for the current machine selection, whether the user
        /// or code made the change.
        /// </summary>
        private async void NavMiddleTabsSelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            await PopulateMiddleTabAsync(GetSelectedMachines())
                .ConfigureAwait(true);
        }

        /// <summary>
        /// Moves away from a tab that does not fit every selected machine. Each flag is true only
        /// when every selected machine qualifies. With no selection, all counts are 0, every flag
        /// is true and no switch happens.
        /// </summary>
        private Boolean NavMiddleTabValidation(Int32 machineCount, Int32 windowsPatchMachineCount, Int32 windowsAssetCount, Int32 linuxMachineCount)
        {
            var currentTab = navMiddle.SelectedTabPage;

            var hasBothHardwareAndSoftware = windowsAssetCount == machineCount;
            var hasWindowsPatches = windowsPatchMachineCount == machineCount;
            var hasLinuxMachines = linuxMachineCount == machineCount;

            // These three groups cover all six tabs without overlap, so at most one of the blocks
            // below can act. A mixed selection that fits no other group leaves the current tab in
            // place.
            var isInPatchTab = navMiddle.SelectedTabPage == tpWindowsDeploymentHistory || navMiddle.SelectedTabPage == tpWindowsPatches;
            var isInAssetTab = navMiddle.SelectedTabPage == tpSoftware || navMiddle.SelectedTabPage == tpHardware;
            var isInLinuxPatchTab = navMiddle.SelectedTabPage == tpLinuxPatches || navMiddle.SelectedTabPage == tpLinuxDeploymentHistory;

            // From a Windows patch tab, software assets are preferred over Linux patches. Example:
            // 2 selected Linux machines on Windows Patches give 0≠2 for patches and assets and
            // 2==2 for Linux, so the view moves to Linux Patches.
            if(isInPatchTab && !hasWindowsPatches)
            {
                if(hasBothHardwareAndSoftware)
                {
                    navMiddle.SelectedTabPage = tpSoftware;
                }
                else if(hasLinuxMachines)
                {
                    navMiddle.SelectedTabPage = tpLinuxPatches;
                }

            }

            // From an asset tab, Windows patches are preferred over Linux patches.
            if(isInAssetTab && !hasBothHardwareAndSoftware)
            {

                if(hasWindowsPatches)
                {
                    navMiddle.SelectedTabPage = tpWindowsPatches;
                }
                else if(hasLinuxMachines)
                {
                    navMiddle.SelectedTabPage = tpLinuxPatches;
                }
            }

            // From a Linux tab, Windows patches are preferred over software assets.
            if(isInLinuxPatchTab && !hasLinuxMachines)
            {
                if(hasWindowsPatches)
                {
                    navMiddle.SelectedTabPage = tpWindowsPatches;
                }
                else if(hasBothHardwareAndSoftware)
                {
                    navMiddle.SelectedTabPage = tpSoftware;
                }
            }

            // Compares with the tab that was selected on entry, so the caller knows whether
            // SelectedPageChanged has already repopulated.
            return currentTab != navMiddle.SelectedTabPage;
        }

        /// <summary>
        /// With an empty selection, only the empty panel is shown and no query runs.
        /// </summary>
        private async Task PopulateHardwareTabAsync(IReadOnlyCollection<Machine> selectedMachines)
        {
            if(selectedMachines.Count == 0)
            {
                pnlHardwareEmptyItems.BringToFront();
                return;
            }

            // The category list may be loaded here for the first time, and that load itself
            // selects the first category.
            await LoadHardwareQueriesAsync().ConfigureAwait(true);

            // Canceled is checked after the await because the view may have been canceled while
            // the categories loaded.
            if(Canceled)
            {
                return;
            }

            pnlHardwareEmptyItems.SendToBack();
            loadingHardware.Start();
            // Reads the category after the list exists. The presenter answers through
            // BuildHardwareViewAsync.
            await _presenter.ShowHardwareForSelectedMachinesAsync(selectedMachines,
                    cboHardwareAsset.EditValue as string)
                .ConfigureAwait(true);
        }

        /// <summary>
        /// Unlike the hardware and software tabs, an empty selection still reaches the presenter
        /// call below, with an empty collection, after the empty panel is shown.
        /// </summary>
        private async Task PopulateLinuxDeploymentHistoryTabAsync(IReadOnlyCollection<Machine> selectedMachines)
        {
            if(selectedMachines.Count == 0)
            {
                pnlLinuxDeploymentHistoryEmptyItems.BringToFront();
                tpLinuxDeploymentHistory.SendToBack();
            }
            else
            {
                tpLinuxDeploymentHistory.BringToFront();
                pnlLinuxDeploymentHistoryEmptyItems.SendToBack();
                loadingLinuxDeploymentHistory.Start();
            }

            // If canceled, the spinner started above keeps running and no data is requested.
            if(Canceled)
            {
                return;
            }

            await _presenter.ShowDeploymentHistoryItemsForSelectedLinuxMachinesAsync(selectedMachines,
                    uxLinuxDeploymentHistory, CancellationToken.None)
                .ConfigureAwait(true);
        }

        /// <summary>
        /// With machines selected, the split container replaces the empty panel and the spinner
        /// starts. The presenter then answers through BuildLinuxPatchesView.
        /// </summary>
        private async Task PopulateLinuxPatchesTabAsync(IReadOnlyCollection<Machine> selectedMachines)
        {
            if(selectedMachines.Count == 0)
            {
                pnlLinuxPatchGridEmptyItems.BringToFront();
                scLinuxPatches.SendToBack();
            }
            else
            {
                pnlLinuxPatchGridEmptyItems.SendToBack();
                scLinuxPatches.BringToFront();
                loadingLinuxPatches.Start();
            }

            if(Canceled)
            {
                return;
            }

            await _presenter.ShowPatchesForSelectedLinuxMachinesAsync(selectedMachines)
                .ConfigureAwait(true);

            // After loading, the detail view is shown and the detail empty panel is hidden,
            // whatever the selection.
            uxLinuxPatchItem.Visible = true;
            pnlLinuxPatchDetailEmptyItems.Visible = false;
        }

        /// <summary>
        /// Shows the empty panel over the whole lower area when nothing is selected. It then
        /// populates only the selected tab, with the machines that fit it.
        /// </summary>
        private async Task PopulateMiddleTabAsync(IReadOnlyCollection<Machine> machines)
        {
            if(machines.Count == 0)
            {
                pnlEmptyItems.BringToFront();
            }
            else
            {
                pnlEmptyItems.SendToBack();
            }

            if(navMiddle.SelectedTabPage == tpWindowsDeploymentHistory)
            {
                // Windows-side tabs take Windows and unknown-OS machines; Linux tabs take only
                // Linux machines.
                var selectedMachinesWithPatches = machines.Where(m => m.IsWindowsOrUnknownMachine())
                    .ToArray();

                await PopulateWindowsDeploymentHistoryTabAsync(selectedMachinesWithPatches)
                    .ConfigureAwait(true);
            }
            else if(navMiddle.SelectedTabPage == tpLinuxDeploymentHistory)
            {
                var selectedMachinesWithPatches = machines.Where(m => m.IsLinuxMachine())
                    .ToArray();

                await PopulateLinuxDeploymentHistoryTabAsync(selectedMachinesWithPatches)
                    .ConfigureAwait(true);
            }
            else if(navMiddle.SelectedTabPage == tpHardware)
            {
                var selectedMachinesWithAssets = machines.Where(m => m.IsWindowsOrUnknownMachine())
                    .ToArray();

                await PopulateHardwareTabAsync(selectedMachinesWithAssets)
                    .ConfigureAwait(true);
            }
            else if(navMiddle.SelectedTabPage == tpSoftware)
            {
                var selectedMachinesWithAssets = machines.Where(m => m.IsWindowsOrUnknownMachine())
                    .ToArray();

                await PopulateSoftwareTabAsync(selectedMachinesWithAssets)
                    .ConfigureAwait(true);
            }
            else if(navMiddle.SelectedTabPage == tpWindowsPatches)
            {
                var selectedMachinesWithPatches = machines.Where(m => m.IsWindowsOrUnknownMachine())
                    .ToArray();

                await PopulateWindowsPatchesTabAsync(selectedMachinesWithPatches)
                    .ConfigureAwait(true);
            }
            else if(navMiddle.SelectedTabPage == tpLinuxPatches)
            {
                var selectedMachinesWithPatches = machines.Where(m => m.IsLinuxMachine())
                    .ToArray();

                await PopulateLinuxPatchesTabAsync(selectedMachinesWithPatches)
                    .ConfigureAwait(true);
            } 
        }

        /// <summary>
        /// Returns the presenter's task directly, without awaiting it. The result arrives through
        /// BuildSoftwareView.
        /// </summary>
        private Task PopulateSoftwareTabAsync(IReadOnlyCollection<Machine> selectedMachines)
        {
            if(selectedMachines.Count == 0)
            {
                pnlSoftwareEmptyItems.BringToFront();
                return Task.CompletedTask;
            }

            pnlSoftwareEmptyItems.SendToBack();

            loadingSoftware.Start();

            return _presenter.ShowSoftwareForSelectedMachinesAsync(selectedMachines);
        }

        /// <summary>
        /// Same sequence as the Linux deployment history method: an empty selection shows the empty
        /// panel and still reaches the presenter, and a non-empty one starts the spinner first.
        /// </summary>
        private async Task PopulateWindowsDeploymentHistoryTabAsync(IReadOnlyCollection<Machine> selectedMachines)
        {
            if(selectedMachines.Count == 0)
            {
                pnlWindowsDeploymentHistoryEmptyItems.BringToFront();
                tpWindowsDeploymentHistory.SendToBack();
            }
            else
            {
                tpWindowsDeploymentHistory.BringToFront();
                pnlWindowsDeploymentHistoryEmptyItems.SendToBack();
                loadingWindowsDeploymentHistory.Start();
            }

            if(Canceled)
            {
                return;
            }

            await _presenter.ShowDeploymentHistoryItemsForSelectedWindowsMachinesAsync(selectedMachines, uxWindowsDeploymentHistory, CancellationToken.None)
                .ConfigureAwait(true);
        }

        /// <summary>
        /// Windows counterpart of PopulateLinuxPatchesTabAsync. The download path is passed so the
        /// presenter can tell which patch files are already on disk.
        /// </summary>
        private async Task PopulateWindowsPatchesTabAsync(IReadOnlyCollection<Machine> selectedMachines)
        {
            if (selectedMachines.Count == 0)
            {
                scWindowsPatches.SendToBack();
                pnlWindowsPatchGridEmptyItems.BringToFront();
            }
            else
            {
                pnlWindowsPatchGridEmptyItems.SendToBack();
                scWindowsPatches.BringToFront();
                loadingWindowsPatches.Start();
            }

            if (Canceled) {
                return;
            }

            await _presenter.ShowPatchesForSelectedWindowsMachinesAsync(selectedMachines,
                    SummaryPresenter.DownloadPath)
                .ConfigureAwait(true);

            windowsPatchInformation.Visible = true;
            pnlWindowsPatchDetailEmptyItem.Visible = false;
        }

        /// <summary>
        /// Sets the Windows patch menu items to enabled, and the uninstall and comment items to
        /// visible. The licensed grid columns are then set up. Permission-based hiding is applied
        /// later, when the menu opens.
        /// </summary>
        private void RestrictViewBasedOnLicense()
        {
            miWindowsPatchesAddToPatchGroup.Enabled = true;

            miWindowsPatchesDeploySelected.Enabled = true;
                     
            miWindowsPatchesUninstallSelected.SetVisibility(true);
            miWindowsPatchesUninstallSelected.Enabled = true;
                     
            miWindowsPatchesDownload.Enabled = true;
                     
            miWindowsPatchesDelete.Enabled = true;
                     
            miWindowsPatchesAddComment.SetVisibility(true);
            miWindowsPatchesAddComment.Enabled = true;

            uxWindowsPatches.SetupLicensedColumns();
        }

        /// <summary>
        /// Static because it only opens the presenter's help and uses no instance state.
        /// </summary>
        private static void SearchBarHelpClick(object sender, EventArgs e)
        {
            MachineSummaryPresenter.ShowHelp();
        }

        /// <summary>
        /// Asks the presenter to prompt for and delete the smart filter shown in the search bar.
        /// </summary>
        private async void SearchBarOnDeleteSmartFilterClick(object sender, EventArgs e)
        {
            await _presenter.DeleteSmartFilterPromptAsync(this, searchBar, CancellationToken.None).ConfigureAwait(true);
        }

        /// <summary>
        /// Edit and new both go through LaunchSmartFilterBuilder and differ only in the group and
        /// the mode.
        /// </summary>
        private void SearchBarOnEditSmartFilterClick(object sender, GenericEventArgs<SmartFilterGroup> e)
        {
            LaunchSmartFilterBuilder(e.Item, FilterBuilderMode.Edit);
        }

        private void SearchBarOnNewSmartFilterClick(object sender, EventArgs e)
        {
            LaunchSmartFilterBuilder(MachineSummaryPresenter.CreateNewSearchGroup(), FilterBuilderMode.New);
        }

        /// <summary>
        /// Publishes a reload message instead of reloading here; listeners for that message perform
        /// the reload.
        /// </summary>
        private void SearchBarOnReloadAllClick(object sender, EventArgs e)
        {
            StateEventAggregator.Publish(new ReloadMachineViewMessage());
        }

        /// <summary>
        /// The filter is stored first. When the presenter's current filter then has a null or empty
        /// name, nothing is applied and the grid is not refreshed.
        /// </summary>
        private async void SearchBarOnSmartFilterChanged(object sender, GenericEventArgs<SmartFilterGroup> e)
        {
            _presenter.SetCurrentSmartFilter(e.Item);

            if(string.IsNullOrEmpty(_presenter.CurrentSmartFilter.Name))
            {
                return;
            }

            await _presenter.ApplySmartFilterChangedAsync().ConfigureAwait(true);
            uxMachines.RefreshData();
        }

        /// <summary>
        /// The menu appears only when rows are selected. MousePosition is in screen coordinates, so
        /// the menu opens at the cursor even when the Apps key was used.
        /// </summary>
        private void SetAssetMenuStateAndShow()
        {
            if(GetSelectedSoftwareAssets().Count > 0)
            {
                cmSoftware.ShowPopup(MousePosition);
            }
        }

        /// <summary>
        /// Uses the hardware grid view's selected row count to decide whether to show the menu.
        /// </summary>
        private void SetHardwareAssetMenuStateAndShow()
        {
            if ( gvHardwareAssets.SelectedRowsCount > 0 ) {
                cmHardware.ShowPopup( MousePosition );
            }
        }

        private void SetLinuxDeploymentHistoryMenuStateAndShow()
        {
            if(GetSelectedLinuxDeploymentHistoryItems().Count > 0)
            {
                cmLinuxDeploymentHistory.ShowPopup(MousePosition);
            }
        }

        /// <summary>
        /// Shows the empty panel when no Linux patch is selected, and clears the pane when several
        /// are selected. It loads details only for exactly one patch, against the selected Linux
        /// machines.
        /// </summary>
        private Task SetLinuxPatchItemStateAsync()
        {
            if(!uxLinuxPatches.HasSelection)
            {
                pnlLinuxPatchDetailEmptyItems.BringToFront();
                pnlLinuxPatchDetailEmptyItems.Visible = true;
                uxLinuxPatchItem.Clear();
            }
            else
            {
                pnlLinuxPatchDetailEmptyItems.SendToBack();

                var patchComposites = GetSelectedLinuxPatches();

                if(patchComposites.Count != 1)
                {
                    uxLinuxPatchItem.Clear();
                    return Task.CompletedTask;
                }
                
                var selectedMachines = GetSelectedMachinesLinux();

                var detailComposite = patchComposites.First();


                return uxLinuxPatchItem.SetActivePatchAsync(detailComposite, selectedMachines);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// All() returns true for an empty selection, so the menu stays closed when nothing is
        /// selected, as it does when every selected row lacks a detected patch.
        /// </summary>
        private async Task SetLinuxPatchMenuStateAndShowAsync()
        {
            var patchComposites = GetSelectedLinuxPatches();

            var isUndetected = patchComposites.All(composite => composite.Patch == null);

            if(isUndetected)
            {
                return;
            }

            // The patch-group submenu is rebuilt before every popup, so groups created since the
            // last popup appear.
            await BuildLinuxPatchGroupDropDownAsync().ConfigureAwait(true);
            cmLinuxPatches.ShowPopup(MousePosition);
        }

        /// <summary>
        /// The icons are assigned in code rather than through the designer resources.
        /// </summary>
        private void SetResourcesImages()
        {
            // Windows Patches
            miWindowsPatchesDeploySelected.SetImage(SvgImages.PatchBandageGreen);
            miWindowsPatchesDeployAllMissing.SetImage(SvgImages.PatchBandageGreen);
            miWindowsPatchesUninstallSelected.SetImage(SvgImages.UndoRed);
            miWindowsPatchesAddToPatchGroup.SetImage(SvgImages.PatchWindows);
            miWindowsPatchesNewPatchGroup.SetImage(SvgImages.PlusSquare);
            miWindowsPatchesAddComment.SetImage(SvgImages.Edit);
            miWindowsPatchesDelete.SetImage(SvgImages.Delete);
            miWindowsPatchesExportSelected.SetImage(SvgImages.Export);
            miWindowsPatchesDownload.SetImage(SvgImages.DownloadGreen);

            // Software & Hardware
            miSoftwareAssetsExportSelected.SetImage(SvgImages.Export);
            miHardwareAssetsExportSelected.SetImage(SvgImages.Export);

            // Linux Patches
            miLinuxPatchesAddNewPatchGroup.SetImage(SvgImages.PlusSquare);
            miLinuxPatchesAddToPatchGroup.SetImage(SvgImages.PatchLinux);
            miLinuxPatchesExportSelected.SetImage(SvgImages.Export);

            // Tab Pages
            tpWindowsDeploymentHistory.SetImage(SvgImages.HistoryWindows);
            tpLinuxDeploymentHistory.SetImage(SvgImages.HistoryLinux);
            tpWindowsPatches.SetImage(SvgImages.Windows);
            tpLinuxPatches.SetImage(SvgImages.Tux);
            tpSoftware.SetImage(SvgImages.Software);
            tpHardware.SetImage(SvgImages.Hardware);
        }

         private void SetResourcesStrings()
        {
            // Every empty panel shows the same "select at least one machine" text.
            pnlEmptyItems.Text = pnlSoftwareEmptyItems.Text = pnlHardwareEmptyItems.Text =
                pnlLinuxPatchGridEmptyItems.Text = pnlWindowsPatchGridEmptyItems.Text =
                    pnlWindowsDeploymentHistoryEmptyItems.Text = pnlLinuxDeploymentHistoryEmptyItems.Text = FormResources.SelectAtLeastOneMachine;
        }

        /// <summary>
        /// Shows the Windows deployment history menu only when rows are selected.
        /// </summary>
        private void SetWindowsDeploymentHistoryMenuStateAndShow()
        {
            if(GetSelectedWindowsDeploymentHistoryItems().Count > 0)
            {
                cmWindowsDeploymentHistory.ShowPopup(MousePosition);
            }
        }

        /// <summary>
        /// Fills the Windows patch information pane for exactly one selected patch, and clears it
        /// when none or several are selected.
        /// </summary>
        private async Task SetWindowsPatchInformationStateAsync(CancellationToken cancellationToken)
        {
            if(!uxWindowsPatches.HasSelection)
            {
                windowsPatchInformation.Clear();
            }
            else
            {
                var composites = GetSelectedWindowsPatches();

                if(composites.Count != 1)
                {
                    windowsPatchInformation.Clear();
                    return;
                }

                var selectedMachines = GetSelectedMachinesWindows();

                var composite = composites.First();
                var detail = composite.Patch;

                // When the patch affects a single machine, the full composite is fetched and shown
                // with its evidence. Otherwise only the patch and the selected machines are shown.
                if(composite.AffectedMachineCount == 1)
                {
                    var summary = await SummaryPresenter.FindPatchCompositeAsync(detail).ConfigureAwait(true);
                    await windowsPatchInformation.SetActivePatchWithEvidenceAsync(summary, selectedMachines, cancellationToken)
                        .ConfigureAwait(true);
                }
                else
                {
                    await windowsPatchInformation.SetActivePatchAsync(detail, selectedMachines)
                        .ConfigureAwait(true);
                }
            }
        }

        /// <summary>
        /// Works out each menu item's enabled state from the current selection, then shows the
        /// menu. With an empty selection it returns before building anything.
        /// </summary>
        private async Task SetWindowsPatchMenuStateAndShowAsync()
        {
            var selectedPatches = GetSelectedWindowsPatches();
            var count = selectedPatches.Count;

            if(count == 0)
            {
                return;
            }

            await BuildWindowsPatchGroupDropDownAsync().ConfigureAwait(true);

            var composite = selectedPatches.First();
            var multipleSelected = count > 1;
            var atLeastOneAvailable = selectedPatches.Any(patch => patch.IsAvailableForPublicDownload);
            // Counts as a service pack only when exactly one row is selected and that row is at
            // product level.
            var isServicePack = !multipleSelected && composite.ScanState == ItemType.ProductLevel;
            var missingServicePackCount = selectedPatches.Count(MELRERO.UI.Controllers.Patches.DetectedPatchDetailComposite.IsMissingServicePack);
            var atLeastOneDeployable = selectedPatches.Any(p => MELRERO.UI.Controllers.Patches.DetectedPatchDetailComposite.IsPatchNotInstalled(p) && p.IsDeployable);
            // Example: 2 selected rows, 1 of them a missing service pack, give
            // missingServicePackCount 1 ≠ 2, so "add to patch group" stays enabled. Deploy
            // Selected is enabled if any row is both not installed and deployable.
            var allMissingServicePack = missingServicePackCount == count;
            var atLeastOneDownloaded = selectedPatches.Any(PatchBase.IsFileOnDisk);

            miWindowsPatchesDownload.Enabled = atLeastOneAvailable;
            miWindowsPatchesDeploySelected.Enabled = atLeastOneDeployable && !isServicePack;

            miWindowsPatchesAddToPatchGroup.Enabled = !allMissingServicePack;
            miWindowsPatchesAddToPatchGroup.ToggleChildren();

            miWindowsPatchesCreateDownloadPackage.Enabled = atLeastOneAvailable;

            miWindowsPatchesDeployServicePack.Enabled = isServicePack;
            // For a single service pack, the deploy submenu is rebuilt under a wait cursor.
            // Otherwise it is emptied so stale service-pack entries do not carry over.
            if(isServicePack)
            {
                using (new WaitCursor())
                {
                    await BuildServicePackDeployMenuAsync(composite, CancellationToken.None)
                        .ConfigureAwait(true);
                }
            }
            else
            {
                ClearServicePackDeployMenu();
            }

            // Uninstall is enabled when at least one selected patch can be uninstalled.
            miWindowsPatchesUninstallSelected.Enabled = selectedPatches.Any(MELRERO.UI.Controllers.Patches.DetectedPatchDetailComposite.IsPatchUninstallable);

            // Delete is enabled only when at least one selected patch has its file on disk.
            miWindowsPatchesDelete.Enabled = atLeastOneDownloaded;

            cmWindowsPatches.ShowPopup(MousePosition);
        }

        /// <summary>
        /// Visibility follows ClientPermissions and is separate from the enabled states set before
        /// the menu is shown.
        /// </summary>
        private void ToggleLinuxPatchMenuLicenseStates()
        {
            VisibilityExtensions.SetVisibility(miLinuxPatchesAddToPatchGroup, ClientPermissions.CanModifyConfiguration);
        }

        private void ToggleWindowsPatchMenuLicenseStates()
        {
            // The deploy, uninstall and download items depend on the deploy permission. Delete,
            // comment and patch-group items depend on the configuration permission.
            VisibilityExtensions.SetVisibility(miWindowsPatchesDeploy, ClientPermissions.CanDeploy);
            VisibilityExtensions.SetVisibility(miWindowsPatchesUninstallSelected, ClientPermissions.CanDeploy);
            VisibilityExtensions.SetVisibility(miWindowsPatchesDownload, ClientPermissions.CanDeploy);
            VisibilityExtensions.SetVisibility(miWindowsPatchesDelete, ClientPermissions.CanModifyConfiguration);
            VisibilityExtensions.SetVisibility(miWindowsPatchesAddComment, ClientPermissions.CanModifyConfiguration);
            VisibilityExtensions.SetVisibility(miWindowsPatchesAddToPatchGroup, ClientPermissions.CanModifyConfiguration);
        }

        /// <summary>
        /// Reloads with the whole machine selection, not the Linux-only subset that
        /// PopulateMiddleTabAsync passes.
        /// </summary>
        private async void UxLinuxDeploymentHistoryDateRangeChanged(object sender, EventArgs e)
        {
            // The empty panel and spinner are handled inside the populate method as usual.
            await PopulateLinuxDeploymentHistoryTabAsync(GetSelectedMachines())
                .ConfigureAwait(true);
        }

        /// <summary>
        /// The Apps key and a right click open the same Linux deployment history menu.
        /// </summary>
        private void UxLinuxDeploymentHistoryKeyUp(object sender, KeyEventArgs e)
        {
            if(e.KeyData == Keys.Apps)
            {
                SetLinuxDeploymentHistoryMenuStateAndShow();
            }
        }

        private void UxLinuxDeploymentHistoryMouseUp(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Right)
            {
                SetLinuxDeploymentHistoryMenuStateAndShow();
            }
        }

        /// <summary>
        /// Builds the Linux patch menu, with its patch-group submenu, and shows it.
        /// </summary>
        private async void UxLinuxPatchesKeyUp(object sender, KeyEventArgs e)
        {
            if(e.KeyData == Keys.Apps)
            {
                await SetLinuxPatchMenuStateAndShowAsync().ConfigureAwait(true);
            }
        }

        private async void UxLinuxPatchesMouseUp(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Right)
            {
                await SetLinuxPatchMenuStateAndShowAsync().ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Reloads the Linux patch detail pane for the new selection.
        /// </summary>
        private async void UxLinuxPatchesSelectionChanged(object sender, EventArgs e)
        {
            await SetLinuxPatchItemStateAsync().ConfigureAwait(true);
        }

        /// <summary>
        /// Does nothing while no presenter exists. Otherwise it passes the grid's selection from
        /// the event to the tab logic.
        /// </summary>
        private async void UxMachinesSelectionChanged(object sender, GenericEventArgs<IReadOnlyCollection<Machine>> e)
        {
            if(_presenter is null)
            {
                return;
            }

            var readOnlyCollection = e.Item;
            await AutoChangeMiddleViewIfApplicableAsync(readOnlyCollection)
                .ConfigureAwait(true);
        }

        /// <summary>
        /// The Apps key and a right click open the same software assets menu.
        /// </summary>
        private void UxSoftwareAssetsKeyUp(object sender, KeyEventArgs e)
        {
            if(e.KeyData == Keys.Apps)
            {
                SetAssetMenuStateAndShow();
            }
        }

        private void UxSoftwareAssetsMouseUp(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Right)
            {
                SetAssetMenuStateAndShow();
            }
        }

        /// <summary>
        /// Like the Linux handler, this passes the whole selection rather than the Windows-only
        /// subset.
        /// </summary>
        private async void UxWindowsDeploymentHistoryDateRangeChanged(object sender, EventArgs e)
        {
            await PopulateWindowsDeploymentHistoryTabAsync(GetSelectedMachines())
                .ConfigureAwait(true);
        }

        /// <summary>
        /// The Apps key and a right click open the same Windows deployment history menu.
        /// </summary>
        private void UxWindowsDeploymentHistoryKeyUp(object sender, KeyEventArgs e)
        {
            if(e.KeyData == Keys.Apps)
            {
                SetWindowsDeploymentHistoryMenuStateAndShow();
            }
        }

        private void UxWindowsDeploymentHistoryMouseUp(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Right)
            {
                SetWindowsDeploymentHistoryMenuStateAndShow();
            }
        }

        /// <summary>
        /// The Windows patch menu waits for its service-pack and patch-group submenus to be built
        /// before it is shown.
        /// </summary>
        private async void UxWindowsPatchesKeyUp(object sender, KeyEventArgs e)
        {
            if(e.KeyData == Keys.Apps)
            {
                await SetWindowsPatchMenuStateAndShowAsync().ConfigureAwait(true);
            }
        }

        private async void UxWindowsPatchesMouseUp(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Right)
            {
                await SetWindowsPatchMenuStateAndShowAsync().ConfigureAwait(true);
            }
        }

        /// <summary>
        /// CancellationToken.None means a detail load that has started is not canceled when the
        /// selection changes again.
        /// </summary>
        private async void UxWindowsPatchesSelectionChanged(object sender, EventArgs e)
        {
            await SetWindowsPatchInformationStateAsync(CancellationToken.None).ConfigureAwait(true);
        }

        /// <summary>
        /// Applies permission-based visibility just before the Windows patch menu appears.
        /// </summary>
        private void WindowsPatchesMenuOpened(object sender, EventArgs e)
        {
            ToggleWindowsPatchMenuLicenseStates();
        }
    }
}
