using System;
using System.Collections.Generic;

namespace MELRERO.ReportEngine
{
    /// <summary>
    /// Represents a report state that has been saved into the Protect database.
    /// </summary>
    public sealed class ScheduledReportState
    {
        /// <summary>
        /// Both lists start empty and a null assignment resets them to empty, so readers never see
        /// null.
        /// </summary>
        private IReadOnlyList<string> _bulletins = Array.Empty<string>();
        private IReadOnlyList<int> _managedMachineIds = Array.Empty<int>();

        /// <summary>
        /// A collection of bulletin ids used to filter the report.
        /// </summary>
        public IReadOnlyList<string> Bulletins
        {
            get => _bulletins;
            // A null value is replaced with an empty array, which keeps the list from ever
            // becoming null.
            set => _bulletins = value ?? Array.Empty<string>();
        }

        /// <summary>
        /// A collection of managed machine ids used to filter the report.
        /// </summary>
        public IReadOnlyList<int> ManagedMachineIds
        {
            get => _managedMachineIds;
            // A null value becomes an empty array, the same as for Bulletins.
            set => _managedMachineIds = value ?? Array.Empty<int>();
        }
    }
}
