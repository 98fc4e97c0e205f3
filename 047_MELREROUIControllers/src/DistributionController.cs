/*
 * Builds the list of operating system distribution names from the repository's values in their
 * returned order, with "Windows" appended last. Every entry equal to "Unknown" is then removed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Data;
using MELRERO.Data.Protect.Nix.DbAccess;

namespace MELRERO.UI.Controllers
{
    public static class DistributionController
    {
        public static Task<IReadOnlyList<string>> FindAllAsync(CancellationToken cancellationToken)
        {
            return ThreadingExtensions.RunOnDefaultAsync<IReadOnlyList<string>>(async () =>
            {
                var osDistributionNames = new List<string>();

                foreach (var distribution in await RepositoryFactory.Current.CreateInstance<IDistributionRepository>().FindAsync(cancellationToken).ConfigureAwait(false))
                {
                    osDistributionNames.Add(distribution.Value);
                }
                osDistributionNames.Add("Windows");
                // The filter is an exact, case-sensitive match; for example repository values X
                // and "Unknown" give [X, "Windows"].
                return osDistributionNames.Where(d => d != "Unknown").ToArray();
            }, cancellationToken);
        }
    }
}
