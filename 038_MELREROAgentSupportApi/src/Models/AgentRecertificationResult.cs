/*
 * Holds the certificate chain and issued certificate for a recertified agent;
 * IssueCertificateResultExtensions.ToModel fills both from an IssueCertificateResult.
 */
namespace MELRERO.AgentSupport.Api.Models
{
	public sealed class AgentRecertificationResult
	{
		private byte[] _certificateChain;

		public byte[] CertificateChain
		{
			get { return _certificateChain; }
			set { _certificateChain = value; }
		}

		private byte[] _issuedCertificate;

		public byte[] IssuedCertificate
		{
			get { return _issuedCertificate; }
			set { _issuedCertificate = value; }
		}
	}
}
