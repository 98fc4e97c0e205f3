/*
 * Describes an update source that points the agent at one distribution server and writes it as the
 * agentCommunications element of the agent network settings. AgentNetwork.Serialize calls
 * Serialize with its proxy credential id after writing its listening, file-transfer and
 * support-server parts, so the element lands inside agentSettings. Both constructors hand the
 * manifest URI, and trust rules where given, to UpdateSource and reject a null server, which
 * Serialize later dereferences without checking.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using MELRERO.Core;

namespace MELRERO.Engines.Policy.Agent
{
    /// <summary>
    /// Represents a distribution server configuration used as part of the <see cref="AgentNetwork"/> policy.
    /// </summary>
    public sealed class DistributionServerUpdateSource : UpdateSource
    {
        private readonly DistributionServer _distributionServer;
        private readonly bool _useVendorAsBackup;

        /// <inheritdoc />
        public DistributionServerUpdateSource(Uri manifestUri, DistributionServer distributionServer, bool useVendorAsBackup)
            : base(manifestUri)
        {
            // Serialize reads ServerId, RequiresAuthentication, Server and Name from this object,
            // so without this check a null would only fail later, at write time.
            Argument.NotNull(distributionServer, "distributionServer");

            _distributionServer = distributionServer;
            _useVendorAsBackup = useVendorAsBackup;
        }

        /// <inheritdoc />
        public DistributionServerUpdateSource(Uri manifestUri, DistributionServer distributionServer, bool useVendorAsBackup, IEnumerable<ManifestTrustRule> trustRules)
            : base(manifestUri, trustRules)
        {
            Argument.NotNull(distributionServer, "distributionServer");

            _distributionServer = distributionServer;
            _useVendorAsBackup = useVendorAsBackup;
        }

        /// <summary>
        /// Whether to use the vendor as a backup if a distribution server cannot be reached.
        /// </summary>
        public bool UseVendorAsBackup
        {
            get { return _useVendorAsBackup; }
        }

        /// <summary>
        /// The distribution server configuration.
        /// </summary>
        public DistributionServer DistributionServer
        {
            get { return _distributionServer; }
        }

        /// <inheritdoc />
        internal override void Serialize(string proxyCredentialId, XmlWriter output)
        {
            output.WriteStartElement("agentCommunications");
            // Every agentCommunications attribute is written here, before any child element is
            // opened. XmlWriter attaches attributes to whatever element is currently open, so
            // moving one below the manifestSettings start would put it on the wrong element.
            // vendorOnly and ipRange are always false for this source type.
            output.WriteAttributeString("vendorOnly", XmlConvert.ToString(false));
            output.WriteAttributeString("manifestUri", ManifestUri.ToString());
            // With no credential id the attribute is left out entirely rather than written empty.
            if (proxyCredentialId != null)
                output.WriteAttributeString("proxyCredentialId", proxyCredentialId);
            output.WriteAttributeString("ipRange", XmlConvert.ToString(false));
            output.WriteAttributeString("vendorAsBackup", XmlConvert.ToString(_useVendorAsBackup));
            // specificDistributionServer and the id attribute of the distributionServer element
            // below both read the same ServerId, so the reference always matches the single server
            // listed.
            output.WriteAttributeString("specificDistributionServer", XmlConvert.ToString(_distributionServer.ServerId));
            // manifestSettings appears only when at least one trust rule exists; with none, no
            // element is written at all. Each rule becomes a trustRule holding the signing subject
            // and the chain root bytes as Base64 text.
            if (ManifestTrustRules.Count > 0)
            {
                output.WriteStartElement("manifestSettings");
                output.WriteAttributeString("uri", ManifestUri.ToString());
                foreach (ManifestTrustRule rule in ManifestTrustRules)
                {
                    output.WriteStartElement("trustRule");
                    output.WriteAttributeString("subject", rule.SigningSubjectName);
                    output.WriteStartElement("issuerRootCert");
                    output.WriteString(Convert.ToBase64String(rule.GetSigningChainRootBytes()));
                    output.WriteEndElement();  // issuerRootCert
                    output.WriteEndElement(); // trustRule
                }

                output.WriteEndElement(); // manifestSettings
            }

            // Exactly one distributionServer entry is written inside distributionServers; the
            // final WriteEndElement then closes agentCommunications.
            output.WriteStartElement("distributionServers");
            output.WriteStartElement("distributionServer");
            output.WriteAttributeString("id", XmlConvert.ToString(this.DistributionServer.ServerId));
            output.WriteAttributeString("authenticate", XmlConvert.ToString(_distributionServer.RequiresAuthentication));
            output.WriteAttributeString("uri", _distributionServer.Server.ToString());
            output.WriteAttributeString("name", _distributionServer.Name);
            output.WriteEndElement();
            output.WriteEndElement();

            output.WriteEndElement();
        }
    }
}
