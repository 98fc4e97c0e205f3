/*
 * Holds one application-control event as a flat set of settable values. ACEventsDto.LoadFromXml
 * fills it from a parsed XML event and then adds it to that class's EventList. The class is a data
 * contract whose private backing fields, not its properties, are tagged as data members, so a
 * DataContractSerializer reads and writes the fields under their own names, underscore included.
 * The public properties take no part in that format. Each property is a plain get/set pass-through
 * with no checks, so any value is kept exactly as given, including null strings and zero numbers.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MELRERO.Services.Import.ApplicationControl
{
    /// <summary>
    /// The contract name and namespace set the root element name and namespace that a data contract
    /// serializer writes and expects, so changing either stops data written under the old values
    /// from being read.
    /// </summary>
    [DataContract(Name = "ACEvent", Namespace = "http://schemas.vendor.example/Engines/ResultEntites/ApplicationControl")]
    public sealed class ACEventDto
    {
        /// <summary>
        /// None of these data members has an Order value, so the data contract serializer sorts
        /// them alphabetically by name. The order in which the fields are declared here therefore
        /// does not set their order on the wire.
        /// </summary>
        [XmlElement("Time")]
        [DataMember]
        private DateTime _time;

        [DataMember]
        private bool _auditOnly;

        [DataMember]
        private string _clientName;

        [DataMember]
        private string _companyName;

        [XmlElement("EventDefinitionKey")]
        [DataMember]
        private int _eventId;

        [DataMember]
        private string _fileDescription;

        [DataMember]
        private string _fileHash;

        [DataMember]
        private string _fileOwner;

        [DataMember]
        private string _fileVersion;

        [DataMember]
        private string _fullPath;

        [XmlElement("MachineName")]
        [DataMember]
        private string _machineName;

        [DataMember]
        private string _environmentVariablePath;

        [DataMember]
        private string _knownFolderIdPath;

        [DataMember]
        private string _parentProcess;

        [XmlElement("PID")]
        [DataMember]
        private int _processId;

        [DataMember]
        private string _productName;

        [DataMember]
        private string _productVersion;

        [DataMember]
        private string _ruleName;

        [DataMember]
        private int _sessionId;

        /// <summary>
        /// The size is kept as text rather than a number, so no parsing or range check happens here
        /// and an empty or unusual value is passed on as it came.
        /// </summary>
        [DataMember]
        private string _size;

        [DataMember]
        private string _actionTaken;

        [DataMember]
        private string _information;

        [DataMember]
        private string _prohibitedResource;

        [DataMember]
        private string _redirectedResource;

        [DataMember]
        private string _serviceName;

        [DataMember]
        private string _source;

        [DataMember]
        private string _privilegeUserName;

        [DataMember]
        private int _line;

        [DataMember]
        private int _position;

        [DataMember]
        private int _timeoutPeriod;

        [DataMember]
        private string _userName;

        [DataMember]
        private string _vendor;

        [DataMember]
        private string _windowsInstallerFile;

        [DataMember]
        private string _windowsInstallerVendor;

        /// <summary>
        /// Each property below reads and writes only its own field and touches no other member, so
        /// the properties can be set in any order, as the object initializer in ACEventsDto does.
        /// </summary>
        public bool AuditOnly
        {
            get { return _auditOnly; }
            set { _auditOnly = value; }
        }

        public string ClientName
        {
            get { return _clientName; }
            set { _clientName = value; }
        }

        public string CompanyName
        {
            get { return _companyName; }
            set { _companyName = value; }
        }

        public int EventId
        {
            get { return _eventId; }
            set { _eventId = value; }
        }

        public string FileDescription
        {
            get { return _fileDescription; }
            set { _fileDescription = value; }
        }

        public string FileHash
        {
            get { return _fileHash; }
            set { _fileHash = value; }
        }

        public string FileOwner
        {
            get { return _fileOwner; }
            set { _fileOwner = value; }
        }

        public string FileVersion
        {
            get { return _fileVersion; }
            set { _fileVersion = value; }
        }

        public string FullPath
        {
            get { return _fullPath; }
            set { _fullPath = value; }
        }

        public string MachineName
        {
            get { return _machineName; }
            set { _machineName = value; }
        }

        public string EnvironmentVariablePath
        {
            get { return _environmentVariablePath; }
            set { _environmentVariablePath = value; }
        }

        public string KnownFolderIdPath
        {
            get { return _knownFolderIdPath; }
            set { _knownFolderIdPath = value; }
        }

        public string ParentProcess
        {
            get { return _parentProcess; }
            set { _parentProcess = value; }
        }

        public int ProcessId
        {
            get { return _processId; }
            set { _processId = value; }
        }

        public string ProductName
        {
            get { return _productName; }
            set { _productName = value; }
        }

        public string ProductVersion
        {
            get { return _productVersion; }
            set { _productVersion = value; }
        }

        public string RuleName
        {
            get { return _ruleName; }
            set { _ruleName = value; }
        }

        public int SessionId
        {
            get { return _sessionId; }
            set { _sessionId = value; }
        }

        public string Size
        {
            get { return _size; }
            set { _size = value; }
        }

        public DateTime Time
        {
            get { return _time; }
            set { _time = value; }
        }

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public string Vendor
        {
            get { return _vendor; }
            set { _vendor = value; }
        }

        public string WindowsInstallerFile
        {
            get { return _windowsInstallerFile; }
            set { _windowsInstallerFile = value; }
        }

        public string WindowsInstallerVendor
        {
            get { return _windowsInstallerVendor; }
            set { _windowsInstallerVendor = value; }
        }

        public string ActionTaken
        {
            get { return _actionTaken; }
            set { _actionTaken = value; }
        }

        public string Information
        {
            get { return _information; }
            set { _information = value; }
        }

        public string ProhibitedResource
        {
            get { return _prohibitedResource; }
            set { _prohibitedResource = value; }
        }

        public string RedirectedResource
        {
            get { return _redirectedResource; }
            set { _redirectedResource = value; }
        }

        public string ServiceName
        {
            get { return _serviceName; }
            set { _serviceName = value; }
        }

        public string Source
        {
            get { return _source; }
            set { _source = value; }
        }

        public string PrivilegeUserName
        {
            get { return _privilegeUserName; }
            set { _privilegeUserName = value; }
        }

        public int Line
        {
            get { return _line; }
            set { _line = value; }
        }

        public int Position
        {
            get { return _position; }
            set { _position = value; }
        }

        public int TimeoutPeriod
        {
            get { return _timeoutPeriod; }
            set { _timeoutPeriod = value; }
        }
    }
}
