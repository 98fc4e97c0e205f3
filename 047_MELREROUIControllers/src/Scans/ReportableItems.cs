using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using MELRERO.Data.Protect.Scans;

namespace MELRERO.UI.Controllers.Scans
{
    /// <summary>
    /// Provides a grouping of event summary that have been deemed as 'reportable' when treating individual components of a service provider as a single instance.
    /// </summary>
    public sealed class ReportableItems
    {
        #region Fields
        private readonly IReadOnlyList<EventSummary> _allPlatformPatchScans;
        private readonly IReadOnlyList<EventSummary> _assetScans;
        private readonly IReadOnlyList<EventSummary> _linuxPatchDeployments;
        private readonly IReadOnlyList<EventSummary> _powerStatusScans;
        private readonly IReadOnlyList<EventSummary> _windowsPatchDeployments;
        private readonly IReadOnlyList<EventSummary> _windowsPatchScans;
        #endregion

        #region Construction
        /// <summary>
        /// Each list may be null; it is stored as a shared empty array, so every property always
        /// returns a non-null list.
        /// </summary>
        internal ReportableItems(IReadOnlyList<EventSummary> windowsPatchScans, IReadOnlyList<EventSummary> allPlatformsPatchScans, IReadOnlyList<EventSummary> windowsPatchDeployments, IReadOnlyList<EventSummary> assetScans, IReadOnlyList<EventSummary> powerStatusScans, IReadOnlyList<EventSummary> linuxPatchDeployments)
        {
            // The argument order differs from the field order; Windows patch scans come first and
            // all-platform scans second, so keep callers aligned with this signature.
            _windowsPatchScans = windowsPatchScans ?? Array.Empty<EventSummary>();
            _allPlatformPatchScans = allPlatformsPatchScans ?? Array.Empty<EventSummary>();
            _windowsPatchDeployments = windowsPatchDeployments ?? Array.Empty<EventSummary>();
            _assetScans = assetScans ?? Array.Empty<EventSummary>();
            _powerStatusScans = powerStatusScans ?? Array.Empty<EventSummary>();
            _linuxPatchDeployments = linuxPatchDeployments ?? Array.Empty<EventSummary>();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets all reportable items that are related to <see cref="SummaryType.PatchScan"/> events in the context of all platforms.
        /// </summary>
        /// <value>
        /// The summary of <see cref="SummaryType.PatchScan"/> events.
        /// </value>
        public IReadOnlyList<EventSummary> AllPlatformsPatchScans
        {
            get { return _allPlatformPatchScans; }
        }

        /// <summary>
        /// Gets all reportable items that are related to <see cref="SummaryType.AssetScan"/> events.
        /// </summary>
        /// <value>
        /// The summary of <see cref="SummaryType.AssetScan"/> events.
        /// </value>
        public IReadOnlyList<EventSummary> AssetScans
        {
            get { return _assetScans; }
        }
        /// <summary>
        /// Gets all reportable items that are related to <see cref="SummaryType.LinuxPatchDeployment"/> events.
        /// </summary>
        /// <value>
        /// The summary of <see cref="SummaryType.LinuxPatchDeployment"/> events.
        /// </value>
        public IReadOnlyList<EventSummary> LinuxPatchDeployments
        {
            get { return _linuxPatchDeployments; }
        }
        /// <summary>
        /// Gets all reportable items that are related to <see cref="SummaryType.PowerStatusScan"/> events.
        /// </summary>
        /// <value>
        /// The summary of <see cref="SummaryType.PowerStatusScan"/> events.
        /// </value>
        public IReadOnlyList<EventSummary> PowerStatusScans
        {
            get { return _powerStatusScans; }
        }

        /// <summary>
        /// Gets all reportable items that are related to <see cref="SummaryType.PatchDeployment"/> events.
        /// </summary>
        /// <value>
        /// The summary of <see cref="SummaryType.PatchDeployment"/> events.
        /// </value>
        public IReadOnlyList<EventSummary> WindowsPatchDeployments
        {
            get { return _windowsPatchDeployments; }
        }

        /// <summary>
        /// Gets all reportable items that are related to <see cref="SummaryType.PatchScan"/> events in the context of Windows only.
        /// </summary>
        /// <value>
        /// The summary of <see cref="SummaryType.PatchScan"/> events.
        /// </value>
        public IReadOnlyList<EventSummary> WindowsPatchScans
        {
            get { return _windowsPatchScans; }
        }
        #endregion
    }
}
