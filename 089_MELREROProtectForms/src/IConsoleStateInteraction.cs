using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms
{
    /// <summary>
    /// The prompts <see cref="ConsoleStateExaminer"/> shows the user while it checks the console state
    /// before startup.
    /// </summary>
    public interface IConsoleStateInteraction
    {
        Task CheckConsoleSchedulerCredentialAsync();

        Task DisplayExpiredLicenseMessageAsync(string message, Uri actionLink);

        Task DisplayNotificationMessageAsync(StateValidationMessageType type, string message);

        void DisplayNotificationMessageWithLicensing(string dialogTitle, string primaryMessage, string secondaryMessage);

        void DisplayOkMessage(string dialogTitle, string primaryMessage, string secondaryMessage, TaskDialogIcon icon);

        bool PromptForConfirmation(StateRecoveryPromptType promptType, string message);

        bool RecoverDataFiles(ConsoleDownloadLocations locations);

        void ResetCredentials(IReadOnlyList<EnvelopedCmsUserCredentialItem> resetCredentials, ICredentialController credentialController);
    }
}
