/*
 * Options page where the user turns on an agent passphrase, types it twice, and gets an agent
 * install PowerShell script by clipboard or file. OnLoadAsync fills both boxes with a placeholder
 * passphrase from EnvironmentSettingsController and then clears the dirty flag. Any change to the
 * checkbox or either box reports a change to the base page and sets that flag. IsValid checks the
 * entries only while the flag is set, and SaveAsync then writes the enabled state and the confirm
 * box text back to the controller.
 */
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.CA;
using MELRERO.Core;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MELRERO.Protect.Forms.Options
{
    /// <summary>
    /// This class contains the agent specific options of the application.
    /// </summary>
    /// <seealso cref="MELRERO.Protect.Forms.Options.OptionsPageBase" />
    public sealed partial class AgentOptions : OptionsPageBase
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used, so only a page built with the
        /// internal constructor can run OnLoadAsync or SaveAsync.
        /// </summary>
        private readonly EnvironmentSettingsController _environmentSettings;

        /// <summary>
        /// Set by any edit to the checkbox or either passphrase box and reset by OnLoadAsync;
        /// IsValid runs its checks only while it is true.
        /// </summary>
        private bool _agentPassphraseDirty;

        /// <summary>Initializes a new instance of the <see cref="AgentOptions"/> class.</summary>
        public AgentOptions()
        {
            InitializeComponent();

            // Subscribed after InitializeComponent because the controls exist only from then on;
            // both text boxes share one handler.
            this.chkEnablePassphrase.CheckedChanged += this.ChkEnablePassphraseCheckedChanged;
            this.txtConfirmPassphrase.TextChanged += this.TxtPassphraseTextChanged;
            this.txtPassphrase.TextChanged += this.TxtPassphraseTextChanged;
        }

        internal AgentOptions(EnvironmentSettingsController environmentSettings)
        {
            _environmentSettings = environmentSettings;
            InitializeComponent();

            this.chkEnablePassphrase.CheckedChanged += this.ChkEnablePassphraseCheckedChanged;
            this.txtConfirmPassphrase.TextChanged += this.TxtPassphraseTextChanged;
            this.txtPassphrase.TextChanged += this.TxtPassphraseTextChanged;
        }

        /// <summary>
        /// Saves the control to its respective configuration controller.
        /// </summary>
        /// <returns>
        /// True if it was saved successfully, false otherwise.
        /// </returns>
        public Task<bool> SaveAsync()
        {
            _environmentSettings.AgentPassphraseEnabled = chkEnablePassphrase.Checked;
            // The confirm box is the text stored; when the page is dirty, IsValid has required it
            // to equal the first box, and when untouched it still holds the placeholder set in
            // OnLoadAsync.
            _environmentSettings.SetAgentPassphrase(txtConfirmPassphrase.Text);
            return Task.FromResult(true);
        }

        /// <summary>Loads the Control values from the underlying configuration.</summary>
        /// <returns>An awaitable <see cref="Task"/>.</returns>
        protected override Task OnLoadAsync()
        {
            chkEnablePassphrase.Checked = _environmentSettings.AgentPassphraseEnabled;
            txtPassphrase.Text = EnvironmentSettingsController.DummyPassphrase;
            txtConfirmPassphrase.Text = EnvironmentSettingsController.DummyPassphrase;
            // Reset last because setting Checked or Text above can raise the change handlers,
            // which set the flag to true.
            _agentPassphraseDirty = false;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Sets the resources in the page to those in the current cultures.
        /// </summary>
        protected override void SetResources()
        {
            // The branded product name fills the placeholder in the localized instruction text.
            this.lblInstructions.Text = string.Format(CultureInfo.CurrentCulture, FormResources.IntallAgentScriptInstructions_1, Branding.Branded.ProductNameBase);
            this.btnHelp.SetImage(SvgImages.Help);
        }

        /// <summary>
        /// Restricts the visibility based on the terms of the username's license.
        /// </summary>
        protected override void RestrictViewByLicense()
        {
        }

        /// <summary>
        /// Determines whether the contents of this page are valid.
        /// </summary>
        /// <returns>True if it is valid, false otherwise.</returns>
        internal bool IsValid()
        {
            // An untouched page is valid without any checks, so the placeholder text is never
            // compared.
            if (_agentPassphraseDirty)
            {
                if (string.IsNullOrEmpty(txtPassphrase.Text))
                {
                    STMessageBox.ShowError(this, FormResources.AgentPassphraseEmpty, PropertiesController.GetApplicationName());

                    txtPassphrase.Focus();
                    return false;
                }

                // Ordinal comparison, so "Abc" and "abc" do not match; in both failures focus
                // returns to the first box.
                if (!string.Equals(txtConfirmPassphrase.Text, txtPassphrase.Text, StringComparison.Ordinal))
                {
                    STMessageBox.ShowError(this, FormResources.AgentPassphrasesDontMatch, PropertiesController.GetApplicationName());

                    txtPassphrase.Focus();
                    return false;
                }
            }

            return true;
        }

        private void BtnCopyScriptToClipboardClick(object sender, EventArgs e)
        {
            Clipboard.SetText(LoadInstallAgentResource());

            STMessageBox.Show(this, FormResources.GenerateInstallAgentScriptOnClipboard, FormResources.CopyToClipboardErrorCaption);
        }

        private void BtnHelpAgentsClick(object sender, EventArgs e)
        {
            HelpController.ShowHelp(HelpTopicIds.Agents);
        }

        private void BtnOpenDataDirectoryClick(object sender, EventArgs e)
        {
            try
            {
                // Only UserViewableException is reported to the user; any other exception leaves
                // this handler.
                STEnvironment.DataFilesDirectory.OpenDirectory();
            }
            catch (UserViewableException exception)
            {
                STMessageBox.ShowError(this, exception.Message, FormResources.OpenDirectoryErrorCaption);
            }
        }

        private void BtnSaveScriptToFileClick(object sender, EventArgs e)
        {
            var filename = FileDialogExtensions.SaveFile(
                FileDialogExtensions.GetFilterItem(FormResources.Ps1Files, "*.ps1"),
                0,
                FormResources.SaveInstallAgentScriptAsTitle);
            // A cancelled dialog yields no file name, and nothing is generated or written.
            if (string.IsNullOrEmpty(filename))
            {
                return;
            }

            // Built outside the try, so failures while reading the resource or finding the
            // certificate are not caught by the handlers below.
            var script = LoadInstallAgentResource();
            // Only these exception types are caught and reported. Any other exception
            // propagates to the caller.
            try
            {
                File.WriteAllText(filename, script);
            }
            catch (InvalidOperationException error)
            {
                // Creation-type failures and access denial share one message, while other
                // IOException cases get the writing message.
                Trace.Out().Error(error);
                STMessageBox.ShowError(this, FormResources.GenerateCreatingPowerShellFileError, FormResources.SaveErrorCaption);
            }
            catch (UnauthorizedAccessException error)
            {
                Trace.Out().Error(error);
                STMessageBox.ShowError(this, FormResources.GenerateCreatingPowerShellFileError, FormResources.SaveErrorCaption);
            }
            catch (IOException error)
            {
                Trace.Out().Error(error);
                STMessageBox.ShowError(this, FormResources.GenerateWritingPowerShellFileError, FormResources.SaveErrorCaption);
            }
        }

        private void ChkEnablePassphraseCheckedChanged(object sender, EventArgs e)
        {
            this.OnChangeMade(sender, e);
            _agentPassphraseDirty = true;
            // One chained assignment makes all six layout items follow the checkbox. Unchecking
            // also sets the dirty flag, so IsValid runs; with the placeholder still in both boxes
            // the text is non-empty and equal, and the check passes.
            this.lcPassphrase.Enabled = this.lcConfirm.Enabled = this.lcInstructions.Enabled = this.lcOpenDataDirectory.Enabled = this.lcSaveScriptToFile.Enabled = this.lcCopyScriptToClipboard.Enabled = this.chkEnablePassphrase.Checked;
        }

        private static string LoadInstallAgentResource()
        {
            // Name of the script embedded in this assembly.
            const string resource = "MELRERO.Protect.Forms.Properties.Install-Agent.ps1_3";

            using (var stream = typeof(AgentOptions).Assembly.GetManifestResourceStream(resource))
            using (var reader = new StreamReader(stream))
            {
                var script = reader.ReadToEnd();
                // The script is a composite format template: {0} receives the issuing certificate
                // as Base64 DER, {1} this machine's DNS fully qualified name, and {2} the console
                // services port. Any literal brace in the script must be doubled, or string.Format
                // throws FormatException.
                return string.Format(CultureInfo.InvariantCulture,
                    script,
                    Convert.ToBase64String(ConsoleCertificateManager.FindIssuingCertificate().Export(X509ContentType.Cert)),
                    Core.EnvironmentExtensions.GetComputerName(ComputerNameFormat.DnsFullyQualified),
                    STEnvironment.ConsoleServicesPort);
            }
        }

        private void TxtPassphraseTextChanged(object sender, EventArgs e)
        {
            // Same bookkeeping as the checkbox handler, without changing which layout items are
            // enabled.
            this.OnChangeMade(sender, e);
            _agentPassphraseDirty = true;
        }
    }
}
