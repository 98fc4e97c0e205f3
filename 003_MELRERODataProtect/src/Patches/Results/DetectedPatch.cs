using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MELRERO.Core;
using MELRERO.Data.Protect.Patches.Results.DbAccess;
using MELRERO.Data.Protect.Properties;
using MELRERO.Data.Protect.Scans.DbAccess;

namespace MELRERO.Data.Protect.Patches.Results
{
    /// <summary>
    /// Stores the results of a PspDetector.exe scan.
    /// </summary>
    /// <remarks>
    /// This entity is persisted to the Result database's ScanItems table.
    /// </remarks>
    public sealed class DetectedPatch
    {
        /// <summary>
        /// Holds every persisted column; most properties read and write straight through to it.
        /// </summary>
        private readonly ScanItemsAccessor _accessor;
        /// <summary>
        /// Fixed at construction; decides whether a stored item type of 0 reads back as
        /// MissingServicePack in InstallState.
        /// </summary>
        private readonly bool _isServicePack;
        /// <summary>
        /// Null when the scan item has no trace or its trace id is not among the loaded traces.
        /// </summary>
        private PatchTrace _trace;

        /// <summary>
        /// Gets or sets the string of the aggregated scan results found.
        /// </summary>
        /// <remarks>
        /// The length must be [0, 2048].
        /// </remarks>
        public string ActualTrace
        {
            get { return _accessor.ActualTrace; }
            set { _accessor.ActualTrace = value; }
        }

        /// <summary>
        /// Gets or sets the aggregation mode to use for the scan results.
        /// </summary>
        public EvidenceRule EvidenceRule
        {
            get
            {
                // A null column reads as None rather than throwing on the cast.
                return _accessor.EvidenceRule == null
                           ? EvidenceRule.None
                           : (EvidenceRule)_accessor.EvidenceRule.Value;
            }
            set { _accessor.EvidenceRule = (short)value; }
        }

        /// <summary>
        /// Gets or sets the comma separated list of the expected patch scan results.
        /// </summary>
        /// <remarks>
        /// The length must be [0, 2048].
        /// </remarks>
        public string ExpectedTrace
        {
            get { return _accessor.ExpectedTrace; }
            set { _accessor.ExpectedTrace = value; }
        }

        /// <summary>
        /// Gets the identity for this instance.
        /// </summary>
        public long Id
        {
            get { return _accessor.ItemID; }
        }

        /// <summary>
        /// Gets or sets the identity of the user that installed the detected patch.
        /// </summary>
        /// <remarks>
        /// The length must be [0, 256].
        /// </remarks>
        public string InstalledBy
        {
            get { return _accessor.InstalledBy; }
            // Longer values are cut to 256 characters instead of being rejected, so the column
            // limit always holds.
            set { _accessor.InstalledBy = value == null ? null : value.Chop(256); }
        }

        /// <summary>
        /// Gets or sets the Date that the item was installed.
        /// </summary>
        public DateTime? InstalledOn
        {
            get { return _accessor.InstalledOn; }
            set { _accessor.InstalledOn = value; }
        }

        /// <summary>
        /// Gets the state the item is in.
        /// </summary>
        public ItemType InstallState
        {
            get
            {
                // Item type 0 only means MissingServicePack when the patch product level is a
                // service pack; otherwise 0 is cast as is. A null column becomes Invalid in both
                // properties.
                return _isServicePack && _accessor.ItemType == 0
                           ? ItemType.MissingServicePack
                           : (_accessor.ItemType.HasValue ? (ItemType)_accessor.ItemType.Value : ItemType.Invalid);
            }
        }

        /// <summary>
        /// Gets the type of the detected patch.
        /// </summary>
        public ItemType ItemType
        {
            get { return _accessor.ItemType.HasValue ? (ItemType)_accessor.ItemType.Value : ItemType.Invalid; }
        }

        /// <summary>
        /// Gets or sets the integer assigned to the language used by this detected patch.
        /// </summary>
        /// <remarks>
        /// Values of this identifier originate from the in the Core database's Languages table.
        /// </remarks>
        public int? LanguageId
        {
            get { return _accessor.Language; }
            set { _accessor.Language = value; }
        }

        /// <summary>
        /// Gets the scan machine against which the patch was detected.
        /// </summary>
        public int? MachineId
        {
            get { return _accessor.ItemMachineID; }
        }

        /// <summary>
        /// Gets the identity of the PatchProductLevel this detected patch represents.
        /// </summary>
        public int PatchProductLevelId
        {
            get { return _accessor.ItempspplID; }
        }

        /// <summary>
        /// Gets the SQL server instance against which the patch was detected.
        /// </summary>
        public string SqlInstance
        {
            get { return _accessor.ItemInstanceName; }
        }

        /// <summary>
        /// Gets or sets the status message of the detected patch.
        /// </summary>
        /// <remarks>
        /// The length must be [0, 500].
        /// </remarks>
        public string StatusMessage
        {
            get { return _accessor.StatusMessage; }
            set { _accessor.StatusMessage = value; }
        }

        /// <summary>
        /// Gets or sets the identity of the status message associated with the detected patch.
        /// </summary>
        public short? StatusMessageId
        {
            get { return _accessor.StatusMessageId; }
            set { _accessor.StatusMessageId = value; }
        }

        /// <summary>
        /// Gets or sets the trace used to detect the patch.
        /// </summary>
        /// <remarks>This value cannot be null.</remarks>
        public PatchTrace Trace
        {
            get { return _trace; }
            internal set
            {
                // Only the setter rejects null; the constructors and Bind may still leave the
                // trace null.
                Argument.NotNull(value, "value");
                _trace = value;
            }
        }

        internal DetectedPatch(
            bool isServicePack,
            ItemType installState,
            PatchTrace trace,
            string sqlInstance)
            : this(isServicePack, new ScanItemsAccessor(), trace)
        {
            // -1 marks a record not yet saved; the database assigns the real identity.
            _accessor.ItemID = -1;
            // InstalledPatch is stored in the install state column as FoundPatch, so it never
            // reads back as InstalledPatch from that column.
            _accessor.InstallState = (short)(installState == ItemType.InstalledPatch
                                                 ? ItemType.FoundPatch
                                                 : installState);

            // MissingServicePack is stored as item type 0, which InstallState maps back only for
            // service packs. Invalid is stored as null, which both getters map back to Invalid.
            if (installState == ItemType.MissingServicePack)
            {
                _accessor.ItemType = 0;
            }
            else if (installState == ItemType.Invalid)
            {
                _accessor.ItemType = null;
            }
            else
            {
                _accessor.ItemType = (byte)installState;
            }

            _accessor.ItemInstanceName = sqlInstance;
        }

        private DetectedPatch(
            bool isServicePack,
            ScanItemsAccessor scanItemsAccessor,
            PatchTrace trace)
        {
            _isServicePack = isServicePack;
            _accessor = scanItemsAccessor;
            _trace = trace;
        }

        internal static DetectedPatch Bind(
            bool isServicePack,
            ScanItemsAccessor scanItemsAccessor,
            PatchTraceAccessor traceAccessor)
        {
            return new DetectedPatch(
                isServicePack,
                scanItemsAccessor,
                PatchTrace.Bind(traceAccessor));
        }

        internal static List<DetectedPatch> Bind(
            IList<ScanItemsAccessor> scanItemsAccessors,
            IList<PatchTraceAccessor> traceAccessors,
            IReadOnlyList<PatchProductLevel> patchProductlevels)
        {
            // ToDictionary throws on duplicate ids, so each product level and trace id must appear
            // only once in the inputs.
            var patchProductLevelsDictionary = patchProductlevels.ToDictionary(p => p.Id);
            var patchTracesDictionary = PatchTrace
                .Bind(traceAccessors)
                .ToDictionary(patchTrace => patchTrace.Id);

            var detectedPatches = new List<DetectedPatch>();
            foreach (var scanItemsAccessor in scanItemsAccessors)
            {
                PatchTrace patchTrace = null;
                if (scanItemsAccessor.PatchTraceId.HasValue)
                {
                    // An unknown trace id is not an error; the patch is bound with a null trace.
                    patchTracesDictionary.TryGetValue(scanItemsAccessor.PatchTraceId.Value, out patchTrace);
                }

                PatchProductLevel patchProductLevel;
                // An unknown product level is not an error either; the patch is then treated as
                // not a service pack.
                patchProductLevelsDictionary.TryGetValue(scanItemsAccessor.ItempspplID, out patchProductLevel);

                var isServicePack = patchProductLevel != null && patchProductLevel.IsServicePack;
                detectedPatches.Add(new DetectedPatch(isServicePack, scanItemsAccessor, patchTrace));
            }

            return detectedPatches;
        }

        /// <summary>
        /// Must run after the trace and the patch product level have been saved, because their
        /// database ids are copied onto the row here.
        /// </summary>
        internal ScanItemsAccessor PrepareForInsert(int scanMachineId, int productLevelId, int patchProductLevelId)
        {
            // An unsaved trace still has id -1, which would be written as a dangling foreign key.
            // A null trace is allowed and stored as a null trace id.
            if (_trace != null && _trace.Id == -1)
            {
                throw new InvalidOperationException(
                    string.Format(
                        CultureInfo.CurrentCulture,
                        Resources.EntityMustBePersisted_1,
                        "PatchTrace"));
            }

            if (patchProductLevelId == -1)
            {
                throw new InvalidOperationException(
                    string.Format(
                        CultureInfo.CurrentCulture,
                        Resources.EntityMustBePersisted_1,
                        "PatchProductLevel"));
            }

            // Overwrites any ids already on the accessor, so the caller's values always win.
            _accessor.ItemspplID = productLevelId;
            _accessor.ItempspplID = patchProductLevelId;
            _accessor.ItemMachineID = scanMachineId;
            _accessor.PatchTraceId = _trace == null ? (int?)null : _trace.Id;
            return _accessor;
        }
    }
}
