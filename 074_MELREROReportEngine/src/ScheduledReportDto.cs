using MELRERO.Core;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Patches;
using MELRERO.Engines.Policy.Capabilities.Patch;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;

namespace MELRERO.ReportEngine
{
    /// <summary>
    /// Represents a scheduled report in the Protect database. Not for ordinary base report generation, as this data bundled together will not always be valid.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods before using them")]
    [SuppressMessage("Microsoft.Design", "CA1034:Do not nest types")]
    [DataContract(Name = "ScheduledReport", Namespace = "http://schemas.calvavex.com/Protect/Reports/ScheduledReport")]
    public sealed class ScheduledReportDto
    {
        /// <summary>
        /// Every field is a DataMember and is matched by name. Renaming a property breaks reading
        /// schedules that were stored earlier.
        /// </summary>
        private string _custom1;
        private string _custom2;
        private string _custom3;
        private int _deploymentDays;
        /// <summary>
        /// The array fields default to null and are serialized as null. A null array and an empty
        /// array are not the same on read.
        /// </summary>
        private string[] _domains;
        private FilterStyle _domainsFilterStyle;
        private bool _emailReport;
        private string _emailSubject;
        private ExportType _exportFormat;
        private string _fileNameBase;
        private FilterStyle _ipRangeFilterStyle;
        private string _ipRangeLower;
        private string _ipRangeUpper;
        private int _languageLcid;
        private int[] _machineGroupIds;
        private FilterStyle _machineTypeFilterStyle;
        private ServerFilterTypes _machineTypes;
        /// <summary>
        /// The 2 suffix is part of the contract member name. Removing it would stop stored values
        /// from being read.
        /// </summary>
        private PatchSeverity[] _patchSeverities2;
        private int[] _patchGroupIds;
        private ItemType[] _patchProperties;
        private FilterStyle _patchPropertiesFilterStyle;
        private FilterStyle _patchSeverityFilterStyle;
        private int[] _recipientIds;
        /// <summary>
        /// ReportId defaults to 0 when the member is missing from the stored data.
        /// </summary>
        private ReportId _reportId;

        /// <summary>
        /// Gets or sets a custom data element for an upstream application.
        /// </summary>
        [DataMember]
        public string Custom1
        {
            get { return _custom1; }
            set { _custom1 = value; }
        }

        /// <summary>
        /// Gets or sets a custom data element for an upstream application.
        /// </summary>
        [DataMember]
        public string Custom2
        {
            get { return _custom2; }
            set { _custom2 = value; }
        }

        /// <summary>
        /// Gets or sets a custom data element for an upstream application.
        /// </summary>
        [DataMember]
        public string Custom3
        {
            get { return _custom3; }
            set { this._custom3 = value; }
        }

        /// <summary>
        /// Gets or sets the value controlling the time past reports are searching in the database.
        /// </summary>
        [DataMember]
        public int DeploymentDays
        {
            get { return _deploymentDays; }
            set { _deploymentDays = value; }
        }

        /// <summary>
        /// Gets or sets the list of domains reports will be filtered on, if the <see cref="DomainsFilterStyle" /> is either including or excluding.
        /// </summary>
        [DataMember]
        public string[] Domains
        {
            get { return _domains; }
            set { _domains = value; }
        }

        /// <summary>
        /// Gets or sets the value controlling the domain filtering style.
        /// </summary>
        [DataMember]
        public FilterStyle DomainsFilterStyle
        {
            get { return _domainsFilterStyle; }
            set { _domainsFilterStyle = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the report should be emailed to the recipients.
        /// </summary>
        [DataMember]
        public bool EmailReport
        {
            get { return _emailReport; }
            set { _emailReport = value; }
        }

        /// <summary>
        /// Gets or sets the subject for this report's email message.
        /// </summary>
        [DataMember]
        public string EmailSubject
        {
            get { return _emailSubject; }
            set { _emailSubject = value; }
        }

        /// <summary>
        /// Gets or sets the value controlling the report export format.
        /// </summary>
        [DataMember]
        public ExportType ExportFormat
        {
            get { return _exportFormat; }
            set { _exportFormat = value; }
        }

        /// <summary>
        /// Gets or sets the name of the file used to store this report.
        /// </summary>
        [DataMember]
        public string FileNameBase
        {
            get { return _fileNameBase; }
            set { _fileNameBase = value; }
        }

        /// <summary>
        /// Gets or sets the value controlling the IP address range filtering style.
        /// </summary>
        [DataMember]
        public FilterStyle IPRangeFilterStyle
        {
            get { return _ipRangeFilterStyle; }
            set { _ipRangeFilterStyle = value; }
        }

        /// <summary>
        /// Gets or sets the lowest IP address in the filtering range.
        /// </summary>
        [DataMember]
        public string IPRangeLower
        {
            get { return _ipRangeLower; }
            set { _ipRangeLower = value; }
        }

        /// <summary>
        /// Gets or sets the highest IP address in the filtering range.
        /// </summary>
        [DataMember]
        public string IPRangeUpper
        {
            get { return _ipRangeUpper; }
            set { _ipRangeUpper = value; }
        }

        /// <summary>
        /// Gets or sets the Lcid in which to print the report.
        /// </summary>
        [DataMember]
        public int LanguageLcid
        {
            get { return _languageLcid; }
            set { _languageLcid = value; }
        }

        /// <summary>
        /// Gets or sets a list of managed machine groups to filter this report with, if <see cref="FilterStyle" /> is either including or excluding.
        /// </summary>
        [DataMember]
        public int[] MachineGroupIds
        {
            get { return _machineGroupIds; }
            set { _machineGroupIds = value; }
        }

        /// <summary>
        /// Gets or sets the value controlling the machine type filtering style.
        /// </summary>
        [DataMember]
        public FilterStyle MachineTypeFilterStyle
        {
            get { return _machineTypeFilterStyle; }
            set { _machineTypeFilterStyle = value; }
        }

        /// <summary>
        /// Gets or sets the list of machine types to filter this report with, if the <see cref="MachineTypeFilterStyle" /> is either including or excluding.
        /// </summary>
        [DataMember]
        public ServerFilterTypes MachineTypes
        {
            get { return _machineTypes; }
            set { _machineTypes = value; }
        }

        /// <summary>
        /// Gets or sets a list of patch severities used to filter this report, if the <see cref="PatchSeverityFilterStyle" /> is either including or excluding.
        /// </summary>
        [DataMember]
        public PatchSeverity[] PatchSeverities2
        {
            get { return _patchSeverities2; }
            set { _patchSeverities2 = value; }
        }

        /// <summary>
        /// Gets or sets a list of patch groups to filter this report with, if <see cref="FilterStyle" /> is either including or excluding.
        /// </summary>
        [DataMember]
        public int[] PatchGroupIds
        {
            get { return _patchGroupIds; }
            set { _patchGroupIds = value; }
        }

        /// <summary>
        /// Gets or sets a list of patch result types used to filter this report, if the <see cref="PatchPropertiesFilterStyle" /> is either including or excluding.
        /// </summary>
        [DataMember]
        public ItemType[] PatchProperties
        {
            get { return _patchProperties; }
            set { _patchProperties = value; }
        }

        /// <summary>
        /// Gets or sets the value controlling the patch result type filtering style.
        /// </summary>
        [DataMember]
        public FilterStyle PatchPropertiesFilterStyle
        {
            get { return _patchPropertiesFilterStyle; }
            set { _patchPropertiesFilterStyle = value; }
        }

        /// <summary>
        /// Gets or sets the value controlling the patch severity filtering style.
        /// </summary>
        [DataMember]
        public FilterStyle PatchSeverityFilterStyle
        {
            get { return _patchSeverityFilterStyle; }
            set { _patchSeverityFilterStyle = value; }
        }

        /// <summary>
        /// Gets or sets a list of recipient ids used to email this report.
        /// </summary>
        [DataMember]
        public int[] RecipientIds
        {
            get { return _recipientIds; }
            set { _recipientIds = value; }
        }

        /// <summary>
        /// Gets or sets the Id of this report.
        /// </summary>
        [DataMember]
        public ReportId ReportId
        {
            get { return _reportId; }
            set { _reportId = value; }
        }

        /// <summary>
        /// Deserializes a <see cref="ScheduledReportDto" /> from a <see cref="Stream" />.
        /// </summary>
        /// <param name="stream">The <see cref="Stream" /> from which the data will be deserialized.</param>
        /// <returns>A <see cref="ScheduledReportDto" /></returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        public static ScheduledReportDto Deserialize(Stream stream)
        {
            // A null stream is rejected. A stream at its end or holding non-binary data fails
            // inside ReadObject.
            Argument.NotNull(stream, "stream");

            var serializer = new DataContractSerializer(typeof(ScheduledReportDto));
            // The stored form is binary XML, not text, so it can be read only by a binary
            // dictionary reader. The new XmlDictionaryReaderQuotas have every limit set to its
            // default.
            using (var reader = XmlDictionaryReader.CreateBinaryReader(stream, new XmlDictionaryReaderQuotas()))
            {
                // Disposing the reader does not close the caller's stream by default, so the
                // caller still owns the stream.
                return (ScheduledReportDto)serializer.ReadObject(reader);
            }
        }

        /// <summary>
        /// Serializes a <see cref="ScheduledReportDto" /> to a <see cref="Stream" />.
        /// </summary>
        /// <param name="scheduledReport">The report to be serialized.</param>
        /// <param name="stream">The <see cref="Stream" /> in which to serialize the data.</param>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        public static void Serialize(ScheduledReportDto scheduledReport, Stream stream)
        {
            // Both arguments are checked before the writer is created, so no partial output is
            // written for a null argument.
            Argument.NotNull(scheduledReport, "scheduledReport");
            Argument.NotNull(stream, "stream");

            var serializer = new DataContractSerializer(typeof(ScheduledReportDto));
            // The writer is flushed on dispose. The stream stays open and its position is left
            // after the written data.
            using (var writer = XmlDictionaryWriter.CreateBinaryWriter(stream))
            {
                serializer.WriteObject(writer, scheduledReport);
            }
        }
    }
}
