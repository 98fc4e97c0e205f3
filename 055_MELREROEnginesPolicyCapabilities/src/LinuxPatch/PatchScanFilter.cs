using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;
using MELRERO.Engines.Policy.Capabilities.Patch;

namespace MELRERO.Engines.Policy.Capabilities.LinuxPatch
{
    public sealed class PatchScanFilter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PatchScanFilter"/> class. This overload asks the agent to scan for all missing patches.
        /// </summary>
        public PatchScanFilter()
        {
            // Filter stays null in this case, and LinuxPatchTaskOp uses that null to decide
            // whether to leave out the filters element.
            _scanForEverything = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PatchScanFilter"/> class. This overload asks the agent to scan for types of patches contained in the <paramref name="filter"/>
        /// argument.
        /// </summary>
        /// <param name="filter">A list of patch types and severity levels that the agent will scan for when looking for missing patches.</param>
        /// <exception cref="ArgumentNullException"><paramref name="filter"/> is <c>null</c>.</exception>
        /// <exception cref="ArgumentException"><paramref name="filter" /> is empty.</exception>
        public PatchScanFilter(IReadOnlyCollection<(PatchSeverity severity, PatchType patchType)> filter)
        {
            Argument.NotNullOrEmpty(filter, nameof(filter));
            // The list is copied, so later changes made by the caller do not affect the filter.
            _filter = filter.ToArray();
            _scanForEverything = false;
        }

        /// <summary>
        /// Gets the list of pairs represenging filters for specific patch types. Not <c>null</c> if the <see cref="ScanForEverything"/> property returns <c>false</c>.
        /// </summary>
        /// <value>
        /// The patch scan criteria filter list.
        /// </value>
        public IReadOnlyList<(PatchSeverity severity, PatchType patchType)> Filter
        {
            get
            {
                return _filter;
            }
        }

        /// <summary>
        /// Gets a value indicating whether agent will scan for all missing patches.
        /// </summary>
        /// <value>
        ///   <c>true</c> agent will scan for all missing patches; otherwise, <c>false</c>.
        /// </value>
        public bool ScanForEverything
        {
            get
            {
                return _scanForEverything;
            }
        }

        private readonly (PatchSeverity, PatchType)[] _filter;

        private readonly bool _scanForEverything;
    }
}
