/*
 * Maps a Windows identity to its credential owner by delegating to CredentialOwnerContext.
 */
namespace MELRERO.Services.Api.Protect
{
  using System.Security.Principal;
  using MELRERO.BusinessObjects.Security;
  using MELRERO.Data.Services.Credentials;

  internal static class IdentityExtensions
  {
    internal static CredentialOwner ToCredentialOwner(this WindowsIdentity identity)
    {
      return CredentialOwnerContext.GetFor(identity);
    }
  }
}
