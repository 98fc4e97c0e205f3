/*
 * Immutable export view of a discovered machine, built from an engine Machine result through
 * FromDto and then only read. FromDto reshapes the result: the raw address becomes IP text, and
 * the language LCID becomes a presentation culture name. The NetBIOS domain and name become
 * DomainShortName and HostName, and PlatformModel.FromDto converts the nested platform.
 * MachineType is written to JSON by name through StringEnumConverter.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELRERO.Engines.ResultEntities;
using System.Net;
using MELRERO.Host;

namespace MELRERO.Services.Api.Protect.Models.Export
{
    /// <summary>
    ///     Represents a Machine that can be deployed to.
    /// </summary>
    public sealed class MachineModel
    {
        readonly string _address;
        readonly string _cultureRegion;
        readonly string _dnsName;
        readonly string _domainShortName;
        readonly DateTime _firstDiscovered;
        readonly string _hostName;
        readonly MachineType _machineType; // NOT exported as a number, as non-.NET clients can't parse the enum.
        readonly Guid? _nixOsId;
        readonly string _operatingSystem;
        readonly string _osLevel;
        readonly PlatformModel _platform;

        /// <summary>
        /// Arguments are stored exactly as given, with no checks. FromDto supplies already
        /// converted values in this positional order.
        /// </summary>
        internal MachineModel(
            string address,
            string cultureRegion,
            string dnsName,
            string domainShortName,
            DateTime firstDiscovered,
            string hostName,
            MachineType machineType,
            Guid? nixOsId,
            string operatingSystem,
            string osLevel,
			PlatformModel platform)
        {
            _address = address;
            _cultureRegion = cultureRegion;
            _dnsName = dnsName;
            _domainShortName = domainShortName;
            _firstDiscovered = firstDiscovered;
            _hostName = hostName;
            _machineType = machineType;
            _nixOsId = nixOsId;
            _operatingSystem = operatingSystem;
            _osLevel = osLevel;
            _platform = platform;
        }

        /// <summary>
        /// The IP address in its string representation.
        /// </summary>
        public string Address
        {
            get { return _address; }
        }

        public string CultureRegion
        {
            get { return _cultureRegion; }
        }

        public string DnsName
        {
            get { return _dnsName; }
        }

		/// <summary>
		/// The domain short name (NetBIOS name).
		/// </summary>
        public string DomainShortName
        {
            get { return _domainShortName; }
        }

        public DateTime FirstDiscovered
        {
            get { return _firstDiscovered; }
        }

		/// <summary>
		/// The machine host name (NetBIOS name)
		/// </summary>
        public string HostName
        {
            get { return _hostName; }
        }

        /// <summary>
        /// This matches the note on the backing field. The converter writes the enum by member name
        /// so that clients outside .NET can read it.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public MachineType MachineType
        {
            get { return _machineType; }
        }

        public Guid? NixOsId
        {
            get { return _nixOsId; }
        }

        public string OperatingSystem
        {
            get { return _operatingSystem; }
        }

        public string OSLevel
        {
            get { return _osLevel; }
        }

		public PlatformModel Platform
		{
			get { return _platform; }
		}

        /// <summary>
        /// Converts one engine Machine into the export model. The address goes to the
        /// System.Net.IPAddress constructor and is rendered with ToString, so a dotted IPv4 or
        /// colon IPv6 string is exported. The culture name comes from
        /// CultureInfoExtensions.FindPresentationCultureName, given the LCID. Other values,
        /// including NixOSId and the service pack level exported as OSLevel, are copied straight
        /// across.
        /// </summary>
        internal static MachineModel FromDto(Machine machineDto)
        {
	        return new MachineModel(
				new System.Net.IPAddress(machineDto.Address).ToString(),
		        CultureInfoExtensions.FindPresentationCultureName(machineDto.LanguageLcid),
		        machineDto.DnsName,
		        machineDto.NetBiosDomain,
		        machineDto.FirstDiscovered,
		        machineDto.NetBiosName,
		        machineDto.MachineType,
		        machineDto.NixOSId,
		        machineDto.OperatingSystemName,
		        machineDto.OperatingSystemServicePackLevel,
				PlatformModel.FromDto(machineDto.Platform));
        }
    }
}
