/*
 * Manages per-user certificates in the Trusted Users registry store. A user's certificate has the
 * subject "CN=" followed by the user's SID string. The LocalSystem account is answered with the
 * console certificate instead. Instances come only from CreateReadOnly or CreateWritable, and each
 * holds one open store until Dispose. The lookup methods hand out new X509Certificate2 copies, and
 * the caller must dispose them. Create generates a persisted RSA key, self-signs a two-year
 * certificate and adds it to the store.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;

using MELRERO.Core;
using MELRERO.Core.Security.Cryptography;

namespace MELRERO.CA
{
    public sealed class UserCertificateManager : IDisposable
    {
        public void Add(X509Certificate2 certificate)
        {
            _store.Add(certificate);
        }

        public X509Certificate2 CreateForCurrentUser()
        {
            SecurityIdentifier user = EnvironmentExtensions.GetUserSid();

            // LocalSystem has no entry in this store, because its lookups are routed to the
            // console certificate.
            if (user.Equals(_localSystem))
                throw new InvalidOperationException("Console certificates must be managed using ConsoleCertificateManager");

            // validOnly: false counts expired or untrusted certificates too, so any existing
            // certificate with this subject blocks creating another.
            if (_store.Certificates.Find(X509FindType.FindBySubjectDistinguishedName, MakeDistinguishedName(user.Value), validOnly: false).Count > 0)
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.UserAlreadyHasCert_1, user));

            return Create(user.Value);
        }

        public static UserCertificateManager CreateReadOnly()
        {
            return new UserCertificateManager(ConsoleCertificateStores.OpenTrustedUsers(writable: false));
        }

        public static UserCertificateManager CreateWritable()
        {
            return new UserCertificateManager(ConsoleCertificateStores.OpenTrustedUsers(writable: true));
        }

        public bool ExistsForCurrentUser()
        {
            X509Certificate2 cert;

            // For LocalSystem this reports true whenever FindForService returns. The copy that
            // TryFind returns is only needed for the result, so it is disposed at once.
            bool found = TryFind(EnvironmentExtensions.GetUserSid(), out cert);

            cert?.Dispose();

            return found;
        }

        public X509Certificate2 Find(string subjectKeyIdentifier)
        {
            X509Certificate2 cert;

            // Besides "not found", this also fails when two or more store certificates share the
            // identifier.
            if(TryFind(subjectKeyIdentifier, out cert))
                return cert;

            throw new InvalidOperationException(Properties.Resources.CouldNotFindUniqueUserCertificate);
        }

        public X509Certificate2 Find(SecurityIdentifier user)
        {
            X509Certificate2 cert;

            if (TryFind(user, out cert))
                return cert;

            throw new InvalidOperationException(Properties.Resources.CouldNotFindUniqueUserCertificate);
        }

        public IReadOnlyList<X509Certificate2> FindAll()
        {
            // Each entry is a new copy that the caller must dispose. The console certificate is
            // not included, because only this store is read.
            List<X509Certificate2> userCerts = new List<X509Certificate2>(_store.Certificates.Count);

            X509Certificate2Enumerator enumerator = _store.Certificates.GetEnumerator();
            while (enumerator.MoveNext())
            {
                X509Certificate2 currentCert = enumerator.Current;

                userCerts.Add(new X509Certificate2(currentCert));
            }

            return userCerts;
        }

        public static X509Certificate2 FindForService()
        {
            return ConsoleCertificateManager.FindConsoleCertificate();
        }

        public string FindSubjectKeyIdentifier(SecurityIdentifier securityIdentifier)
        {
            X509Certificate2 cert = null;
            try
            {
                // The certificate is disposed in finally, so only the identifier string leaves
                // this method. It returns null when there is no single match.
                if (TryFind(securityIdentifier, out cert))
                    return cert.GetSubjectKeyIdentifier();
            }
            finally
            {
                cert?.Dispose();
            }

            return null;
        }

        public void Remove(string subjectKeyIdentifier)
        {
            X509Certificate2Collection certs = _store.Certificates.Find(X509FindType.FindBySubjectKeyIdentifier, subjectKeyIdentifier, validOnly: false);

            // Zero or duplicate matches both throw, so one call never removes more than one
            // certificate.
            if (certs.Count != 1)
                throw new InvalidOperationException(Properties.Resources.CouldNotFindUniqueUserCertificate);

            // Try to delete the user's private key. If this fails, that is fine,
            // because the user may not have access rights to query the key container.
            try
            {
                // Key deletion is best effort. A CryptographicException is logged, and the
                // certificate is still removed from the store below.
                certs[0].DeleteKeyContainer();
            }
            catch (CryptographicException err)
            {
                // If the host that creates the key for the user goes away the container becomes invalid.
                // If we fail here, we assume that they don't have acccess.
                Trace.Out().Error(err, "Invalid user credential private key state detected.");
            }

            _store.Remove(certs[0]);
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Copy moved to an out param")]
        public bool TryFind(string subjectKeyIdentifier, out X509Certificate2 certificate)
        {
            // The console certificate is checked before the store. This lets a service identifier
            // resolve even though it is not stored with the user certificates.
            Argument.NotNullOrEmpty(subjectKeyIdentifier, "subjectKeyIdentifier");

            using (X509Certificate2 service = FindForService())
            {
                // Subject key identifiers are hex strings, so the comparison ignores case; "AB12"
                // matches "ab12".
                if (subjectKeyIdentifier.Equals(service.GetSubjectKeyIdentifier(), StringComparison.OrdinalIgnoreCase))
                {
                    // The service certificate is disposed when the using block ends, so the caller
                    // gets its own copy.
                    certificate = new X509Certificate2(service);
                    return true;
                }
            }

            X509Certificate2Collection certs = _store.Certificates.Find(X509FindType.FindBySubjectKeyIdentifier, subjectKeyIdentifier, validOnly: false);

            // Fails for both zero and duplicate matches. For example, two certificates sharing an
            // identifier give Count 2, a warning and false.
            if (certs.Count != 1)
            {
                Trace.Out().Warning("Found {0} user certificates when only one was expected. Use stmgmt.exe to fix this.", certs.Count);
                certificate = null;
                return false;
            }

            certificate = new X509Certificate2(certs[0]);
            return true;
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Copy moved to an out param")]
        public bool TryFind(SecurityIdentifier user, out X509Certificate2 certificate)
        {
            Argument.NotNull(user, "user");

            if (user.Equals(_localSystem))
            {
                // Returns the console certificate itself without consulting the store. The caller
                // owns it and must dispose it.
                certificate = FindForService();
                return true;
            }

            // Matches on the exact "CN=<SID>" subject built by MakeDistinguishedName, the same
            // form Create writes.
            X509Certificate2Collection certs = _store.Certificates.Find(X509FindType.FindBySubjectDistinguishedName, MakeDistinguishedName(user.Value), validOnly: false);

            if (certs.Count != 1)
            {
                Trace.Out().Warning("Found {0} user certificates when only one was expected. Use stmgmt.exe to fix this.", certs.Count);
                certificate = null;
                return false;
            }

            certificate = new X509Certificate2(certs[0]);
            return true;
        }

        public void Dispose()
        {
            // After Dispose, _store is null.
            _store?.Dispose();
            _store = null;
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Generated cert being returned to caller")]
        private X509Certificate2 Create(string user)
        {
            // Validity is computed in UTC. A certificate created on 1 March of one year expires on
            // 1 March two years later.
            DateTime validFrom = DateTime.UtcNow;
            DateTime validTo = validFrom.AddYears(UserCertificateValidityPeriodInYears);

            // A new 2048-bit CNG RSA key is created under a unique name ending in "_user".
            using (RSACng rsa = Cng.CreateRsaKey(2048, MakeKeyName()))
            {
                try
                {
                    using (X509Certificate2 cert = Certificate.CreateSelfSigned(MakeDistinguishedName(user), validFrom, validTo, rsa, HashAlgorithmName.SHA256))
                    {
                        // The store keeps its own entry, and the local certificate is disposed
                        // when the using block ends. That is why a fresh copy is returned below.
                        _store.Add(cert);

                        Trace.Out().Verbose("Added certificate for user '{0}'.", user);

                        return new X509Certificate2(cert);
                    }
                }
                catch (Exception)
                {
                    // Any failure after the key is created deletes the persisted key, so no
                    // orphaned key container is left, and then rethrows the original exception.
                    rsa.Key.Delete();
                    throw;
                }
            }
        }

        private UserCertificateManager(X509Store store)
        {
            _store = store;
        }

        private static string MakeDistinguishedName(string user)
        {
            return string.Format(CultureInfo.InvariantCulture, "CN={0}", user);
        }

        private static string MakeKeyName()
        {
            // A new GUID per call gives every user key its own container name, for example
            // "<guid>_user".
            return string.Format(CultureInfo.InvariantCulture, "{0}_user", Guid.NewGuid());
        }

        /// <summary>
        /// Well-known LocalSystem SID, compared against the caller or argument to send lookups to
        /// the console certificate.
        /// </summary>
        private static readonly SecurityIdentifier _localSystem = new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null);
        private const int UserCertificateValidityPeriodInYears = 2;

        private X509Store _store;
    }
}
