/*
 * Runs the event history screen: a top grid of logged events with a day-range box and a search
 * bar, and a bottom pane with the steps of the one selected event. OnLoadAsync must finish first,
 * since it creates the presenter that every later refresh, filter and date change goes through.
 * Date changes and smart filter changes reach the presenter, and UpdateViewAfterFilter then
 * redraws the grid, the warning label and the steps pane. Right-clicking either grid opens a
 * context menu for export or acknowledgement.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using MELRERO.Core;
using MELRERO.Data.Protect.SmartFilters;
using MELRERO.Protect.Forms.SmartFilter;
using MELRERO.Data.Services.Logging;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Logging;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.SummaryViews.Logging
{
    public sealed partial class EventHistoryView : SummaryView
    {
        /// <summary>
        /// Stays null until OnLoadAsync has awaited the smart filter presenter, and is set back to
        /// null by Dispose.
        /// </summary>
        EventHistoryPresenter _presenter;

        public EventHistoryView()
        {
            InitializeComponent();
        }

        internal ISearchBar SearchBar
        {
            get => searchBar;
        }

        protected override Task RefreshInternalAsync()
        {
            // A refresh that arrives before loading has finished, or after disposal, completes at
            // once and does nothing.
            if (_presenter is null)
            {
                return Task.CompletedTask;
            }
            return _presenter.RefreshAsync();
        }

        public override void Receive(RefreshLicenseMessage receivedEvent) { }

        internal override void RefreshSmartFilters(IReadOnlyCollection<SmartFilterGroup> savedFilters, SmartFilterGroup groupToSelect)
        {
            searchBar.BindSmartFilters(savedFilters, groupToSelect);
            _presenter.SetCurrentSmartFilter(searchBar.SelectedGroup);
        }

        protected override void LoadLayout() { pnlEventHistoryView.LoadLayout(LayoutConfigurationStore.EventHistoryView); }

        protected override async Task OnLoadAsync()
        {
            // ConfigureAwait(true) keeps each continuation on the UI thread, which is needed
            // because the code below touches controls.
            var smartFilterPresenter = await SmartFilterPresenter.CreateAsync(GroupType.EventHistory).ConfigureAwait(true);
            _presenter = new EventHistoryPresenter(this, smartFilterPresenter);

            // The handler is removed while the stored day count is written, so that the initial
            // value does not start a second refresh through SearchValueChanged.
            numDays.EditValueChanged -= SearchValueChanged;
            numDays.Value = (double)_presenter.PreviousDays;
            numDays.EditValueChanged += SearchValueChanged;

            searchBar.BindSmartFilters(_presenter.SavedFilters, null);
            searchBar.SetConfiguration(new SearchBarConfig(FormResources.EventHistoryLowercase, uxEventHistory));
            searchBar.DeleteSmartFilterClick += SearchBarOnDeleteSmartFilterClick;
            searchBar.NewSmartFilterClick += SearchBarOnNewSmartFilterClick;
            searchBar.HelpClick += SearchBarHelpClick;
            searchBar.ReloadAllClick += SearchBarOnReloadAllClick;
            searchBar.EditSmartFilterClick += SearchBarOnEditSmartFilterClick;
            searchBar.SmartFilterChanged += SearchBarOnSmartFilterChanged;

            // The grid is bound to the presenter's items before the first refresh, so the loaded
            // data has a place to appear.
            uxEventHistory.ColumnFilterChanged += UxEventHistoryColumnFilterChanged;
            uxEventHistory.Bind(_presenter.ViewItems);

            await RefreshInternalAsync().ConfigureAwait(true);
        }

        protected override void SaveLayout() { pnlEventHistoryView.SaveLayout(); }

        protected override void SetResources()
        {
            GetHelpProvider().ConfigureSource();
            GetHelpProvider().Bind(this, HelpTopicIds.Activities_Events);
            pnlNoneSelected.Text = FormResources.PleaseSelectSingleEvent;
            miOpsExportAll.Caption = string.Format(CultureInfo.CurrentCulture, HotKeys.ExportSelectedXtoCsv_1, FormResources.EventHistoryLowercase);
            miOpsExportAll.SetImage(SvgImages.Export);
            miTopExport.SetImage(SvgImages.Export);
            miStepsExport.SetImage(SvgImages.Export);
        }

        /// <summary>
        /// Rounds the time since startTime to whole days, with halves rounded up: a start 2.5 days
        /// ago gives 3, and one 2.4 days ago gives 2.
        /// </summary>
        internal void SetStartDate(DateTime startTime)
        {
            double days = Math.Round(DateTime.Now.Subtract(startTime).TotalDays, MidpointRounding.AwayFromZero);
            // The handler is detached so that writing the value does not trigger a refresh; only
            // the presenter's day count is updated.
            numDays.EditValueChanged -= SearchValueChanged;
            numDays.Value = days;
            _presenter.PreviousDays = (int)days;
            numDays.EditValueChanged += SearchValueChanged;
        }

        internal void ShowOnlyHypervisorDeployments() { searchBar.SetQuickSearch(FormResources.TaskHypervisorPatchDeploy); }

        internal Task ShowOnlyHypervisorDeploymentsAsync() { return _presenter.ShowOnlyHypervisorDeploymentsAsync(); }

        internal void UpdateViewAfterFilter()
        {
            try
            {
                // Selection events are held off while the grid rebinds, so that rebinding does not
                // rebuild the steps pane; the single UpdateStepsView call below does that once.
                uxEventHistory.SelectionChanged -= UxEventHistoriesSelectionChanged;
                uxEventHistory.RefreshDataSource();

                switch (_presenter.IsResultCapped)
                {
                    // Each status has its own message: Exception shows the cap warning with
                    // MaxCount formatted as N0 (10000 becomes "10,000" in an en-US culture), Error
                    // shows the communication warning, and any other value hides the label and
                    // clears its text.
                    case CommunicationErrorStatus.Exception:
                        lcWarning.SetVisibility(true);
                        lblLogWarning.Text = string.Format(CultureInfo.CurrentCulture, FormResources.EventHistoryViewCapWarning_1, EventHistoryController.MaxCount.ToString("N0", CultureInfo.CurrentCulture));
                        break;
                    case CommunicationErrorStatus.Error:
                        lcWarning.SetVisibility(true);
                        lblLogWarning.Text = FormResources.EventHistoryViewCommunicationWarning;
                        break;
                    default:
                        lcWarning.SetVisibility(false);
                        lblLogWarning.Text = string.Empty;
                        break;
                }
                UpdateStepsView(false);
            }
            finally
            {
                // The finally block stops the spinner and reattaches the selection handler even if
                // the refresh or the status handling throws.
                StopLoadingIndicator();
                uxEventHistory.SelectionChanged += UxEventHistoriesSelectionChanged;
            }
        }

        void EventHistoryViewSizeChanged(object sender, EventArgs e) { ToggleItemCountMessage(); }

        Task FindOperationsByDateAsync()
        {
            // The double value is cast to int, which drops any fraction. The steps pane is cleared
            // because the current selection will not survive the reload.
            _presenter.PreviousDays = (int)numDays.Value;
            UpdateStepsView(true);
            return _presenter.RefreshAsync();
        }

        void HideInstruction() { Send(new Action(pnlNoneSelected.SendToBack)); }

        void LaunchSmartFilterBuilder(SmartFilterGroup group, FilterBuilderMode mode) { _presenter.EditSmartFilter(group, searchBar, mode, uxEventHistory.SelectColumns()); }

        /// <summary>
        /// Does nothing when no rows are selected or when the user cancels the dialog. Otherwise it
        /// acknowledges the OperationLog of every selected row and then reloads the view.
        /// </summary>
        async void MiEventsAcknowledgeItemClick(object sender, ItemClickEventArgs e)
        {
            IReadOnlyCollection<EventHistoryLogItem> selectedItems = uxEventHistory.GetSelectedOperations();
            if (selectedItems.Count == 0)
            {
                return;
            }

            var acknowledgeButton = new TaskDialogButton(ButtonId.Acknowledge, FormResources.Acknowledge);
            if (STMessageBox.ShowActionCancelQuestion(this, FormResources.AcknowledgeEvents, FormResources.Acknowledge, acknowledgeButton) == DialogResult.Cancel) { return; }

            await EventHistoryController.AcknowledgeItemsAsync(selectedItems.Select(s => s.OperationLog).ToArray(), CancellationToken.None).ConfigureAwait(true);
            await RefreshAsync().ConfigureAwait(true);
        }

        void MiUxOperationsExportClick(object sender, ItemClickEventArgs e) { GridExportPresenter.ExportOperations(FindForm(), uxEventHistory.Grid, GridExportType.Operation); }

        void MiUxStepsExportClick(object sender, ItemClickEventArgs e) { GridExportPresenter.ExportOperations(FindForm(), uxSteps.Grid, GridExportType.Step); }

        void SearchBarHelpClick(object sender, EventArgs e) { EventHistoryPresenter.ShowHelp(); }

        /// <summary>
        /// async void is used because this is an event handler; an exception from the awaited call
        /// goes to the UI context rather than to a caller.
        /// </summary>
        async void SearchBarOnDeleteSmartFilterClick(object sender, EventArgs e) { await _presenter.DeleteSmartFilterPromptAsync(this, searchBar, CancellationToken.None).ConfigureAwait(true); }

        void SearchBarOnEditSmartFilterClick(object sender, GenericEventArgs<SmartFilterGroup> e) { LaunchSmartFilterBuilder(e.Item, FilterBuilderMode.Edit); }

        void SearchBarOnNewSmartFilterClick(object sender, EventArgs e) { LaunchSmartFilterBuilder(EventHistoryPresenter.CreateNewSearchGroup(), FilterBuilderMode.New); }

        async void SearchBarOnReloadAllClick(object sender, EventArgs e)
        {
            UpdateStepsView(true);
            await RefreshAsync().ConfigureAwait(true);
        }

        async void SearchBarOnSmartFilterChanged(object sender, GenericEventArgs<SmartFilterGroup> e)
        {
            _presenter.SetCurrentSmartFilter(e.Item);
            // A group with a null or empty name is still recorded as the current filter, but it is
            // not applied and the grid is not redrawn.
            if (string.IsNullOrEmpty(_presenter.CurrentSmartFilter.Name)) { return; }
            await _presenter.ApplySmartFilterChangedAsync().ConfigureAwait(true);
            UpdateViewAfterFilter();
        }

        async void SearchValueChanged(object sender, EventArgs e) { await FindOperationsByDateAsync().ConfigureAwait(true); }

        /// <summary>
        /// Only the Return key acts. A typed value outside the editor's bounds is clamped to the
        /// nearest bound; the designer sets MinValue 1 and MaxValue 365 on the editor's properties.
        /// </summary>
        void SearchValueKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
            {
                return;
            }

            if (numDays.Value > numDays.Maximum)
            {
                numDays.Value = numDays.Maximum;
            }
            else if (numDays.Value < numDays.Minimum)
            {
                numDays.Value = numDays.Minimum;
            }
        }

        /// <summary>
        /// Returns without opening a menu when the steps grid has no selection.
        /// </summary>
        void SetOperationsDetailsMenuStateAndShow()
        {
            IReadOnlyCollection<EventHistoryLogStepItem> selectedItems = uxSteps.GetSelectedOperations();
            if (selectedItems.Count == 0) { return; }

            bool rowIsSelected = selectedItems.Count > 0;
            miStepsExport.SetVisibility(rowIsSelected);

            cmOperationSteps.ShowPopup(MousePosition);
        }

        void SetOperationsMenuStateAndShow()
        {
            IReadOnlyCollection<EventHistoryLogItem> selectedItems = uxEventHistory.GetSelectedOperations();
            if (selectedItems.Count == 0) { return; }

            bool rowIsSelected = selectedItems.Count > 0;

            // Acknowledge is enabled when at least one selected row is unacknowledged. For
            // example, three selected rows that are all acknowledged leave it disabled.
            miEventsAcknowledge.Enabled = selectedItems.Any(i => !i.AcknowledgedValue);

            miTopExport.SetVisibility(rowIsSelected);
            cmOperationsTop.ShowPopup(MousePosition);
        }

        /// <summary>
        /// ShowInstruction and ShowNoStepsMessage share one panel in the bottom pane and differ
        /// only in its text; bringing it to the front covers the steps grid.
        /// </summary>
        void ShowInstruction()
        {
            pnlNoneSelected.Text = FormResources.PleaseSelectSingleEvent;
            pnlNoneSelected.BringToFront();
        }

        void ShowNoStepsMessage()
        {
            pnlNoneSelected.Text = FormResources.NoStepsForEvent;
            pnlNoneSelected.BringToFront();
        }

        void ToggleItemCountMessage()
        {
            // When no rows are visible, for example after a column filter hides them all, a
            // message is drawn over the grid.
            if (uxEventHistory.VisibleItemCount == 0)
                uxNoItems.Show(FormResources.NoItemsToShow, uxEventHistory);
            else
                uxNoItems.Hide();
        }

        /// <summary>
        /// forceClear, a null selection, or a selection that is not exactly one row (none, or two)
        /// shows the instruction. A single row loads its steps into uxSteps, then shows either the
        /// no-steps message or the steps grid.
        /// </summary>
        void UpdateStepsView(bool forceClear)
        {
            IReadOnlyCollection<EventHistoryLogItem> selectedItems = uxEventHistory.GetSelectedOperations();
            if (forceClear || selectedItems is null || selectedItems.Count != 1)
            {
                ShowInstruction();
                return;
            }

            EventHistoryLogItem operationItem = selectedItems.First();
            uxSteps.SetSteps(operationItem);

            if (operationItem.Steps.IsEmpty())
            {
                ShowNoStepsMessage();
                return;
            }
            // Passes the panel's SendToBack through Send, which uncovers the steps grid behind it.
            HideInstruction();
        }

        void UxEventHistoriesSelectionChanged(object sender, EventArgs e) { UpdateStepsView(false); }

        void UxEventHistoryColumnFilterChanged(object sender, EventArgs e) { ToggleItemCountMessage(); }

        void UxOperationsMouseUp(object sender, MouseEventArgs e) { if (e.Button == MouseButtons.Right) SetOperationsMenuStateAndShow(); }

        void UxStepsMouseUp(object sender, MouseEventArgs e) { if (e.Button == MouseButtons.Right) SetOperationsDetailsMenuStateAndShow(); }

        /// <summary>
        /// The spinner covers the area that uxEventHistory reports. StopLoadingIndicator ends it
        /// and re-checks the empty-grid message.
        /// </summary>
        internal void StartLoadingIndicator() { loading.Start(uxEventHistory.DetermineWhiteoutArea()); }

        void StopLoadingIndicator()
        {
            loading.Stop();
            ToggleItemCountMessage();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The presenter is disposed and cleared, and so is the designer's component
                // container, which holds the bar manager and the popup menus.
                if (_presenter != null)
                {
                    _presenter.Dispose();
                    _presenter = null;
                }

                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }

            base.Dispose(disposing);
        }
    }
}
