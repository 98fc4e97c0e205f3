using System;
using System.Net;

namespace MELRERO.Agent.Common
{
    /// <summary>Network names and address an agent reported for its machine.</summary>
    public class EndPointInformation
    {
        public EndPointInformation(IPAddress address, string fqdn, string dnsDomain, string machineName, string netBiosDomain)
        {
            Address = address ?? IPAddress.None;
            Fqdn = fqdn;
            DnsDomain = dnsDomain;
            MachineName = machineName;
            NetBiosDomain = netBiosDomain;
        }

        public IPAddress Address { get; }

        public string Fqdn { get; }

        public string DnsDomain { get; }

        public string MachineName { get; }

        /// <summary>Same as <see cref="MachineName"/>: the host name the agent reported.</summary>
        public string HostName => MachineName;

        public string NetBiosDomain { get; }
    }

    /// <summary>End point information together with the platform the agent runs on.</summary>
    public sealed class MachineInformation : EndPointInformation
    {
        public MachineInformation(IPAddress address, string fqdn, string dnsDomain, string machineName, string netBiosDomain, PlatformInfo platformInfo)
            : base(address, fqdn, dnsDomain, machineName, netBiosDomain)
        {
            PlatformInfo = platformInfo;
        }

        public PlatformInfo PlatformInfo { get; }
    }
}
