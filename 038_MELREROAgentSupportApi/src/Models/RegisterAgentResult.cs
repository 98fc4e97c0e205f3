/*
 * Returns to a registered agent its certificate chain, a certificate response, a console
 * certificate and two service URIs; RegistrationResultExtensions.ToModel fills all five from a
 * RegistrationResult.
 */
using System;

namespace MELRERO.AgentSupport.Api.Models
{
	public sealed class RegisterAgentResult
	{
		private byte[] _certChain;

		public byte[] CertChain
		{
			get { return _certChain; }
			set { _certChain = value; }
		}

		private byte[] _certResponse;

		public byte[] CertResponse
		{
			get { return _certResponse; }
			set { _certResponse = value; }
		}

		private byte[] _consoleCert;

		public byte[] ConsoleCert
		{
			get { return _consoleCert; }
			set { _consoleCert = value; }
		}

		private Uri _supportRPUri;

		public Uri SupportRPUri
		{
			get { return _supportRPUri; }
			set { _supportRPUri = value; }
		}

		private Uri _supportStsUri;

		public Uri SupportStsUri
		{
			get { return _supportStsUri; }
			set { _supportStsUri = value; }
		}
	}
}
