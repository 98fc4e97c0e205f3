/*
 * Presenter helpers for Nix patch scan configurations. EditConfigurationAsync opens system
 * configurations read-only. Other configurations open in an editor that is offered the sorted,
 * distinct paths of every non-system configuration, loaded through FindPathsAsync when the caller
 * passes none. UpdatePathAsync reloads a configuration by id and checks that its version still
 * matches the caller's copy before changing the path and saving it.
 */
namespace MELRERO.Protect.Forms
{
    using JetBrains.Annotations;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using MELRERO.Data.Protect.Nix;

    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1404:Code analysis suppression should have justification", Justification = "<Pending>")]
    internal static class NixPatchScanConfigurationPresenter
    {
        [SuppressMessage(
            "Microsoft.Security",
            "CA2109:ReviewVisibleEventHandlers",
            Justification = "This is an async method, the parameters are not exposed publically")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1613:ElementParameterDocumentationMustMatchElementParameters", Justification = "Reviewed.")]
        internal static async Task<PatchScanConfiguration> EditConfigurationAsync([NotNull] IWin32Window owner, [NotNull] PatchScanConfiguration configuration, string[] paths, CancellationToken cancellationToken = default)
        {
            // The editor is disposed once the dialog returns, on every path out of this block.
            using (var editor = new NixPatchScanConfigurationEditor())
            {
                // System configurations can only be viewed, and the same instance comes back
                // unchanged.
                if (configuration.IsSystem)
                {
                    editor.ViewConfiguration(owner, configuration);
                    return configuration;
                }

                // Callers that already hold the path list can pass it in to skip the controller
                // query.
                if (paths == null)
                {
                    paths = await FindPathsAsync(cancellationToken).ConfigureAwait(true);
                }
                // The result is whatever the editor returns for the edited configuration.
                return editor.EditConfiguration(owner, configuration, paths);
            }
        }

        [NotNull]
        internal static async Task<string[]> FindPathsAsync(CancellationToken cancellationToken)
        {
            // Loads every configuration so the editor can offer the paths already in use.
            var configurations = await UI.Controllers.Nix.NixPatchScanConfigurationController
                                                           .FindAllAsync(cancellationToken)
                                                           .ConfigureAwait(true);
            // Paths of system configurations are left out; the rest are put in a set and then
            // returned as a sorted array.
            return UI.Controllers.ControllerExtensions.ToSortedArray(
                ViewExtensions.ToHashSet(configurations.Where(g => !g.IsSystem).Select(g => g.Path), true));
        }

        [SuppressMessage(
            "Microsoft.Security",
            "CA2109:ReviewVisibleEventHandlers",
            Justification = "This is an async method, the parameters are not exposed publically")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1613:ElementParameterDocumentationMustMatchElementParameters", Justification = "Reviewed.")]
        internal static async Task<bool> UpdatePathAsync(IWin32Window owner, [NotNull] PatchScanConfiguration template, [NotNull] string path)
        {
            // The caller's version is captured before reloading so concurrent changes by another
            // user can be detected.
            Guid templateVersion = template.Version;

            PatchScanConfiguration configuration = await UI.Controllers.Nix.NixPatchScanConfigurationController
                                                                          .FindAsync(template.Id, CancellationToken.None)
                                                                          .ConfigureAwait(true);

            // Returns false when the configuration no longer exists.
            if (configuration == null)
            {
                return false;
            }

            // When the stored version differs, the user is told their copy is stale and nothing is
            // saved. The method still returns true.
            if (configuration.Version != templateVersion)
            {
                UserPrompt.StaleVersionNotification(owner, FormResources.NixPatchScanConfiguration, configuration.Name);
                return true;
            }

            configuration.SetPath(path);
            // The new path is applied to the freshly loaded copy, and the result of
            // MultiUserPresenter.TrySave becomes the return value.
            return MultiUserPresenter.TrySave(owner, configuration.Save, FormResources.NixPatchScanConfiguration, configuration.Name);
        }
    }
}
