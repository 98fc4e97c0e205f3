/*
 * Turns a result file's binary header into a read-only set of agent facts. TryCreate is the only
 * way to get an instance: it looks up each tag on the header and copies what it finds. The agent
 * id tag is required, and without it no object is made; every other tag is optional. Addresses
 * arrive as one string and are split into parsed IP addresses.
 */
using System;
using System.Linq;
using System.Net;

using MELRERO.Engines;

namespace MELRERO.Agent.Common
{
    /// <summary>
    /// The agent facts a result file carries in its binary header: who sent it, from which
    /// machine and platform, and when. Only headers that name an agent give one.
    /// </summary>
    public sealed class AgentResultHeader
    {
        /// <summary>
        /// Private so every instance comes from TryCreate and so carries an agent id.
        /// </summary>
        private AgentResultHeader()
        {
        }

        public AgentIdentity AgentId { get; private set; }

        public string AgentMachineName { get; private set; }

        public string AgentDnsName { get; private set; }

        public string AgentDomain { get; private set; }

        public string AgentNetBiosDomain { get; private set; }

        public IPAddress[] Addresses { get; private set; }

        public Architecture AgentArchitecture { get; private set; }

        public OSType AgentOSType { get; private set; }

        public string AgentOSVersion { get; private set; }

        public string AgentDistributionName { get; private set; }

        public Guid EngineId { get; private set; }

        public Guid SubmissionId { get; private set; }

        public DateTime SubmissionTime { get; private set; }

        public string LaunchingUserName { get; private set; }

        public string LaunchingUserAuthorityName { get; private set; }

        public string LaunchingUserSid { get; private set; }

        /// <summary>
        /// Reads the agent facts from the header; null when the header is null or names no agent.
        /// </summary>
        public static AgentResultHeader TryCreate(BinaryHeader header)
        {
            if (header == null)
                return null;
            // The agent id is the one required tag; its bytes go through AgentIdentity, which
            // throws if they are empty.
            BinaryHeaderValue agentId = header.TryGet(BinaryHeaderTag.AgentId);
            if (agentId == null)
                return null;

            // A missing string tag leaves its property null, missing architecture and OS type
            // become enum value 0, missing ids become Guid.Empty and a missing submission time
            // becomes DateTime.MinValue, so callers test for these defaults rather than for null.
            return new AgentResultHeader
            {
                AgentId = new AgentIdentity(agentId.AsByteArray()),
                AgentMachineName = header.TryGet(BinaryHeaderTag.AgentMachineName)?.AsString(),
                AgentDnsName = header.TryGet(BinaryHeaderTag.AgentDnsName)?.AsString(),
                AgentDomain = header.TryGet(BinaryHeaderTag.AgentDomain)?.AsString(),
                AgentNetBiosDomain = header.TryGet(BinaryHeaderTag.AgentNetBiosDomain)?.AsString(),
                Addresses = ParseAddresses(header.TryGet(BinaryHeaderTag.AgentAddresses)?.AsString()),
                AgentArchitecture = (Architecture)(header.TryGet(BinaryHeaderTag.AgentArchitecture)?.AsInt16() ?? 0),
                AgentOSType = (OSType)(header.TryGet(BinaryHeaderTag.AgentOSType)?.AsInt16() ?? 0),
                AgentOSVersion = header.TryGet(BinaryHeaderTag.AgentOSVersion)?.AsString(),
                AgentDistributionName = header.TryGet(BinaryHeaderTag.AgentDistributionName)?.AsString(),
                EngineId = header.TryGet(BinaryHeaderTag.EngineId)?.AsGuid() ?? Guid.Empty,
                SubmissionId = header.TryGet(BinaryHeaderTag.SubmissionId)?.AsGuid() ?? Guid.Empty,
                SubmissionTime = header.TryGet(BinaryHeaderTag.SubmissionTime)?.AsDateTime() ?? DateTime.MinValue,
                LaunchingUserName = header.TryGet(BinaryHeaderTag.LaunchingUserName)?.AsString(),
                LaunchingUserAuthorityName = header.TryGet(BinaryHeaderTag.LaunchingUserAuthorityName)?.AsString(),
                LaunchingUserSid = header.TryGet(BinaryHeaderTag.LaunchingUserSid)?.AsString(),
            };
        }

        /// <summary>Addresses are kept as a semicolon separated list; entries that do not parse are skipped.</summary>
        private static IPAddress[] ParseAddresses(string addresses)
        {
            // Null or empty text gives null rather than an empty array, so a missing address list
            // can be told apart from one whose entries all failed to parse.
            if (string.IsNullOrEmpty(addresses))
                return null;
            return addresses.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(text => IPAddress.TryParse(text.Trim(), out IPAddress address) ? address : null)
                .Where(address => address != null)
                .ToArray();
        }
    }
}
