/*
 * Repository that asynchronously adds or updates a Linux catalog definition model.
 */
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.CatalogData.Nix
{
    public interface ICatalogUpdateRepository : IRepository
    {
        Task AddOrUpdateAsync(LinuxCatalogDefinitionModel nixPatchCatalog, CancellationToken cancellationToken);    
    }
}
