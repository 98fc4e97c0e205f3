namespace MELRERO.Protect.Forms.Deploy
{
    using System;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using JetBrains.Annotations;
    using MELRERO.Data.Protect.Nix;

    /// <summary>
    /// Opens the Linux patch deployment configuration editor and moves configurations between
    /// navigator folders, in the same way as <see cref="NixPatchScanConfigurationPresenter"/> does
    /// for scan configurations.
    /// </summary>
    internal static class NixPatchDeploymentConfigurationPresenter
    {
        /// <summary>
        /// System configurations are only viewed and come back unchanged; others are edited and the
        /// saved configuration is returned, or null when it was never saved.
        /// </summary>
        internal static async Task<PatchDeploymentConfiguration> EditConfigurationAsync([NotNull] IWin32Window owner, [NotNull] PatchDeploymentConfiguration configuration, string[] paths, CancellationToken cancellationToken = default)
        {
            using (var editor = new NixPatchDeploymentConfigurationEditor())
            {
                if (configuration.IsSystem)
                {
                    editor.ViewConfiguration(owner, configuration);
                    return configuration;
                }

                // A null path list is filled from the server.
                if (paths == null)
                {
                    paths = await FindPathsAsync(cancellationToken).ConfigureAwait(true);
                }
                return editor.EditConfiguration(owner, configuration, paths);
            }
        }

        [NotNull]
        internal static async Task<string[]> FindPathsAsync(CancellationToken cancellationToken)
        {
            var configurations = await UI.Controllers.Nix.PatchDeploymentConfigurationController
                                                           .FindAllAsync(cancellationToken)
                                                           .ConfigureAwait(true);
            return configurations.Where(g => !g.IsSystem)
                                 .Select(g => g.Path)
                                 .Where(path => !string.IsNullOrEmpty(path))
                                 .Distinct(StringComparer.OrdinalIgnoreCase)
                                 .OrderBy(path => path, StringComparer.CurrentCultureIgnoreCase)
                                 .ToArray();
        }

        /// <summary>
        /// Moves a configuration to another folder. A configuration that another user saved since it
        /// was loaded is left as it is and the user is told so.
        /// </summary>
        internal static async Task<bool> UpdatePathAsync(IWin32Window owner, [NotNull] PatchDeploymentConfiguration template, [NotNull] string path)
        {
            Guid templateVersion = template.Version;

            PatchDeploymentConfiguration configuration = await UI.Controllers.Nix.PatchDeploymentConfigurationController
                                                                               .FindAsync(template.Id, CancellationToken.None)
                                                                               .ConfigureAwait(true);
            if (configuration == null)
            {
                return false;
            }

            if (configuration.Version != templateVersion)
            {
                UserPrompt.StaleVersionNotification(owner, FormResources.NixPatchDeploymentConfiguration, configuration.Name);
                return true;
            }

            configuration.SetPath(path);
            return MultiUserPresenter.TrySave(owner, configuration.Save, FormResources.NixPatchDeploymentConfiguration, configuration.Name);
        }
    }
}
