/*
 * Declares a fluent builder for EnvelopedCmsUserCredential. Every setter returns the builder, so
 * calls chain and end in Build. A caller can start from an existing credential with From. The
 * secret comes either as a user name with a SecureData password or as an already enveloped
 * credential. Allowed users can be added as params or as a collection, and removed again.
 */
namespace MELRERO.BusinessObjects.Security
{
    using System;
    using System.Collections.Generic;
    using MELRERO.Core.Security;
    using MELRERO.Core.Security.Cryptography;
    using MELRERO.Data.Services.Credentials;

    /// <summary>Builds an <see cref="EnvelopedCmsUserCredential"/> encrypted for its owner and the users allowed to use it.</summary>
    public interface IEnvelopedCmsUserCredentialBuilder
    {
        IEnvelopedCmsUserCredentialBuilder AddAllowedUsers(params CredentialUser[] users);

        IEnvelopedCmsUserCredentialBuilder AddAllowedUsers(IReadOnlyCollection<CredentialUser> users);

        EnvelopedCmsUserCredential Build();

        IEnvelopedCmsUserCredentialBuilder From(EnvelopedCmsUserCredential envelopedCmsUserCredential);

        string Name { get; }

        IEnvelopedCmsUserCredentialBuilder RemoveAllowedUser(params CredentialUser[] users);

        /// <summary>
        /// Takes the user name and the SecureData password together; SetPassword changes the
        /// password alone.
        /// </summary>
        IEnvelopedCmsUserCredentialBuilder SetCredential(string userName, SecureData password);

        IEnvelopedCmsUserCredentialBuilder SetCredential(EnvelopedCmsCredential envelopedCmsCredential);

        IEnvelopedCmsUserCredentialBuilder SetIdentifier(Guid identifier);

        IEnvelopedCmsUserCredentialBuilder SetName(string name);

        IEnvelopedCmsUserCredentialBuilder SetOwner(CredentialOwner owner);

        IEnvelopedCmsUserCredentialBuilder SetPassword(SecureData password);
    }
}
