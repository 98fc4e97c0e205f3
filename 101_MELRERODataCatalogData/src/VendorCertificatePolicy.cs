/*
 * Splits a vendor's certificate policy elements, each a pair of find type and value, into issuer
 * names and subject names. Elements that search by issuer name feed the issuer list, those that
 * search by subject name feed the subject list, and every other find type is dropped.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace MELRERO.Data.CatalogData
{
    public sealed class VendorCertificatePolicy
    {
        internal VendorCertificatePolicy() { }

        internal VendorCertificatePolicy(IReadOnlyCollection<VendorCertificatePolicyElement> elements)
        {
            var issuers = elements.Where(element => element.FindType == X509FindType.FindByIssuerName).Select(element => element.FindValue);
            // An empty result is stored as null, not as an empty array, so callers of the getters
            // must check for null; the parameterless constructor leaves both null too.
            _trustedIssuers = issuers.ToArray() is string[] values && values.Length != 0 ? values : null;

            var subjects = elements.Where(element => element.FindType == X509FindType.FindBySubjectName).Select(element => element.FindValue);
            _trustedSubjects = subjects.ToArray() is string[] values1 && values1.Length != 0 ? values1 : null;
        }

        /// <summary>
        /// Returns the stored array itself, not a copy.
        /// </summary>
        public string[] GetTrustedIssuers()
        {
            return _trustedIssuers;
        }

        public string[] GetTrustedSubjects()
        {
            return _trustedSubjects;
        }

        private readonly string[] _trustedIssuers;
        private readonly string[] _trustedSubjects;

        /// <summary> A single acceptable certificate description for the specific X509Certificate2 class. </summary>
        internal sealed class VendorCertificatePolicyElement
        {
            internal VendorCertificatePolicyElement(X509FindType findType, string findValue)
            {
                _findType = findType;
                _findValue = findValue;
            }

            internal X509FindType FindType => _findType;
            internal string FindValue => _findValue;

            private readonly X509FindType _findType;
            private readonly string _findValue;
        }
    }
}
