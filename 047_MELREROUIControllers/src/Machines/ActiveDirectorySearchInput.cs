using MELRERO.Data.Services.Credentials;

namespace MELRERO.UI.Controllers.Machines
{
    /// <summary>
    /// Search input for active directory discovery.
    /// </summary>
    public sealed class ActiveDirectorySearchInput
    {
        /// <summary>
        /// Creates a new instance
        /// </summary>
        /// <param name="credential">The credential to use on discovery. Can be <see langword="null"/>.</param>
        /// <param name="forestName">The name of the forest to perform discovery in. Can be <see langword="null"/>.</param>
        public ActiveDirectorySearchInput(UserCredential? credential, string? forestName)
        {
            // Both values may be null; callers fall back to their own defaults in that case.
            Credential = credential;
            ForestName = forestName;
        }

        /// <summary>
        /// Gets the credential.
        /// </summary>
        public UserCredential? Credential { get; }

        /// <summary>
        /// Gets the forest name.
        /// </summary>
        public string?  ForestName { get; }
    }
}
