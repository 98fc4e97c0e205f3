/*
 * Public entry point that produces detected-patch rows for a set of machines. It loads the Linux
 * patch catalog, reads the detected patch records for those machines from the repository, and
 * hands both to the store for filtering and grouping. The work is started through
 * ThreadingExtensions.RunOnDefaultAsync with the caller's cancellation token.
 */
using MELRERO.BusinessObjects;
using MELRERO.CatalogData;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data;
using MELRERO.Data.CatalogData.Nix;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Nix;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Machines;
using Machine = MELRERO.UI.Controllers.Machines.Machine;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.UI.Controllers.Nix
{
    public static class DetectedPatchesController
    {
        /// <summary>
        /// Finds the detected patches for machines.
        /// </summary>
        /// <param name="machines">The machines.</param>
        /// <param name="cancellationToken">Token for observing cancellation requests.</param>
        /// <returns>The detected patches.</returns>
        public static Task<IReadOnlyCollection<DetectedPatchDetailComposite>> FindAllDetectedPatchItemsAsync(
            IReadOnlyCollection<Machine> machines,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            // The machines argument is validated before any work is scheduled, so a null fails at
            // the call rather than inside the returned task.
            Argument.NotNull(machines, nameof(machines));

            // The same token goes both to the scheduling call and into the core work.
            return ThreadingExtensions.RunOnDefaultAsync(
                () => FindAllDetectedPatchItemsCoreAsync(machines, eventAggregator, cancellationToken),
                cancellationToken);
        }

        /// <summary>
        /// Finds all detected patches.
        /// </summary>
        /// <param name="machines">The machines.</param>
        /// <param name="cancellationToken">Token for observing cancellation requests.</param>
        /// <returns>The detected patches.</returns>
        static async Task<IReadOnlyCollection<DetectedPatchDetailComposite>> FindAllDetectedPatchItemsCoreAsync(
            IEnumerable<Machine> machines,
            IEventAggregator eventAggregator,
            CancellationToken ct)
        {
            // The catalog is loaded first because every composite resolves names, dates and CVEs
            // from it. A null catalog returns an empty result without querying the repository.
            var catalog = await CatalogDataController.FindLinuxPatchCatalogAsync(
                eventAggregator, ct).ConfigureAwait(false);
            if (catalog == null)
            {
                Trace.Out().Verbose("Failed to load catalog; unable to find detected patches");
                return Array.Empty<DetectedPatchDetailComposite>();
            }

            // A new repository instance is created through the factory on each call.
            var detectedPatchRepository = RepositoryFactory.Current.CreateInstance<IDetectedPatchRepository>();
            var detectedPatches = await detectedPatchRepository.FindAsync(
                machines.ToMachineSummaries(), ct).ConfigureAwait(false);

            // The store drops informational records unless they are enabled and merges records
            // that share a deployment key.
            return DetectedPatchDetailCompositeStore.Build(detectedPatches, catalog);
        }
    }
}
