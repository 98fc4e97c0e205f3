using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using VMware.Vim;
using MELRERO.Core;
using MELRERO.Core.Xml;
using MELRERO.Core.Security;
using Path = System.IO.Path;

namespace MELRERO.Services.VirtualDeployment
{
    /// <summary>
    /// Defines the state that a virtual machine based deployment can be in.
    /// </summary>
    public sealed class VirtualMachineState : IXmlSerializable
    {
        #region Constants

        /// <summary>
        /// Used to separate fields.
        /// </summary>
        private const char FieldSeparator = '\x1f';

        /// <summary>
        /// Used to separate records.
        /// </summary>
        private const char RecordSeparator = '\x1e';

        /// <summary>
        /// Provides access to the namespace used when serializing an instance of <see cref="VirtualMachineState"/>
        /// to xml.
        /// </summary>
        public const string Namespace = "http://schemas.smb.vmware.com/2011/11/Engines/VirtualMachineState.xsd";

        /// <summary>
        /// A single static manager persists every instance, and each record is keyed by Id.
        /// </summary>
        private static readonly VirtualMachineStatePersistManager _virtualMachineStatePersistManager =
            new VirtualMachineStatePersistManager();

        #endregion

        #region Fields

        private byte[] _certificateThumbprint;
        private Guid _deploymentId;
        private string _hostName;
        /// <summary>
        /// Id starts as a new GUID. It names both the persisted record and the local arrivals file
        /// returned by GetLocalFile. ReadXml replaces it with the stored id.
        /// </summary>
        private string _id = Guid.NewGuid().ToString();
        private bool _isTemplate;
        private readonly List<NetworkCardInfo> _networkCards = new List<NetworkCardInfo>();
        /// <summary>
        /// Starts at the current time, so a new instance becomes eligible to run almost at once.
        /// </summary>
        private DateTime _nextRunTime = DateTime.UtcNow;
        private Credential _machineCredential;
        private int _machineId;
        private int _maxDeploymentMinutes;
        private int? _maxSnapshotAgeMinutes;
        private int? _maxSnapshots;
        private long _pingBackFileOffset;
        private DateTime _pingBackLastWrite;
        private int _port;
        private bool _postDeploySnapshot;
        private bool _preDeploySnapshot;
        private string _preDeploySnapshotName;

        private bool _running;
        /// <summary>
        /// Guards _running and _nextRunTime together, so a check-then-set on them cannot interleave
        /// with another thread.
        /// </summary>
        private readonly object _runningLock = new object();
        private string[] _snapshotNames;
        private DateTime _startTime;
        private string _statusFileName;
        private readonly List<SystemPreparationInfo> _systemPreparation = new List<SystemPreparationInfo>();
        private string _virtualMachineInventoryPath;
        private string _virtualServer;
        private Credential _virtualServerCredential;
        private string _vmxPath;
        private Workflow _workflow = new Workflow();

        #endregion

        #region Properties

        /// <summary>
        /// The first snapshot name, or null when no names have been set.
        /// </summary>
        public string CurrentSnapshotName => _snapshotNames?[0];

        /// <summary>
        /// The unique deployment Id for a particular machine.
        /// </summary>
        public Guid DeploymentId
        {
            get => _deploymentId;
            set => _deploymentId = value;
        }

        /// <summary>
        /// Get and set the host name of the virtual machine.
        /// </summary>
        public string HostName
        {
            get => _hostName;
            set => _hostName = value;
        }

        /// <summary>
        /// Get and set a unique identifier.
        /// </summary>
        public string Id => _id;

        /// <summary>
        /// Is the instance for a machine that is being used as a template?
        /// </summary>
        public bool IsTemplate
        {
            get => _isTemplate;
            set => _isTemplate = value;
        }

        /// <summary>
        /// Get and set the credentials to use to connect to the virtual machine.
        /// </summary>
        public Credential MachineCredential
        {
            get => _machineCredential;
            set => _machineCredential = value;
        }

        public int MachineId
        {
            get => _machineId;
            set => _machineId = value;
        }

        /// <summary>
        /// Get and set the maximum amount of time in minutes to use for the deployment.
        /// </summary>
        public int MaxDeploymentMinutes
        {
            get => _maxDeploymentMinutes;
            set => _maxDeploymentMinutes = value;
        }

        /// <summary>
        /// Get and set the maximum age of snapshots in minutes.
        /// </summary>
        public int? MaxSnapshotAgeMinutes
        {
            get => _maxSnapshotAgeMinutes;
            set => _maxSnapshotAgeMinutes = value;
        }

        /// <summary>
        /// Gets and sets the maximum number of snapshots.
        /// </summary>
        public int? MaxSnapshots
        {
            get => _maxSnapshots;
            set => _maxSnapshots = value;
        }

        /// <summary>
        /// Provides access to the collection of network cards.
        /// </summary>
        public IEnumerable<NetworkCardInfo> NetworkCards => _networkCards;

        /// <summary>
        /// Provides access to the pingback file offset.
        /// </summary>
        public long PingbackFileOffset
        {
            get => _pingBackFileOffset;
            set => _pingBackFileOffset = value;
        }

        /// <summary>
        /// Provides access to the pingback file last write property
        /// </summary>
        public DateTime PingbackLastWrite
        {
            get => _pingBackLastWrite;
            set => _pingBackLastWrite = value;
        }

        /// <summary>
        /// Get and set the port to use to connect to the virtual machine.
        /// </summary>
        public int Port
        {
            get => _port;
            set => _port = value;
        }

        /// <summary>
        /// Is a snapshot desired after the deployment has completed?
        /// </summary>
        public bool PostDeploySnapshot
        {
            get => _postDeploySnapshot;
            set => _postDeploySnapshot = value;
        }

        /// <summary>
        /// Is a snapshot desired before the deployment begins?
        /// </summary>
        public bool PreDeploySnapshot
        {
            get => _preDeploySnapshot;
            set => _preDeploySnapshot = value;
        }

        /// <summary>
        /// Provides access to the name of the pre-deploy snapshot if it was taken.
        /// </summary>
        public string PreDeploySnapshotName
        {
            get => _preDeploySnapshotName;
            set => _preDeploySnapshotName = value;
        }

        /// <summary>
        /// Is the instance running?
        /// </summary>
        public bool Running => _running;

        public IReadOnlyList<string> SnapshotNames => _snapshotNames;

        /// <summary>
        /// Get and set the start time for the deployment.
        /// </summary>
        public DateTime StartTime
        {
            get => _startTime;
            set => _startTime = value;
        }

        /// <summary>
        /// The name of the status update file.
        /// </summary>
        public string StatusFileName
        {
            get => _statusFileName;
            set => _statusFileName = value;
        }

        /// <summary>
        /// Provides access to the collection of instances that describes the system preparation desired for a
        /// virtual machine.
        /// </summary>
        public IEnumerable<SystemPreparationInfo> SystemPreparation => _systemPreparation;

        /// <summary>
        /// Get and set the virtual machine inventory path of the virtual machine.
        /// </summary>
        public string VirtualMachineInventoryPath
        {
            get => _virtualMachineInventoryPath;
            set => _virtualMachineInventoryPath = value;
        }

        /// <summary>
        /// Get and set the host name of the server that will host the virtual machine.
        /// </summary>
        public string VirtualServer
        {
            get => _virtualServer;
            set => _virtualServer = value;
        }

        /// <summary>
        /// Get and set the credentials to use to connect to the virtual server.
        /// </summary>
        public Credential VirtualServerCredential
        {
            get => _virtualServerCredential;
            set => _virtualServerCredential = value;
        }

        /// <summary>
        /// Get and set the path to the .VMX file for the virtual machine.
        /// </summary>
        public string VmxPath
        {
            get => _vmxPath;
            set => _vmxPath = value;
        }

        /// <summary>
        /// Provides access to the instance that describes the workflow of the virtual machine.
        /// </summary>
        public Workflow Workflow
        {
            get => _workflow;
            set => _workflow = value;
        }

        #endregion

        #region Methods

        public void Add(NetworkCardInfo networkCardInfo) => _networkCards.Add(networkCardInfo);

        /// <summary>
        /// Adds the system preparation to the instance.
        /// </summary>
        /// <param name="systemPreparation">
        /// The instance to add.
        /// </param>
        public void Add(SystemPreparationInfo systemPreparation) => _systemPreparation.Add(systemPreparation);

        /// <summary>
        /// Adds system preparation values to the collection of system preparation settings.
        /// </summary>
        /// <param name="sysPrepValues">
        /// The values that represent the system preparation.
        /// </param>
        public void AddSysPrep(string sysPrepValues)
        {
            Argument.NotNull(sysPrepValues, nameof(sysPrepValues));

            // Records are split on RecordSeparator and fields on FieldSeparator. Each record needs
            // four fields: key name, integer value type, value name and base64 value. A record
            // with fewer fields throws IndexOutOfRangeException. A type that is not an integer
            // throws FormatException. Parsed entries are appended to any that already exist.
            foreach (string sysPrepInfo in sysPrepValues.Split(RecordSeparator))
            {
                var values = sysPrepInfo.Split(FieldSeparator);
                var sysPrep = new SystemPreparationInfo
                {
                    KeyName = values[0],
                    ValueType = Convert.ToInt32(values[1], CultureInfo.InvariantCulture),
                    ValueName = values[2],
                    ValueAsBase64String = values[3]
                };

                _systemPreparation.Add(sysPrep);
            }
        }

        /// <summary>
        /// Delete persisted information.
        /// </summary>
        public void DeletePersisted()
        {
            // Only I/O and access errors are logged and swallowed; any other exception propagates.
            try
            {
                _virtualMachineStatePersistManager.Delete(Id);
            }
            catch (System.IO.IOException e)
            {
                Trace.Out().Error(e);
            }
            catch (UnauthorizedAccessException e)
            {
                Trace.Out().Error(e);
            }
        }

        /// <summary>
        /// Mark the state as being no-longer as in progress.
        /// </summary>
        public void DoneRunning(int secondsToDelay)
        {
            lock (_runningLock)
            {
                // The next run is pushed secondsToDelay into the future. Zero or a negative value
                // makes the instance eligible at once. IsTimeToRun later caps the wait at two
                // minutes.
                _nextRunTime = DateTime.UtcNow.AddSeconds(secondsToDelay);
                _running = false;
            }
        }

        public byte[] GetCertificateThumbprint() => _certificateThumbprint;

        /// <summary>
        /// Returns the fully qualified local file name.
        /// </summary>
        public string GetLocalFile()
        {
            return Path.Combine(VirtualDeploymentConfigurationManager.VixArrivalsDirectory, Id);
        }

        /// <summary>
        /// Is it time to run.
        /// </summary>
        public bool IsTimeToRun()
        {
            lock (_runningLock)
            {
                // Caps the remaining wait at two minutes from now. For example, DoneRunning(3600)
                // leads to a run about two minutes later, not an hour.
                if (_nextRunTime > DateTime.UtcNow.AddMinutes(2))
                {
                    // This is just a safeguard such that the max deployment conversion doesn't take 21 days.
                    _nextRunTime = DateTime.UtcNow.AddMinutes(2);
                }

                // Runs only when three conditions hold: no run is in progress, the delay has
                // passed, and the workflow is not complete.
                return !_running
                    && DateTime.UtcNow > _nextRunTime
                    && Workflow.State != WorkflowState.Complete;
            }
        }

        /// <summary>
        /// Saves under Id, replacing any record already stored for this instance.
        /// </summary>
        public void Persist() => _virtualMachineStatePersistManager.Save(Id, this);

        /// <summary>
        /// Reads network card information from the reader.
        /// </summary>
        /// <param name="reader">
        /// Contains the information to read.
        /// </param>
        public void ReadNetworkCard(XmlReader reader)
        {
            Argument.NotNull(reader, nameof(reader));

            // Reads to the end of the subtree it is given. Only NetworkCard elements are
            // deserialized; everything else is skipped. Cards are appended, not replaced.
            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                    {
                        if (string.Compare(reader.Name, "NetworkCard", StringComparison.Ordinal) == 0)
                        {
                            var xmlSerializer = new XmlSerializer(typeof(NetworkCardInfo));
                            _networkCards.Add((NetworkCardInfo) xmlSerializer.Deserialize(reader.ReadSubtree()));
                        }

                        break;
                    }

                    case XmlNodeType.Text: break;
                    case XmlNodeType.ProcessingInstruction:
                    case XmlNodeType.Comment: break;
                    case XmlNodeType.EndElement: break;
                    case XmlNodeType.XmlDeclaration: break;
                }
            }
        }

        /// <summary>
        /// Reads system preparation information from the reader.
        /// </summary>
        /// <param name="reader">
        /// Contains the information to read.
        /// </param>
        public void ReadSystemPreparationInfo(XmlReader reader)
        {
            Argument.NotNull(reader, nameof(reader));

            // Same pattern as ReadNetworkCard: only SystemPreparationInfo elements are taken, and
            // they are appended to the list.
            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                    {
                        if (string.Compare(reader.Name, "SystemPreparationInfo", StringComparison.Ordinal) == 0)
                        {
                            var xmlSerializer = new XmlSerializer(typeof(SystemPreparationInfo));
                            _systemPreparation.Add((SystemPreparationInfo) xmlSerializer.Deserialize(reader.ReadSubtree()));
                        }

                        break;
                    }

                    case XmlNodeType.Text: break;
                    case XmlNodeType.ProcessingInstruction:
                    case XmlNodeType.Comment: break;
                    case XmlNodeType.EndElement: break;
                    case XmlNodeType.XmlDeclaration: break;
                }
            }
        }

        /// <summary>
        /// Returns all of the persisted instances.
        /// </summary>
        public static ICollection RetrievePersisted()
        {
            return _virtualMachineStatePersistManager.Load();
        }

        /// <summary>
        /// Runs the callback if it is time to run.
        /// </summary>
        public void RunIfTime(WaitCallback callback)
        {
            lock (_runningLock)
            {
                // IsTimeToRun takes the same lock again. Monitor locks are reentrant, so this does
                // not deadlock.
                if (IsTimeToRun())
                {
                    // _running is set under the lock before the work is queued, so a second
                    // RunIfTime cannot queue the same instance twice.
                    _running = true;
                    ThreadPool.QueueUserWorkItem(callback, this);
                }
            }
        }

        public void SetCertificateThumbprint(byte[] certificateThumbprint)
        {
            _certificateThumbprint = certificateThumbprint;
        }

        /// <summary>
        /// Sets the snapshot names.
        /// </summary>
        public void SetSnapshotNames(string[] snapshotNames) => _snapshotNames = snapshotNames;

        /// <summary>
        /// Returns the system preparation values in a string form.
        /// </summary>
        public string SysPrepValues()
        {
            // With no entries the result is an empty string, not an empty record.
            if (_systemPreparation.Count == 0)
            {
                return string.Empty;
            }

            var buf = new StringBuilder();

            foreach (var systemPrep in _systemPreparation)
            {
                // Each record ends in a RecordSeparator. For example, one entry with key K, type
                // 1, value name N and value QQ== gives K␟1␟N␟QQ==␞.
                buf.AppendFormat(CultureInfo.InvariantCulture, "{0}{1}{2}{1}{3}{1}{4}{5}", systemPrep.KeyName,
                    FieldSeparator, systemPrep.ValueType, systemPrep.ValueName, systemPrep.ValueAsBase64String,
                    RecordSeparator);
            }

            // Drops the final RecordSeparator, so two entries give "A␟1␟B␟C␞D␟2␟E␟F" and Split in
            // AddSysPrep yields exactly two records.
            buf.Length = buf.Length - 1;

            return buf.ToString();
        }

        /// <summary>
        /// Transitions the <see cref="Workflow"/> to the new state.
        /// </summary>
        /// <param name="newState">
        /// The new state.
        /// </param>
        /// <returns>
        /// The prior state.
        /// </returns>
        public WorkflowState TransitionTo(WorkflowState newState)
        {
            // Every transition is saved at once, so the state survives a service restart.
            WorkflowState oldState = Workflow.TransitionTo(newState);

            _virtualMachineStatePersistManager.Save(_id, this);

            return oldState;
        }

        /// <summary>
        /// Transitions the underlying <see cref="Workflow"/> to the new major state.
        /// </summary>
        /// <param name="newState">
        /// The new state.
        /// </param>
        /// <returns>
        /// The prior state.
        /// </returns>
        public MajorState TransitionTo(MajorState newState)
        {
            var oldState = Workflow.TransitionTo(newState);

            _virtualMachineStatePersistManager.Save(_id, this);

            return oldState;
        }

        /// <summary>
        /// Applies both transitions first and then saves once, so no record is written with only
        /// the major state changed.
        /// </summary>
        public void TransitionTo(MajorState majorState, WorkflowState workflowState)
        {
            Workflow.TransitionTo(majorState);
            Workflow.TransitionTo(workflowState);

            _virtualMachineStatePersistManager.Save(_id, this);
        }

        #endregion

        #region Implementation of IXmlSerializable

        /// <summary>
        /// Returns null.
        /// </summary>
        public XmlSchema GetSchema()
        {
            // No schema is offered here; ReadXml instead validates against the embedded
            // VirtualMachineState.xsd.
            return null;
        }

        /// <summary>
        /// Reads the state from a xml reader.
        /// </summary>
        /// <param name="reader">
        /// Contains the new information to use for state.
        /// </param>
        public void ReadXml(XmlReader reader)
        {
            Argument.NotNull(reader, nameof(reader));

            var settings = new XmlReaderSettings
            {
                ValidationType = ValidationType.Schema
            };

            // The XSD is an embedded resource. A null XmlResolver stops the schema reader from
            // loading any external documents.
            using (var xsd = Assembly.GetExecutingAssembly().GetManifestResourceStream(GetType(), "VirtualMachineState.xsd"))
            using (var readerXsd = XmlReader.Create(xsd, new XmlReaderSettings{XmlResolver = default(XmlResolver)}))
            {
                settings.Schemas.Add(Namespace, readerXsd);
            }

            // The reader validates as it goes, so a document that breaks the schema throws while
            // it is being read.
            using (var xmlReader = XmlReader.Create(reader, settings))
            {
                while (xmlReader.Read())
                {
                    switch (xmlReader.NodeType)
                    {
                        case XmlNodeType.Element:
                        {
                            switch (xmlReader.Name)
                            {
                                case "VirtualMachineState": ReadAttributes(xmlReader); break;
                                case "NetworkCards": ReadNetworkCard(xmlReader.ReadSubtree()); break;
                                case "SnapshotNames": ReadSnapshotNames(xmlReader.ReadSubtree()); break;
                                case "SystemPreparation": ReadSystemPreparationInfo(xmlReader.ReadSubtree()); break;
                                case "Workflow":
                                {
                                    var xmlSerializer = new XmlSerializer(typeof(Workflow));
                                    // Deserialize consumes the whole Workflow element and leaves
                                    // the reader past it.
                                    _workflow = (Workflow)xmlSerializer.Deserialize(xmlReader);
                                    break;
                                }
                            }

                            break;
                        }

                        case XmlNodeType.Text: break;
                        case XmlNodeType.ProcessingInstruction:
                        case XmlNodeType.Comment: break;
                        case XmlNodeType.EndElement: break;
                        case XmlNodeType.XmlDeclaration: break;
                    }
                }
            }
        }

        /// <summary>
        /// Write the state as xml.
        /// </summary>
        /// <param name="writer">
        /// Contains the xml writer.
        /// </param>
        public void WriteXml(XmlWriter writer)
        {
            Argument.NotNull(writer, nameof(writer));

            writer.WriteStartElement("VirtualMachineState", Namespace);

            // The attribute order does not matter, because ReadAttributes finds each attribute by
            // name.
            writer.WriteAttributeString("hostName", _hostName);
            writer.WriteAttributeString("id", _id);
            writer.WriteAttributeString("virtualServer", _virtualServer);
            writer.WriteAttributeString("virtualMachine", _virtualMachineInventoryPath);
            writer.WriteAttributeString("vmxPath", _vmxPath);

            // Optional attributes are left out when they have no value. On reading they are
            // guarded by MoveToAttribute checks.
            if (_certificateThumbprint != null)
            {
                writer.WriteAttributeString("certificateThumbprint", _certificateThumbprint.ToHexString());
            }

            if (_virtualServerCredential != null)
            {
                writer.WriteAttributeString("virtualServerUserName", _virtualServerCredential.UserName);
                // Passwords are written as protected bytes in base64. ReadAttributes reverses this
                // with SecureData.FromProtectedByteArray.
                writer.WriteAttributeString("virtualServerPassword",
                    Convert.ToBase64String(_virtualServerCredential.Password.ToProtectedByteArray()));
            }

            if (_machineCredential != null)
            {
                writer.WriteAttributeString("machineUserName", _machineCredential.UserName);
                writer.WriteAttributeString("machinePassword",
                    Convert.ToBase64String(_machineCredential.Password.ToProtectedByteArray()));
            }

            writer.WriteAttributeString("port", XmlConvert.ToString(_port));
            writer.WriteAttributeString("template", XmlConvert.ToString(_isTemplate));
            writer.WriteAttributeString("preDeploySnapshot", XmlConvert.ToString(_preDeploySnapshot));
            writer.WriteAttributeString("postDeploySnapshot", XmlConvert.ToString(_postDeploySnapshot));
            if (_maxSnapshots.HasValue)
            {
                writer.WriteAttributeString("maxSnapshots", XmlConvert.ToString(_maxSnapshots.Value));
            }
            if (_maxSnapshotAgeMinutes.HasValue)
            {
                writer.WriteAttributeString("maxSnapshotAgeMinutes", XmlConvert.ToString(_maxSnapshotAgeMinutes.Value));
            }

            // RoundtripKind keeps the DateTime kind, so UTC times read back as UTC.
            writer.WriteAttributeString("startTime",
                XmlConvert.ToString(_startTime, XmlDateTimeSerializationMode.RoundtripKind));
            writer.WriteAttributeString("maxDeploymentMinutes", XmlConvert.ToString(_maxDeploymentMinutes));
            writer.WriteAttributeString("preDeploySnapshotName", _preDeploySnapshotName);
            writer.WriteAttributeString("pingBackFileLastWrite",
                XmlConvert.ToString(_pingBackLastWrite, XmlDateTimeSerializationMode.RoundtripKind));
            writer.WriteAttributeString("pingBackFileOffset", XmlConvert.ToString(_pingBackFileOffset));
            writer.WriteAttributeString("statusFileName", _statusFileName);
            writer.WriteAttributeString("deploymentId", XmlConvert.ToString(_deploymentId));
            writer.WriteAttributeString("machineId", XmlConvert.ToString(_machineId));

            var xmlSerializerNamespaces = new XmlSerializerNamespaces();

            // Maps the empty prefix to Namespace so that child elements written by XmlSerializer
            // use the same default namespace.
            xmlSerializerNamespaces.Add(string.Empty, Namespace);

            if (_networkCards.Count > 0)
            {
                // Sorting first makes the order of the cards in the output stable.
                _networkCards.Sort();
                writer.WriteStartElement("NetworkCards");

                var xmlSerializer = new XmlSerializer(typeof(NetworkCardInfo));

                foreach (NetworkCardInfo networkCard in _networkCards)
                {
                    xmlSerializer.Serialize(writer, networkCard, xmlSerializerNamespaces);
                }

                writer.WriteEndElement();
            }

            // A null or empty list writes no element, and reading then leaves the snapshot names
            // unset.
            if (_snapshotNames?.Length > 0)
            {
                writer.WriteStartElement("SnapshotNames");
                
                foreach (var snapshotName in _snapshotNames)
                {
                    writer.WriteStartElement("SnapshotName");
                    writer.WriteAttributeString("name", snapshotName);
                    
                    writer.WriteEndElement();
                }
                
                writer.WriteEndElement();
            }

            if (_systemPreparation.Count > 0)
            {
                writer.WriteStartElement("SystemPreparation");

                var xmlSerializer = new XmlSerializer(typeof(SystemPreparationInfo));

                foreach (var systemPreparation in _systemPreparation)
                {
                    xmlSerializer.Serialize(writer, systemPreparation, xmlSerializerNamespaces);
                }

                writer.WriteEndElement();
            }

            var serializer = new XmlSerializer(typeof(Workflow));

            serializer.Serialize(writer, _workflow, xmlSerializerNamespaces);

            writer.WriteEndElement();
        }

        #endregion

        #region Implementation

        private void ReadAttributes(XmlReader reader)
        {
            reader.MoveToAttribute("hostName");
            _hostName = _virtualServer = reader.ReadContentAsString();

            reader.MoveToAttribute("id");
            _id = _virtualServer = reader.ReadContentAsString();

            reader.MoveToAttribute("virtualServer");
            _virtualServer = reader.ReadContentAsString();

            reader.MoveToAttribute("virtualMachine");
            _virtualMachineInventoryPath = reader.ReadContentAsString();

            reader.MoveToAttribute("vmxPath");
            _vmxPath = reader.ReadContentAsString();

            // The thumbprint and both credentials are optional. Each is read only if its attribute
            // is present.
            if (reader.MoveToAttribute("certificateThumbprint"))
            {
                SetCertificateThumbprint(reader.ReadContentAsString().FromHexString());
            }

            if (reader.MoveToAttribute("virtualServerUserName"))
            {
                var userName = reader.ReadContentAsString();
                // GetAttributeAsString reads the password by name, so the reader does not need to
                // move to it.
                var pwdSecure = SecureData.FromProtectedByteArray(Convert.FromBase64String(reader.GetAttributeAsString("virtualServerPassword")));

                _virtualServerCredential = new Credential(userName, pwdSecure);
            }

            if (reader.MoveToAttribute("machineUserName"))
            {
                var userName = reader.ReadContentAsString();
                var pwdSecure = SecureData.FromProtectedByteArray(Convert.FromBase64String(reader.GetAttributeAsString("machinePassword")));

                _machineCredential = new Credential(userName, pwdSecure);
            }

            reader.MoveToAttribute("port");
            _port = reader.ReadContentAsInt();

            reader.MoveToAttribute("template");
            _isTemplate = reader.ReadContentAsBoolean();

            reader.MoveToAttribute("preDeploySnapshot");
            _preDeploySnapshot = reader.ReadContentAsBoolean();

            reader.MoveToAttribute("postDeploySnapshot");
            _postDeploySnapshot = reader.ReadContentAsBoolean();

            // A missing attribute is read back as null, matching WriteXml, which leaves it out
            // when there is no value.
            if (!reader.MoveToAttribute("maxSnapshots"))
            {
                _maxSnapshots = default(int?);
            }
            else
            {
                _maxSnapshots = reader.ReadContentAsInt();
            }

            if (!reader.MoveToAttribute("maxSnapshotAgeMinutes"))
            {
                _maxSnapshotAgeMinutes = default(int?);
            }
            else
            {
                _maxSnapshotAgeMinutes = reader.ReadContentAsInt();
            }

            reader.MoveToAttribute("startTime");
            _startTime = reader.ReadContentAsDateTime();

            reader.MoveToAttribute("maxDeploymentMinutes");
            _maxDeploymentMinutes = reader.ReadContentAsInt();

            reader.MoveToAttribute("preDeploySnapshotName");
            _preDeploySnapshotName = reader.ReadContentAsString();

            reader.MoveToAttribute("pingBackFileLastWrite");
            _pingBackLastWrite = reader.ReadContentAsDateTime();

            reader.MoveToAttribute("pingBackFileOffset");
            _pingBackFileOffset = reader.ReadContentAsLong();

            reader.MoveToAttribute("statusFileName");
            _statusFileName = reader.ReadContentAsString();

            reader.MoveToAttribute("deploymentId");
            // The value is parsed as a Guid string, and a malformed value throws FormatException.
            _deploymentId = new Guid(reader.ReadContentAsString());

            reader.MoveToAttribute("machineId");
            _machineId = reader.ReadContentAsInt();
        }

        private void ReadSnapshotNames(XmlReader reader)
        {
            var snapshotNames = new List<string>();

            // Walks the sibling SnapshotName elements in document order and keeps their order in
            // the array.
            reader.ReadToDescendant("SnapshotName");

            while (reader.IsOnElement("SnapshotName"))
            {
                snapshotNames.Add(reader.GetAttributeAsString("name"));

                reader.ReadToNextSibling("SnapshotName");
            }

            _snapshotNames = snapshotNames.ToArray();
        }

        #endregion
    }
}
