/*
 * Reads favorites by id or by creator: a favorite's summary, its scan template id and its machine
 * group ids, each as an asynchronous lookup that takes a cancellation token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Favorites
{
	public interface IFavoriteRepository : IRepository
	{
		Task<IReadOnlyList<int>> FindMachineGroupIdsAsync(int favoriteId, CancellationToken cancellationToken);

		Task<int> FindScanTemplateIdAsync(int favoriteId, CancellationToken cancellationToken);

		Task<IReadOnlyList<FavoriteSummary>> FindSummariesAsync(string creator, CancellationToken cancellationToken);

		Task<FavoriteSummary> FindSummaryAsync(int favoriteId, CancellationToken cancellationToken);
	}
}
