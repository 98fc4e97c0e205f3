/*
 * Groups imported result documents by the scan machine they describe and works out which of those
 * machines are duplicates. Each key is a scan machine matched by its own equality, and it maps to
 * a set of AssociatedResult entries, one of which is the primary, non-duplicate entry.
 * AddScanMachineResult folds incoming documents in. IdentifyDuplicates then flags repeats against
 * pre-existing machines and within the batch, and FilterResultIds and Remove prune documents and
 * machines that should not be saved.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Machines.VirtualMachines;
using MELRERO.Data.Protect.Properties;
using MELRERO.Data.Services.ImportExport;
using MELRERO.Data.Services.Machines.DbAccess;

namespace MELRERO.Data.Protect.Results
{
    public class ScanMachineResultSet
    {
        private readonly ConcurrentDictionary<ScanMachine, HashSet<AssociatedResult>> _scanMachineResults;

        internal ScanMachineResultSet()
        {
            _scanMachineResults = new ConcurrentDictionary<ScanMachine, HashSet<AssociatedResult>>();
        }

        internal IEnumerable<ImportAudit> ImportAudits => _scanMachineResults.Values.SelectMany(
            associatedResult => associatedResult.Select(result => result.ImportAudit));

        internal ICollection<ScanMachine> ScanMachines => _scanMachineResults.Keys;

        /// <summary>
        /// The base version treats every result as unreferenced, so RemoveUnreferencedDuplicates
        /// turns all of a pre-existing machine's entries into duplicates; an override can narrow
        /// that.
        /// </summary>
        protected virtual IEnumerable<AssociatedResult> FindUnreferencedResults(
            IEnumerable<AssociatedResult> associatedResults)
        {
            return associatedResults;
        }

        internal ScanMachine AddScanMachineResult(ImportAudit document, ScanMachine candidateScanMachine,
                                                  Guid? parentResultId)
        {
            ScanMachine existingScanMachine = null;
            // The add path leaves existingScanMachine null, so the candidate is returned; the
            // update path sets it to the primary entry's machine, and the caller gets that
            // instance instead.
            _scanMachineResults.AddOrUpdate(candidateScanMachine, candidate => CreateScanMachineResult(document, candidate),
                                            (candidate, existingResults) => UpdateScanMachineResult(existingResults,
                                                                                                    candidate, document,
                                                                                                    parentResultId,
                                                                                                    out existingScanMachine));
            return existingScanMachine ?? candidateScanMachine;
        }

        internal bool ContainsScanMachine(ScanMachine scanMachine)
        {
            return _scanMachineResults.ContainsKey(scanMachine);
        }

        /// <summary>
        /// Entries whose document id is listed are dropped, and machines left with no entries are
        /// returned but stay as keys until Remove is called.
        /// </summary>
        internal List<ScanMachine> FilterResultIds(ICollection<Guid> resultIds)
        {
            var emptyScans = new List<ScanMachine>();

            foreach (var result in _scanMachineResults)
            {
                var removeItems = result.Value.Where(associated => resultIds.Contains(associated.ImportAudit.DocumentId))
                                        .ToArray();

                result.Value.ExceptWith(removeItems);

                if (result.Value.Count == 0)
                {
                    emptyScans.Add(result.Key);
                }
            }

            return emptyScans;
        }

        internal ImportAudit GetResult(ScanMachine scanMachine, Guid resultDocumentId)
        {
            HashSet<AssociatedResult> associatedResults;

            // An unknown machine throws, while a known machine without that document returns null.
            if (!_scanMachineResults.TryGetValue(scanMachine, out associatedResults))
            {
                throw new InvalidOperationException(Resources.InvalidScanMachine);
            }

            var importAudit = associatedResults.Where(result => result.ImportAudit.DocumentId == resultDocumentId)
                                               .Select(result => result.ImportAudit)
                                               .FirstOrDefault();

            return importAudit;
        }

        internal IEnumerable<ScanMachine> IdentifyDuplicates(IEnumerable<ScanMachine> preExistingScanMachines)
        {
            // Reference equality keeps each machine instance separate even when instances compare
            // equal. It also collapses repeats, because the copies made by
            // RemoveUnreferencedDuplicates are flagged and found again by the in-batch search.
            var totalDuplicates = new HashSet<ScanMachine>(new ObjectReferenceEqualityComparer<ScanMachine>());

            // Find duplicates against the database
            IEnumerable<ScanMachine> externalDuplicates = RemoveUnreferencedDuplicates(preExistingScanMachines);
            totalDuplicates.UnionWith(externalDuplicates);

            // Find duplicates within the batch
            IReadOnlyList<ScanMachine> internalDuplicates = FindInBatchDuplicates();
            totalDuplicates.UnionWith(internalDuplicates);

            return totalDuplicates;
        }

        internal void Remove(IEnumerable<ScanMachine> unwantedScanMachines)
        {
            foreach (var scanMachine in unwantedScanMachines)
            {
                HashSet<AssociatedResult> removedResults;
                _scanMachineResults.TryRemove(scanMachine, out removedResults);
            }
        }

        internal List<ScanMachine> RemoveUnreferencedDuplicates(IEnumerable<ScanMachine> preExistingScanMachines)
        {
            var duplicates = new List<ScanMachine>();

            foreach (var scanMachine in preExistingScanMachines)
            {
                // The indexer throws KeyNotFoundException if a pre-existing machine was never
                // added.
                HashSet<AssociatedResult> associatedResults = _scanMachineResults[scanMachine];

                // ToArray snapshots the results because the set changes inside the loop. The entry
                // is removed and re-added rather than edited in place, because the replacement has
                // a new machine and so a new hash.
                foreach (var unreferencedResult in FindUnreferencedResults(associatedResults).ToArray())
                {
                    associatedResults.Remove(unreferencedResult);
                    AssociatedResult duplicateResult = unreferencedResult.CreateDuplicateAssociatedResult();
                    associatedResults.Add(duplicateResult);
                    duplicates.Add(duplicateResult.ScanMachine);
                }
            }

            return duplicates;
        }

        private static HashSet<AssociatedResult> CreateScanMachineResult(ImportAudit result, ScanMachine scanMachine)
        {
            return new HashSet<AssociatedResult> { new AssociatedResult(result, scanMachine, false) };
        }

        private IReadOnlyList<ScanMachine> FindInBatchDuplicates()
        {
            // Lists the machine of every flagged entry, including the copies made by
            // RemoveUnreferencedDuplicates.
            return _scanMachineResults.Values.SelectMany(associatedResult => associatedResult)
                                      .Where(result => result.IsDuplicate)
                                      .Select(result => result.ScanMachine)
                                      .ToArray();
        }

        private static HashSet<AssociatedResult> UpdateScanMachineResult(HashSet<AssociatedResult> existingResults,
                                                                         ScanMachine candidateScanMachine,
                                                                         ImportAudit result, Guid? parentResultId,
                                                                         out ScanMachine existingScanMachine)
        {
            // First throws InvalidOperationException if every entry is a duplicate, for example
            // after RemoveUnreferencedDuplicates replaced them all.
            AssociatedResult primaryResult = existingResults.First(existingResult => !existingResult.IsDuplicate);
            existingScanMachine = primaryResult.ScanMachine;

            AssociatedResult parentResult = null;

            if (parentResultId.HasValue)
            {
                parentResult = existingResults.FirstOrDefault(
                    existingResult => existingResult.ImportAudit.DocumentId == parentResultId.Value);

                // A listed parent is rebuilt as a non-duplicate on the primary machine, which also
                // re-points its audit there; if the parent is the incoming document itself,
                // nothing else is added.
                if (parentResult != null)
                {
                    existingResults.Remove(parentResult);
                    parentResult = new AssociatedResult(parentResult.ImportAudit, primaryResult.ScanMachine, false);
                    existingResults.Add(parentResult);

                    if (parentResultId.Value == result.DocumentId)
                    {
                        return existingResults;
                    }
                }
            }

            // Worked case: the primary is a scan result, and a second document of the same type
            // with no parent found is a duplicate that keeps its own candidate machine, while a
            // document of another type joins the primary machine.
            bool isDuplicate = primaryResult.ImportAudit.DocumentType == result.DocumentType && parentResult == null;
            ScanMachine scanMachine = isDuplicate ? candidateScanMachine : primaryResult.ScanMachine;
            var associatedResult = new AssociatedResult(result, scanMachine, isDuplicate);
            existingResults.Add(associatedResult);

            return existingResults;
        }

        private sealed class ObjectReferenceEqualityComparer<T> : IEqualityComparer<T>
            where T : class
        {
            public bool Equals(T x, T y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(T obj)
            {
                // RuntimeHelpers.GetHashCode returns the identity hash and ignores any GetHashCode
                // override on the machine.
                return RuntimeHelpers.GetHashCode(obj);
            }
        }
    }
}
