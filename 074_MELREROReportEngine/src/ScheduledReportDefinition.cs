using System.Diagnostics.CodeAnalysis;

namespace MELRERO.ReportEngine
{
    /// <summary>
    /// Metadata for a scheduled report.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1028:EnumStorageShouldBeInt32")]
    public sealed class ScheduledReportDefinition : BaseReportDefinition
    {
        private bool _filterByDaysInPast;
        private bool _filterByMachineDomain;
        private bool _filterByMachineIPRange;
        private bool _filterByMachineTypes;
        private bool _filterByManagedGroupsAndCustomFields;
        private bool _filterByPatchGroups;
        private bool _filterByPatchResultType;
        private bool _filterBySeverity;
        /// <summary>
        /// Informational items and the aggregate query default to on. Every other filter capability
        /// defaults to off unless a definition factory sets it.
        /// </summary>
        private bool _allowInformationalItems = true;
        private bool _useAggregateQuery = true;

        /// <summary>
        /// The constructor is internal, so definitions are created only by the factories in this
        /// assembly.
        /// </summary>
        internal ScheduledReportDefinition()
        {
        }

        /// <summary>
        /// Gets a value indicating whether this report definition shows informational items.
        /// </summary>
        public bool AllowInformationalItems
        {
            get => _allowInformationalItems;
            // The setter is internal, so callers outside the assembly can read the capability but
            // not change it.
            internal set => _allowInformationalItems = value;
        }

        /// <summary>
        /// Gets a value indicating whether this report definition can be filtered based on time passed.
        /// </summary>
        public bool FilterByDaysInPast
        {
            get => _filterByDaysInPast;
            internal set => _filterByDaysInPast = value;
        }

        /// <summary>
        /// Gets a value indicating whether this report definition can be filtered based on domain membership.
        /// </summary>
        public bool FilterByMachineDomain
        {
            get => _filterByMachineDomain;
            internal set => _filterByMachineDomain = value;
        }

        /// <summary>
        /// Gets a value indicating whether this report definition can be filtered based on IP address range.
        /// </summary>
        public bool FilterByMachineIPRange
        {
            get => _filterByMachineIPRange;
            internal set => _filterByMachineIPRange = value;
        }

        /// <summary>
        /// Gets a value indicating whether this report definition can be filtered based on machine types.
        /// </summary>
        public bool FilterByMachineTypes
        {
            get => _filterByMachineTypes;
            internal set => _filterByMachineTypes = value;
        }

        /// <summary>
        /// Gets a value indicating whether this report definition can be filtered based on associated customized status.
        /// </summary>
        public bool FilterByManagedGroupsAndCustomFields
        {
            get => _filterByManagedGroupsAndCustomFields;
            internal set => _filterByManagedGroupsAndCustomFields = value;
        }

        /// <summary>
        /// Gets a value indicating whether this report definition can be filtered based on patch groups.
        /// </summary>
        public bool FilterByPatchGroups
        {
            get => _filterByPatchGroups;
            internal set => _filterByPatchGroups = value;
        }

        /// <summary>
        /// Gets a value indicating whether this report definition can be filtered based on patch results.
        /// </summary>
        public bool FilterByPatchResultType
        {
            get => _filterByPatchResultType;
            internal set => _filterByPatchResultType = value;
        }

        /// <summary>
        /// Gets a value indicating whether this report definition can be filtered based on patch severity.
        /// </summary>
        public bool FilterBySeverity
        {
            get => _filterBySeverity;
            internal set => _filterBySeverity = value;
        }

        /// <summary>
        /// Gets a value indicating whether this report definition uses the aggregate query result type, which typically performs better.
        /// </summary>
        internal bool UseAggregateQuery
        {
            get => _useAggregateQuery;
            set => _useAggregateQuery = value;
        }
    }
}
