using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using MELRERO.Core;

namespace MELRERO.Engines.Policy.Agent
{
    /// <summary>
    /// Describes a standard server to be used for updates.
    /// </summary>
    /// <remarks>Agents may use this update source to provide updates from another location than the MELRERO Vendor.</remarks>
    public class UpdateSource
    {
        private readonly Uri _manifestUri;

        private readonly ManifestTrustRule[] _manifestTrustRules;

        /// <summary>
        /// Creates an instance of <see cref="UpdateSource"/>.
        /// </summary>
        /// <param name="manifestUri">The location of the agent manifest file.</param>
        public UpdateSource(Uri manifestUri)
        {
            Argument.NotNull(manifestUri, nameof(manifestUri));
            _manifestUri = manifestUri;
            _manifestTrustRules = Array.Empty<ManifestTrustRule>();
        }

        /// <summary>
        /// Creates an instance of <see cref="UpdateSource"/>.
        /// </summary>
        /// <param name="manifestUri">The location of the agent manifest file.</param>
        /// <param name="trustRules">The manifest trust rules.</param>
        public UpdateSource(Uri manifestUri, IEnumerable<ManifestTrustRule> trustRules)
        {
            Argument.NotNull(manifestUri, nameof(manifestUri));
            // Passing trust rules requires at least one; use the other constructor for none, which
            // stores an empty array.
            Argument.NotNullOrEmpty(trustRules, nameof(trustRules));
            _manifestUri = manifestUri;
            // Copied so the rule list stays fixed after construction.
            _manifestTrustRules = trustRules.ToArray();
        }

        /// <summary>
        /// Specifies the location of the manifest file for the agent.
        /// </summary>
        public Uri ManifestUri => _manifestUri;

        /// <summary>
        /// Specifies how to verify the signature of AEX and agent binaries.
        /// </summary>
        public IReadOnlyList<ManifestTrustRule> ManifestTrustRules => _manifestTrustRules;

        /// <summary>
        /// Writes one complete agentCommunications element; subclasses override to add content but
        /// must close the element themselves. A null proxyCredentialId omits that attribute rather
        /// than writing it empty.
        /// </summary>
        internal virtual void Serialize(string proxyCredentialId, XmlWriter output)
        {
            output.WriteStartElement("agentCommunications");
            // A plain update source is always vendorOnly; the IP range subclass writes false.
            output.WriteAttributeString("vendorOnly", "true");
            output.WriteAttributeString("manifestUri", _manifestUri.ToString());
            if (proxyCredentialId != null)
            {
                output.WriteAttributeString("proxyCredentialId", proxyCredentialId);
            }

            // The manifestSettings element is written only when rules exist; its uri repeats
            // manifestUri.
            if (_manifestTrustRules.Length > 0)
            {
                output.WriteStartElement("manifestSettings");
                output.WriteAttributeString("uri", this._manifestUri.ToString());
                foreach (var rule in this._manifestTrustRules)
                {
                    output.WriteStartElement("trustRule");
                    output.WriteAttributeString("subject", rule.SigningSubjectName);
                    output.WriteStartElement("issuerRootCert");
                    // Each rule's signing chain root is embedded as Base64 text inside
                    // issuerRootCert.
                    output.WriteString(Convert.ToBase64String(rule.GetSigningChainRootBytes()));
                    output.WriteEndElement();
                    output.WriteEndElement();
                }

                output.WriteEndElement();
            }

            output.WriteEndElement();
        }
    }

}
