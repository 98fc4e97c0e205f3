using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Console.Client.Administration;
using MELRERO.Console.Client.Results;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Configuration;
using MELRERO.Data.Services.Configuration;
using MELRERO.Data.Services.ImportExport;
using MELRERO.Data.Services.Logging;
using MELRERO.Engines;
using MELRERO.Services.Export.Properties;

namespace MELRERO.Services.Export
{
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;

    /// <summary>
    ///     Performs the actual exporting of results on the trigger interval.
    /// </summary>
    public static partial class ExportTask
    {
        /// <summary>
        /// Values for _executeLock, which makes sure only one export runs in this process at a
        /// time.
        /// </summary>
        private const int Active = 1;
        private const int Idle = 0;
        
        private static int _executeLock;
        
        /// <summary>
        ///     Runs the batched export process.
        /// </summary>
        /// <param name="cancellationToken">
        ///     A cancellation token used to interrupt the export early.
        /// </param>
        /// <returns>
        ///     An integer task result usable as the result code of a COM handler task.
        /// </returns>
        public static async Task<int> RunAsync(CancellationToken cancellationToken)
        {
            // A run that overlaps one in progress returns 1 and does no work.
            if (Interlocked.CompareExchange( ref _executeLock, Active, Idle ) != Idle)
            {
                Trace.Out().Information("Export batch already running.");
                return 1;
            }
            Exception communicationError = null;
            try
            {
                EnvironmentSettings envSettings = await STEnvironment.LoadEnvironmentSettingsAsync( cancellationToken ).ConfigureAwait( false );
                Uri targetEndpoint = STEnvironment.BuildDataRollupUri( envSettings.DataRollupSettings );

                // At most two attempts. A second attempt happens only after a security negotiation
                // failure on the first attempt and a successful certificate repair.
                for (int i = 0; i < 2; i++)
                {
                    SecurityNegotiationException securityError = null;
                    try
                    {
                        // The receiver is created lazily, so when there is nothing to export no
                        // connection is made. TimeSpan.MaxValue means no age limit.
                        await ExportDiscreteMachineResultsAsync(
                            () => Task.FromResult<IExportReceiver>( new DefaultExportReceiver( targetEndpoint ) ),
                            BuildExportTypes( legacyContent: false ),
                            TimeSpan.MaxValue,
                            cancellationToken ).ConfigureAwait( false );
                    }
                    catch (SecurityNegotiationException ex)
                    {
                        securityError = ex;
                        // A negotiation failure on the first attempt is not counted as an error
                        // yet, because a repair may still succeed.
                        if (i != 0)
                        {
                            communicationError = securityError;
                        }
                    }
                    catch (CommunicationException ex)
                    {
                        Trace.Out().Error( ex );
                        // Other communication failures end the loop at the next check and are
                        // reported as a failed export.
                        communicationError = ex;
                    }
                    if (securityError is null || i != 0)
                    {
                        break;
                    }
                    Trace.Out().Information( "Attempting to repair the broken inter-console trust relationship: {0}", securityError.Message );
                    // When the repair fails, the first negotiation failure is logged and
                    // reported as an error.
                    if (!await InterConsoleTrust.UpdateTargetConsoleCertificateAsync( envSettings.DataRollupSettings, cancellationToken ).ConfigureAwait( false ))
                    {
                        Trace.Out().Error( securityError );
                        communicationError = securityError;
                        break;
                    }
                    Trace.Out().Information( "Inter-console trust relationship trust has been repaired." );
                    securityError = null;
                }
            }
            finally
            {
                // The lock is released before the failure is logged, so a failure in logging
                // cannot leave it held.
                Interlocked.Exchange( ref _executeLock, Idle );
            }
            if (communicationError is object)
            {
                await OperationLogTracker.CreateAndCompleteAsync(
                        Resources.ResultsExport,
                        OperationType.ResultExport,
                        OperationStatus.Failed,
                        Resources.ExportFailed )
                    .ConfigureAwait( false );
                // Return codes: 0 success or nothing to do, 1 already running, 2 communication
                // failure.
                return 2;
            }
            return 0;
        }

        /// <summary>
        ///     Removes the scratch file used to buffer serialized results.
        /// </summary>
        /// <param name="scratchFilePath">
        ///     The file to remove.
        /// </param>
        private static void CleanupScratchFile( string scratchFilePath )
        {
            // Only IOException is caught and logged; other exceptions pass through to the caller.
            try
            {
                File.Delete( scratchFilePath );
            }
            catch (IOException ex)
            {
                Trace.Out().Error( ex, "Failed to clean up file scratch file." );
            }
            
        }

        /// <summary>
        ///     Sends all results from discrete machines to the target console.
        /// </summary>
        /// <param name="exportReceiverBuilder">
        ///     Produces the <see cref="IExportReceiver"/> to send results to.
        /// </param>
        /// <param name="exportTypes">
        ///     Collection of <see cref="ResultDocumentType" />.
        /// </param>
        /// <param name="maxResultAge">
        ///     Only export results that are no older than this value.
        /// </param>
        /// <param name="cancellationToken">
        ///     Used to interrupt the roll-up.
        /// </param>
        /// <returns>
        ///     A task for async/await.
        /// </returns>
        private static async Task ExportDiscreteMachineResultsAsync(
            Func<Task<IExportReceiver>> exportReceiverBuilder,
            IEnumerable<ResultDocumentType> exportTypes,
            TimeSpan maxResultAge,
            CancellationToken cancellationToken)
        {
            // Batches of each type are fetched and sent until none are left; exported results are
            // expected to drop out of the next query.
            var totalExported = 0;
            IExportReceiver resultsReceiver = null;
            var exportSerializerFactory = new ExportSerializerFactory();
            ImporterSettings importerSettings = await FindImporterSettingsAsync(DatabaseConfiguration.ConnectionString, cancellationToken).ConfigureAwait(false);
            IResultImportExportRepository repository = RepositoryFactory.Current.CreateInstance<IResultImportExportRepository, string>(DatabaseConfiguration.ConnectionString);
            foreach (ResultDocumentType type in exportTypes)
            {
                cancellationToken.ThrowIfCancellationRequested();
                int maxBatchSize = GetBatchSize(importerSettings, type);
                IReadOnlyList<ResultImportExport> batch = await FindResultImportExportAsync( repository, maxBatchSize, maxResultAge, type, cancellationToken ).ConfigureAwait( false );
                // If recording the export does not mark the batch, the same batch is returned
                // again and this loop never ends.
                while (batch.Count > 0)
                {
                    Trace.Out().Verbose( "Exporting '{0}', {1} total results.", type, batch.Count );
                    if (resultsReceiver is null)
                    {
                        resultsReceiver = await exportReceiverBuilder().ConfigureAwait( false );
                    }
                    await ExportDiscreteMachineResultsAsync(
                        DatabaseConfiguration.ConnectionString,
                        exportSerializerFactory,
                        repository,
                        resultsReceiver, type,
                        batch,
                        cancellationToken ).ConfigureAwait( false );
                    totalExported += batch.Count;
                    batch = await FindResultImportExportAsync( repository, maxBatchSize, maxResultAge, type, cancellationToken ).ConfigureAwait( false );
                }
            }
            // The success entry is logged only when something was sent. Types finished before an
            // exception are not logged.
            if (totalExported > 0)
            {
                await OperationLogTracker.CreateAndCompleteAsync(
                        Resources.ResultsExport,
                        OperationType.ResultExport,
                        OperationStatus.Success,
                        String.Format( CultureInfo.CurrentCulture, Resources.TotalResultsExported_1, totalExported ) )
                    .ConfigureAwait( false );
            }
        }

        /// <summary>
        ///     Sends a batch of results to the parent authority.
        /// </summary>
        /// <param name="connectionString">
        ///     Identifies the database to export results from.
        /// </param>
        /// <param name="exportSerializerFactory">
        ///     Produces a serializer for the given result document type.
        /// </param>
        /// <param name="repository">
        ///     Repository to internal results.
        /// </param>
        /// <param name="resultsReceiver">
        ///     Handles the receipt of the serialized result stream.
        /// </param>
        /// <param name="resultDocumentType">
        ///     Type of results to export.
        /// </param>
        /// <param name="resultImportExports">
        ///     Results to export.
        /// </param>
        /// <param name="cancellationToken">
        ///     Used to interrupt the batch.
        /// </param>
        /// <returns>
        ///     A task for async/await.
        /// </returns>
        private static async Task ExportDiscreteMachineResultsAsync(
            string connectionString,
            IExportSerializerFactory exportSerializerFactory,
            IResultImportExportRepository repository,
            IExportReceiver resultsReceiver,
            ResultDocumentType resultDocumentType,
            IReadOnlyCollection<ResultImportExport> resultImportExports,
            CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            IExportSerializer exportSerializer = exportSerializerFactory.Create( resultDocumentType, resultImportExports, connectionString );
            // The batch is marked exported only after it has been sent. A failure after sending
            // leaves it unmarked, so it is sent again on the next run.
            await SendSerializedResultBatchAsync( resultsReceiver, exportSerializer, cancellationToken ).ConfigureAwait( false );
            // Only the results the serializer actually exported are marked, which can be fewer
            // than the batch.
            await repository.RecordIncrementalExportAsync( DateTime.UtcNow, exportSerializer.ExportedResultImportExport, cancellationToken ).ConfigureAwait( false );
        }

        /// <summary>
        ///     Finds the <see cref="ImporterSettings" />.
        /// </summary>
        /// <param name="connectionString">
        ///     Identifies the database to export from.
        /// </param>
        /// <param name="cancellationToken">
        ///     Used to interrupt the task.
        /// </param>
        /// <returns>
        ///     The <see cref="ImporterSettings" /> when they exist, otherwise new default settings.
        /// </returns>
        private static async Task<ImporterSettings> FindImporterSettingsAsync(string connectionString, CancellationToken cancellationToken)
        {
            var repository = RepositoryFactory.Current.CreateInstance<IServiceConfigurationRepository, string>( connectionString );
            ImporterSettings defaultImportSettings = await repository.FindImporterSettingsAsync( STEnvironment.ConsoleId, cancellationToken ).ConfigureAwait( false );
            // Missing settings fall back to defaults, so batch sizes come from ImporterSettings
            // defaults.
            return defaultImportSettings ?? new ImporterSettings();
        }

        /// <summary>
        ///     Finds a batch of results of the given <see cref="ResultDocumentType" /> that have not been exported yet.
        /// </summary>
        /// <param name="repository">
        ///     Repository to internal results.
        /// </param>
        /// <param name="maxBatchSize">
        ///     Maximum number of results to get.
        /// </param>
        /// <param name="maxResultAge">
        ///     Only export results that are no older than this value.
        /// </param>
        /// <param name="resultDocumentType">
        ///     Type of results to export.
        /// </param>
        /// <param name="cancellationToken">
        ///     Used to interrupt the batch.
        /// </param>
        /// <returns>
        ///     The results that are to be exported.
        /// </returns>
        private static Task<IReadOnlyList<ResultImportExport>> FindResultImportExportAsync(
            IResultImportExportRepository repository,
            int maxBatchSize,
            TimeSpan maxResultAge,
            ResultDocumentType resultDocumentType,
            CancellationToken cancellationToken) =>
            resultDocumentType == ResultDocumentType.CompactPatchScan
                ? repository.FindNonExportedAsync(
                    maxBatchSize,
                    resultDocumentType,
                    ResultDocumentType.PatchScan,
                    TimeSpan.FromDays( 30 ),
                    maxResultAge,
                    cancellationToken )
                : repository.FindNonExportedAsync(
                    maxBatchSize,
                    resultDocumentType,
                    TimeSpan.FromDays( 30 ),
                    maxResultAge,
                    cancellationToken );

        /// <summary>
        ///     The result types the export sends, in order: resolution results first, then patch
        ///     scans (in the full legacy form or the compact form), asset inventory and power status.
        /// </summary>
        private static IEnumerable<ResultDocumentType> BuildExportTypes(bool legacyContent)
        {
            return new[]
            {
                ResultDocumentType.ResolutionResult,
                legacyContent ? ResultDocumentType.PatchScan : ResultDocumentType.CompactPatchScan,
                ResultDocumentType.AssetInventoryScan,
                ResultDocumentType.PowerStatusScan
            };
        }

        /// <summary>
        ///     Identifies the batch size for a given document type.
        /// </summary>
        /// <param name="importerSettings">
        ///     Importer configuration.
        /// </param>
        /// <param name="type">
        ///     Type of result being exported.
        /// </param>
        /// <returns>
        ///     The batch size to use.
        /// </returns>
        private static int GetBatchSize(ImporterSettings importerSettings, ResultDocumentType type)
        {
            switch (type)
            {
                case ResultDocumentType.PowerStatusScan:
                    return importerSettings.PowerStatusBatchSize;
                case ResultDocumentType.CompactPatchScan:
                case ResultDocumentType.PatchScan:
                    return importerSettings.PatchScanBatchSize;
                case ResultDocumentType.AssetInventoryScan:
                    return importerSettings.AssetBatchSize;
                case ResultDocumentType.ResolutionResult:
                    return importerSettings.ResolutionResultBatchSize;
                default:
                    throw new ArgumentOutOfRangeException( nameof( type ), type, Resources.UnsupportedResultDocumentType );
            }
        }

        /// <summary>
        /// Results are buffered to a temp file so the receiver gets a stream it can read from the
        /// start, with a known length.
        /// </summary>
        private static async Task SendSerializedResultBatchAsync(
            IExportReceiver resultsReceiver,
            IExportSerializer exportSerializer,
            CancellationToken cancellationToken)
        {
            string scratchFilePath = Path.GetTempFileName();
            try
            {
                using (var fileBufferStream = File.Create( scratchFilePath ))
                {
                    // The header is written uncompressed; only the body after it is
                    // gzip-compressed.
                    BinaryHeader.Write( exportSerializer.CreateHeader(), fileBufferStream );    
                    // leaveOpen is true so the file stream stays open after the gzip stream is
                    // disposed.
                    using (var compressedStream = new GZipStream( fileBufferStream, CompressionMode.Compress, true ))
                    using (XmlDictionaryWriter writer = XmlDictionaryWriter.CreateBinaryWriter( compressedStream ))
                    {
                        await exportSerializer.SerializeAsync( writer, cancellationToken ).ConfigureAwait( false );
                    }
                    // The writer and gzip stream must be disposed before this point, so the gzip
                    // trailer is flushed before the stream is rewound and sent.
                    fileBufferStream.Position = 0;
                    await resultsReceiver.ReceiveResultsAsync( fileBufferStream, cancellationToken ).ConfigureAwait( false );
                }
            }
            finally
            {
                // The temp file is deleted whether the send succeeds or fails.
                CleanupScratchFile( scratchFilePath );
            }
        }
    }
}
