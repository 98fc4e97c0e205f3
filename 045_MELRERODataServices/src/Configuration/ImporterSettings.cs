using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Services.Configuration
{
    /// <summary>
    /// Represents import-related settings. This class cannot be inherited.
    /// </summary>
    public sealed class ImporterSettings
    {
        #region Names

        private const string ImporterBatchSizeACEventName = "Importer.BatchSize.ACEvent";
        private const string ImporterBatchSizeAssetInventoryName = "Importer.BatchSize.AssetInventory";
        private const string ImporterBatchSizeHypervisorName = "Importer.BatchSize.Hypervisor";
        private const string ImporterBatchSizePatchScanName = "Importer.BatchSize.PatchScan";
        private const string ImporterBatchSizePowerShellName = "Importer.BatchSize.PowerShell";
        private const string ImporterBatchSizePowerStatusName = "Importer.BatchSize.PowerStatus";
        private const string ImporterBatchSizeResolutionResultName = "Importer.BatchSize.ResolutionResult";

        #endregion

        #region Constants

        /// <summary>
        /// The default batch size for imports.
        /// </summary>
        public const int DefaultBatchSize = 100;

        #endregion

        #region Fields

        /// <summary>
        /// These initial values serve the parameterless constructor. They must equal
        /// DefaultBatchSize, which is the value ToPropertyBag leaves out when saving.
        /// </summary>
        private int _acEventBatchSize = DefaultBatchSize;
        private int _assetBatchSize = DefaultBatchSize;
        private int _hypervisorBatchSize = DefaultBatchSize;
        private int _patchScanBatchSize = DefaultBatchSize;
        private int _powerShellBatchSize = DefaultBatchSize;
        private int _powerStatusBatchSize = DefaultBatchSize;
        private int _resolutionResultBatchSize = DefaultBatchSize;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ImporterSettings"/> class
        /// from the specified <see cref="PropertyBag"/> object.
        /// </summary>
        /// <param name="properties">The settings to use.</param>
        public ImporterSettings(PropertyBag properties)
        {
            Argument.NotNull(properties, "properties");

            // Any key missing from the bag reads back as DefaultBatchSize, which is the
            // counterpart of that key being skipped on save.
            _assetBatchSize = properties.SelectValue(ImporterBatchSizeAssetInventoryName, DefaultBatchSize);
            _patchScanBatchSize = properties.SelectValue(ImporterBatchSizePatchScanName, DefaultBatchSize);
            _powerShellBatchSize = properties.SelectValue(ImporterBatchSizePowerShellName, DefaultBatchSize);
            _powerStatusBatchSize = properties.SelectValue(ImporterBatchSizePowerStatusName, DefaultBatchSize);
            _resolutionResultBatchSize = properties.SelectValue(ImporterBatchSizeResolutionResultName, DefaultBatchSize);
            _hypervisorBatchSize = properties.SelectValue(ImporterBatchSizeHypervisorName, DefaultBatchSize);
            _acEventBatchSize = properties.SelectValue(ImporterBatchSizeACEventName, DefaultBatchSize);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ImporterSettings"/> class.
        /// </summary>
        public ImporterSettings()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the batch size for AC events.
        /// </summary>
        public int ACEventBatchSize
        {
            get { return _acEventBatchSize; }
            set
            {
                // Zero or a negative size is rejected, so a batch always holds at least one item.
                // Every batch-size setter applies the same rule.
                Argument.Positive(value, "value");
                _acEventBatchSize = value;
            }
        }

        /// <summary>
        /// Gets the batch size for assets.
        /// </summary>
        public int AssetBatchSize
        {
            get { return _assetBatchSize; }
            set
            {
                Argument.Positive(value, "value");
                _assetBatchSize = value;
            }
        }

        /// <summary>
        /// Gets the batch size for hypervisors.
        /// </summary>
        public int HypervisorBatchSize
        {
            get { return _hypervisorBatchSize; }
            set
            {
                Argument.Positive(value, "value");
                _hypervisorBatchSize = value;
            }
        }

        /// <summary>
        /// Gets the batch size for patch scans.
        /// </summary>
        public int PatchScanBatchSize
        {
            get { return _patchScanBatchSize; }
            set
            {
                Argument.Positive(value, "value");
                _patchScanBatchSize = value;
            }
        }

        /// <summary>
        /// Gets the batch size for PowerShell results.
        /// </summary>
        public int PowerShellBatchSize
        {
            get { return _powerShellBatchSize; }
            set
            {
                Argument.Positive(value, "value");
                _powerShellBatchSize = value;
            }
        }

        /// <summary>
        /// Gets the batch size for power statuses.
        /// </summary>
        public int PowerStatusBatchSize
        {
            get { return _powerStatusBatchSize; }
            set
            {
                Argument.Positive(value, "value");
                _powerStatusBatchSize = value;
            }
        }

        /// <summary>
        /// Gets the batch size for remediate remediation results.
        /// </summary>
        public int ResolutionResultBatchSize
        {
            get { return _resolutionResultBatchSize; }
            set
            {
                Argument.Positive(value, "value");
                _resolutionResultBatchSize = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a <see cref="PropertyBag"/> to be serialized. Settings that retain
        /// their default values will be omitted from the collection.
        /// </summary>
        /// <returns>The <see cref="PropertyBag"/> containing the settings that are not
        /// persisted.</returns>
        public PropertyBag ToPropertyBag()
        {
            // A key is only written when its size differs from 100, so an all-default object
            // yields an empty bag.
            PropertyBag properties = new PropertyBag();

            if (_assetBatchSize != DefaultBatchSize)
                properties.AddOrUpdate(ImporterBatchSizeAssetInventoryName, _assetBatchSize);
            if (_patchScanBatchSize != DefaultBatchSize)
                properties.AddOrUpdate(ImporterBatchSizePatchScanName, _patchScanBatchSize);
            if (_powerShellBatchSize != DefaultBatchSize)
                properties.AddOrUpdate(ImporterBatchSizePowerShellName, _powerShellBatchSize);
            if (_powerStatusBatchSize != DefaultBatchSize)
                properties.AddOrUpdate(ImporterBatchSizePowerStatusName, _powerStatusBatchSize);
            if (_resolutionResultBatchSize != DefaultBatchSize)
                properties.AddOrUpdate(ImporterBatchSizeResolutionResultName, _resolutionResultBatchSize);
            if (_hypervisorBatchSize != DefaultBatchSize)
                properties.AddOrUpdate(ImporterBatchSizeHypervisorName, _hypervisorBatchSize);
            if (_acEventBatchSize != DefaultBatchSize)
                properties.AddOrUpdate(ImporterBatchSizeACEventName, _acEventBatchSize);

            return properties;
        }

        #endregion
    }
}
