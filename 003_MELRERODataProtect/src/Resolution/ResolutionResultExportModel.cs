/*
 * Holds the resolution results and scans read for an export as two read-only lists. Bind is the
 * only way to build one: it rejects null lists and converts each accessor through its entity's own
 * Bind.
 */
using System.Collections.Generic;

using MELRERO.Core;
using MELRERO.Data.Protect.Properties;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Protect.Resolution.DbAccess;
using MELRERO.Data.Protect.Scans.DbAccess;

namespace MELRERO.Data.Protect.Resolution
{
    public sealed class ResolutionResultExportModel 
    {
        private readonly ResolutionResult[] _resolutionResults;
        private readonly Scan[] _scans;

        private ResolutionResultExportModel(ResolutionResult[] resolutionResults, Scan[] scans)
        {
            _resolutionResults = resolutionResults;
            _scans = scans;
        }

        public IReadOnlyList<ResolutionResult> ResolutionResults => _resolutionResults;
        public IReadOnlyList<Scan> Scans => _scans;

        /// <summary>
        /// Empty lists give an empty model. The two lists are not matched against each other here.
        /// </summary>
        internal static ResolutionResultExportModel Bind(IList<ResolutionResultAccessor> resolutionResultAccessors, IList<ScansAccessor> scansAccessors)
        {
            Argument.NotNull(resolutionResultAccessors, nameof(resolutionResultAccessors));
            Argument.NotNull(scansAccessors, nameof(scansAccessors));

            var resolutionResults = ResolutionResult.Bind(resolutionResultAccessors);
            var scans = Scan.Bind(scansAccessors);

            return new ResolutionResultExportModel(resolutionResults, scans);
        }
    }
}
