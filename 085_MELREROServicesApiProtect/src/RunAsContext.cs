/*
 * Chooses which Windows identity a request runs under and owns whatever that choice creates. A
 * process-wide dictionary keyed by caller SID holds network credentials that are added and removed
 * through the static helpers, and Create checks it only when the process is not interactive. When
 * an explicit or stored credential is used, LogonAndLoadProfile logs the user on interactively and
 * loads the profile, and this context disposes both. Otherwise it wraps the caller's identity,
 * which it does not dispose, or the current process identity, which it does dispose. Callers wrap
 * it in using and run work through RunImpersonated on RunAsIdentity.AccessToken.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Core.Security;
using MELRERO.Data;
using MELRERO.Data.Services.Credentials;
using MELRERO.Core.Win32;
using MELRERO.Services.Api.Protect.Properties;

namespace MELRERO.Services.Api.Protect
{
    internal sealed class RunAsContext : IDisposable
    {
        /// <summary>
        /// Shared by all requests and threads. TryAdd refuses duplicates, so each SID holds at most
        /// one credential.
        /// </summary>
        private static readonly ConcurrentDictionary<SecurityIdentifier, Credential>
            _networkCreds = new ConcurrentDictionary<SecurityIdentifier, Credential>();
        /// <summary>
        /// Well-known Network SID, which is present in tokens from network logons.
        /// </summary>
        private static readonly SecurityIdentifier _networkLogonSid =
            new SecurityIdentifier(WellKnownSidType.NetworkSid, null);

        /// <summary>
        /// True only for identities this class created itself, through a logon or GetCurrent, so a
        /// caller's identity is never disposed here.
        /// </summary>
        private readonly bool _disposeIdentity;
        private WindowsIdentity _runAsIdentity;
        private UserProfile _userProfile;

        private RunAsContext(WindowsIdentity runAsIdentity, bool disposeIdentity,
            UserProfile userProfile)
        {
            _runAsIdentity = runAsIdentity;
            _disposeIdentity = disposeIdentity;
            _userProfile = userProfile;
        }

        public WindowsIdentity RunAsIdentity => _runAsIdentity;

        public string User => _runAsIdentity.Name;

        /// <summary>
        /// The profile is released before the identity. Nulling the fields makes a second Dispose a
        /// no-op, and after disposal RunAsIdentity returns null.
        /// </summary>
        public void Dispose()
        {
            if (_userProfile != null)
            {
                _userProfile.Dispose();
                _userProfile = null;
            }

            if (_disposeIdentity && (_runAsIdentity != null))
            {
                _runAsIdentity.Dispose();
                _runAsIdentity = null;
            }
        }

        /// <summary>
        /// Returns false and keeps the existing entry when the SID already has a credential, so
        /// replacing one requires removing it first.
        /// </summary>
        internal static bool AddNetworkCredentials(WindowsIdentity identity, SecureData password)
            => _networkCreds.TryAdd(identity.User,
                new Credential(identity.Name, password));

        /// <summary>
        /// Order of precedence: an explicit runAs credential, then a stored credential for the
        /// caller's SID when non-interactive, then the caller itself for a local non-interactive
        /// request, and otherwise the process identity. For example, a remote request to a service
        /// with no stored credential runs as the process account.
        /// </summary>
        internal static RunAsContext Create(WindowsIdentity callerIdentity, bool isLocal,
            Credential runAs)
        {
            if (runAs != null)
            {
                return LogonAndLoadProfile(runAs.UserName, runAs.Password);
            }
            else
            {
                if (!Environment.UserInteractive &&
                    _networkCreds.TryGetValue(callerIdentity.User, out Credential runAsCred))
                {
                    return LogonAndLoadProfile(runAsCred.UserName, runAsCred.Password);
                }
                else if (!Environment.UserInteractive && isLocal)
                {
                    return new RunAsContext(callerIdentity, disposeIdentity: false,
                        userProfile: null);
                }
                else
                {
                    return new RunAsContext(WindowsIdentity.GetCurrent(), disposeIdentity: true,
                        userProfile: null);
                }
            }
        }

        /// <summary>
        /// Same stored-credential check as the other overload, but it falls back to the caller's
        /// identity instead of the process identity, even when interactive.
        /// </summary>
        internal static RunAsContext Create(WindowsIdentity callerIdentity)
        {
            if (!Environment.UserInteractive &&
                _networkCreds.TryGetValue(callerIdentity.User, out Credential runAs))
            {
                return LogonAndLoadProfile(runAs.UserName, runAs.Password);
            }
            else
            {
                return new RunAsContext(callerIdentity, disposeIdentity: false,
                    userProfile: null);
            }
        }

        /// <summary>
        /// Returns null when the process is interactive or no id is given. Otherwise it loads the
        /// credential, then, under the run-as identity, checks that the enveloped data grants
        /// access to the current user's certificate before decrypting it.
        /// </summary>
        internal static async Task<Credential> FindRunAsCredAsync(string connectionString,
            WindowsIdentity callerIdentity, bool isLocal, Guid? credentialId,
            CancellationToken cancellationToken)
        {
            if (Environment.UserInteractive || !credentialId.HasValue)
            {
                return null;
            }

            UserCredential cred;
            using (IRepositoryConnection conn =
                RepositoryFactory.Current.CreateConnection(connectionString))
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(
                    continueOnCapturedContext: false);
                var credentials = await RepositoryFactory.Current
                    .CreateInstance<IUserCredentialRepository>(conn)
                    .FindAsync(new Guid[]{ credentialId.Value }.AsReadOnlyCollection(),
                        cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                // An unknown id leaves cred null, and the error is raised inside the impersonated
                // check below.
                cred = credentials.FirstOrDefault();
            }

            // The SID lookup, access check and decryption all run while impersonating the run-as
            // identity, not the service account.
            using (var runAsCtx = Create(callerIdentity, isLocal, null))
            {
                return WindowsIdentity.RunImpersonated(runAsCtx.RunAsIdentity.AccessToken,
                    () =>
                    {
                        if (cred == null ||
                            !cred.EnvelopedCmsUserCredential.AccessGrantedTo(
                                UserCertificateManagerAdapter.Create().GetFor(EnvironmentExtensions.GetUserSid())))
                        {
                            // A missing credential and one the user does not own produce the same
                            // ArgumentException, naming the id and the parameter.
                            throw new ArgumentException(string.Format(CultureInfo.CurrentCulture,
                                Resources.CredentialDoesNotExistOrIsNotOwnedByCurrentUser_1,
                                credentialId, "credentialId"));
                        }

                        return new Credential(cred.UserName, cred.EnvelopedCmsUserCredential.ToSecureData());
                    });
            }
        }

        /// <summary>
        /// False for tokens that are members of the Network group, that is, network logons.
        /// </summary>
        internal static bool IsValidForWcfNamedPipe(WindowsIdentity callerIdentity)
            => !(new WindowsPrincipal(callerIdentity).IsInRole(_networkLogonSid));

        internal static bool RemoveNetworkCredentials(WindowsIdentity identity)
            => _networkCreds.TryRemove(identity.User, out Credential _);

        private static RunAsContext LogonAndLoadProfile(string userName, SecureData password)
        {
            var winAccount = WindowsAccount.Parse(userName);
            // An account name without a domain logs on against the local machine, written as ".".
            var identity = WindowsIdentityExtensions.LogOnUser(winAccount.UserName,
                winAccount.Domain ?? ".", password, LogOnType.Interactive);
            UserProfile profile = null;

            try
            {
                profile = UserProfile.Load(identity);
                return new RunAsContext(identity, disposeIdentity: true, profile);
            }
            catch (Exception)
            {
                // No context exists yet to own these objects, so they are released here before the
                // exception is rethrown. profile is still null when Load itself threw.
                identity.Dispose();
                profile?.Dispose();

                throw;
            }
        }
    }
}
