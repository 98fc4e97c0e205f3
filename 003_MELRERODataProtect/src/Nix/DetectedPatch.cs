using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;
using MELRERO.Data.Protect.Nix.DbAccess;

namespace MELRERO.Data.Protect.Nix
{
    /// <summary>
    /// Represents patches detected by Nix scans.
    /// </summary>
    public sealed class DetectedPatch : IEquatable<DetectedPatch>
    {
        #region Fields

        /// <summary>
        /// The accessor holds the state of the row itself, so the properties read through it and
        /// PrepareForInsert changes it in place.
        /// </summary>
        private readonly DetectedPatchAccessor _accessor;
        private readonly IReadOnlyList<PatchTrace> _patchTraces;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DetectedPatch"/> class.
        /// </summary>
        /// <param name="installState">The state of the patch on the machine.</param>
        /// <param name="languageId">A patch language identifier.</param>
        /// <param name="patchId">The patch unique identifier.</param>
        /// <param name="patchTraces">A list of traces that preceded this one.</param>
        /// <exception cref="ArgumentNullException">On argument null.</exception>
        public DetectedPatch(InstallState installState, int? languageId, Guid patchId, IReadOnlyList<PatchTrace> patchTraces)
        {
            Argument.NotNull(patchTraces, nameof(patchTraces));

            // Id and ScanMachineId start at -1 until the patch is saved and bound to a machine.
            _accessor = new DetectedPatchAccessor
            {
                Id = -1,
                InstallState = (byte)installState,
                Language = languageId,
                PatchId = patchId,
                ScanMachineId = -1
            };

            _patchTraces = patchTraces;
        }

        /// <summary>
        /// Used when reading from the database; the traces are copied into an array so the list
        /// belongs to this instance.
        /// </summary>
        private DetectedPatch(DetectedPatchAccessor accessor, IEnumerable<PatchTrace> patchTraces)
        {
            _accessor = accessor;
            _patchTraces = patchTraces.ToArray();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the identifier of the detected patch record.
        /// </summary>
        /// <value>This identifier is -1 on insert.</value>
        public long Id
        {
            get { return _accessor.Id; }
        }

        /// <summary>
        /// The patch installation state.
        /// </summary>
        public InstallState InstallState
        {
            get { return (InstallState)_accessor.InstallState; }
        }

        /// <summary>
        /// Gets the detected patch language.
        /// </summary>
        public int? Language
        {
            get { return _accessor.Language; }
        }

        /// <summary>
        /// Gets the detected patch unique identifier.
        /// </summary>
        public Guid PatchId
        {
            get { return _accessor.PatchId; }
        }

        /// <summary>
        /// Gets the traces which preceded this one.
        /// </summary>
        public IReadOnlyList<PatchTrace> PatchTraces
        {
            get { return _patchTraces; }
        }

        /// <summary>
        /// Gets the scan machine that hold this detected patch.
        /// </summary>
        public int ScanMachineId
        {
            get { return _accessor.ScanMachineId; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Determine whether the specified <see cref="object"/> is equal to the current <see cref="ST.Data.Protect.Nix.DetectedPatch"/>.
        /// </summary>
        /// <param name="obj">The <see cref="Object"/> to compare with the current <see cref="ST.Data.Protect.Nix.DetectedPatch"/>.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="Object"/> is equal to the current
        /// <see cref="ST.Data.Protect.Nix.DetectedPatch"/>; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as DetectedPatch);
        }

        ///<inheritdoc cref="object.GetHashCode"/>
        public override int GetHashCode()
        {
            // Uses only PatchId and InstallState, the same fields as Equals; language and
            // identifiers are left out, so two patches that differ only in language are equal.
            return _accessor.PatchId.GetHashCode() ^ _accessor.InstallState.GetHashCode();
        }

        /// <summary>
        /// Determine whether the specified <see cref="ST.Data.Protect.Nix.DetectedPatch"/> is equal to the current <see cref="ST.Data.Protect.Nix.DetectedPatch"/>.
        /// </summary>
        /// <param name="other">The <see cref="ST.Data.Protect.Nix.DetectedPatch"/> to compare with the current <see cref="ST.Data.Protect.Nix.DetectedPatch"/>.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="ST.Data.Protect.Nix.DetectedPatch"/> is equal to the current
        /// <see cref="ST.Data.Protect.Nix.DetectedPatch"/>; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(DetectedPatch other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Equal when both the patch identifier and the install state match.
            if (_accessor.PatchId.Equals(other._accessor.PatchId))
            {
                return _accessor.InstallState.Equals(other._accessor.InstallState);
            }

            return false;
        }
        #endregion

        internal static DetectedPatch[] Bind(IList<DetectedPatchAccessor> detectedPatchAccessors, IEnumerable<PatchTraceAccessor> patchTraceAccessors)
        {
            // Returns a shared empty array without building the trace lookup.
            if (detectedPatchAccessors.Count == 0)
            {
                return Array.Empty<DetectedPatch>();
            }

            // Groups the traces by detected patch identifier so that each patch finds its traces
            // in a single lookup.
            var patchTraceByDetectedPatchId = patchTraceAccessors
                    .Select((item) => new PatchTrace(item))
                    .ToLookup((id) => id.DetectedPatchId);

            return detectedPatchAccessors.Select((detectedPatchAccessor) =>
            {
                // A patch with no traces gets an empty list rather than null.
                if (patchTraceByDetectedPatchId.Contains(detectedPatchAccessor.Id))
                {
                    return new DetectedPatch(detectedPatchAccessor, patchTraceByDetectedPatchId[detectedPatchAccessor.Id]);
                }

                return new DetectedPatch(detectedPatchAccessor, Array.Empty<PatchTrace>());

            }).ToArray();
        }

        /// <summary>
        /// The argument is the scan machine identifier rather than the record's own identifier; the
        /// shared accessor changes for every holder of this instance.
        /// </summary>
        internal DetectedPatchAccessor PrepareForInsert(int id)
        {
            _accessor.ScanMachineId = id;

            return _accessor;
        }
    }
}
