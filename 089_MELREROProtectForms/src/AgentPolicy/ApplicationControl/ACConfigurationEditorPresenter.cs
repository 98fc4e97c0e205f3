/*
 * Runs a modal editor dialog for application-control configurations, covering new, loaded,
 * read-only and imported configurations and their saving. Each entry point first resets the fields
 * that say what to load, then opens the dialog. HandleOnShown, called once the dialog is visible,
 * reads those fields to fill the panel. Saving collects a name and comment, builds a fresh version
 * record from the panel's data, asks about any policies that use the configuration, and writes
 * through a multi-user save helper. The dialog returns the Uid of whatever configuration the
 * presenter holds when it closes, or null if there is none.
 */
using AMConsole;
using MELRERO.Core;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Policies.ApplicationControl;
using MELRERO.Telemetry.Protect;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Properties;
using MELRERO.UI.UserControls;
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MELRERO.Protect.Forms.AgentPolicy.ApplicationControl
{
    /// <summary>
    /// Presenter for the ACConfigurationEditor control.
    /// </summary>
    internal sealed class ACConfigurationEditorPresenter
    {
        private readonly ACConfigurationEditor _acConfigurationEditor;
        /// <summary>
        /// The configuration being edited. Null means nothing has been loaded or saved yet, which
        /// makes IsDirty true and sends SaveWithNameAsync down the new-name path.
        /// </summary>
        private ACConfiguration _acConfiguration;
        /// <summary>
        /// Raw import data and its type, read only by HandleOnShown. Type Default means a new,
        /// empty configuration rather than an import.
        /// </summary>
        private byte[] _acConfigurationBytes;
        private ACConfigurationType _acConfigurationType;
        /// <summary>
        /// Baseline for the description part of the dirty check. It is replaced after each
        /// successful save.
        /// </summary>
        private string _originalDescription;
        /// <summary>
        /// Captured in HandleOnShown so UpdateDialogTitle can append the configuration name to it.
        /// </summary>
        private string _originalDialogTitle;

        internal ACConfigurationEditorPresenter(ACConfigurationEditor acConfigurationEditor)
        {
            _acConfigurationEditor = acConfigurationEditor;
            // Registers this presenter with the editor control so the control can call back into
            // it.
            acConfigurationEditor.SetData(this);
        }

        internal CancelSaveAction ConfirmCancellation(IWin32Window owner)
        {
            // If there is no panel or nothing has changed, the dialog closes without a prompt. The
            // null check also comes before IsDirty, which reads the panel directly.
            return _acConfigurationEditor.AppCtrlPanel == null || !IsDirty()
                ? CancelSaveAction.DoNotSave
                : UserPrompt.PromptToAbortCancel(owner, FormResources.Configuration);
        }

        internal async Task<Guid?> EditConfigurationAsync(IWin32Window owner, 
                                                          ACConfiguration acConfiguration, 
                                                          int? versionId = null,
                                                          CancellationToken cancellationToken = default)
        {
            // State is reset before loading, so data left by an earlier use of the presenter
            // cannot leak into this session.
            _acConfigurationType = ACConfigurationType.Default;
            _acConfigurationBytes = null;
            _acConfiguration = null;

            _acConfigurationEditor.SetSaveButtonVisibility(true);
            // A negative Id skips the lookup, and the dialog then opens as a new configuration.
            // ConfigureAwait(true) keeps the continuation on the UI thread that shows the form.
            if(acConfiguration.Id > -1)
            {
                _acConfiguration = await AppControlConfigurationController
                    .FindConfigurationByIdAsync(acConfiguration.Uid, versionId, cancellationToken).ConfigureAwait(true);
            }

            return ShowConfigurationDialog(owner);
        }

        internal void HandleOnShown(string originalDialogTitle)
        {
            _originalDialogTitle = originalDialogTitle;
            // When nothing is loaded, the description baseline is empty. A blank description box
            // then does not count as a change.
            _originalDescription = _acConfiguration?.SpecificVersion.Description ?? string.Empty;
            _acConfigurationEditor.SetDescription(_originalDescription);

            if(_acConfiguration == null)
            {
                if (_acConfigurationType == ACConfigurationType.Default)
                {
                    _acConfigurationEditor.AppCtrlPanel?.NewConfiguration();
                }
                else
                {
                    // The result is a nullable bool and is null when there is no panel. Only an
                    // explicit false counts as failure, so a missing panel falls through to the
                    // warning branch.
                    var result = _acConfigurationEditor.AppCtrlPanel?.ImportUWMConfiguration(_acConfigurationBytes);
                    if (result != null && !(bool)result)
                    {
                        var errorMessage = string.Format(CultureInfo.CurrentCulture, FormResources.ImportACConfigError);
                        Trace.Out().Error(errorMessage);
                        STMessageBox.ShowError(_acConfigurationEditor, errorMessage, FormResources.ImportErrorCaption);
                        // On a failed import, the dialog closes without giving the user a chance
                        // to edit.
                        _acConfigurationEditor.ForceClose();
                    }
                    else
                    {
                        var warningMessage = string.Format(CultureInfo.CurrentCulture, FormResources.ImportedACConfigWarning);
                        STMessageBox.ShowInformation(_acConfigurationEditor, FormResources.ImportWarningCaption, warningMessage);
                    }
                }
            }
            else
            {
                // The title is updated only here, because a new or imported configuration has no
                // name yet.
                _acConfigurationEditor.AppCtrlPanel?.LoadConfiguration(_acConfiguration.SpecificVersion.GetBlob());
                UpdateDialogTitle();
            }
        }

        internal void ImportUwmConfiguration(IWin32Window owner, byte[] configurationData, ACConfigurationType configurationType)
        {
            // Clearing the configuration makes a later save ask for a new name. The stored bytes
            // are only used when the dialog is shown.
            _acConfiguration = null;
            _acConfigurationType = configurationType;
            _acConfigurationBytes = configurationData;
            ShowConfigurationDialog(owner);
        }

        internal bool IsDirty()
        {
            // A configuration that has never been saved always counts as dirty. The description is
            // compared ordinally, so a change in letter case alone counts as an edit.
            return _acConfigurationEditor.AppCtrlPanel.IsDirty ||
                   _acConfiguration == null ||
                   !string.Equals(_acConfigurationEditor.DescriptionText, _originalDescription, StringComparison.Ordinal);
        }

        internal void LaunchSearchConfigurationDialog()
        {
            _acConfigurationEditor.AppCtrlPanel.LaunchSearchConfigurationDialog();
        }

        internal Guid? NewConfiguration(IWin32Window owner)
        {
            _acConfiguration = null;
            _acConfigurationType = ACConfigurationType.Default;
            _acConfigurationBytes = null;
            return ShowConfigurationDialog(owner);
        }

        internal bool PreSaveChecks()
        {
            return _acConfigurationEditor.AppCtrlPanel.PreSaveChecks();
        }

        /// <summary>
        /// Save As: an empty or missing name means the user cancelled, and nothing is written. A
        /// name different from the current one makes SetACRecordForSaving create a new
        /// configuration with a new Uid.
        /// </summary>
        internal async Task SaveAsAsync(IWin32Window owner, string description)
        {
            var nameAndComment = await ACConfigurationManager.GetNewNameAndCommentAsync(owner).ConfigureAwait(true);
            if(string.IsNullOrEmpty(nameAndComment.Name))
            {
                return;
            }
           
            await SaveConfigurationAsync(nameAndComment, description).ConfigureAwait(true);

            UpdateDialogTitle();
            _acConfigurationEditor.SetSaveButtonVisibility(true);
        }

        internal async Task<bool> SaveWithNameAsync(IWin32Window owner)
        {
            // Stays null if the user cancels the name or comment input. The method then skips
            // saving and returns false.
            ACConfigurationNameAndComment nameAndComment = null;
            var description = _acConfigurationEditor.DescriptionText;
            
            //create a new AC Configuration
            if(_acConfiguration == null)
            {
                nameAndComment = await ACConfigurationManager.GetNewNameAndCommentAsync(owner).ConfigureAwait(true);
            }
            //existing AC configuration
            else
            {
                // A clean existing configuration reports success without writing anything.
                if(!IsDirty())
                {
                    return true;
                }

                var latestConfigurationVersion = await AppControlConfigurationController
                    .FindLatestVersionByConfigurationIdAsync(_acConfiguration.Uid, CancellationToken.None).ConfigureAwait(true);
                // For example, if the latest stored version is 5 and this editor opened version 3,
                // the user is asked before saving on top of a newer version. Answering No aborts
                // and returns false.
                if (latestConfigurationVersion > _acConfiguration.SpecificVersion.ConfigurationVersion)
                {
                    var continueMessage = string.Format(CultureInfo.CurrentCulture, FormResources.SaveACConfigToLatestVersion);
                    if (DialogResult.No == STMessageBox.ShowContinueQuestion(_acConfigurationEditor, continueMessage, FormResources.ACConfiguration))
                    {
                        return false;
                    }
                }

                var inputResult = InputBox.ShowDialog(_acConfigurationEditor,
                                                      FormResources.EnterCcommentForThisVersion,
                                                      FormResources.ACConfiguration,
                                                      string.Empty);
                
                if(!inputResult.Canceled)
                { 
                    // The existing name is reused here, so SetACRecordForSaving adds a new version
                    // to the same configuration instead of creating another one.
                    nameAndComment = new ACConfigurationNameAndComment(_acConfiguration.Name, inputResult.UserText);
                }
            }

            var saved = false;

            if (nameAndComment != null && !string.IsNullOrEmpty(nameAndComment.Name))
            {
                var operation = await SaveConfigurationAsync(nameAndComment, description).ConfigureAwait(true);
            
                UpdateDialogTitle();

                // When the name already exists, the user is offered Save As instead. The method
                // still returns false in that case, because only an operation of Save sets saved.
                if(operation == Operation.AlreadyExists)
                {
                    await SaveAsAsync(owner, description).ConfigureAwait(true);
                }

                saved = operation == Operation.Save;
            }

            return saved;
        }

        internal async Task<Guid?> ViewConfigurationAsync(IWin32Window owner, 
                                                          ACConfiguration acConfiguration,
                                                          int versionId,
                                                          CancellationToken cancellationToken = default)
        {
            _acConfigurationType = ACConfigurationType.Default;
            _acConfigurationBytes = null;
            _acConfiguration = null;

            // Same flow as EditConfigurationAsync, but the save button is hidden and a specific
            // version id is required.
            _acConfigurationEditor.SetSaveButtonVisibility(false);

            if (acConfiguration.Id > -1)
            {
                _acConfiguration = await AppControlConfigurationController
                    .FindConfigurationByIdAsync(acConfiguration.Uid, versionId, cancellationToken).ConfigureAwait(true);
            }

            return ShowConfigurationDialog(owner);
        }

        private void ResetDirtyStatus(string description)
        {
            // After this, IsDirty is false again only if the panel and the description are both
            // unchanged and a configuration is set.
            _originalDescription = description;
            _acConfigurationEditor.AppCtrlPanel?.SetConfigurationSavedOK();
            _acConfigurationEditor.SaveButtonEnabled = false;
        }
        
        private async Task<Operation> SaveConfigurationAsync(ACConfigurationNameAndComment nameAndComment, string descriptionText)
        {
            // NoChange means the panel returned no data. None, below, means the user declined in
            // the affected-policies prompt.
            if (!SetACRecordForSaving(nameAndComment, descriptionText))
            {
                return Operation.NoChange;
            }

            var result = PolicyComponentSaveOption.None;

            var affectedPolicies = await AppControlConfigurationController
                .FindRelatedPoliciesAsync(_acConfiguration.Uid, CancellationToken.None).ConfigureAwait(true);

            if (affectedPolicies.Count > 0)
            {
                result = UserPrompt.PolicyEntitySaveDecision(_acConfigurationEditor,
                                                             FormResources.ACConfiguration,
                                                             PropertiesController.GetApplicationName(),
                                                             affectedPolicies);
                // Policies that use this configuration are gathered first, so the user can decide
                // how a save affects them. Those same policies are notified after a successful
                // save.
                if (result == PolicyComponentSaveOption.None)
                {
                    return Operation.None;
                }
            }

            var operation = await MultiUserPresenter.TrySaveWithOptionAsync(_acConfigurationEditor,
                                                                            () => ACConfigurationManager.SaveToDatabaseAsync(_acConfigurationEditor, _acConfiguration),
                                                                            FormResources.ACConfiguration,
                                                                            _acConfiguration.Name).ConfigureAwait(true);
            
            // Notifying policies and resetting the dirty state happen only on an actual save, not
            // on a conflict or a cancel.
            if (operation == Operation.Save)
            {
                PolicyChangePresenter.Notify(affectedPolicies, result);
                ResetDirtyStatus(descriptionText);
            }

            return operation;
        }

        private bool SetACRecordForSaving(ACConfigurationNameAndComment nameAndComment, string descriptionText)
        {
            // Null panel data stops the save before any record changes.
            var data = _acConfigurationEditor.AppCtrlPanel.SaveConfiguration();
            if (data == null)
            {
                return false;
            }

            // A missing configuration, or a name that differs from the current one, produces a new
            // configuration object. A matching name keeps the existing Uid and gains a new
            // version.
            if(_acConfiguration == null || _acConfiguration.Name != nameAndComment.Name)
            { 
                // create a new configuration
                _acConfiguration = new ACConfiguration(nameAndComment.Name, new Version(1, 1));
            }

            ACConfigurationVersion newVersion = new ACConfigurationVersion(_acConfiguration.Uid,
                                                                           nameAndComment.Comment,
                                                                           new Version(1, 1),
                                                                           _acConfigurationEditor.AppCtrlPanel.IsCollectEventTaskEnabled());
            // An empty description is stored as null. Otherwise it is trimmed and passed through
            // Chop(255).
            newVersion.Description = string.IsNullOrEmpty(descriptionText) ? null : descriptionText.Trim().Chop(255);
            newVersion.SetBlob(data);
            _acConfiguration.SpecificVersion = newVersion;

            // Telemetry is keyed by a case-insensitive hash of the name, so "Rules" and "rules"
            // share a key. It is published here, before the save prompt and the database write, so
            // it goes out even when the save is later declined.
            StateEventAggregator.Publish(new BulkTelemetryMessage(_acConfigurationEditor.AppCtrlPanel.GetTelemetry(StringComparer.OrdinalIgnoreCase.GetHashCode(_acConfiguration.Name))
                                                                                                     .Select(item => new TelemetryMessage(TelemetryCategory.Rules, item.Item1, item.Item2))
                                                                                                     .ToArray()));

            return true;
        }

        private Guid? ShowConfigurationDialog(IWin32Window owner)
        {
            // ShowDialog blocks until the dialog closes, so the panel is closed and the Uid read
            // only after the user finishes.
            _acConfigurationEditor.ShowDialog(owner);

            _acConfigurationEditor.AppCtrlPanel?.Close(null, null);

            return _acConfiguration?.Uid;
        }

        private void UpdateDialogTitle()
        {
            // Without a configuration there is no name to show, and the title is left unchanged.
            if (_acConfiguration != null)
            {
                var title = string.Format(CultureInfo.CurrentCulture, FormResources.ACEditorTitleFormat_2, _originalDialogTitle, _acConfiguration.Name);
                _acConfigurationEditor.SetDialogTitle(title);
            }
        }
    }
}
