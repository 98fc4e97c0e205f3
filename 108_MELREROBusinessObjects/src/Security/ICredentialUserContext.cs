namespace MELRERO.BusinessObjects.Security
{
    using System.Security.Principal;
    using MELRERO.Data.Services.Credentials;

    /// <summary>Finds the credential user (the subject key identifier of a user's certificate) of a Windows user.</summary>
    public interface ICredentialUserContext
    {
        /// <summary>The credential user of the current Windows user, or <c>null</c> when the user has no certificate.</summary>
        CredentialUser GetCurrent();

        CredentialUser GetFor(SecurityIdentifier userSid);

        CredentialUser GetFor(WindowsIdentity identity);

        /// <summary>The credential user of the service (LocalSystem).</summary>
        CredentialUser GetForService();
    }
}
