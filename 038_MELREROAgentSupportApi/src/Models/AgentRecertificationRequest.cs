/*
 * Carries the bytes of an agent's certification request. ToEntity turns them into an
 * AgentCertificationRequest and pairs them with the identity of the calling agent.
 */
using MELRERO.Agent.Common;
using MELRERO.AgentSupport.State;
using MELRERO.Core;
using MELRERO.Core.Security.Cryptography;

namespace MELRERO.AgentSupport.Api.Models
{
	public sealed class AgentRecertificationRequest
	{
		private byte[] _certificationRequest;

		public byte[] CertificationRequest
		{
			get { return _certificationRequest; }
			set { _certificationRequest = value; }
		}

		public AgentCertificationRequest ToEntity(AgentCallIdentity agentCallIdentity)
		{
			Argument.NotNull(agentCallIdentity, "agentCallIdentity");

			// The agent identity comes from the call identity, since this model has no identity
			// field. The request bytes are wrapped in CertificationRequestInfo as they are.
			return new AgentCertificationRequest(agentCallIdentity.AgentIdentity, new CertificationRequestInfo(_certificationRequest));
		}
	}
}
