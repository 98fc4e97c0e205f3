/*
 * Opens the deployment template editor for a patch template and refreshes template lists
 * afterwards. It also changes a stored template's path while guarding against concurrent edits.
 * Editable templates get an editor with a list of existing non-system template paths, and
 * read-only templates get a viewer. Every completed edit or view publishes a refresh message. A
 * template is returned only when the editor reports a change. Path updates reload the stored
 * template and compare revisions before saving.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.Data.Protect.Deployments;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Deploy
{
    internal static class DeploymentTemplateEditorPresenter
    {
        internal static async Task<DeploymentTemplate> EditDeployTemplateAsync(IWin32Window owner, PatchDeployTemplate detail, string[] paths)
        {
            // A null detail returns null at once, with no dialog and no refresh message.
            if (detail is null)
            {
                return null;
            }
            var template = new DeploymentTemplate(detail);
            var modified = false;
            using (var view = new DeploymentTemplateEditor())
            {
                // Read-only templates skip the path lookup and only get a viewer, so the method
                // returns null for them.
                if (template.Editable)
                {
                    // Callers can pass a path list they already have. Only null triggers a lookup,
                    // and an empty array is used as it is.
                    if (paths is null)
                    {
                        // ConfigureAwait(true) resumes on the UI context, which the modal editor
                        // shown next requires.
                        paths = await FindPathsAsync(CancellationToken.None).ConfigureAwait(true);
                    }
                    modified = view.EditTemplate(owner, template, DeploymentTemplateTabs.General, paths);
                }
                else
                {
                    view.ViewTemplate(owner, template);
                }
            }
            // Published after the editor is disposed, and also when nothing was changed or the
            // template was only viewed.
            StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.PatchDeploymentTemplate));
            return modified ? template : null;
        }

        /// <summary>
        /// Same flow as the overload above, but it always fetches the path list.
        /// </summary>
        internal static async Task<DeploymentTemplate> EditDeployTemplateAsync(IWin32Window owner, PatchDeployTemplate detail)
        {
            if (detail is null)
            {
                return null;
            }
            var template = new DeploymentTemplate(detail);
            var modified = false;
            using (var view = new DeploymentTemplateEditor())
            {
                if (template.Editable)
                {
                    var paths = await FindPathsAsync(CancellationToken.None).ConfigureAwait(true);
                    modified = view.EditTemplate(owner, template, DeploymentTemplateTabs.General, paths);
                }
                else
                {
                    view.ViewTemplate(owner, template);
                }
            }
            StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.PatchDeploymentTemplate));
            return modified ? template : null;
        }

        /// <summary>
        /// Gathers the Path of each non-system template, removes duplicates with a hash set, and
        /// returns them as a sorted array for the editor.
        /// </summary>
        internal static async Task<string[]> FindPathsAsync(CancellationToken cancellationToken)
        {
            return (await DeploymentTemplatesController.FindAllPatchDeploymentTemplateItemsAsync(cancellationToken)
                .ConfigureAwait(true))
                .Where(g => !g.IsSystem)
                .Select(g => g.Path)
                .ToHashSet()
                .ToSortedArray(true);
        }

        /// <summary>
        /// Returns false when the template no longer exists. It returns true after a stale-version
        /// notice, without saving. Otherwise it returns whatever MultiUserPresenter.TrySave
        /// reports.
        /// </summary>
        internal static async Task<bool> UpdatePathAsync(IWin32Window owner, PatchDeployTemplate template, string path)
        {
            // The caller's revision is captured before the reload so it can be compared against
            // the stored copy.
            var revision = template.RevisionId;
            var stale = await DeploymentTemplatesController.FindDeployTemplateAsync(template.UniqueId, CancellationToken.None).ConfigureAwait(true);
            if (stale is null)
            {
                return false;
            }
            // A different stored revision means someone saved the template after the caller loaded
            // it. For example, a caller holding revision 4 against a stored revision 5 gets a
            // notice, and the path is left unchanged.
            if (stale.RevisionId != revision)
            {
                UserPrompt.StaleVersionNotification(owner, FormResources.PatchDeploymentTemplateTitle, stale.Name);
                return true;
            }
            // The path is set on the freshly loaded copy, not on the caller's template, so the
            // save builds on the current stored revision.
            stale.SetPath(path);
            return MultiUserPresenter.TrySave(owner, stale.Save, FormResources.PatchDeploymentTemplateTitle, stale.Name);
        }
    }
}
