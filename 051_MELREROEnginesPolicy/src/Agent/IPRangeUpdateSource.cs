using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using MELRERO.Core;

namespace MELRERO.Engines.Policy.Agent
{
    /// <summary>
    /// Describes a set of distribution servers for communication.
    /// </summary>
    /// <remarks>This update source specifies a subset of distribution servers, as selected by the
    /// IPs that the Vendor is currently assigning to VSA Agents.
    /// This list may be used as the whitelist for establishing a Server Filter.
    /// </remarks>
    public sealed class IPRangeUpdateSource : UpdateSource
    {
        private readonly IPRangeDistributionServer[] _ipRanges;
        private readonly bool _useVendorAsBackup;

        /// <summary>
        /// Creates a instance of <see cref="IPRangeUpdateSource"/>.
        /// </summary>
        /// <param name="manifestUri">Location of the agent manifest for this update source.</param>
        /// <param name="ipRanges">List of the distribution servers to provide access for.</param>
        /// <param name="useVendorAsBackup">If true use the vendor manifest if the primary server fails.</param>
        public IPRangeUpdateSource(Uri manifestUri, IEnumerable<IPRangeDistributionServer> ipRanges, bool useVendorAsBackup)
            : base(manifestUri)
        {
            // At least one range is required; an update source with no ranges is rejected here
            // rather than written as an empty ipRanges list.
            Argument.NotNullOrEmpty(ipRanges, nameof(ipRanges));
            // Copied to an array so later changes to the caller's sequence don't alter the written
            // policy.
            _ipRanges = ipRanges.ToArray();
            _useVendorAsBackup = useVendorAsBackup;
        }

        /// <summary>
        /// Creates a instance of <see cref="IPRangeUpdateSource"/>.
        /// </summary>
        /// <param name="manifestUri">Location of the agent manifest for this update source.</param>
        /// <param name="ipRanges">List of the distribution servers to provide access for.</param>
        /// <param name="useVendorAsBackup">If true use the vendor manifest if the primary server fails.</param>
        /// <param name="trustRules">Trust rules used to validate the agent manifest.</param>
        public IPRangeUpdateSource(Uri manifestUri, IEnumerable<IPRangeDistributionServer> ipRanges, bool useVendorAsBackup, IEnumerable<ManifestTrustRule> trustRules) : base(manifestUri, trustRules)
        {
            Argument.NotNullOrEmpty(ipRanges, nameof(ipRanges));
            _ipRanges = ipRanges.ToArray();
            _useVendorAsBackup = useVendorAsBackup;
        }

        /// <summary>
        /// Whether the updater should use the vendor uri if the uri specified in this object fails.
        /// </summary>
        public bool UseVendorAsBackup => _useVendorAsBackup;

        /// <summary>
        /// Ip ranges that this update source authorizes for the distribution server function.
        /// </summary>
        public IReadOnlyList<IPRangeDistributionServer> IPRanges => _ipRanges;

        internal override void Serialize(string proxyCredentialId, XmlWriter output)
        {
            output.WriteStartElement("agentCommunications");
            output.WriteAttributeString("vendorOnly", XmlConvert.ToString(false));
            output.WriteAttributeString("manifestUri", this.ManifestUri.ToString());
            if (proxyCredentialId != null)
            {
                output.WriteAttributeString("proxyCredentialId", proxyCredentialId);
            }
            // Marks this element as carrying ipRanges, and vendorOnly is always false here, unlike
            // the base class.
            output.WriteAttributeString("ipRange", XmlConvert.ToString(true));
            output.WriteAttributeString("vendorAsBackup", XmlConvert.ToString(_useVendorAsBackup));

            // With no trust rules the manifestSettings element is left out entirely; the first
            // constructor leaves the base with an empty rule list.
            if (this.ManifestTrustRules.Count > 0)
            {
                output.WriteStartElement("manifestSettings");
                output.WriteAttributeString("uri", this.ManifestUri.ToString());
                foreach (var rule in this.ManifestTrustRules)
                {
                    output.WriteStartElement("trustRule");
                    output.WriteAttributeString("subject", rule.SigningSubjectName);
                    output.WriteStartElement("issuerRootCert");
                    output.WriteString(Convert.ToBase64String(rule.GetSigningChainRootBytes()));
                    output.WriteEndElement();
                    output.WriteEndElement();
                }

                output.WriteEndElement();
            }


            // A set, so a server shared by several ranges, or used as both primary and backup, is
            // listed once; ranges then refer to it only by ServerId. The set's default equality
            // decides what counts as a duplicate, and two distinct objects with the same ServerId
            // would both be written.
            var pendingServers = new HashSet<DistributionServer>();
            foreach (var r in _ipRanges)
            {
                pendingServers.Add(r.Primary);
                if (r.Backup != null) pendingServers.Add(r.Backup);
            }

            // Write out server list first.
            output.WriteStartElement("distributionServers");
            // The server list must come before ipRanges, because each range names its servers only
            // by primaryId and backupId.
            foreach (var server in pendingServers)
            {
                output.WriteStartElement("distributionServer");
                output.WriteAttributeString("id", XmlConvert.ToString(server.ServerId));
                output.WriteAttributeString("authenticate", XmlConvert.ToString(server.RequiresAuthentication));
                output.WriteAttributeString("uri", server.Server.ToString());
                output.WriteAttributeString("name", server.Name);
                output.WriteEndElement();
            }
            output.WriteEndElement();

            // Then ip ranges.
            output.WriteStartElement("ipRanges");
            foreach(var r in _ipRanges)
            {
                output.WriteStartElement("ipRange");
                // Bounds use the type's own ToString, not XmlConvert, so their text form is
                // whatever that type produces.
                output.WriteAttributeString("lower", r.LowerBound.ToString());
                output.WriteAttributeString("upper", r.UpperBound.ToString());
                output.WriteAttributeString("primaryId", XmlConvert.ToString(r.Primary.ServerId));
                // backupId is omitted rather than written empty when a range has no backup server.
                if (r.Backup != null) output.WriteAttributeString("backupId", XmlConvert.ToString(r.Backup.ServerId));
                output.WriteEndElement();
            }
            output.WriteEndElement();
            output.WriteEndElement();
        }
    }
}
