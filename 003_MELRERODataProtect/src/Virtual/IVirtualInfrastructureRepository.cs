/*
 * Reads an owner's virtual infrastructure, resolved with a credential user and a security
 * identifier.
 */
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Services.Credentials;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Virtual
{
    public interface IVirtualInfrastructureRepository : IRepository
    {
        /// <summary>
        /// Adds an optional hypervisor id and nullable count and start paging arguments.
        /// </summary>
        Task<VirtualInfrastructure> FindAsync(int? hypervisorId, int? count, int? start, CredentialUser credentialUser, SecurityIdentifier owner, CancellationToken cancellationToken);

        /// <summary>
        /// Find the virtual instances, but not include the virtual images.
        /// </summary>
        Task<VirtualInfrastructure> FindWithoutVirtualImagesAsync(CredentialUser credentialUser, SecurityIdentifier owner, CancellationToken cancellationToken);
    }
}
