/*
 * Drives the script catalog's approve, disapprove, delete, import and update-check actions for a
 * Windows Forms owner. It asks the user through message boxes before anything destructive, then
 * hands the changes to the controllers. Approval changes flow through SetApprovalAsync into
 * SaveChangesAsync, which first removes templates tied to scripts that lose approval and then
 * saves the scripts. Disapprove and delete first call ConfirmDeleteTemplatesAsync, which looks up
 * the templates that would be lost and warns only when there are some. Every method is static
 * except ImportScriptsAsync, which keeps the last import folder on the instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.BusinessObjects.PowerShell;
using MELRERO.Core;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.CalmeRios;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.CalmeRios
{
    internal sealed class CalmeRioCatalogManagerPresenter
    {
        /// <summary>
        /// Folder the import dialog opens in. It is empty until the first import on this instance,
        /// then set to the folder of each imported file in turn, so the next dialog opens where the
        /// last selected file was.
        /// </summary>
        private string _userScriptDirectory;

        internal static Task ApproveAsync(IReadOnlyCollection<CalmeRioItem> list)
        {
            // Items that already hold the target value or are marked deleted keep their flag, but
            // the whole collection is still passed on to be saved.
            return SetApprovalAsync(list, true);
        }

        internal static async Task CheckForUpdatesAsync(
            IWin32Window owner, Func<Task> updateUi)
        {
            Argument.NotNull(owner, nameof(owner));

            // The loaded download locations are passed straight into the initial data import, so
            // the import starts only after they are loaded.
            var defaultConsole = await ConsoleOptionsController.LoadDownloadLocationsAsync();
            await LocalDataFilePresenter.ImportInitialCalmeRioDataModalAsync(defaultConsole);

            // With a null callback the import still runs, but no refresh message is published.
            // Otherwise the view refresh is published before the caller's own update is awaited.
            if (updateUi != null)
            {
                StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.CalmeRiosView));
                await updateUi();
            } 
        }

        internal static async Task<IReadOnlyList<CalmeRioItem>> DeleteScriptsAsync(
            IWin32Window owner, IReadOnlyCollection<CalmeRioItem> list)
        {
            Argument.NotNull(owner, nameof(owner));
            Argument.NotNull(list, nameof(list));

            // Only items flagged as deletable go on, and the rest are dropped without notice. If
            // none remain, the user is told and nothing is deleted.
            var canDelete = list.Where(calmeRio => calmeRio.AllowedToDelete).ToList();
            if (canDelete.Count == 0)
            {
                STMessageBox.ShowInformation(owner,
                    FormResources.DeleteScriptsCaption,
                    FormResources.OnlyUserScriptsCanBeDeleted);
                return Array.Empty<CalmeRioItem>();
            }

            // The template warning comes before the list of scripts. Declining either prompt
            // returns an empty array and leaves everything untouched, so callers can treat an
            // empty result as nothing deleted.
            if (!await ConfirmDeleteTemplatesAsync(owner, canDelete, FormResources.DeletingScriptsWillDeleteTemplates))
            {
                return Array.Empty<CalmeRioItem>();
            }

            // Builds the confirmation as the prompt line followed by one indented line per script
            // name; for example, two scripts give three lines.
            StringBuilder scripts = new StringBuilder();
            scripts.AppendLine(FormResources.ConfirmDeleteScripts);
            foreach (CalmeRioItem script in canDelete)
            {
                scripts.AppendFormat(
                    System.Globalization.CultureInfo.CurrentCulture, "    {0}", script.Name).AppendLine();
            }

            DialogResult response = STMessageBox.ShowDeleteQuestion(owner, scripts.ToString(), FormResources.DeleteScriptsCaption);
            if (response != DialogResult.Yes)
            {
                return Array.Empty<CalmeRioItem>();
            }

            // Deletion happens only after both answers were Yes. The returned list is the filtered
            // set, not the input, so rows that were not deletable stay in the caller's view.
            await CalmeRioController.DeleteWithTemplatesAsync(canDelete);

            // Ensure the Script Templates panel is also up to date.
            StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.CalmeRiosView));

            return canDelete;
        }

        internal static async Task<bool> DisapproveAsync(
            IWin32Window owner, IReadOnlyCollection<CalmeRioItem> list)
        {
            // Only items that were approved initially are searched for templates, matching the
            // filter SaveChangesAsync uses when it deletes them. If the user declines, no approval
            // changes and false is returned.
            if (!await ConfirmDeleteTemplatesAsync(owner,
                    list.Where(calmeRio => calmeRio.InitialApproved),
                    FormResources.DisapprovingScriptsWillDeleteTemplates))
            {
                return false;
            }

            await SetApprovalAsync(list, false);
            return true;
        }

        internal static async Task<List<CalmeRioTemplateDetails>> FindTemplatesToDeleteAsync(
            IEnumerable<CalmeRioItem> canDelete)
        {
            // Since the list of script templates potentially affected before the change should be much smaller
            // than the list after the change, look these up for each script that's potentially changing state.

            // Get the list of IT script templates affected by this change (that exist at this time).
            var affectedTemplates = new List<CalmeRioTemplateDetails>();
            // Templates are looked up one script at a time, each awaited before the next, and the
            // results are concatenated. An empty input gives an empty list.
            foreach (var calmeRio in canDelete)
            {
                IReadOnlyList<CalmeRioTemplateDetails> templates =
                    await CalmeRioTemplateController.FindAllCalmeRioTemplatesByScriptUidAsync(calmeRio.UniqueId);
                affectedTemplates.AddRange(templates);
            }

            return affectedTemplates;
        }

        internal async Task<IList<CalmeRioItem>> ImportScriptsAsync(IWin32Window owner)
        {
            string caption = FormResources.ImportUserScripts;
            string filter = FormResources.FilterPowerShellScriptsAndAllFiles;

            if (string.IsNullOrEmpty(_userScriptDirectory))
            {
                _userScriptDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }

            var filePaths = FileDialogExtensions.OpenFiles(
                true, filter, 0, caption, _userScriptDirectory, string.Empty);
            // Cancelling the dialog or choosing no file returns an empty list.
            if (filePaths.IsEmpty())
            {
                return new List<CalmeRioItem>();
            }

            var newScripts = new List<CalmeRioItem>();

            // Each file imports on its own. A CalmeRiosException shows an error naming that file
            // and the loop moves on, so the result holds only the files that imported. Other
            // exceptions are not caught here.
            foreach (var filePath in filePaths)
            {
                _userScriptDirectory = System.IO.Path.GetDirectoryName(filePath);

                try
                {
                    using (new WaitCursor())
                    {
                        var newScriptItem = await PowerShellScriptImporter.ImportUserScriptAsync(filePath);
                        newScripts.Add(new CalmeRioItem(newScriptItem));
                    }
                }
                catch (CalmeRiosException exception)
                {
                    var message = string.Format(System.Globalization.CultureInfo.CurrentCulture, FormResources.ScriptImportFailure, filePath);
                    STMessageBox.ShowError(owner, exception.Message, FormResources.ScriptImporter, message);
                }
            }

            return newScripts;
        }

        private static async Task<bool> ConfirmDeleteTemplatesAsync(
            IWin32Window owner, IEnumerable<CalmeRioItem> scriptItems, string prompt)
        {
            List<CalmeRioTemplateDetails> affectedTemplates;
            // The wait cursor covers only the lookup and is gone before any message box is shown.
            using (new WaitCursor())
            {
                // Get the list of IT script templates affected by this change (that exist at this time).
                affectedTemplates = await FindTemplatesToDeleteAsync(scriptItems);
            }

            // No affected templates means nothing would be lost, so the call succeeds without
            // asking.
            if (affectedTemplates.Count == 0)
            {
                return true;
            }

            StringBuilder warningMessage = new StringBuilder();
            warningMessage.AppendLine(prompt);
            foreach (CalmeRioTemplateDetails template in affectedTemplates)
            {
                warningMessage.AppendFormat(
                    System.Globalization.CultureInfo.CurrentCulture, "    {0}", template.Name).AppendLine();
            }
            DialogResult response = STMessageBox.ShowContinueQuestion(owner,
                warningMessage.ToString(), FormResources.Warning);

            // Only an explicit Yes continues.
            return response == DialogResult.Yes;
        }

        private static async Task SaveChangesAsync(IReadOnlyCollection<CalmeRioItem> scripts)
        {
            // Delete any templates invalidated when disapproving IT scripts.
            var affectedTemplates = await FindTemplatesToDeleteAsync(scripts
                .Where(script => script.InitialApproved && !script.IsApproved));

            // Templates are deleted before the scripts are saved, and the refresh is published
            // only when some were deleted.
            if (affectedTemplates.AnyFast())
            {
                // Delete any script templates that must be deleted.
                CalmeRioTemplateController.Delete(affectedTemplates);

                // Ensure the Script Templates panel is also up to date.
                StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.CalmeRiosView));
            }

            // Every item passed in is saved, not only those whose approval changed.
            await CalmeRioController.SaveAsync(scripts);
        }

        private static Task SetApprovalAsync(IReadOnlyCollection<CalmeRioItem> items, bool approval)
        {
            // Items already at the target value, or marked deleted, are left unchanged.
            foreach (var calmeRio in items
                .Where(calmeRio => calmeRio.IsApproved != approval && !calmeRio.IsDeleted))
            {
                calmeRio.IsApproved = approval;
            }

            return SaveChangesAsync(items);
        }
    }
}
