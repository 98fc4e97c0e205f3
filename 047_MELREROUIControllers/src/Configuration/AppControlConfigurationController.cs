using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Policies.ApplicationControl;

namespace MELRERO.UI.Controllers.Configuration
{
    /// <summary>
    /// Each call creates a fresh repository from RepositoryFactory.Current and runs it through
    /// RunOnDefaultAsync, so repository work runs on the default scheduler rather than the calling
    /// context.
    /// </summary>
    public static class AppControlConfigurationController
    {
        /// <summary>Asynchronously deletes an Application Control Configuration from the repository.</summary>
        /// <param name="acConfig">Application Control Configuration to remove.</param>
        /// <param name="cancellationToken">Token for asynchronous cancellation.</param>
        /// <returns>Task for asynchronous delete operation.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="acConfig"/> is <see langword="null" />.</exception>
        public static Task DeleteConfigurationAsync(ACConfiguration acConfig, CancellationToken cancellationToken = default)
        {
            Argument.NotNull(acConfig, nameof(acConfig));
            // The configuration is deleted by its Uid, so only acConfig.Uid matters to the
            // repository.
            return ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IACConfigurationRepository>().DeleteAsync(acConfig.Uid, cancellationToken), cancellationToken);
        }

        /// <summary>Asynchronously deletes an Application Control Configuration Versions from the repository.</summary>
        /// <param name="acConfigVersions">Application Control Configuration to remove.</param>
        /// <param name="cancellationToken">Token for asynchronous cancellation.</param>
        /// <returns>Task for asynchronous delete operation.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="acConfigVersions"/> is <see langword="null" />.</exception>
        public static Task DeleteConfigurationVersionsAsync(IReadOnlyList<ACConfigurationVersion> acConfigVersions, CancellationToken cancellationToken = default)
        {
            Argument.NotNull(acConfigVersions, nameof(acConfigVersions));
            // Ids are copied into a list before the deferred work runs, so later changes to the
            // caller's list do not affect which versions are deleted. A null element throws here,
            // on the calling thread.
            var acVersionIds = acConfigVersions.Select(v => v.Id).ToList();
            return ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IACConfigurationVersionRepository>().DeleteAsync(acVersionIds, cancellationToken), cancellationToken);
        }

        /// <summary>Finds all policies that are affected by a configuration being deleted.</summary>
        /// <param name="configurationId">Identifier of the configuration being deleted.</param>
        /// <param name="cancellationToken">Token for asynchronous cancellation.</param>
        /// <returns>Task for the asynchronous load operation that provides the list of policies.</returns>
        public static Task<IReadOnlyList<Policy>> FindAllRelatedPoliciesAsync(Guid configurationId, CancellationToken cancellationToken = default)
        {
            // This overload does not pass the token to RunOnDefaultAsync, so cancellation only
            // reaches the repository call, not the scheduling.
            return ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IACConfigurationRepository>().FindAllRelatedPoliciesAsync(configurationId, cancellationToken));
        }

        /// <summary>Finds all policies that are affected by a configuration being updated.</summary>
        /// <param name="configurationId">Identifier of the configuration being updated.</param>
        /// <param name="versionId">Identifier of the configuration version</param>
        /// <param name="usePreviousVersionId">Indicates that the configuration version being modified is new.</param>
        /// <param name="cancellationToken">Token for asynchronous cancellation.</param>
        /// <returns>Task for the asynchronous load operation that provides the list of policies.</returns>
        public static Task<IReadOnlyList<Policy>> FindAllRelatedPoliciesAsync(Guid configurationId, int versionId, bool usePreviousVersionId, CancellationToken cancellationToken)
        {
            // usePreviousVersionId tells the repository the version being edited is new, so the
            // policies are looked up against the version before it.
            return ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IACConfigurationRepository>().FindAllRelatedPoliciesAsync(configurationId, versionId, usePreviousVersionId, cancellationToken));
        }
        
        /// <summary>The console forms' form of the call above: the flag (includePast) is the repository's usePreviousVersionId.</summary>
        public static Task<IReadOnlyList<Policy>> FindAllRelatedPoliciesAsync(Guid configurationId, int versionId, bool includePast = false)
        {
            return FindAllRelatedPoliciesAsync(configurationId, versionId, includePast, CancellationToken.None);
        }

        /// <summary>Asynchronously finds all Application Control configuration for a specific configuration ID.</summary>
        /// <param name="acUid">configuration ID used to find application control versions.</param>
        /// <param name="cancellationToken">Token for asynchronous cancellation.</param>
        /// <returns>Task for the asynchronous load operation that provides the list of Application Control version list items.</returns>
        public static async Task<IReadOnlyList<ACConfigurationVersionListItem>> FindAllVersionsByConfigurationIdAsync(Guid acUid, CancellationToken cancellationToken = default) => (await ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IACConfigurationVersionRepository>().FindAllVersionsByACConfigurationIdAsync(acUid, cancellationToken)).ConfigureAwait(false))
            .Select(ver => new ACConfigurationVersionListItem(ver))
            .OrderByDescending(ver => ver.ConfigurationVersion)
            .ToArray();

        /// <summary>Asynchronously finds an Application Control Configuration by its unique id.</summary>
        /// <param name="uid">Unique ID of the Application Control Configuration.</param>
        /// <param name="versionId">optional versionId of the Application Control Configuration. If null get latest version because Application Control
        /// policies act on configuration as whole and not the versions.</param>
        /// <param name="cancellationToken">Token for asynchronous cancellation.</param>
        /// <returns>Task for the asynchronous load configuration operation that provides the configuration with the specified ID.</returns>
        public static Task<ACConfiguration> FindConfigurationByIdAsync(Guid uid, int? versionId = null, CancellationToken cancellationToken = default)
        {
             // A null versionId asks the repository for the latest version, because policies act
             // on the configuration as a whole.
             return ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IACConfigurationRepository>()
                .FindAsync(uid,versionId,cancellationToken));
        }

        /// <summary>Asynchronously finds an Application Control Configuration by its name.</summary>
        /// <param name="name">Name of the Application Control Configuration.</param>
        /// <param name="cancellationToken">Token for asynchronous cancellation.</param>
        /// <returns>Task for the asynchronous load configuration operation that provides the configuration with the specified name.</returns>
        public static Task<ACConfiguration> FindConfigurationByNameAsync(string name, CancellationToken cancellationToken = default)
        {
             // The name is passed through unchecked, so any name matching rules belong to the
             // repository.
             return ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IACConfigurationRepository>()
                .FindAsync(name, cancellationToken));
        }

        /// <summary>Asynchronously loads all available Application Control Configurations.</summary>
        /// <param name="cancellationToken">Token for asynchronous cancellation.</param>
        /// <returns>Task for the asynchronous load operation that provides the list of configuration list items.</returns>
        public static async Task<IReadOnlyList<ConfigurationListItem>> FindConfigurationsAsync(CancellationToken cancellationToken = default) => (await ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IACConfigurationRepository>().FindAsync(cancellationToken)).ConfigureAwait(false))
                .Select(acc => new ConfigurationListItem(acc))
                .OrderBy(acc => acc.Name, LogicalStringComparer.Default)
                .ToArray();

        /// <summary>Asynchronously finds an Application Control version with the specified ID (Application Control version id is static) </summary>
        /// <param name="versionId">ID for the Application Control version.</param>
        /// <param name="cancellationToken">Token for asynchronous cancellation.</param>
        /// <returns>Task for the asynchronous load operation that fetches the specific configuration version.</returns>
        public static Task<ACConfigurationVersion> FindConfigurationVersionByIdAsync(int versionId, CancellationToken cancellationToken = default)
        {
            // Version ids are unique across configurations, so no configuration id is needed.
            return ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IACConfigurationVersionRepository>().FindAsync(versionId, cancellationToken));
        }

        /// <summary>Asynchronously find the latest version of Application Control configuration.</summary>
        /// <param name="acUid">configuration ID.</param>
        /// <param name="cancellationToken">Token for asynchronous cancellation.</param>
        /// <returns>Task for the asynchronous load operation that provides the latest version of Application Control configuration based on configuration ID.</returns>
        public static async Task<int> FindLatestVersionByConfigurationIdAsync(Guid acUid, CancellationToken cancellationToken) 
            => (await ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IACConfigurationVersionRepository>().FindAllVersionsByACConfigurationIdAsync(acUid, cancellationToken)).ConfigureAwait(false))
                .OrderByDescending(v => v.ConfigurationVersion)
                .First()
                .ConfigurationVersion;

        /// <summary>Asynchronously finds the policies that reference a configuration.</summary>
        /// <param name="configurationId">Unique identifier of the configuration.</param>
        /// <param name="cancellationToken">Token for asynchronous cancellation.</param>
        /// <returns>Task for the asynchronous load operation that provides the list of policies.</returns>
        public static Task<IReadOnlyList<Policy>> FindRelatedPoliciesAsync(Guid configurationId, CancellationToken cancellationToken)
        {
            // Unlike FindAllRelatedPoliciesAsync, this returns policies referencing the
            // configuration, not those affected by a delete or update.
            return ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IACConfigurationRepository>().FindRelatedPoliciesAsync(configurationId, cancellationToken));
        }

        /// <summary>Asynchronously saves an application control configuration.</summary>
        /// <param name="acConfig">Application control configuration to save (active version is saved too).</param>
        /// <param name="cancellationToken">Token for asynchronous cancellation.</param>
        /// <returns>Task for the asynchronous save operation.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="acConfig"/> is <see langword="null" />.</exception>
        public static Task SaveConfigurationAsync(ACConfiguration acConfig, CancellationToken cancellationToken = default)
        {
            Argument.NotNull(acConfig, nameof(acConfig));
            // SpecificVersion is the version saved along with the configuration; it gets the audit
            // stamp below, so it must exist.
            Argument.NotNull(acConfig.SpecificVersion, nameof(acConfig.SpecificVersion));

            // The caller's object is stamped in UTC before the save is scheduled, so the stamp
            // stays even if the save fails or is cancelled.
            acConfig.SpecificVersion.LastModifiedTime = DateTime.UtcNow;
            // The SAM-compatible form gives a domain-qualified account name.
            acConfig.SpecificVersion.LastModifiedUser = EnvironmentExtensions.GetUserName(UserNameFormat.SamCompatible);
            // AddOrUpdate inserts a new configuration or overwrites an existing one with the same
            // key.
            return ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IACConfigurationRepository>().AddOrUpdateAsync(acConfig, cancellationToken), cancellationToken);
        }

        /// <summary>Update the configuration version in a configuration.</summary>
        /// <param name="acConfigVersion">Application control configuration version to change.</param>
        /// <param name="cancellationToken">Token for asynchronous cancellation.</param>
        /// <returns>Task for the asynchronous save operation.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="acConfigVersion"/> is <see langword="null" />.</exception>
        public static Task SaveConfigurationVersionAsync(ACConfigurationVersion acConfigVersion, CancellationToken cancellationToken = default)
        {
            Argument.NotNull(acConfigVersion, nameof(acConfigVersion));
            // Unlike SaveConfigurationAsync, no time or user stamp is set here, so the version is
            // saved with whatever audit fields it already has.
            return ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IACConfigurationVersionRepository>().AddOrUpdateAsync(acConfigVersion, cancellationToken), cancellationToken);
        }
    }
}
