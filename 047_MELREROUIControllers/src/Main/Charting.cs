/*
 * Builds chart data for the dashboard and the machine details view. Each ChartController method
 * creates an IStatisticsRepository from RepositoryFactory.Current inside
 * ThreadingExtensions.RunOnDefaultAsync and awaits one statistics query. It then maps the rows to
 * STPoint values (a label, an X position and a Y count), with one STPointCollection per series. A
 * ChartModel keeps those series in the order they were added and rejects null ones. Dashboard
 * charts pass the caller's cancellation token, while the per-machine history query uses
 * CancellationToken.None.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Virtual;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Summaries;
using MELRERO.UI.Controllers.Machines;
using Machine = MELRERO.UI.Controllers.Machines.Machine;
using MELRERO.UI.Controllers.Properties;
using MELRERO.UI.Controllers.Sorters;
using static MELRERO.UI.UserControls.ControlExtensions;

namespace MELRERO.UI.Controllers.Main
{
    public sealed class ChartModel
    {
        private readonly List<STPointCollection> _series = new List<STPointCollection>();

        internal ChartModel(STPointCollection stPointCollection)
        {
            AddSeries(stPointCollection);
        }

        internal ChartModel(STPointCollection series1, STPointCollection series2)
        {
            AddSeries(series1);
            AddSeries(series2);
        }

        public ChartModel(STPointCollection series1, STPointCollection series2, STPointCollection series3)
        {
            AddSeries(series1);
            AddSeries(series2);
            AddSeries(series3);
        }

        /// <summary>
        /// Each read returns a new array, so callers cannot change the model's series list through
        /// it; the STPoint objects inside are still shared.
        /// </summary>
        public IReadOnlyList<STPointCollection> Series => _series.ToArray();

        public void AddSeries(STPointCollection chartPoints)
        {
            Argument.NotNull(chartPoints, nameof(chartPoints));

            _series.Add(chartPoints);
        }
    }

    public sealed class STPoint
    {
        [Localizable(true)]
        public string Label { get; set; }

        /// <summary>
        /// The fetch methods below choose the X numbering: either a fixed category number, an enum
        /// value, or the row's position after sorting.
        /// </summary>
        public int XValue { get; set; }
        public int YValue { get; set; }
    }

    public sealed class STPointCollection : Collection<STPoint>
    {
        /// <summary>
        /// Items are added one at a time through Collection.Add, keeping their enumeration order.
        /// The sequence itself goes through Argument.NotNull first.
        /// </summary>
        internal void AddRange(IEnumerable<STPoint> items)
        {
            Argument.NotNull(items, nameof(items));

            foreach (STPoint item in items)
            {
                Add(item);
            }
        }
    }

    public static class ChartController
    {
        #region Dashboard

        public static async Task<ChartModel> FetchAgentVersusAgentlessChartDataAsync(CancellationToken cancellationToken)
        {
            MachineStatistics results = await ThreadingExtensions.RunOnDefaultAsync(() =>
            {
                var statsRepo = RepositoryFactory.Current.CreateInstance<IStatisticsRepository>();
                return statsRepo.FindAgentVersusAgentlessAsync(cancellationToken);
            }).ConfigureAwait(false);

            // Two fixed bars: X 1 is machines with the agent installed and X 2 is agentless
            // machines, each Y being the matching count from the one statistics row.
            var series1 = new STPointCollection
            {
                new STPoint {Label = Resources.AgentInstalled, XValue = 1, YValue = results.AgentCount},
                new STPoint {Label = Resources.Agentless, XValue = 2, YValue = results.AgentlessCount},
            };
            return new ChartModel(series1);
        }

        public static async Task<ChartModel> FetchMissingPatchesByAgeRangeChartDataAsync(CancellationToken cancellationToken)
        {
            MissingPatchesByAgeRange results = await ThreadingExtensions.RunOnDefaultAsync(() =>
            {
                var statsRepo = RepositoryFactory.Current.CreateInstance<IStatisticsRepository>();
                return statsRepo.FindMissingPatchesByAgeRangeAsync(cancellationToken);
            }).ConfigureAwait(false);

            // Four fixed categories, X 1 to 4 from rising to critical risk, so the axis follows
            // risk level rather than count size.
            var series1 = new STPointCollection
            {
                new STPoint {Label = Resources.RisingRisk, XValue = 1, YValue = results.RisingRiskCount},
                new STPoint {Label = Resources.IncreasedRisk, XValue = 2, YValue = results.IncreasedRiskCount},
                new STPoint {Label = Resources.HighRisk, XValue = 3, YValue = results.HighRiskCount},
                new STPoint {Label = Resources.CriticalRisk, XValue = 4, YValue = results.CriticalRiskCount},
            };
            return new ChartModel(series1);
        }

        public static async Task<ChartModel> FetchMissingPatchesBySeverityChartDataAsync(CancellationToken cancellationToken)
        {
            IReadOnlyList<PatchStatistics> results = await ThreadingExtensions.RunOnDefaultAsync(() =>
            {
                var statsRepo = RepositoryFactory.Current.CreateInstance<IStatisticsRepository>();
                return statsRepo.FindMissingPatchesBySeverityAsync(cancellationToken);
            }).ConfigureAwait(false);
            // The rows come out in the reverse of PatchStatisticsSorter's order. Here X is the
            // numeric severity value, not the row position.
            results = SortBySeverityAndCount(results);
            var series1 = new STPointCollection();
            series1.AddRange(results.Select((patch) => new STPoint {Label = patch.Severity.SeverityToString(), XValue = (int)patch.Severity, YValue = patch.MissingCount}));
            return new ChartModel(series1);
        }

        public static async Task<ChartModel> FetchOSDistributionChartDataAsync(CancellationToken cancellationToken)
        {
            IReadOnlyList<MachineStatistics> resultsAsReadOnlyList = await ThreadingExtensions.RunOnDefaultAsync(() =>
            {
                var statsRepo = RepositoryFactory.Current.CreateInstance<IStatisticsRepository>();
                return statsRepo.FindOSDistributionAsync(cancellationToken);
            }).ConfigureAwait(false);

            var series1 = new STPointCollection();
            // Sorted by ascending occurrence count, so the most common OS is plotted last. X is
            // the index in that sorted list; for example, rows with 5, 2 and 9 occurrences become
            // 2 at X 0, 5 at X 1 and 9 at X 2.
            List<MachineStatistics> resultsAsList = resultsAsReadOnlyList.OrderBy(ms => ms.Occurrences)
                .ToList();
            series1.AddRange(resultsAsList.Select(machine => new STPoint {Label = BuildOSString(machine.OSName, machine.ProductLevel), XValue = resultsAsList.IndexOf(machine), YValue = machine.Occurrences}));

            return new ChartModel(series1);
        }

        public static async Task<ChartModel> FetchTop10MissingPatchesChartDataAsync(CancellationToken cancellationToken)
        {
            IReadOnlyList<PatchStatistics> top10Data = await ThreadingExtensions.RunOnDefaultAsync(() =>
            {
                var statsRepo = RepositoryFactory.Current.CreateInstance<IStatisticsRepository>();
                return statsRepo.FindTop10MissingPatchesAsync(cancellationToken);
            }).ConfigureAwait(false);
            var patchesSeries = new STPointCollection();
            // Ascending by missing count, so the most-missed patch comes last. X is its index in
            // that order and the label is the bulletin id.
            List<PatchStatistics> pSorted = top10Data.OrderBy(ps => ps.MissingCount)
                .ToList();
            patchesSeries.AddRange(pSorted.Select(patch => new STPoint {Label = patch.BulletinId, XValue = pSorted.IndexOf(patch), YValue = patch.MissingCount}));
            return new ChartModel(patchesSeries);
        }

        public static async Task<ChartModel> FetchTop10VulnerableMachinesChartDataAsync(CancellationToken cancellationToken)
        {
            IReadOnlyList<MachineStatistics> top10Data = await ThreadingExtensions.RunOnDefaultAsync(() =>
            {
                var statsRepo = RepositoryFactory.Current.CreateInstance<IStatisticsRepository>();
                return statsRepo.FindTop10VulnerableMachinesAsync(cancellationToken);
            }).ConfigureAwait(false);
            var seriesMissingPatches = new STPointCollection();
            var seriesMissingSPs = new STPointCollection();
            // Kept in the order the repository returned, unlike the other top-10 charts. Both
            // series use the same X per machine so the patch and service pack bars line up; for
            // example, the third machine gets X 2 in each.
            List<MachineStatistics> tSorted = top10Data.ToList();
            for (int i = 0; i < tSorted.Count; i++)
            {
                MachineStatistics ms = tSorted[i];
                seriesMissingPatches.Add(new STPoint {Label = ms.MachineName, XValue = i, YValue = ms.MissingPatchCount});
                seriesMissingSPs.Add(new STPoint {Label = ms.MachineName, XValue = i, YValue = ms.MissingServicePackCount});
            }

            return new ChartModel(seriesMissingPatches, seriesMissingSPs);
        }

        #endregion Dashboard

        #region Details

        /// <summary>
        ///     Finds the most recent results for the given <paramref name="machine" />.
        /// </summary>
        /// <param name="machine">The machine to search for.</param>
        /// <returns>Up to the 10 most recent results data in ascending order.  The 10 most recent results are not guaranteed to be sequential (i.e. scanning could have skipped).</returns>
        public static Task<ChartModel> FindTenRecentPatchScanResultsAsync(Machine machine)
        {
            // The null check runs before the work is handed to RunOnDefaultAsync.
            Argument.NotNull(machine, nameof(machine));
            return ThreadingExtensions.RunOnDefaultAsync(async () =>
            {
                var statsRepo = RepositoryFactory.Current.CreateInstance<IStatisticsRepository>();
                // Reordered by ScanDate ascending, so index 0 is the oldest of the returned scans
                // and the last index the newest.
                MachineStatistics[] results = (await statsRepo.FindTenMostRecentPatchScanResultsAsync(machine.MachineName, machine.Domain, CancellationToken.None)
                    .ConfigureAwait(false)).OrderBy(ms => ms.ScanDate)
                    .ToArray();
                var series1 = new STPointCollection();
                var series2 = new STPointCollection();
                var series3 = new STPointCollection();
                for (int i = 0; i < results.Length; i++)
                {
                    // A missing ScanDate becomes default(DateTime) before conversion to local
                    // time. All three series share this label at the same X: found patches,
                    // missing patches and missing service packs.
                    string dateString = results[i].ScanDate.GetValueOrDefault()
                        .ToLocalTime()
                        .ToGeneralDateString();
                    series1.Add(new STPoint {Label = dateString, XValue = i, YValue = results[i].FoundPatchCount});
                    series2.Add(new STPoint {Label = dateString, XValue = i, YValue = results[i].MissingPatchCount});
                    series3.Add(new STPoint {Label = dateString, XValue = i, YValue = results[i].MissingServicePackCount});
                }

                return new ChartModel(series1, series2, series3);
            });
        }

        #endregion Details

        internal static List<PatchStatistics> SortBySeverityAndCount(IEnumerable<PatchStatistics> results)
        {
            var resultList = new List<PatchStatistics>(results);
            // Sorting a copy leaves the caller's sequence untouched, and Reverse then flips the
            // sorter's order. List.Sort is not stable, so rows the sorter ranks as equal may
            // appear in any relative order.
            resultList.Sort(new PatchStatisticsSorter());
            resultList.Reverse();
            return resultList;
        }

        internal static string BuildOSString(string machineName, string spName)
        {
            // The second value is appended after a space only when it is non-empty. For example,
            // "Windows 10" and "SP1" give "Windows 10 SP1", while a null or empty level gives just
            // the first value. Callers pass the OS name as the first argument.
            return !string.IsNullOrEmpty(spName) ? machineName + " " + spName : machineName;
        }
    }
}
