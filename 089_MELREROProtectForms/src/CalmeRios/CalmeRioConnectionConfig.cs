/*
 * Shows a dialog that picks the credential for a remote connection, either the machine's stored
 * credential or one chosen from a list, and sets whether to add the host to trusted hosts. When
 * the form is shown, it looks up the machine credential by the configuration's managed machine id
 * and uses the result to set which options are available. It then restores the last choice from
 * per-user settings and fills the labels from the configuration. Connect writes the selections
 * into the caller's configuration object and the saved user settings, then closes with OK.
 */
namespace MELRERO.Protect.Forms.CalmeRios
{
	using DevExpress.XtraEditors;
	using DevExpress.XtraLayout;
	using System;
	using System.Configuration;
	using System.ComponentModel;
	using System.Threading;
	using System.Threading.Tasks;
	using MELRERO.BusinessObjects.Security;
	using MELRERO.UI.Controllers.Configuration;
    using MELRERO.UI.Controllers.Credentials;
    using MELRERO.UI.UserControls;
    public sealed partial class CalmeRioConnectionConfig : STForm
	{
		public CalmeRioConnectionConfig()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Only this constructor sets the configuration and the controller. OnShownAsync and
		/// Connect both depend on them, so a null configuration is rejected here.
		/// </summary>
		public CalmeRioConnectionConfig(CalmeRioClientConfiguration configuration) : this()
		{
            Core.Argument.NotNull(configuration, nameof(configuration));
			this._configuration = configuration;
			this._credentialController = CredentialController.Create();
		}
        protected override async Task OnShownAsync()
        {
            // The lookup must finish before SetCredentialsAsync, because a null result disables
            // the machine option. ConfigureAwait(true) keeps the continuations on the UI thread,
            // where the controls are updated.
            var machineCredential = await this.FindMachineCredentialAsync(CancellationToken.None).ConfigureAwait(true);
            await this.SetCredentialsAsync(machineCredential, CancellationToken.None).ConfigureAwait(true);

            this.LoadViewStateFromConfiguration();
        }
        protected override void SetResources()
		{
			// Sharing one group index makes the two radio buttons mutually exclusive, so checking
			// one unchecks the other.
			this.rbMachineCredential.Properties.RadioGroupIndex = 0;
			this.rbManagedCredential.Properties.RadioGroupIndex = 0;

			var helpProvider = this.GetHelpProvider();
			helpProvider.Register(
				this,
				HelpTopicIds.CalmeRios_ConnectTo);
		}
		#region Private

		private void BtnCancelClick(object sender, EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}
        private async void BtnConnectClick(object sender, EventArgs e)
		{
            // The dialog result is set and the form closed only after the save has completed.
            await this.SaveUserSelectionsAsync(CancellationToken.None).ConfigureAwait(true);

			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}
        private Task<Data.Services.Credentials.EnvelopedCmsUserCredential> FindMachineCredentialAsync(CancellationToken cancellationToken)
        {
            return this._credentialController.FindMachineCredentialAsync(this._configuration.ManagedMachineId, cancellationToken);
        }
        private void LoadViewStateFromConfiguration()
		{
            this.lblMachineName.Text = this._configuration.MachineName;
            // SSL forces the checkbox off and disabled. For example, AddToTrustedHosts=true with
            // UseSsl=true shows an unchecked, disabled box, and saving then writes false back to
            // the configuration.
            this.chkAddToTrustedHosts.Checked = this._configuration.AddToTrustedHosts && !this._configuration.UseSsl;
            this.chkAddToTrustedHosts.Enabled = !this._configuration.UseSsl;
		}
		private void RestoreLastUsedCredentialSetting()
		{
			var powerShellMachineCredential = Protect.PowerShellMachineCredential;
			switch (powerShellMachineCredential)
			{
				case Breadcrumb.PowerShellCredentialFromMachine:
                    // The saved choice is restored only if that option is enabled at this moment.
                    // Any other stored value leaves both radio buttons unchanged.
                    this.rbMachineCredential.Checked = this.rbMachineCredential.Enabled;
					break;
				case Breadcrumb.PowerShellCredentialAssigned:
					this.rbManagedCredential.Checked = this.rbManagedCredential.Enabled;
					break;
			}
        }
		private async Task SaveUserSelectionsAsync(CancellationToken cancellationToken)
		{
			// Resolve the EnvelopedCmsUserCredential to an actual cred
			if (this.rbManagedCredential.Checked && this.uxAssignCredentials.SelectedCredentialItem != null)
            {
                var credItem = this.uxAssignCredentials.SelectedCredentialItem;
                this._configuration.Credential = credItem.UserCredential.ToCredential();

                Protect.PowerShellMachineCredential = Breadcrumb.PowerShellCredentialAssigned;
            }
            else if (this.rbMachineCredential.Checked)
            {
                using (new WaitCursor())
                {
                    // The machine credential is looked up again here. If it is now null, the
                    // existing credential is kept, but the machine choice is still recorded.
                    var cred = await this.FindMachineCredentialAsync(cancellationToken).ConfigureAwait(true);
                    if (cred != null)
                    {
                        this._configuration.Credential = cred.ToCredential();
                    }
                }

                Protect.PowerShellMachineCredential = Breadcrumb.PowerShellCredentialFromMachine;
            }

            // The trusted-hosts flag is saved whichever credential branch ran.
            this._configuration.AddToTrustedHosts = this.chkAddToTrustedHosts.Checked;
            Protect.PowerShellTrustedHosts = this.chkAddToTrustedHosts.Checked;
            try
            {
                // Configuration errors while saving are only logged, so the dialog still closes
                // with OK.
                Protect.SavePerUserRoamingAndLocal();
            }
            catch (ConfigurationErrorsException ex)
            {
                Trace.Out().Error(ex);
            }
        }
        private async Task SetCredentialsAsync(Data.Services.Credentials.EnvelopedCmsUserCredential machineCredential, CancellationToken cancellationToken)
        {
            // The restored choice is applied first so the next check can override it. With no
            // machine credential, the managed option is forced on.
            this.RestoreLastUsedCredentialSetting();

            var machineCredentialExists = machineCredential != null;
            if (!machineCredentialExists)
            {
                this.rbManagedCredential.Checked = true;
            }

            this.rbMachineCredential.Enabled = machineCredentialExists;
            await this.uxAssignCredentials.SetCredentialsAndSelectAsync(null, cancellationToken).ConfigureAwait(true);

            // With zero loaded credentials, the list and the managed option keep their previous
            // enabled state.
            if (this.uxAssignCredentials.LoadedCredentialCount > 0)
            {
                this.uxAssignCredentials.Enabled = this.rbManagedCredential.Checked;
                this.rbManagedCredential.Enabled = true;
            }
        }
        #endregion Private
        #region Event handlers
        private void UseCredentialChanged(object sender, EventArgs e)
		{
            // Both radio buttons raise this handler. The list is usable only while the managed
            // option is both enabled and checked.
            this.uxAssignCredentials.Enabled = this.rbManagedCredential.Enabled && this.rbManagedCredential.Checked;
		}
		/// <summary>
		/// Dispose of this form, cleaning up outstanding resources.
		/// </summary>
		/// <param name="disposing">
		/// Flag for in a dispose method on this instance.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each BeginInit and SuspendLayout call here is paired with an EndInit or ResumeLayout at
		/// the end. Texts and bounds come from the form's resource file through ApplyResources.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalmeRioConnectionConfig));
            this.lblConnectTo = new MELRERO.UI.UserControls.STLabel();
            this.pnlBackground = new MELRERO.UI.UserControls.STLayoutControl();
            this.uxAssignCredentials = new Credentials.AssignCredential();
            this.btnConnect = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnCancel = new MELRERO.UI.UserControls.STSimpleButton();
            this.rbManagedCredential = new MELRERO.UI.UserControls.STRadioButton();
            this.rbMachineCredential = new MELRERO.UI.UserControls.STRadioButton();
            this.lblUseCredential = new MELRERO.UI.UserControls.STLabel();
            this.lblMachineName = new MELRERO.UI.UserControls.STLabel();
            this.chkAddToTrustedHosts = new MELRERO.UI.UserControls.STCheckBox();
            this.layoutControlGroup1 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcLblConnectTo = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblMachineName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkAddToTrustedHosts = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblUseCredential = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbMachineCredential = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbManagedCredential = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnConnect = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcUxAssignCredentials = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbManagedCredential.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbMachineCredential.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAddToTrustedHosts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblConnectTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblMachineName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkAddToTrustedHosts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblUseCredential)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbMachineCredential)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbManagedCredential)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnConnect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxAssignCredentials)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // lblConnectTo
            // 
            this.lblConnectTo.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblConnectTo.Appearance.FontStyleDelta")));
            this.lblConnectTo.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblConnectTo, "lblConnectTo");
            this.lblConnectTo.Name = "lblConnectTo";
            this.lblConnectTo.StyleController = this.pnlBackground;
            // 
            // pnlBackground
            // 
            this.pnlBackground.AllowCustomization = false;
            this.pnlBackground.Controls.Add(this.uxAssignCredentials);
            this.pnlBackground.Controls.Add(this.btnConnect);
            this.pnlBackground.Controls.Add(this.btnCancel);
            this.pnlBackground.Controls.Add(this.rbManagedCredential);
            this.pnlBackground.Controls.Add(this.rbMachineCredential);
            this.pnlBackground.Controls.Add(this.lblUseCredential);
            this.pnlBackground.Controls.Add(this.lblConnectTo);
            this.pnlBackground.Controls.Add(this.lblMachineName);
            this.pnlBackground.Controls.Add(this.chkAddToTrustedHosts);
            resources.ApplyResources(this.pnlBackground, "pnlBackground");
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1217, 200, 250, 350);
            this.pnlBackground.Root = this.layoutControlGroup1;
            // 
            // uxAssignCredentials
            // 
            this.uxAssignCredentials.AccessibleCredentialsOnly = true;
            this.uxAssignCredentials.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.uxAssignCredentials.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.uxAssignCredentials, "uxAssignCredentials");
            this.uxAssignCredentials.Name = "uxAssignCredentials";
            this.uxAssignCredentials.ShowClearButton = true;
            this.uxAssignCredentials.ShowEmptyCredentialItem = false;
            // 
            // btnConnect
            // 
            this.btnConnect.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnConnect, "btnConnect");
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.StyleController = this.pnlBackground;
            this.btnConnect.Click += new System.EventHandler(this.BtnConnectClick);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlBackground;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // rbManagedCredential
            // 
            this.rbManagedCredential.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbManagedCredential, "rbManagedCredential");
            this.rbManagedCredential.Name = "rbManagedCredential";
            this.rbManagedCredential.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbManagedCredential.Properties.Caption = resources.GetString("rbManagedCredential.Properties.Caption");
            this.rbManagedCredential.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(((DevExpress.XtraEditors.Controls.CheckStyles.Style3D | DevExpress.XtraEditors.Controls.CheckStyles.Style3DHorz) 
            | DevExpress.XtraEditors.Controls.CheckStyles.StyleVert)));
            this.rbManagedCredential.StyleController = this.pnlBackground;
            this.rbManagedCredential.CheckedChanged += new System.EventHandler(this.UseCredentialChanged);
            // 
            // rbMachineCredential
            // 
            this.rbMachineCredential.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbMachineCredential, "rbMachineCredential");
            this.rbMachineCredential.Name = "rbMachineCredential";
            this.rbMachineCredential.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbMachineCredential.Properties.Caption = resources.GetString("rbMachineCredential.Properties.Caption");
            this.rbMachineCredential.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(((DevExpress.XtraEditors.Controls.CheckStyles.Style3D | DevExpress.XtraEditors.Controls.CheckStyles.Style3DHorz) 
            | DevExpress.XtraEditors.Controls.CheckStyles.StyleVert)));
            this.rbMachineCredential.StyleController = this.pnlBackground;
            this.rbMachineCredential.CheckedChanged += new System.EventHandler(this.UseCredentialChanged);
            // 
            // lblUseCredential
            // 
            this.lblUseCredential.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblUseCredential.Appearance.FontStyleDelta")));
            this.lblUseCredential.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblUseCredential, "lblUseCredential");
            this.lblUseCredential.Name = "lblUseCredential";
            this.lblUseCredential.StyleController = this.pnlBackground;
            // 
            // lblMachineName
            // 
            resources.ApplyResources(this.lblMachineName, "lblMachineName");
            this.lblMachineName.Name = "lblMachineName";
            this.lblMachineName.StyleController = this.pnlBackground;
            // 
            // chkAddToTrustedHosts
            // 
            this.chkAddToTrustedHosts.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkAddToTrustedHosts, "chkAddToTrustedHosts");
            this.chkAddToTrustedHosts.Name = "chkAddToTrustedHosts";
            this.chkAddToTrustedHosts.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkAddToTrustedHosts.Properties.Caption = resources.GetString("chkAddToTrustedHosts.Properties.Caption");
            this.chkAddToTrustedHosts.StyleController = this.pnlBackground;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLblConnectTo,
            this.lcLblMachineName,
            this.lcChkAddToTrustedHosts,
            this.lcLblUseCredential,
            this.lcRbMachineCredential,
            this.lcRbManagedCredential,
            this.lcBtnCancel,
            this.lcBtnConnect,
            this.lcUxAssignCredentials,
            this.emptySpaceItem1,
            this.emptySpaceItem3,
            this.emptySpaceItem2});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(798, 276);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcLblConnectTo
            // 
            this.lcLblConnectTo.Control = this.lblConnectTo;
            this.lcLblConnectTo.Location = new System.Drawing.Point(0, 0);
            this.lcLblConnectTo.Name = "lcLblConnectTo";
            this.lcLblConnectTo.Size = new System.Drawing.Size(778, 17);
            this.lcLblConnectTo.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblConnectTo.TextVisible = false;
            // 
            // lcLblMachineName
            // 
            this.lcLblMachineName.Control = this.lblMachineName;
            this.lcLblMachineName.Location = new System.Drawing.Point(0, 17);
            this.lcLblMachineName.Name = "lcLblMachineName";
            this.lcLblMachineName.Size = new System.Drawing.Size(778, 17);
            this.lcLblMachineName.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcLblMachineName.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblMachineName.TextVisible = false;
            // 
            // lcChkAddToTrustedHosts
            // 
            this.lcChkAddToTrustedHosts.Control = this.chkAddToTrustedHosts;
            this.lcChkAddToTrustedHosts.Location = new System.Drawing.Point(0, 34);
            this.lcChkAddToTrustedHosts.Name = "lcChkAddToTrustedHosts";
            this.lcChkAddToTrustedHosts.Size = new System.Drawing.Size(778, 24);
            this.lcChkAddToTrustedHosts.Spacing = new DevExpress.XtraLayout.Utils.Padding(22, 0, 0, 0);
            this.lcChkAddToTrustedHosts.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkAddToTrustedHosts.TextVisible = false;
            // 
            // lcLblUseCredential
            // 
            this.lcLblUseCredential.Control = this.lblUseCredential;
            this.lcLblUseCredential.Location = new System.Drawing.Point(0, 58);
            this.lcLblUseCredential.Name = "lcLblUseCredential";
            this.lcLblUseCredential.Size = new System.Drawing.Size(778, 17);
            this.lcLblUseCredential.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblUseCredential.TextVisible = false;
            // 
            // lcRbMachineCredential
            // 
            this.lcRbMachineCredential.Control = this.rbMachineCredential;
            this.lcRbMachineCredential.Location = new System.Drawing.Point(0, 75);
            this.lcRbMachineCredential.Name = "lcRbMachineCredential";
            this.lcRbMachineCredential.Size = new System.Drawing.Size(778, 24);
            this.lcRbMachineCredential.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcRbMachineCredential.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbMachineCredential.TextVisible = false;
            // 
            // lcRbManagedCredential
            // 
            this.lcRbManagedCredential.Control = this.rbManagedCredential;
            this.lcRbManagedCredential.Location = new System.Drawing.Point(0, 99);
            this.lcRbManagedCredential.Name = "lcRbManagedCredential";
            this.lcRbManagedCredential.Size = new System.Drawing.Size(778, 24);
            this.lcRbManagedCredential.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcRbManagedCredential.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbManagedCredential.TextVisible = false;
            // 
            // lcBtnCancel
            // 
            this.lcBtnCancel.Control = this.btnCancel;
            this.lcBtnCancel.Location = new System.Drawing.Point(699, 229);
            this.lcBtnCancel.Name = "lcBtnCancel";
            this.lcBtnCancel.Size = new System.Drawing.Size(79, 27);
            this.lcBtnCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnCancel.TextVisible = false;
            // 
            // lcBtnConnect
            // 
            this.lcBtnConnect.Control = this.btnConnect;
            this.lcBtnConnect.Location = new System.Drawing.Point(620, 229);
            this.lcBtnConnect.Name = "lcBtnConnect";
            this.lcBtnConnect.Size = new System.Drawing.Size(79, 27);
            this.lcBtnConnect.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnConnect.TextVisible = false;
            // 
            // lcUxAssignCredentials
            // 
            this.lcUxAssignCredentials.Control = this.uxAssignCredentials;
            this.lcUxAssignCredentials.Location = new System.Drawing.Point(13, 123);
            this.lcUxAssignCredentials.Name = "lcUxAssignCredentials";
            this.lcUxAssignCredentials.Size = new System.Drawing.Size(765, 78);
            this.lcUxAssignCredentials.TextSize = new System.Drawing.Size(0, 0);
            this.lcUxAssignCredentials.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 123);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(13, 78);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 201);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(778, 28);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 229);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(620, 27);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // CalmeRioConnectionConfig
            // 
            this.AcceptButton = this.btnConnect;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlBackground);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CalmeRioConnectionConfig";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
            this.pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rbManagedCredential.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbMachineCredential.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAddToTrustedHosts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblConnectTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblMachineName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkAddToTrustedHosts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblUseCredential)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbMachineCredential)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbManagedCredential)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnConnect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxAssignCredentials)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            this.ResumeLayout(false);
		}

		/// <summary>
		/// This is the caller's object, changed in place when the user presses Connect.
		/// </summary>
		private readonly CalmeRioClientConfiguration _configuration;
        private readonly ICredentialController _credentialController;
        private IContainer components;
        private STSimpleButton btnCancel;
		private STSimpleButton btnConnect;
        private STLabel lblConnectTo;
        private STLabel lblUseCredential;
		private STRadioButton rbMachineCredential;
		private STRadioButton rbManagedCredential;
		private STLabel lblMachineName;
		private STCheckBox chkAddToTrustedHosts;
        private STLayoutControl pnlBackground;
        private STLayoutControlGroup layoutControlGroup1;
        private LayoutControlItem lcLblConnectTo;
        private LayoutControlItem lcLblMachineName;
        private LayoutControlItem lcChkAddToTrustedHosts;
        private LayoutControlItem lcLblUseCredential;
        private LayoutControlItem lcRbMachineCredential;
        private LayoutControlItem lcRbManagedCredential;
        private EmptySpaceItem emptySpaceItem1;
		private LayoutControlItem lcBtnCancel;
		private LayoutControlItem lcBtnConnect;
		private EmptySpaceItem emptySpaceItem2;
		private Credentials.AssignCredential uxAssignCredentials;
        private LayoutControlItem lcUxAssignCredentials;
        private EmptySpaceItem emptySpaceItem3;
        #endregion Event handlers
    }
}
