/*
 * Gathers scan results keyed by UniqueId in a concurrent dictionary, so completion notices and
 * scan records that arrive in any order all land on one shared ScanResult. The first object stored
 * for an id stays stored, and later calls change that stored instance instead of replacing it.
 * Completion calls set expected totals and the end time, MergeOrAddScan fills in blank descriptive
 * fields, and Remove drops ids.
 */
namespace MELRERO.Data.Protect.Results
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;

    internal sealed class ScanBatcher
    {
        private readonly ConcurrentDictionary<Guid, ScanResult> _scans = new ConcurrentDictionary<Guid, ScanResult>();

        internal IList<ScanResult> ScanResults
        {
            // ToList copies the collection, but its items are the live stored instances, so later
            // changes to them still show through.
            get { return _scans.Values.ToList(); }
        }

        internal void AddScanCompletion(ScanResult scanCompletionResult, int expectedResults, int? expectedResolutiondResults)
        {
            // If an entry already exists, GetOrAdd returns it, and the argument is then only read
            // for its Ended value.
            ScanResult scanResult = _scans.GetOrAdd(scanCompletionResult.UniqueId, scanCompletionResult);

            // We only want to update the values to the latest.
            // In the case of an agent, sometimes scans
            // with higher expected results may arrive first... just ignore those.
            if (scanResult.ExpectedResultTotal != null && expectedResults < scanResult.ExpectedResultTotal)
            {
                // For example, with a stored total of 5, an incoming 3 returns here and leaves the
                // totals and Ended unchanged, while an incoming 5 or 7 carries on.
                return;
            }

            scanResult.ExpectedResultTotal = expectedResults;
            // A null resolution total keeps whatever value is already stored.
            if (expectedResolutiondResults != null)
            {
                scanResult.ExpectedResolutionResultTotal = expectedResolutiondResults;
            }
            // Ended keeps the later of the stored and incoming values.
            scanResult.Ended = scanResult.Ended > scanCompletionResult.Ended
                                   ? scanResult.Ended
                                   : scanCompletionResult.Ended;
        }

        internal void AddResolutionCompletion(ScanResult scanCompletionResult, int expectedResults)
        {
            ScanResult scanResult = _scans.GetOrAdd(scanCompletionResult.UniqueId, scanCompletionResult);
            // Unlike AddScanCompletion, both values are overwritten unconditionally, so Ended can
            // move earlier.
            scanResult.ExpectedResolutionResultTotal = expectedResults;
            scanResult.Ended = scanCompletionResult.Ended;
        }

        internal ScanResult MergeOrAddScan(ScanResult candidateScan)
        {
            var scanFromBatcher = _scans.GetOrAdd(candidateScan.UniqueId, candidateScan);

            // If we didn't add the candidate scan, then merge any non-null
            // values into and return the scan result that came from the Batcher.
            // This is the only way to promote values to the completion result.
            if (scanFromBatcher != candidateScan)
            {
                // Each field is filled only when blank, and strings count "" as blank, so values
                // already set are never overwritten.
                if (scanFromBatcher.AssetTemplateId == null)
                {
                    scanFromBatcher.AssetTemplateId = candidateScan.AssetTemplateId;
                }

                if (scanFromBatcher.DataDate == null)
                {
                    scanFromBatcher.DataDate = candidateScan.DataDate;
                }

                if (String.IsNullOrEmpty(scanFromBatcher.DataVersion))
                {
                    scanFromBatcher.DataVersion = candidateScan.DataVersion;
                }

                if (String.IsNullOrEmpty(scanFromBatcher.EngineVersion))
                {
                    scanFromBatcher.EngineVersion = candidateScan.EngineVersion;
                }

                if (String.IsNullOrEmpty(scanFromBatcher.Name))
                {
                    scanFromBatcher.Name = candidateScan.Name;
                }

                if (String.IsNullOrEmpty(scanFromBatcher.ScanUser))
                {
                    scanFromBatcher.ScanUser = candidateScan.ScanUser;
                }

                if (scanFromBatcher.TemplateId == null)
                {
                    scanFromBatcher.TemplateId = candidateScan.TemplateId;
                }
            }

            return scanFromBatcher;
        }

        internal void Remove(IEnumerable<Guid> unwantedScanResultGuids)
        {
            foreach (Guid scanResult in unwantedScanResultGuids)
            {
                ScanResult scan;
                // Ids that are not present are ignored.
                _scans.TryRemove(scanResult, out scan);
            }
        }
    }
}
