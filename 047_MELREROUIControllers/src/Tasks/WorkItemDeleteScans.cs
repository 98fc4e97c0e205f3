/*
 * Deletes a list of scans in batches. Batches are grouped by scan type, so each delete call
 * carries scans of a single type. Before each batch it reports cumulative step progress and a
 * status message. Cancellation is checked before the first batch and again after each batch,
 * ending with Canceled; otherwise the result is Completed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Data.Protect.Scans;
using MELRERO.UI.Controllers.Properties;
using MELRERO.UI.Controllers.Scans;

namespace MELRERO.UI.Controllers.Tasks
{
    public sealed class WorkItemDeleteScans : WorkItem
    {
        private readonly IProgress<StepProgress> _progressChanged;
        private readonly IReadOnlyList<ScanItem> _scans;

        public WorkItemDeleteScans(IReadOnlyCollection<ScanItem> scans, IProgress<StepProgress> progressChanged)
            : base(string.Format(CultureInfo.InvariantCulture, "workItem.delete.scans.count.{0}", scans.Count))
        {
            Argument.NotNull(scans, nameof(scans));
            Argument.NotNull(progressChanged, nameof(progressChanged));

            _progressChanged = progressChanged;
            _scans = scans.AsReadOnlyList();
        }

        public override async Task<ActionResult> RunAsync(PropertyBag state, CancellationToken cancellationToken)
        {
            Argument.NotNull(state, nameof(state));

            Register(cancellationToken);

            if (cancellationToken.IsCancellationRequested)
            {
                Cancel();

                return Result = ActionResult.Canceled;
            }

            var statusReporter = SelectStatusReporter(state);

            // Running count of scans handed to delete calls so far. It is reported before the
            // batch is deleted: 10 scans in batches of 2 first report 2 of 10.
            int tally = 0;
            foreach (var scanBatch in PartitionBatches(_scans))
            {
                var scanBatchArray = scanBatch.ToArray();
                tally += scanBatchArray.Length;

                // A one-scan batch is described by the scan's name and date; larger batches by the
                // running count out of the total.
                string progressMessage = scanBatchArray.Length == 1 ?
                    string.Format(CultureInfo.CurrentCulture, Resources.DeletingScan_2, scanBatchArray[0].Name, scanBatchArray[0].ScanDate) :
                    string.Format(CultureInfo.CurrentCulture, Resources.DeletingScanXofY_2, tally, _scans.Count);

                _progressChanged.Report(new StepProgress(tally, _scans.Count, progressMessage));
                statusReporter?.Report(progressMessage);

                // The first scan's type stands for the whole batch, because PartitionBatches
                // splits each type group separately and never yields an empty batch.
                await ScanItemsController.DeleteScansByIdAsync(scanBatchArray.Select(scan => scan.UniqueId), scanBatchArray[0].Summary.ScanType, cancellationToken)
                    .ConfigureAwait(false);

                if (cancellationToken.IsCancellationRequested)
                {
                    Cancel();

                    return Result = ActionResult.Canceled;
                }
            }

            return Result = ActionResult.Completed;
        }

        private static IEnumerable<IEnumerable<ScanItem>> PartitionBatches(IReadOnlyCollection<ScanItem> scans)
        {
            // Batch size is a quarter of the total count, at least 1 and at most 50. 10 scans
            // gives 2, 3 scans gives 1 (from 0), and 400 gives 50 (capped from 100). The size
            // comes from the total, not from each type's count.
            int batchSize = Math.Min(Math.Max(1, scans.Count / 4), 50);
            var batches = new List<IEnumerable<ScanItem>>();
            var scansPerType = scans.GroupBy(scanType => scanType.Summary.ScanType);
            foreach (var scansPerTypeGroup in scansPerType)
            {
                // Each scan's position within its type group, divided by the batch size, picks its
                // batch. With size 2, positions 0 to 4 form batches {0,1}, {2,3} and {4}.
                batches.AddRange(scansPerTypeGroup
                    .Select((scan, index) => new { Scan = scan, Index = index })
                    .GroupBy(grouping => grouping.Index / batchSize, indexedScan => indexedScan.Scan));
            }
            // Returned as a filled list, so the grouping runs once here rather than each time the
            // result is enumerated.
            return batches;
        }
    }
}
