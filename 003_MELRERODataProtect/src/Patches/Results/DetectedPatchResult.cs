using System;
using MELRERO.Core;

using MELRERO.Data.Protect.Results;
using MELRERO.Data.Protect.Scans.DbAccess;

namespace MELRERO.Data.Protect.Patches.Results
{
    /// <summary>
    /// Represents the result of the detection of a patch in a specific product at a specific scan machine.
    /// </summary>
    public sealed class DetectedPatchResult : IEquatable<DetectedPatchResult>
    {
        private readonly DetectedPatch _detectedPatch;
        private readonly PatchProductLevel _patchAppliesToProduct;
        private readonly ScanMachine _scanMachine;

        /// <summary>
        /// Skips argument checks, so callers must pass non-null arguments; the supplied detected
        /// patch is kept as is rather than rebuilt from the product level.
        /// </summary>
        internal DetectedPatchResult(ScanMachine scanMachine, DetectedPatch detectedPatch, PatchProductLevel appliesToProduct)
        {
            _detectedPatch = detectedPatch;
            _patchAppliesToProduct = appliesToProduct;
            _scanMachine = scanMachine;
        }

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="scanMachine">The scan machine where the detection was performed.</param>
        /// <param name="trace">The trace where the detection succeeded.</param>
        /// <param name="appliesToProduct">The product the detected patch applies to.</param>
        /// <param name="installState">The install state of the patch.</param>
        public DetectedPatchResult(ScanMachine scanMachine, PatchTrace? trace, PatchProductLevel appliesToProduct, ItemType installState)
                : this(scanMachine, trace, appliesToProduct, installState, null)
        { }

        /// <summary>
        /// Creates a new instance for a SQL patch.
        /// </summary>
        /// <param name="scanMachine">The scan machine where the detection was performed.</param>
        /// <param name="trace">The trace where the detection succeeded.</param>
        /// <param name="appliesToProduct">The product the detected patch applies to.</param>
        /// <param name="installState">The install state of the patch.</param>
        /// <param name="sqlInstance">The SQL instance for SQL patches.</param>
        public DetectedPatchResult(ScanMachine scanMachine, PatchTrace? trace, PatchProductLevel appliesToProduct, ItemType installState, string? sqlInstance)
        {
            Argument.NotNull(scanMachine, nameof(scanMachine));

            Argument.NotNull(appliesToProduct, nameof(appliesToProduct));

            // Whether the patch is a service pack comes from the product level, so it is never
            // passed in separately.
            _detectedPatch = new DetectedPatch(appliesToProduct.Patch.IsServicePack, installState, trace, sqlInstance);
            _patchAppliesToProduct = appliesToProduct;
            _scanMachine = scanMachine;
        }

        /// <summary>
        /// Gets the patch that was detected.
        /// </summary>
        public DetectedPatch DetectedPatch => _detectedPatch;

        /// <summary>
        /// Gets the install state of the patch.
        /// </summary>
        public ItemType InstallState => _detectedPatch.InstallState;

        /// <summary>
        /// Gets the product the detected patch applies to.
        /// </summary>
        public PatchProductLevel PatchAppliesToProduct => _patchAppliesToProduct;

        /// <summary>
        /// Gets the product the detected patch applies to.
        /// </summary>
        /// <remarks>
        /// This is the same as <see cref="PatchAppliesToProduct"/>.
        /// </remarks>
        internal PatchProductLevel PatchProductLevel => _patchAppliesToProduct;

        /// <summary>
        /// Gets the scan machine where the detection was performed.
        /// </summary>
        public ScanMachine ScanMachine => _scanMachine;

        /// <summary>
        /// Gets or sets the trace where the detection succeeded.
        /// </summary>
        internal PatchTrace Trace
        {
            get => _detectedPatch.Trace;
            set => _detectedPatch.Trace = value;
        }

        /// <summary>
        /// A non-result or null falls through to the typed overload, which returns false.
        /// </summary>
        public override bool Equals(object obj) => Equals(obj as DetectedPatchResult);

        public override int GetHashCode()
        {
            // Hashes the same three values Equals compares; the trace and install state are left
            // out, so results that differ only there collide and compare equal.
            return _scanMachine.GetHashCode()
                ^ _patchAppliesToProduct.GetHashCode()
                ^ (_detectedPatch.SqlInstance == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(_detectedPatch.SqlInstance));
        }

        public bool Equals(DetectedPatchResult other)
        {
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;

            // Identity is machine, product level and SQL instance, with the instance compared
            // ignoring case, so "SQLEXPRESS" and "sqlexpress" are the same result. Two null
            // instances are equal.
            return _scanMachine.Equals(other._scanMachine)
                && _patchAppliesToProduct.Equals(other._patchAppliesToProduct)
                && StringComparer.OrdinalIgnoreCase.Equals(_detectedPatch.SqlInstance, other._detectedPatch.SqlInstance);
        }

        /// <summary>
        /// Prepares a <see cref="ScanItemsAccessor"/> instance from the data contained in <see cref="DetectedPatch"/>.
        /// </summary>
        /// <returns>Returns a <see cref="ScanItemsAccessor"/> instance prepared for insertion.</returns>
        /// <exception cref="Exception">Thrown if binding fails. See exception for details.</exception>
        internal ScanItemsAccessor PrepareForInsert()
        {
            // Passes the product level id as well as the product-level entry id; both come from
            // the same applies-to object.
            return _detectedPatch.PrepareForInsert(_scanMachine.Id, _patchAppliesToProduct.ProductLevelId, _patchAppliesToProduct.Id);
        }
    } // end of class DetectedPatchResult
}
