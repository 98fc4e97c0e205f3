/*
 * Reads all products as one list, or a single product by its name.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Patches
{
	public interface IProductRepository : IRepository
	{
		Task<IReadOnlyList<Product>> FindAllAsync(CancellationToken cancellationToken);

		Task<Product> FindByNameAsync(string name, CancellationToken cancellationToken);
	}
}
