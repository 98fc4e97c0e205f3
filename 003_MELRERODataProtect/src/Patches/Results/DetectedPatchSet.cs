using System.Collections;
using System.Collections.Generic;

namespace MELRERO.Data.Protect.Patches.Results
{
    /// <summary>
    /// Stores a collection of unique <see cref="DetectedPatchResult"/> instances.
    /// </summary>
    internal sealed class DetectedPatchSet : IEnumerable<DetectedPatchResult>
    {
        /// <summary>
        /// Maps each result to itself so an equal candidate can be resolved to the instance stored
        /// first, not just tested for presence.
        /// </summary>
        private readonly Dictionary<DetectedPatchResult, DetectedPatchResult> _detectedPatches = new Dictionary<DetectedPatchResult, DetectedPatchResult>();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Gets an enumerator for the instance.
        /// </summary>
        /// <returns>An enumerator for the instance.</returns>
        public IEnumerator<DetectedPatchResult> GetEnumerator() => _detectedPatches.Values.GetEnumerator();

        /// <summary>
        /// Determines whether the collection contains the specified <see cref="DetectedPatchResult"/> instance.
        /// </summary>
        /// <param name="detectedPatchResult">The <see cref="DetectedPatchResult"/> instance to find in the collection.</param>
        /// <returns><see langword="true"/> if the collection contains the specified <see cref="DetectedPatchResult"/> instance; <see langword="false"/> otherwise.</returns>
        internal bool Contains(DetectedPatchResult detectedPatchResult)
        {
            // True only for the very instance that was stored; an equal but separate result
            // returns false.
            return _detectedPatches.TryGetValue(detectedPatchResult, out var existingDetectedPatch)
                && ReferenceEquals(detectedPatchResult, existingDetectedPatch);
        }

        /// <summary>
        /// Returns the stored instance when an equal result exists, discarding the candidate.
        /// Otherwise the candidate is stored and returned. Later candidates never replace the
        /// first.
        /// </summary>
        internal DetectedPatchResult GetOrAdd(DetectedPatchResult candidate)
        {
            if (!_detectedPatches.TryGetValue(candidate, out DetectedPatchResult? existingDetectedPatch))
            {
                existingDetectedPatch = candidate;
                _detectedPatches.Add(existingDetectedPatch, existingDetectedPatch);
            }

            return existingDetectedPatch;
        }
    } // end of class DetectedPatchSet
}
