/*
 * Supplies the asset-specific parts of a scan result export: the shared DataContractSerializer for
 * AssetResultDto, the Asset result type, a binary export header, and the per-machine result. The
 * result is obtained from an AssetDataAdapter built from the same connection string and results to
 * export that are passed to the base class.
 */
using JetBrains.Annotations;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Services.ImportExport;
using MELRERO.Engines;
using MELRERO.Engines.ResultEntities;
using MELRERO.Engines.ResultEntities.Asset;

namespace MELRERO.Services.Export.Asset
{
    internal sealed class AssetExporter : ScanResultExporterBase<AssetResultDto>
    {
        #region Fields and constants

        // we only create the serializer only once and reuse it because the creation takes some time
        private static readonly DataContractSerializer _serializer = CreateSerializer();

        [NotNull]
        private readonly AssetDataAdapter _assetDataAdapter;
        #endregion

        #region Constructors and factory methods
        internal AssetExporter([NotNull] string connectionString, [NotNull] IEnumerable<ResultImportExport> resultsToExport)
            : base(connectionString, resultsToExport)
        {
            // One adapter per exporter, so its cached device and software lookups serve every scan
            // machine this exporter handles.
            _assetDataAdapter = new AssetDataAdapter(connectionString, resultsToExport);
        }
        #endregion

        #region Properties
        internal override DataContractSerializer DataContractSerializer => _serializer;

        internal override ResultType ResultType => ResultType.Asset;
        #endregion

        #region Methods and operator overloads
        /// <inheritdoc />
        public override BinaryHeader CreateHeader()
        {
            return ExportHeader.Create(ResultType.Asset, SerializationFormat.Binary, this);
        }

        internal override Task<AssetResultDto> CreateSpecializedResultAsync(ScanMachineModel scanMachineModel,
                                                                            CancellationToken cancellationToken)
        {
            Argument.NotNull(scanMachineModel, nameof(scanMachineModel));
            // Only ScanMachineId is passed on; no other part of the model is used for asset data,
            // and the returned task comes straight from the adapter.
            return _assetDataAdapter.FindSpecializedDataAsync(scanMachineModel.ScanMachineId, cancellationToken);
        }

        /// <summary>
        /// Runs once, from the static field initializer, so every AssetExporter instance serializes
        /// through the same instance.
        /// </summary>
        private static DataContractSerializer CreateSerializer()
        {
            return SerializerFactory.CreateSerializer<AssetResultDto>();
        }
        #endregion
    }
}
