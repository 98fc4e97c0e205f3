using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.AssetInventory.Device;
using MELRERO.Data.Protect.AssetInventory.Device.DbAccess;
using MELRERO.Data.Protect.AssetInventory.Software;
using MELRERO.Data.Protect.AssetInventory.Software.DbAccess;
using MELRERO.Data.Protect.Properties;
using MELRERO.Data.Protect.Results;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;


namespace MELRERO.Data.Protect.AssetInventory
{
    /// <summary>
    /// This class represents a collection of asset scan results for processing and persistence to the MELRERO database.
    /// </summary>
    public sealed class AssetInventoryResultBatch : ScanResultBatch
    {
        #region Private Fields 
        /// <summary>
        /// Keyed by itself so that equal definitions added from many machines collapse onto one
        /// shared instance, whose accessor later receives the database id.
        /// </summary>
        private readonly ConcurrentDictionary<AssetDefinition, AssetDefinition> _assetDefinitions;
        /// <summary>
        /// Concurrent dictionaries let scan threads add results for different machines at the same
        /// time.
        /// </summary>
        private readonly ConcurrentDictionary<ScanMachine, DetectedDeviceResult> _deviceResults;
        private readonly ConcurrentDictionary<ScanMachine, DetectedSoftwareResult> _softwareResults;
        /// <summary>
        /// Keyed by UniqueId so the first complete title seen for a product is the one instance
        /// every machine's detected software refers to.
        /// </summary>
        private readonly ConcurrentDictionary<SoftwareTitleUniqueKey, SoftwareTitle> _softwareTitles;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes an instance of <see cref="AssetInventoryResultBatch"/>.
        /// </summary>
        public AssetInventoryResultBatch()
        {
            _deviceResults = new ConcurrentDictionary<ScanMachine, DetectedDeviceResult>();
            _assetDefinitions = new ConcurrentDictionary<AssetDefinition, AssetDefinition>();
            _softwareResults = new ConcurrentDictionary<ScanMachine, DetectedSoftwareResult>();
            _softwareTitles = new ConcurrentDictionary<SoftwareTitleUniqueKey, SoftwareTitle>();
        }
        #endregion

        #region Public Methods 
        /// <summary>
        /// Adds a detected device to the specified scan machine.
        /// </summary>
        /// <param name="definition">The <see cref="AssetDefinition"/> instance that defines the type of device being detected.</param>
        /// <param name="instance">The optional sortorder instance value that distinguishes items detected in a listing, for example list all video cards or user accounts on a machine.</param>
        /// <param name="value">The device value to link to the <paramref name="definition"/> with the specified <paramref name="instance"/>.</param>
        /// <param name="scanMachine">The scan machine that detected this device.</param>
        /// <returns>The <see cref="DetectedDeviceValue"/> that was added.</returns>
        public DetectedDeviceValue AddDetectedDevice(AssetDefinition definition, short instance, object value, ScanMachine scanMachine)
        {
            Argument.NotNull(scanMachine, nameof(scanMachine));

            // Results may only be added for machines already registered with the batch; otherwise
            // this throws rather than storing them.
            if (!ContainsScanMachine(scanMachine))
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.ScanMachineNotInResultBatch_1, scanMachine.Name));
            
            // Swaps in the batch's shared instance for any equal definition, so its id set after
            // merge is seen by every value.
            var deviceValue = new DetectedDeviceValue(_assetDefinitions.GetOrAdd(definition, def => def), instance, value);
            _deviceResults.GetOrAdd(scanMachine, sm => new DetectedDeviceResult(sm)).AddDetectedDeviceValue(deviceValue);
            return deviceValue;
        }

        /// <summary>
        /// Adds a software title detected on a machine during an asset scan.
        /// </summary>
        /// <param name="title">The <see cref="SoftwareTitle"/> instance that describes the detected software.</param>
        /// <param name="installDate">The optional software installation date.</param>
        /// <param name="languageId">The optional identifier of the language used by this detected software.</param>
        /// <param name="estimatedSize">The optional estimated size in kilobytes.</param>
        /// <param name="scanMachine">The scan machine that detected this software.</param>
        public void AddDetectedSoftware(SoftwareTitle title, DateTime? installDate, int? languageId, long? estimatedSize, ScanMachine scanMachine)
        {
            Argument.NotNull(title, nameof(title));
            Argument.NotNull(scanMachine, nameof(scanMachine));

            // Do not record software until the definition is a complete one
            if (!title.IsCompleteDefinition)
                return;

            if (!ContainsScanMachine(scanMachine))
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.ScanMachineNotInResultBatch_1, scanMachine.Name));

            // Uses the batch's shared title for this UniqueId, so the id assigned by the title
            // merge reaches every detected copy via PrepareInsert.
            var detectedSw = new DetectedSoftware(_softwareTitles.GetOrAdd(title.UniqueId, title), languageId)
            {
                InstallDate = installDate,
                EstimatedSize = estimatedSize,
            };
            
            // The result object is built on every call even when the machine already has one; only
            // the stored one is kept and used.
            _softwareResults.GetOrAdd(scanMachine, new DetectedSoftwareResult(scanMachine)).AddInstalledSoftware( detectedSw);
        }
        #endregion

        #region Protected Methods...
        /// <inheritdoc/>
        protected override void FilterResults(IReadOnlyCollection<ScanMachine> unwantedScanMachines)
        {
            Argument.NotNull(unwantedScanMachines, nameof(unwantedScanMachines));

            // Collects the titles seen on dropped machines so titles used only there can be
            // removed before saving.
            var unwantedTitles = new HashSet<SoftwareTitle>();
            foreach (var unwantedMachine in unwantedScanMachines)
            {
                if (_softwareResults.TryGetValue(unwantedMachine, out DetectedSoftwareResult softwareResult))
                    unwantedTitles.UnionWith(softwareResult.Titles);

                // Removal happens after the titles are read, since the result is needed to find
                // them.
                _softwareResults.TryRemove(unwantedMachine, out _);
                _deviceResults.TryRemove(unwantedMachine, out _);
            }

            // All software titles that are referenced on unwanted scan machines but are not referenced on
            // wanted scan machines must be removed from the batch.
            var wantedTitles = _softwareResults.Values.SelectMany(detectedSoftware => detectedSoftware.Titles);
            // A title also found on a kept machine stays, because the kept machine's software
            // still needs its id after the merge.
            unwantedTitles.ExceptWith(wantedTitles);
            foreach (var title in unwantedTitles)
                _softwareTitles.TryRemove(title.UniqueId, out _);
        }

        /// <inheritdoc/>
        protected override async Task SaveLeafEntityResultsAsync(Connection connection, CancellationToken cancellationToken)
        {
            // Definitions must be merged first, because hardware saving looks up definitions by
            // the ids this merge assigns.
            await SaveAssetDefinitionsAsync(connection, cancellationToken).ConfigureAwait(false);
            await SaveDetectedHardwareAsync(connection, _deviceResults.Values, cancellationToken).ConfigureAwait(false);
        }
        
        /// <inheritdoc/>
        protected override async Task SaveResultsAsync(Connection connection, CancellationToken cancellationToken)
        {
            // Titles are merged before detected software is prepared, because PrepareInsert copies
            // each title's database id.
            await SoftwareTitle.BulkMergeAsync(connection, _softwareTitles.Values, cancellationToken).ConfigureAwait(false);

            // Collect the detected software on all the machines into one flat collection (this won't have
            // duplicates).
            var detected = new HashSet<DetectedSoftware>();
            // Each machine must already be saved, else GetPreparedSoftwareForInsert throws for an
            // id of -1.
            foreach (var detectedSoftware in _softwareResults.Values)
                detected.UnionWith(detectedSoftware.GetPreparedSoftwareForInsert());

            // Then do the persistence in one operation
            var dbRepository = new DbDetectedSoftwareRepository(connection);
            await dbRepository.AddAsync(detected, cancellationToken).ConfigureAwait(false);
        }
        #endregion

        #region Private Methods...
        /// <summary>
        /// Inserts the list entries that hang off each saved asset value; does nothing when there
        /// are none.
        /// </summary>
        private static async Task BulkInsertValueListsAsync(Connection connection, Dictionary<DetectedDeviceValue, PreparedDetectedDevice> assetValues, CancellationToken cancellationToken)
        {
            var accessors = assetValues.SelectMany(pair => pair.Key.PrepareValueListInsert(pair.Value.AssetValueAccessor)).ToArray();
            if (accessors.Length == 0)
                return;

            var persister = new AssetValueListPersistManager(connection);
            await persister.BulkInsertAsync(accessors, cancellationToken).ConfigureAwait(false);
        }

        private async Task SaveAssetDefinitionsAsync(Connection connection, CancellationToken cancellationToken)
        {
            var manager = new AssetDefinitionPersistManager(connection);
            // The merge returns accessors holding database ids; each is matched back to the
            // batch's instance by definition equality.
            var accessors = await manager.BulkMergeAsync(_assetDefinitions.Values.Select(definition => definition.Accessor), cancellationToken).ConfigureAwait(false);
            foreach (var accessor in accessors)
            {
                var assetDefinition = AssetDefinition.Bind(accessor);
                // The id is written into the shared instance's accessor so values bound to it and
                // the lookup in hardware saving see it.
                _assetDefinitions[assetDefinition].Accessor._data.Id= assetDefinition.Id;
            }
        }
        private async Task SaveDetectedHardwareAsync(Connection connection, IEnumerable<DetectedDeviceResult> detectedHardware, CancellationToken cancellationToken)
        {
            // Equal values from different machines are reduced to one before the merge;
            // ToDictionary throws if two distinct prepared entries share a device value.
            var assetValues = detectedHardware.SelectMany(result => result.PrepareForInsert()).Distinct().ToDictionary(t => t.DetectedDeviceValue);

            var persister = new AssetValuePersistManager(connection);
            var valueAccessors = await persister.BulkMergeAsync(connection, assetValues.Values.Select(v => v.AssetValueAccessor), cancellationToken).ConfigureAwait(false);

            // Keys on definition ids, so SaveAssetDefinitionsAsync must have run; duplicate ids
            // would throw here.
            var definitions = _assetDefinitions.Values.ToDictionary(definition => definition.Id);
            foreach (var valueAccessor in valueAccessors)
            {
                // Binding rebuilds a device value equal to the prepared one, so the returned id
                // can be written back through the dictionary.
                var assetValue = DetectedDeviceValue.Bind(valueAccessor, definitions[valueAccessor.AssetDefinitionId]);
                assetValues[assetValue].AssetValueAccessor.Id = valueAccessor.Id;
            }

            // Value lists need the asset value ids set above, so they are inserted last.
            await BulkInsertValueListsAsync(connection, assetValues, cancellationToken).ConfigureAwait(false);            
        }
        #endregion
    }
}
