/*
 * Binds one IChart to one ChartUserControl and keeps it current. A static factory builds the
 * presenter and returns it only after its first RefreshAsync has fetched a model and handed it to
 * the control. Each presenter also subscribes to RefreshItemsMessage when it is constructed. It
 * reloads whenever the message names the charts, until Dispose or StopListening unsubscribes it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Services;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Main;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Main.Charts
{
    internal sealed class ChartPresenter : IDisposable, IListener<RefreshItemsMessage>
    {
        private readonly IChart _chart;
        private readonly ChartUserControl _chartControl;

        private ChartPresenter(ChartUserControl chartControl, IChart chart)
        {
            _chartControl = chartControl;
            _chart = chart;
            // Every presenter listens from construction onward, so it keeps reloading until it is
            // disposed.
            StateEventAggregator.Subscribe<RefreshItemsMessage>(this);
        }

        public void Dispose()
        {
            StopListening();
        }

        public void StopListening()
        {
            StateEventAggregator.Unsubscribe<RefreshItemsMessage>(this);
        }

        /// <summary>
        /// Exceptions are caught and traced here because this method is async void, and no caller
        /// holds a task that could observe them.
        /// </summary>
        public async void Receive(RefreshItemsMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));

            // Refresh messages for other named items are ignored.
            if (receivedEvent.NamedItem == NamedItem.Charts)
            {
                try
                {
                    await RefreshAsync().ConfigureAwait(continueOnCapturedContext: false);
                }
                catch (Exception ex)
                {
                    // A failed reload leaves the chart showing its previous model.
                    Trace.Out().Warning(ex);
                }
            }
        }

        /// <summary>
        /// A failure in the first fetch faults the returned task instead of throwing from this
        /// call.
        /// </summary>
        internal static Task<ChartPresenter> CreateAgentVsAgentlessChartAsync(ChartUserControl chartControl)
        {
            return new ChartPresenter(chartControl, new AgentVsAgentlessChart()).RefreshAsync();
        }

        internal static Task<ChartPresenter> CreateMissingPatchesByAgeRangeChartAsync(ChartUserControl chartControl)
        {
            return new ChartPresenter(chartControl, new MissingPatchesByAgeRangeChart()).RefreshAsync();
        }

        internal static Task<ChartPresenter> CreateMissingPatchesBySeverityChartAsync(ChartUserControl chartControl)
        {
            return new ChartPresenter(chartControl, new MissingPatchesBySeverityChart()).RefreshAsync();
        }

        internal static Task<ChartPresenter> CreateOSDistributionChartAsync(ChartUserControl chartControl)
        {
            return new ChartPresenter(chartControl, new OSDistributionChart()).RefreshAsync();
        }

        internal static Task<ChartPresenter> CreateTop10MissingPatchesChartAsync(ChartUserControl chartControl)
        {
            return new ChartPresenter(chartControl, new Top10MissingPatchesChart()).RefreshAsync();
        }

        internal static Task<ChartPresenter> CreateTop10VulnerableMachinesChartAsync(ChartUserControl chartControl)
        {
            return new ChartPresenter(chartControl, new Top10VulnerableMachinesChart()).RefreshAsync();
        }

        internal async Task<ChartPresenter> RefreshAsync()
        {
            // CancellationToken.None means a load is never cancelled. Because of
            // ConfigureAwait(false), the next line may run off the original thread, and
            // ChartUserControl.Display allows for that.
            ChartModel model = await _chart.FindChartModelAsync(CancellationToken.None).ConfigureAwait(continueOnCapturedContext: false);
            _chartControl.Display(_chart, model);
            return this;
        }
    }
}
