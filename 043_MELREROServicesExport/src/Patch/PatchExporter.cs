using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Data;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Services.ImportExport;
using MELRERO.Engines;
using MELRERO.Engines.Policy;
using MELRERO.Engines.ResultEntities;
using MELRERO.Engines.ResultEntities.Patch;

namespace MELRERO.Services.Export.Patch
{
    /// <summary>
    ///     Exporter of patch scan results.
    /// </summary>
    public sealed class PatchExporter : ScanResultExporterBase<PatchResultDto>
    {
        #region Fields and constants

        // we only create the serializer only once and reuse it because the creation takes some time
        private static readonly DataContractSerializer _serializer = CreateSerializer();

        /// <summary>
        /// Every exported machine's result is produced from this one adapter, so the database model
        /// it holds is loaded once per exporter rather than once per machine.
        /// </summary>
        [NotNull] private readonly PatchResultDataAdapter _patchResultDataAdapter;

        #endregion
        #region Constructors and factory methods

        /// <summary>
        ///     Initializes a new instance of the <see cref="PatchExporter" /> class using the specified adapter and string used to
        ///     connect to the database.
        /// </summary>
        /// <param name="adapter">The <see cref="PatchResultDataAdapter" /> instance containing patch result information.</param>
        /// <param name="resultsToExport">A list of results to export.</param>
        /// <param name="connectionString">String used to connect to the database.</param>
        public PatchExporter([NotNull] PatchResultDataAdapter adapter,
                             [NotNull] IReadOnlyList<ResultImportExport> resultsToExport,
                             [NotNull] string connectionString)
            : base(connectionString, resultsToExport)
        {
            _patchResultDataAdapter = adapter;
        }

        /// <summary>
        /// Builds its own adapter, which loads the export model from the database synchronously
        /// during construction.
        /// </summary>
        internal PatchExporter([NotNull] string connectionString,
                               [NotNull] IReadOnlyCollection<ResultImportExport> resultsToExport)
            : base(connectionString, resultsToExport)
        {
            _patchResultDataAdapter = new PatchResultDataAdapter(connectionString, resultsToExport);
        }

        #endregion
        #region Properties

        /// <summary>
        /// Returns the shared static instance, so every exporter of this type serializes through
        /// the same serializer object.
        /// </summary>
        internal override DataContractSerializer DataContractSerializer => _serializer;

        /// <inheritdoc />
        public override IReadOnlyList<ResultImportExport> ExportedResultImportExport
        {
            get
            {
                // Falls back to an empty list when the adapter or its model is absent, so callers
                // never receive null.
                return _patchResultDataAdapter?.PatchExportModel != null
                           ? _patchResultDataAdapter.PatchExportModel.ResultImportExports
                           : Array.Empty<ResultImportExport>();
            }
        }

        internal override ResultType ResultType => ResultType.Patch;
        #endregion

        #region Methods and operator overloads

        /// <summary>
        ///     Find all configurations used on exported scan nodes.
        /// </summary>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <exception cref="ArgumentNullException">
        ///     At least one of argument is <c>null</c> (<c>Null</c> in
        ///     Visual Basic)
        /// </exception>
        /// <exception cref="OperationCanceledException">
        ///     The <paramref name="cancellationToken" /> has
        ///     been canceled.
        /// </exception>
        /// <returns>
        ///     The <see cref="Task" /> object representing the asynchronous operation. The <see cref="Task" />.
        ///     <see cref="Task{ResultOfTResult}.Result">Result</see> property returns  dictionary where key is unique id of scan node and
        ///     value is tuple containing unique id and name of configuration.
        /// </returns>
        public async Task<IReadOnlyDictionary<Guid, (Guid Uid, string Name)>> FindScanConfigurationsAsync(
            CancellationToken cancellationToken)
        {
            var scans = await FindScansAsync(cancellationToken).ConfigureAwait(false);
            // Scans without a template id are dropped, so scan nodes with no configuration are
            // absent from the returned dictionary rather than mapped to an empty value.
            var scansIdsByConfigurationId = scans.Values.Where((scan, id) => scan.TemplateId.HasValue)
                                                 .ToLookup(scan => scan.TemplateId.Value, scan => scan.UniqueId);

            // Templates are looked up through the current repository factory, not through this
            // exporter's connection string.
            var templateRepository = RepositoryFactory.Current.CreateInstance<IPatchScanTemplateRepository>();
            // Each lookup key appears once, so every configuration id is requested only once even
            // when many scans share it.
            var configurationIds = scansIdsByConfigurationId.Select(configGroup => configGroup.Key).ToArray();

            // Configurations the repository does not return are lost in the join below, so their
            // scans are left out of the result.
            var configurations = await templateRepository.FindAsync(configurationIds, cancellationToken)
                                                         .ConfigureAwait(false);

            // ReSharper disable once MergeIntoPattern
            return configurations.Join(scansIdsByConfigurationId, configuration => configuration.Id,
                                       configGroup => configGroup.Key,
                                       (config, scanIds) => new {Configuration = config, ScanIds = scanIds})
                                 .SelectMany(pair => pair.ScanIds,
                                             (pair, scanId) => new {
                                                 ScanId = scanId, Configuration = pair.Configuration
                                             })
                                 .ToDictionary(pair => pair.ScanId,
                                               pair => (pair.Configuration.Uid, pair.Configuration.Name));
        }

        /// <inheritdoc />
        public override BinaryHeader CreateHeader()
        {
            // The header type must match ResultType so the package is read back as patch results.
            return ExportHeader.Create(ResultType.Patch, SerializationFormat.Binary, this);
        }

        internal override Task<PatchResultDto> CreateSpecializedResultAsync(ScanMachineModel scanMachineModel,
                                                                            CancellationToken cancellationToken)
        {
            Argument.NotNull(scanMachineModel, nameof(scanMachineModel));
            // Builds the result synchronously from data the adapter already loaded; the
            // cancellation token is not observed here.
            return Task.FromResult(_patchResultDataAdapter.FindSpecializedData(scanMachineModel));
        }

        private static DataContractSerializer CreateSerializer()
        {
            return SerializerFactory.CreateSerializer<PatchResultDto>();
        }
        #endregion
    }
}
