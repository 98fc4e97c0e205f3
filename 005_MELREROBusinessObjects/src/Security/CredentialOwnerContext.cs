using System;
using System.Security.Principal;
using MELRERO.Core;
using MELRERO.Data.Services.Credentials;

namespace MELRERO.BusinessObjects.Security
{
    /// <summary>
    /// A credential owner pairs a user SID with the machine SID, so the same user on another
    /// machine counts as a different owner.
    /// </summary>
    public static class CredentialOwnerContext
    {
        /// <summary>
        /// Creates a credential owner using the user and environment information of the current
        /// thread.
        /// </summary>
        public static CredentialOwner GetCurrent()
        {
            return GetFor(EnvironmentExtensions.GetUserSid());
        }

        /// <summary>
        /// Creates a credential owner using the user and environment information on the specified
        /// <paramref name="identity"/>.
        /// </summary>
        /// <param name="identity">
        /// The <see cref="WindowsIdentity"/> to use. Cannot be <see langword="null"/>.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="identity"/> is <see langword="null"/>.
        /// </exception>
        /// <seealso cref="WindowsIdentity.User"/>
        public static CredentialOwner GetFor(WindowsIdentity identity)
        {
            Argument.NotNull(identity, "identity");

            // identity.User can be null for some identities, such as anonymous ones, and is passed
            // on without a check.
            return GetFor(identity.User);
        }

        /// <summary>
        /// Creates a credential owner using the specified user and environment information.
        /// </summary>
        public static CredentialOwner GetFor(SecurityIdentifier sid)
        {
            // sid is not checked for null here.
            return new CredentialOwner(sid, EnvironmentExtensions.MachineSid);
        }
    }
}
