using MELRERO.Data.Protect.Nix;
using MELRERO.Engines.Policy.Capabilities.LinuxPatch;
using MELRERO.Engines.Policy.Capabilities.Patch;
using MELRERO.Services.Api.Protect.Models.Nix;
using System.Collections.Generic;

namespace MELRERO.Services.Api.Protect.Nix
{
    using PatchGroup = MELRERO.Data.Protect.Nix.PatchGroup;
    /// <summary>
    /// Provides serialization functions for <see cref="LinuxPatchScanConfiguration"/> <see cref="Core.Models"/>.
    /// </summary>
    internal static class LinuxPatchScanConfigurationsAdapter
    {
        /// <summary>
        /// Translates <see cref="LinuxPatchScanConfiguration"/> object to <see cref="PatchScanConfiguration"/>.
        /// </summary>
        /// <param name="scanConfiguration">A <see cref="LinuxPatchScanConfiguration"/> object.</param>
        /// <param name="patchGroups">A <see cref="IReadOnlyList{PatchGroup}"/> object.</param>
        /// <param name="creator">An owning user's <see cref="string"/> object.</param>
        /// <param name="shouldUseDefaults">Should use defaults.</param>
        /// <returns>A <see cref="PatchScanConfiguration"/> object.</returns>
        internal static PatchScanConfiguration Create(LinuxPatchScanConfiguration scanConfiguration, IReadOnlyList<PatchGroup> patchGroups, string creator, bool shouldUseDefaults)
        {
            IReadOnlyCollection<PatchType> patchTypes;
            IReadOnlyCollection<PatchSeverity> patchSeverities;
            // Defaults apply only when they are requested and no Filter was sent; if a Filter is
            // sent, it always wins.
            if (shouldUseDefaults && scanConfiguration.Filter is null)
            {
                patchTypes = PatchScanConfiguration.DefaultPatchTypes;
                patchSeverities = PatchScanConfiguration.DefaultPatchSeverities;
            }
            else
            {
                (patchTypes, patchSeverities) = scanConfiguration.Filter.PatchTypeSeverities
                    .MaskToCollection()
                    .ToTypeAndSeverity();
            }

            // Build the PatchScanConfiguration
            var policy = new PatchScanConfiguration(scanConfiguration.Name?.Trim(), scanConfiguration.Description?.Trim())
            {
                CreatorName = creator,
                PatchTypes = patchTypes,
                SecuritySeverities = patchSeverities,
            };

            // Set the Path of the policy
            policy.SetPath(scanConfiguration.Path?.Trim());

            // Wrap the policy with the patch groups that it contains.
            if (patchGroups is not null)
            {
                // Unlike the deployment adapter, links depend only on patchGroups being non-null,
                // not on any options object.
                policy.AddWhitelistPatchGroupLinks(patchGroups);
            }

            return policy;
        }
    }
}
