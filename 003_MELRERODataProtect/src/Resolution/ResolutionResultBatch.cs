using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;

using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Properties;
using MELRERO.Data.Protect.Resolution.DbAccess;
using MELRERO.Data.Protect.Results;

namespace MELRERO.Data.Protect.Resolution
{
    /// <summary>
    /// A collection of resolution discovery, for a single resolution operation.
    /// </summary>
    public sealed class ResolutionResultBatch : IPersistableResultBatch
    {
        /// <summary>
        /// The result import audits.
        /// </summary>
        private readonly ConcurrentDictionary<ResolutionResultModel, ImportAudit> _importAudit = new ConcurrentDictionary<ResolutionResultModel, ImportAudit>();

        /// <summary>
        /// The resolution result discovery.
        /// </summary>
        private readonly ConcurrentDictionary<ResolutionResultModel, ResolutionResultModel> _resolutionResultModel =
            new ConcurrentDictionary<ResolutionResultModel, ResolutionResultModel>();

        /// <summary>
        /// Pre-scan results populated for the resolution discoveries.
        /// </summary>
        private readonly ScanBatcher _scanBatcher = new ScanBatcher();

        /// <summary>
        /// Removes the specified results.
        /// </summary>
        /// <param name="resultIds">The <see cref="ImportAudit.DocumentId"/> values of the results to remove.</param>
        /// <remarks>
        /// This <see cref="ResolutionResultBatch"/> may not persist any discovery with this
        /// <paramref name="resultIds"/>.
        /// </remarks>
        public void RemoveResults(IEnumerable<Guid> resultIds)
        {
            Argument.NotNull(resultIds, "resultIds");

            HashSet<Guid> resultIdCollection = new HashSet<Guid>(resultIds);
            IList<ResolutionResultModel> unwantedResults = FilterResultIds(resultIdCollection);

            RemoveScans(unwantedResults);
            RemoveImportAudit(unwantedResults);
        }

        /// <summary>
        /// Save all discovery contained in this batch.
        /// </summary>
        /// <param name="connectionString">The connection string used to establish the connection.</param>
        /// <param name="timeout">The timeout to apply to database operations.</param>
        /// <param name="cancellationToken">A cancellation token to cancel asynchronous operations.</param>
        /// <returns><see cref="Task"/></returns>
        public async Task SaveAsync(string connectionString, TimeSpan timeout, CancellationToken cancellationToken)
        {
            Argument.NotNull(connectionString, "connectionString");

            // Scans are merged and committed in their own transaction first, so their Ids exist
            // before discoveries are prepared; if the later transaction fails, those scans stay
            // committed.
            await SaveScansAsync(connectionString, cancellationToken).ConfigureAwait(false);

            using (CommittableTransaction tx = TransactionFactory.CreateCommittableTransaction())
            using (Connection conn = new Connection(connectionString))
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                try
                {
                    // With no discoveries, the merge is skipped but scan statistics and import
                    // audits are still written in the same transaction.
                    if (_resolutionResultModel.Values.Count > 0)
                    {
                        // Prepare models for insertion.
                        IDictionary<Guid, ResolutionResultAccessor> candidateDefinitions =
                            _resolutionResultModel.Values.Select(
                                    candidate => candidate.PrepareForInsert())
                                .ToDictionary(
                                    identifier => identifier.Uid,
                                    accessor => accessor.Accessor);

                        // Ids are keyed by Uid, so ToDictionary throws if two discoveries share a
                        // Uid; AddResolutionResult prevents that.
                        ResolutionResultPersistManager resultPersistManager = new ResolutionResultPersistManager(conn);
                        await resultPersistManager.BulkMergeAsync(candidateDefinitions, cancellationToken).ConfigureAwait(false);
                    }

                    await ScanResult.UpdateStatisticsAsync(conn, _scanBatcher.ScanResults, cancellationToken).ConfigureAwait(false);
                    await ImportAudit.SaveAsync(conn, _importAudit.Values, cancellationToken).ConfigureAwait(false);
                }
                catch (DuplicateKeyException ex)
                {
                    // A duplicate key from any of the three writes is reported as a duplicate
                    // result document, and the transaction is disposed without commit, rolling
                    // back that step.
                    throw new DuplicateResultDocumentException(Resources.DuplicateResultDocument, ex);
                }

                await tx.CommitAsync().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Creates the document audit uniquely identified by <paramref name="documentId"/>.
        /// </summary>
        /// <param name="documentId">The document audit identifier.</param>
        /// <returns>An <see cref="ImportAudit"/> instance.</returns>
        public static ImportAudit CreateResultDocumentAudit(Guid documentId)
        {
            return new ImportAudit(documentId, MELRERO.Data.Services.ImportExport.ResultDocumentType.Resolution);
        }

        /// <summary>
        /// Adds completion scan result.
        /// </summary>
        /// <param name="scanCompletionResult">The scan operation result.</param>
        /// <param name="expectedResults">The number of expected results from the scan engine.</param>
        public void AddCompletion(ScanResult scanCompletionResult, int expectedResults)
        {
            Argument.NotNull(scanCompletionResult, "scanCompletionResult");
            _scanBatcher.AddResolutionCompletion(scanCompletionResult, expectedResults);
        }

        /// <summary>
        /// Adds a discovery to the batch.
        /// </summary>
        /// <param name="document">The source audit information.</param>
        /// <param name="scanResult">A processed resolution scan.</param>
        /// <param name="resolutionResult">A processed resolution discovery.</param>
        /// <exception cref="InvalidDataException">The instance is already contained in this batch.</exception>
        public void AddResolutionResult(ImportAudit document, ScanResult scanResult, ResolutionResult resolutionResult)
        {
            Argument.NotNull(document, "document");
            Argument.NotNull(scanResult, "scanResult");
            Argument.NotNull(resolutionResult, "resolutionResult");

            // Scans equal to one already held are merged into it, so several discoveries can share
            // one ScanResult instance.
            ResolutionResultModel instance = new ResolutionResultModel(_scanBatcher.MergeOrAddScan(scanResult), resolutionResult);

            // The discovery is added before its audit; if the audit add fails, the discovery
            // remains in the batch.
            if (!_resolutionResultModel.TryAdd(instance, instance))
            {
                throw new InvalidDataException(Resources.DuplicateResolutionResult);
            }

            if (!_importAudit.TryAdd(instance, document))
            {
                throw new InvalidDataException(Resources.DuplicateImportAudit);
            }

            // Runs only after both adds succeed, so a rejected duplicate leaves the document
            // untouched.
            document.AssociateResolutionResult(resolutionResult);
        }

        /// <summary>
        /// Finds and then removes the results referenced by their result identifier.
        /// </summary>
        /// <param name="resultIds">The <see cref="ImportAudit.DocumentId"/> values of the results to acquire.</param>
        /// <returns>The collection of associated results.</returns>
        private IList<ResolutionResultModel> FilterResultIds(ICollection<Guid> resultIds)
        {
            // Selects by the audit's DocumentId, not the discovery Uid; ids with no match are
            // ignored and removal still succeeds.
            IList<ResolutionResultModel> unwantedResults = _importAudit.Where(
                    associated => resultIds.Contains(associated.Value.DocumentId))
                .Select(result => result.Key)
                .ToList();

            IList<ResolutionResultModel> matches = _resolutionResultModel.Keys.Where(unwantedResults.Contains).ToList();

            foreach (ResolutionResultModel instance in matches)
            {
                ResolutionResultModel discarded;
                _resolutionResultModel.TryRemove(instance, out discarded);
            }

            return unwantedResults;
        }

        /// <summary>
        /// Removes the document audits associated with <paramref name="unwantedResults"/>.
        /// </summary>
        /// <param name="unwantedResults">The unwanted results.</param>
        private void RemoveImportAudit(IEnumerable<ResolutionResultModel> unwantedResults)
        {
            // Remove any document references.
            foreach (ResolutionResultModel instance in unwantedResults)
            {
                ImportAudit value;
                _importAudit.TryRemove(instance, out value);
            }
        }

        /// <summary>
        /// Removes the scan results for the unwanted discovery if those scan results are no longer referenced
        /// by any other discovery.
        /// </summary>
        /// <param name="unwantedResults">The discovery.</param>
        private void RemoveScans(IEnumerable<ResolutionResultModel> unwantedResults)
        {
            // Must run after FilterResultIds has removed the unwanted discoveries, or every scan
            // would look still referenced and none would be dropped.
            HashSet<ScanResult> unwantedScans = new HashSet<ScanResult>(unwantedResults.Select(scan => scan.ScanResult));

            foreach (ResolutionResultModel instance in _resolutionResultModel.Values)
            {
                // Keep scans still referenced by a remaining discovery.
                if (unwantedScans.Contains(instance.ScanResult))
                {
                    // A scan shared with a surviving discovery is kept, e.g. if two discoveries
                    // share scan S and only one is removed, S stays.
                    unwantedScans.Remove(instance.ScanResult);
                }
            }

            _scanBatcher.Remove(unwantedScans.Select(result => result.UniqueId).ToList());
        }

        /// <summary>
        /// Save the scan information tied to the resolution discovery.
        /// </summary>
        /// <param name="connectionString">The connection string used to establish the connection.</param>
        /// <param name="cancellationToken">A cancellation token to cancel asynchronous operations.</param>
        /// <returns><see cref="Task"/></returns>
        private async Task SaveScansAsync(string connectionString, CancellationToken cancellationToken)
        {
            using (CommittableTransaction tx = TransactionFactory.CreateCommittableTransaction())
            using (Connection conn = new Connection(connectionString))
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                await ScanResult.BulkMergeAsync(conn, _scanBatcher.ScanResults, cancellationToken).ConfigureAwait(false);

                await tx.CommitAsync().ConfigureAwait(false);
            }
        }
    }
}
