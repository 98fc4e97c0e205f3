/*
 * Options page where the user picks a credential for cloud sync, registers or unregisters the
 * console, requests a full sync, and views enrolled consoles and agent keys on two tabs. Outside
 * design mode, the constructor hooks credential selection changes and subscribes to three message
 * types. OnLoadAsync then loads and selects the stored credential and refreshes both tabs.
 * Register, delete, reload and selection changes all end in SetViewStateAsync, which asks the
 * presenter whether the console is registered and records credential usage when the selection
 * changed. It then sets buttons, the sign-up link and both status labels. The shared state lives
 * in _remoteSyncEnrolled and _credentialUpdated; the handlers set _credentialUpdated before
 * SetViewStateAsync runs, and SetViewStateAsync clears it.
 */
namespace MELRERO.Protect.Forms.Options
{
    using Trace = MELRERO.Protect.Forms.Trace;
    using DevExpress.XtraLayout;
    using MELRERO.BusinessObjects;
    using MELRERO.BusinessObjects.Configuration;
    using MELRERO.BusinessObjects.Security;
    using MELRERO.Core;
    using MELRERO.Core.Messaging;
    using MELRERO.Data.Services.Credentials;
    using MELRERO.Protect.Forms.Credentials;
    using MELRERO.UI.Controllers.Configuration;
    using MELRERO.UI.Controllers.Credentials;
    using MELRERO.UI.UserControls;
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    public sealed partial class CloudSyncOptions : OptionsPageBase,
        IListener<CredentialListUpdatedMessage>,
        IListener<RefreshLicenseMessage>,
        IListener<ReloadCloudSyncMessage>
    {
        #region Properties

        /// <summary>
        /// Register is allowed only when the content subscription has not expired, the last status
        /// check found no registration and a credential is selected. Because it reads
        /// _remoteSyncEnrolled, it reflects the most recent SetViewStateAsync result; before any
        /// check, that field is false.
        /// </summary>
        private bool IsRegisterAllowed
        {
            get
            {
                return !Licensing.Protect.Licensing.IsContentSubscriptionExpired // licensing
                    && !_remoteSyncEnrolled // not already registered
                    && uxCloudSyncCredential.SelectedCredential is not null; // for register a validated reference is needed
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Assigned only outside design mode, so it stays null when the page is hosted by the
        /// designer.
        /// </summary>
        private readonly CloudEnrollmentPresenter _cloudPresenter;
        private readonly ICredentialController _credentialController;
        /// <summary>
        /// Set when the user changes the selected credential. SetViewStateAsync passes it to the
        /// registration check, uses it to decide whether to rewrite credential usage, and then
        /// resets it.
        /// </summary>
        private bool _credentialUpdated;
        /// <summary>
        /// Cached result of the last registration check. It drives the Register, Delete All and
        /// Sync buttons and hides the sign-up link when true.
        /// </summary>
        private bool _remoteSyncEnrolled;

        #endregion

        #region Constructors

        public CloudSyncOptions()
        {
            InitializeComponent();

            // The designer constructs the page too, so subscription, the presenter and the
            // controller are only set up at run time.
            if (!IsActuallyDesignMode())
            {
                uxCloudSyncCredential.DefaultUserName = string.Empty;
                uxCloudSyncCredential.SelectedCredentialChanged += UxCloudSyncCredentialSelectedCredentialChanged;
                // Registers this page for the three IListener message types; StopListening undoes
                // it, and Dispose calls StopListening.
                StateEventAggregator.Subscribe(this);
                _cloudPresenter = new CloudEnrollmentPresenter();
                uxEnrollmentView.Bind(_cloudPresenter);
                _credentialController = CredentialController.Create();
            }
        }

        #endregion

        #region Base Form Methods

        protected override async Task OnLoadAsync()
        {
            var credential = await CloudEnrollmentPresenter.LoadCredentialAsync(CancellationToken.None).ConfigureAwait(true);

            await uxCloudSyncCredential.SetCredentialsAndSelectAsync(credential, CancellationToken.None).ConfigureAwait(true);

            // When no credential was stored, the null propagates and the enrollment view gets
            // null.
            uxEnrollmentView.SetCredential(credential?.ToCredential());

            await uxEnrollmentView.RefreshAsync(CancellationToken.None).ConfigureAwait(true);
            await uxAgentKeys.RefreshAsync(CancellationToken.None).ConfigureAwait(true);
        }

        protected override void SetResources()
        {
            btnHelp.SetImage(SvgImages.Help);
        }

        /// <summary>
        /// Also run on RefreshLicenseMessage, so a licence change re-evaluates the Register button
        /// without a full status check.
        /// </summary>
        protected override void RestrictViewByLicense()
        {
            btnRegister.Enabled = IsRegisterAllowed;
        }

        #endregion

        #region Public Methods

        public void StopListening()
        {
            StateEventAggregator.Unsubscribe(this);
        }

        #endregion

        #region IListener Handler

        public async void Receive(CredentialListUpdatedMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));

            // Messages without a sender are ignored.
            if (receivedEvent.Sender is not null)
            {
                await UpdateCredentialListsAsync(receivedEvent.Sender, CancellationToken.None).ConfigureAwait(true);
            }
        }

        public void Receive(RefreshLicenseMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));

            RestrictViewByLicense();
        }

        public async void Receive(ReloadCloudSyncMessage receivedEvent)
        {
            // Empty result text makes SetViewStateAsync hide the result label while it recomputes
            // registration state.
            await SetViewStateAsync(string.Empty, CancellationToken.None).ConfigureAwait(true);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Unregisters this console, identified by machine name and console id, and deletes its
        /// cloud data. It stops early with an error when no credential is selected, or silently
        /// when the user cancels the confirmation.
        /// </summary>
        private async void BtnDeleteAllClick(object sender, EventArgs e)
        {
            // client api credential could be null when unregistering
            var clientApiCredential = uxCloudSyncCredential.SelectedCredential?.ToCredential();

            if (clientApiCredential is null)
            {
                STMessageBox.ShowError(this, FormResources.UnregisterCloudNoCredentialSelected, FormResources.UnregisterAndDeleteAllMyDataTitle);
                return;
            }

            if (STMessageBox.ShowActionCancelQuestion(this, FormResources.UnregisterCloudSyncWarning, FormResources.UnregisterAndDeleteAllData, TaskDialogButtons.UnregisterAndDelete) is DialogResult.Cancel)
            {
                return;
            }

            try
            {
                // There is no finally; each handled path below goes through SetViewStateAsync,
                // which re-enables this button from the new enrollment state.
                btnDeleteAll.Enabled = false;

                var result = await _cloudPresenter.UnregisterAsync(
                        clientApiCredential,
                        Environment.MachineName,
                        STEnvironment.ConsoleId,
                        CancellationToken.None)
                    .ConfigureAwait(true);

                // A false result means the presenter reported the console as registered to another
                // user; both outcomes re-query state and show the message in the result label.
                if (result)
                {
                    await SetViewStateAsync(FormResources.AllDataHasBeenRemoved, CancellationToken.None).ConfigureAwait(true);
                }
                else
                {
                    await SetViewStateAsync(FormResources.ConsoleRegisteredToAnotherUser, CancellationToken.None).ConfigureAwait(true);
                }
            }
            catch (UserViewableException userViewableException)
            {
                Trace.Out().Error(userViewableException);
                await SetViewStateAsync(userViewableException.Message, CancellationToken.None).ConfigureAwait(true);
            }
            catch (OperationCanceledException)
            {
                // A cancelled or timed-out request is shown as an unregistration timeout instead
                // of an error.
                await SetViewStateAsync(FormResources.ConsoleUnregistrationTimeout, CancellationToken.None).ConfigureAwait(true);
            }

            // Both tabs are refreshed whether or not unregistration succeeded.
            await uxEnrollmentView.RefreshAsync(CancellationToken.None).ConfigureAwait(true);
            await uxAgentKeys.RefreshAsync(CancellationToken.None).ConfigureAwait(true);
        }

        private void BtnHelpDisplayClick(object sender, EventArgs e)
        {
            HelpController.ShowHelp(HelpTopicIds.CloudSyncOptions);
        }

        private async void BtnRegisterClick(object sender, EventArgs e)
        {
            try
            {
                btnRegister.Enabled = false;
                // The null-forgiving operator relies on the button being enabled only through
                // IsRegisterAllowed, which requires a selected credential.
                var credential = uxCloudSyncCredential.SelectedCredential!;
                await _cloudPresenter.RegisterAsync(credential.ToCredential(), CancellationToken.None).ConfigureAwait(true);
                // Usage is recorded only after registration returns without throwing; if
                // RegisterAsync throws, the catch skips this step.
                await SaveCredentialUsageAsync(credential, CancellationToken.None).ConfigureAwait(true);
                await SetViewStateAsync(string.Empty, CancellationToken.None).ConfigureAwait(true);
            }
            catch (UserViewableException userViewableException)
            {
                Trace.Out().Error(userViewableException);
                await SetViewStateAsync(userViewableException.Message, CancellationToken.None).ConfigureAwait(true);
            }

            await uxEnrollmentView.RefreshAsync(CancellationToken.None).ConfigureAwait(true);
            await uxAgentKeys.RefreshAsync(CancellationToken.None).ConfigureAwait(true);
        }

        private async void BtnSyncEverythingNowClick(object sender, EventArgs e)
        {
            PolicyChangePresenter.FullPolicySync();
            // Shows a confirmation text in the result label after the sync request is issued.
            await SetViewStateAsync(FormResources.FullUpdateRequested, CancellationToken.None).ConfigureAwait(true);
        }

        private async Task<(bool Registered, bool IsConfigurationSyncReachable)> IsConsoleEnrolledInRemoteSyncAsync(CancellationToken cancellationToken)
        {
            // The console identity is looked up only when a credential is selected, since the
            // check needs that credential.
            if (uxCloudSyncCredential.SelectedCredential is not null)
            {
                var consoleIdentity = await ConsoleController.SelectConsoleIdentityAsync(cancellationToken).ConfigureAwait(true);

                return await _cloudPresenter.IsConsoleListedAsRegisteredAsync(
                    uxCloudSyncCredential.SelectedCredential.ToCredential(),
                    consoleIdentity,
                    _credentialUpdated,
                    cancellationToken).ConfigureAwait(true);
            }

            // With no credential, the console counts as unregistered but reachable, so
            // SetViewStateAsync shows no connectivity warning.
            return (Registered: false, IsConfigurationSyncReachable: true);
        }

        private async void LnkSignUpLinkClicked(object sender, EventArgs e)
        {
            await ProcessUtilities.OpenUrlAsync(STEnvironment.Activation.CloudRegistrationUri).ConfigureAwait(true);
        }

        private async void NavCloudSelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Only the tab that became visible is refreshed.
            if (e.Page == tpRegisteredConsoles)
            {
                await uxEnrollmentView.RefreshAsync(CancellationToken.None).ConfigureAwait(true);
            }
            else if (e.Page == tpAgentKeys)
            {
                await uxAgentKeys.RefreshAsync(CancellationToken.None).ConfigureAwait(true);
            }
        }

        private async Task RefreshRegistrationStatusMessageAsync()
        {
            // Three outcomes: registered shows an affirmation, enrolled in the environment
            // settings but with no credential selected shows an info prompt, and anything else
            // hides the label.
            if (_remoteSyncEnrolled)
            {
                lblRegistered.ApplyAffirmationStyle();
                lblRegistered.Text = FormResources.ThisConsoleIsRegistered;
                lcLblRegistered.SetVisibility(true);
            }
            else if (await EnvironmentSettingsController.IsRemoteSyncEnrolledAsync().ConfigureAwait(true)
                && uxCloudSyncCredential.SelectedCredential is null)
            {
                lblRegistered.ApplyInfoStyle();
                lblRegistered.Text = FormResources.ThisConsoleIsRegisteredNeedsCredential;
                lcLblRegistered.SetVisibility(true);
            }
            else
            {
                lcLblRegistered.SetVisibility(false);
            }
        }

        private async Task SaveCredentialUsageAsync(EnvelopedCmsUserCredential? credential, CancellationToken cancellationToken)
        {
            try
            {
                // Credential usage is keyed by the current user and the RemoteSync usage type.
                var currentUser = _credentialController.UserCertificateManagerAdapter.GetCurrent();

                // Update the console's credential usage
                var key = CredentialUsageKey.Create(currentUser, UserCredentialUsageType.RemoteSync);

                // The old RemoteSync usage is always removed first, so passing null simply clears
                // it and passing a credential replaces it.
                await _credentialController.RemoveUsageAsync(key, cancellationToken).ConfigureAwait(true);

                if (credential is not null)
                {
                    var credentialUsage = UserCredentialUsage.Create(
                        credential.Uid,
                        currentUser.SubjectKeyIdentifier,
                        UserCredentialUsageType.RemoteSync,
                        UserCredentialUsageType.RemoteSync);

                    await _credentialController.AddUsageAsync(credentialUsage, credential.ToAccessType(currentUser), cancellationToken).ConfigureAwait(true);
                }
            }
            catch (UserViewableException userViewableException)
            {
                Trace.Out().Error(userViewableException);
                UserPrompt.InformServiceCannotBeReach(this, FormResources.FailedToSaveOptions);
            }
        }

        private async Task SetViewStateAsync(string resultText, CancellationToken cancellationToken)
        {
            // Example: the user selects credential X, the console is registered and reachable, and
            // usage is saved for X. If the selection is cleared, usage is removed. If X is
            // selected but not registered, usage is left as it was.
            var (registered, isConfigurationSyncReachable) = await IsConsoleEnrolledInRemoteSyncAsync(cancellationToken).ConfigureAwait(true);

            // An unreachable sync service only raises a warning; the returned registered flag is
            // still applied below.
            if (!isConfigurationSyncReachable)
            {
                Trace.Out().Error(FormResources.PotentialCloudSyncIssueText);
                STMessageBox.ShowWarning(this, FormResources.PotentialCloudSyncIssueText, FormResources.PotentialCloudSyncIssue);
            }

            if (_credentialUpdated)
            {
                if (registered && isConfigurationSyncReachable)
                {
                    await SaveCredentialUsageAsync(uxCloudSyncCredential.SelectedCredential, cancellationToken).ConfigureAwait(true);
                }
                else if (uxCloudSyncCredential.SelectedCredential is null)
                {
                    await SaveCredentialUsageAsync(null, cancellationToken).ConfigureAwait(true);
                }
            }

            // Cleared in every case, so a later status refresh without a new selection never
            // rewrites usage.
            _credentialUpdated = false;

            _remoteSyncEnrolled = registered;

            lcLnkSignUp.SetVisibility(!_remoteSyncEnrolled);
            // add again, other console may have de-registered and can have licenses to free now
            btnRegister.Enabled = IsRegisterAllowed;
            btnDeleteAll.Enabled = _remoteSyncEnrolled;
            btnSyncEverythingNow.Enabled = _remoteSyncEnrolled;
            await RefreshRegistrationStatusMessageAsync().ConfigureAwait(true);
            // Blank or whitespace text hides the result label; any other text is shown in warning
            // style.
            if (string.IsNullOrWhiteSpace(resultText))
            {
                lcLblResult.SetVisibility(false);
            }
            else
            {
                lblResult.Text = resultText;
                lblResult.ApplyWarningStyle();
                lcLblResult.SetVisibility(true);
            }
        }

        private async Task UpdateCredentialListsAsync(object sender, CancellationToken cancellationToken)
        {
            // Skips reloading when this page's own credential control raised the update, and
            // otherwise reloads the list while keeping the current selection.
            if (sender != uxCloudSyncCredential)
            {
                await uxCloudSyncCredential.SetCredentialsAndSelectAsync(uxCloudSyncCredential.SelectedCredential, cancellationToken).ConfigureAwait(true);
            }
        }

        private async void UxCloudSyncCredentialSelectedCredentialChanged(object sender, CredentialEventArgs e)
        {
            // Notifies the options framework of a change before anything else runs.
            OnChangeMade(sender, e);

            uxEnrollmentView.SetCredential(uxCloudSyncCredential.SelectedCredential?.ToCredential());

            // Must be set before SetViewStateAsync so that call records usage for the newly
            // selected credential.
            _credentialUpdated = true;

            // update the LabelStatus
            await SetViewStateAsync(lblResult.Text, CancellationToken.None).ConfigureAwait(true);
            await uxEnrollmentView.RefreshAsync(CancellationToken.None).ConfigureAwait(true);
            await uxAgentKeys.RefreshAsync(CancellationToken.None).ConfigureAwait(true);
        }

        #endregion

        #region Disposal

        protected override void Dispose(bool disposing)
        {
            // Unsubscribing first stops aggregator messages from reaching a disposed control.
            StopListening();

            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
