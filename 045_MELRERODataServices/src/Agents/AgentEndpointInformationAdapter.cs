/*
 * Copies the identity and platform details an endpoint reports onto an agent's accessors.
 * SetMachineInformation sets the short name, the DNS name and the domain, then builds a
 * domain-qualified name from the domain it has just resolved. Each of these name updates writes
 * only when the new value differs from the stored one, ignoring case. Only when the endpoint is a
 * MachineInformation does it also copy the OS name, service pack, language LCID and address type.
 */
using System;
using MELRERO.Agent.Common;
using MELRERO.Core;

namespace MELRERO.Data.Services.Agents
{
    internal static class AgentEndpointInformationAdapter
    {
        #region Methods

        /// <summary>
        /// Uses the NetBIOS domain unless it is null, empty or whitespace, and otherwise falls back
        /// to the DNS domain unchanged, even if that is null. For example, NetBiosDomain "  " with
        /// DnsDomain "corp.local" gives "corp.local".
        /// </summary>
        internal static string GetDomainName(EndPointInformation endPoint)
        {
            if (!String.IsNullOrWhiteSpace(endPoint.NetBiosDomain))
                return endPoint.NetBiosDomain;

            return endPoint.DnsDomain;
        }

        #endregion

        #region Internal methods

        internal static void SetMachineInformation(Agent agent, EndPointInformation endPoint)
        {
            UpdateMachineName(agent, endPoint);
            UpdateDnsName(agent, endPoint);
            // The domain returned here feeds the qualified name on the next line, so this call
            // must run before it.
            string domainName = UpdateDomainName(agent, endPoint);
            UpdateMachineName(agent, endPoint, domainName);

            // Platform data exists only on MachineInformation. For any other endpoint the method
            // stops after the names, and the address type is never set.
            if (!(endPoint is MachineInformation info))
                return;

            // A null or empty OS name or service pack leaves the value already stored on the agent
            // untouched.
            if (!String.IsNullOrEmpty(info.PlatformInfo.FullName))
                agent.Accessor.OsName = info.PlatformInfo.FullName;
            if (!String.IsNullOrEmpty(info.PlatformInfo.SPName))
                agent.Accessor.OsServicePack = info.PlatformInfo.SPName;

            try
            {
                // An unrecognised culture name raises CultureNotFoundException. It is logged as a
                // warning, the language keeps its old value, and the address type is still set
                // afterwards.
                agent.MachineAccessor.Language = System.Globalization.CultureInfo.GetCultureInfo(info.PlatformInfo.OSCulture).LCID;
            }
            catch (System.Globalization.CultureNotFoundException)
            {
                Trace.Out().Warning("The agent with id '{0}' reported an OS with an unknown culture '{1}'.",
                    agent.AgentId,
                    info.PlatformInfo.OSCulture);
            }

            Agent.SetAddressType(endPoint.Address, agent.MachineAccessor);
        }

        #endregion

        #region Private methods

        private static void UpdateDnsName(Agent agent, EndPointInformation endPoint)
        {
            // When the FQDN equals the machine name ignoring case, no DNS name is stored. For
            // example, Fqdn "HOST1" with MachineName "host1" stores null.
            var value = String.Equals(endPoint.Fqdn, endPoint.MachineName, StringComparison.OrdinalIgnoreCase) ? default(String) : endPoint.Fqdn;
            if (!String.Equals(value, agent.MachineAccessor.DnsName, StringComparison.OrdinalIgnoreCase))
                agent.MachineAccessor.DnsName = value;
        }

        private static string UpdateDomainName(Agent agent, EndPointInformation endPoint)
        {
            var value = GetDomainName(endPoint);
            if (!String.Equals(value, agent.MachineAccessor.Domain, StringComparison.OrdinalIgnoreCase))
                agent.MachineAccessor.Domain = value;
            return value;
        }

        /// <summary>
        /// For example, domain "CORP" and machine "host1" give "CORP\host1". A null domain formats
        /// as empty text, giving "\host1".
        /// </summary>
        private static void UpdateMachineName(Agent agent, EndPointInformation endPoint, string domainName)
        {
            var value = String.Format(
                System.Globalization.CultureInfo.InvariantCulture,
                "{0}\\{1}",
                domainName,
                endPoint.MachineName);

            if (!String.Equals(value, agent.MachineAccessor.MmName, StringComparison.OrdinalIgnoreCase))
                agent.MachineAccessor.MmName = value;
        }

        private static void UpdateMachineName(Agent agent, EndPointInformation endPoint)
        {
            // Because the comparison ignores case, a change in letter case alone is not written.
            if (!String.Equals(endPoint.MachineName, agent.MachineAccessor.Name, StringComparison.OrdinalIgnoreCase))
                agent.MachineAccessor.Name = endPoint.MachineName;
        }

        #endregion
    }
}
