/*
 * Loads deployment history records for a set of machine ids, optionally limited to a time range,
 * and turns each record into a DeploymentHistoryViewItem. The repository is created and queried
 * inside the delegate given to ThreadingExtensions.RunOnDefaultAsync. The cancellation token is
 * passed on to the repository query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using JetBrains.Annotations;

using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect.Deployments;

namespace MELRERO.UI.Controllers.Deploy
{
    public static class DeploymentHistoryController
    {
        #region Public Methods
        [ItemNotNull]
        public static async Task<IReadOnlyList<DeploymentHistoryViewItem>> FindAllAsync([NotNull] IReadOnlyCollection<Int32> selectedMachineIds,
                                                                                        DateTime? deploymentFrom,
                                                                                        DateTime? deploymentTo,
                                                                                        CancellationToken cancellationToken)
        {
            // Only the id collection is checked; null deploymentFrom or deploymentTo are passed to
            // the repository unchanged.
            Argument.NotNull(selectedMachineIds, nameof(selectedMachineIds));

            // ConfigureAwait(false) means the wrapping step below need not resume on the caller's
            // synchronization context.
            var result = await ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IDeploymentHistoryRepository>().FindAsync(selectedMachineIds,
                                                                                                                                                            deploymentFrom,
                                                                                                                                                            deploymentTo,
                                                                                                                                                            cancellationToken)).ConfigureAwait(false);

            // Each record becomes exactly one view item, in the order the repository returned
            // them. ToArray builds the full list before returning, and an empty result gives an
            // empty array.
            return result.Select(p => new DeploymentHistoryViewItem(p)).ToArray();
        }
        #endregion
    }
}
