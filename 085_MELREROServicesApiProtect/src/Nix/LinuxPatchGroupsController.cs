using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data;
using MELRERO.Data.Protect.Nix;

namespace MELRERO.Services.Api.Protect.Nix
{
    /// <summary>
    /// Linux patch group look-ups shared by the Linux patch scan and deployment configuration controllers.
    /// </summary>
    internal static class LinuxPatchGroupsController
    {
        /// <summary>
        /// Finds the patch groups with the given ids. Each id is looked up once; the ids with no patch group are
        /// returned apart, in the order given, so callers can reject the request naming all of them.
        /// </summary>
        internal static async Task<(List<PatchGroup> PatchGroupsFound, List<int> IdsNotFound)> FindPatchGroupsAsync(
            IEnumerable<int> ids, string connectionString, CancellationToken cancellationToken)
        {
            var patchGroupsFound = new List<PatchGroup>();
            var idsNotFound = new List<int>();

            using (IRepositoryConnection connection = RepositoryFactory.Current.CreateConnection(connectionString))
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
                var repository = RepositoryFactory.Current.CreateInstance<IPatchGroupRepository>(connection);
                foreach (var id in ids.Distinct())
                {
                    var patchGroup = await repository.FindAsync(id, cancellationToken).ConfigureAwait(false);
                    if (patchGroup == null)
                    {
                        idsNotFound.Add(id);
                    }
                    else
                    {
                        patchGroupsFound.Add(patchGroup);
                    }
                }
            }

            return (patchGroupsFound, idsNotFound);
        }
    }
}
