/*
 * Merges a batch of virtual images for one owner in a single asynchronous call.
 */
using System.Collections.Generic;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Virtual
{
    public interface IVirtualImageRepository : IRepository
    {
        Task MergeAsync(IEnumerable<VirtualImage> virtualImages, SecurityIdentifier owner, CancellationToken cancellationToken);
    }
}
