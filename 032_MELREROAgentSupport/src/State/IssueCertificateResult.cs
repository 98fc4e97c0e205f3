/*
 * Holds the reply to an issue-certificate call. The console's certificate chain is required and
 * must not be empty. The certificate response may be null, which StateService returns when the
 * store does not issue certificates directly.
 */
using MELRERO.Core;
using System.Diagnostics;

namespace MELRERO.AgentSupport.State
{
	/// <summary>Issue certificate response.</summary>
	public sealed class IssueCertificateResult
	{
		private readonly byte[] _certificationChain;
		private readonly byte[] _certificationResponse;

		public IssueCertificateResult( byte[] certificationResponse, byte[] certificationChain )
		{
			Argument.NotNullOrEmpty( certificationChain, "certificationChain" );

			_certificationResponse = certificationResponse;
			_certificationChain = certificationChain;
		}

		/// <summary>Certificate chain.</summary>
		public byte[] CertificationChain
		{
			[DebuggerStepThrough]
			get { return _certificationChain; }
		}

		/// <summary>Certificate response.</summary>
		public byte[] CertificationResponse
		{
			[DebuggerStepThrough]
			get { return _certificationResponse; }
		}
	}
}
