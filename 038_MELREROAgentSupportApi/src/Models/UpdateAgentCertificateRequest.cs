/*
 * Carries a certificate and a recertification id. ToEntity combines them with the caller's
 * identity to build a CertificateUpdateRequest.
 */
using System;

using MELRERO.Agent.Common;
using MELRERO.AgentSupport.State;
using MELRERO.Core;

namespace MELRERO.AgentSupport.Api.Models
{
	public sealed class UpdateAgentCertificateRequest
	{
		private byte[] _certificate;

		public byte[] Certificate
		{
			get { return _certificate; }
			set { _certificate = value; }
		}

		private Guid _recertificationId;

		public Guid RecertificationId
		{
			get { return _recertificationId; }
			set { _recertificationId = value; }
		}

		public CertificateUpdateRequest ToEntity(AgentCallIdentity agentCallIdentity)
		{
			// Nothing is checked here: the identity, the certificate and the id reach the entity
			// constructor as given, including null identity or certificate and an empty Guid.
			return new CertificateUpdateRequest(
				agentCallIdentity,
				_certificate,
				_recertificationId);
		}
	}
}
