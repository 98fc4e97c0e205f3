/*
 * Edits one distribution server record in a dialog: it loads the server's fields into controls
 * when shown, keeps dependent controls in step as the client type, SSL and port options change,
 * then writes the controls back onto the same server object and saves it together with its
 * credential usages. The constructor wires handlers and creates the credential controller;
 * OnShownAsync fills the controls, then subscribes to credential list updates; Dispose
 * unsubscribes. Saving runs validation, asks about affected policies, persists the server, and
 * only then records credential usages and notifies policies. The two credential pickers are kept
 * in sync through the message subscription.
 */
namespace MELRERO.Protect.Forms.DistributionServers
{
    using BusinessObjects.Security;
    using Core;
    using Core.Messaging;
    using Core.Win32;
    using Data.Protect.DistributionServers;
    using Data.Protect.Policies;
    using Data.Services.Credentials;
    using DevExpress.XtraEditors.DXErrorProvider;
    using DevExpress.XtraLayout;
    using Forms.Credentials;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using UI.Controllers;
    using UI.Controllers.Configuration;
    using UI.Controllers.Credentials;
    using UI.UserControls;
    using Trace = MELRERO.Protect.Forms.Trace;

    /// <summary>
    /// Main dialog for editing distribution servers.
    /// </summary>
    internal sealed class DistributionServerEditor : STForm, IListener<CredentialListUpdatedMessage>
    {
        /// <summary>
        /// Set only outside design mode, so it is null for the parameterless constructor;
        /// PersistServiceCredentialsAsync dereferences it during save.
        /// </summary>
        private readonly ICredentialController _credentialController;
        /// <summary>
        /// Used for name lookups during validation; static presenter helpers handle URL, UNC and
        /// web-connection checks.
        /// </summary>
        private readonly DistributionServerPresenter _presenter;
        /// <summary>
        /// The record being edited; SaveAsync overwrites its properties in place before persisting,
        /// so callers holding this object see the edited values.
        /// </summary>
        private readonly DistributionServer _server;
        private STNumericUpDown numPort;
        private STCheckBox chkSpecifiedPort;
        private STSimpleButton btnCancel;
        private STSimpleButton btnSave;
        private STTextBox txtName;
        private STTextBox txtSynchronizePath;
        private STSimpleButton btnBrowseSynchronize;
        private STSimpleButton btnTestSynchronizeConnection;
        private STLabel lblAssignSynchronizeCreds;
        private STSimpleButton btnBrowseClient;
        private STRadioButton rbClientUseUnc;
        private STRadioButton rbClientUseHttp;
        private STRadioButton rbClientUseAuthenticatedHttp;
        private STCheckBox chkSSL;
        private STTextBox txtClientUri;
        private STSimpleButton btnTestClientConnection;
        private STLabel lblAssignClientCreds;
        private AssignCredential uxSynchronizeCredentials;
        private AssignCredential uxClientCredentials;
        private STCheckBox chkAutoSync;
        private STLayoutControl pnlDistributionServer;
        private STLayoutControlGroup root;
        private LayoutControlItem lcTxtName;
        private LayoutControlItem lcRbClientUseUnc;
        private LayoutControlItem lcRbClientUseHttp;
        private LayoutControlItem lcRbClientUseAuthenticatedHttp;
        private LayoutControlItem lcChkSSL;
        private LayoutControlItem lcChkSpecifiedPort;
        private LayoutControlItem lcNumPort;
        private LayoutControlItem lcTxtClientUri;
        private LayoutControlItem lcBtnBrowseClient;
        private LayoutControlItem lcLblAssignClientCreds;
        private LayoutControlItem lcUxClientCredentials;
        private LayoutControlItem lcBtnTestClientConnection;
        private STLayoutControlGroup grpClient;
        private LayoutControlItem lcChkAutoSync;
        private LayoutControlItem lcTxtSynchronizePath;
        private LayoutControlItem lcBtnBrowseSynchronize;
        private LayoutControlItem lcLblAssignSynchronizeCreds;
        private LayoutControlItem lcUxSynchronizeCredentials;
        private LayoutControlItem lcBtnTestSynchronizeConnection;
        private STLayoutControlGroup grpSynchronize;
        private LayoutControlItem lcBtnCancel;
        private LayoutControlItem lcBtnSave;
        private EmptySpaceItem emptySpaceItem1;
        private EmptySpaceItem emptySpaceItem3;
        private EmptySpaceItem emptySpaceItem4;
        private EmptySpaceItem emptySpaceItem5;
        /// <summary>
        /// Shared error provider for the client and synchronize path boxes; every ClearErrors call
        /// removes icons from both boxes, not just the one being checked.
        /// </summary>
        private DXErrorProvider ep;
        private IContainer components;
        private EmptySpaceItem emptySpaceItem6;
        private EmptySpaceItem emptySpaceItem2;

        /// <summary>
        /// Initializes a new instance of the <see cref="DistributionServerEditor"/> class. Required for visualizer.
        /// </summary>
        internal DistributionServerEditor()
        {
            // Builds the controls and their layout; the designer relies on this constructor, so it
            // must not depend on the presenter or server.
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DistributionServerEditor"/> class.
        /// </summary>
        /// <param name="presenter">
        /// Presenter for distribution server operations.
        /// </param>
        /// <param name="server">
        /// The server to edit.
        /// </param>
        internal DistributionServerEditor(DistributionServerPresenter presenter, DistributionServer server)
            : this()
        {
            _presenter = presenter;
            _server = server;
            // Skipping this in the designer keeps it from wiring runtime handlers or creating the
            // credential controller.
            if (!this.IsActuallyDesignMode())
            {
                // SSL is wired here rather than in InitializeComponent, so the port defaulting
                // only runs in the real dialog.
                chkSSL.CheckStateChanged += this.ChkSslCheckStateChanged;
                this.uxClientCredentials.SelectedCredentialChanged += this.UxClientCredentialsSelectedCredentialChanged;
                this.uxSynchronizeCredentials.SelectedCredentialChanged += this.UxSynchronizeCredentialsSelectedCredentialChanged;
                _credentialController = CredentialController.Create();
            }
        }

        /// <inheritdoc/>
        protected override async Task OnShownAsync()
        {
            // A new server gets empty defaults; an existing one has every saved field copied into
            // the controls.
            if (_server.IsNew)
            {
                // Applies the UNC layout to the controls: SSL and port disabled, browse button
                // visible.
                this.RbClientUseUncCheckedChanged(this, EventArgs.Empty);
                txtSynchronizePath.Text = string.Empty;
                // Both test buttons start disabled because nothing has been entered yet.
                this.btnTestClientConnection.Enabled = false;
                this.btnTestSynchronizeConnection.Enabled = false;
                chkAutoSync.Checked = false;
                // The handler is attached only after the text boxes are set up, so filling them
                // doesn't mirror the client path into the synchronize path or run the
                // error-provider checks.
                this.txtClientUri.TextChanged += this.TxtClientUriTextChanged;
                // Passing null loads the credential list with nothing selected.
                await this.uxSynchronizeCredentials.SetCredentialsAndSelectAsync(null, CancellationToken.None).ConfigureAwait(true);
                await this.uxClientCredentials.SetCredentialsAndSelectAsync(null, CancellationToken.None).ConfigureAwait(true);
            }
            else
            {
                txtName.Text = _server.Name;
                await this.uxSynchronizeCredentials.SetCredentialsAndSelectAsync(_server.SynchronizeCredential, CancellationToken.None).ConfigureAwait(true);
                // A null or empty saved synchronize path leaves its test button disabled; the
                // null-conditional makes a missing Uri count as empty.
                this.btnTestSynchronizeConnection.Enabled = !string.IsNullOrEmpty(_server.SynchronizePath?.LocalPath);
                chkSSL.Checked = _server.UseSsl;
                chkAutoSync.Checked = _server.AutoSync;
                // The port box shows the saved port, and the "specified" box is ticked only when
                // that port differs from the scheme default. For example, SSL with 443 leaves it
                // unticked, SSL with 8443 ticks it, and with no saved port the box shows 443 or
                // 80.
                if (_server.ClientPort.HasValue)
                {
                    numPort.Value = _server.ClientPort.Value;
                    if (_server.UseSsl)
                    {
                        chkSpecifiedPort.Checked = _server.ClientPort.Value == 443 ? false : true;
                    }
                    else
                    {
                        chkSpecifiedPort.Checked = _server.ClientPort.Value == 80 ? false : true;
                    }
                }
                else
                {
                    chkSpecifiedPort.Checked = false;
                    numPort.Value = _server.UseSsl ? 443 : 80;
                }

                // Each branch sets the radio button and then calls its handler directly, so the
                // matching layout is applied even if setting Checked raised no change event.
                if (_server.ClientType == DistributionClientType.UNC)
                {
                    rbClientUseUnc.Checked = true;
                    this.uxClientCredentials.Enabled = true;
                    this.RbClientUseUncCheckedChanged(this, EventArgs.Empty);
                }
                else if (_server.ClientType == DistributionClientType.HTTP)
                {
                    rbClientUseHttp.Checked = true;
                    this.uxClientCredentials.Enabled = false;
                    this.RbClientUseHttpCheckedChanged(this, EventArgs.Empty);
                }
                else
                {
                    rbClientUseAuthenticatedHttp.Checked = true;
                    this.uxClientCredentials.Enabled = true;
                    this.RbClientUseAuthenticatedHttpCheckedChanged(this, EventArgs.Empty);
                }

                // Saved Uris are turned back into editable text; the client handler is attached
                // afterwards, so this doesn't copy into the synchronize path.
                txtClientUri.Text = DistributionServerController.UriToPath(_server.ClientAddress);
                txtSynchronizePath.Text = DistributionServerController.UriToPath(_server.SynchronizePath);
                this.txtClientUri.TextChanged += this.TxtClientUriTextChanged;
                await this.uxClientCredentials.SetCredentialsAndSelectAsync(_server.ClientCredential, CancellationToken.None).ConfigureAwait(true);
            }

            // Subscribe only after loading so update messages don't reload the pickers
            // mid-population; StopListening, called from Dispose, removes the subscription.
            StateEventAggregator.Subscribe((IListener<CredentialListUpdatedMessage>)this);
            txtName.Focus();
        }

        /// <inheritdoc/>
        protected override void SetResources()
        {
            // Links this form to its help topic.
            this.GetHelpProvider().Register(this, 419);
        }

        /// <inheritdoc/>
        protected override bool ValidForSave(out string errorMessage)
        {
            // Checks run in order and return at the first failure, so only one message is
            // reported: non-blank trimmed name, unique name, client address, then synchronize
            // path.
            string name = txtName.Text.Trim();
            if (string.IsNullOrEmpty(name))
            {
                errorMessage = FormResources.ANameMustBeEntered;
                return false;
            }

            var duplicate = _presenter.FindServerByName(name);
            // A server with the same name but the same Id is this record, so renaming to its own
            // name is allowed.
            if (duplicate != null && duplicate.Id != _server.Id)
            {
                // The message shows the untrimmed text as typed.
                errorMessage = string.Format(CultureInfo.CurrentCulture, FormResources.PleaseSelectAUniqueName, txtName.Text);
                return false;
            }

            if (!this.IsValidClientInput(out errorMessage))
            {
                return false;
            }

            if (!this.IsValidPublisherInput(out errorMessage))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Stop listening for events.
        /// </summary>
        public void StopListening()
        {
            // Must pair with the subscription in OnShownAsync; Dispose calls this.
            StateEventAggregator.Unsubscribe((IListener<CredentialListUpdatedMessage>)this);
        }

        /// <inheritdoc/>
        public async void Receive(CredentialListUpdatedMessage receivedEvent)
        {
            // When one credential picker reports a list change, the other picker reloads its list
            // and keeps its current selection, so both offer the same credentials. Messages with
            // no sender, or from any other sender, are ignored.
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            if (receivedEvent.Sender == null)
            {
                return;
            }

            if (receivedEvent.Sender == this.uxClientCredentials)
            {
                await this.uxSynchronizeCredentials.SetCredentialsAndSelectAsync(this.uxSynchronizeCredentials.SelectedCredential, CancellationToken.None).ConfigureAwait(true);
            }
            else if (receivedEvent.Sender == this.uxSynchronizeCredentials)
            {
                await this.uxClientCredentials.SetCredentialsAndSelectAsync(this.uxClientCredentials.SelectedCredential, CancellationToken.None).ConfigureAwait(true);
            }
        }

        private string BrowseNetworkFolder(string initialFolder)
        {
            // A blank result or a folder that fails TestDirectory keeps the original text, so
            // cancelling the browse dialog changes nothing.
            string folder = this.Text.BrowseForFolder(true, initialFolder);
            if (!string.IsNullOrEmpty(folder) && this.TestDirectory(folder))
            {
                return folder;
            }

            return initialFolder;
        }

        private void BtnBrowseClientClick(object sender, EventArgs e)
        {
            txtClientUri.Text = this.BrowseNetworkFolder(txtClientUri.Text);
        }

        private void BtnBrowsePublisherClick(object sender, EventArgs e)
        {
            txtSynchronizePath.Text = this.BrowseNetworkFolder(txtSynchronizePath.Text);
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private async void BtnSaveClick(object sender, EventArgs e)
        {
            // Stops here if the base validation fails; nothing is saved or prompted.
            if (!this.ValidForSaveWithErrorMessage())
            {
                return;
            }

            // Policies referencing this server Id are fetched before saving so the user can decide
            // how they should pick up the change.
            var affectedPolicies = await PolicyController.SelectPoliciesByDistributionServerAsync(new[] { _server.Id }, CancellationToken.None).ConfigureAwait(true);
            var savePolicyOption = PolicyComponentSaveOption.None;
            if (affectedPolicies.Count > 0)
            {
                savePolicyOption = UserPrompt.PolicyEntitySaveDecision(this, FormResources.DistributionServer, PropertiesController.GetApplicationName(), affectedPolicies);
                // None from the prompt means the user backed out, so the save is abandoned.
                if (savePolicyOption == PolicyComponentSaveOption.None)
                {
                    return;
                }
            }

            // Policy notification happens only after a successful save, using the option chosen in
            // the prompt.
            if (!await this.SaveAsync(CancellationToken.None).ConfigureAwait(true))
            {
                return;
            }

            if (affectedPolicies.Count > 0)
            {
                PolicyChangePresenter.Notify(affectedPolicies, savePolicyOption);
            }

            this.Close();
            this.DialogResult = DialogResult.Yes;
        }

        private async void BtnTestClientConnectionClick(object sender, EventArgs e)
        {
            // Only the client address format is checked here, not the name or synchronize path.
            if (!this.IsValidClientInput(out var errorMessage))
            {
                STMessageBox.ShowError(this, errorMessage, btnTestClientConnection.Text);
                return;
            }

            // UNC mode checks path access with the selected credential; the HTTP modes make a web
            // request instead.
            if (rbClientUseUnc.Checked)
            {
                var cred = this.uxClientCredentials.SelectedCredential;
                errorMessage = await CheckAccessController.PathCheckAsync(txtClientUri.Text, cred.Credential, CancellationToken.None).ConfigureAwait(true);
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    errorMessage = $"{FormResources.PathNotAccessible} {errorMessage}";
                }

                this.DisplayTestConnectionResult(errorMessage, FormResources.TestConnection);
            }
            else
            {
                int statusCode;
                using (new WaitCursor())
                {
                    // Credentials are sent only in authenticated HTTP mode; plain HTTP passes
                    // null.
                    WindowsCredentials creds = null;
                    if (rbClientUseAuthenticatedHttp.Checked)
                    {
                        var cred = this.uxClientCredentials.SelectedCredential;
                        creds = new WindowsCredentials(cred.UserName, cred.ToCredential().Password);
                    }

                    var uriBuilder = new UriBuilder(txtClientUri.Text) { Scheme = chkSSL.Checked ? "https" : "http", Port = (int)numPort.Value };
                    var result = await DistributionServerPresenter.TestWebConnectionAsync(uriBuilder.Uri, creds).ConfigureAwait(true);
                    statusCode = result.Item1;
                    errorMessage = result.Item2;
                }

                // A status code of 0 is treated as success; a non-zero code with an empty message
                // shows nothing.
                if (statusCode == 0)
                {
                    this.DisplayTestConnectionResult(string.Empty, FormResources.TestConnection);
                }
                else if (!string.IsNullOrEmpty(errorMessage))
                {
                    STMessageBox.ShowError(this, errorMessage, FormResources.TestConnection);
                }
            }
        }

        private async void BtnTestPublishConnectionClick(object sender, EventArgs e)
        {
            // An empty synchronize path passes validation, so the access check below can run with
            // an empty path.
            if (!this.IsValidPublisherInput(out var errorMessage))
            {
                STMessageBox.ShowError(this, errorMessage, btnTestClientConnection.Text);
                return;
            }

            var cred = this.uxSynchronizeCredentials.SelectedCredential;
            // A missing selection passes a null credential to the access check.
            errorMessage = await CheckAccessController.PathCheckAsync(txtSynchronizePath.Text, cred?.Credential, CancellationToken.None).ConfigureAwait(true);
            if (!string.IsNullOrEmpty(errorMessage))
            {
                errorMessage = $"{FormResources.PathNotAccessible} {errorMessage}";
            }

            this.DisplayTestConnectionResult(errorMessage, FormResources.TestConnection);
        }

        private void CheckEnableTestClient()
        {
            // The client test button follows IsCompleteClientDefinition, so it is disabled until
            // the address and any credential the mode needs are present.
            this.btnTestClientConnection.Enabled = this.IsCompleteClientDefinition();
        }

        private void CheckEnableTestPublish()
        {
            this.btnTestSynchronizeConnection.Enabled = this.IsCompleteSynchronizeDefinition();
        }

        /// <summary>
        /// Unticking resets the port to the scheme default: 443 with SSL, otherwise 80.
        /// </summary>
        private void ChkSpecifiedPortCheckedChanged(object sender, EventArgs e)
        {
            // if changed to true, client can modify port in the text box
            numPort.Enabled = chkSpecifiedPort.Checked ? true : false;

            // if changed to false, set port back to defaults
            if (!chkSpecifiedPort.Checked)
            {
                numPort.Value = chkSSL.Checked ? 443 : 80;
            }
        }

        /// <summary>
        /// A custom port survives SSL toggles; only the default follows SSL. For example, unticked
        /// with SSL switched on moves 80 to 443, while a ticked 8080 stays 8080.
        /// </summary>
        private void ChkSslCheckStateChanged(object sender, EventArgs e)
        {
            // if changed to false, set port back to defaults
            if (!chkSpecifiedPort.Checked)
            {
                numPort.Value = chkSSL.Checked ? 443 : 80;
            }
        }

        /// <summary>
        /// In UNC mode the synchronize path mirrors every edit of the client path, replacing
        /// whatever was typed there.
        /// </summary>
        private void CopyConsoleUncPathIfUsingUnc()
        {
            if (rbClientUseUnc.Checked)
            {
                txtSynchronizePath.Text = txtClientUri.Text;
            }
        }

        private void DisplayTestConnectionResult(string errorMessage, string dialogTitle)
        {
            // The test awaits I/O, so the dialog may have been cancelled by the time it finishes;
            // the result is then only traced.
            if (this.Canceled)
            {
                Trace.Out().Information("Canceled; not showing test results.");
                return;
            }

            if (string.IsNullOrEmpty(errorMessage))
            {
                STMessageBox.ShowInformation(this, dialogTitle, FormResources.ConnectionSucceeded);
            }
            else
            {
                STMessageBox.ShowError(this, errorMessage, dialogTitle);
            }
        }

        private bool IsCompleteClientDefinition()
        {
            // UNC and authenticated HTTP also need a selected credential; plain HTTP needs only
            // non-blank text.
            if (string.IsNullOrWhiteSpace(txtClientUri.Text))
            {
                return false;
            }

            if ((this.rbClientUseAuthenticatedHttp.Checked || this.rbClientUseUnc.Checked) && this.uxClientCredentials.SelectedCredential == null)
            {
                return false;
            }

            return true;
        }

        private bool IsCompleteSynchronizeDefinition()
        {
            if (string.IsNullOrWhiteSpace(txtSynchronizePath.Text))
            {
                return false;
            }

            return true;
        }

        private bool IsValidClientInput(out string errorMessage)
        {
            errorMessage = string.Empty;
            // UNC mode checks the text as a UNC path; both HTTP modes check it as a URL. On
            // failure, focus moves to the address box.
            if (rbClientUseUnc.Checked)
            {
                if (!DistributionServerPresenter.IsValidUncPath(txtClientUri.Text))
                {
                    errorMessage = FormResources.EnterValidUNCPath;
                    txtClientUri.Focus();
                    return false;
                }

                return true;
            }

            if (!DistributionServerPresenter.IsValidUrl(txtClientUri.Text))
            {
                errorMessage = FormResources.EnterValidURL;
                txtClientUri.Focus();
                return false;
            }

            return true;
        }

        private bool IsValidPublisherInput(out string errorMessage)
        {
            errorMessage = string.Empty;
            // The synchronize path is optional: blank text passes here, and SaveAsync stores null
            // for it.
            if (string.IsNullOrWhiteSpace(txtSynchronizePath.Text))
            {
                return true;
            }

            if (!DistributionServerPresenter.IsValidUncPath(txtSynchronizePath.Text))
            {
                errorMessage = FormResources.EnterValidUNCPath;
                txtSynchronizePath.Focus();
                return false;
            }

            return true;
        }

        private static bool IsValidUncPath(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                return false;
            }

            if (path.StartsWith(@"\\", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            return true;
        }

        private async Task<bool> PersistServerAndCredentialsAsync(EnvelopedCmsUserCredentialItem clientCred, EnvelopedCmsUserCredentialItem syncCred, CancellationToken cancellationToken)
        {
            // TrySaveAsync wraps the add-or-update with the entity label and name; when it reports
            // failure, credentials and usages are left untouched.
            var wasSuccessful = await MultiUserPresenter.TrySaveAsync(this, async () => await DistributionServerController.AddOrUpdateAsync(_server, cancellationToken).ConfigureAwait(true), FormResources.DistributionServer, _server.Name).ConfigureAwait(true);
            if (wasSuccessful)
            {
                _server.ClientCredential = clientCred?.UserCredential;
                _server.SynchronizeCredential = syncCred?.UserCredential;

                // These awaits use ConfigureAwait(false), so any code added after them may run off
                // the UI thread and must not touch controls.
                await this.PersistServiceCredentialsAsync(clientCred, UserCredentialUsageType.DistributionServerClient, cancellationToken).ConfigureAwait(false);
                await this.PersistServiceCredentialsAsync(syncCred, UserCredentialUsageType.DistributionServerSync, cancellationToken).ConfigureAwait(false);
            }

            return wasSuccessful;
        }

        private async Task PersistServiceCredentialsAsync(EnvelopedCmsUserCredentialItem cred, UserCredentialUsageType usageType, CancellationToken cancellationToken)
        {
            // Usages are keyed by the service user, the usage type and this server's Id, one per
            // usage type.
            var serviceUser = _credentialController.UserCertificateManagerAdapter.GetForService();
            if (cred == null)
            {
                // A cleared picker removes any existing usage of that type for this server instead
                // of leaving the old one in place.
                var usageKey = CredentialUsageKey.Create(serviceUser, usageType, _server.Id);
                await _credentialController.RemoveUsageAsync(usageKey, cancellationToken).ConfigureAwait(false);
            }
            else
            {
                // Links the credential's Uid to the service user's subject key identifier for this
                // server and usage type, replacing any earlier link.
                var usage = UserCredentialUsage.Create(cred.UserCredential.Uid, serviceUser.SubjectKeyIdentifier, usageType, _server.Id);
                await _credentialController.AddOrReplaceUsageAsync(usage, cred.UserCredential.ToAccessType(serviceUser), cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Authenticated HTTP enables SSL, the port option and the credential picker, and hides
        /// folder browsing. The port box is editable only when a custom port is ticked.
        /// </summary>
        private void RbClientUseAuthenticatedHttpCheckedChanged(object sender, EventArgs e)
        {
            ep.ClearErrors();
            this.lcTxtClientUri.Text = FormResources.PrefixUrl;
            this.chkSSL.Enabled = true;
            this.chkSpecifiedPort.Enabled = true;
            this.numPort.Enabled = this.chkSpecifiedPort.Checked ? true : false;
            this.lblAssignClientCreds.Enabled = true;
            this.uxClientCredentials.Enabled = true;
            this.btnBrowseClient.Visible = false;
            this.CheckEnableTestClient();
        }

        /// <summary>
        /// Same as authenticated HTTP except the credential label and picker are disabled, since
        /// plain HTTP sends no credentials.
        /// </summary>
        private void RbClientUseHttpCheckedChanged(object sender, EventArgs e)
        {
            ep.ClearErrors();
            this.lcTxtClientUri.Text = FormResources.PrefixUrl;
            this.chkSSL.Enabled = true;
            this.chkSpecifiedPort.Enabled = true;
            this.numPort.Enabled = this.chkSpecifiedPort.Checked ? true : false;
            this.lblAssignClientCreds.Enabled = false;
            this.uxClientCredentials.Enabled = false;
            this.btnBrowseClient.Visible = false;
            this.CheckEnableTestClient();
        }

        private void RbClientUseUncCheckedChanged(object sender, EventArgs e)
        {
            if (IsValidUncPath(this.txtClientUri.Text))
            {
                this.ep.SetIconAlignment(txtClientUri, ErrorIconAlignment.MiddleLeft);
                this.ep.SetError(this.txtClientUri, FormResources.MustBeAValidUncPath);
            }

            // UNC ignores SSL and port, so those controls are disabled and the browse button is
            // shown.
            this.chkSSL.Enabled = false;
            this.chkSpecifiedPort.Enabled = false;
            this.numPort.Enabled = false;
            this.lcTxtClientUri.Text = FormResources.PrefixUncPath;
            this.lblAssignClientCreds.Enabled = true;
            this.uxClientCredentials.Enabled = true;
            this.btnBrowseClient.Visible = true;
            this.CheckEnableTestClient();
        }

        private Task<bool> SaveAsync(CancellationToken cancellationToken)
        {
            // The name is trimmed before saving, matching the trimmed value used for the
            // uniqueness check.
            _server.Name = txtName.Text.Trim();
            // If neither UNC nor HTTP is checked, the client type falls back to authenticated
            // HTTP.
            if (rbClientUseUnc.Checked)
            {
                _server.ClientType = DistributionClientType.UNC;
            }
            else if (rbClientUseHttp.Checked)
            {
                _server.ClientType = DistributionClientType.HTTP;
            }
            else
            {
                _server.ClientType = DistributionClientType.AuthenticatedHTTP;
            }

            _server.UseSsl = chkSSL.Checked;
            // The port is always stored, even the default, so on reload a stored 443 with SSL
            // shows the custom-port box unticked.
            _server.ClientPort = (int)numPort.Value;
            // new Uri throws on text it can't parse; BtnSaveClick runs validation before reaching
            // this.
            _server.ClientAddress = new Uri(txtClientUri.Text);
            _server.SynchronizePath = this.IsCompleteSynchronizeDefinition() ? new Uri(txtSynchronizePath.Text) : null;
            _server.AutoSync = chkAutoSync.Checked;
            // Pickers with no selection yield null items, which PersistServiceCredentialsAsync
            // treats as a request to remove the usage.
            var clientCred = this.uxClientCredentials.SelectedCredentialItem;
            var syncCred = this.uxSynchronizeCredentials.SelectedCredentialItem;
            return this.PersistServerAndCredentialsAsync(clientCred, syncCred, cancellationToken);
        }

        private void TxtClientUriTextChanged(object sender, EventArgs e)
        {
            // Clears icons on both path boxes before rechecking, then refreshes the test button
            // and mirrors the path into the synchronize box in UNC mode.
            this.ep.ClearErrors();
            if (rbClientUseUnc.Checked && IsValidUncPath(txtClientUri.Text))
            {
                this.ep.SetIconAlignment(txtClientUri, ErrorIconAlignment.MiddleLeft);
                this.ep.SetError(this.txtClientUri, FormResources.MustBeAValidUncPath);
            }

            this.CheckEnableTestClient();
            this.CopyConsoleUncPathIfUsingUnc();
        }

        private void TxtPublisherUncTextChanged(object sender, EventArgs e)
        {
            // When the synchronize text equals the client text, ignoring case (as after
            // mirroring), the error icons are left unchanged. Otherwise a non-blank path that
            // doesn't start with two backslashes is flagged.
            if (!string.Equals(txtClientUri.Text, txtSynchronizePath.Text, StringComparison.OrdinalIgnoreCase))
            {
                this.ep.ClearErrors();
                if (!string.IsNullOrWhiteSpace(txtSynchronizePath.Text) && !txtSynchronizePath.Text.StartsWith(@"\\", StringComparison.OrdinalIgnoreCase))
                {
                    this.ep.SetIconAlignment(txtSynchronizePath, ErrorIconAlignment.MiddleLeft);
                    this.ep.SetError(this.txtSynchronizePath, FormResources.MustBeAValidUncPath);
                }
            }

            // Recomputed on every edit so the synchronize test button tracks whether the path is
            // blank.
            this.CheckEnableTestPublish();
        }

        private void UxClientCredentialsSelectedCredentialChanged(object sender, CredentialEventArgs e)
        {
            // A changed selection can complete or break the client definition, so test enablement
            // is recomputed.
            this.CheckEnableTestClient();
        }

        private void UxSynchronizeCredentialsSelectedCredentialChanged(object sender, CredentialEventArgs e)
        {
            // The synchronize test depends only on the path text, but enablement is recomputed
            // here as well.
            this.CheckEnableTestPublish();
        }

        /// <summary>
        /// Dispose the form.
        /// </summary>
        /// <param name="disposing">Value indicating whether to dispose.</param>
        protected override void Dispose(bool disposing)
        {
            // Unsubscribing before disposal stops update messages from reaching a disposed form.
            if (disposing)
            {
                this.StopListening();
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DistributionServerEditor));
            this.btnCancel = new MELRERO.UI.UserControls.STSimpleButton();
            this.pnlDistributionServer = new MELRERO.UI.UserControls.STLayoutControl();
            this.btnSave = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnTestSynchronizeConnection = new MELRERO.UI.UserControls.STSimpleButton();
            this.uxSynchronizeCredentials = new MELRERO.Protect.Forms.Credentials.AssignCredential();
            this.lblAssignSynchronizeCreds = new MELRERO.UI.UserControls.STLabel();
            this.txtSynchronizePath = new MELRERO.UI.UserControls.STTextBox();
            this.btnBrowseSynchronize = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnTestClientConnection = new MELRERO.UI.UserControls.STSimpleButton();
            this.uxClientCredentials = new MELRERO.Protect.Forms.Credentials.AssignCredential();
            this.chkAutoSync = new MELRERO.UI.UserControls.STCheckBox();
            this.numPort = new MELRERO.UI.UserControls.STNumericUpDown();
            this.lblAssignClientCreds = new MELRERO.UI.UserControls.STLabel();
            this.chkSpecifiedPort = new MELRERO.UI.UserControls.STCheckBox();
            this.chkSSL = new MELRERO.UI.UserControls.STCheckBox();
            this.btnBrowseClient = new MELRERO.UI.UserControls.STSimpleButton();
            this.rbClientUseAuthenticatedHttp = new MELRERO.UI.UserControls.STRadioButton();
            this.txtClientUri = new MELRERO.UI.UserControls.STTextBox();
            this.rbClientUseHttp = new MELRERO.UI.UserControls.STRadioButton();
            this.rbClientUseUnc = new MELRERO.UI.UserControls.STRadioButton();
            this.txtName = new MELRERO.UI.UserControls.STTextBox();
            this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcTxtName = new DevExpress.XtraLayout.LayoutControlItem();
            this.grpSynchronize = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcUxSynchronizeCredentials = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblAssignSynchronizeCreds = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnBrowseSynchronize = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTxtSynchronizePath = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnSave = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcBtnTestSynchronizeConnection = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkAutoSync = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.grpClient = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcUxClientCredentials = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblAssignClientCreds = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnBrowseClient = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTxtClientUri = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcNumPort = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbClientUseAuthenticatedHttp = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkSSL = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkSpecifiedPort = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbClientUseHttp = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbClientUseUnc = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcBtnTestClientConnection = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ep = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDistributionServer)).BeginInit();
            this.pnlDistributionServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSynchronizePath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoSync.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSpecifiedPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSSL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbClientUseAuthenticatedHttp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtClientUri.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbClientUseHttp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbClientUseUnc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSynchronize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxSynchronizeCredentials)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblAssignSynchronizeCreds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnBrowseSynchronize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtSynchronizePath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnTestSynchronizeConnection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkAutoSync)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpClient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxClientCredentials)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblAssignClientCreds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnBrowseClient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtClientUri)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbClientUseAuthenticatedHttp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkSSL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkSpecifiedPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbClientUseHttp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbClientUseUnc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnTestClientConnection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlDistributionServer;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // pnlDistributionServer
            // 
            this.pnlDistributionServer.AllowCustomization = false;
            resources.ApplyResources(this.pnlDistributionServer, "pnlDistributionServer");
            this.pnlDistributionServer.Controls.Add(this.btnSave);
            this.pnlDistributionServer.Controls.Add(this.btnCancel);
            this.pnlDistributionServer.Controls.Add(this.btnTestSynchronizeConnection);
            this.pnlDistributionServer.Controls.Add(this.uxSynchronizeCredentials);
            this.pnlDistributionServer.Controls.Add(this.lblAssignSynchronizeCreds);
            this.pnlDistributionServer.Controls.Add(this.txtSynchronizePath);
            this.pnlDistributionServer.Controls.Add(this.btnBrowseSynchronize);
            this.pnlDistributionServer.Controls.Add(this.btnTestClientConnection);
            this.pnlDistributionServer.Controls.Add(this.uxClientCredentials);
            this.pnlDistributionServer.Controls.Add(this.chkAutoSync);
            this.pnlDistributionServer.Controls.Add(this.numPort);
            this.pnlDistributionServer.Controls.Add(this.lblAssignClientCreds);
            this.pnlDistributionServer.Controls.Add(this.chkSpecifiedPort);
            this.pnlDistributionServer.Controls.Add(this.chkSSL);
            this.pnlDistributionServer.Controls.Add(this.btnBrowseClient);
            this.pnlDistributionServer.Controls.Add(this.rbClientUseAuthenticatedHttp);
            this.pnlDistributionServer.Controls.Add(this.txtClientUri);
            this.pnlDistributionServer.Controls.Add(this.rbClientUseHttp);
            this.pnlDistributionServer.Controls.Add(this.rbClientUseUnc);
            this.pnlDistributionServer.Controls.Add(this.txtName);
            this.pnlDistributionServer.Name = "pnlDistributionServer";
            this.pnlDistributionServer.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1152, 465, 250, 350);
            this.pnlDistributionServer.Root = this.root;
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.AutoWidthInLayoutControl = true;
            this.btnSave.Name = "btnSave";
            this.btnSave.StyleController = this.pnlDistributionServer;
            this.btnSave.Click += new System.EventHandler(this.BtnSaveClick);
            // 
            // btnTestSynchronizeConnection
            // 
            this.btnTestSynchronizeConnection.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnTestSynchronizeConnection, "btnTestSynchronizeConnection");
            this.btnTestSynchronizeConnection.Name = "btnTestSynchronizeConnection";
            this.btnTestSynchronizeConnection.StyleController = this.pnlDistributionServer;
            this.btnTestSynchronizeConnection.Click += new System.EventHandler(this.BtnTestPublishConnectionClick);
            // 
            // uxSynchronizeCredentials
            // 
            resources.ApplyResources(this.uxSynchronizeCredentials, "uxSynchronizeCredentials");
            this.uxSynchronizeCredentials.Name = "uxSynchronizeCredentials";
            this.uxSynchronizeCredentials.ServiceCredentialsOnly = true;
            this.uxSynchronizeCredentials.ShowClearButton = true;
            // 
            // lblAssignSynchronizeCreds
            // 
            resources.ApplyResources(this.lblAssignSynchronizeCreds, "lblAssignSynchronizeCreds");
            this.lblAssignSynchronizeCreds.Name = "lblAssignSynchronizeCreds";
            this.lblAssignSynchronizeCreds.StyleController = this.pnlDistributionServer;
            // 
            // txtSynchronizePath
            // 
            resources.ApplyResources(this.txtSynchronizePath, "txtSynchronizePath");
            this.txtSynchronizePath.MaxLength = 0;
            this.txtSynchronizePath.Name = "txtSynchronizePath";
            this.txtSynchronizePath.StyleController = this.pnlDistributionServer;
            this.txtSynchronizePath.UseSystemPasswordChar = false;
            this.txtSynchronizePath.TextChanged += new System.EventHandler(this.TxtPublisherUncTextChanged);
            // 
            // btnBrowseSynchronize
            // 
            this.btnBrowseSynchronize.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnBrowseSynchronize, "btnBrowseSynchronize");
            this.btnBrowseSynchronize.Name = "btnBrowseSynchronize";
            this.btnBrowseSynchronize.StyleController = this.pnlDistributionServer;
            this.btnBrowseSynchronize.Click += new System.EventHandler(this.BtnBrowsePublisherClick);
            // 
            // btnTestClientConnection
            // 
            this.btnTestClientConnection.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnTestClientConnection, "btnTestClientConnection");
            this.btnTestClientConnection.Name = "btnTestClientConnection";
            this.btnTestClientConnection.StyleController = this.pnlDistributionServer;
            this.btnTestClientConnection.Click += new System.EventHandler(this.BtnTestClientConnectionClick);
            // 
            // uxClientCredentials
            // 
            resources.ApplyResources(this.uxClientCredentials, "uxClientCredentials");
            this.uxClientCredentials.Name = "uxClientCredentials";
            this.uxClientCredentials.ServiceCredentialsOnly = true;
            this.uxClientCredentials.ShowClearButton = true;
            // 
            // chkAutoSync
            // 
            this.chkAutoSync.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkAutoSync, "chkAutoSync");
            this.chkAutoSync.Name = "chkAutoSync";
            this.chkAutoSync.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkAutoSync.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.chkAutoSync.Properties.Appearance.Options.UseBackColor = true;
            this.chkAutoSync.Properties.AutoWidth = true;
            this.chkAutoSync.Properties.Caption = resources.GetString("chkAutoSync.Properties.Caption");
            this.chkAutoSync.StyleController = this.pnlDistributionServer;
            // 
            // numPort
            // 
            resources.ApplyResources(this.numPort, "numPort");
            this.numPort.Name = "numPort";
            this.numPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numPort.Properties.DisplayFormat.FormatString = "d";
            this.numPort.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numPort.Properties.EditFormat.FormatString = "d";
            this.numPort.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numPort.Properties.IsFloatValue = false;
            this.numPort.Properties.Mask.EditMask = ((string)(resources.GetObject("numPort.Properties.Mask.EditMask")));
            this.numPort.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numPort.StyleController = this.pnlDistributionServer;
            this.numPort.Value = 80D;
            // 
            // lblAssignClientCreds
            // 
            resources.ApplyResources(this.lblAssignClientCreds, "lblAssignClientCreds");
            this.lblAssignClientCreds.Name = "lblAssignClientCreds";
            this.lblAssignClientCreds.StyleController = this.pnlDistributionServer;
            // 
            // chkSpecifiedPort
            // 
            resources.ApplyResources(this.chkSpecifiedPort, "chkSpecifiedPort");
            this.chkSpecifiedPort.AutoSizeInLayoutControl = true;
            this.chkSpecifiedPort.Name = "chkSpecifiedPort";
            this.chkSpecifiedPort.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkSpecifiedPort.Properties.AutoWidth = true;
            this.chkSpecifiedPort.Properties.Caption = resources.GetString("chkSpecifiedPort.Properties.Caption");
            this.chkSpecifiedPort.StyleController = this.pnlDistributionServer;
            this.chkSpecifiedPort.CheckedChanged += new System.EventHandler(this.ChkSpecifiedPortCheckedChanged);
            // 
            // chkSSL
            // 
            resources.ApplyResources(this.chkSSL, "chkSSL");
            this.chkSSL.AutoSizeInLayoutControl = true;
            this.chkSSL.Name = "chkSSL";
            this.chkSSL.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkSSL.Properties.AutoWidth = true;
            this.chkSSL.Properties.Caption = resources.GetString("chkSSL.Properties.Caption");
            this.chkSSL.StyleController = this.pnlDistributionServer;
            // 
            // btnBrowseClient
            // 
            this.btnBrowseClient.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnBrowseClient, "btnBrowseClient");
            this.btnBrowseClient.Name = "btnBrowseClient";
            this.btnBrowseClient.StyleController = this.pnlDistributionServer;
            this.btnBrowseClient.Click += new System.EventHandler(this.BtnBrowseClientClick);
            // 
            // rbClientUseAuthenticatedHttp
            // 
            resources.ApplyResources(this.rbClientUseAuthenticatedHttp, "rbClientUseAuthenticatedHttp");
            this.rbClientUseAuthenticatedHttp.AutoSizeInLayoutControl = true;
            this.rbClientUseAuthenticatedHttp.Name = "rbClientUseAuthenticatedHttp";
            this.rbClientUseAuthenticatedHttp.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbClientUseAuthenticatedHttp.Properties.Caption = resources.GetString("rbClientUseAuthenticatedHttp.Properties.Caption");
            this.rbClientUseAuthenticatedHttp.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio31;
            this.rbClientUseAuthenticatedHttp.StyleController = this.pnlDistributionServer;
            this.rbClientUseAuthenticatedHttp.TabStop = false;
            this.rbClientUseAuthenticatedHttp.CheckedChanged += new System.EventHandler(this.RbClientUseAuthenticatedHttpCheckedChanged);
            // 
            // txtClientUri
            // 
            resources.ApplyResources(this.txtClientUri, "txtClientUri");
            this.txtClientUri.MaxLength = 0;
            this.txtClientUri.Name = "txtClientUri";
            this.txtClientUri.StyleController = this.pnlDistributionServer;
            this.txtClientUri.UseSystemPasswordChar = false;
            // 
            // rbClientUseHttp
            // 
            resources.ApplyResources(this.rbClientUseHttp, "rbClientUseHttp");
            this.rbClientUseHttp.AutoSizeInLayoutControl = true;
            this.rbClientUseHttp.Name = "rbClientUseHttp";
            this.rbClientUseHttp.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbClientUseHttp.Properties.Caption = resources.GetString("rbClientUseHttp.Properties.Caption");
            this.rbClientUseHttp.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio31;
            this.rbClientUseHttp.StyleController = this.pnlDistributionServer;
            this.rbClientUseHttp.TabStop = false;
            this.rbClientUseHttp.CheckedChanged += new System.EventHandler(this.RbClientUseHttpCheckedChanged);
            // 
            // rbClientUseUnc
            // 
            resources.ApplyResources(this.rbClientUseUnc, "rbClientUseUnc");
            this.rbClientUseUnc.AutoSizeInLayoutControl = true;
            this.rbClientUseUnc.Name = "rbClientUseUnc";
            this.rbClientUseUnc.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbClientUseUnc.Properties.Caption = resources.GetString("rbClientUseUnc.Properties.Caption");
            this.rbClientUseUnc.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio31;
            this.rbClientUseUnc.StyleController = this.pnlDistributionServer;
            this.rbClientUseUnc.CheckedChanged += new System.EventHandler(this.RbClientUseUncCheckedChanged);
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Properties.MaxLength = 50;
            this.txtName.StyleController = this.pnlDistributionServer;
            this.txtName.UseSystemPasswordChar = false;
            // 
            // root
            // 
            resources.ApplyResources(this.root, "root");
            this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.root.GroupBordersVisible = false;
            this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcTxtName,
            this.grpSynchronize,
            this.grpClient,
            this.emptySpaceItem3});
            this.root.Name = "Root";
            this.root.Size = new System.Drawing.Size(675, 569);
            this.root.TextVisible = false;
            // 
            // lcTxtName
            // 
            this.lcTxtName.Control = this.txtName;
            this.lcTxtName.Location = new System.Drawing.Point(0, 0);
            this.lcTxtName.Name = "lcTxtName";
            this.lcTxtName.Size = new System.Drawing.Size(327, 24);
            resources.ApplyResources(this.lcTxtName, "lcTxtName");
            this.lcTxtName.TextSize = new System.Drawing.Size(50, 13);
            // 
            // grpSynchronize
            // 
            resources.ApplyResources(this.grpSynchronize, "grpSynchronize");
            this.grpSynchronize.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcUxSynchronizeCredentials,
            this.lcLblAssignSynchronizeCreds,
            this.lcBtnBrowseSynchronize,
            this.lcTxtSynchronizePath,
            this.lcBtnCancel,
            this.lcBtnSave,
            this.emptySpaceItem1,
            this.lcBtnTestSynchronizeConnection,
            this.lcChkAutoSync,
            this.emptySpaceItem6,
            this.emptySpaceItem2});
            this.grpSynchronize.Location = new System.Drawing.Point(0, 270);
            this.grpSynchronize.Name = "grpSynchronize";
            this.grpSynchronize.Size = new System.Drawing.Size(655, 279);
            // 
            // lcUxSynchronizeCredentials
            // 
            this.lcUxSynchronizeCredentials.Control = this.uxSynchronizeCredentials;
            this.lcUxSynchronizeCredentials.Location = new System.Drawing.Point(0, 57);
            this.lcUxSynchronizeCredentials.Name = "lcUxSynchronizeCredentials";
            this.lcUxSynchronizeCredentials.Size = new System.Drawing.Size(631, 68);
            this.lcUxSynchronizeCredentials.TextSize = new System.Drawing.Size(0, 0);
            this.lcUxSynchronizeCredentials.TextVisible = false;
            // 
            // lcLblAssignSynchronizeCreds
            // 
            this.lcLblAssignSynchronizeCreds.Control = this.lblAssignSynchronizeCreds;
            this.lcLblAssignSynchronizeCreds.Location = new System.Drawing.Point(0, 40);
            this.lcLblAssignSynchronizeCreds.Name = "lcLblAssignSynchronizeCreds";
            this.lcLblAssignSynchronizeCreds.Size = new System.Drawing.Size(631, 17);
            this.lcLblAssignSynchronizeCreds.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblAssignSynchronizeCreds.TextVisible = false;
            // 
            // lcBtnBrowseSynchronize
            // 
            this.lcBtnBrowseSynchronize.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lcBtnBrowseSynchronize.Control = this.btnBrowseSynchronize;
            resources.ApplyResources(this.lcBtnBrowseSynchronize, "lcBtnBrowseSynchronize");
            this.lcBtnBrowseSynchronize.Location = new System.Drawing.Point(604, 0);
            this.lcBtnBrowseSynchronize.Name = "lcBtnBrowseSynchronize";
            this.lcBtnBrowseSynchronize.Size = new System.Drawing.Size(27, 40);
            this.lcBtnBrowseSynchronize.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnBrowseSynchronize.TextVisible = false;
            // 
            // lcTxtSynchronizePath
            // 
            this.lcTxtSynchronizePath.Control = this.txtSynchronizePath;
            this.lcTxtSynchronizePath.Location = new System.Drawing.Point(0, 0);
            this.lcTxtSynchronizePath.Name = "lcTxtSynchronizePath";
            this.lcTxtSynchronizePath.Size = new System.Drawing.Size(604, 40);
            resources.ApplyResources(this.lcTxtSynchronizePath, "lcTxtSynchronizePath");
            this.lcTxtSynchronizePath.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcTxtSynchronizePath.TextSize = new System.Drawing.Size(50, 13);
            // 
            // lcBtnCancel
            // 
            this.lcBtnCancel.Control = this.btnCancel;
            this.lcBtnCancel.Location = new System.Drawing.Point(552, 206);
            this.lcBtnCancel.Name = "lcBtnCancel";
            this.lcBtnCancel.Size = new System.Drawing.Size(79, 27);
            this.lcBtnCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnCancel.TextVisible = false;
            // 
            // lcBtnSave
            // 
            this.lcBtnSave.Control = this.btnSave;
            this.lcBtnSave.Location = new System.Drawing.Point(473, 206);
            this.lcBtnSave.Name = "lcBtnSave";
            this.lcBtnSave.Size = new System.Drawing.Size(79, 27);
            this.lcBtnSave.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnSave.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 206);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(473, 27);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcBtnTestSynchronizeConnection
            // 
            this.lcBtnTestSynchronizeConnection.Control = this.btnTestSynchronizeConnection;
            this.lcBtnTestSynchronizeConnection.Location = new System.Drawing.Point(0, 125);
            this.lcBtnTestSynchronizeConnection.Name = "lcBtnTestSynchronizeConnection";
            this.lcBtnTestSynchronizeConnection.Size = new System.Drawing.Size(631, 27);
            resources.ApplyResources(this.lcBtnTestSynchronizeConnection, "lcBtnTestSynchronizeConnection");
            this.lcBtnTestSynchronizeConnection.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnTestSynchronizeConnection.TextVisible = false;
            // 
            // lcChkAutoSync
            // 
            this.lcChkAutoSync.Control = this.chkAutoSync;
            this.lcChkAutoSync.Location = new System.Drawing.Point(0, 172);
            this.lcChkAutoSync.Name = "lcChkAutoSync";
            this.lcChkAutoSync.Size = new System.Drawing.Size(631, 24);
            this.lcChkAutoSync.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkAutoSync.TextVisible = false;
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.AllowHotTrack = false;
            this.emptySpaceItem6.Location = new System.Drawing.Point(0, 152);
            this.emptySpaceItem6.MinSize = new System.Drawing.Size(10, 20);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(631, 20);
            this.emptySpaceItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // grpClient
            // 
            resources.ApplyResources(this.grpClient, "grpClient");
            this.grpClient.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcUxClientCredentials,
            this.lcLblAssignClientCreds,
            this.lcBtnBrowseClient,
            this.lcTxtClientUri,
            this.lcNumPort,
            this.lcRbClientUseAuthenticatedHttp,
            this.lcChkSSL,
            this.lcChkSpecifiedPort,
            this.lcRbClientUseHttp,
            this.lcRbClientUseUnc,
            this.emptySpaceItem4,
            this.emptySpaceItem5,
            this.lcBtnTestClientConnection});
            this.grpClient.Location = new System.Drawing.Point(0, 24);
            this.grpClient.Name = "grpClient";
            this.grpClient.Size = new System.Drawing.Size(655, 246);
            // 
            // lcUxClientCredentials
            // 
            this.lcUxClientCredentials.Control = this.uxClientCredentials;
            this.lcUxClientCredentials.Location = new System.Drawing.Point(0, 105);
            this.lcUxClientCredentials.Name = "lcUxClientCredentials";
            this.lcUxClientCredentials.Size = new System.Drawing.Size(631, 68);
            this.lcUxClientCredentials.TextSize = new System.Drawing.Size(0, 0);
            this.lcUxClientCredentials.TextVisible = false;
            // 
            // lcLblAssignClientCreds
            // 
            this.lcLblAssignClientCreds.Control = this.lblAssignClientCreds;
            this.lcLblAssignClientCreds.Location = new System.Drawing.Point(0, 88);
            this.lcLblAssignClientCreds.Name = "lcLblAssignClientCreds";
            this.lcLblAssignClientCreds.Size = new System.Drawing.Size(631, 17);
            this.lcLblAssignClientCreds.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblAssignClientCreds.TextVisible = false;
            // 
            // lcBtnBrowseClient
            // 
            this.lcBtnBrowseClient.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lcBtnBrowseClient.Control = this.btnBrowseClient;
            resources.ApplyResources(this.lcBtnBrowseClient, "lcBtnBrowseClient");
            this.lcBtnBrowseClient.Location = new System.Drawing.Point(604, 48);
            this.lcBtnBrowseClient.Name = "lcBtnBrowseClient";
            this.lcBtnBrowseClient.Size = new System.Drawing.Size(27, 40);
            this.lcBtnBrowseClient.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnBrowseClient.TextVisible = false;
            // 
            // lcTxtClientUri
            // 
            this.lcTxtClientUri.Control = this.txtClientUri;
            this.lcTxtClientUri.Location = new System.Drawing.Point(0, 48);
            this.lcTxtClientUri.Name = "lcTxtClientUri";
            this.lcTxtClientUri.Size = new System.Drawing.Size(604, 40);
            resources.ApplyResources(this.lcTxtClientUri, "lcTxtClientUri");
            this.lcTxtClientUri.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcTxtClientUri.TextSize = new System.Drawing.Size(50, 13);
            // 
            // lcNumPort
            // 
            this.lcNumPort.Control = this.numPort;
            this.lcNumPort.Location = new System.Drawing.Point(276, 24);
            this.lcNumPort.Name = "lcNumPort";
            this.lcNumPort.Size = new System.Drawing.Size(120, 24);
            this.lcNumPort.TextSize = new System.Drawing.Size(0, 0);
            this.lcNumPort.TextVisible = false;
            // 
            // lcRbClientUseAuthenticatedHttp
            // 
            this.lcRbClientUseAuthenticatedHttp.Control = this.rbClientUseAuthenticatedHttp;
            this.lcRbClientUseAuthenticatedHttp.Location = new System.Drawing.Point(159, 0);
            this.lcRbClientUseAuthenticatedHttp.Name = "lcRbClientUseAuthenticatedHttp";
            this.lcRbClientUseAuthenticatedHttp.Size = new System.Drawing.Size(123, 24);
            this.lcRbClientUseAuthenticatedHttp.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbClientUseAuthenticatedHttp.TextVisible = false;
            // 
            // lcChkSSL
            // 
            this.lcChkSSL.Control = this.chkSSL;
            this.lcChkSSL.Location = new System.Drawing.Point(48, 24);
            this.lcChkSSL.Name = "lcChkSSL";
            this.lcChkSSL.Size = new System.Drawing.Size(111, 24);
            this.lcChkSSL.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkSSL.TextVisible = false;
            // 
            // lcChkSpecifiedPort
            // 
            this.lcChkSpecifiedPort.Control = this.chkSpecifiedPort;
            this.lcChkSpecifiedPort.Location = new System.Drawing.Point(159, 24);
            this.lcChkSpecifiedPort.Name = "lcChkSpecifiedPort";
            this.lcChkSpecifiedPort.Size = new System.Drawing.Size(117, 24);
            this.lcChkSpecifiedPort.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkSpecifiedPort.TextVisible = false;
            // 
            // lcRbClientUseHttp
            // 
            this.lcRbClientUseHttp.Control = this.rbClientUseHttp;
            this.lcRbClientUseHttp.Location = new System.Drawing.Point(48, 0);
            this.lcRbClientUseHttp.Name = "lcRbClientUseHttp";
            this.lcRbClientUseHttp.Size = new System.Drawing.Size(111, 24);
            this.lcRbClientUseHttp.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbClientUseHttp.TextVisible = false;
            // 
            // lcRbClientUseUnc
            // 
            this.lcRbClientUseUnc.Control = this.rbClientUseUnc;
            this.lcRbClientUseUnc.Location = new System.Drawing.Point(0, 0);
            this.lcRbClientUseUnc.Name = "lcRbClientUseUnc";
            this.lcRbClientUseUnc.Size = new System.Drawing.Size(48, 48);
            this.lcRbClientUseUnc.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbClientUseUnc.TextVisible = false;
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.Location = new System.Drawing.Point(282, 0);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(349, 24);
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.AllowHotTrack = false;
            this.emptySpaceItem5.Location = new System.Drawing.Point(396, 24);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(235, 24);
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcBtnTestClientConnection
            // 
            this.lcBtnTestClientConnection.Control = this.btnTestClientConnection;
            this.lcBtnTestClientConnection.Location = new System.Drawing.Point(0, 173);
            this.lcBtnTestClientConnection.Name = "lcBtnTestClientConnection";
            this.lcBtnTestClientConnection.Size = new System.Drawing.Size(631, 27);
            resources.ApplyResources(this.lcBtnTestClientConnection, "lcBtnTestClientConnection");
            this.lcBtnTestClientConnection.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnTestClientConnection.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(327, 0);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(328, 24);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ep
            // 
            this.ep.ContainerControl = this;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 196);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(631, 10);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // DistributionServerEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlDistributionServer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DistributionServerEditor";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pnlDistributionServer)).EndInit();
            this.pnlDistributionServer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtSynchronizePath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoSync.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSpecifiedPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSSL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbClientUseAuthenticatedHttp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtClientUri.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbClientUseHttp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbClientUseUnc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSynchronize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxSynchronizeCredentials)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblAssignSynchronizeCreds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnBrowseSynchronize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtSynchronizePath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnTestSynchronizeConnection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkAutoSync)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpClient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxClientCredentials)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblAssignClientCreds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnBrowseClient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtClientUri)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbClientUseAuthenticatedHttp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkSSL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkSpecifiedPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbClientUseHttp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbClientUseUnc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnTestClientConnection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
