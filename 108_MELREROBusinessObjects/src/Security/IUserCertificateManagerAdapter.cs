/*
 * Declares certificate lookups by subject key identifier or by SecurityIdentifier, plus shortcuts
 * for the current user and the service. Each lookup by key has a Find and a TryFind form; TryFind
 * reports success as a bool and passes the certificate out. Creation and recreation apply only to
 * the current user's certificate.
 */
namespace MELRERO.BusinessObjects.Security
{
    using System.Collections.Generic;
    using System.Security.Cryptography.X509Certificates;
    using System.Security.Principal;

    /// <summary>Finds, creates and recreates the users' credential certificates.</summary>
    public interface IUserCertificateManagerAdapter : ICredentialUserContext
    {
        void EnsureCurrentUserCertificateExists();

        X509Certificate2 Find(string subjectKeyIdentifier);

        X509Certificate2 Find(SecurityIdentifier user);

        IReadOnlyList<X509Certificate2> FindAll();

        X509Certificate2 FindForCurrentUser();

        X509Certificate2 FindForService();

        void RecreateCurrentUserCertificate();

        bool TryFind(string subjectKeyIdentifier, out X509Certificate2 certificate);

        bool TryFind(SecurityIdentifier user, out X509Certificate2 certificate);
    }
}
