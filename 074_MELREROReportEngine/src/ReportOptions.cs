using MELRERO.Core;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Xml;
using System.Xml.XPath;

namespace MELRERO.ReportEngine
{
    /// <summary>
    /// Options explicitly related to a report type. Provides information about the report, instructs the Reporting Engine which report to run, and defines data queries.
    /// </summary>
    public sealed class ReportOptions
    {
        /// <summary>
        /// The parsed options document is read-only. Every property below runs a fresh XPath query
        /// against it, except the three values that are cached.
        /// </summary>
        private readonly IXPathNavigable _reportOptions;
        private CriteriaGroup _criteriaGroup;
        private CriteriaGroup _linuxCriteriaGroup;
        private ReportCategory? _reportType;

        /// <summary>
        /// Creates a new instance with an Xml string.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1059:MembersShouldNotExposeCertainConcreteTypes")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        public ReportOptions(string xmlReportOptions)
        {
            // A null string is rejected before parsing. An empty or malformed string fails inside
            // XmlReader instead.
            Argument.NotNull(xmlReportOptions, "xmlReportOptions");

            using (var textReader = new StringReader(xmlReportOptions))
            using (var reader = XmlReader.Create(textReader, new XmlReaderSettings { XmlResolver = null }))
            {
                // XPathDocument is an immutable in-memory copy, so the readers can be disposed
                // once it is built.
                _reportOptions = new XPathDocument(reader);
            }
        }

        /// <summary>
        /// Gets the <see cref="CriteriaGroup" /> containing user filtering information for the options report.
        /// </summary>
        public CriteriaGroup CriteriaGroup
        {
            get
            {
                // not thread safe, don't care.
                if (_criteriaGroup == null)
                {
                    // The "//" prefix matches a FilterCriteria element under a ReportOptions
                    // element at any depth. When no match is found, the result stays null and the
                    // lookup repeats on every get.
                    XPathNavigator criteriaNavigator = _reportOptions.CreateNavigator().SelectSingleNode("//ReportOptions/FilterCriteria");
                    if (criteriaNavigator != null)
                    {
                        // The second argument names the root element, which has to match the node
                        // selected above.
                        _criteriaGroup = new CriteriaGroup(criteriaNavigator, "FilterCriteria");
                    }
                }
                return _criteriaGroup;
            }
        }

        /// <summary>
        /// Gets the <see cref="CriteriaGroup" /> containing Linux filtering information for the options report.
        /// </summary>
        public CriteriaGroup LinuxCriteriaGroup
        {
            get
            {
                // not thread safe, don't care.
                if (_linuxCriteriaGroup == null)
                {
                    // This lookup works the same way as the Windows criteria lookup above, using
                    // the LinuxFilterCriteria element instead.
                    XPathNavigator criteriaNavigator = _reportOptions.CreateNavigator().SelectSingleNode("//ReportOptions/LinuxFilterCriteria");
                    if (criteriaNavigator != null)
                    {
                        _linuxCriteriaGroup = new CriteriaGroup(criteriaNavigator, "LinuxFilterCriteria");
                    }
                }
                return _linuxCriteriaGroup;
            }
        }

        /// <summary>
        /// Gets the Id of the report, or zero if missing.
        /// </summary>
        public ReportId ReportId => (ReportId)ReportFilteringExtensions.GetNodeInt32(_reportOptions.CreateNavigator().SelectSingleNode("/ReportOptions/ReportID"));

        /// <summary>
        /// Gets the type of the report, or Windows patch if missing.
        /// </summary>
        public ReportCategory ReportType
        {
            get
            {
                if (_reportType == null)
                {
                    // The default is written before the lookup, so an options document without an
                    // AppType node settles on WindowsPatch.
                    _reportType = ReportCategory.WindowsPatch;
                    XPathNavigator xpathNodeReportType = _reportOptions.CreateNavigator().SelectSingleNode("/ReportOptions/AppType");
                    if (xpathNodeReportType != null)
                    {
                        // ValueAsInt throws if the AppType text is not an integer. An integer
                        // outside the defined ReportCategory values is still cast and cached.
                        _reportType = (ReportCategory)xpathNodeReportType.ValueAsInt;
                    }
                }
                return _reportType.Value;
            }
        }

        /// <summary>
        /// Gets the Title of the report.
        /// </summary>
        public string Title
        {
            get
            {
                var title = ReportFilteringExtensions.GetNodeInnerText(_reportOptions.CreateNavigator().SelectSingleNode("/ReportOptions/Title"));
                // A missing node or an empty title both fall back to the localized untitled
                // resource.
                return !string.IsNullOrEmpty(title) ? title : Properties.Resources.UntitledReport;
            }
        }

        /// <summary>
        /// Specifies if the report options enables aggregation of results.
        /// </summary>
        public bool UseAggregate => ReportFilteringExtensions.GetNodeBoolean(_reportOptions.CreateNavigator().SelectSingleNode("/ReportOptions/UseAggregateQuery"));

        /// <summary>
        /// Gets the report data as an <see cref="IXPathNavigable" /> object.
        /// </summary>
        /// <remarks>
        /// Because a navigable object is "live", any alterations will be reflected in <see cref="XpathNavigatorXml" />.
        /// </remarks>
        public IXPathNavigable XmlDocument => _reportOptions;

        /// <summary>
        /// Gets the resulting xml that represents the report options.
        /// </summary>
        /// <remarks>
        /// Some of the underlying framework logic will alter this xml, and saving this value somewhere can be used to "roll back" those alterations.
        /// </remarks>
        public string XpathNavigatorXml
        {
            get
            {
                XPathNavigator navigator = XmlDocument.CreateNavigator();
                // The null check guards a null navigator, which the XPathDocument field itself
                // does not appear to produce.
                return navigator == null ? string.Empty : navigator.OuterXml;
            }
        }

        /// <summary>
        /// Gets the xml that represents the report options.
        /// </summary>
        /// <remarks>
        /// The data returned here likely reflects the underlying framework logic, which will alter the the value.
        /// </remarks>
        public override string ToString() => _reportOptions.CreateNavigator().OuterXml;
    }
}
