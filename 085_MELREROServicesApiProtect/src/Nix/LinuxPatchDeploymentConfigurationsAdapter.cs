using MELRERO.Data.Protect.Nix;
using MELRERO.Services.Api.Protect.Models.Nix;
using System;
using System.Collections.Generic;

namespace MELRERO.Services.Api.Protect.Nix
{
    /// <summary>
    /// Provides serialization functions for <see cref="LinuxPatchDeploymentConfiguration"/> <see cref="Core.Models"/>.
    /// </summary>
    internal static class LinuxPatchDeploymentConfigurationsAdapter
    {
        /// <summary>
        /// Translates <see cref="LinuxPatchDeploymentConfiguration"/> object to <see cref="PatchDeploymentConfiguration"/>.
        /// </summary>
        /// <param name="deploymentConfiguration">A <see cref="LinuxPatchDeploymentConfiguration"/> object.</param>
        /// <param name="patchGroups">A <see cref="IReadOnlyList{PatchGroup}"/> object.</param>
        /// <param name="creator">An owning user's <see cref="string"/> object.</param>
        /// <returns>A <see cref="PatchDeploymentConfiguration"/> object.</returns>
        internal static PatchDeploymentConfiguration Create(LinuxPatchDeploymentConfiguration deploymentConfiguration, IReadOnlyList<PatchGroup> patchGroups, string creator)
        {
            // When Options is absent, the stored setting gets no patch groups and both flags are
            // false, even if the caller passed a non-null patchGroups list.
            IReadOnlyList<PatchGroup> deploymentConfigurationPatchGroups;
            bool deployOnlyExplicitVersion;
            bool postDeployReboot;
            if (deploymentConfiguration.Options is null)
            {
                deploymentConfigurationPatchGroups = null;
                deployOnlyExplicitVersion = false;
                postDeployReboot = false;
            }
            else
            {
                deploymentConfigurationPatchGroups = patchGroups;
                // A null ShouldDeployOnlyExplicitVersion is stored as false;
                // ShouldPostDeployReboot is not nullable and is copied as is.
                deployOnlyExplicitVersion = deploymentConfiguration.Options.ShouldDeployOnlyExplicitVersion ?? false;
                postDeployReboot = deploymentConfiguration.Options.ShouldPostDeployReboot;
            }

            // Build the PatchDeploymentConfiguration
            var policy = new PatchDeploymentConfiguration(deploymentConfiguration.Name?.Trim(), deploymentConfiguration.Description?.Trim())
            {
                CreatorName = creator,
                DeployOnlyExplicitVersion = deployOnlyExplicitVersion,
                PostDeployReboot = postDeployReboot,
            };

            // Set the Path of the policy
            policy.SetPath(deploymentConfiguration.Path?.Trim());

            // Wrap the policy with the patch groups that it contains.
            if (deploymentConfigurationPatchGroups is not null)
            {
                // Links are added only when Options was present and a group list was supplied; a
                // null list leaves the setting with no whitelist links.
                policy.AddWhitelistPatchGroupLinks(deploymentConfigurationPatchGroups);
            }

            return policy;
        }
    }
}
