using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;

namespace MELRERO.Engines.Policy
{
    /// <summary>
    /// Models the signatures that are valid for the engine.
    /// </summary>
    public sealed class SignerInfo
    {
        /// <summary>
        /// Shared instance returned by SdkSigner, listing the signers the SDK trusts.
        /// </summary>
        private static readonly SignerInfo _st = new SignerInfo(["Calvavex", "Calvavex Technologies", "Quamenia, Inc."]);
        private readonly String[] _trustedSigners;

        /// <summary>
        /// Initializes a new instance of the <see cref="SignerInfo"/> class.
        /// </summary>
        /// <remarks>This overload trusts any signer.
        /// </remarks>
        public SignerInfo()
        {
            // An empty signer list is what TrustAnySigner treats as "trust any signer".
            _trustedSigners = [];
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SignerInfo"/> class.
        /// </summary>
        /// <param name="trustedSigners">A list of names objects must have been signed with to be trusted.</param>
        public SignerInfo(IEnumerable<String> trustedSigners)
        {
            // An empty list is rejected here, so trusting any signer is only possible through the
            // parameterless constructor.
            Argument.NotNullOrEmpty(trustedSigners, nameof(trustedSigners));

            _trustedSigners = trustedSigners.ToArray();
        }
        /// <summary>
        /// Describes a SignerInfo that requires policies to be issued by Calvavex.
        /// </summary>
        public static SignerInfo SdkSigner => _st;

        /// <summary>
        /// Gets a boolean indicating whether any signer is to be trusted.
        /// </summary>
        public Boolean TrustAnySigner => _trustedSigners.Length == 0;

        /// <summary>
        /// Gets the list of CNs of the signers that will be trusted.
        /// </summary>
        public IReadOnlyList<String> TrustedSigners => _trustedSigners;
    }
}
