using System;
using MELRERO.Core;

namespace MELRERO.Engines.Policy.Agent
{
    /// <summary>
    /// Represents a uri and token service combination for use when authenticating with a
    /// FileTransfer service.
    /// </summary>
    public sealed class RelyingParty
    {
        private readonly Uri _tokenServiceUri;
        private readonly Uri _relyingPartyUri;

        /// <summary>
        /// Both URIs are required. The network writer reads them to build its server entries.
        /// </summary>
        public RelyingParty(Uri tokenServiceUri, Uri relyingPartyUri)
        {
            Argument.NotNull(tokenServiceUri, "tokenServiceUri");
            Argument.NotNull(relyingPartyUri, "relyingPartyUri");
            _tokenServiceUri = tokenServiceUri;
            _relyingPartyUri = relyingPartyUri;
        }

        public Uri RelyingPartyUri
        {
            get { return _relyingPartyUri; }
        }

        public Uri TokenServiceUri
        {
            get { return _tokenServiceUri; }
        }
    }
}
