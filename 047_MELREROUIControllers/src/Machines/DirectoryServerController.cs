/*
 * Passes add, find, update and remove requests for directory servers to a repository that is
 * created from RepositoryFactory.Current on every call. Add, find and update pass the current user
 * context, which is got by casting the credential controller's UserCertificateManagerAdapter to
 * ICredentialUserContext; remove passes none. Only FindAllAsync accepts a cancellation token and
 * wraps its work in ThreadingExtensions.RunOnDefaultAsync. The other methods pass
 * CancellationToken.None and return the repository's task directly.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect.Machines;

namespace MELRERO.UI.Controllers.Machines
{
    /// <summary>
    /// Exposes actions controllers, commands and queries, for directory servers.
    /// </summary>
    public sealed class DirectoryServerController
    {
        private readonly MELRERO.UI.Controllers.Credentials.ICredentialController _credentialController;

        #region Constructors

        /// <summary>
        /// Creates an instance.
        /// </summary>
        /// <exception cref="System.ArgumentNullException"><paramref name="credentialController"/> is <see langword="null"/>.</exception>
        public DirectoryServerController(MELRERO.UI.Controllers.Credentials.ICredentialController credentialController)
        {
            // Checked here so that a missing controller fails at construction, not on the first
            // repository call.
            Argument.NotNull(credentialController, nameof(credentialController));

            _credentialController = credentialController;
        }

        #endregion


        public Task AddAsync(DirectoryServer server)
        {
            Argument.NotNull(server, nameof(server));
            // The cast throws InvalidCastException if the adapter does not implement
            // ICredentialUserContext.
            return RepositoryFactory.Current.CreateInstance<IDirectoryServerRepository>()
                .AddAsync(server, ((ICredentialUserContext)_credentialController.UserCertificateManagerAdapter).GetCurrent(), CancellationToken.None);
        }

        public Task<IReadOnlyList<DirectoryServer>> FindAllAsync(CancellationToken cancellationToken)
        {
            // The repository and user context are resolved inside the lambda, so they are fetched
            // when the delegate runs and not when FindAllAsync is called.
            return ThreadingExtensions.RunOnDefaultAsync(() =>
                RepositoryFactory.Current.CreateInstance<IDirectoryServerRepository>()
                    .FindAsync(((ICredentialUserContext)_credentialController.UserCertificateManagerAdapter).GetCurrent(), cancellationToken));
        }

        public Task RemoveAsync(DirectoryServer server)
        {
            Argument.NotNull(server, nameof(server));

            // Removal is the only operation that needs no user context.
            return RepositoryFactory.Current.CreateInstance<IDirectoryServerRepository>()
                .RemoveAsync(server, CancellationToken.None);
        }

        public Task UpdateAsync(DirectoryServer server)
        {
            Argument.NotNull(server, nameof(server));

            return RepositoryFactory.Current.CreateInstance<IDirectoryServerRepository>()
                .UpdateAsync(server, ((ICredentialUserContext)_credentialController.UserCertificateManagerAdapter).GetCurrent(), CancellationToken.None);
        }
    }
}
