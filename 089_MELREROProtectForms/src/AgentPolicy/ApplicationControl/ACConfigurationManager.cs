using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Threading.Tasks;
using System.Windows.Forms;
using AMConsole;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Policies.ApplicationControl;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.AgentPolicy.ApplicationControl
{
    /// <summary>
    /// Handle management of application control configurations and versions
    /// </summary>
    internal static class ACConfigurationManager
    {
        #region Constants

        /// <summary>
        /// Export offers only the acconfig pattern, while import also accepts aamp files, so the
        /// two filters are kept apart.
        /// </summary>
        private const string ACConfigurationExportFileFilter = "*.acconfig";
        private const string ACConfigurationImportFileFilter = "*.acconfig;*.aamp";

        #endregion Constants

        #region Internals

        /// <summary>
        /// Copy.
        /// </summary>
        /// <param name="owner">The owner of the dialog</param>
        /// <param name="acConfigurationName">The name of the app control version to copy</param>
        /// <param name="acUid">The Guid of the app control to copy</param>
        internal static async Task CopyAsync(IWin32Window owner, string acConfigurationName, Guid acUid)
        {
            // An empty name from the prompt means the user cancelled, and the copy is then skipped
            // with nothing written.
            var nameAndComment = await GetNameAndCommentForCopyAsync(owner, acConfigurationName).ConfigureAwait(true);

            if (string.IsNullOrEmpty(nameAndComment.Name))
            {
                return;
            }

            await CopyConfigurationAsync(owner, acUid, nameAndComment.Name, nameAndComment.Comment).ConfigureAwait(true);
        }

        /// <summary>
        /// Delete All the Versions selected for a ACConfiguration.
        /// </summary>
        /// <param name="owner"> Owner of the Dialog. </param>
        /// <param name="acConfiguration"> The ACConfiguration of which the Versions need to be deleted. </param>
        /// <param name="selectedVersions"> The App Control Versions to remove. </param>
        /// <returns> An asynchronous operation. </returns>
        internal static async Task DeleteConfigurationVersionsAsync(IWin32Window owner, ACConfiguration acConfiguration, IReadOnlyList<ACConfigurationVersion> selectedVersions)
        {
            // A null or empty selection returns before any database lookup or prompt is shown.
            if (selectedVersions == null || selectedVersions.Count == 0)
            {
                return;
            }

            var acUid = acConfiguration.Uid;

            // Get all the versions available in the AC Configuration
            var acConfigurationVersionList = await AppControlConfigurationController.FindAllVersionsByConfigurationIdAsync(acUid).ConfigureAwait(true);

            // Are we trying to delete all the versions of the Configuration?
            // If so, the user is deleting the Configuration.
            bool allVersionsSelected = selectedVersions.Count == acConfigurationVersionList.Count;

            // Error prompt for using the selected versions to remove.
            if (await PromptErrorPoliciesInUse(owner, acUid, selectedVersions).ConfigureAwait(true))
            {
                return;
            }

            // Confirm the deleted versions that have already been assigned to a policy
            if (await ConfirmDeleteConfigurationVersionsPreviouslyUsed(owner, acConfiguration, selectedVersions, allVersionsSelected).ConfigureAwait(true))
            {
                return;
            }

            // Confirm the delete on the rest
            await ConfirmDeleteConfigurationVersions(owner, acConfiguration, selectedVersions, allVersionsSelected).ConfigureAwait(true);
        }

        /// <summary>
        /// Export an App Control Configuration.
        /// </summary>
        /// <param name="owner">The window handle that the handler is being run in</param>
        /// <param name="acUid">The Guid of configuration to export</param>
        /// <param name="configurationName">The name of the configuration</param>
        /// <returns>An awaitable task</returns>
        internal static async Task ExportAsync(IWin32Window owner, Guid acUid, string configurationName)
        {
            // A null or empty file name from the save dialog means the user cancelled the export.
            var fileName = PromptForExportFileName(configurationName);
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            var acConfig = await AppControlConfigurationController.FindConfigurationByIdAsync(acUid).ConfigureAwait(true);

            // The configuration may have been removed by another user since the list was loaded. A
            // null lookup result ends the export silently.
            if (acConfig != null)
            {
                // Only the blob of the configuration's specific version is written, with no name
                // or comment.
                SaveExportDataToFile(owner, fileName, acConfig.SpecificVersion.GetBlob());
            }
        }

        /// <summary>
        /// Export an App Control Configuration.
        /// </summary>
        /// <param name="owner">The window handle that the handler is being run in</param>
        /// <param name="configurationName">The name of the configuration</param>
        /// <param name="specificVersion">The version of the configuration to export to disk</param>
        internal static void ExportSpecificVersion(IWin32Window owner, string configurationName, ACConfigurationVersion specificVersion)
        {
            var fileName = PromptForExportFileName(configurationName);
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            SaveExportDataToFile(owner, fileName, specificVersion.GetBlob());
        }

        /// <summary>
        /// Gets a new name and comment for an app control configuration
        /// </summary>
        /// <param name="owner">The window which owns the dialog</param>
        /// <returns>A task containing the new app control name and comment or empty strings if it was cancelled</returns>
        internal static Task<ACConfigurationNameAndComment> GetNewNameAndCommentAsync(IWin32Window owner)
        {
            // The comment starts from the initial-version resource text. The name starts empty so
            // that the user must enter a new one.
            var comment = string.Format(CultureInfo.CurrentCulture, FormResources.InitialVersion);
            return GetNameAndCommentAsync(
                owner,
                string.Empty,
                FormResources.ACConfigurationEnterName,
                FormResources.ACConfigurationEnterNameCaption,
                FormResources.SaveFailed,
                comment);
        }

        /// <summary>
        /// Import an App Control configuration
        /// </summary>
        /// <param name="owner">The window which owns the dialog</param>
        /// <returns>A boolean indicating if the import was cancelled</returns>
        internal static async Task<bool> ImportAsync(IWin32Window owner)
        {
            var type = FileDialogExtensions.GetFilterItem(FormResources.ACConfigurationFiles, ACConfigurationImportFileFilter);
            var title = FormResources.ACConfigurationImportSelectFile;
            // Multi-dotted extensions are enabled so that the filter patterns match the full
            // extension of the file name.
            var fileName = FileDialogExtensions.OpenFile(supportMultiDottedExtensions: true, filter: type, filterIndex: 0, title: title, initialDirectory: string.Empty, registryPath: string.Empty);

            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }

            try
            {
                // The whole file is read into memory once. The same bytes are validated and then
                // either stored as the blob or handed to the editor.
                var configFileData = File.ReadAllBytes(fileName);
                ACConfigurationType configType;

                // The stream is opened read-only over the buffer, so validation cannot change the
                // bytes that are stored later.
                using (var stream = new MemoryStream(configFileData, false))
                {
                    configType = ConfigurationPackageValidator.Validate(stream);
                }

                // Returning false here reports the import as not done, the same as a cancel.
                if (configType == ACConfigurationType.Unsupported)
                {
                    var message = string.Format(CultureInfo.CurrentCulture, FormResources.ACConfigurationImportSelectFileInvalid_1, fileName);

                    Trace.Out().Warning(message);
                    STMessageBox.ShowError(owner, message, FormResources.ImportErrorCaption);

                    return false;
                }
                else if (configType == ACConfigurationType.Uwm)
                {
                    using (var editor = new ACConfigurationEditor())
                    {
                        var presenter = new ACConfigurationEditorPresenter(editor);

                        presenter.ImportUwmConfiguration(owner, configFileData, configType);
                    }
                }
                else
                {
                    // An empty name means the user cancelled the name dialog, so nothing is saved.
                    var acConfigNameAndComment = await GetNameAndCommentForImportAsync(owner, fileName).ConfigureAwait(true);
                    if (string.IsNullOrEmpty(acConfigNameAndComment.Name))
                    {
                        return false;
                    }

                    // An imported configuration always starts as a new configuration with version
                    // 1.1, and its single version holds the raw file bytes.
                    var importedAcConfig = new ACConfiguration(acConfigNameAndComment.Name, new Version(1, 1));

                    var importedAcVer = new ACConfigurationVersion(importedAcConfig.Uid, acConfigNameAndComment.Comment, new Version(1, 1), true);
                    importedAcVer.SetBlob(configFileData);
                    importedAcConfig.SpecificVersion = importedAcVer;

                    // The save goes through the multi-user presenter, which receives the local
                    // save delegate together with the item type and name.
                    await MultiUserPresenter.TrySaveAsync(
                        owner,
                        () => LocalSaveToDatabaseAsync(owner, importedAcConfig),
                        FormResources.ACConfiguration,
                        importedAcConfig.Name).ConfigureAwait(true);
                }
            }
            catch (Exception e)
                when (e is DirectoryNotFoundException || e is UnauthorizedAccessException || e is FileNotFoundException || e is NotSupportedException || e is IOException)
            {
                Trace.Out().Error(e);
                STMessageBox.Show(owner, FormResources.ImportErrorReadingFile, FormResources.ImportErrorCaption);
                return false;
            }

            // True means the import flow was not cancelled or rejected. The result of the save
            // itself is not reflected here.
            return true;
        }

        /// <summary>
        /// Show the manage versions dialog for an app control configuration
        /// </summary>
        /// <param name="owner">The window which owns the dialog</param>
        /// <param name="acConfiguration">The configuration to manage versions</param>
        internal static void ManageVersions(IWin32Window owner, ACConfiguration acConfiguration)
        {
            using (var manageVersions = new ACManageVersions())
            {
                manageVersions.ShowDialog(owner, acConfiguration);
            }
        }

        /// <summary>
        /// Rename an App Control.
        /// </summary>
        /// <param name="owner">Parent window</param>
        /// <param name="acConfig">AppControlConfiguration to rename</param>
        /// <returns>An async Task</returns>
        internal static async Task RenameAsync(IWin32Window owner, ACConfiguration acConfig)
        {
            // The configuration is reloaded by its Uid so that the rename is applied to the
            // current stored state, not to the caller's copy. Nothing happens if it is gone or has
            // no specific version.
            ACConfiguration actualConfig = await AppControlConfigurationController.FindConfigurationByIdAsync(acConfig.Uid).ConfigureAwait(true);
            if (actualConfig != null && actualConfig.SpecificVersion != null)
            {
                var newName = await GetNewNameForRenameAsync(owner, actualConfig.Name).ConfigureAwait(true);
                // An empty result means the rename dialog was cancelled.
                if (string.IsNullOrEmpty(newName))
                {
                    return;
                }

                // Only the name changes before the configuration is saved again.
                actualConfig.Name = newName;

                await MultiUserPresenter.TrySaveAsync(
                    owner,
                    () => LocalSaveToDatabaseAsync(owner, actualConfig),
                    FormResources.ACConfiguration,
                    actualConfig.Name).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Save an AC Configuration to the database
        /// </summary>
        /// <param name="owner">The window which owns the dialog</param>
        /// <param name="acConfig">The AC configuration to save</param>
        /// <returns>An awaitable task, the result is set to a value indicating if the save was successful</returns>
        internal static Task<bool> SaveToDatabaseAsync(IWin32Window owner, ACConfiguration acConfig)
        {
            return LocalSaveToDatabaseAsync(owner, acConfig);
        }

        #endregion Internals

        #region Privates

        /// <summary>
        /// Confirm delete of unused configurations
        /// </summary>
        /// <param name="owner"> Owner of the Dialog. </param>
        /// <param name="acConfiguration">The app control configuration</param>
        /// <param name="selectedVersions"> App Control Versions. </param>
        /// <param name="allVersionsSelected"> True if all versions are selected. </param>
        /// <returns> An asynchronous operation. </returns>
        private static async Task ConfirmDeleteConfigurationVersions(IWin32Window owner, ACConfiguration acConfiguration, IReadOnlyList<ACConfigurationVersion> selectedVersions, bool allVersionsSelected)
        {
            // Reached only after both usage checks found nothing, so no policy, current or past,
            // references the selected versions.
            var name = acConfiguration.Name;
            if (allVersionsSelected)
            {
                var message = string.Format(CultureInfo.CurrentCulture, FormResources.DeleteACPrompt_2, FormResources.ACConfiguration, name);

                if (STMessageBox.ShowDeleteQuestion(owner, message, FormResources.DeleteQuestion) != DialogResult.Yes)
                {
                    return;
                }

                await AppControlConfigurationController.DeleteConfigurationAsync(acConfiguration).ConfigureAwait(true);
            }
            else
            {
                var message = string.Format(CultureInfo.CurrentCulture, FormResources.DeleteACVersionPrompt_1, FormResources.ACConfiguration);

                if (STMessageBox.ShowDeleteQuestion(owner, message, FormResources.DeleteQuestion) != DialogResult.Yes)
                {
                    return;
                }

                await AppControlConfigurationController.DeleteConfigurationVersionsAsync(selectedVersions).ConfigureAwait(true);
            }

            // The refresh message is published only after a confirmed delete. A "No" answer
            // returns above and leaves the views untouched.
            StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.ApplicationControl));
        }

        /// <summary>
        /// Confirm delete of version confiurations that have been previously being used.
        /// </summary>
        /// <param name="owner"> Owner of the Dialog. </param>
        /// <param name="acConfiguration"> App Control Configuration. </param>
        /// <param name="selectedVersions"> App Control Versions. </param>
        /// <param name="allVersionsSelected"> True if all versions are selected. </param>
        /// <returns> An asynchronous operation. </returns>
        private static async Task<bool> ConfirmDeleteConfigurationVersionsPreviouslyUsed(IWin32Window owner, ACConfiguration acConfiguration, IReadOnlyList<ACConfigurationVersion> selectedVersions, bool allVersionsSelected)
        {
            // The list of selected in use versions.
            var inUseVersions = string.Empty;

            // Has the configuration been used before.
            bool bUsed = false;

            // Check to see if any versions are references by past or current policies.
            foreach (var configVer in selectedVersions)
            {
                // includePast also matches policies that referenced this version at any earlier
                // time, not only the policies that use it now.
                var policies = await AppControlConfigurationController.FindAllRelatedPoliciesAsync(acConfiguration.Uid, configVer.ConfigurationVersion, includePast: true).ConfigureAwait(true);

                // Prompt if the configuration has already previously been assigned to a policy.
                if (policies.Count > 0)
                {
                    var policyNames = policies.Select(f => f.Name).JoinNonNull(", ");

                    // One formatted line is added per used version, for example the version number
                    // followed by "PolicyA, PolicyB" and a newline.
                    inUseVersions += string.Format(CultureInfo.CurrentCulture, FormResources.VersionPrevUsedInPolicy_3, configVer.ConfigurationVersion, policyNames, Environment.NewLine);

                    bUsed = true;
                }
            }

            // This is the multiple selection in use check
            if (bUsed)
            {
                var message = string.Format(CultureInfo.CurrentCulture, FormResources.DeleteACVersionInUseMessage_2, inUseVersions, Environment.NewLine);

                // Let the user determine what to do.
                if (STMessageBox.ShowDeleteQuestion(owner, message, FormResources.DeleteQuestion) == DialogResult.Yes)
                {
                    // Delete all of the versions if they are all
                    // selected then delete the configuration.
                    if (allVersionsSelected)
                    {
                        await AppControlConfigurationController.DeleteConfigurationAsync(acConfiguration).ConfigureAwait(true);
                    }
                    else
                    {
                        await AppControlConfigurationController.DeleteConfigurationVersionsAsync(selectedVersions).ConfigureAwait(true);
                    }

                    StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.ApplicationControl));
                }
            }

            // True when any selected version has a related policy, either declined or deleted
            // here.
            return bUsed;
        }

        /// <summary>
        /// Make a copy of an App Control Configuration.
        /// </summary>
        /// <param name="owner">Parent window</param>
        /// <param name="acUid">AppControlConfiguration ID to copy</param>
        /// <param name="newName">Name to use for the App Control copy</param>
        /// <param name="newComment">Comment to use for the App Control copy</param>
        /// <returns>An async Task</returns>
        private static async Task CopyConfigurationAsync(IWin32Window owner, Guid acUid, string newName, string newComment)
        {
            // The configuration may have been removed since the list was loaded. A null lookup
            // result ends the copy silently.
            var actualConfig = await AppControlConfigurationController.FindConfigurationByIdAsync(acUid).ConfigureAwait(true);
            if (actualConfig == null)
            {
                return;
            }

            // Copy the configuration to the new item
            var copiedAcConfig = new ACConfiguration(newName, new Version(1, 1));

            // The copy is a new configuration with its own Uid and version 1.1. The event
            // collection and blob are taken from the source's specific version.
            var copiedAcVer = new ACConfigurationVersion(copiedAcConfig.Uid, newComment, new Version(1, 1), actualConfig.SpecificVersion.EventCollection)
            {
                Description = string.IsNullOrEmpty(actualConfig.SpecificVersion.Description) ? null : actualConfig.SpecificVersion.Description
            };

            copiedAcVer.SetBlob(actualConfig.SpecificVersion.GetBlob());

            copiedAcConfig.SpecificVersion = copiedAcVer;

            await MultiUserPresenter.TrySaveAsync(
                 owner,
                 () => LocalSaveToDatabaseAsync(owner, copiedAcConfig),
                 FormResources.ACConfiguration,
                 newName).ConfigureAwait(true);
        }

        /// <summary>
        /// Prompt for a name and comment for the app control configuration
        /// </summary>
        /// <param name="owner">The window which owns the dialog</param>
        /// <param name="defaultName">The default name for the dialog</param>
        /// <param name="namePrompt">The prompt to display on the dialog</param>
        /// <param name="dialogTitle">The title to display on the dialog</param>
        /// <param name="errorDialogTitle">The title to display on the error dialog</param>
        /// <param name="defaultComment">The default comment to use</param>
        /// <returns>The new name and comment, if the operation is cancelled then the name of the result will be empty</returns>
        private static async Task<ACConfigurationNameAndComment> GetNameAndCommentAsync(
            IWin32Window owner,
            string defaultName,
            string namePrompt,
            string dialogTitle,
            string errorDialogTitle,
            string defaultComment)
        {
            // Both the name and the comment are limited to 255 characters, in the dialog and again
            // by Chop after trimming.
            const int maxLength = 255;

            var doPrompt = true;
            string newName = string.Empty;
            string newComment = string.Empty;

            while (doPrompt)
            {
                // The loop repeats only when the entered name already exists. Cancel, or a name
                // that is empty after trimming, ends the loop with an empty name.
                doPrompt = false;
                newName = string.Empty;

                using (var dialog = new NameAndCommentDialog(dialogTitle, namePrompt, defaultName, defaultComment, maxLength, maxLength))
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        // The comment is kept even on a name clash, but the returned comment is
                        // ignored whenever the name is empty.
                        newComment = dialog.CommentValue.Trim().Chop(maxLength);
                        newName = dialog.NameValue.Trim().Chop(maxLength);

                        if (!string.IsNullOrEmpty(newName))
                        {
                            if (await NameAlreadyExistsAsync(newName).ConfigureAwait(true))
                            {
                                STMessageBox.ShowError(owner, FormResources.ACConfigurationNameAlreadyExists, errorDialogTitle);

                                // The rejected name becomes the default for the next prompt so
                                // that the user can edit it rather than retype it.
                                defaultName = newName;
                                newName = string.Empty;
                                doPrompt = true;
                            }
                        }
                    }
                }
            }

            // Callers treat an empty Name as a cancel.
            return new ACConfigurationNameAndComment(newName, newComment);
        }

        /// <summary>
        /// Get the new App Control Name for the copy operation.
        /// </summary>
        /// <param name="owner">Window that will own the name dialog</param>
        /// <param name="originalAcConfigName">The current app control name.</param>
        /// <returns>The new name, if the operation is cancelled then the result will be empty</returns>
        private static Task<ACConfigurationNameAndComment> GetNameAndCommentForCopyAsync(IWin32Window owner, string originalAcConfigName)
        {
            var duplicateComment = string.Format(CultureInfo.CurrentCulture, FormResources.CopiedFromConfiguration_1, originalAcConfigName);
            // The default name is the duplicate prefix placed before the original name, so
            // accepting it as shown creates a distinct name.
            return GetNameAndCommentAsync(
                owner,
                FormResources.DuplicateOf + originalAcConfigName,
                FormResources.EnterUniqueName,
                FormResources.ACConfigurationDuplicateConfiguration,
                FormResources.ApplicationControlDialogTitle,
                duplicateComment);
        }

        /// <summary>
        /// Prompt for a name and comment for an AC configuration being imported
        /// </summary>
        /// <param name="owner">The window which owns the dialog</param>
        /// <param name="fileName">The name of the file being imported</param>
        /// <returns>The new name, if the operation is cancelled then the name of the result will be empty</returns>
        private static Task<ACConfigurationNameAndComment> GetNameAndCommentForImportAsync(IWin32Window owner, string fileName)
        {
            var generatedComment = string.Format(CultureInfo.CurrentCulture, FormResources.ImportedFromFile_1, fileName);
            return GetNameAndCommentAsync(
                owner,
                string.Empty,
                FormResources.ACConfigurationEnterName,
                FormResources.ACConfigurationImportNameCaption,
                FormResources.ApplicationControlDialogTitle,
                generatedComment);
        }

        /// <summary>
        /// Get Name only
        /// </summary>
        /// <param name="owner">Window that will own the name dialog</param>
        /// <param name="defaultName">Default string for the dialog text</param>
        /// <param name="dialogPrompt">User dialog help text</param>
        /// <param name="dialogTitle">User dialog header</param>
        /// <param name="errorMessage">Message for name exists dialog</param>
        /// <param name="errorDialogTitle">Dialog title for name exists message</param>
        /// <returns>The new name, if the operation is cancelled then the result will be empty</returns>
        private static async Task<string> GetNameOnlyAsync(IWin32Window owner, string defaultName, string dialogPrompt, string dialogTitle, string errorMessage, string errorDialogTitle)
        {
            // The validator rejects blank input and input over 255 characters. The result is still
            // trimmed and chopped because surrounding whitespace passes the validator.
            const int maxLength = 255;

            bool doPrompt = true;
            string newName = string.Empty;

            while (doPrompt)
            {
                // The name is reset on every pass so that a clash or an empty entry never leaks a
                // stale value out of the loop.
                newName = string.Empty;

                var inputBoxResult = InputBox.ShowDialog(
                    owner,
                    dialogPrompt,
                    dialogTitle,
                    defaultName,
                    s => !string.IsNullOrWhiteSpace(s) && (s.Length <= maxLength),
                    maxLength,
                    string.Format(CultureInfo.CurrentCulture, FormResources.TextMustBeXCharactersOrLess_1, maxLength));

                if (inputBoxResult.Canceled)
                {
                    doPrompt = false;
                }
                else
                {
                    newName = inputBoxResult.UserText.Trim().Chop(maxLength);

                    // A name that is empty after trimming neither ends the loop nor shows an
                    // error, so the dialog simply reappears.
                    if (!string.IsNullOrEmpty(newName))
                    {
                        // The original name counts as a clash too, so renaming to the same name is
                        // rejected.
                        if (await NameAlreadyExistsAsync(newName).ConfigureAwait(true))
                        {
                            STMessageBox.ShowError(owner, errorMessage, errorDialogTitle);
                            defaultName = newName;
                            newName = string.Empty;
                        }
                        else
                        {
                            // The loop ends only on cancel or on a name that no other
                            // configuration uses.
                            doPrompt = false;
                        }
                    }
                }
            }

            return newName;
        }

        /// <summary>
        /// Get the new App Control Name for the rename operation.
        /// </summary>
        /// <param name="owner">Window that will own the name dialog</param>
        /// <param name="originalAcConfigName">The current app control name.</param>
        /// <returns>The new name, if the operation is cancelled then the result will be empty</returns>
        private static Task<string> GetNewNameForRenameAsync(IWin32Window owner, string originalAcConfigName)
        {
            return GetNameOnlyAsync(owner, originalAcConfigName, FormResources.EnterUniqueName, FormResources.ACConfigurationRenameConfiguration, FormResources.ACConfigurationRenameNotUnique, FormResources.ACRenameFailedDialogTitle);
        }

        /// <summary>
        /// Save the data to the database.
        /// </summary>
        /// <param name="owner"> Dialog owner window to lock. </param>
        /// <param name="acConfig"> Configuration item to save.</param>
        /// <returns> An asynchronous operation, the result value of which is boolean </returns>
        private static async Task<bool> LocalSaveToDatabaseAsync(IWin32Window owner, ACConfiguration acConfig)
        {
            try
            {
                await AppControlConfigurationController.SaveConfigurationAsync(acConfig).ConfigureAwait(true);
            }
            catch (DuplicateKeyException)
            {
                UserPrompt.DuplicateNameNotification(owner, FormResources.ACConfiguration, acConfig.Name);

                // False reports the failed save to the multi-user presenter. No other exception is
                // caught here.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks if the name already exists in the database.
        /// </summary>
        /// <param name="newName"> The name the ACConfiguration is trying to save as. </param>
        /// <returns> An asynchronous operation, the result value of which is bool </returns>
        private static async Task<bool> NameAlreadyExistsAsync(string newName)
        {
            // Any configuration found with this exact name counts as a clash, whatever its Uid.
            return await AppControlConfigurationController.FindConfigurationByNameAsync(newName).ConfigureAwait(true) != null;
        }

        /// <summary>
        /// Prompt if deleting App Control Versions that were used in a policy.
        /// </summary>
        /// <param name="owner"> Owner of the Dialog. </param>
        /// <param name="acConfigurationUid"> The App Control Uid. </param>
        /// <param name="selectedVersions"> Collection of the App Control Versions that are to be deleted. </param>
        /// <returns> An asynchronous operation. </returns>
        private static async Task<bool> PromptErrorPoliciesInUse(IWin32Window owner, Guid acConfigurationUid, IReadOnlyList<ACConfigurationVersion> selectedVersions)
        {
            // The list of selected in use versions.
            var inUseVersions = string.Empty;

            bool bUsed = false;

            // Determine if the selected versions are in use
            foreach (var configVer in selectedVersions)
            {
                // Without includePast this finds only the policies that use the version now, which
                // blocks the deletion with no option to proceed.
                var policies = await AppControlConfigurationController.FindAllRelatedPoliciesAsync(acConfigurationUid, configVer.ConfigurationVersion).ConfigureAwait(true);

                // We need to determine if the configuration is being used by a policy
                if (policies.Count > 0)
                {
                    var policyNames = policies.Select(f => f.Name).JoinNonNull(", ");

                    inUseVersions += string.Format(CultureInfo.CurrentCulture, FormResources.VersionUsedInPolicy_3, configVer.ConfigurationVersion, policyNames, Environment.NewLine);

                    bUsed = true;
                }
            }

            if (bUsed)
            {
                var message = string.Format(CultureInfo.CurrentCulture, FormResources.DeleteACVersionMessage_3, FormResources.ACConfiguration, inUseVersions, Environment.NewLine);
                var caption = FormResources.UnableToDeleteACConfiguration;

                // The only choice offered is to copy the list of used versions to the clipboard.
                // Deletion is never performed on this path.
                if (STMessageBox.ShowDeleteFailedWithCopyOption(owner, message, caption) == DialogResult.OK)
                {
                    Clipboard.SetText(inUseVersions);
                }
            }

            return bUsed;
        }

        /// <summary>
        /// Prompt the user to select a file name to export
        /// </summary>
        /// <param name="configurationName">The name of the configuration being exported</param>
        /// <returns>The selected file name if the user completes the dialog otherwise <see langword="null"/></returns>
        private static string PromptForExportFileName(string configurationName)
        {
            var type = FileDialogExtensions.GetFilterItem(FormResources.ACConfigurationFiles, ACConfigurationExportFileFilter);
            var title = FormResources.ACConfigurationExportSelectFileCaption;

            // The configuration name is the suggested file name. A null result means the dialog
            // was cancelled.
            return FileDialogExtensions.SaveFile(type, 0, title, string.Empty, configurationName);
        }

        /// <summary>
        /// Save the data to disk
        /// </summary>
        /// <param name="owner">The window handle to execute the dialogs wherein</param>
        /// <param name="fileName">The file name to save as</param>
        /// <param name="blob">The data to write to disk</param>
        private static void SaveExportDataToFile(IWin32Window owner, string fileName, byte[] blob)
        {
            try
            {
                // An existing file at the path is overwritten without a further prompt here.
                File.WriteAllBytes(fileName, blob);
            }
            catch (Exception ex) when (ex is DirectoryNotFoundException || ex is UnauthorizedAccessException || ex is SecurityException || ex is IOException)
            {
                Trace.Out().Error(ex);
                STMessageBox.Show(owner, FormResources.ExportErrorWritingFile, FormResources.ExportErrorCaption);
            }
        }

        #endregion Privates
    }
}
