/*
 * Wraps a CredentialUser with a display name and a service flag taken from the user's certificate.
 * Each Build overload finds the certificate by subject key identifier, by SID through the
 * certificate manager adapter, or takes it directly. It then compares the certificate's
 * thumbprint, ignoring case, with the console certificate. On a match the adapter is marked as the
 * service and holds the LocalSystem SID string; otherwise the certificate's simple name goes into
 * that same slot. AccountName later turns that stored string into a name through Windows SID
 * translation, caching only a successful result.
 */
namespace MELRERO.BusinessObjects.Security
{
    using Trace = MELRERO.BusinessObjects.Trace;
    using System;
    using System.Security.Cryptography.X509Certificates;
    using System.Security.Principal;
    using MELRERO.CA;
    using MELRERO.Core;
    using MELRERO.Core.Security.Cryptography;
    using MELRERO.Data.Services.Credentials;

    public sealed class CredentialUserAdapter
    {
        /// <summary>
        /// The LocalSystem well-known SID, which needs no domain SID, hence the null argument;
        /// ToAccessType compares against it to classify the service account.
        /// </summary>
        internal static readonly SecurityIdentifier ServiceSid = new SecurityIdentifier(
            WellKnownSidType.LocalSystemSid,
            null);

        private readonly CredentialUser _credentialUser;
        private readonly bool _isService;
        /// <summary>
        /// Holds the LocalSystem SID string for the service, the certificate's simple name for
        /// other users, or null when no certificate was found; ResolveName parses it as SID text.
        /// </summary>
        private readonly string _securityIdentifier;

        /// <summary>
        /// Cache filled only when ResolveName translates the SID successfully.
        /// </summary>
        private string _accountName;

        private CredentialUserAdapter(CredentialUser credentialUser, string securityIdentifier, bool isService)
        {
            _credentialUser = credentialUser;
            _isService = isService;
            _securityIdentifier = securityIdentifier;
        }

        public string AccountName
        {
            get { return ResolveName(); }
        }

        public bool IsService
        {
            get { return _isService; }
        }

        public string SecurityIdentifier
        {
            get { return _securityIdentifier; }
        }

        public CredentialUser User
        {
            get { return _credentialUser; }
        }

        public static CredentialUserAdapter Build(CredentialUser credentialUser)
        {
            Argument.NotNull(credentialUser, "credentialUser");

            string accountName = null;
            X509Certificate2 certificate = null;
            try
            {
                bool found;
                // The read-only manager is disposed before the certificate is inspected; the
                // certificate itself is disposed in the finally block, which also runs on the
                // early service return.
                using (var userCertificateManager = UserCertificateManager.CreateReadOnly())
                {
                    found = userCertificateManager.TryFind(credentialUser.SubjectKeyIdentifier, out certificate);
                }

                if (found)
                {
                    // A thumbprint equal to the console certificate's, compared ordinally and
                    // ignoring case, identifies the service account, so no simple name is read for
                    // it.
                    if (string.Equals(ConsoleCertificateManager.FindConsoleCertificate().Thumbprint,
                        certificate.Thumbprint, StringComparison.OrdinalIgnoreCase))
                    {
                        return new CredentialUserAdapter(credentialUser, ServiceSid.ToString(), true);
                    }

                    accountName = certificate.GetNameInfo(X509NameType.SimpleName, false);
                }
            }
            finally
            {
                certificate?.Dispose();
            }

            // Reached with a null name when no certificate matches the identifier, giving
            // IsService false and a null AccountName.
            return new CredentialUserAdapter(credentialUser, accountName, false);
        }

        public static CredentialUserAdapter Build(string subjectKeyIdentifier)
        {
            Argument.NotEmpty(subjectKeyIdentifier, "subjectKeyIdentifier");
            return Build(new CredentialUser(subjectKeyIdentifier));
        }

        public static CredentialUserAdapter Build(SecurityIdentifier securityIdentifier)
        {
            return Build(UserCertificateManagerAdapter.Create().GetFor(securityIdentifier));
        }

        public static CredentialUserAdapter Build(X509Certificate2 certificate)
        {
            Argument.NotNull(certificate, "certificate");

            // The caller's certificate is not disposed here; in the console case null is stored in
            // place of a name, so AccountName stays null.
            var isConsoleUser = string.Equals(ConsoleCertificateManager.FindConsoleCertificate().Thumbprint,
                certificate.Thumbprint, StringComparison.OrdinalIgnoreCase);

            var subjectKeyIdentifier = certificate.GetSubjectKeyIdentifier();
            var name = certificate.GetNameInfo(X509NameType.SimpleName, false);

            return new CredentialUserAdapter(
                new CredentialUser(subjectKeyIdentifier),
                isConsoleUser ? null : name,
                isConsoleUser);
        }

        /// <summary>
        /// Returns the cached name, or null when nothing is stored. Otherwise it parses the stored
        /// string as a SID and translates it to an NTAccount name. An unmapped SID, or text the SID
        /// constructor rejects, is traced, and the stored string itself is returned without
        /// caching, so the next call tries again.
        /// </summary>
        private string ResolveName()
        {
            if (_securityIdentifier == null || _accountName != null)
            {
                return _accountName;
            }

            try
            {
                SecurityIdentifier sid = new SecurityIdentifier(_securityIdentifier);
                _accountName = sid.Translate(typeof(NTAccount)).Value;
            }
            catch (IdentityNotMappedException exception)
            {

                Trace.Out().Error(exception);
                return _securityIdentifier;
            }
            catch (SystemException exception)
            {
                Trace.Out().Error(exception);
                return _securityIdentifier;
            }

            return _accountName;
        }
    }
}
