/*
 * Shows the console-state checks' prompts, messages and recovery dialogs over a splash screen.
 * Each call runs its dialog through the splash window's InvokeIfRequired, owned by that window.
 * Values chosen inside the lambda are written to locals and read after the call returns. Recovery
 * and credential reset first report a progress message through the supplied IProgress.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.Branding;
using MELRERO.Protect.Forms.Credentials;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Main
{
    internal sealed class SplashInteractionProxy : IConsoleStateInteraction
    {
        /// <summary>
        /// Owner of every dialog, and the control whose InvokeIfRequired decides which thread the
        /// dialog code runs on.
        /// </summary>
        private readonly DevExpress.XtraSplashScreen.SplashScreen _parentWindow;
        private readonly IProgress<ConsoleStateProgressMessage> _progress;

        internal SplashInteractionProxy(DevExpress.XtraSplashScreen.SplashScreen parentWindow, IProgress<ConsoleStateProgressMessage> progress)
        {
            _parentWindow = parentWindow;
            _progress = progress;
        }

        public bool PromptUserRecertificationWarning()
        {
            // Stays false unless the lambda has run and Ok was the button pressed.
            var result = false;
            _parentWindow.InvokeIfRequired(() =>
            {
                var okButton = TaskDialogButtons.Ok;
                var buttonId = TaskDialog.ShowStandardButtons(_parentWindow, Branded.ProductNameBase, FormResources.UserCredentialRecertificationWarning, string.Empty, new[] { okButton },
                    TaskDialogIcon.Warning);
                result = buttonId == okButton.ButtonId;
            });
            return result;
        }

        public Task CheckConsoleSchedulerCredentialAsync()
        {
            // RunContinuationsAsynchronously keeps code awaiting the returned task from running
            // inline inside SetResult.
            var tcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            _parentWindow.InvokeIfRequired(() =>
            {
                // The continuation sets true however the credential check ends, so a faulted or
                // canceled check still completes the returned task successfully.
                CredentialPresenter.Create()
                    .CheckConsoleSchedulerCredentialAndScheduleAsync(_parentWindow, true, true, CancellationToken.None)
                    .ContinueWith(t => tcs.SetResult(true), CancellationToken.None, TaskContinuationOptions.RunContinuationsAsynchronously, TaskScheduler.Current);
            });
            return tcs.Task;
        }

        public Task DisplayExpiredLicenseMessageAsync(string message, Uri actionLink)
        {
            // The returned task is already complete and does not wait for the nag dialog to close.
            _parentWindow.InvokeIfRequired(() =>
            {
                UserPrompt.ShowNagDialog(_parentWindow, PropertiesController.GetApplicationName(), message, actionLink);
            });
            return Task.CompletedTask;
        }

        public Task DisplayNotificationMessageAsync(StateValidationMessageType type, string message)
        {
            // Only a service connection failure produces a task; the other cases show their dialog
            // synchronously, and any other type does nothing beyond bringing the window forward.
            Task task = null;
            _parentWindow.InvokeIfRequired(() =>
            {
                // Brings the splash screen forward before showing the dialog it owns.
                _parentWindow.Activate();
                _parentWindow.BringToFront();
                switch (type)
                {
                    case StateValidationMessageType.ServiceConnectionFailure:
                        task = ServiceFailedPrompts.PromptUserAsync(_parentWindow, new SubscriptionFailedEventArgs(Service.ProtectService));
                        break;
                    case StateValidationMessageType.ShowDatabaseVersionError:
                        STMessageBox.ShowError(_parentWindow, message, PropertiesController.GetApplicationName());
                        break;
                    case StateValidationMessageType.PolicySyncWarning:
                        UserPrompt.PromptUserForPolicySyncWarning(_parentWindow);
                        break;
                }
            });
            // Gives callers a completed task when no case assigned one, so awaiting never sees
            // null.
            task = task ?? Task.CompletedTask;
            return task;
        }

        public void DisplayNotificationMessageWithLicensing(string dialogTitle, string primaryMessage, string secondaryMessage)
        {
            _parentWindow.InvokeIfRequired(() =>
            {
                _parentWindow.Activate();
                _parentWindow.BringToFront();
                var activate = TaskDialogButtons.Activate;
                var result = TaskDialog.ShowStandardButtons(_parentWindow, dialogTitle, primaryMessage, secondaryMessage, new[] { activate, TaskDialogButtons.Close }, TaskDialogIcon.Information);
                // Only Activate starts license activation; Close, or any other returned id, ends
                // the method with no further action.
                if (result == activate.ButtonId)
                {
                    LicensingController.RunActivation();
                }
            });
        }

        public void DisplayOkMessage(string dialogTitle, string primaryMessage, string secondaryMessage, TaskDialogIcon icon)
        {
            _parentWindow.InvokeIfRequired(() =>
            {
                _parentWindow.Activate();
                _parentWindow.BringToFront();
                TaskDialog.ShowStandardButtons(_parentWindow, dialogTitle, primaryMessage, secondaryMessage, new[] { TaskDialogButtons.Ok }, icon);
            });
        }

        public bool PromptForConfirmation(StateRecoveryPromptType promptType, string message)
        {
            // Any prompt type without a case leaves the result false, which reads as not
            // confirmed.
            var result = false;
            _parentWindow.InvokeIfRequired(() =>
            {
                _parentWindow.Activate();
                _parentWindow.BringToFront();
                switch (promptType)
                {
                    case StateRecoveryPromptType.PromptOnBadLicense:
                        result = UserPrompt.BadLicenseDetected(_parentWindow);
                        break;
                    case StateRecoveryPromptType.ConfirmLaunchDatabaseConfiguration:
                        result = ConfirmLaunchDatabaseConfiguration(message);
                        break;
                    case StateRecoveryPromptType.ActivateAgain:
                        result = PromptToActivate();
                        break;
                    // Reuses the public warning prompt, which returns true only for Ok.
                    case StateRecoveryPromptType.PromptUserRecertification:
                        result = PromptUserRecertificationWarning();
                        break;
                }
            });
            return result;
        }

        public bool RecoverDataFiles(ConsoleDownloadLocations locations)
        {
            // Reported before the recovery dialog appears, so the splash screen shows what is
            // happening while the user decides.
            _progress.Report(new ConsoleStateProgressMessage(FormResources.FileRecovery, true));
            var result = false;
            _parentWindow.InvokeIfRequired(() =>
            {
                result = LocalDataFilePresenter.RecoverDataFiles(_parentWindow, FormResources.FileRecovery, locations);
            });
            return result;
        }

        public void ResetCredentials(IReadOnlyList<EnvelopedCmsUserCredentialItem> resetCredentials, ICredentialController credentialController)
        {
            _progress.Report(new ConsoleStateProgressMessage(FormResources.RecoveringCredentials, true));
            _parentWindow.InvokeIfRequired(() =>
            {
                _parentWindow.Activate();
                _parentWindow.BringToFront();
                // The using block disposes the modal form once ShowDialog returns, after the user
                // closes it.
                using (var management = new ResetCredentials(resetCredentials, credentialController) { StartPosition = FormStartPosition.CenterScreen })
                {
                    management.ShowDialog(_parentWindow);
                }
            });
        }

        private bool ConfirmLaunchDatabaseConfiguration(string errorMessage)
        {
            // A custom button whose id is built from ButtonId.CloseTaskDialog. The method returns
            // true only when that exact id comes back, so Cancel or any other id gives false.
            var launchDatabaseConfiguration = new TaskDialogButton(ButtonId.CloseTaskDialog + 6, FormResources.LaunchDBConfigUtility);
            var yesButtonPushed = TaskDialog.ShowStandardButtons(_parentWindow, Branded.ProductNameBase, FormResources.DatabaseConnectionFailureSuggestion, errorMessage,
                                                          new[] { launchDatabaseConfiguration, TaskDialogButtons.Cancel }, TaskDialogIcon.Error) == launchDatabaseConfiguration.ButtonId;
            return yesButtonPushed;
        }

        private bool PromptToActivate()
        {
            var result = false;
            _parentWindow.InvokeIfRequired(() =>
            {
                var cancelButton = TaskDialogButtons.Cancel;
                // The id is one above Cancel's, so the two ids never match; if Cancel's id is N,
                // Activate's is N+1 and only N+1 yields true.
                var activateButton = new TaskDialogButton(cancelButton.ButtonId + 1, FormResources.Activate);
                // The prompt text is the NotActivatedPrompt resource with the product name
                // formatted into it under the current culture.
                var pressedAnswerId = TaskDialog.ShowStandardButtons(_parentWindow, Branded.ProductNameBase, string.Format(CultureInfo.CurrentCulture, FormResources.NotActivatedPrompt, Branded.ProductNameBase), string.Empty, new[] { activateButton, cancelButton }, TaskDialogIcon.Warning);
                result = pressedAnswerId == activateButton.ButtonId;
            });
            return result;
        }
    }
}
