/*
 * Drives the script results summary by keeping every fetched script run result in one shared set
 * and exposing a filter set built over that same set. RefreshAsync reloads smart filters, fetches
 * runs newer than the cutoff, swaps the set's contents under a lock, then reapplies the smart
 * filter and updates the view. The cutoff is held as a span back from now; UpdateViewByCutoffAsync
 * changes it, and Dispose writes it to user configuration. Commands act on the rows passed in,
 * mostly only the first, and report failures in message boxes.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.Console;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.CalmeRios;
using MELRERO.UI.Controllers.SmartFilters;
using MELRERO.UI.UserControls;
namespace MELRERO.Protect.Forms.SummaryViews
{
    internal sealed class ScriptResultsPresenter : SummaryPresenter
    {
        private readonly ScriptResultsView _view;

        /// <summary>
        /// Stored as a span back from the current time rather than a fixed instant, so ResultCutoff
        /// moves forward as the clock does.
        /// </summary>
        private System.TimeSpan _resultCutoff;

        private readonly PowerShellResultItemFilterSet _filterSet;

        private readonly object _stateGuard = new object();

        /// <summary>
        /// The single source set: the filter set and the smart filter query both read it, and
        /// RefreshAsync is its only writer.
        /// </summary>
        private readonly HashSet<PowerShellResultItem> _allResults = new HashSet<PowerShellResultItem>();

        internal ScriptResultsPresenter(ScriptResultsView view, SmartFilterPresenter smartFilterPresenter)
            : base(view, smartFilterPresenter)
        {
            _resultCutoff = MELRERO.UI.Controllers.Configuration.Protect.ScriptResultsCutoff;
            // Built over the same _allResults instance with a predicate that accepts every item;
            // narrowing happens later through ReplaceViewItems.
            _filterSet = new PowerShellResultItemFilterSet(_allResults, p => true);
            _view = view;
            StateEventAggregator.Subscribe<RefreshOptionsMessage>(this);
        }

        internal PowerShellResultItemFilterSet ViewItems
        {
            get { return _filterSet; }
        }

        public DateTime ResultCutoff
        {
            // Recomputed on each read: with a seven-day span, a read at noon yields noon seven
            // days earlier.
            get { return DateTime.Now.Subtract(_resultCutoff); }
        }

        #region UI Commands

        public void ExportSelectedScriptResults(ScriptResultsGridView view)
        {
            GridExportPresenter.ExportScriptResults(_view.FindForm(), view.Grid, GridExportType.Selected);
        }

        protected override void Dispose(bool disposing)
        {
            // Listening stops first. A ConfigurationErrorsException while saving the cutoff is
            // only logged, and base.Dispose runs in finally either way.
            StopListening();

            try
            {
                MELRERO.UI.Controllers.Configuration.Protect.ScriptResultsCutoff = _resultCutoff;
                MELRERO.UI.Controllers.Configuration.Protect.SavePerUserRoamingAndLocal();
            }
            catch (ConfigurationErrorsException ce)
            {
                Trace.Out().Error(ce);
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        internal async Task ApplySmartFilterChangedAsync()
        {
            // ConfigureAwait(true) resumes on the captured UI context, so the view items are
            // replaced there.
            var results = await SmartFilterQuery
                .ExecuteAsync(_allResults, CurrentSmartFilter, CancellationToken.None)
                .ConfigureAwait(true);
            _filterSet.ReplaceViewItems(results);
        }

        internal static MELRERO.Data.Protect.SmartFilters.SmartFilterGroup CreateNewSearchGroup()
        {
            return SmartFilterController.CreateEmptyScriptSearchGroup();
        }

        internal async Task DeleteRunResultsAsync(IReadOnlyCollection<PowerShellResultItem> results)
        {
            Argument.NotNull(results, "results");

            var localConsole = await MELRERO.UI.Controllers.Configuration.ConsoleController
                .SelectConsoleIdentityAsync(CancellationToken.None)
                .ConfigureAwait(true);

            var localConsoleId = localConsole.Id;

            // Keyed by RunId so each run is deleted once, keeping the first local item seen for
            // each run.
            var distinctRuns = new Dictionary<int, PowerShellResultItem>();

            // Items from other consoles are skipped. For example, local items in runs 5, 5 and 9
            // plus one item of run 7 from another console give entries 5 and 9, so Count is 2 and
            // the plural prompt is used.
            foreach (var result in results.Where(result => result.ConsoleId == localConsoleId && !distinctRuns.ContainsKey(result.RunId)))
            {
                //check that the ConsoleId matches local user and that we havent already found that run
                distinctRuns.Add(result.RunId, result);
            }

            // When there is no local run, the user is told and nothing is deleted.
            if (distinctRuns.Count == 0)
            {
                STMessageBox.ShowInformation(_view, FormResources.DeleteRunResults, FormResources.ScriptRunsNotFound);
                return;
            }

            // The single-run prompt names the folder of the one local run that will be deleted.
            var prompt = (distinctRuns.Count == 1)
                             ? string.Format(
                                 CultureInfo.CurrentCulture,
                                 FormResources.PromptDeleteScriptRun_1,
                                 distinctRuns.Values.First().RunResultFolder)
                             : string.Format(
                                 CultureInfo.CurrentCulture,
                                 FormResources.PromptDeleteXScriptRuns_1,
                                 distinctRuns.Count);

            // Any answer other than Yes leaves all runs in place.
            if (DialogResult.Yes != STMessageBox.ShowDeleteQuestion(_view, prompt, FormResources.DeleteRunResults))
            {
                return;
            }

            foreach (var run in distinctRuns.Values)
            {
                // Runs are deleted one at a time by ScanId, each with the folder of the first
                // passed item that carries that RunId.
                var runPath = results.First(result => result.RunId == run.RunId).RunResultFolder;

                await ScriptResultController
                    .DeleteRunAsync(run.ScanId, runPath, CancellationToken.None)
                    .ConfigureAwait(true);
            }

            //refresh results
            await RefreshAsync().ConfigureAwait(true);
        }

        internal void OpenMachineOutputFolder(IReadOnlyCollection<PowerShellResultItem> results)
        {
            try
            {
                // Only the first selected item is used. An empty collection makes First throw, and
                // that exception is not caught here; a UserViewableException is shown as an error
                // box. The other open and view commands follow the same pattern.
                results.First().MachineResultFolder.OpenDirectory();
            }
            catch (UserViewableException ex)
            {
                STMessageBox.ShowError(_view, ex.Message, FormResources.OpenMachineOutputFolder);
            }
        }

        internal void OpenRunOutputFolder(IReadOnlyCollection<PowerShellResultItem> results)
        {
            try
            {
                results.First().RunResultFolder.OpenDirectory();
            }
            catch (UserViewableException ex)
            {
                STMessageBox.ShowError(_view, ex.Message, FormResources.OpenRunOutputFolder);
            }
        }

        internal async Task RefreshAsync()
        {
            // Smart filters reload before the fetch, and the filter is reapplied only after the
            // set is refilled, so it runs over the freshly fetched results.
            _view.StartLoadingIndicator();

            await ReloadSmartFiltersAsync(_view.SearchBar).ConfigureAwait(true);

            var results = await ScriptResultController
                .FindAllScriptRunsSinceAsync(ResultCutoff)
                .ConfigureAwait(true);

            // Clear and UnionWith happen together under the lock; the HashSet drops items that
            // compare equal.
            lock (_stateGuard)
            {
                _allResults.Clear();
                _allResults.UnionWith(results);
            }

            await ApplySmartFilterChangedAsync().ConfigureAwait(true);

            _view.UpdateViewAfterFilter();
        }

        internal static void ShowHelp()
        {
            HelpController.ShowHelp(HelpTopicIds.calmerios_results);
        }

        internal Task UpdateViewByCutoffAsync(DateTime cutoff)
        {
            // Only the date part counts. At 15:00 with a chosen day three days back, the span is 3
            // days 15 hours, so ResultCutoff resolves to midnight of that day.
            _resultCutoff = DateTime.Now.Subtract(cutoff.Date);
            return RefreshAsync();
        }

        internal void ViewMachineErrors(IReadOnlyCollection<PowerShellResultItem> results)
        {
            try
            {
                results.First().MachineErrorFile.OpenDirectory();
            }
            catch (UserViewableException ex)
            {
                STMessageBox.ShowError(_view, ex.Message, FormResources.ViewMachineErrors);
            }
        }

        internal void ViewMachineOutput(IReadOnlyCollection<PowerShellResultItem> results)
        {
            try
            {
                results.First().MachineOutputFile.OpenDirectory();
            }
            catch (UserViewableException ex)
            {
                STMessageBox.ShowError(_view, ex.Message, FormResources.ViewMachineOutput);
            }
        }

        internal void ViewRunErrors(IReadOnlyCollection<PowerShellResultItem> results)
        {
            try
            {
                results.First().RunErrorFile.OpenDirectory();
            }
            catch (UserViewableException ex)
            {
                STMessageBox.ShowError(_view, ex.Message, FormResources.ViewRunErrors);
            }
        }

        internal void ViewRunOutput(IReadOnlyCollection<PowerShellResultItem> results)
        {
            try
            {
                results.First().RunOutputFile.OpenDirectory();
            }
            catch (UserViewableException ex)
            {
                STMessageBox.ShowError(_view, ex.Message, FormResources.ViewRunOutput);
            }
        }

        #endregion UI Commands
    }
}
