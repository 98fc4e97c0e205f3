/*
 * Shows PowerShell result items in a grid, with a "since" date picker, a smart-filter search bar,
 * a context menu of output, error, folder, delete and export actions, a loading spinner and a
 * no-items message. OnLoadAsync creates the presenter and only then binds the search bar, grid and
 * date, so until it finishes the handlers that check _presenter for null do nothing. Most user
 * actions pass the grid's current selection to the presenter. The menu items are enabled per
 * selection just before the popup opens, and a double-click starts one of them through
 * PerformClick.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using MELRERO.Core;
using MELRERO.Data.Protect.Console;
using MELRERO.Data.Protect.SmartFilters;
using MELRERO.Protect.Forms.SmartFilter;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.CalmeRios;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.SummaryViews
{
    public sealed partial class ScriptResultsView : SummaryView
    {
        // Fields
        private ScriptResultsPresenter _presenter;

        public ScriptResultsView()
        {
            InitializeComponent();

            // The date picker handlers are attached here, but both do nothing while _presenter is
            // still null, before OnLoadAsync has run.
            dtpResultsSince.EditValueChanged += DtpResultsSinceEditValueChanged;
            dtpResultsSince.KeyUp += DtpResultsSinceKeyUp;
        }

        internal ISearchBar SearchBar => searchBar;

        // Methods
        public override void Receive(RefreshLicenseMessage receivedEvent)
        {
        }

        internal override void RefreshSmartFilters(IReadOnlyCollection<SmartFilterGroup> savedFilters, SmartFilterGroup groupToSelect)
        {
            searchBar.BindSmartFilters(savedFilters, groupToSelect);
        }

        /// <summary>
        /// Order matters: the presenter must exist before the search bar is bound, the search bar
        /// is configured before its events are hooked, and the cutoff date is set last.
        /// </summary>
        protected override async Task OnLoadAsync()
        {
            // ConfigureAwait(true) resumes on the UI thread, which the control calls that follow
            // need.
            SmartFilterPresenter smartFilterPresenter = await SmartFilterPresenter.CreateAsync(GroupType.CalmeRioResult).ConfigureAwait(true);

            _presenter = new ScriptResultsPresenter(this, smartFilterPresenter);

            // Null selects no saved group at first.
            searchBar.BindSmartFilters(_presenter.SavedFilters, null);

            SearchBarConfig config = new(FormResources.CalmeRioResultsLower, uxResults);

            searchBar.SetConfiguration(config);

            searchBar.DeleteSmartFilterClick += SearchBarOnDeleteSmartFilterClick;
            searchBar.NewSmartFilterClick += SearchBarOnNewSmartFilterClick;
            searchBar.HelpClick += SearchBarHelpClick;
            searchBar.ReloadAllClick += SearchBarOnReloadAllClick;
            searchBar.EditSmartFilterClick += SearchBarOnEditSmartFilterClick;
            searchBar.SmartFilterChanged += SearchBarOnSmartFilterChanged;

            uxResults.Bind(_presenter.ViewItems);

            // _presenter is already set here, so if this assignment raises EditValueChanged, the
            // cutoff update goes through the presenter.
            dtpResultsSince.Value = _presenter.ResultCutoff;
        }

        /// <summary>
        /// Binds the help topic, builds the export caption from the lowercase results label, and
        /// assigns the menu icons.
        /// </summary>
        protected override void SetResources()
        {
            GetHelpProvider().Bind(this, HelpTopicIds.ITAAssessmentScriptResults);

            miExportSelected.Caption = string.Format(CultureInfo.CurrentCulture, HotKeys.ExportSelectedXtoCsv_1, FormResources.CalmeRioResultsLower);
            miDeleteRunResults.SetImage(SvgImages.Delete);
            miExportSelected.SetImage(SvgImages.Export);
        }

        /// <summary>
        /// Before load there is no presenter, so a refresh request returns a finished task and does
        /// nothing.
        /// </summary>
        protected override Task RefreshInternalAsync()
        {
            return _presenter?.RefreshAsync() ?? Task.CompletedTask;
        }

        /// <summary>
        /// The grid is refreshed first so that ToggleItemCountMessage reads the new visible count,
        /// and only then is the spinner stopped.
        /// </summary>
        internal void UpdateViewAfterFilter()
        {
            uxResults.RefreshDataSource();
            ToggleItemCountMessage();
            StopLoadingIndicator();
        }

        /// <summary>
        /// When _presenter is null, the expression falls back to a completed task, so early edits
        /// are ignored.
        /// </summary>
        private async void DtpResultsSinceEditValueChanged(object sender, EventArgs e)
        {
            await (_presenter?.UpdateViewByCutoffAsync(dtpResultsSince.Value) ?? Task.CompletedTask).ConfigureAwait(true);
        }

        /// <summary>
        /// Return commits a typed date through the same cutoff update as a picked value.
        /// </summary>
        private async void DtpResultsSinceKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && _presenter is not null)
            {
                await _presenter.UpdateViewByCutoffAsync(dtpResultsSince.Value).ConfigureAwait(true);
            }
        }

        private IReadOnlyCollection<PowerShellResultItem> GetSelectedResults()
        {
            return uxResults.GetSelectedResults();
        }

        /// <summary>
        /// The builder gets the grid's column set so that filters can target its columns.
        /// </summary>
        private void LaunchSmartFilterBuilder(SmartFilterGroup group, FilterBuilderMode mode)
        {
            _presenter.EditSmartFilter(group, searchBar, mode, uxResults.SelectColumns());
        }

        /// <summary>
        /// The menu handlers below call _presenter directly and use the selection as it is when the
        /// item is clicked.
        /// </summary>
        private async void MiDeleteRunResultsClick(object sender, ItemClickEventArgs e)
        {
            await _presenter.DeleteRunResultsAsync(GetSelectedResults()).ConfigureAwait(true);
        }

        private void MiExportSelectedClick(object sender, ItemClickEventArgs e)
        {
            // Export gets the whole grid control rather than the selected items.
            _presenter.ExportSelectedScriptResults(uxResults);
        }

        private void MiOpenMachineOutputFolderClick(object sender, ItemClickEventArgs e)
        {
            _presenter.OpenMachineOutputFolder(GetSelectedResults());
        }

        private void MiOpenRunOutputFolderClick(object sender, ItemClickEventArgs e)
        {
            _presenter.OpenRunOutputFolder(GetSelectedResults());
        }

        private void MiViewMachineErrorsClick(object sender, ItemClickEventArgs e)
        {
            _presenter.ViewMachineErrors(GetSelectedResults());
        }

        private void MiViewMachineOutputClick(object sender, ItemClickEventArgs e)
        {
            _presenter.ViewMachineOutput(GetSelectedResults());
        }

        private void MiViewRunErrorsClick(object sender, ItemClickEventArgs e)
        {
            _presenter.ViewRunErrors(GetSelectedResults());
        }

        private void MiViewRunOutputClick(object sender, ItemClickEventArgs e)
        {
            _presenter.ViewRunOutput(GetSelectedResults());
        }

        private void ScriptResultsViewSizeChanged(object sender, EventArgs e)
        {
            ToggleItemCountMessage();
        }

        private void SearchBarHelpClick(object sender, EventArgs e)
        {
            ScriptResultsPresenter.ShowHelp();
        }

        private async void SearchBarOnDeleteSmartFilterClick(object sender, EventArgs e)
        {
            // CancellationToken.None means the delete prompt and what follows it cannot be
            // cancelled from here.
            await _presenter.DeleteSmartFilterPromptAsync(this, searchBar, CancellationToken.None).ConfigureAwait(true);
        }

        private void SearchBarOnEditSmartFilterClick(object sender, GenericEventArgs<SmartFilterGroup> e)
        {
            LaunchSmartFilterBuilder(e.Item, FilterBuilderMode.Edit);
        }

        private void SearchBarOnNewSmartFilterClick(object sender, EventArgs e)
        {
            // A fresh group from the presenter's factory is opened in New mode, while an edit
            // reuses the group carried by the event.
            LaunchSmartFilterBuilder(ScriptResultsPresenter.CreateNewSearchGroup(), FilterBuilderMode.New);
        }

        private async void SearchBarOnReloadAllClick(object sender, EventArgs e)
        {
            await RefreshInternalAsync().ConfigureAwait(true);
        }

        /// <summary>
        /// The filter is stored first. If the stored filter has a null or empty name, the method
        /// returns without applying it or refreshing the grid.
        /// </summary>
        private async void SearchBarOnSmartFilterChanged(object sender, GenericEventArgs<SmartFilterGroup> e)
        {
            _presenter.SetCurrentSmartFilter(e.Item);

            if (string.IsNullOrEmpty(_presenter.CurrentSmartFilter.Name))
            {
                return;
            }

            await _presenter.ApplySmartFilterChangedAsync().ConfigureAwait(true);

            UpdateViewAfterFilter();
        }

        /// <summary>
        /// Example: one run row with no machine flag, an existing output file and no error file
        /// enables View Run Output only if that file exists, disables View Run Errors, and disables
        /// all three machine items. With two rows, isSingleSelection is false and all seven items
        /// are disabled. The export item's state is never changed here.
        /// </summary>
        private async Task SetResultMenuStateAndShowAsync()
        {
            IReadOnlyCollection<PowerShellResultItem> selected = GetSelectedResults();

            // With nothing selected, no menu opens at all.
            if (selected is null || selected.Count is 0)
            {
                return;
            }

            PowerShellResultItem result = selected.First();
            bool isSingleSelection = selected.Count is 1;
            bool isMachineOutput = isSingleSelection && result.IsMachine;

            miViewRunOutput.Enabled = isSingleSelection && File.Exists(result.RunOutputFile);
            miViewRunErrors.Enabled = isSingleSelection && File.Exists(result.RunErrorFile);
            miOpenRunOutputFolder.Enabled = isSingleSelection && Directory.Exists(result.RunResultFolder);
            miViewMachineOutput.Enabled = isMachineOutput && File.Exists(result.MachineOutputFile);
            miViewMachineErrors.Enabled = isMachineOutput && File.Exists(result.MachineErrorFile);
            miOpenMachineOutputFolder.Enabled = isMachineOutput && Directory.Exists(result.MachineResultFolder);
            // Because of short-circuiting, the console identity is queried only for a single
            // selection. Delete is enabled only when the row's ConsoleId equals that identity's
            // Id, and the popup waits for this query.
            miDeleteRunResults.Enabled = isSingleSelection && result.ConsoleId == (await ConsoleController.SelectConsoleIdentityAsync(CancellationToken.None).ConfigureAwait(true)).Id;

            // The popup opens at the cursor position even when the keyboard opened it.
            cmResults.ShowPopup(MousePosition);
        }

        /// <summary>
        /// Called after filtering, column-filter changes and resizes, so the overlay is placed
        /// again over the grid each time.
        /// </summary>
        private void ToggleItemCountMessage()
        {
            if (uxResults.VisibleItemCount is 0)
            {
                uxNoItems.Show(FormResources.NoItemsToShow, uxResults);
            }
            else
            {
                uxNoItems.Hide();
            }
        }

        private void UxResultsColumnFilterChanged(object sender, EventArgs e)
        {
            ToggleItemCountMessage();
        }

        private async void UxResultsKeyUp(object sender, KeyEventArgs e)
        {
            // The Apps (context menu) key opens the same menu as a right-click.
            if (e.KeyData is Keys.Apps)
            {
                await SetResultMenuStateAndShowAsync().ConfigureAwait(true);
            }
        }

        private void UxResultsMouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Clicks that the grid reports as not double-clickable are ignored.
            if (!uxResults.IsDoubleClickable(e))
            {
                return;
            }

            IReadOnlyCollection<PowerShellResultItem> selected = GetSelectedResults();

            // Zero or several selected rows do nothing.
            if (selected.Count != 1)
            {
                return;
            }

            PowerShellResultItem result = selected.First();

            // IsRun is tested before IsMachine. In each case the output file is preferred, then
            // the error file, and otherwise the folder item is clicked without checking that the
            // folder exists. PerformClick raises the item's ItemClick, so the same presenter
            // method runs as for a menu click.
            if (result.IsRun)
            {
                if (File.Exists(result.RunOutputFile))
                {
                    miViewRunOutput.PerformClick();
                }
                else if (File.Exists(result.RunErrorFile))
                {
                    miViewRunErrors.PerformClick();
                }
                else
                {
                    miOpenRunOutputFolder.PerformClick();
                }
            }
            else if (result.IsMachine)
            {
                if (File.Exists(result.MachineOutputFile))
                {
                    miViewMachineOutput.PerformClick();
                }
                else if (File.Exists(result.MachineErrorFile))
                {
                    miViewMachineErrors.PerformClick();
                }
                else
                {
                    miOpenMachineOutputFolder.PerformClick();
                }
            }
        }

        private async void UxResultsMouseUp(object sender, MouseEventArgs e)
        {
            // Only the right button opens the context menu.
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            await SetResultMenuStateAndShowAsync().ConfigureAwait(true);
        }

        internal void StartLoadingIndicator()
        {
            // The spinner covers the area that the grid computes for it.
            loadingEvents.Start(uxResults.DetermineWhiteoutArea());
        }

        internal void StopLoadingIndicator()
        {
            loadingEvents.Stop();
        }
    }
}
