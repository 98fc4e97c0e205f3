/*
 * Wraps an agent's new certificate, given as raw bytes, for StateService.UpdateCertificateAsync.
 * It records who made the call and an operation id alongside it. The constructor parses the
 * certificate and builds the AgentCertificationUpdate from it and the caller's agent identity. The
 * instance owns the parsed certificate until Dispose is called.
 */
using MELRERO.Agent.Common;
using MELRERO.Core;
using System;
using System.Diagnostics;
using System.Security.Cryptography.X509Certificates;

namespace MELRERO.AgentSupport.State
{
	/// <summary>State update request.</summary>
	public sealed class CertificateUpdateRequest : IDisposable
	{
		private readonly AgentCallIdentity _agentCallIdentity;
		private readonly Guid _certificateOperationIdentifier;
		private readonly AgentCertificationUpdate _certificationUpdate;
		/// <summary>
		/// Not readonly, because Dispose clears it.
		/// </summary>
		private X509Certificate2 _requestCertificate;

		public CertificateUpdateRequest( AgentCallIdentity agentCallIdentity, byte[] certificateRawData, Guid certificateOperationIdentifier )
		{
			Argument.NotNull( agentCallIdentity, "agentCallIdentity" );
			Argument.NotNull( certificateRawData, "certificateRawData" );

			_agentCallIdentity = agentCallIdentity;
			// Parses the certificate here, so malformed bytes fail at construction rather than
			// when the update is stored.
			_requestCertificate = new X509Certificate2( certificateRawData );
			
			_certificationUpdate = new AgentCertificationUpdate( _requestCertificate, _agentCallIdentity.AgentIdentity );
			_certificateOperationIdentifier = certificateOperationIdentifier;
		}

		/// <summary>Contains parsed information extracted from requestor certificate.</summary>
		public AgentCallIdentity AgentId
		{
			[DebuggerStepThrough]
			get { return _agentCallIdentity; }
		}

		/// <summary>Contains optional operation identifier.</summary>
		public Guid CertificateOperationIdentifier
		{
			[DebuggerStepThrough]
			get { return _certificateOperationIdentifier; }
		}

		/// <summary>Certificate update information.</summary>
		public AgentCertificationUpdate CertificationUpdate
		{
			[DebuggerStepThrough]
			get { return _certificationUpdate; }
		}

		/// <summary>
		/// Releases the certificate parsed in the constructor. Clearing the field makes any later
		/// Dispose call do nothing.
		/// </summary>
		public void Dispose()
		{
			if( _requestCertificate != null )
			{
				_requestCertificate.Dispose();
				_requestCertificate = null;
			}
		}
	}
}
