using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;

using MELRERO.Core.Security.Cryptography;

namespace MELRERO.Agent.Common
{
    /// <summary>An agent's registration request as the registration service hands it to the store.</summary>
    public sealed class AgentRegistrationRequest
    {
        public AgentRegistrationRequest(Guid requestId, AgentIdentity agentId, CertificationRequestInfo certRequest, PolicySelection policySelection,
            EndPointInformation endPoint, PlatformInfo platformInfo, IIdentity identity, IReadOnlyDictionary<string, string> additionalProperties)
        {
            RequestId = requestId;
            AgentId = agentId ?? throw new ArgumentNullException(nameof(agentId));
            CertRequest = certRequest ?? throw new ArgumentNullException(nameof(certRequest));
            PolicySelection = policySelection;
            EndPoint = endPoint ?? throw new ArgumentNullException(nameof(endPoint));
            PlatformInfo = platformInfo;
            Identity = identity;
            AdditionalProperties = additionalProperties ?? new Dictionary<string, string>();
        }

        public Guid RequestId { get; }

        public AgentIdentity AgentId { get; }

        public CertificationRequestInfo CertRequest { get; }

        /// <summary>The policy asked for, or null when the agent asked for none.</summary>
        public PolicySelection PolicySelection { get; }

        public EndPointInformation EndPoint { get; }

        public PlatformInfo PlatformInfo { get; }

        /// <summary>Who authorized the request: a Windows user, or a nonce/passphrase identity.</summary>
        public IIdentity Identity { get; }

        public IReadOnlyDictionary<string, string> AdditionalProperties { get; }
    }

    /// <summary>The outcome of a registration: the console certificate, its chain and the agent's certificate (null when provisional).</summary>
    public sealed class AgentRegistration
    {
        public AgentRegistration(X509Certificate2 consoleCertificate, X509Certificate2Collection certificationChain, X509Certificate2 issuedCertificate)
        {
            ConsoleCertificate = consoleCertificate ?? throw new ArgumentNullException(nameof(consoleCertificate));
            CertificationChain = certificationChain ?? throw new ArgumentNullException(nameof(certificationChain));
            IssuedCertificate = issuedCertificate;
        }

        public X509Certificate2 ConsoleCertificate { get; }

        public X509Certificate2Collection CertificationChain { get; }

        public X509Certificate2 IssuedCertificate { get; }
    }
}
