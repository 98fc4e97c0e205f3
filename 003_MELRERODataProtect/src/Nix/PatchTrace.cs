using MELRERO.Core;
using MELRERO.Data.Protect.Nix.DbAccess;

namespace MELRERO.Data.Protect.Nix
{
    /// <summary>
    ///     Contains information about a patch that is expected to installed vs what actually is installed.
    /// </summary>
    public sealed class PatchTrace
    {
        private readonly PatchTraceAccessor _accessor;

        public PatchTrace(ConclusionCode conclusionCode, string name, string versionExpected,
            string versionFound, string releaseExpected, string releaseFound)
        {
            // The name must not be null or empty. The version and release strings may be null.
            Argument.NotNullOrEmpty(name, nameof(name));
            _accessor = new PatchTraceAccessor
            {
                Id = -1L,
                ConclusionCode = (byte) conclusionCode,
                DetectedPatchId = -1L,
                Name = name,
                VersionExpected = versionExpected,
                VersionFound = versionFound,
                ReleaseExpected = releaseExpected,
                ReleaseFound = releaseFound
            };
        }

        internal PatchTrace(PatchTraceAccessor accessor)
        {
            _accessor = accessor;
        }

        /// <summary>
        ///     Conclusion of the patch
        /// </summary>
        public ConclusionCode ConclusionCode => (ConclusionCode) _accessor.ConclusionCode;

        public long DetectedPatchId => _accessor.DetectedPatchId;

        /// <summary>
        ///     ID
        /// </summary>
        public long Id => _accessor.Id;

        /// <summary>
        ///     Name of the patch
        /// </summary>
        public string Name => _accessor.Name;

        /// <summary>
        ///     Release information of expected patch
        /// </summary>
        public string ReleaseExpected => _accessor.ReleaseExpected;

        /// <summary>
        ///     Release information of actual patch that is up for assessment
        /// </summary>
        public string ReleaseFound => _accessor.ReleaseFound;

        /// <summary>
        ///     Version of expected patch.
        /// </summary>
        public string VersionExpected => _accessor.VersionExpected;

        /// <summary>
        ///     Version of the actual patch that is up for assessment.
        /// </summary>
        public string VersionFound => _accessor.VersionFound;

        /// <summary>
        /// Returns underneath accessor by setting the patch id of <see cref="PatchTraceAccessor.DetectedPatchId"/>.
        /// </summary>
        /// <param name="id">Patch id from the database</param>
        /// <returns>Underlying Accessor</returns>
        internal PatchTraceAccessor PrepareForInsert(long id)
        {
            // This changes the shared accessor in place, so the trace object itself now reports
            // the new DetectedPatchId as well.
            _accessor.DetectedPatchId = id;

            return _accessor;
        }
    }
}
