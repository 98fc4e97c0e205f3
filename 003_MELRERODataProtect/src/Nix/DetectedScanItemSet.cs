namespace MELRERO.Data.Protect.Nix
{
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Keeps one result per DetectedPatch key so repeated candidates collapse onto the first one
    /// stored.
    /// </summary>
    internal sealed class DetectedScanItemSet : IEnumerable<DetectedPatchResult>
    {
        /// <summary>
        /// Keyed by DetectedPatch, so uniqueness follows DetectedPatch's own equality, not
        /// DetectedPatchResult's.
        /// </summary>
        private readonly Dictionary<DetectedPatch, DetectedPatchResult> _detectedPatches = 
            new Dictionary<DetectedPatch, DetectedPatchResult>();

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IEnumerator<DetectedPatchResult> GetEnumerator()
        {
            return _detectedPatches.Values.GetEnumerator();
        }

        /// <summary>
        /// Callers should use the returned instance; it may differ from the candidate passed in.
        /// </summary>
        internal DetectedPatchResult GetOrAdd(DetectedPatchResult candidate)
        {
            if (!_detectedPatches.TryGetValue(candidate.DetectedPatch, out var realCandidate))
            {
                // We don't have an actual candidate, so we'll use the one that came in and add it to our hash.
                realCandidate = candidate;
                _detectedPatches.Add(realCandidate.DetectedPatch, realCandidate);
            }

            return realCandidate;
        }
    }
}
