/*
 * Drives custom patch editing and import from the console UI. LaunchEditor shows the editor and,
 * when data was edited and the user chooses to import, publishes a ManageCustomPatchesMessage
 * carrying the changed files. ShowCustomPatchEditorAsync lets the user pick from the Windows patch
 * catalog. ReloadAfterCustomPatchImportedAsync refreshes catalog and patch data, then updates and
 * syncs policies.
 */
namespace MELRERO.Protect.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using MELRERO.CatalogData;
    using MELRERO.CustomPatch;
    using MELRERO.Data.CatalogData;
    using MELRERO.Licensing.Protect;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.Controllers.Configuration;
    using MELRERO.UI.UserControls;

    internal static class CustomPatchPresenter
    {
        internal static void LaunchEditor(IWin32Window parent, WindowsPatchCatalog windowsPatchData)
        {
            // Without permission to modify configuration, the editor is not shown and the method
            // returns silently.
            if (!ClientPermissions.CanModifyConfiguration)
            {
                return;
            }
            
            using (var editorForm = new EditorForm(windowsPatchData))
            {
                editorForm.ShowDialog(parent);
                if (!editorForm.DataEdited)
                {
                    return;
                }

                // Read inside the using block, before the form is disposed.
                var changedFiles = editorForm.ChangedFiles;
                var formattedString = string.Format(
                    CultureInfo.CurrentCulture,
                    FormResources.CustomPatchesChangesXY,
                    Environment.NewLine,
                    FormResources.DoYouWantToImportNow);
                var result = STMessageBox.ShowActionCancelQuestion(
                    parent,
                    formattedString,
                    FormResources.CustomPatches,
                    TaskDialogButtons.ImportNow);

                // Only Yes publishes the import request; any other answer ends the flow here.
                if (DialogResult.Yes == result)
                {
                    StateEventAggregator.Publish(new ManageCustomPatchesMessage(parent, changedFiles));
                }
            }
        }

        internal static async Task ReloadAfterCustomPatchImportedAsync()
        {
            // ConfigureAwait(true) keeps these steps on the captured context, so the Publish below
            // runs there. After the ConfigureAwait(false) awaits, the remaining steps may continue
            // on a thread-pool thread.
            await CatalogDataController.ReloadCatalogDataModelsAsync().ConfigureAwait(true);

            var options = await ConsoleOptionsController.LoadDownloadLocationsAsync().ConfigureAwait(true);
            await LocalDataFilePresenter.ImportPatchDataAsync(options).ConfigureAwait(true);

            StateEventAggregator.Publish(new UpdateCachedPatchModelIfNecessaryMessage(true));

            // Policies are updated only after patch data is reloaded, and the full sync is queued
            // last.
            var controller = await PolicyController.CreatePolicyControllerAsync().ConfigureAwait(false);
            
            await controller.UpdateVersionOfEveryPolicyWithAWindowsPatchTaskAsync().ConfigureAwait(false);

            PolicyChangePresenter.QueueFullPolicySync();
        }

        internal static async Task<bool> ShowCustomPatchEditorAsync(
            IWin32Window owner,
            IReadOnlyList<string> changedFiles)
        {
            var windowsPatchCatalog =
                await CatalogDataController.FindWindowsPatchCatalogAsync(
                    StateEventAggregator.Default).ConfigureAwait(true);

            using (var form = new CustomPatchSelector(windowsPatchCatalog))
            {
                // Only OK yields true; the form is disposed on every path.
                if (DialogResult.OK == form.ShowDialog(owner, changedFiles))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
