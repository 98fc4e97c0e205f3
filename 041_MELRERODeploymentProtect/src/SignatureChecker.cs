/*
 * Decides whether a file is acceptable. A missing file fails, a null vendor policy accepts any
 * existing file, a policy with trusted subjects or issuers requires a matching signature, and a
 * policy with neither requires only that the file is signed.
 */
using System.IO;
using MELRERO.Data.CatalogData;
using MELRERO.Engines.Crypto;

namespace MELRERO.Deployment.Protect
{
	public static class SignatureChecker
	{
		internal static bool IsFileSigned(string filePath, VendorCertificatePolicy vendorCertificatePolicy)
		{
			if (!File.Exists(filePath))
			{
				return false;
			}

			if (vendorCertificatePolicy == null)
			{
				return true;
			}

			string[] trustedSubjects = vendorCertificatePolicy.GetTrustedSubjects();
			string[] trustedIssuers = vendorCertificatePolicy.GetTrustedIssuers();
			return trustedSubjects != null || trustedIssuers != null
				? SignatureVerifier.IsSignedBy(filePath, trustedSubjects, trustedIssuers)
				: SignatureVerifier.IsSigned(filePath);
		}
	}
}
