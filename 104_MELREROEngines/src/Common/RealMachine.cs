using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Data.Services.Machines;
using ServerFilterTypes = MELRERO.Data.Protect.Machines.ServerFilterTypes;

namespace MELRERO.Engines
{
    /// <summary>
    /// A machine as machine resolution found it: its names, addresses, domain, the credential that
    /// worked, how to connect to it, what kind of server it is and its platform.
    /// </summary>
    public sealed class RealMachine
    {
        private readonly IPAddress[] _addresses;

        public RealMachine(string machineName, Credential credential, IPAddress ipAddress, string nameOrAddress, IEnumerable<IPAddress> addresses,
            string domainName, string fullyQualifiedDomainName, ConnectionMethod connectionMethod, ServerFilterTypes serverTypes, Platform platform,
            PropertyBag extendedProperties)
        {
            MachineName = machineName ?? throw new ArgumentNullException(nameof(machineName));
            Credential = credential;
            IPAddress = ipAddress;
            NameOrAddress = nameOrAddress ?? ipAddress?.ToString() ?? machineName;
            _addresses = addresses?.Where(a => a != null).ToArray() ?? (ipAddress == null ? Array.Empty<IPAddress>() : new[] { ipAddress });
            DomainName = domainName;
            FullyQualifiedDomainName = fullyQualifiedDomainName;
            ConnectionMethod = connectionMethod;
            ServerTypes = serverTypes;
            Platform = platform;
            ExtendedProperties = extendedProperties ?? new PropertyBag();
        }

        /// <summary>A machine known only by name (and address), e.g. one that could not be resolved.</summary>
        public RealMachine(string machineName, IPAddress ipAddress, PropertyBag extendedProperties)
            : this(machineName, null, ipAddress, null, null, null, null, ConnectionMethod.Default, default(ServerFilterTypes), null, extendedProperties)
        {
        }

        public RealMachine(string machineName, IPAddress ipAddress, ConnectionMethod connectionMethod, PropertyBag extendedProperties)
            : this(machineName, null, ipAddress, null, null, null, null, connectionMethod, default(ServerFilterTypes), null, extendedProperties)
        {
        }

        /// <summary>A virtual machine reached with its online credential.</summary>
        public RealMachine(string machineName, ConnectionMethod connectionMethod, PropertyBag extendedProperties, Credential onlineCredential)
            : this(machineName, onlineCredential, null, null, null, null, null, connectionMethod, default(ServerFilterTypes), null, extendedProperties)
        {
        }

        public string MachineName { get; }

        public Credential Credential { get; }

        public IPAddress IPAddress { get; }

        /// <summary>What the machine was asked for by: a name or an address.</summary>
        public string NameOrAddress { get; }

        public IReadOnlyList<IPAddress> Addresses => _addresses;

        public string DomainName { get; }

        public string FullyQualifiedDomainName { get; }

        public ConnectionMethod ConnectionMethod { get; }

        public ServerFilterTypes ServerTypes { get; }

        public bool IsServer => (ServerTypes & (ServerFilterTypes.Server | ServerFilterTypes.DomainController | ServerFilterTypes.SqlServer)) != 0;

        public Platform Platform { get; }

        public PropertyBag ExtendedProperties { get; }

        public override string ToString() => string.IsNullOrEmpty(DomainName) ? MachineName : DomainName + "\\" + MachineName;
    }
}
