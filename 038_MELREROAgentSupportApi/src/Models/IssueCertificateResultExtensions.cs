/*
 * Maps an IssueCertificateResult onto AgentRecertificationResult, turning CertificationChain into
 * CertificateChain and CertificationResponse into IssuedCertificate; null input throws through
 * Argument.NotNull.
 */
using MELRERO.AgentSupport.State;
using MELRERO.Core;

namespace MELRERO.AgentSupport.Api.Models
{
	public static class IssueCertificateResultExtensions
	{
		public static AgentRecertificationResult ToModel(this IssueCertificateResult toTranslate)
		{
			Argument.NotNull(toTranslate, "toTranslate");

			return new AgentRecertificationResult
			{
				CertificateChain = toTranslate.CertificationChain,
				IssuedCertificate = toTranslate.CertificationResponse,
			};
		}
	}
}
