/*
 * Pairs a scan machine with one detected patch and defines equality on the machine and the patch's
 * PatchId. Two results built from different DetectedPatch objects for the same patch on the same
 * machine therefore compare equal.
 */
namespace MELRERO.Data.Protect.Nix
{
    using System;

    using MELRERO.Core;
    using MELRERO.Data.Protect.Results;

    public sealed class DetectedPatchResult : IEquatable<DetectedPatchResult>
    {
        private readonly DetectedPatch _detectedPatch;
        private readonly ScanMachine _scanMachine;

        public DetectedPatchResult(ScanMachine scanMachine, DetectedPatch detectedPatch)
        {
            Argument.NotNull(scanMachine, nameof(scanMachine));
            Argument.NotNull(detectedPatch, nameof(detectedPatch));

            _detectedPatch = detectedPatch;
            _scanMachine = scanMachine;
        }

        public DetectedPatch DetectedPatch => _detectedPatch;

        public ScanMachine ScanMachine => _scanMachine;

        public override bool Equals(object obj)
        {
            return Equals(obj as DetectedPatchResult);
        }

        public override int GetHashCode()
        {
            // Hashes the same two values that Equals compares, so equal results always share a
            // hash code.
            return _scanMachine.GetHashCode() ^ _detectedPatch.PatchId.GetHashCode();
        }

        public bool Equals(DetectedPatchResult other)
        {
            // Null is checked before the reference shortcut, so a null argument never reaches the
            // field comparison.
            if (other == null)
            {
                return false;
            }

            // ReSharper disable once PossibleUnintendedReferenceComparison
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return _scanMachine.Equals(other._scanMachine) && _detectedPatch.PatchId.Equals(other._detectedPatch.PatchId);
        }
    }
}
