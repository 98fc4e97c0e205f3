using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.BusinessObjects.Security;
using MELRERO.Data.Services.Credentials;
using MELRERO.UI.Controllers.Credentials;

namespace MELRERO.Protect.Forms.Credentials
{
    /// <summary>
    /// The credential dialogs the credential views drive; <see cref="CredentialPresenter"/> is the
    /// implementation.
    /// </summary>
    internal interface ICredentialPresenter
    {
        Task AddCredentialAsync(IWin32Window owner, CancellationToken cancellationToken);

        Task<EnvelopedCmsUserCredential> AddCredentialAsync(IWin32Window owner, CredentialInputState state, CancellationToken cancellationToken);

        Task<EnvelopedCmsUserCredential> CheckConsoleSchedulerCredentialAndScheduleAsync(IWin32Window owner, bool forceEdit, bool updateTasksWithNewCredential, CancellationToken cancellationToken);

        Task<EnvelopedCmsUserCredential> CheckConsoleSchedulerCredentialAndScheduleAsync(IWin32Window owner, bool forceEdit, string needCredMessage, bool updateTasksWithNewCredential, CancellationToken cancellationToken);

        Task<IReadOnlyList<UserCredentialUsage>> CopyCredentialUsagesAsync(IWin32Window owner, IReadOnlyCollection<CredentialUsageItem> credentialUsages, CancellationToken cancellationToken);

        Task<EnvelopedCmsUserCredential> CreateCredentialAsync(IWin32Window owner, CredentialInputState state, CancellationToken cancellationToken);

        Task DeleteCredentialsAsync(IWin32Window owner, IReadOnlyCollection<EnvelopedCmsUserCredentialItem> selected, CancellationToken cancellationToken);

        Task<EnvelopedCmsUserCredential> EditCredentialsAsync(IWin32Window owner, CredentialInputState state, EnvelopedCmsUserCredentialItem credential, CancellationToken cancellationToken);

        Task<bool> EditCredentialsAsync(IWin32Window owner, EnvelopedCmsUserCredentialItem credential, CancellationToken cancellationToken);

        ICredentialController GetCredentialController();

        void Merge(IWin32Window owner, IReadOnlyCollection<EnvelopedCmsUserCredentialItem> credentials);

        Task<bool> ResetCredentialsAsync(IWin32Window owner, IReadOnlyCollection<EnvelopedCmsUserCredentialItem> selected, CancellationToken cancellationToken);

        EnvelopedCmsUserCredential SelectCredential(IWin32Window owner, CredentialInputState state);

        Task ShareCredentialAsync(IWin32Window owner, EnvelopedCmsUserCredentialItem credential, CancellationToken cancellationToken);

        void ShowCopyCredentialUsages(IWin32Window owner, EnvelopedCmsUserCredentialItem credential);

        void ViewUsages(IWin32Window owner, IReadOnlyCollection<EnvelopedCmsUserCredentialItem> credentials);
    }
}
