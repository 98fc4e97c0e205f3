using System.Drawing;
using System.Windows.Forms;
using MELRERO.UI.Controllers.Configuration;
using Configuration = MELRERO.UI.Controllers.Configuration;

namespace MELRERO.Protect.Forms.Options
{
    /// <summary>
    /// Options page for the warnings the console shows and that the user can turn off with "do not
    /// show again": each box shows whether that warning is still shown.
    /// </summary>
    public sealed class NotificationWarningOptions : OptionsPageBase
    {
        private readonly CheckBox chkScheduledDeployment;
        private readonly CheckBox chkMultipleConsolePolicySync;
        private readonly CheckBox chkBrowserOpen;
        private readonly CheckBox chkDownloadFileSize;

        public NotificationWarningOptions()
        {
            chkScheduledDeployment = CreateCheckBox(0, FormResources.WarnScheduledDeployment, Configuration.Protect.ScheduledDeploymentWarning);
            chkMultipleConsolePolicySync = CreateCheckBox(1, FormResources.WarnMultipleConsolePolicySync, Configuration.Protect.MultipleConsolePolicySyncWarning);
            chkBrowserOpen = CreateCheckBox(2, FormResources.WarnBrowserOpen, !Configuration.Protect.IgnoreBrowserOpenWarning);
            chkDownloadFileSize = CreateCheckBox(3, FormResources.WarnDownloadFileSize, PropertiesController.DisplayFileSizePrompt);
        }

        /// <summary>
        /// Stores the page's choices in the user settings.
        /// </summary>
        public void Save()
        {
            Configuration.Protect.ScheduledDeploymentWarning = chkScheduledDeployment.Checked;
            Configuration.Protect.MultipleConsolePolicySyncWarning = chkMultipleConsolePolicySync.Checked;
            Configuration.Protect.IgnoreBrowserOpenWarning = !chkBrowserOpen.Checked;
            PropertiesController.DisplayFileSizePrompt = chkDownloadFileSize.Checked;
        }

        private CheckBox CreateCheckBox(int row, string text, bool isChecked)
        {
            var checkBox = new CheckBox { AutoSize = true, Location = new Point(12, 12 + row * 28), Text = text, Checked = isChecked };
            checkBox.CheckedChanged += OnChangeMade;
            Controls.Add(checkBox);
            return checkBox;
        }
    }
}
