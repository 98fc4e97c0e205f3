/*
 * Hosts a query editor above an events grid and runs the editor's query on request. A run records
 * the selected view's unique id, clears the grid, applies any column or layout change the editor
 * has flagged, shows a cancellable wait form, then loads either full events or executable
 * summaries and binds them. That recorded id drives whether the grid and its export, columns and
 * filter buttons are enabled as the editor's selection changes. Help opens from the help button,
 * from HelpRequested, or from a ShowHelpMessage received through the state event aggregator, which
 * is subscribed when the form is shown and unsubscribed through StopListening.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.AC.EventViewer.EventGridColumns;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.ApplicationControl;
using MELRERO.Protect.Forms;
using MELRERO.UI.Controllers;
using MELRERO.UI.UserControls;

namespace MELRERO.AC.EventViewer
{
    internal sealed partial class MainView : STForm, IListener<ShowHelpMessage>
    {
        /// <summary>
        /// Help topic index used both when registering the help provider and when the help button
        /// or HelpRequested fires.
        /// </summary>
        internal const int HelpFileIdACEventViewer = 631;

        /// <summary>
        /// Unique id string of the view selected when a query last ran; it stays null until the
        /// first run, so no selection matches it before then.
        /// </summary>
        private string _lastRunViewIdString;

        public MainView()
        {
            InitializeComponent();

            // Event wiring and the initial disabled state of the grid controls are skipped in
            // design mode; at run time the grid and its buttons stay disabled until a query has
            // run.
            if (!this.IsActuallyDesignMode())
            {
                btnHelp.Click += BtnHelpClick;
                HelpRequested += BtnHelpClick;
                eventQueryEditor.RunQueryChosen += EventQueryEditorRunQueryChosenAsync;
                eventQueryEditor.SelectedViewChanged += EventQueryEditorSelectedViewChanged;
                eventQueryEditor.SelectedViewIdentifierChanged += EventQueryEditorSelectedViewIdentifierChanged;
                eventsGridView.GridLoaded += EventsGridViewGridLoaded;
                btnExportData.Click += BtnExportDataClick;
                btnChooseColumns.Click += BtnChooseColumns_Click;
                btnShowFilterEditor.Click += BtnShowFilterEditorClick;

                GridControlsEnable(false);
            }
        }

        protected override async Task OnLoadAsync()
        {
            // ConfigureAwait(true) resumes on the UI thread, which the next call needs because it
            // hands the grid control to the editor, and it does so only after the editor has
            // finished loading.
            await eventQueryEditor.LoadAsync().ConfigureAwait(true);

            eventQueryEditor.SetEventGridLayoutController(eventsGridView);
        }

        protected override Task OnShownAsync()
        {
            StateEventAggregator.Subscribe<ShowHelpMessage>(this);

            // Passing true stops the busy indicator.
            ToggleUIWhileLoading(true);

            return Task.CompletedTask;
        }

        protected override void SetResources()
        {
            SetIcon(SvgImages.ApplicationControlEventsViewer);

            btnHelp.SetImage(SvgImages.Help);

            HelpProviderExtensions.Register(GetHelpProvider(), this, HelpFileIdACEventViewer);
        }

        /// <summary>
        /// True makes the form usable by stopping the busy indicator; false starts it over the
        /// layout panel.
        /// </summary>
        protected override void ToggleUIWhileLoading(bool enabled)
        {
            if (enabled)
            {
                StopBusyIndicator();
            }
            else
            {
                StartBusyIndicator(pnlMainView);
            }
        }

        /// <summary>
        /// Removes the subscription made in OnShownAsync.
        /// </summary>
        public void StopListening()
        {
            StateEventAggregator.Unsubscribe<ShowHelpMessage>(this);
        }

        public void Receive(ShowHelpMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));

            HelpProviderPresenter.ShowHelp(receivedEvent.Index);
        }

        /// <summary>
        /// Consumes a layout change the editor has flagged: explicit layout data is loaded and then
        /// cleared so it is applied only once, otherwise the grid restores its persisted layout.
        /// Clearing the flag at the end makes later runs skip this until the editor flags again.
        /// </summary>
        private void ApplyPendingGridLayout()
        {
            if (!eventQueryEditor.GridLayoutChangePending)
            {
                return;
            }

            if (eventQueryEditor.GridLayoutData != null)
            {
                eventsGridView.EventGridLayoutLoad(eventQueryEditor.GridLayoutData);
                eventQueryEditor.GridLayoutData = null;
            }
            else
            {
                eventsGridView.RestorePersistedLayout();
            }

            eventQueryEditor.GridLayoutChangePending = false;
        }

        private void BtnChooseColumns_Click(object sender, EventArgs e)
        {
            eventsGridView.ShowCustomization();
        }

        private void BtnExportDataClick(object sender, EventArgs e)
        {
            eventsGridView.ExportData();
        }

        private void BtnHelpClick(object sender, EventArgs e)
        {
            HelpProviderPresenter.ShowHelp(HelpFileIdACEventViewer);
        }

        private void BtnShowFilterEditorClick(object sender, EventArgs e)
        {
            eventsGridView.ShowFilterEditor();
        }

        /// <summary>
        /// Rebuilds the grid columns from the editor's category and SummaryOnly only when the
        /// editor has flagged a change, then persists that layout so a later RestorePersistedLayout
        /// returns to these columns.
        /// </summary>
        private void ConfigureColumns()
        {
            if (!eventQueryEditor.GridColumnsChangePending)
            {
                return;
            }

            var columnDefinitionSet = EventGridColumnsByCategory.GetColumnDefinitionSet(eventQueryEditor.Category, eventQueryEditor.SummaryOnly);

            eventsGridView.ConfigureColumns(columnDefinitionSet);

            eventsGridView.PersistCurrentLayout();

            eventQueryEditor.GridColumnsChangePending = false;
        }

        private async void EventQueryEditorRunQueryChosenAsync(object sender, EventArgs e)
        {
            // ReSharper disable once JoinDeclarationAndInitializer
            CancellationTokenSource cts = null;

            // Recorded before the try, so this view counts as last run even if the query is
            // cancelled.
            _lastRunViewIdString = eventQueryEditor.SelectedViewUniqueIdString;

            try
            {
                // Clearing the binding first means rows from the previous query are not shown
                // under columns rebuilt for the new one.
                eventsGridView.BindData(null);

                // Columns are configured before any pending layout is applied, so the layout lands
                // on the new column set.
                ConfigureColumns();
                ApplyPendingGridLayout();

                var summaryOnly = eventQueryEditor.SummaryOnly;

                // The form stays disabled until the finally block, so no second run can start
                // while this one is in flight.
                Enabled = false;

                DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(
                    this,
                    typeof(QueryEventsWaitForm),
                    false,
                    false);

                cts = new CancellationTokenSource();

                // The wait form gets the token source so its cancel button can cancel both the
                // query and the delay below.
                DevExpress.XtraSplashScreen.SplashScreenManager.Default.SendCommand(
                    QueryEventsWaitForm.WaitFormCommand.SendCancelToken,
                    cts);

                if (summaryOnly)
                {
                    var events = FindSummaryEventsForQueryAsync(cts.Token);

                    // Waiting on a 500 ms delay together with the query keeps the wait form up for
                    // at least half a second; a cancelled token makes the await throw
                    // OperationCanceledException, which the catch below absorbs.
                    await Task.WhenAll(
                            Task.Delay(500, cts.Token),
                            events)
                        .ConfigureAwait(true);

                    DevExpress.XtraSplashScreen.SplashScreenManager.Default.SendCommand(
                        QueryEventsWaitForm.WaitFormCommand.DisableCancelButton,
                        null);

                    // Result does not block here because WhenAll has already completed the task.
                    eventsGridView.BindData(events.Result.ToACEventViewModel());
                }
                else
                {
                    var events = FindEventsForQueryAsync(cts.Token);

                    await Task.WhenAll(
                            Task.Delay(500, cts.Token),
                            events)
                        .ConfigureAwait(true);

                    DevExpress.XtraSplashScreen.SplashScreenManager.Default.SendCommand(
                        QueryEventsWaitForm.WaitFormCommand.DisableCancelButton,
                        null);

                    eventsGridView.BindData(events.Result.ToACEventViewModel());
                }
            }
            catch (OperationCanceledException)
            {
                // ignore
            }
            finally
            {
                // Runs on success, cancellation or failure, so the wait form is always closed and
                // the form and grid controls re-enabled.
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseDefaultWaitForm();

                cts?.Dispose();

                Enabled = true;

                GridControlsEnable(true);
            }
        }

        private void EventQueryEditorSelectedViewChanged(object sender, EventArgs e)
        {
            // Example: after running view A, selecting B disables the grid controls and selecting
            // A again re-enables them.
            var lastView = string.Equals(_lastRunViewIdString, eventQueryEditor.SelectedViewUniqueIdString, StringComparison.Ordinal);
            GridControlsEnable(lastView);
        }

        private void EventQueryEditorSelectedViewIdentifierChanged(object sender, SelectedViewIdentifierChangedArgs e)
        {
            // When the identifier of the last-run view is replaced, the stored id follows it so
            // the comparison in EventQueryEditorSelectedViewChanged keeps matching that view.
            if (string.Equals(_lastRunViewIdString, e.OriginalIdentifierString, StringComparison.Ordinal))
            {
                _lastRunViewIdString = eventQueryEditor.SelectedViewUniqueIdString;
            }
        }

        private void EventsGridViewGridLoaded(object sender, EventArgs e)
        {
            // After the grid finishes loading, focus returns to the query editor.
            eventQueryEditor.TakeFocus();
        }

        private Task<IReadOnlyList<ACEvent>> FindEventsForQueryAsync(CancellationToken cancellationToken)
        {
            // Empty machine and user names are passed as null, the same as missing ones.
            var machineName = string.IsNullOrEmpty(eventQueryEditor.MachineName)
                ? null
                : eventQueryEditor.MachineName;

            var userName = string.IsNullOrEmpty(eventQueryEditor.UserName)
                ? null
                : eventQueryEditor.UserName;

            var timeRange = (eventQueryEditor.TimePeriod.TimeRange.Item1, eventQueryEditor.TimePeriod.TimeRange.Item2);

            var eventTypeIds = eventQueryEditor.EventTypeIds;

            // The controller is built with the keys of every known event type definition.
            var controller = new ACEventsController(EventTypes.EventTypeDefinitions.Keys);

            return controller.FindAsync(
                machineName,
                userName,
                timeRange,
                eventTypeIds,
                cancellationToken);
        }

        /// <summary>
        /// The summary query takes only the time range and event types; the editor's machine and
        /// user names are not used.
        /// </summary>
        private Task<IReadOnlyList<ExecutableEventSummary>> FindSummaryEventsForQueryAsync(CancellationToken cancellationToken)
        {
            var timeRange = (eventQueryEditor.TimePeriod.TimeRange.Item1, eventQueryEditor.TimePeriod.TimeRange.Item2);

            var eventTypeIds = eventQueryEditor.EventTypeIds;

            return ACEventsController.FindSummaryAsync(timeRange, eventTypeIds, cancellationToken);
        }

        /// <summary>
        /// Toggles the grid and its three buttons together so they never disagree.
        /// </summary>
        private void GridControlsEnable(bool enable)
        {
            eventsGridView.Enabled = enable;
            btnExportData.Enabled = enable;
            btnChooseColumns.Enabled = enable;
            btnShowFilterEditor.Enabled = enable;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
