/*
 * Holds one report's definition: the assembly and class name that locate the report type, its
 * display name and id, and a set of values for the filters and result options the report allows.
 * Every property here can be read by anyone but set only from inside this assembly. Definitions
 * are built either through the public constructor or through the internal parameterless one
 * followed by the internal setters. ReportRunner's license check finds a definition by its
 * ClassName or its Id.
 */
using System.Reflection;

using MELRERO.BusinessObjects;

using MELRERO.Core;


namespace MELRERO.ReportEngine
{
    /// <summary>
    /// A report definition declared in code, with the filters the report allows.
    /// </summary>
    public sealed class ManualReportDefinition : BaseReportDefinition
    {
        /// <summary>
        /// Fields left without an initializer start at the language defaults: false for the flags,
        /// 0 for the days value and null for the email filter and image name.
        /// </summary>
        private bool _allowAdvancedFilter;
        private bool _allowAggregateResults;
        /// <summary>
        /// Unlike its neighbours this field is an int rather than a flag, so a definition that
        /// never sets it reads 0.
        /// </summary>
        private int _allowDaysFilter;
        /// <summary>
        /// This field, the scan filter and the simple filter are the only options that start as
        /// true, so a definition built without setting them still allows all three.
        /// </summary>
        private bool _allowProductLevelItemTypes = true;
        private bool _allowScanFilter = true;
        private bool _allowSimpleConsoleFilter;
        private bool _allowSimpleDeploymentFilter;
        private bool _allowSimpleFilter = true;
        private bool _allowSimpleGroupFilter;
        private bool _allowSimpleItemFilter;
        private bool _allowSimpleLinuxDeploymentFilter;
        private bool _allowSimpleLinuxPatchGroupFilter;
        private bool _allowSimpleOSDistributionFilter;
        private bool _allowSimpleProductsFilter;
        /// <summary>
        /// Stays null unless code in this assembly assigns it through the internal setter.
        /// </summary>
        private AutomatedEmailFilter _automatedEmailFilter;
        private bool _defaultToAnnotatedOnly;
        private bool _forceAggregateResults;
        private string _sampleImageName;

        /// <summary>
        /// The constructor sets only the identity values and the aggregate flag; every other option
        /// keeps its field default until an internal setter changes it.
        /// </summary>
        public ManualReportDefinition(string assemblyName,
                                      string className,
                                      string selectionDisplayName,
                                      ReportId id,
                                      bool allowAggregateResults)
        {
            // These four values are what ReportRunner uses to load the report class and to match
            // the definition during its license check.
            AssemblyName = assemblyName;
            ClassName = className;
            SelectionDisplayName = selectionDisplayName;
            Id = id;
            _allowAggregateResults = allowAggregateResults;
        }

        /// <summary>
        /// Leaves every value at its default so that code in this assembly can fill the definition
        /// through the internal setters, for example in an object initializer.
        /// </summary>
        internal ManualReportDefinition()
        {
        }

        public bool AllowAdvancedFilter
        {
            get => _allowAdvancedFilter;
            // Each setter is internal, so outside this assembly a definition is effectively
            // read-only after it is built.
            internal set => _allowAdvancedFilter = value;
        }

        public bool AllowAggregateResults
        {
            get => _allowAggregateResults;
            internal set => _allowAggregateResults = value;
        }

        public int AllowDaysFilter
        {
            get => _allowDaysFilter;
            internal set => _allowDaysFilter = value;
        }

        public bool AllowProductLevelItemTypes
        {
            get => _allowProductLevelItemTypes;
            internal set => _allowProductLevelItemTypes = value;
        }

        public bool AllowScanFilter
        {
            get => _allowScanFilter;
            internal set => _allowScanFilter = value;
        }

        public bool AllowSimpleConsoleFilter
        {
            get => _allowSimpleConsoleFilter;
            internal set => _allowSimpleConsoleFilter = value;
        }

        public bool AllowSimpleDeploymentFilter
        {
            get => _allowSimpleDeploymentFilter;
            internal set => _allowSimpleDeploymentFilter = value;
        }

        public bool AllowSimpleFilter
        {
            get => _allowSimpleFilter;
            internal set => _allowSimpleFilter = value;
        }

        public bool AllowSimpleGroupFilter
        {
            get => _allowSimpleGroupFilter;
            internal set => _allowSimpleGroupFilter = value;
        }

        public bool AllowSimpleItemFilter
        {
            get => _allowSimpleItemFilter;
            internal set => _allowSimpleItemFilter = value;
        }

        public bool AllowSimpleLinuxDeploymentFilter
        {
            get => _allowSimpleLinuxDeploymentFilter;
            internal set => _allowSimpleLinuxDeploymentFilter = value;
        }

        public bool AllowSimpleLinuxPatchGroupFilter
        {
            get => _allowSimpleLinuxPatchGroupFilter;
            internal set => _allowSimpleLinuxPatchGroupFilter = value;
        }

        public bool AllowSimpleOSDistributionFilter
        {
            get => _allowSimpleOSDistributionFilter;
            internal set => _allowSimpleOSDistributionFilter = value;
        }

        public bool AllowSimpleProductsFilter
        {
            get => _allowSimpleProductsFilter; 
            internal set => _allowSimpleProductsFilter = value; 
        }

        public AutomatedEmailFilter AutomatedEmailFilter
        {
            get => _automatedEmailFilter;
            internal set => _automatedEmailFilter = value;
        }

        public bool DefaultToAnnotatedOnly
        {
            get => _defaultToAnnotatedOnly;
            internal set => _defaultToAnnotatedOnly = value;
        }

        public bool ForceAggregateResults
        {
            get => _forceAggregateResults; 
            internal set => _forceAggregateResults = value;
        }

        public string SampleImageName
        {
            get => _sampleImageName; 
            internal set => _sampleImageName = value;
        }
    }
}
