namespace MELRERO.Engines.ResultEntities
{
    using System;
    using System.Runtime.Serialization;
    using MELRERO.Data.Services.Machines;

    /// <summary>
    /// Represents a transfer object for machine details.
    /// </summary>
    [DataContract(Namespace = "http://schemas.calvavex.com/Engines/ResultEntites")]
    public sealed class Machine
    {
        /// <summary>
        /// The field names differ from the contract names (_created is FirstDiscovered, _domain is
        /// NetBiosDomain, _name is NetBiosName); the property names are what goes on the wire.
        /// </summary>
        private byte[] _address;

        private string _annotation;

        private ConnectionMethod _connectionMethod;

        /// <summary>
        /// This backs FirstDiscovered. As a non-nullable DateTime, when unset it is serialized as
        /// DateTime.MinValue, not left out.
        /// </summary>
        private DateTime _created;

        private string _dnsName;

        private string _domain;

        /// <summary>
        /// When unset this is zero, which cannot be told apart from an explicit zero.
        /// </summary>
        private int _languageLcid;

        private MachineType _machineType;

        private string _name;

        /// <summary>
        /// Nullable, so a missing identifier is serialized as nil rather than an empty Guid.
        /// </summary>
        private Guid? _nixOSId;

        private string _operatingSystemName;

        private string _operatingSystemServicePackLevel;

        private Platform _platform;

        /// <summary>
        /// This stays null unless set; a VirtualMachine needs VirtualMachine among the serializer's
        /// known types.
        /// </summary>
        private VirtualMachine _virtualMachine;

        /// <summary>
        /// Address for the item that was assessed. This address was the legacy IP address. In the latest versions, never store an IP address as this can be dynamic.
        /// </summary>
        /// <value>
        /// The address.
        /// </value>
        [DataMember]
        public byte[] Address
        {
            get { return this._address; }
            set { this._address = value; }
        }

        /// <summary>
        /// Comments that are entered by the user describing the machine that was assessed. This property must be set if there was an error on assessment to describe what is found on the machine.
        /// </summary>
        /// <value>
        /// The annotation.
        /// </value>
        [DataMember]
        public string Annotation
        {
            get { return this._annotation; }
            set { this._annotation = value; }
        }

        /// <summary>
        /// How to connect to the machine. This will be specified by the provider of the instance.
        /// </summary>
        /// <value>
        /// The connection method.
        /// </value>
        [DataMember]
        public ConnectionMethod ConnectionMethod
        {
            get { return this._connectionMethod; }
            set { this._connectionMethod = value; }
        }

        /// <summary>
        /// Date that the machine was first discovered.
        /// </summary>
        /// <value>
        /// The first discovered.
        /// </value>
        [DataMember]
        public DateTime FirstDiscovered
        {
            // The property is named FirstDiscovered, but its backing field is _created.
            get { return this._created; }
            set { this._created = value; }
        }

        /// <summary>
        /// The name of the computing node system. On a Windows operating system, this will be the name of the computer as shown in Active Directory. For SNMP Devices like networking equipment, this will be the name used to identify the device on the network.
        /// </summary>
        /// <value>
        /// The name of the DNS.
        /// </value>
        [DataMember]
        public string DnsName
        {
            get { return this._dnsName; }
            set { this._dnsName = value; }
        }

        /// <summary>
        /// The language LCID of the machine.
        /// </summary>
        /// <value>
        /// The language LCID.
        /// </value>
        [DataMember]
        public int LanguageLcid
        {
            get { return this._languageLcid; }
            set { this._languageLcid = value; }
        }

        /// <summary>
        /// Declare whether the target is a server, workstation, or other kind of machine
        /// 
        /// "Server" and "Workstation" are the most common values to use.
        /// </summary>
        /// <value>
        /// The type of the machine.
        /// </value>
        [DataMember]
        public MachineType MachineType
        {
            get { return this._machineType; }
            set { this._machineType = value; }
        }

        /// <summary>
        /// The NetBios Domain of the Machine.
        /// </summary>
        /// <value>
        /// The NetBios Domain.
        /// </value>
        [DataMember]
        public string NetBiosDomain
        {
            // NetBiosDomain is stored in _domain.
            get { return this._domain; }
            set { this._domain = value; }
        }

        /// <summary>
        /// The Net Bios Name of the Machine (local machine name).
        /// </summary>
        /// <value>
        /// The Net Bios Name.
        /// </value>
        [DataMember]
        public string NetBiosName
        {
            // NetBiosName is stored in _name.
            get { return this._name; }
            set { this._name = value; }
        }

        /// <summary>
        /// Gets or sets the NixOS identifier.
        /// </summary>
        /// <value>
        /// The NixOS identifier.
        /// </value>
        [DataMember]
        public Guid? NixOSId
        {
            get { return this._nixOSId; }
            set { this._nixOSId = value; }
        }

        /// <summary>
        /// The resolved operating system name for the assessed item. An example for Windows would be "Microsoft(r) Windows(r) Server 2008 R2 Datacenter Edition".
        /// </summary>
        /// <value>
        /// The name of the operating system.
        /// </value>
        [DataMember]
        public string OperatingSystemName
        {
            get { return this._operatingSystemName; }
            set { this._operatingSystemName = value; }
        }

        /// <summary>
        /// Optional: If an operating system service pack is found during the execution of a discover scan it may be reported by that engine for a machine.
        /// </summary>
        /// <value>
        /// The operating system service pack level.
        /// </value>
        [DataMember]
        public string OperatingSystemServicePackLevel
        {
            get { return this._operatingSystemServicePackLevel; }
            set { this._operatingSystemServicePackLevel = value; }
        }

        /// <summary>
        /// The applicable platform that the machine is running, to include OS, architecture and version is measured.
        /// </summary>
        /// <value>
        /// The platform.
        /// </value>
        [DataMember]
        public Platform Platform
        {
            get { return this._platform; }
            set { this._platform = value; }
        }

        /// <summary>
        /// Optional: The virtual machine of the machine being scanned if the machine is running on a virtual machine host.
        /// </summary>
        /// <value>
        /// The virtual machine.
        /// </value>
        [DataMember]
        public VirtualMachine VirtualMachine
        {
            get { return this._virtualMachine; }
            set { this._virtualMachine = value; }
        }
    }
}
