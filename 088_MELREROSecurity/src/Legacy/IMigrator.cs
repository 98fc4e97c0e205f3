using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;


namespace MELRERO.Security.Legacy
{
    #region Interface: IMigrator
    /// <summary>
    /// Provides migration functionality.
    /// </summary>
    public interface IMigrator
    {
        /// <summary>
        /// Migrates credentials for a specific user.
        /// </summary>
        /// <param name="windowsIdentity">The Windows identity for the user to migrate the credentials for.</param>
        /// <param name="cancellationToken">Propagates notifications that operations should be canceled.</param>
        /// <returns>A task that represents the asynchronous operation.</returns>
        Task MigrateCredentialsForUserAsync(WindowsIdentity windowsIdentity, CancellationToken cancellationToken);
    }
    #endregion Interface: IMigrator
}
