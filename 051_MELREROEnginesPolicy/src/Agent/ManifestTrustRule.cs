using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using MELRERO.Core.Xml;
using System;
using MELRERO.Core;
using MELRERO.Engines.Packaging;

namespace MELRERO.Engines.Policy.Agent {
    /// <summary>
    /// Describes one trust provider protecting a given controller and its agents.
    /// The provider has one subject and a "chain" of certificates;
    /// </summary>
    public sealed class ManifestTrustRule {
        private readonly string _signingSubjectName;
        private readonly byte[] _signingChainRoot;

        /// <summary>
        /// Initializes the information representing a trust provider including the subject name
        /// </summary>
        /// <param name="subjectName">The subject of manifests signed by this provider</param>
        /// <param name="signingChainRoot">The last certificate in the list that should be installed on the endpoint</param>
        public ManifestTrustRule(String subjectName, X509Certificate signingChainRoot) {
            Argument.NotNullOrEmpty(subjectName, nameof(subjectName));
            Argument.NotNull(signingChainRoot, nameof(signingChainRoot));
            this._signingSubjectName = subjectName;
            // Only the raw certificate bytes are kept, so later changes to the certificate object
            // do not affect this rule.
            this._signingChainRoot = signingChainRoot.GetRawCertData();
        }
               
        /// <summary>
        /// Return the bytes representing the root certificate for the signing chain.
        /// </summary>
        /// <returns>The array of bytes</returns>
        public byte[] GetSigningChainRootBytes() {
            // Returns the internal array itself, not a copy; changing it changes the rule.
            return _signingChainRoot;
        }

        /// <summary>
        /// Gets the subject name associated with the cert chain
        /// </summary>
        public String SigningSubjectName => _signingSubjectName;
    }
}
