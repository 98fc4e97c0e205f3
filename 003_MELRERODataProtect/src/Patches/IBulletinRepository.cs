/*
 * Reads approved patches by id, or with nullable count and start. The third overload also narrows
 * the result by string pairs passed as bulletinKBs.
 */
using MELRERO.Data.Protect.Policies;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Patches
{
	public interface IBulletinRepository : IRepository
	{
		Task<IReadOnlyList<ApprovedPatch>> FindAsync(int? count, int? start, CancellationToken cancellationToken);

		Task<ApprovedPatch> FindAsync(int id, CancellationToken cancellationToken);

		Task<IReadOnlyList<ApprovedPatch>> FindAsync(int? count, int? start, IEnumerable<Services.IdPair<string, string>> bulletinKBs, CancellationToken cancellationToken);
	}
}
