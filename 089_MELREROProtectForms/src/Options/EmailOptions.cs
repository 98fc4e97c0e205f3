/*
 * Edits the SMTP email settings object passed in by the caller and, on save, replaces the
 * credential usage that links a stored credential to the service user. The full constructor
 * subscribes the page to credential-list updates, and Dispose calls StopListening to unsubscribe.
 * OnLoadAsync fills the controls from the settings object, and the change handlers raise the
 * shared result's EmailUpdated flag. Control values reach the settings object only through
 * ValidateEmailInput, which the test-email button also runs. SaveAsync does nothing unless the
 * flag is set; otherwise it swaps the credential usage and then persists the settings object.
 */
namespace MELRERO.Protect.Forms.Options
{
    using Trace = MELRERO.Protect.Forms.Trace;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.DXErrorProvider;

    using MELRERO.BusinessObjects;
    using MELRERO.BusinessObjects.Security;
    using MELRERO.Console.Client.Administration;
    using MELRERO.Core;
    using MELRERO.Core.Messaging;
    using MELRERO.Data.Services.Configuration;
    using MELRERO.Data.Services.Credentials;
    using MELRERO.Protect.Forms.Credentials;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.Controllers.Configuration;
    using MELRERO.UI.Controllers.Credentials;
    using MELRERO.UI.UserControls;
    using ControlExtensions = UI.UserControls.ControlExtensions;

    /// <summary>
    /// Class used to customise email options.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public sealed partial class EmailOptions : OptionsPageBase, IListener<CredentialListUpdatedMessage>
    {
        /// <summary>
        /// Provides the service user and the find, add and remove operations on credential usages
        /// used during load and save.
        /// </summary>
        private readonly ICredentialController _credentialController;
        /// <summary>
        /// Settings object shared with the caller: read in OnLoadAsync, overwritten by
        /// ValidateEmailInput, and persisted by SaveAsync.
        /// </summary>
        private readonly EmailSettings _emailSettings;
        /// <summary>
        /// Shared result whose EmailUpdated flag is raised by the change handlers and checked by
        /// SaveAsync.
        /// </summary>
        private readonly OptionsContainerResult _result;

        /// <summary>
        /// Chains to the private constructor first, so the controls and their handlers exist before
        /// the page subscribes to messages.
        /// </summary>
        internal EmailOptions(OptionsContainerResult result, EmailSettings emailSettings)
            : this()
        {
            _result = result;
            _emailSettings = emailSettings;
            _credentialController = CredentialController.Create();
            StateEventAggregator.Subscribe<CredentialListUpdatedMessage>(this);
        }

        private EmailOptions()
        {
            this.InitializeComponent();
            // Handlers are attached only after InitializeComponent has created the controls; any
            // earlier and these fields would still be null.
            this.txtMailServer.TextChanged += TxtMailServerTextChanged;
            this.txtSenderEmail.TextChanged += TxtSenderEmailTextChanged;
            this.chkEnableEmail.CheckedChanged += ChkEnableEmailCheckStateChanged;
            this.txtRecipientEmail.TextChanged += TxtRecipientMailTextChanged;
            this.btnSendTestEmail.Click += BtnTestEmailClick;
            this.numMailPort.ValueChanged += NumMailPortChanged;
            this.uxEmailServiceCredentials.SelectedCredentialChanged += UxEmailServiceCredentialsSelectedCredentialChanged;
        }

        /// <summary>
        /// Saves the options.
        /// </summary>
        /// <param name="cancellationToken">A <see cref="CancellationToken"/> to cancel the save.</param>
        /// <returns>Task, which represents the asynchronous operation.</returns>
        public async Task<bool> SaveAsync(CancellationToken cancellationToken)
        {
            // With no change since load, neither the credential service nor the settings save is
            // called, and the save counts as a success.
            if (!_result.EmailUpdated)
            {
                return true;
            }

            try
            {
                // The usage key pairs the service user with CustomProperty, the same usage type
                // that OnLoadAsync looks up.
                CredentialUser serviceUser = _credentialController.UserCertificateManagerAdapter.GetForService();
                CredentialUsageKey existingUsage = CredentialUsageKey.Create(serviceUser, UserCredentialUsageType.CustomProperty);
                // The old usage is removed before any new one is added, so an empty selection
                // leaves the service with no email credential at all.
                await _credentialController.RemoveUsageAsync(existingUsage, cancellationToken).ConfigureAwait(true);

                var selectedCredential = uxEmailServiceCredentials.SelectedCredentialItem;
                // With no credential selected, the method skips the add and goes straight on to
                // saving the settings.
                if (selectedCredential != null)
                {
                    // Uses CustomProperty in both type slots, matching the pair passed to
                    // FindServiceUserCredentialByUsageAsync on load, so the next load finds this
                    // credential.
                    UserCredentialUsage addUsage = UserCredentialUsage.Create(
                        selectedCredential.UserCredential.Uid,
                        serviceUser.SubjectKeyIdentifier,
                        UserCredentialUsageType.CustomProperty,
                        UserCredentialUsageType.CustomProperty);
                    await _credentialController.AddUsageAsync(
                        addUsage,
                        selectedCredential.UserCredential.ToAccessType(serviceUser),
                        cancellationToken).ConfigureAwait(true);
                }
            }
            catch (UserViewableException ex)
            {
                // Only UserViewableException is caught: the user is told the save failed and the
                // settings are not saved. Other exceptions propagate to the caller.
                Trace.Out().Error(ex);
                UserPrompt.InformServiceCannotBeReach(this, FormResources.FailedToSaveOptions);
                return false;
            }

            // Runs only after the credential step succeeds, and saves whatever ValidateEmailInput
            // last copied into the settings object, not the live control values.
            await ConsoleController.SaveEmailOptionsAsync(_emailSettings).ConfigureAwait(true);

            return true;
        }

        /// <summary>
        /// Opens the options.
        /// </summary>
        /// <returns>Task, which represents the asynchronous operation.</returns>
        protected override async Task OnLoadAsync()
        {
            // Get the credential for email
            EnvelopedCmsUserCredential emailCredential = await _credentialController.FindServiceUserCredentialByUsageAsync(UserCredentialUsageType.CustomProperty, UserCredentialUsageType.CustomProperty, CancellationToken.None).ConfigureAwait(true);

            // Populate the controls with the email settings.
            txtMailServer.Text = _emailSettings.Host;
            numMailPort.UpgradeValue(_emailSettings.Port);
            txtSenderEmail.Text = _emailSettings.Sender;
            chkUseSsl.Checked = _emailSettings.EnableSsl;
            // Awaited before chkEnableEmail is set, so the credential control already holds its
            // list when the enable state is applied.
            await uxEmailServiceCredentials.SetCredentialsAndSelectAsync(emailCredential, CancellationToken.None).ConfigureAwait(true);
            // Set last because its CheckedChanged handler enables or disables every field,
            // including the credential control loaded just above.
            chkEnableEmail.Checked = _emailSettings.Enabled;
        }

        /// <summary>
        /// Sets the images of the controls.
        /// </summary>
        protected override void SetResources()
        {
            // The help button's image is assigned here; its click handler opens the email help
            // topic.
            btnHelp.SetImage(SvgImages.Help);
        }

        /// <summary>
        /// No restrictions apply to this page.
        /// </summary>
        protected override void RestrictViewByLicense()
        {
        }

        /// <summary>
        /// Stops the listening.
        /// </summary>
        public void StopListening()
        {
            // Called from Dispose, so the aggregator stops delivering messages to this page once
            // it is disposed.
            StateEventAggregator.Unsubscribe<CredentialListUpdatedMessage>(this);
        }

        /// <summary>
        /// Receive the specified event.
        /// </summary>
        /// <param name="receivedEvent">The received event.</param>
        public async void Receive(CredentialListUpdatedMessage receivedEvent)
        {
            // A null message throws through Argument.NotNull, while a message with no Sender is
            // silently ignored.
            Argument.NotNull(receivedEvent, "receivedEvent");
            if (receivedEvent.Sender == null)
            {
                return;
            }

            // Refreshes the credential control with the updated list unless that control published
            // the update itself.
            await UpdateCredentialListsAsync(receivedEvent.Sender).ConfigureAwait(true);
        }

        /// <summary>
        /// Validate the email options entered by the user.
        /// </summary>
        /// <returns>Whether the options are valid.</returns>
        internal bool ValidateEmailInput()
        {
            // These checks apply only while email is enabled; when it is disabled the values are
            // still copied below and true is returned.
            if (chkEnableEmail.Checked)
            {
                // Trimmed first, so a sender of only spaces counts as empty and fails the check
                // below.
                var mailFrom = txtSenderEmail.Text.Trim();

                // validate mail server
                if (string.IsNullOrEmpty(txtMailServer.Text.Trim()))
                {
                    STMessageBox.ShowError(this, FormResources.InvalidSmtpServer, FormResources.EmailOptionsValidation);
                    txtMailServer.Focus();

                    return false;
                }

                // validate email address.
                if (string.IsNullOrEmpty(mailFrom) || !mailFrom.IsValidEmailAddress())
                {
                    // The checks run in order, server first and then sender, so only the first
                    // failure is shown and its box gets focus.
                    STMessageBox.ShowError(this, FormResources.EnterValidEmail, FormResources.EmailOptionsValidation);
                    txtSenderEmail.Focus();

                    return false;
                }
            }

            // The enabled state is copied on both paths, so unticking the box and saving turns
            // email off.
            _emailSettings.Enabled = chkEnableEmail.Checked;
            var sender = txtSenderEmail.Text.Trim();
            var hostAddress = txtMailServer.Text.Trim();

            // A blank sender or host leaves the earlier value in place; for example, clearing the
            // server box while email is disabled keeps the old Host.
            if (!string.IsNullOrEmpty(sender))
            {
                _emailSettings.Sender = sender;
            }

            if (!string.IsNullOrEmpty(hostAddress))
            {
                _emailSettings.Host = hostAddress;
            }

            _emailSettings.EnableSsl = chkUseSsl.Checked;
            // The port control allows only whole numbers from 1 to 65535, so the value always fits
            // in an int.
            _emailSettings.Port = Convert.ToInt32(numMailPort.Value);
            // Only records whether a credential is selected; the credential link itself is written
            // by SaveAsync.
            _emailSettings.Authenticated = uxEmailServiceCredentials.SelectedCredential != null;

            return true;
        }

        private void BtnHelpEmailClick(object sender, EventArgs e)
        {
            HelpController.ShowHelp(HelpTopicIds.HelpEmail);
        }

        private async void BtnTestEmailClick(object sender, EventArgs e)
        {
            // Clears error icons left over from any earlier test.
            ep.ClearErrors();

            // Validation also writes the control values into _emailSettings, so those values stay
            // there even if the test stops at the recipient check.
            if (!ValidateEmailInput())
            {
                return;
            }

            var testRecipientAddress = txtRecipientEmail.Text.Trim();

            // The recipient is not part of ValidateEmailInput, so it is checked here and reported
            // with an error icon rather than a message box.
            if (!testRecipientAddress.IsValidEmailAddress())
            {
                ep.SetIconAlignment(txtRecipientEmail, ErrorIconAlignment.MiddleLeft);
                ep.SetError(txtRecipientEmail, FormResources.NoEmailAddressEntered);

                return;
            }

            SmtpCheckResult result;
            using (new WaitCursor(this))
            {
                // Host and port come from _emailSettings, which validation has just filled, while
                // SSL, sender and credential are read from the controls; the credential is null
                // when none is selected.
                result = await CheckAccessController.SmtpCheckAsync(
                        true,
                        string.Format(CultureInfo.CurrentCulture, FormResources.TestEmailText, PropertiesController.GetApplicationName()),
                        uxEmailServiceCredentials.SelectedCredential?.Credential,
                        chkUseSsl.Checked,
                        _emailSettings.Host,
                        _emailSettings.Port,
                        testRecipientAddress,
                        txtSenderEmail.Text.Trim(),
                        FormResources.SendATestEmail,
                        CancellationToken.None).ConfigureAwait(true);
            }

            // An empty Error means the message was sent: a notification is published and the
            // recipient box is cleared for the next test.
            if (string.IsNullOrEmpty(result.Error))
            {
                StateEventAggregator.Publish(new Notification(string.Format(CultureInfo.CurrentCulture, FormResources.TestEmailSentToX, testRecipientAddress), FormResources.TestEmailTitle, SvgImages.MailYellow));
                txtRecipientEmail.Text = string.Empty;

                return;
            }

            // Each failure status puts the error icon on the control most tied to it: name
            // resolution, secure channel and protocol errors mark the server box, and connect
            // failures mark the port.
            switch (result.Status)
            {
                case WebExceptionStatus.NameResolutionFailure:
                    ep.SetIconAlignment(txtMailServer, ErrorIconAlignment.MiddleLeft);
                    ep.SetError(txtMailServer, result.Error);
                    break;
                case WebExceptionStatus.SecureChannelFailure:
                    ep.SetIconAlignment(txtMailServer, ErrorIconAlignment.MiddleLeft);
                    ep.SetError(txtMailServer, result.Error);
                    break;
                case WebExceptionStatus.ConnectFailure:
                    ep.SetIconAlignment(numMailPort, ErrorIconAlignment.MiddleLeft);
                    ep.SetError(numMailPort, result.Error);
                    break;
                case WebExceptionStatus.ProtocolError:
                    ep.SetIconAlignment(txtMailServer, ErrorIconAlignment.MiddleLeft);
                    ep.SetError(txtMailServer, result.Error);
                    break;
                default:
                    // For any other status, a reported failed recipient marks the recipient box;
                    // otherwise the sender box is marked.
                    if (!string.IsNullOrEmpty(result.FailedRecipient))
                    {
                        ep.SetIconAlignment(txtRecipientEmail, ErrorIconAlignment.MiddleLeft);
                        ep.SetError(txtRecipientEmail, result.Error);
                    }
                    else
                    {
                        ep.SetIconAlignment(txtSenderEmail, ErrorIconAlignment.MiddleLeft);
                        ep.SetError(txtSenderEmail, result.Error);
                    }

                    break;
            }
        }

        private void ChkEnableEmailCheckStateChanged(object sender, EventArgs e)
        {
            // One checkbox state drives every input, the credential control and the test button,
            // and toggling it also counts as a change to save.
            var bEnabled = chkEnableEmail.Checked;
            txtMailServer.Enabled = bEnabled;
            numMailPort.Enabled = bEnabled;
            chkUseSsl.Enabled = bEnabled;
            txtSenderEmail.Enabled = bEnabled;
            txtRecipientEmail.Enabled = bEnabled;
            txtMailServer.Enabled = bEnabled;
            numMailPort.Enabled = bEnabled;
            txtSenderEmail.Enabled = bEnabled;
            this.uxEmailServiceCredentials.Enabled = bEnabled;
            btnSendTestEmail.Enabled = bEnabled;
            this.OnChangeMade(sender, e);
            _result.EmailUpdated = true;
        }

        private void NumMailPortChanged(object sender, EventArgs e)
        {
            _result.EmailUpdated = true;
            this.OnChangeMade(sender, e);
        }

        private void TxtMailServerTextChanged(object sender, EventArgs e)
        {
            _result.EmailUpdated = true;
            this.OnChangeMade(sender, e);
        }

        private void TxtRecipientMailTextChanged(object sender, EventArgs e)
        {
            // Recipient edits clear that box's error and enable the test button only for a valid
            // address; they do not set EmailUpdated, because the recipient is not saved.
            ep.SetError(txtRecipientEmail, string.Empty);
            btnSendTestEmail.Enabled = txtRecipientEmail.Text.IsValidEmailAddress();
        }

        private void TxtSenderEmailTextChanged(object sender, EventArgs e)
        {
            _result.EmailUpdated = true;
            this.OnChangeMade(sender, e);
        }

        private async Task UpdateCredentialListsAsync(object sender)
        {
            // The filter skips the control that sent the update, so it is not reloaded because of
            // its own change.
            var controls = new[] { this.uxEmailServiceCredentials };
            foreach (var control in controls.Where(c => !ReferenceEquals(sender, c)))
            {
                // Reloads the list while passing in the current selection, so the user's choice is
                // kept across the refresh.
                await control.SetCredentialsAndSelectAsync(
                    control.SelectedCredential,
                    CancellationToken.None)
                .ConfigureAwait(true);
            }
        }

        private void UxEmailServiceCredentialsSelectedCredentialChanged(object sender, CredentialEventArgs e)
        {
            // A new credential selection marks the page as changed, so SaveAsync rewrites the
            // credential usage.
            _result.EmailUpdated = true;
            this.OnChangeMade(sender, e);
        }
    }
}
