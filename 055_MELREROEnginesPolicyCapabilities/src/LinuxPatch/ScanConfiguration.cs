using System;
using MELRERO.Core;

namespace MELRERO.Engines.Policy.Capabilities.LinuxPatch
{
    /// <summary>
    /// Defines the scanning properties included in a LinuxPatchOperation.
    /// </summary>
    public sealed class ScanConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ScanConfiguration"/> class.
        /// </summary>
        /// <param name="filter">The patch filter.</param>
        /// <exception cref="ArgumentNullException"><paramref name="filter"/> is <c>null</c>.</exception>
        public ScanConfiguration(PatchScanFilter filter) : this(new PatchGroup(), filter)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScanConfiguration"/> class.
        /// </summary>
        /// <param name="patchGroup">The patch group.</param>
        /// <param name="filter">The filter.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="patchGroup"/> is <c>null</c>.or
        /// <paramref name="filter"/> is <c>null</c>.
        /// </exception>
        public ScanConfiguration(PatchGroup patchGroup, PatchScanFilter filter)
        {
            Argument.NotNull(patchGroup, nameof(patchGroup));
            Argument.NotNull(filter, nameof(filter));
            _scanFilter = filter;
            _patchGroup = patchGroup;
            // By default, missing and explicitly installed patches are reported. Effectively
            // installed and replaced patches are off until they are set.
            _reportMissing = true;
            _reportExplicitlyInstalled = true;
        }

        /// <summary>
        /// Gets the patch group.
        /// </summary>
        /// <value>
        /// The patch group.
        /// </value>
        public PatchGroup PatchGroup
        {
            get
            {
                return _patchGroup;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the agent is asked to report patches that are effectively installed (current version or newer than current version is installed).
        /// </summary>
        /// <value>
        /// <c>true</c> provide information about effectively installed patches in the results.
        /// </value>
        public bool ReportEffectivelyInstalled
        {
            get
            {
                return _reportEffectivelyInstalled;
            }

            set
            {
                _reportEffectivelyInstalled = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the agent is asked to report patches that are explicitly installed (current version is installed).
        /// </summary>
        /// <value>
        /// <c>true</c> provide information about explicitly installed patches in results.
        /// </value>
        public bool ReportExplicitlyInstalled
        {
            get
            {
                return _reportExplicitlyInstalled;
            }

            set
            {
                _reportExplicitlyInstalled = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the agent is asked to report on missing patches.
        /// </summary>
        /// <value>
        /// <c>true</c> the agent is asked to report on missing patches (default);<c>false</c> the agent is not asked to report on missing patches.
        /// </value>
        public bool ReportMissing
        {
            get
            {
                return _reportMissing;
            }

            set
            {
                _reportMissing = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the agent is asked to report patches that are replaced by other installed patches. This flag is valid only only if the
        /// <see cref="ReportMissing" /> flag is set.
        /// </summary>
        /// <value>
        /// <c>true</c> provide information about replaced patches in the results.
        /// </value>
        public bool ReportReplaced
        {
            get
            {
                return _reportReplaced;
            }

            set
            {
                _reportReplaced = value;
            }
        }

        /// <summary>
        /// Gets the scan filter.
        /// </summary>
        /// <value>
        /// The scan filter.
        /// </value>
        public PatchScanFilter ScanFilter
        {
            get
            {
                return _scanFilter;
            }
        }

        private readonly PatchGroup _patchGroup;
        private readonly PatchScanFilter _scanFilter;
        private bool _reportEffectivelyInstalled;
        private bool _reportExplicitlyInstalled;
        private bool _reportMissing;
        private bool _reportReplaced;
    }
}
