namespace MELRERO.BusinessObjects.Security
{
    using Trace = MELRERO.BusinessObjects.Trace;
    using System;
    using System.Collections.Generic;
    using System.Security.Cryptography.X509Certificates;
    using System.Security.Principal;
    using System.Threading;
    using MELRERO.CA;
    using MELRERO.Core;
    using MELRERO.Core.Security.Cryptography;
    using MELRERO.Data.Services.Credentials;

    /// <summary>
    /// Implements <see cref="IUserCertificateManagerAdapter"/> using a <see cref="UserCertificateManager"/>.
    /// </summary>
    public sealed class UserCertificateManagerAdapter : IUserCertificateManagerAdapter, ICredentialUserContext
    {
        /// <summary>
        /// The name prefix for user certificate mutexes.
        /// </summary>
        private const string UserCertificateMutexNamePrefix = @"Global\{4F43B36E-0E79-4A12-B147-F88C1EE83D5A}";

        /// <summary>
        /// Initializes a new instance of the <see cref="UserCertificateManagerAdapter"/> class.
        /// </summary>
        private UserCertificateManagerAdapter()
        {
        }

        /// <summary>
        /// Creates an instance of the <see cref="UserCertificateManagerAdapter"/> class.
        /// </summary>
        /// <returns>
        /// The <see cref="UserCertificateManagerAdapter"/> instance.
        /// </returns>
        public static IUserCertificateManagerAdapter Create()
        {
            return new UserCertificateManagerAdapter();
        }

        /// <inheritdoc />
        public CredentialUser GetCurrent()
        {
            return GetFor(EnvironmentExtensions.GetUserSid());
        }

        /// <inheritdoc />
        public CredentialUser GetFor(SecurityIdentifier userSid)
        {
            // Callers get null rather than an exception when the user has no certificate or the
            // certificate has no subject key identifier.
            Argument.NotNull(userSid, nameof(userSid));
            // The certificate is disposed here because only its subject key identifier outlives
            // this call.
            using (var certificate = Find(userSid))
            {
                var subjectKeyIdentifier = certificate?.GetSubjectKeyIdentifier();
                return (subjectKeyIdentifier == null) ? null : new CredentialUser(subjectKeyIdentifier);
            }
        }

        /// <inheritdoc />
        public CredentialUser GetFor(WindowsIdentity identity)
        {
            Argument.NotNull(identity, nameof(identity));
            return GetFor(identity.User);
        }

        /// <inheritdoc />
        public CredentialUser GetForService()
        {
            // The service runs as LocalSystem, so the service user is whoever owns the LocalSystem
            // certificate.
            return GetFor(new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null));
        }

        /// <inheritdoc />
        public void EnsureCurrentUserCertificateExists()
        {
            // The existence check and the creation must run under the same per-user mutex, or two
            // processes could each see no certificate and both create one.
            RunSynchronizedOperation(() =>
                {
                    using (var w = UserCertificateManager.CreateWritable())
                    {
                        if (w.ExistsForCurrentUser())
                        {
                            return;
                        }
                        // Only the side effect of creating the certificate is wanted; the returned
                        // instance is disposed straight away.
                        using (var c = w.CreateForCurrentUser())
                        {
                        }
                    }
                },
                EnvironmentExtensions.GetUserSid());
        }

        /// <inheritdoc />
        public X509Certificate2 Find(string subjectKeyIdentifier)
        {
            using (var readOnly = UserCertificateManager.CreateReadOnly())
            {
                return readOnly.Find(subjectKeyIdentifier);
            }
        }

        /// <inheritdoc />
        public X509Certificate2 Find(SecurityIdentifier user)
        {
            using (var readOnly = UserCertificateManager.CreateReadOnly())
            {
                return readOnly.Find(user);
            }
        }

        /// <inheritdoc />
        public IReadOnlyList<X509Certificate2> FindAll()
        {
            using (var readOnly = UserCertificateManager.CreateReadOnly())
            {
                return readOnly.FindAll();
            }
        }

        /// <inheritdoc />
        public X509Certificate2 FindForCurrentUser()
        {
            return Find(EnvironmentExtensions.GetUserSid());
        }

        /// <inheritdoc />
        public X509Certificate2 FindForService()
        {
            return UserCertificateManager.FindForService();
        }

        /// <inheritdoc />
        public void RecreateCurrentUserCertificate()
        {
            // Removal and recreation run under one lock so that no other process sees the user
            // without a certificate in between.
            void recreateCertificate()
            {
                using (var w = UserCertificateManager.CreateWritable())
                {
                    // When no certificate exists, nothing is removed before the new certificate
                    // is created; Find would throw for a missing certificate.
                    X509Certificate2 c;
                    if (TryFind(EnvironmentExtensions.GetUserSid(), out c))
                    {
                        using (c)
                        {
                            w.Remove(c.GetSubjectKeyIdentifier());
                        }
                    }
                    using (w.CreateForCurrentUser())
                    {
                    }
                }
            }
            RunSynchronizedOperation(recreateCertificate, EnvironmentExtensions.GetUserSid());
        }

        /// <inheritdoc />
        public bool TryFind(string subjectKeyIdentifier, out X509Certificate2 certificate)
        {
            using (var readOnly = UserCertificateManager.CreateReadOnly())
            {
                return readOnly.TryFind(subjectKeyIdentifier, out certificate);
            }
        }

        /// <inheritdoc />
        public bool TryFind(SecurityIdentifier user, out X509Certificate2 certificate)
        {
            using (var readOnly = UserCertificateManager.CreateReadOnly())
            {
                return readOnly.TryFind(user, out certificate);
            }
        }

        /// <summary>
        /// Acquire the specified <see cref="Mutex"/>.
        /// </summary>
        /// <param name="userMutex">
        /// The <see cref="Mutex"/>.
        /// </param>
        /// <param name="mutexName">
        /// The name of the mutex.
        /// </param>
        private static void AcquireMutex(WaitHandle userMutex, string mutexName)
        {
            Trace.Out().Verbose("Waiting for user certificate mutex '{0}'.", mutexName);
            try
            {
                // WaitOne has no timeout, so this blocks for as long as another process holds the
                // same user's mutex.
                userMutex.WaitOne();
            }
            catch (AbandonedMutexException)
            {
                // An abandoned mutex is still acquired by this thread, so the operation goes
                // ahead; the previous holder ended without releasing it.
                Trace.Out().Warning("Abandoned user certificate mutex '{0}' found.", mutexName);
            }
            Trace.Out().Verbose("Locked user certificate mutex '{0}'.", mutexName);
        }

        /// <summary>
        /// Run the specified <see cref="Action"/> while holding the certificate store lock.
        /// </summary>
        /// <param name="action">
        /// The <see cref="Action"/>.
        /// </param>
        /// <param name="userToSyncOn">
        /// The <see cref="IdentityReference"/>.
        /// </param>
        private static void RunSynchronizedOperation(Action action, IdentityReference userToSyncOn)
        {
            // The mutex is named per user, so operations for different users never block each
            // other.
            using (var userMutex = UserCertificateMutex(userToSyncOn, out string mutexName))
            {
                AcquireMutex(userMutex, mutexName);
                try
                {
                    action();
                }
                finally
                {
                    Trace.Out().Verbose("Releasing user certificate mutex '{0}'.", mutexName);
                    // Release must run on the thread that acquired the mutex, so action must not
                    // hand off its work to another thread.
                    userMutex.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// Create the user certificate <see cref="Mutex"/> for the target user.
        /// </summary>
        /// <param name="userToSyncOn">
        /// The <see cref="IdentityReference"/>.
        /// </param>
        /// <param name="mutexName">
        /// The name of the user certificate mutex.
        /// </param>
        /// <returns>
        /// The <see cref="Mutex"/> that controls access to the user's certificate.
        /// </returns>
        private static Mutex UserCertificateMutex(IdentityReference userToSyncOn, out string mutexName)
        {
            // The "Global\" prefix makes the name visible across sessions, so processes in
            // different logon sessions share the lock. Example: prefix + "-S-1-5-18" for
            // LocalSystem.
            mutexName = UserCertificateMutexNamePrefix + '-' + userToSyncOn.Value;
            // initiallyOwned is false, so ownership is only taken later by AcquireMutex.
            return new Mutex(false, mutexName);
        }
    }
}
