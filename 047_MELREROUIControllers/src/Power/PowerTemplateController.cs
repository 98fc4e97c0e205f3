using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Data;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Policies;
using MELRERO.UI.Controllers.Sorters;
using MELRERO.UI.Controllers.Properties;

namespace MELRERO.UI.Controllers.Power
{
    /// <summary>
    /// Controller that performs actions against reboot policies
    /// </summary>
    public static class PowerTemplateController
    {
        /// <summary>
        /// Asynchronously find all power templates.
        /// </summary>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>A task that will return, upon completion, returns all power templates.</returns>
        public static Task<IReadOnlyList<PowerStateTemplateItem>> FindAllPowerTemplatesAsync(CancellationToken cancellationToken)
        {
            // Loading runs through RunOnDefaultAsync, not directly on the caller's context.
            return ThreadingExtensions.RunOnDefaultAsync(() => FindAllPowerTemplatesInternalAsync(cancellationToken));
        }

        /// <summary>
        /// Asynchronously find a enumerable of entities impacted by a delete on a specified id.
        /// </summary>
        /// <param name="powerTemplateId">The id of the power state template that may be affect by a delete.</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>A task that will return, a enumerable of entities impacted by delete.</returns>
        public static Task<IReadOnlyList<INamedEntity>> FindEntitiesAffectedByDeleteAsync(int powerTemplateId, CancellationToken cancellationToken)
        {
            // Passed directly to the repository with no id validation or error translation here.
            return RepositoryFactory.Current.CreateInstance<IPowerStateTemplateRepository>().FindEntitiesAffectedByDeleteAsync(powerTemplateId, cancellationToken);
        }

        /// <summary>
        /// Asynchronously find all policies that are using a specified power state template.
        /// </summary>
        /// <param name="powerTemplateId">The id of the power state template.</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>A task that will return, upon completion, all policies using the power state template.</returns>
        public static Task<IReadOnlyList<Policy>> FindRelatedPoliciesAsync(int powerTemplateId, CancellationToken cancellationToken)
        {
            // Like the affected-entities lookup, the repository call is not wrapped, so database
            // errors reach the caller.
            return RepositoryFactory.Current.CreateInstance<IPowerStateTemplateRepository>().FindRelatedPoliciesAsync(powerTemplateId, cancellationToken);
        }

        /// <summary>
        /// Asynchronously attempt to find the power state template marked as "Standard" reboot power state template.
        /// </summary>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>A task that will return, upon completion, returns the power state summary object representing the Standard Power Scan reboot policy.</returns>
        public static async Task<PowerStateTemplateItem> SelectStandardPowerStateTemplateAsync(CancellationToken cancellationToken)
        {
            // Finds the standard template by its localised display name, case-insensitively, and
            // only among system templates. Returns null when none match.
            return (await FindAllPowerTemplatesAsync(cancellationToken).ConfigureAwait(false))
                .FirstOrDefault(t => t.IsSystem && string.Equals(t.Name, Resources.StandardPowerScanTemplateName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Finds user created power state templates.
        /// </summary>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Awaitable task containing user created power state templates</returns>
        public static async Task<IReadOnlyList<PowerStateTemplateItem>> SelectUserPowerStateTemplatesAsync(CancellationToken cancellationToken)
        {
            // Filtering happens after loading every template, so each call re-queries the
            // repository.
            return (await FindAllPowerTemplatesAsync(cancellationToken).ConfigureAwait(false)).SelectUserCreated();
        }

        /// <summary>
        /// Gets information about the specified power state template by ID and assembles it into an <see cref="PowerStateTemplateItem"/> entity.
        /// </summary>
        /// <param name="powerStateTemplateId">The ID of the power state template.</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Upon completion, returns the requested power state template, or null if it was not found.</returns>
        internal static async Task<PowerStateTemplateItem> SelectTemplateAsync(int powerStateTemplateId, CancellationToken cancellationToken)
        {
            var powerStateData = await RepositoryFactory.Current.CreateInstance<IPowerStateTemplateRepository>().FindAsync(powerStateTemplateId, cancellationToken).ConfigureAwait(false);
            // A missing template gives null rather than throwing.
            return powerStateData != null ? new PowerStateTemplateItem(powerStateData) : null;
        }

        /// <summary>
        /// Asynchronously find all power templates.
        /// </summary>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>A task that will return, upon completion, returns all power templates.</returns>
        private static async Task<IReadOnlyList<PowerStateTemplateItem>> FindAllPowerTemplatesInternalAsync(CancellationToken cancellationToken)
        {
            // Agent reboot options are excluded, so every list built from this method leaves them
            // out.
            var entities = await RepositoryFactory.Current.CreateInstance<IPowerStateTemplateRepository>().FindNonAgentRebootOptionsAsync(cancellationToken).ConfigureAwait(false);
            // Deferred projection: items are created when SortEntities enumerates, and each one
            // localises its name then.
            var powerStateItems = entities.Select(t => new PowerStateTemplateItem(t));
            return powerStateItems.SortEntities();
        }
    }
}
