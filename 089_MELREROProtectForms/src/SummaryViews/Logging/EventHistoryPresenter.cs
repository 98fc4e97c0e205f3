/*
 * Loads event history for a window reaching back a configurable number of days and keeps every
 * loaded event in one set. A filter set exposes the smart-filtered subset of that set to the view.
 * RefreshAsync starts the history query, reloads smart filters while the query runs, then refills
 * the event set, reapplies the current smart filter and updates the view. The day count is read
 * from configuration at construction and can be changed by the view. Dispose writes the day count
 * back to configuration after it stops listening.
 */
namespace MELRERO.Protect.Forms.SummaryViews.Logging;

using Trace = MELRERO.Protect.Forms.Trace;
using Configuration = MELRERO.UI.Controllers.Configuration;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.SmartFilters;
using MELRERO.Data.Services.Logging;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Logging;
using MELRERO.UI.Controllers.SmartFilters;
using MELRERO.UI.UserControls;

/// <summary>
///  Presents the event history log items.
///  <para>It is used as part of <see cref="EventHistoryView" />.</para>
/// </summary>
internal sealed class EventHistoryPresenter : SummaryPresenter
{
    private readonly HashSet<EventHistoryLogItem> _allEvents = [];
    private readonly EventHistoryLogItemFilterSet _filterSet;
    private readonly OperationLogFilters _findFilters;
    private readonly EventHistoryView _view;
    private CommunicationErrorStatus _modelErrorStatus;
    private int _previousDays;

    /// <summary>
    ///  Initializes a new instance of the <see cref="EventHistoryPresenter" /> class.
    /// </summary>
    /// <exception cref="ArgumentNullException">
    ///  <para><paramref name="view" /> or <paramref name="findSmartFilterPresenter"/> is <see langword="null" />.</para>
    /// </exception>
    internal EventHistoryPresenter(EventHistoryView view, SmartFilterPresenter findSmartFilterPresenter)
        : base(view, findSmartFilterPresenter)
    {
        // From is left unset here, because FindModelAsync sets it before each query; MaxCount
        // limits how many items one query may return.
        this._findFilters = new OperationLogFilters { To = null, MaxCount = EventHistoryController.MaxCount };
        this._previousDays = Configuration.Protect.EventHistoryPreviousDays;
        // The filter set wraps the same _allEvents instance with a predicate that accepts every
        // item, and ApplySmartFilterChangedAsync replaces the visible items.
        this._filterSet = new EventHistoryLogItemFilterSet(this._allEvents, _ => true);
        this._view = view;

        StateEventAggregator.Subscribe<RefreshOptionsMessage>(this);
    }

    /// <summary>
    /// Returns the error status of the most recent model loaded by RefreshAsync.
    /// </summary>
    internal CommunicationErrorStatus IsResultCapped => this._modelErrorStatus;

    internal int PreviousDays
    {
        get => this._previousDays;
        set => this._previousDays = value;
    }

    internal EventHistoryLogItemFilterSet ViewItems => this._filterSet;

    internal async Task ApplySmartFilterChangedAsync()
    {
        // The query always runs over the full event set, not over the currently visible items;
        // ConfigureAwait(true) resumes on the captured context before the view items are replaced.
        IReadOnlyCollection<EventHistoryLogItem> events = await SmartFilterQuery.ExecuteAsync(this._allEvents, this.CurrentSmartFilter, CancellationToken.None).ConfigureAwait(true);
        this._filterSet.ReplaceViewItems(events);
    }

    internal static SmartFilterGroup CreateNewSearchGroup() => SmartFilterController.CreateEmptyOperationLogSearchGroup();

    internal async Task RefreshAsync()
    {
        this._view.StartLoadingIndicator();
        // The query starts before the smart filters are reloaded, so the two run at the same time.
        Task<EventHistoryLogModel> findModel = this.FindModelAsync();
        await this.ReloadSmartFiltersAsync(this._view.SearchBar).ConfigureAwait(true);

        var operationLogModel = await findModel.ConfigureAwait(true); // Other operations require this result.
        // Cleared only after the smart filter reload and the query have been awaited, so a failed
        // query leaves the old events in place.
        this._allEvents.Clear();
        this._modelErrorStatus = operationLogModel.ErrorStatus;
        Trace.Out().Verbose("result count = {0}", operationLogModel.Items.Count);

        // _allEvents is a HashSet, so items that compare equal are stored once.
        this._allEvents.UnionWith(operationLogModel.Items);
        await this.ApplySmartFilterChangedAsync().ConfigureAwait(true);
        this._view.UpdateViewAfterFilter();
    }

    internal static void ShowHelp() => HelpController.ShowHelp(HelpTopicIds.EventHistoriesView);

    internal Task ShowOnlyHypervisorDeploymentsAsync()
    {
        // The view switches to hypervisor deployments first, and the refresh then reloads data for
        // it.
        this._view.ShowOnlyHypervisorDeployments();
        return this.RefreshAsync();
    }

    /// <inheritdoc />
    protected override void Dispose(bool disposing)
    {
        // Listening stops before the configuration is saved.
        this.StopListening();

        try
        {
            // Only ConfigurationErrorsException is caught and traced, and base.Dispose runs in
            // every case.
            Configuration.Protect.EventHistoryPreviousDays = this._previousDays;
            Configuration.Protect.SavePerUserRoamingAndLocal();
        }
        catch (System.Configuration.ConfigurationErrorsException e)
        {
            Trace.Out().Error(e);
        }
        finally
        {
            base.Dispose(disposing);
        }
    }

    private Task<EventHistoryLogModel> FindModelAsync()
    {
        // The window start is recomputed on each call from the current UTC time; with
        // _previousDays = 7, From is seven days before now.
        this._findFilters.From = DateTime.UtcNow.Subtract(TimeSpan.FromDays(this._previousDays));
        return EventHistoryController.FindEventHistoryAsync(this._findFilters)
                                     .ContinueWithErrorHandling(new EventHistoryLogModel(), StateEventAggregator.Default);
    }
}
