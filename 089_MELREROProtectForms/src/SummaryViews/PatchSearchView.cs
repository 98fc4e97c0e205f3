/*
 * Shows patch search results in a DevExpress grid beside a product list, narrowed by a saved or
 * user-built smart filter. OnLoadAsync creates the smart filter presenter and selects the
 * replacement-patches default filter. It then wires search bar, grid and menu events and
 * subscribes to the state event aggregator. Bind must supply the PatchViewState before any filter
 * pass, because ApplySmartFilterChangedAsync reads it. Each pass runs the smart filter query over
 * the view state's post-search input, optionally drops KBs named by the last
 * TogglePatchGroupViewMessage, swaps the grid items, then refreshes the product list and raises
 * PatchSelectionChanged; Dispose calls SetCanceled, which that pass checks before and after its
 * query.
 */
namespace MELRERO.Protect.Forms.SummaryViews
{
    using Trace = MELRERO.Protect.Forms.Trace;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Automation.Provider;
    using System.Windows.Forms;
    using DevExpress.LookAndFeel;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Container;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using MELRERO.BusinessObjects.Patch;
    using MELRERO.CatalogData;
    using MELRERO.Core;
    using MELRERO.Core.Collections.Generic;
    using MELRERO.Core.Messaging;
    using MELRERO.Data.Protect.SmartFilters;
    using MELRERO.Licensing.Protect;
    using MELRERO.Protect.Forms.OperationsMonitor;
    using MELRERO.Protect.Forms.PatchGroups;
    using MELRERO.Protect.Forms.SmartFilter;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.Controllers.Patches;
    using MELRERO.UI.Controllers.SmartFilters;
    using MELRERO.UI.UserControls;

    using ComponentResourceManager = System.ComponentModel.ComponentResourceManager;

    /// <summary>
    /// View for patch search results.
    /// </summary>
    internal sealed class PatchSearchView : STUserControl,
        IListener<RefreshLicenseMessage>, IListener<TogglePatchGroupViewMessage>
    {
        #region Fields

        /// <summary>
        /// Saved view state to preserve between views.
        /// </summary>
        private PatchViewState _patchViewState;

        /// <summary>
        /// Contains the SmartFilter user interface during the editing of
        /// a smart filter and the saved smart filters during normal use.
        /// </summary>
        private SmartFilterPresenter _smartFilterPresenter;

        /// <summary>
        /// Holds the options used to select CVEs to display in the current smart filter.
        /// This is populated by a toggle message sent when the filter settings are changed
        /// and applied at the time the data displayed in the grid is processed. This
        /// serves to deconflict the intent to update the filter with the actual value used.
        /// </summary>
        private TogglePatchGroupViewMessage _patchGroupViewOptions =
            new(
                show: true,
                new HashSet<string>(StringComparer.OrdinalIgnoreCase));

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PatchSearchView"/> class.
        /// </summary>
        public PatchSearchView()
        {
            // Creates every designer control used below. The grid view draw, sort and filter
            // handlers and most menu click handlers are wired in here, not in OnLoadAsync, so they
            // are attached from construction on.
            this.InitializeComponent();
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when the selected patch group has been summarized.
        /// </summary>
        /// <remarks>
        /// This must ne named 'PatchGroupSelected' even when it's not selected to
        /// not break the UI.
        /// </remarks>
        internal event EventHandler<GenericEventArgs<PatchGroupItem>> PatchGroupSelected;

        /// <summary>
        /// Occurs when patch selection has changed.
        /// </summary>
        internal event EventHandler<GenericEventArgs<IReadOnlyCollection<PatchComposite>>>
            PatchSelectionChanged;

        #endregion

        #region Public Methods

        /// <inheritdoc />
        protected override void LoadLayout()
        {
            // The default appearance and column values are applied first, and the stored
            // PatchViewTopPatches layout is then loaded onto the grid that already carries them.
            this.gdPatchSearchResults.SetDefaultAppearance();
            this.gdPatchSearchResults.SetDefaultColumnValues();
            this.gdPatchSearchResults.LoadLayout(
                LayoutConfigurationStore.PatchViewTopPatches);
            // Removes the border from the grid view as part of the layout step.
            this.gv.RemoveBorder();

            // Format rules are set last. ActiveLookAndFeelStyleChanged calls the same method
            // again, so the CVSS colouring is rebuilt whenever the theme changes.
            this.SetGridFormatRules();
        }

        /// <inheritdoc />
        [SuppressMessage(
            "ST Code Quality",
            "SteathRule0002: Do not use Task.Run in async method",
            Justification =
                "No synchronous method is implemented.")]
        protected override async Task OnLoadAsync()
        {
            // UserLookAndFeel.Default is a static instance, so this subscription keeps the control
            // reachable until Dispose removes it again.
            UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged +=
                this.ActiveLookAndFeelStyleChanged;

            // The quick search delay is the search bar's default delay plus 0.3 seconds. The grid
            // is passed along as the target that the typed text filters.
            this.searchBar.SetConfiguration(new SearchBarConfig(
                                                FormResources.PatchesLowercase,
                                                SearchBarConfig
                                                    .QuickSearchEditDefaultDelay +
                                                TimeSpan.FromSeconds(.3),
                                                this.gdPatchSearchResults));
            // Bind events, load stuff
            await this.LoadSmartFiltersAsync().ConfigureAwait(true);

            // These handlers are attached only after LoadSmartFiltersAsync has bound and selected
            // the initial filter, so any SmartFilterChanged raised during that setup reaches no
            // handler here.
            this.searchBar.DeleteSmartFilterClick += this.SearchBarOnDeleteSmartFilterClick;
            this.searchBar.NewSmartFilterClick += this.SearchBarOnNewSmartFilterClick;
            this.searchBar.HelpClick += this.SearchBarHelpClick;
            this.searchBar.ReloadAllClick += this.SearchBarOnReloadAllClick;
            this.searchBar.EditSmartFilterClick += this.SearchBarOnEditSmartFilterClick;
            this.searchBar.SmartFilterChanged += this.SearchBarOnSmartFilterChanged;

            // The search bar stays disabled and the busy indicator runs until
            // ApplySmartFilterChangedAsync completes a pass; that pass enables both controls and
            // stops the indicator only when the view state holds items.
            this.searchBar.Enabled = false;
            this.StartBusyIndicator();

            // Menu visibility is decided just before the context menu pops up. Enabled states are
            // set earlier, by SetPatchMenuStateAndShow.
            this.cmPatches.BeforePopup += this.PatchesMenuOpened;
            // Opening the patch group submenu rebuilds its dynamic entries each time, so groups
            // created since the last opening appear.
            this.miPatchGroup.Popup += this.MiPatchGroupDropDownOpening;
            this.miNewPatchGroup.ItemClick += this.MiNewPatchGroupClick;
            // Selection changes feed the product list pane and the PatchSelectionChanged event.
            this.gv.SelectionChanged += this.GvPatchesSelectionChanged;
            // Both the context menu key and a right click open the patch context menu through
            // SetPatchMenuStateAndShow.
            this.gdPatchSearchResults.KeyUp += this.GvPatchesKeyUp;
            this.gdPatchSearchResults.MouseUp += this.GvPatchesMouseUp;

            // Registers for RefreshLicenseMessage and TogglePatchGroupViewMessage. StopListening
            // undoes this during Dispose.
            StateEventAggregator.Subscribe(this);

            // Resizing re-evaluates the empty-grid overlay so that it follows the grid's new size.
            this.gdPatchSearchResults.SizeChanged += this.GdPatchSearchResultsSizeChanged;
            // Applies the current license state once at load. Later changes arrive through
            // Receive(RefreshLicenseMessage).
            this.RefreshLicenseInternal();
        }

        /// <inheritdoc />
        protected override void SaveLayout()
        {
            // Persists the grid layout that LoadLayout restores.
            this.gdPatchSearchResults.SaveLayout();
        }

        /// <inheritdoc />
        protected override void SetResources()
        {
            // Fills the export caption template with the localized lowercase word for patches,
            // using the current culture.
            this.miPatchesExportSelected.Caption =
                string.Format(CultureInfo.CurrentCulture,
                              HotKeys.ExportSelectedXtoCsv_1,
                              FormResources.PatchesLowercase);

            // Assigns the SVG images for the context menu items.
            this.miPatchGroup.SetImage(SvgImages.PatchWindows);
            this.miNewPatchGroup.SetImage(SvgImages.PlusSquare);
            this.miPatchesExportSelected.SetImage(SvgImages.Export);
            this.miAddComment.SetImage(SvgImages.Edit);
            this.miDownload.SetImage(SvgImages.DownloadGreen);

            this.miOpenEolInfo.SetImage(SvgImages.EndOfLife);
            // Column field names are assigned here, after the designer has run, rather than inside
            // InitializeComponent.
            this.SetColumnFieldNames();
        }

        #endregion

        #region Implemented Interfaces

        #region IListener

        /// <summary>
        /// Stop listening for events.
        /// </summary>
        public void StopListening()
        {
            // Called from Dispose so that the aggregator stops delivering license and toggle
            // messages to a disposed control.
            StateEventAggregator.Unsubscribe(this);
        }

        #endregion

        #endregion

        #region IListener<RefreshLicenseMessage>

        /// <summary>
        /// Handles license refresh notification.
        /// </summary>
        /// <param name="receivedEvent">Message containing the new license information.</param>
        public void Receive(RefreshLicenseMessage receivedEvent)
        {
            // Passes RefreshLicenseInternal to the base Send. That method returns without changing
            // anything once the control is canceled.
            this.Send(this.RefreshLicenseInternal);
        }

        #endregion

        /// <summary>
        /// Applies a filter to the grid.
        /// </summary>
        /// <param name="patchSearchInput">The patch search parameters.</param>
        /// <returns>A task that completes when the grid is refreshed.</returns>
        internal async Task ApplyFilterAsync(PatchSearchInput patchSearchInput)
        {
            // The base LoadAsync is awaited before the view state is touched.
            await this.LoadAsync().ConfigureAwait(true);

            // This must be done first to the "apply changed" event is fired.
            this._patchViewState.Apply(patchSearchInput);

            // Re-runs the current smart filter over the newly applied search input and repopulates
            // the grid.
            await this.ApplySmartFilterChangedAsync().ConfigureAwait(true);
        }

        /// <summary>
        /// Bind the view to a view state.
        /// </summary>
        /// <param name="patchViewState">The patch view state to bind to.</param>
        internal void Bind(PatchViewState patchViewState)
        {
            // Keeps the state that every later filter pass reads and writes. The grid is bound to
            // FilterSet.ViewItems, and each pass updates the grid through
            // FilterSet.ReplaceViewItems followed by RefreshDataSource.
            this._patchViewState = patchViewState;

            // The control itself is passed to the grid's Bind along with the items.
            this.gdPatchSearchResults.Bind(
                this._patchViewState.FilterSet.ViewItems,
                this);
        }

        /// <summary>
        /// Has the search bar select the replacement-patches-only default filter, passing false,
        /// and makes whatever the search bar returns the presenter's current filter. It needs
        /// _smartFilterPresenter, which LoadSmartFiltersAsync creates.
        /// </summary>
        internal void SelectReplacementPatchSmartFilter()
        {
            this._smartFilterPresenter.SetCurrentSmartFilter(this.searchBar.SelectSmartFilter(
                SmartFilterDefaultGroupFactory.ReplacementPatchesOnly,
                false));
        }

        /// <summary>
        /// Handles application theme change.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event argument data.</param>
        private void ActiveLookAndFeelStyleChanged(
            object sender,
            EventArgs e)
        {
            // SetGridFormatRules clears the existing rules first, so repeated theme changes do not
            // stack duplicate rules.
            this.SetGridFormatRules();
        }

        /// <summary>
        /// Applies the current smart filter to the patch selection grid to produce
        /// a subset of patches based on the filter definition.
        /// </summary>
        /// <returns>
        /// A task that when complete has refreshed the grid with the new filter.
        /// </returns>
        private async Task ApplySmartFilterChangedAsync()
        {
            // Stops the pass once Dispose has called SetCanceled, before any query work starts.
            if (this.Canceled)
            {
                return;
            }

            // Evaluates the current smart filter against the post-search input held by the view
            // state's filter set. ConfigureAwait(true) resumes on the UI thread, which the grid
            // updates below need.
            var selected = await
                               SmartFilterQuery.ExecuteAsync(
                                   this._patchViewState.FilterSet.PostPatchSearchInput,
                                   this._smartFilterPresenter.CurrentSmartFilter)
                                              .ConfigureAwait(true);

            // Workaround for case of KB that needs to be kept in search result.
            IReadOnlyCollection<PatchComposite> applyChangedItems = this._patchGroupViewOptions.Show
                                                                ? selected
                                                                : selected.Where(pc =>
                                                                {
                                                                    // Runs only when Show is false and keeps patches
                                                                    // whose KB is not in the set. For example, with Kbs
                                                                    // {KB500} a KB500 patch is dropped and a KB600 patch
                                                                    // stays. The initial field's set ignores case, so
                                                                    // KB500 and kb500 match; a set received later uses
                                                                    // whatever comparer the message carries.
                                                                    return !this
                                                                               ._patchGroupViewOptions
                                                                               .Kbs.Contains(
                                                                                   pc.KB);
                                                                }).AsReadOnlyCollection();

            // Checked again because the control may have been disposed while the query was
            // awaited, and the grid must not be touched after that.
            if (this.Canceled)
            {
                return;
            }

            // Replaces the filter set's items and then tells the grid to re-read its data source;
            // without RefreshDataSource the grid would keep showing the previous rows.
            this._patchViewState.FilterSet.ReplaceViewItems(applyChangedItems);
            this.gdPatchSearchResults.RefreshDataSource();
            // Re-enables the search bar and grid, which OnLoadAsync and SearchBarOnReloadAllClick
            // disable while a pass is pending.
            this.searchBar.Enabled = this.gdPatchSearchResults.Enabled = true;
            // The visible rows have changed, so the product list and PatchSelectionChanged are
            // refreshed from whatever selection the grid now reports.
            await this.OnPatchSelectedChangedInternalAsync(this.GetSelectedPatches())
                      .ConfigureAwait(true);
            // The busy indicator stops only when the view state holds items. If AllItems is empty
            // the indicator keeps running, and because ToggleItemCountMessage returns while busy,
            // no empty-grid overlay appears either. If AllItems has items but the filter matches
            // no rows, the overlay is shown.
            if (this._patchViewState.AllItems.Count > 0)
            {
                this.StopBusyIndicator();
                this.ToggleItemCountMessage();
            }
        }

        /// <summary>
        /// Builds the "add to existing patch group" drop down items by loading all windows
        /// patch groups and adding each to the bar items.
        /// </summary>
        /// <returns>A task that on completion has produced the list of patch groups.</returns>
        private async Task BuildPatchGroupDropDownAsync()
        {
            // Fetches the Windows patch groups fresh each time the submenu opens.
            var finalGroupCounts = await SummaryPresenter.FindWindowsPatchGroupsAsync()
                                                         .ConfigureAwait(true);

            // Adds one entry per group under miPatchGroup using the bar manager, with
            // MiAddToPatchGroup as the click handler. That handler reads the target group from the
            // clicked item's Tag as a PatchGroupItem.
            MenuBuilder.BuildDynamicDropDown(
                finalGroupCounts,
                this.bm,
                this.miPatchGroup,
                this.MiAddToPatchGroup);
        }

        /// <summary>
        /// Resize check to display patch count off-grid if empty.
        /// Necessary to keep the overlay properly positioned on resize, but unable to directly
        /// encode this as a form docking setting on the overlay.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event argument data.</param>
        private void GdPatchSearchResultsSizeChanged(
            object sender,
            EventArgs e)
        {
            // Keeps the empty-grid overlay in step with the grid's new size.
            this.ToggleItemCountMessage();
        }

        /// <summary>
        /// Gets the controls views core selected patches.
        /// </summary>
        /// <returns>the collection of <see cref="PatchComposite"/> representing the
        /// selected patches.</returns>
        private IReadOnlyCollection<PatchComposite> GetSelectedPatches()
        {
            // Reads the grid's selected rows as PatchComposite entities keyed by
            // PatchCompositeKey. Every context menu action and the product pane take their input
            // from here.
            return this.gdPatchSearchResults.GetSelectedEntities<PatchCompositeKey, PatchComposite>();
        }

        /// <summary>
        /// Gets the selected patches for download including all child patches.
        /// </summary>
        /// <returns>A list of patch composites including the selected patches and all children.</returns>
        private List<PatchComposite> GetSelectedPatchesForDownload()
        {
            // Starts from a copy of the selection so that appending related patches does not
            // change the collection being iterated.
            var selected = this.GetSelectedPatches();
            var toDownload = selected.ToList();
            foreach (var patch in selected)
            {
                // Adds one level of related patches without removing duplicates. For example,
                // selected [A, B] with A.Related = [C] and B.Related = [C] gives [A, B, C, C].
                // Related patches of C are not added.
                toDownload.AddRange(patch.Related);
            }

            // The returned list is what the download package and download message receive.
            return toDownload;
        }

        /// <summary>
        /// Handles per-column filtering.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event argument data.</param>
        private void GvColumnFilterChanged(
            object sender,
            EventArgs e)
        {
            // A column filter can empty or refill the visible rows, so the overlay is
            // re-evaluated.
            this.ToggleItemCountMessage();
        }

        /// <summary>
        /// Handles grid custom sort.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event argument data.</param>
        private void GvCustomColumnSort(
            object sender,
            CustomColumnSortEventArgs e)
        {
            // Every column uses ColumnSortMode.Custom, so all column sorting goes through the
            // grid's own CustomColumnSort.
            this.gdPatchSearchResults.CustomColumnSort(e);
        }

        /// <summary>
        /// Handles grid custom draw.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event argument data.</param>
        private void GvCustomDrawCell(
            object sender,
            RowCellCustomDrawEventArgs e)
        {
            // Cell painting is handled entirely by the grid's CustomDrawCell.
            this.gdPatchSearchResults.CustomDrawCell(e);
        }

        /// <summary>
        /// Handles grid group custom draw.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event argument data.</param>
        private void GvCustomDrawGroupRow(
            object sender,
            RowObjectCustomDrawEventArgs e)
        {
            // Group row painting is handled by the grid's CustomDrawGroupRow.
            this.gdPatchSearchResults.CustomDrawGroupRow(e);
        }

        /// <summary>
        /// Handles shortcut context menu trigger.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event argument data.</param>
        private void GvPatchesKeyUp(
            object sender,
            KeyEventArgs e)
        {
            // Keys.Apps is the keyboard's context menu key.
            if (e.KeyData == Keys.Apps)
            {
                this.SetPatchMenuStateAndShow();
            }
        }

        /// <summary>
        /// Handles right-click context menu trigger.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event argument data.</param>
        private void GvPatchesMouseUp(
            object sender,
            MouseEventArgs e)
        {
            // Only a right button release opens the menu. Left clicks leave the selection handling
            // to the grid.
            if (e.Button == MouseButtons.Right)
            {
                this.SetPatchMenuStateAndShow();
            }
        }

        /// <summary>
        /// Handles selection change of patches.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event argument data.</param>
        private async void GvPatchesSelectionChanged(
            object sender,
            EventArgs e)
        {
            // Shows a wait cursor until the product list has been rebuilt and
            // PatchSelectionChanged has been raised.
            using (new WaitCursor())
            {
                await this.OnPatchSelectedChangedInternalAsync(this.GetSelectedPatches())
                          .ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Launches the smart filter builder by declaring each of the required arguments.
        /// </summary>
        /// <param name="group">Predicate to initialize the tree with.</param>
        /// <param name="mode">Defines if filter is in edit or new mode.</param>
        private void LaunchSmartFilterBuilder(
            SmartFilterGroup group,
            FilterBuilderMode mode)
        {
            // Opens the builder owned by the containing form and passes the search bar, the new or
            // edit mode and the grid's columns, so that filters can be built on the columns the
            // grid shows.
            this._smartFilterPresenter.EditSmartFilter(
                this.FindForm(),
                group,
                this.searchBar,
                mode,
                this.gdPatchSearchResults.SelectColumns());
        }

        /// <summary>
        /// Loads and initializes saved smart filters for patches.
        /// </summary>
        /// <returns>A task that when completed loads saved smart filters.</returns>
        private async Task LoadSmartFiltersAsync()
        {
            // Creates the presenter for the DiscoveredPatches group type. Until this completes,
            // _smartFilterPresenter is null and the filter pass cannot run.
            this._smartFilterPresenter = await SmartFilterPresenter
                                             .CreateAsync(GroupType.DiscoveredPatches)
                                             .ConfigureAwait(true);

            // Fills the search bar's filter list from the presenter's saved filters, with null
            // passed as the second argument.
            this.searchBar.BindSmartFilters(
                this._smartFilterPresenter.SavedFilters,
                null);

            // Makes the replacement-patches-only filter current from the first load.
            this.SelectReplacementPatchSmartFilter();
        }

        /// <summary>
        /// Adds user-supplied comments to patches.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event argument data.</param>
        private async void MiAddCommentClick(
            object sender,
            ItemClickEventArgs e)
        {
            // Opens with empty text and a validator that accepts any input, so an empty comment is
            // submitted like any other text.
            var result = InputBox.ShowDialog(
                this.FindForm(),
                FormResources.EnterPatchCommentPrompt,
                FormResources.AddEditCommentTitle,
                string.Empty,
                s => true,
                string.Empty);

            // Cancelling leaves existing comments unchanged.
            if (result.Canceled)
            {
                return;
            }

            // The selection is read after the dialog closes and applied together with the entered
            // text.
            await SummaryPresenter.SetCommentsAsync(this.GetSelectedPatches(), result.UserText)
                                  .ConfigureAwait(true);
        }

        /// <summary>
        /// Handles click of dynamically-created "add to existing patch group" menu items.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event argument data.</param>
        private async void MiAddToPatchGroup(
            object sender,
            ItemClickEventArgs e)
        {
            // Asks for confirmation when the selection triggers the software distribution check. A
            // declined prompt adds nothing.
            if (!UserPrompt.ContinueWithSoftwareDistributionCheck(
                    this,
                    FormResources.SoftwareDistributionPatch,
                    this.GetSelectedPatches()))
            {
                return;
            }

            // The target group comes from the clicked item's Tag. Any other Tag type becomes null
            // through the as cast.
            var group = await SummaryPresenter.AddToExistingWindowsPatchGroupAsync(
                            this,
                            this.GetSelectedPatches(),
                            e.Item.Tag as PatchGroupItem)
                                              .ConfigureAwait(true);
            // PatchGroupSelected is raised only when the presenter returned a group.
            if (group != null)
            {
                this.OnPatchGroupSelected(group);
            }
        }

        /// <summary>
        /// Handles clicking of the create download package menu item.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event argument data.</param>
        private async void MiCreateDownloadPackageItemClick(
            object sender,
            ItemClickEventArgs e)
        {
            // Includes related patches, so the package can hold more patches than are selected.
            var toDownload = this.GetSelectedPatchesForDownload();
            await SummaryPresenter.CreateDownloadPackageAsync(this, toDownload)
                                  .ConfigureAwait(true);
        }

        /// <summary>
        /// Handles "Mark patch for deletion" menu click.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event argument data.</param>
        private async void MiDeletePatchesClick(
            object sender,
            ItemClickEventArgs e)
        {
            // The grid is refreshed after the presenter finishes, so changed download or deletion
            // state shows in the rows.
            await SummaryPresenter.DeletePatchesAsync(this, this.GetSelectedPatches()).ConfigureAwait(true);
            this.gdPatchSearchResults.RefreshDataSource();
        }

        /// <summary>
        /// Handles "Download selected patches" menu click.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event argument data.</param>
        private void MiDownloadSelectedClick(
            object sender,
            ItemClickEventArgs e)
        {
            // The distribution check looks only at the selected patches, but the published message
            // carries the selection plus its related patches.
            if (UserPrompt.ContinueWithSoftwareDistributionCheck(
                    this,
                    FormResources.SoftwareDistributionDeployWarning,
                    this.GetSelectedPatches()))
            {
                // Hands the download to whichever listener handles DownloadPatchesMessage on the
                // aggregator, not to SummaryPresenter.
                StateEventAggregator.Publish(
                    new DownloadPatchesMessage(this.GetSelectedPatchesForDownload()));
            }
        }

        /// <summary>
        /// Handles "Create New Group" menu click.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event argument data.</param>
        private async void MiNewPatchGroupClick(
            object sender,
            ItemClickEventArgs e)
        {
            // Uses the same distribution prompt as adding to an existing group, then creates a new
            // group from the current selection.
            if (UserPrompt.ContinueWithSoftwareDistributionCheck(
                    this,
                    FormResources.SoftwareDistributionPatch,
                    this.GetSelectedPatches()))
            {
                await SummaryPresenter.CreateWindowsPatchGroupAsync(
                    this,
                    this.GetSelectedPatches()).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Handles explore online menu click.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event argument data.</param>
        private async void MiOpenBulletinClick(
            object sender,
            ItemClickEventArgs e)
        {
            // Read once and reused for both the guard and the URL set.
            var selected = this.GetSelectedPatches();

            // This is necessary to stop a possible DBNull exception if no patches are selected
            if (selected.Count == 0)
            {
                return;
            }

            // Collects the bulletin URLs into a hash set, so several patches sharing one bulletin
            // add that URL once.
            var uriSet = selected.Select(p => p.BulletinUrl).ToHashSet(true);
            await SummaryPresenter.OpenPatchBulletinUrlAsync(this, uriSet).ConfigureAwait(true);
        }

        private async void MiOpenEolInBrowserItemClick(
            object sender,
            ItemClickEventArgs e)
        {
            // Like the bulletin handler, this does nothing when the selection is empty.
            var selected = this.GetSelectedPatches();

            if (selected.Count == 0)
            {
                return;
            }

            // End-of-life locations come from the view state together with the selection, not from
            // the patches alone.
            var uriSet = PatchViewStatePresenter.BuildDistinctEndOfLifeLocations(this._patchViewState, selected);
            await SummaryPresenter.OpenPatchEndOfLifeUrlAsync(this, uriSet).ConfigureAwait(true);
        }

        /// <summary>
        /// Handles export selected menu click.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event argument data.</param>
        private void MiPatchesExportSelectedClick(
            object sender,
            ItemClickEventArgs e)
        {
            // Exports the rows selected in the grid view, as the grid shows them, to a file chosen
            // under the containing form.
            GridExportPresenter.ExportPatches(this.FindForm(), this.gv, GridExportType.Selected);
        }

        /// <summary>
        /// Handles "Patch Groups" drop down opening.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event argument data.</param>
        private async void MiPatchGroupDropDownOpening(
            object sender,
            EventArgs e)
        {
            // Keeps the wait cursor while the group list is fetched and the submenu rebuilt.
            using (new WaitCursor())
            {
                await this.BuildPatchGroupDropDownAsync().ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Notify observers of patch group selection.
        /// </summary>
        /// <param name="groupModified">Group to notify observers of selection.</param>
        private void OnPatchGroupSelected(PatchGroupItem groupModified)
        {
            // The null-conditional invoke makes raising the event a no-op when nothing is
            // subscribed.
            this.PatchGroupSelected?.Invoke(this, GenericEventArgs.Create(groupModified));
        }

        /// <summary>
        /// Notify listeners of patch selection change.
        /// </summary>
        /// <param name="patches">The patches that are currently selected.</param>
        private async Task OnPatchSelectedChangedInternalAsync(
            IReadOnlyCollection<PatchComposite> patches)
        {
            // The product pane is filled before the event fires, so listeners see it already
            // updated.
            await this.UpdateProductViewAsync(patches).ConfigureAwait(true);
            this.PatchSelectionChanged?.Invoke(this, GenericEventArgs.Create(patches));
        }

        /// <summary>
        /// On context menu open, show/hide actions based on license permissions.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event argument data.</param>
        private void PatchesMenuOpened(
            object sender,
            EventArgs e)
        {
            // Visibility is decided just before the menu shows, so permission changes apply from
            // the next opening.
            this.TogglePatchMenuLicenseStates();
        }

        /// <summary>
        /// Perform license-based UI element state updates, and refresh the data source.
        /// </summary>
        private void RefreshLicenseInternal()
        {
            // Skips license updates after Dispose has called SetCanceled.
            if (this.Canceled)
            {
                return;
            }

            // Column visibility is set before the menu items are reset.
            this.SetupLicensedColumns();
            this.ResetLicensableMenuItems();
        }

        /// <summary>
        /// Reset menu items' state to reflect that all
        /// license qualifications have been removed.
        /// </summary>
        private void ResetLicensableMenuItems()
        {
            // Re-enables all license-dependent items. SetPatchMenuStateAndShow and
            // TogglePatchMenuLicenseStates narrow them again each time the menu is shown.
            this.miPatchGroup.Enabled = true;
            this.miDownload.Enabled = true;
            this.miDeletePatches.SetVisibility(true);
            this.miDeletePatches.Enabled = true;
            // Puts a separator before the first link of miOpenBulletin in the context menu.
            this.miOpenBulletin.Links[0].BeginGroup = true;
        }

        /// <summary>
        /// Handles help click.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event argument data.</param>
        private void SearchBarHelpClick(
            object sender,
            EventArgs e)
        {
            // Opens the help topic for this view.
            ShowHelp();
        }

        /// <summary>
        /// Handles delete filter click event of the search bar.
        /// </summary>
        /// <param name="sender">The search bar.</param>
        /// <param name="e">The event data.</param>
        private async void SearchBarOnDeleteSmartFilterClick(
            object sender,
            EventArgs e)
        {
            // The presenter prompts the user and updates the search bar's list. No cancellation
            // token is used.
            await this._smartFilterPresenter
                      .DeleteSmartFilterPromptAsync(
                          this,
                          this.searchBar,
                          CancellationToken.None)
                      .ConfigureAwait(true);
        }

        /// <summary>
        /// Handles edit smart filter event of the search bar.
        /// </summary>
        /// <param name="sender">The search bar.</param>
        /// <param name="e">The smart filter to edit.</param>
        private void SearchBarOnEditSmartFilterClick(
            object sender,
            GenericEventArgs<SmartFilterGroup> e)
        {
            // e.Item is the smart filter group the search bar asked to edit.
            this.LaunchSmartFilterBuilder(e.Item, FilterBuilderMode.Edit);
        }

        /// <summary>
        /// Handles new smart filter click event of the search bar.
        /// </summary>
        /// <param name="sender">The search bar.</param>
        /// <param name="e">The event data.</param>
        private void SearchBarOnNewSmartFilterClick(
            object sender,
            EventArgs e)
        {
            // Starts the builder from an empty patch summary group.
            this.LaunchSmartFilterBuilder(
                SmartFilterController.CreateEmptyPatchSummarySearchGroup(),
                FilterBuilderMode.New);
        }

        /// <summary>
        /// Handles clicking reload all (reload catalog data) menu option(s).
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event argument data.</param>
        private async void SearchBarOnReloadAllClick(
            object sender,
            EventArgs e)
        {
            // Shows the busy indicator before the cached model update is requested.
            this.StartBusyIndicator();
            // The false argument is part of the message; this handler does not wait on any result
            // from it.
            StateEventAggregator.Send(
                new UpdateCachedPatchModelIfNecessaryMessage(false));
            // Disables both controls until the filter pass below re-enables them.
            this.searchBar.Enabled = this.gdPatchSearchResults.Enabled = false;

            // Re-runs the current smart filter, which refreshes the grid and clears the busy state
            // when there are items.
            await this.ApplySmartFilterChangedAsync().ConfigureAwait(true);
        }

        /// <summary>
        /// Handles smart filter change event of the search bar.
        /// </summary>
        /// <param name="sender">The search bar.</param>
        /// <param name="e">The new smart filter.</param>
        private async void SearchBarOnSmartFilterChanged(
            object sender,
            GenericEventArgs<SmartFilterGroup> e)
        {
            // The presenter must hold the new filter before the pass runs, because the pass reads
            // CurrentSmartFilter.
            this._smartFilterPresenter.SetCurrentSmartFilter(e.Item);
            await this.ApplySmartFilterChangedAsync().ConfigureAwait(true);
        }

        /// <summary>
        /// Set the field names of the patch grid to the names of their
        /// corresponding business model properties.
        /// </summary>
        /// <remarks>
        /// This exercise was resorted to in order to avoid validation issues
        /// in the designer.
        /// </remarks>
        private void SetColumnFieldNames()
        {
            // nameof binds each column to its PatchComposite property, so renaming a property also
            // renames the binding. Some column and property names differ, such as colReplacedBy
            // bound to ReplacedByBulletin and colHighestCvssScore bound to CvssHighest.
            this.colBulletinId.FieldName = nameof(PatchComposite.BulletinId);
            this.colIavaId.FieldName = nameof(PatchComposite.IavaId);
            this.colKB.FieldName = nameof(PatchComposite.KB);
            this.colReplacedBy.FieldName = nameof(PatchComposite.ReplacedByBulletin);
            this.colCves.FieldName = nameof(PatchComposite.CvesFormatted);
            this.colBulletinReleaseDate.FieldName = nameof(PatchComposite.BulletinReleaseDate);
            this.colVendorSeverity.FieldName = nameof(PatchComposite.VendorSeverity);
            this.colPatchTypeDescription.FieldName = nameof(PatchComposite.PatchTypeDescription);
            this.colBulletinTitle.FieldName = nameof(PatchComposite.BulletinTitle);
            // The patch release date column binds to ReleaseDate.
            this.colPatchReleaseDate.FieldName = nameof(PatchComposite.ReleaseDate);
            this.colBulletinRevisionDate.FieldName =
                nameof(PatchComposite.BulletinRevisionDate);
            this.colUninstallable.FieldName = nameof(PatchComposite.Uninstallable);
            this.colFileDownloaded.FieldName = nameof(PatchComposite.Downloaded);
            this.colComment.FieldName = nameof(PatchComposite.Comment);
            this.colGuidanceComment.FieldName = nameof(PatchComposite.GuidanceComment);
            this.colPatchUpdated.FieldName = nameof(PatchComposite.Updated);
            this.colDownloadMethod.FieldName = nameof(PatchComposite.DownloadMethod);
            this.colPatchName.FieldName = nameof(PatchComposite.PatchName);
            this.colHighestCvssScore.FieldName = nameof(PatchComposite.CvssHighest);

            // The size column shows the text label property, and its Tag marks it with
            // STGrid.UseChildCustomColumnSort.
            this.colFileSize.FieldName = nameof(PatchComposite.FileSizeLabel);
            this.colFileSize.Tag = STGrid.UseChildCustomColumnSort;
            // Right-aligns the size text in its column.
            this.colFileSize.RightAlign();
        }

        /// <summary>
        /// Sets format rules for the highest CVSS score column.
        /// </summary>
        private void SetGridFormatRules()
        {
            // Clearing first lets this method run on every theme change without duplicating rules.
            this.gv.FormatRules.Clear();

            // Scores of 7.0 or higher get a red fill. For example, 9.8 is red.
            this.gv.ApplyRedFillRule(
                this.colHighestCvssScore,
                FormatCondition.GreaterOrEqual,
                7.0);

            // Scores from 4.0 to 6.9 get a yellow fill. For example, 5.0 is yellow and 3.1 has no
            // fill.
            this.gv.ApplyYellowFillBetweenRule(
                this.colHighestCvssScore,
                4.0,
                6.9);
        }

        /// <summary>
        /// Shows the context menu dynamically based on the type of patches selected.
        /// If operations are not available (i.e.: patches are service packs)
        /// the menu item(s) will be disabled.
        /// </summary>
        private void SetPatchMenuStateAndShow()
        {
            // Read once, so every state below reflects the same selection.
            var patches = this.GetSelectedPatches();

            // With nothing selected the menu is not shown at all.
            if (patches.IsEmpty())
            {
                return;
            }

            // The Any and All checks walk the selection while the wait cursor is showing.
            using (new WaitCursor())
            {
                // For example, two selected service packs that are downloaded but not publicly
                // downloadable disable Download, Create Download Package and the patch group
                // submenu, and enable Delete.
                var atLeastOneDownloaded = patches.Any(patch => patch.IsDownloaded);
                var atLeastOneSelected = patches.AnyFast();
                var atLeastOneDownloadable =
                    patches.Any(patch => patch.IsAvailableForPublicDownload);
                // All is true only when every selected patch is a service pack. A mix of patch
                // types keeps the patch group submenu enabled.
                var allServicePacks = patches.All(patch => patch.IsServicePack);

                this.miDownload.Enabled = atLeastOneDownloadable;
                this.miDeletePatches.Enabled = atLeastOneDownloaded;
                this.miOpenBulletin.Enabled = atLeastOneSelected;
                this.miOpenEolInfo.Enabled = atLeastOneSelected;
                this.miPatchesExportSelected.Enabled = atLeastOneSelected;
                this.miPatchGroup.Enabled = !allServicePacks;
                this.miCreateDownloadPackage.Enabled = atLeastOneDownloadable;
            }

            // The menu opens at the mouse pointer, even when the context menu key opened it.
            this.cmPatches.ShowPopup(MousePosition);
        }

        /// <summary>
        /// Sets up items in the grid that are dependent on the current license's
        /// qualifications.
        /// </summary>
        private void SetupLicensedColumns()
        {
            // The guidance comment column follows the branding feature flag.
            this.gdPatchSearchResults.ToggleColumn(
                this.colGuidanceComment,
                Branding.Features.ShowGuidanceComment);
            // The IAVA column is shown only when IAVA views are enabled.
            this.gdPatchSearchResults.ToggleColumn(this.colIavaId, PermittedViews.IsIavaEnabled);
        }

        /// <summary>
        /// Launches help using the topic ID for the patch view help.
        /// </summary>
        private static void ShowHelp()
        {
            HelpController.ShowHelp(401);
        }

        /// <summary>
        /// Toggles the display of the display of the overlay message that states
        /// the grid is empty based on the current state of the product list.
        /// </summary>
        [SuppressMessage(
            "Steath Rule",
            "SteathRule0010: Windows forms events are marked with async void",
            Justification = "Windows form events require async void.")]
        private void ToggleItemCountMessage()
        {
            // While the busy indicator runs, the overlay is neither shown nor hidden.
            // ApplySmartFilterChangedAsync calls this again after stopping the indicator.
            if (this.IsBusy)
            {
                return;
            }

            // Row count comes from the grid's UI Automation IGridProvider implementation.
            if (((IGridProvider)this.gdPatchSearchResults).RowCount == 0)
            {
                // Shows the empty-patches message over the grid.
                this.uxNoItems.Show(
                    FormResources.NoItemsPatches,
                    this.gdPatchSearchResults);
            }
            else
            {
                this.uxNoItems.Hide();
            }
        }

        /// <summary>
        /// Toggles display of menu items that are part of the patch context menu.
        /// </summary>
        /// <remarks>
        /// This assumes that menu item are in a mutually exclusive state regarding service packs
        /// and non-service packs are selected.  Thus only one set of states is written.
        /// </remarks>
        private void TogglePatchMenuLicenseStates()
        {
            // Each time the menu opens, visibility is set from the current permissions. This
            // overrides the visible state that ResetLicensableMenuItems set for the delete item.
            this.miPatchGroup.SetVisibility(ClientPermissions.CanModifyConfiguration);
            this.miDownload.SetVisibility(ClientPermissions.CanDeploy);
            this.miDeletePatches.SetVisibility(ClientPermissions.CanModifyConfiguration);
        }

        /// <summary>
        /// Update the view show the product composition of the patches with the
        /// specified <see cref="PatchCompositeKey"/> identifiers.
        /// </summary>
        /// <param name="patches">The patches to update the product view with.</param>
        /// <returns>A task that completes when the operation is completed.</returns>
        private async Task UpdateProductViewAsync(IReadOnlyCollection<PatchComposite> patches)
        {
            // The pane is cleared first, so an empty selection leaves it blank.
            this.txtProducts.Clear();

            // No product lookup is made for an empty selection.
            if (patches.IsEmpty())
            {
                return;
            }

            // Products are built from the view state's model for the given patches and appended as
            // one list.
            this.txtProducts.AddRange(
                await PatchViewStatePresenter.BuildDistinctProductListAsync(
                    this._patchViewState.Model,
                    patches)
                   .ConfigureAwait(true));
            // Shows the list from its first entry, not from wherever the pane was last scrolled.
            this.txtProducts.ScrollToTop();
        }

        /// <summary>
        /// Clean up resources.
        /// </summary>
        /// <param name="disposing">True indicates an explicit dispose, false suggests
        /// there is a finalizer.</param>
        protected override void Dispose(bool disposing)
        {
            // Event unhooking and disposal of owned objects happen only on an explicit dispose.
            if (disposing)
            {
                // Allow messages to be queued but prevent continuations.
                this.SetCanceled();

                // Stops aggregator messages from reaching the control.
                this.StopListening();

                // Removes the static theme subscription made in OnLoadAsync.
                UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged -=
                    this.ActiveLookAndFeelStyleChanged;

                // Detaches the search bar handlers attached in OnLoadAsync.
                this.searchBar.DeleteSmartFilterClick -= this.SearchBarOnDeleteSmartFilterClick;
                this.searchBar.NewSmartFilterClick -= this.SearchBarOnNewSmartFilterClick;
                this.searchBar.HelpClick -= this.SearchBarHelpClick;
                this.searchBar.ReloadAllClick -= this.SearchBarOnReloadAllClick;
                this.searchBar.EditSmartFilterClick -=
                    this.SearchBarOnEditSmartFilterClick;
                this.searchBar.SmartFilterChanged -= this.SearchBarOnSmartFilterChanged;

                // The presenter exists only if LoadSmartFiltersAsync completed. It is set to null
                // after disposal.
                if (this._smartFilterPresenter != null)
                {
                    this._smartFilterPresenter.Dispose();
                    this._smartFilterPresenter = null;
                }

                // Removes PatchesMenuOpened from the context menu's Popup event.
                this.cmPatches.Popup -= this.PatchesMenuOpened;
            }

            // These removals run on both the disposing and the non-disposing path.
            this.gv.SelectionChanged -= this.GvPatchesSelectionChanged;
            this.gv.KeyUp -= this.GvPatchesKeyUp;
            this.gv.MouseUp -= this.GvPatchesMouseUp;

            // Disposes the designer container, which holds the bar manager, bar controller and
            // popup menu created with it.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            // The base class disposes the rest of the control tree.
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Hosts the smart filter list and quick search. It raises the filter, help and reload
        /// events handled above.
        /// </summary>
        private SearchBar searchBar;
        /// <summary>
        /// Overlay shown over the grid when it has no rows.
        /// </summary>
        private NoItemsMessageContainer uxNoItems;
        private STLayoutControl pnlPatches;
        private STLayoutControlGroup Root;
        private STLayoutControlGroup grpProducts;
        private STLayoutControlGroup grpPatches;
        private STPanel pnlBackground;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        /// <summary>
        /// Grid whose rows come from the bound view state's filter set.
        /// </summary>
        private PatchCompositeGrid gdPatchSearchResults;
        /// <summary>
        /// Main view of the grid. It owns the selection, format rules and column events.
        /// </summary>
        private STGridView gv;
        private STGridColumn colBulletinId;
        private STGridColumn colKB;
        private STGridColumn colBulletinReleaseDate;
        private STGridColumn colPatchTypeDescription;
        private DevExpress.XtraLayout.LayoutControlItem lcGrid;
        private STGridColumn colVendorSeverity;
        private STGridColumn colReplacedBy;
        private STGridColumn colIavaId;
        private STGridColumn colPatchReleaseDate;
        private STGridColumn colBulletinTitle;
        private STGridColumn colBulletinRevisionDate;
        private STGridColumn colUninstallable;
        private STGridColumn colFileDownloaded;
        private STGridColumn colComment;
        private STGridColumn colGuidanceComment;
        private STGridColumn colPatchUpdated;
        private STBarManager bm;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        /// <summary>
        /// Context menu opened by right click or the context menu key.
        /// </summary>
        private PopupMenu cmPatches;
        private BarButtonItem miDownload;
        private BarButtonItem miDeletePatches;
        private BarButtonItem miOpenBulletin;
        /// <summary>
        /// Submenu whose entries are rebuilt when it opens, with miNewPatchGroup as its fixed
        /// designer entry.
        /// </summary>
        private BarSubItem miPatchGroup;
        private BarButtonItem miAddComment;
        private BarButtonItem miPatchesExportSelected;
        private BarButtonItem miNewPatchGroup;
        private BarAndDockingController bdc;
        private BarButtonItem miCreateDownloadPackage;
        private STGridColumn colDownloadMethod;
        private STGridColumn colCves;
        private STGridColumn colPatchName;
        private STGridColumn colHighestCvssScore;
        /// <summary>
        /// Pane listing the distinct products of the selected patches.
        /// </summary>
        private ScrollingStatusControl txtProducts;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private BarButtonItem miOpenEolInfo;
        private STGridColumn colFileSize;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [SuppressMessage(
            "ST Code Quality",
            "ST0016:Windows Forms generated code must be explicitly marked",
            Justification = "This is IDE-generated code.")]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new ComponentResourceManager(typeof(PatchSearchView));
            this.bdc = new BarAndDockingController(this.components);
            this.uxNoItems = new NoItemsMessageContainer();
            this.pnlPatches = new STLayoutControl();
            this.txtProducts = new ScrollingStatusControl();
            this.gdPatchSearchResults = new PatchCompositeGrid();
            this.gv = new MELRERO.UI.UserControls.STGridView();
            this.colBulletinReleaseDate = new MELRERO.UI.UserControls.STGridColumn();
            this.colBulletinId = new MELRERO.UI.UserControls.STGridColumn();
            this.colKB = new MELRERO.UI.UserControls.STGridColumn();
            this.colCves = new MELRERO.UI.UserControls.STGridColumn();
            this.colHighestCvssScore = new MELRERO.UI.UserControls.STGridColumn();
            this.colReplacedBy = new MELRERO.UI.UserControls.STGridColumn();
            this.colIavaId = new MELRERO.UI.UserControls.STGridColumn();
            this.colPatchName = new MELRERO.UI.UserControls.STGridColumn();
            this.colVendorSeverity = new MELRERO.UI.UserControls.STGridColumn();
            this.colPatchTypeDescription = new MELRERO.UI.UserControls.STGridColumn();
            this.colBulletinTitle = new MELRERO.UI.UserControls.STGridColumn();
            this.colPatchReleaseDate = new MELRERO.UI.UserControls.STGridColumn();
            this.colBulletinRevisionDate = new MELRERO.UI.UserControls.STGridColumn();
            this.colUninstallable = new MELRERO.UI.UserControls.STGridColumn();
            this.colFileDownloaded = new MELRERO.UI.UserControls.STGridColumn();
            this.colComment = new MELRERO.UI.UserControls.STGridColumn();
            this.colGuidanceComment = new MELRERO.UI.UserControls.STGridColumn();
            this.colPatchUpdated = new MELRERO.UI.UserControls.STGridColumn();
            this.colDownloadMethod = new MELRERO.UI.UserControls.STGridColumn();
            this.colFileSize = new MELRERO.UI.UserControls.STGridColumn();
            this.Root = new STLayoutControlGroup();
            this.grpProducts = new STLayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.grpPatches = new STLayoutControlGroup();
            this.lcGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.searchBar = new SmartFilter.SearchBar();
            this.pnlBackground = new MELRERO.UI.UserControls.STPanel();
            this.bm = new MELRERO.UI.UserControls.STBarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.miDownload = new DevExpress.XtraBars.BarButtonItem();
            this.miDeletePatches = new DevExpress.XtraBars.BarButtonItem();
            this.miOpenBulletin = new DevExpress.XtraBars.BarButtonItem();
            this.miPatchGroup = new DevExpress.XtraBars.BarSubItem();
            this.miNewPatchGroup = new DevExpress.XtraBars.BarButtonItem();
            this.miAddComment = new DevExpress.XtraBars.BarButtonItem();
            this.miPatchesExportSelected = new DevExpress.XtraBars.BarButtonItem();
            this.miCreateDownloadPackage = new DevExpress.XtraBars.BarButtonItem();
            this.miOpenEolInfo = new DevExpress.XtraBars.BarButtonItem();
            this.cmPatches = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bdc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPatches)).BeginInit();
            this.pnlPatches.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdPatchSearchResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpProducts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPatches)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmPatches)).BeginInit();
            this.SuspendLayout();

            // 
            // uxNoItems
            // 
            resources.ApplyResources(this.uxNoItems, "uxNoItems");
            this.uxNoItems.Name = "uxNoItems";

            // 
            // pnlPatches
            // 
            this.pnlPatches.AllowCustomization = false;
            this.pnlPatches.Controls.Add(this.txtProducts);
            this.pnlPatches.Controls.Add(this.gdPatchSearchResults);
            resources.ApplyResources(this.pnlPatches, "pnlPatches");
            this.pnlPatches.Name = "pnlPatches";
            this.pnlPatches.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2506, 681, 696, 636);
            this.pnlPatches.Root = this.Root;

            // 
            // txtProducts
            // 
            this.txtProducts.AutoScrollToBottom = false;
            resources.ApplyResources(this.txtProducts, "txtProducts");
            this.txtProducts.Name = "txtProducts";

            // 
            // gdPatchSearchResults
            // 
            resources.ApplyResources(this.gdPatchSearchResults, "gdPatchSearchResults");
            this.gdPatchSearchResults.MainView = this.gv;
            this.gdPatchSearchResults.Name = "gdPatchSearchResults";
            this.gdPatchSearchResults.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv});

            // 
            // gv
            // 
            this.gv.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gv.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colBulletinReleaseDate,
            this.colBulletinId,
            this.colKB,
            this.colCves,
            this.colHighestCvssScore,
            this.colReplacedBy,
            this.colIavaId,
            this.colPatchName,
            this.colVendorSeverity,
            this.colPatchTypeDescription,
            this.colBulletinTitle,
            this.colPatchReleaseDate,
            this.colBulletinRevisionDate,
            this.colUninstallable,
            this.colFileDownloaded,
            this.colComment,
            this.colGuidanceComment,
            this.colPatchUpdated,
            this.colDownloadMethod,
            this.colFileSize});
            this.gv.GridControl = this.gdPatchSearchResults;
            this.gv.Name = "gv";
            this.gv.OptionsView.ColumnAutoWidth = false;
            this.gv.OptionsView.ShowGroupPanel = false;
            this.gv.OptionsView.ShowIndicator = false;
            this.gv.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colBulletinReleaseDate, DevExpress.Data.ColumnSortOrder.Descending)});
            this.gv.CustomDrawCell += this.GvCustomDrawCell;
            this.gv.CustomDrawGroupRow += this.GvCustomDrawGroupRow;
            this.gv.ColumnFilterChanged += this.GvColumnFilterChanged;
            this.gv.CustomColumnSort += this.GvCustomColumnSort;

            // 
            // colBulletinReleaseDate
            // 
            resources.ApplyResources(this.colBulletinReleaseDate, "colBulletinReleaseDate");
            this.colBulletinReleaseDate.DisplayFormat.FormatString = "d";
            this.colBulletinReleaseDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colBulletinReleaseDate.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colBulletinReleaseDate.Name = "colBulletinReleaseDate";
            this.colBulletinReleaseDate.OptionsColumn.AllowEdit = false;
            this.colBulletinReleaseDate.OptionsColumn.AllowFocus = false;
            this.colBulletinReleaseDate.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colBulletinReleaseDate.OptionsColumn.ReadOnly = true;
            this.colBulletinReleaseDate.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;

            // 
            // colBulletinId
            // 
            resources.ApplyResources(this.colBulletinId, "colBulletinId");
            this.colBulletinId.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colBulletinId.Name = "colBulletinId";
            this.colBulletinId.OptionsColumn.AllowEdit = false;
            this.colBulletinId.OptionsColumn.AllowFocus = false;
            this.colBulletinId.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colBulletinId.OptionsColumn.ReadOnly = true;
            this.colBulletinId.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;

            // 
            // colKB
            // 
            resources.ApplyResources(this.colKB, "colKB");
            this.colKB.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colKB.Name = "colKB";
            this.colKB.OptionsColumn.AllowEdit = false;
            this.colKB.OptionsColumn.AllowFocus = false;
            this.colKB.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colKB.OptionsColumn.ReadOnly = true;
            this.colKB.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;

            // 
            // colCves
            // 
            this.colCves.AppearanceCell.Options.UseTextOptions = true;
            this.colCves.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            resources.ApplyResources(this.colCves, "colCves");
            this.colCves.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colCves.Name = "colCves";
            this.colCves.OptionsColumn.AllowEdit = false;
            this.colCves.OptionsColumn.AllowFocus = false;
            this.colCves.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colCves.OptionsColumn.ReadOnly = true;
            this.colCves.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;

            // 
            // colHighestCvssScore
            // 
            resources.ApplyResources(this.colHighestCvssScore, "colHighestCvssScore");
            this.colHighestCvssScore.DisplayFormat.FormatString = "{0:0.0}";
            this.colHighestCvssScore.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colHighestCvssScore.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colHighestCvssScore.Name = "colHighestCvssScore";
            this.colHighestCvssScore.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;

            // 
            // colReplacedBy
            // 
            resources.ApplyResources(this.colReplacedBy, "colReplacedBy");
            this.colReplacedBy.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colReplacedBy.Name = "colReplacedBy";
            this.colReplacedBy.OptionsColumn.AllowEdit = false;
            this.colReplacedBy.OptionsColumn.AllowFocus = false;
            this.colReplacedBy.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colReplacedBy.OptionsColumn.ReadOnly = true;
            this.colReplacedBy.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;

            // 
            // colIavaId
            // 
            resources.ApplyResources(this.colIavaId, "colIavaId");
            this.colIavaId.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colIavaId.Name = "colIavaId";
            this.colIavaId.OptionsColumn.AllowEdit = false;
            this.colIavaId.OptionsColumn.AllowFocus = false;
            this.colIavaId.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colIavaId.OptionsColumn.ReadOnly = true;
            this.colIavaId.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;

            // 
            // colPatchName
            // 
            resources.ApplyResources(this.colPatchName, "colPatchName");
            this.colPatchName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colPatchName.Name = "colPatchName";
            this.colPatchName.OptionsColumn.AllowEdit = false;
            this.colPatchName.OptionsColumn.AllowFocus = false;
            this.colPatchName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colPatchName.OptionsColumn.ReadOnly = true;
            this.colPatchName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;

            // 
            // colVendorSeverity
            // 
            resources.ApplyResources(this.colVendorSeverity, "colVendorSeverity");
            this.colVendorSeverity.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colVendorSeverity.Name = "colVendorSeverity";
            this.colVendorSeverity.OptionsColumn.AllowEdit = false;
            this.colVendorSeverity.OptionsColumn.AllowFocus = false;
            this.colVendorSeverity.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colVendorSeverity.OptionsColumn.ReadOnly = true;
            this.colVendorSeverity.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;

            // 
            // colPatchTypeDescription
            // 
            resources.ApplyResources(this.colPatchTypeDescription, "colPatchTypeDescription");
            this.colPatchTypeDescription.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colPatchTypeDescription.Name = "colPatchTypeDescription";
            this.colPatchTypeDescription.OptionsColumn.AllowEdit = false;
            this.colPatchTypeDescription.OptionsColumn.AllowFocus = false;
            this.colPatchTypeDescription.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colPatchTypeDescription.OptionsColumn.ReadOnly = true;
            this.colPatchTypeDescription.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;

            // 
            // colBulletinTitle
            // 
            resources.ApplyResources(this.colBulletinTitle, "colBulletinTitle");
            this.colBulletinTitle.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colBulletinTitle.Name = "colBulletinTitle";
            this.colBulletinTitle.OptionsColumn.AllowEdit = false;
            this.colBulletinTitle.OptionsColumn.AllowFocus = false;
            this.colBulletinTitle.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colBulletinTitle.OptionsColumn.ReadOnly = true;
            this.colBulletinTitle.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;

            // 
            // colPatchReleaseDate
            // 
            resources.ApplyResources(this.colPatchReleaseDate, "colPatchReleaseDate");
            this.colPatchReleaseDate.DisplayFormat.FormatString = "d";
            this.colPatchReleaseDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colPatchReleaseDate.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colPatchReleaseDate.Name = "colPatchReleaseDate";
            this.colPatchReleaseDate.OptionsColumn.AllowEdit = false;
            this.colPatchReleaseDate.OptionsColumn.AllowFocus = false;
            this.colPatchReleaseDate.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colPatchReleaseDate.OptionsColumn.ReadOnly = true;
            this.colPatchReleaseDate.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;

            // 
            // colBulletinRevisionDate
            // 
            resources.ApplyResources(this.colBulletinRevisionDate, "colBulletinRevisionDate");
            this.colBulletinRevisionDate.DisplayFormat.FormatString = "d";
            this.colBulletinRevisionDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colBulletinRevisionDate.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colBulletinRevisionDate.Name = "colBulletinRevisionDate";
            this.colBulletinRevisionDate.OptionsColumn.AllowEdit = false;
            this.colBulletinRevisionDate.OptionsColumn.AllowFocus = false;
            this.colBulletinRevisionDate.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colBulletinRevisionDate.OptionsColumn.ReadOnly = true;
            this.colBulletinRevisionDate.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;

            // 
            // colUninstallable
            // 
            resources.ApplyResources(this.colUninstallable, "colUninstallable");
            this.colUninstallable.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colUninstallable.Name = "colUninstallable";
            this.colUninstallable.OptionsColumn.AllowEdit = false;
            this.colUninstallable.OptionsColumn.AllowFocus = false;
            this.colUninstallable.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colUninstallable.OptionsColumn.ReadOnly = true;
            this.colUninstallable.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;

            // 
            // colFileDownloaded
            // 
            resources.ApplyResources(this.colFileDownloaded, "colFileDownloaded");
            this.colFileDownloaded.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colFileDownloaded.Name = "colFileDownloaded";
            this.colFileDownloaded.OptionsColumn.AllowEdit = false;
            this.colFileDownloaded.OptionsColumn.AllowFocus = false;
            this.colFileDownloaded.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colFileDownloaded.OptionsColumn.ReadOnly = true;
            this.colFileDownloaded.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;

            // 
            // colComment
            // 
            resources.ApplyResources(this.colComment, "colComment");
            this.colComment.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colComment.Name = "colComment";
            this.colComment.OptionsColumn.AllowEdit = false;
            this.colComment.OptionsColumn.AllowFocus = false;
            this.colComment.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colComment.OptionsColumn.ReadOnly = true;
            this.colComment.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;

            // 
            // colGuidanceComment
            // 
            resources.ApplyResources(this.colGuidanceComment, "colGuidanceComment");
            this.colGuidanceComment.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colGuidanceComment.Name = "colGuidanceComment";
            this.colGuidanceComment.OptionsColumn.AllowEdit = false;
            this.colGuidanceComment.OptionsColumn.AllowFocus = false;
            this.colGuidanceComment.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colGuidanceComment.OptionsColumn.ReadOnly = true;
            this.colGuidanceComment.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;

            // 
            // colPatchUpdated
            // 
            resources.ApplyResources(this.colPatchUpdated, "colPatchUpdated");
            this.colPatchUpdated.DisplayFormat.FormatString = "d";
            this.colPatchUpdated.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colPatchUpdated.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colPatchUpdated.Name = "colPatchUpdated";
            this.colPatchUpdated.OptionsColumn.AllowEdit = false;
            this.colPatchUpdated.OptionsColumn.AllowFocus = false;
            this.colPatchUpdated.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colPatchUpdated.OptionsColumn.ReadOnly = true;
            this.colPatchUpdated.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;

            // 
            // colDownloadMethod
            // 
            resources.ApplyResources(this.colDownloadMethod, "colDownloadMethod");
            this.colDownloadMethod.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colDownloadMethod.Name = "colDownloadMethod";
            this.colDownloadMethod.OptionsColumn.AllowEdit = false;
            this.colDownloadMethod.OptionsColumn.AllowFocus = false;
            this.colDownloadMethod.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colDownloadMethod.OptionsColumn.ReadOnly = true;
            this.colDownloadMethod.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;

            // 
            // colFileSize
            // 
            resources.ApplyResources(this.colFileSize, "colFileSize");
            this.colFileSize.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colFileSize.Name = "colFileSize";
            this.colFileSize.OptionsColumn.AllowEdit = false;
            this.colFileSize.OptionsColumn.AllowFocus = false;
            this.colFileSize.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colFileSize.OptionsColumn.ReadOnly = true;
            this.colFileSize.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;

            // 
            // Root
            // 
            resources.ApplyResources(this.Root, "Root");
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.grpProducts,
            this.grpPatches,
            this.splitterItem1});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(1300, 531);
            this.Root.TextVisible = false;

            // 
            // grpProducts
            // 
            this.grpProducts.BestFitWeight = 20;
            resources.ApplyResources(this.grpProducts, "grpProducts");
            this.grpProducts.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2});
            this.grpProducts.Location = new System.Drawing.Point(1121, 0);
            this.grpProducts.Name = "grpProducts";
            this.grpProducts.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.grpProducts.Size = new System.Drawing.Size(179, 531);
            this.grpProducts.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);

            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.txtProducts;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(179, 512);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;

            // 
            // grpPatches
            // 
            resources.ApplyResources(this.grpPatches, "grpPatches");
            this.grpPatches.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcGrid});
            this.grpPatches.Location = new System.Drawing.Point(0, 0);
            this.grpPatches.Name = "grpPatches";
            this.grpPatches.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.grpPatches.Size = new System.Drawing.Size(1116, 531);
            this.grpPatches.TextVisible = false;

            // 
            // lcGrid
            // 
            this.lcGrid.Control = this.gdPatchSearchResults;
            this.lcGrid.Location = new System.Drawing.Point(0, 0);
            this.lcGrid.Name = "lcGrid";
            this.lcGrid.Size = new System.Drawing.Size(1110, 525);
            resources.ApplyResources(this.lcGrid, "lcGrid");
            this.lcGrid.TextLocation = DevExpress.Utils.Locations.Left;
            this.lcGrid.TextSize = new System.Drawing.Size(0, 0);
            this.lcGrid.TextVisible = false;

            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.IsCollapsible = DevExpress.Utils.DefaultBoolean.False;
            this.splitterItem1.Location = new System.Drawing.Point(1116, 0);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(5, 531);
            this.splitterItem1.ShowSplitGlyph = DevExpress.Utils.DefaultBoolean.True;

            // 
            // searchBar
            // 
            resources.ApplyResources(this.searchBar, "searchBar");
            this.searchBar.Name = "searchBar";

            // 
            // pnlBackground
            // 
            this.pnlBackground.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBackground.Controls.Add(this.pnlPatches);
            this.pnlBackground.Controls.Add(this.uxNoItems);
            resources.ApplyResources(this.pnlBackground, "pnlBackground");
            this.pnlBackground.Name = "pnlBackground";

            // 
            // bm
            // 
            this.bm.AllowCustomization = false;
            this.bm.AllowMoveBarOnToolbar = false;
            this.bm.AllowQuickCustomization = false;
            this.bm.Controller = this.bdc;
            this.bm.DockControls.Add(this.barDockControlTop);
            this.bm.DockControls.Add(this.barDockControlBottom);
            this.bm.DockControls.Add(this.barDockControlLeft);
            this.bm.DockControls.Add(this.barDockControlRight);
            this.bm.Form = this;
            this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.miDownload,
            this.miDeletePatches,
            this.miOpenBulletin,
            this.miPatchGroup,
            this.miAddComment,
            this.miPatchesExportSelected,
            this.miNewPatchGroup,
            this.miCreateDownloadPackage,
            this.miOpenEolInfo});
            this.bm.MaxItemId = 13;
            this.bm.ShowFullMenus = true;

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
            // miDownload
            // 
            resources.ApplyResources(this.miDownload, "miDownload");
            this.miDownload.Id = 0;
            this.miDownload.Name = "miDownload";
            this.miDownload.ItemClick += this.MiDownloadSelectedClick;

            // 
            // miDeletePatches
            // 
            resources.ApplyResources(this.miDeletePatches, "miDeletePatches");
            this.miDeletePatches.Id = 1;
            this.miDeletePatches.Name = "miDeletePatches";
            this.miDeletePatches.ItemClick += this.MiDeletePatchesClick;

            // 
            // miOpenBulletin
            // 
            resources.ApplyResources(this.miOpenBulletin, "miOpenBulletin");
            this.miOpenBulletin.Id = 2;
            this.miOpenBulletin.Name = "miOpenBulletin";
            this.miOpenBulletin.ItemClick += this.MiOpenBulletinClick;

            // 
            // miPatchGroup
            // 
            resources.ApplyResources(this.miPatchGroup, "miPatchGroup");
            this.miPatchGroup.Id = 4;
            this.miPatchGroup.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miNewPatchGroup)});
            this.miPatchGroup.Name = "miPatchGroup";

            // 
            // miNewPatchGroup
            // 
            resources.ApplyResources(this.miNewPatchGroup, "miNewPatchGroup");
            this.miNewPatchGroup.Id = 9;
            this.miNewPatchGroup.Name = "miNewPatchGroup";

            // 
            // miAddComment
            // 
            resources.ApplyResources(this.miAddComment, "miAddComment");
            this.miAddComment.Id = 5;
            this.miAddComment.Name = "miAddComment";
            this.miAddComment.ItemClick += this.MiAddCommentClick;

            // 
            // miPatchesExportSelected
            // 
            resources.ApplyResources(this.miPatchesExportSelected, "miPatchesExportSelected");
            this.miPatchesExportSelected.Id = 8;
            this.miPatchesExportSelected.Name = "miPatchesExportSelected";
            this.miPatchesExportSelected.ItemClick += this.MiPatchesExportSelectedClick;

            // 
            // miCreateDownloadPackage
            // 
            resources.ApplyResources(this.miCreateDownloadPackage, "miCreateDownloadPackage");
            this.miCreateDownloadPackage.Id = 10;
            this.miCreateDownloadPackage.Name = "miCreateDownloadPackage";
            this.miCreateDownloadPackage.ItemClick += this.MiCreateDownloadPackageItemClick;

            // 
            // miOpenEolInfo
            // 
            resources.ApplyResources(this.miOpenEolInfo, "miOpenEolInfo");
            this.miOpenEolInfo.Id = 12;
            this.miOpenEolInfo.Name = "miOpenEolInfo";
            this.miOpenEolInfo.ItemClick += this.MiOpenEolInBrowserItemClick;

            // 
            // cmPatches
            // 
            this.cmPatches.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miDownload),
            new DevExpress.XtraBars.LinkPersistInfo(this.miDeletePatches),
            new DevExpress.XtraBars.LinkPersistInfo(this.miOpenBulletin),
            new DevExpress.XtraBars.LinkPersistInfo(this.miOpenEolInfo),
            new DevExpress.XtraBars.LinkPersistInfo(this.miPatchGroup),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAddComment, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miCreateDownloadPackage),
            new DevExpress.XtraBars.LinkPersistInfo(this.miPatchesExportSelected)});
            this.cmPatches.Manager = this.bm;
            this.cmPatches.Name = "cmPatches";

            // 
            // $
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBackground);
            this.Controls.Add(this.searchBar);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "PatchSearchView";
            ((System.ComponentModel.ISupportInitialize)(this.bdc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPatches)).EndInit();
            this.pnlPatches.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gdPatchSearchResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpProducts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPatches)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
            this.pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmPatches)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Implemented Interfaces

        #region IListener

        /// <inheritdoc />
        public async void Receive(TogglePatchGroupViewMessage receivedEvent)
        {
            // Throws on a null message before it is compared or stored.
            Argument.NotNull(receivedEvent, nameof(receivedEvent));

            // Skips the pass when Show matches and the KB sets hold the same members in any order.
            // For example, {KB1, KB2} and {KB2, KB1} are equal, so no new query runs.
            if (this._patchGroupViewOptions.Show == receivedEvent.Show &&
                this._patchGroupViewOptions.Kbs.SetEquals(receivedEvent.Kbs))
            {
                Trace.Out().Verbose("No change to filter settings.");
                return;
            }

            // Stores the whole message, so both its Show flag and its KB set take effect in the
            // next pass.
            this._patchGroupViewOptions = receivedEvent;
            // Re-runs the filter. The Canceled checks in ApplySmartFilterChangedAsync stop it if
            // the control has been disposed.
            await this.ApplySmartFilterChangedAsync().ConfigureAwait(true);
        }

        #endregion

        #endregion
    }
}
