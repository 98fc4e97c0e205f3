/*
 * Provides an options page that switches a console proxy on or off and chooses stored credentials
 * for it: one for the signed-in user and one for the service. An EnvironmentSettingsController
 * must be supplied through the constructor or Bind before OnLoadAsync runs. Loading reads the
 * saved flag and credentials into the controls, and only then attaches the change handlers.
 * SaveAsync writes the flag back, calls RemoveProxyCredentialUsageAsync, then records a usage for
 * each selected credential and configures ProxyConfiguration. Credential list messages refresh the
 * pickers, and two buttons run connectivity checks with or without the proxy.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Core.Net;
using MELRERO.Data.Services.Credentials;
using MELRERO.Protect.Forms.Credentials;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.UserControls;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.BusinessObjects;

namespace MELRERO.Protect.Forms.Options
{
    /// <summary>
    /// Shows Proxy options under Options Settings.
    /// </summary>
    public sealed class ProxyOptions : OptionsPageBase,
        IListener<CredentialListUpdatedMessage>
    {
        /// <summary>
        /// Gives access to stored credentials and certificate users; stays null when the page is
        /// built in design mode.
        /// </summary>
        private readonly ICredentialController _credentialController;
        /// <summary>
        /// Must be set before OnLoadAsync, which throws otherwise; SaveAsync writes the proxy flag
        /// into it.
        /// </summary>
        private EnvironmentSettingsController _environmentSettings;

        private System.ComponentModel.IContainer components;
        private STLabel lblProxyDescription;
        private STCheckBox chkUseProxy;
        private STSimpleButton btnCheckProxy;
        private STSimpleButton btnProxyConsoleTest;
        private STHelpButton btnHelp;
        private STLayoutControl grpProxy;
        private STLayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem lcLblProxyDescription;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnCheckProxy;
        private DevExpress.XtraLayout.LayoutControlItem lcChkUseProxy;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnProxyConsoleTest;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnHelp;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        /// <summary>
        /// The credential chosen here is passed to ProxyConfiguration on save and is the one used
        /// by the console test button.
        /// </summary>
        private AssignCredential uxUserProxyCredentials;
        /// <summary>
        /// Limited to service credentials by InitializeComponent; on save it is recorded as a usage
        /// for the service user only.
        /// </summary>
        private AssignCredential uxServiceProxyCredentials;
        private DevExpress.XtraLayout.LayoutControlItem lcUxProxyServiceCredentials;
        private DevExpress.XtraLayout.LayoutControlItem lcUxUserProxyCredentials;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProxyOptions"/> class.
        /// Note: This constructor is here so we can view this form in design mode.
        /// </summary>
        public ProxyOptions()
        {
            this.InitializeComponent();
            // Outside the designer, subscribe for credential list updates and create the
            // controller; in design mode both stay unset.
            if (!this.IsActuallyDesignMode())
            {
                StateEventAggregator.Subscribe<CredentialListUpdatedMessage>(this);
                this._credentialController = CredentialController.Create();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProxyOptions"/> class.
        /// </summary>
        public ProxyOptions(EnvironmentSettingsController environmentSettings)
        {
            // Stored before InitializeComponent; Bind can replace it later.
            this._environmentSettings = environmentSettings;
            this.InitializeComponent();

            if (!this.IsActuallyDesignMode())
            {
                StateEventAggregator.Subscribe<CredentialListUpdatedMessage>(this);
                this._credentialController = CredentialController.Create();
            }
        }

        /// <summary>
        /// Bind to the environment settings.
        /// </summary>
        /// <param name="environmentSettings">The environment settings controller.</param>
        public void Bind(EnvironmentSettingsController environmentSettings)
        {
            // Rejects null, so a bound page keeps a settings controller.
            Argument.NotNull(environmentSettings, "environmentSettings");
            this._environmentSettings = environmentSettings;
        }

        /// <summary>
        /// Save the settings for this page.
        /// </summary>
        public async Task<bool> SaveAsync(CancellationToken cancellationToken)
        {
            // Written before the try, so the flag is kept even when saving credentials fails and
            // false is returned.
            this._environmentSettings.ConsoleProxyEnabled = this.chkUseProxy.Checked;
            try
            {
                // Earlier usages are removed first, so only the selections made now are recorded;
                // with the box unchecked nothing is added back.
                await ConsoleProxyCredentialController.RemoveProxyCredentialUsageAsync(cancellationToken).ConfigureAwait(true);
                if (this.chkUseProxy.Checked)
                {
                    // With a user credential selected, a usage is recorded for the current
                    // certificate user and the credential is given to the proxy. With none
                    // selected, the proxy runs with empty credentials.
                    EnvelopedCmsUserCredential userCredential = this.uxUserProxyCredentials.SelectedCredential;
                    if (userCredential != null)
                    {
                        var user = this._credentialController.UserCertificateManagerAdapter.GetCurrent();
                        var usage = UserCredentialUsage.Create(userCredential.Uid, user.SubjectKeyIdentifier, UserCredentialUsageType.FileDownload, UserCredentialUsageType.FileDownload);
                        await this._credentialController.AddUsageAsync(usage, userCredential.ToAccessType(user), cancellationToken).ConfigureAwait(true);

                        ProxyConfiguration.Configure(new ProxyCredentials(userCredential.ToCredential()));
                    }
                    else
                    {
                        ProxyConfiguration.Configure(ProxyCredentials.Empty);
                    }

                    EnvelopedCmsUserCredential serviceCredential = this.uxServiceProxyCredentials.SelectedCredential;
                    if (serviceCredential != null)
                    {
                        // The service credential's usage is tied to the service user's key
                        // identifier; ProxyConfiguration is not changed for it.
                        CredentialUser user = this._credentialController.UserCertificateManagerAdapter.GetForService();
                        UserCredentialUsage usage = UserCredentialUsage.Create(serviceCredential.Uid, user.SubjectKeyIdentifier, UserCredentialUsageType.FileDownload, UserCredentialUsageType.FileDownload);
                        await this._credentialController.AddUsageAsync(usage, serviceCredential.ToAccessType(user), cancellationToken).ConfigureAwait(true);
                    }
                }
                else
                {
                    // Unchecked passes null, which differs from the ProxyCredentials.Empty used
                    // when the proxy is on without a user credential.
                    ProxyConfiguration.Configure(null);
                }
            }
            catch (UserViewableException uex)
            {
                // Only UserViewableException is handled here; any other exception reaches the
                // caller. A false result tells the caller the save did not complete.
                Trace.Out().Error(uex);
                UserPrompt.InformServiceCannotBeReach(
                    this,
                    FormResources.FailedToSaveOptions);

                return false;
            }

            return true;
        }

        /// <inheritdoc />
        protected override async Task OnLoadAsync()
        {
            // Neither constructor argument nor Bind supplied the settings.
            if (this._environmentSettings == null)
                throw new InvalidOperationException(FormResources.EnvironmentSettingsMustBeBound);

            // Both saved credentials are looked up before any control is touched.
            EnvelopedCmsUserCredential userProxyCredential = await this._credentialController.FindProxyCredentialAsync(CancellationToken.None).ConfigureAwait(true);
            EnvelopedCmsUserCredential serviceProxyCredential = await this._credentialController.FindServiceUserCredentialByUsageAsync(UserCredentialUsageType.FileDownload, UserCredentialUsageType.FileDownload, CancellationToken.None).ConfigureAwait(true);

            // Values are set before any handler is attached. Loading therefore neither marks the
            // page changed nor sets RequiresStartConfigurationChanged.
            this.chkUseProxy.Checked = this._environmentSettings.ConsoleProxyEnabled;
            await this.uxUserProxyCredentials.SetCredentialsAndSelectAsync(userProxyCredential, CancellationToken.None).ConfigureAwait(true);
            await this.uxServiceProxyCredentials.SetCredentialsAndSelectAsync(serviceProxyCredential, CancellationToken.None).ConfigureAwait(true);
            this.btnProxyConsoleTest.Enabled = this.chkUseProxy.Checked;
            this.uxUserProxyCredentials.Enabled = this.chkUseProxy.Checked;
            this.uxServiceProxyCredentials.Enabled = this.chkUseProxy.Checked;
            this.ToggleProxyInputControls();
            this.btnProxyConsoleTest.Click += this.BtnProxyConsoleTestClick;
            this.btnCheckProxy.Click += this.BtnCheckProxyClick;
            this.chkUseProxy.CheckedChanged += this.ChkUseProxyCheckStateChanged;
            this.uxUserProxyCredentials.SelectedCredentialChanged += this.UxUserProxyCredentialChanged;
            this.uxServiceProxyCredentials.SelectedCredentialChanged += this.UxServiceProxyCredentialChanged;
        }

        /// <inheritdoc/>
        protected override void SetResources()
        {
            this.btnHelp.SetImage(SvgImages.Help);
            // Fills the description's placeholder with the product name.
            this.lblProxyDescription.Text = string.Format(CultureInfo.CurrentCulture, FormResources.ProxyDescription_1, Branding.Branded.ProductNameUnlicensedWithoutBrand);
        }

        /// <inheritdoc/>
        protected override void RestrictViewByLicense()
        {
            // No license restrictions.
        }

        /// <inheritdoc />
        public void StopListening()
        {
            // Called from Dispose, so the aggregator stops delivering updates to a disposed page.
            StateEventAggregator.Unsubscribe<CredentialListUpdatedMessage>(this);
        }

        /// <inheritdoc />
        public async void Receive(CredentialListUpdatedMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, "receivedEvent");

            if (this.IsActuallyDesignMode())
                return;

            // The sender is needed to tell which picker raised the update, so messages without one
            // are ignored.
            if (receivedEvent.Sender == null)
                return;

            await this.UpdateCredentialListsAsync(receivedEvent.Sender, CancellationToken.None).ConfigureAwait(true);
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            // Marks the page canceled before teardown. A console test still awaiting its result
            // then logs the result instead of showing a message box.
            this.SetCanceled();
            this.StopListening();
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private async void BtnCheckProxyClick(object sender, EventArgs e)
        {
            using (new WaitCursor())
            {
                // Checks connectivity without any proxy. True selects ProxyNotRequired_1 and false
                // selects ProxyRequired_1; either is formatted with the application name.
                string messageToDisplay = await ConsoleProxyCredentialController.ConnectedToInternetWithoutProxyAsync(CancellationToken.None).ConfigureAwait(true) ? FormResources.ProxyNotRequired_1 : FormResources.ProxyRequired_1;

                string caption = FormResources.ProxyTest;

                STMessageBox.ShowInformation(this, caption, string.Format(CultureInfo.CurrentCulture, messageToDisplay, PropertiesController.GetApplicationName()));
            }
        }

        private void BtnHelpProxyClick(object sender, EventArgs e)
        {
            HelpController.ShowHelp(445);
        }

        private async void BtnProxyConsoleTestClick(object sender, EventArgs e)
        {
            // Only the user picker's selection is tested; the service credential plays no part.
            await this.TestConsoleProxyCredAsync(this.uxUserProxyCredentials.SelectedCredential, CancellationToken.None).ConfigureAwait(true);
        }

        private void ChkUseProxyCheckStateChanged(object sender, EventArgs e)
        {
            // Any toggle of the box flags a needed start-configuration change, marks the page
            // changed and updates the dependent controls.
            AdministrationServiceController.RequiresStartConfigurationChanged = true;
            this.OnChangeMade(sender, e);
            this.ToggleProxyInputControls();
        }

        private async Task TestConsoleProxyCredAsync(EnvelopedCmsUserCredential selectedCredential, CancellationToken cancellationToken)
        {
            // No selection yields ProxyCredentials.Empty, so the test still runs through the
            // proxy, just without credentials.
            ProxyCredentials proxyCred = selectedCredential == null ? ProxyCredentials.Empty : new ProxyCredentials(selectedCredential.ToCredential());

            this.StartBusyIndicator();
            bool connectToInternet;

            // The finally block stops the busy indicator even if the check throws; the exception
            // then propagates to the click handler.
            try
            {
                connectToInternet = await ConsoleProxyCredentialController.ConnectedToInternetAsync(proxyCred, cancellationToken).ConfigureAwait(true);
            }
            finally
            {
                this.StopBusyIndicator();
            }

            if (connectToInternet)
            {
                string displayMessage = string.Format(CultureInfo.CurrentCulture, FormResources.CanConnectToInternet_1, PropertiesController.GetApplicationName());

                // If the page was canceled while the check ran, the outcome is only logged.
                if (this.Canceled)
                {
                    Trace.Out().Information(displayMessage);
                    return;
                }

                STMessageBox.ShowInformation(this, FormResources.ProxyTest, displayMessage);
            }
            else
            {
                string displayMessage = string.Format(CultureInfo.CurrentCulture, FormResources.CannotConnectToInternet_1, PropertiesController.GetApplicationName());

                if (this.Canceled)
                {
                    Trace.Out().Information(displayMessage);
                    return;
                }

                // ShowError takes the message before the caption, the reverse of ShowInformation.
                STMessageBox.ShowError(this, displayMessage, FormResources.ProxyTest);
            }
        }

        /// <summary>
        /// One switch for the three proxy-dependent controls; the check-proxy button stays enabled
        /// either way.
        /// </summary>
        private void ToggleProxyInputControls()
        {
            this.uxUserProxyCredentials.Enabled = this.chkUseProxy.Checked;
            this.btnProxyConsoleTest.Enabled = this.chkUseProxy.Checked;
            this.uxServiceProxyCredentials.Enabled = this.chkUseProxy.Checked;
        }

        private async Task UpdateCredentialListsAsync(object sender, CancellationToken cancellationToken)
        {
            // Example: if the user picker raised the update, only the service picker reloads. If
            // the sender is neither picker, both reload.
            var otherProxies = new[] { this.uxUserProxyCredentials, this.uxServiceProxyCredentials };

            foreach (AssignCredential cr in otherProxies.Where(c => sender != c))
            {
                // Reloads the list while keeping the current selection.
                await cr.SetCredentialsAndSelectAsync(cr.SelectedCredential, cancellationToken).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Either picker's change marks the page changed, so the host knows to save.
        /// </summary>
        private void UxServiceProxyCredentialChanged(object sender, CredentialEventArgs e)
        {
            OnChangeMade(sender, e);
        }

        private void UxUserProxyCredentialChanged(object sender, CredentialEventArgs e)
        {
            OnChangeMade(sender, e);
        }

        /// <summary>
        /// Builds the controls and places them in a layout whose root is 967 by 582. Only the help
        /// button's click is wired here; the other handlers are attached in OnLoadAsync.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProxyOptions));
            this.btnHelp = new STHelpButton();
            this.grpProxy = new STLayoutControl();
            this.uxUserProxyCredentials = new AssignCredential();
            this.uxServiceProxyCredentials = new AssignCredential();
            this.btnProxyConsoleTest = new STSimpleButton();
            this.lblProxyDescription = new STLabel();
            this.chkUseProxy = new STCheckBox();
            this.btnCheckProxy = new STSimpleButton();
            this.Root = new STLayoutControlGroup();
            this.lcLblProxyDescription = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnCheckProxy = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkUseProxy = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnHelp = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcBtnProxyConsoleTest = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcUxProxyServiceCredentials = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcUxUserProxyCredentials = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)this.grpProxy).BeginInit();
            this.grpProxy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.chkUseProxy.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.Root).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lcLblProxyDescription).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lcBtnCheckProxy).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lcChkUseProxy).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lcBtnHelp).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.emptySpaceItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lcBtnProxyConsoleTest).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lcUxProxyServiceCredentials).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lcUxUserProxyCredentials).BeginInit();
            this.SuspendLayout();
            //
            // btnHelp
            //
            this.btnHelp.AllowFocus = false;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.StyleController = this.grpProxy;
            this.btnHelp.Click += this.BtnHelpProxyClick;
            //
            // grpProxy
            //
            this.grpProxy.AllowCustomization = false;
            this.grpProxy.Controls.Add(this.uxUserProxyCredentials);
            this.grpProxy.Controls.Add(this.uxServiceProxyCredentials);
            this.grpProxy.Controls.Add(this.btnHelp);
            this.grpProxy.Controls.Add(this.btnProxyConsoleTest);
            this.grpProxy.Controls.Add(this.lblProxyDescription);
            this.grpProxy.Controls.Add(this.chkUseProxy);
            this.grpProxy.Controls.Add(this.btnCheckProxy);
            resources.ApplyResources(this.grpProxy, "grpProxy");
            this.grpProxy.Name = "grpProxy";
            this.grpProxy.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1019, 191, 250, 350);
            this.grpProxy.Root = this.Root;
            //
            // uxUserProxyCredentials
            //
            this.uxUserProxyCredentials.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.uxUserProxyCredentials.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.uxUserProxyCredentials, "uxUserProxyCredentials");
            this.uxUserProxyCredentials.Name = "uxUserProxyCredentials";
            //
            // uxServiceProxyCredentials
            //
            this.uxServiceProxyCredentials.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.uxServiceProxyCredentials.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.uxServiceProxyCredentials, "uxServiceProxyCredentials");
            this.uxServiceProxyCredentials.Name = "uxServiceProxyCredentials";
            this.uxServiceProxyCredentials.ServiceCredentialsOnly = true;
            //
            // btnProxyConsoleTest
            //
            resources.ApplyResources(this.btnProxyConsoleTest, "btnProxyConsoleTest");
            this.btnProxyConsoleTest.AutoWidthInLayoutControl = true;
            this.btnProxyConsoleTest.Name = "btnProxyConsoleTest";
            this.btnProxyConsoleTest.StyleController = this.grpProxy;
            //
            // lblProxyDescription
            //
            resources.ApplyResources(this.lblProxyDescription, "lblProxyDescription");
            this.lblProxyDescription.Name = "lblProxyDescription";
            this.lblProxyDescription.StyleController = this.grpProxy;
            //
            // chkUseProxy
            //
            this.chkUseProxy.AutoSizeInLayoutControl = true;
            this.chkUseProxy.CausesValidation = false;
            resources.ApplyResources(this.chkUseProxy, "chkUseProxy");
            this.chkUseProxy.Name = "chkUseProxy";
            this.chkUseProxy.Properties.AccessibleRole = AccessibleRole.CheckButton;
            this.chkUseProxy.Properties.AutoWidth = true;
            this.chkUseProxy.Properties.Caption = resources.GetString("chkUseProxy.Properties.Caption");
            this.chkUseProxy.StyleController = this.grpProxy;
            //
            // btnCheckProxy
            //
            resources.ApplyResources(this.btnCheckProxy, "btnCheckProxy");
            this.btnCheckProxy.AutoWidthInLayoutControl = true;
            this.btnCheckProxy.Name = "btnCheckProxy";
            this.btnCheckProxy.StyleController = this.grpProxy;
            //
            // Root
            //
            this.Root.AppearanceGroup.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("Root.AppearanceGroup.FontStyleDelta");
            this.Root.AppearanceGroup.Options.UseFont = true;
            resources.ApplyResources(this.Root, "Root");
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
            {
                this.lcLblProxyDescription,
                this.lcBtnCheckProxy,
                this.lcChkUseProxy,
                this.lcBtnHelp,
                this.emptySpaceItem1,
                this.lcBtnProxyConsoleTest,
                this.lcUxProxyServiceCredentials,
                this.lcUxUserProxyCredentials
            });
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(967, 582);
            //
            // lcLblProxyDescription
            //
            this.lcLblProxyDescription.Control = this.lblProxyDescription;
            this.lcLblProxyDescription.Location = new System.Drawing.Point(0, 0);
            this.lcLblProxyDescription.Name = "lcLblProxyDescription";
            this.lcLblProxyDescription.Size = new System.Drawing.Size(454, 50);
            this.lcLblProxyDescription.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblProxyDescription.TextVisible = false;
            //
            // lcBtnCheckProxy
            //
            this.lcBtnCheckProxy.Control = this.btnCheckProxy;
            this.lcBtnCheckProxy.Location = new System.Drawing.Point(0, 50);
            this.lcBtnCheckProxy.Name = "lcBtnCheckProxy";
            this.lcBtnCheckProxy.Size = new System.Drawing.Size(949, 27);
            this.lcBtnCheckProxy.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnCheckProxy.TextVisible = false;
            //
            // lcChkUseProxy
            //
            this.lcChkUseProxy.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcChkUseProxy.Control = this.chkUseProxy;
            this.lcChkUseProxy.Location = new System.Drawing.Point(0, 77);
            this.lcChkUseProxy.Name = "lcChkUseProxy";
            this.lcChkUseProxy.Size = new System.Drawing.Size(76, 27);
            this.lcChkUseProxy.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkUseProxy.TextVisible = false;
            //
            // lcBtnHelp
            //
            this.lcBtnHelp.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lcBtnHelp.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lcBtnHelp.Control = this.btnHelp;
            resources.ApplyResources(this.lcBtnHelp, "lcBtnHelp");
            this.lcBtnHelp.Location = new System.Drawing.Point(454, 0);
            this.lcBtnHelp.Name = "lcBtnHelp";
            this.lcBtnHelp.Size = new System.Drawing.Size(495, 50);
            this.lcBtnHelp.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnHelp.TextVisible = false;
            //
            // emptySpaceItem1
            //
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 272);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(949, 270);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            //
            // lcBtnProxyConsoleTest
            //
            this.lcBtnProxyConsoleTest.Control = this.btnProxyConsoleTest;
            this.lcBtnProxyConsoleTest.Location = new System.Drawing.Point(76, 77);
            this.lcBtnProxyConsoleTest.Name = "lcBtnProxyConsoleTest";
            this.lcBtnProxyConsoleTest.Size = new System.Drawing.Size(873, 27);
            this.lcBtnProxyConsoleTest.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnProxyConsoleTest.TextVisible = false;
            //
            // lcUxProxyServiceCredentials
            //
            this.lcUxProxyServiceCredentials.Control = this.uxServiceProxyCredentials;
            this.lcUxProxyServiceCredentials.Location = new System.Drawing.Point(0, 104);
            this.lcUxProxyServiceCredentials.Name = "lcUxProxyServiceCredentials";
            this.lcUxProxyServiceCredentials.Size = new System.Drawing.Size(949, 84);
            resources.ApplyResources(this.lcUxProxyServiceCredentials, "lcUxProxyServiceCredentials");
            this.lcUxProxyServiceCredentials.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcUxProxyServiceCredentials.TextSize = new System.Drawing.Size(89, 13);
            //
            // lcUxUserProxyCredentials
            //
            this.lcUxUserProxyCredentials.Control = this.uxUserProxyCredentials;
            this.lcUxUserProxyCredentials.Location = new System.Drawing.Point(0, 188);
            this.lcUxUserProxyCredentials.Name = "lcUxUserProxyCredentials";
            this.lcUxUserProxyCredentials.Size = new System.Drawing.Size(949, 84);
            resources.ApplyResources(this.lcUxUserProxyCredentials, "lcUxUserProxyCredentials");
            this.lcUxUserProxyCredentials.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcUxUserProxyCredentials.TextSize = new System.Drawing.Size(89, 13);
            //
            // ProxyOptions
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grpProxy);
            this.Name = "ProxyOptions";
            ((System.ComponentModel.ISupportInitialize)this.grpProxy).EndInit();
            this.grpProxy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.chkUseProxy.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.Root).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.lcLblProxyDescription).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.lcBtnCheckProxy).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.lcChkUseProxy).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.lcBtnHelp).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.emptySpaceItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.lcBtnProxyConsoleTest).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.lcUxProxyServiceCredentials).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.lcUxUserProxyCredentials).EndInit();
            this.ResumeLayout(false);
        }
    }
}
