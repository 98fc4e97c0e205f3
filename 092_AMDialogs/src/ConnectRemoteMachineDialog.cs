/*
 * Collects a target computer name and, optionally, a user name and password in a modal form, then
 * hands them back through the ComputerName and Credentials properties. Two radio-style check edits
 * choose between the current account and typed credentials. The handlers on the computer name, the
 * user name and the radios keep Connect enabled only when the boxes the chosen option needs hold
 * text. Browse buttons on the two text boxes open picker dialogs that fill those boxes. Callers
 * should read the properties only after the dialog returns OK, since connectButton_Click is the
 * only place that fills them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraLayout;

namespace AM.Dialogs
{
    /// <summary>
    /// Provides access to the ConnectRemoteMachineDialog dialog. 
    /// </summary>
    public class ConnectRemoteMachineDialog : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// These four values are filled only by connectButton_Click; until then each is an empty
        /// string.
        /// </summary>
        private string m_computerName = String.Empty;
        private string m_domain = String.Empty;
        private string m_password = String.Empty;
        private string m_username = String.Empty;
        /// <summary>
        /// Built only on the typed-credentials path. When the current account option is chosen it
        /// is not assigned, so on a fresh dialog it stays null.
        /// </summary>
        private System.Net.NetworkCredential m_credentials;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.ButtonEdit computerNameControl;
        private DevExpress.XtraEditors.SimpleButton connectButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.ButtonEdit txtUsername;
        private DevExpress.XtraEditors.TextEdit txtPassword;
        private DevExpress.XtraEditors.CheckEdit rbtnUserCredentials;
        private DevExpress.XtraEditors.CheckEdit rbtnLocalAccount;
        private DevExpress.XtraLayout.LayoutControl pnlDialogLayout;
        private DevExpress.XtraEditors.LabelControl connectAsLabel;
        private DevExpress.XtraEditors.LabelControl computerNameLabel;
        private DevExpress.XtraEditors.LabelControl descriptionLabel;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtUsername;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtPassword;
        private DevExpress.XtraLayout.LayoutControlItem lcRbtnUserCredentials;
        private DevExpress.XtraLayout.LayoutControlItem lcRbtnLocalAccount;
        private DevExpress.XtraLayout.LayoutControlItem lcComputerNameControl;
        private DevExpress.XtraLayout.LayoutControlItem lcDescriptionLabel;
        private DevExpress.XtraLayout.LayoutControlItem lcConnectButton;
        private DevExpress.XtraLayout.LayoutControlItem lcCancelButton;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem lcComputerNameLabel;
        private DevExpress.XtraLayout.LayoutControlItem lcConnectAsLabel;
        private AM.Controls.HelpButton helpButton;
        private DevExpress.XtraLayout.LayoutControlItem lcHelpButton;

        public ConnectRemoteMachineDialog()
		{
            InitializeComponent();
			// Connect starts disabled because the name box starts empty; the change handlers below
			// enable it once the required text is present.
			connectButton.Enabled = false;
		}

        public string ComputerName
        {
            // Empty until Connect is clicked; it holds the box text exactly as typed or picked.
            get { return m_computerName; }
        }

        public System.Net.NetworkCredential Credentials
        {
            get { return m_credentials; }
        }

        /// <summary>
        /// Reapplies the enable rule for whichever radio is checked: the computer name alone for
        /// the current account, or the computer name plus the user name for typed credentials. If
        /// neither radio is checked, the button keeps its current state.
        /// </summary>
        private void computerNameControl_EditValueChanged(object sender, EventArgs e)
        {
            if (rbtnLocalAccount.Checked == true)
            {
                if (computerNameControl.Text.Length > 0)
                {
                    connectButton.Enabled = true;
                }
                else
                {
                    connectButton.Enabled = false;
                }
            }
            else if (rbtnUserCredentials.Checked == true)
            {
                if ((computerNameControl.Text.Length > 0) && (txtUsername.Text.Length > 0))
                {
                    connectButton.Enabled = true;
                }
                else
                {
                    connectButton.Enabled = false;
                }
            }
        }

        private void connectButton_Click(object sender, EventArgs e)
        {
            m_computerName = computerNameControl.Text;

            // On the current-account path the stored user, password and domain are reset to empty.
            if (rbtnLocalAccount.Checked == true)
            {
                m_username = String.Empty;
                m_password = String.Empty;
                m_domain = String.Empty;
            }
            else
            {
                m_username = txtUsername.Text;
                m_password = txtPassword.Text;
                if (m_username.Contains(@"\"))
                {
                    string[] users = m_username.Split('\\');
                    m_domain = users[0];
                    m_username = users[1];
                }
                else
                {
                    // A name without a backslash takes the domain of the account running this
                    // process.
                    m_domain = System.Environment.UserDomainName;
                }
                m_credentials = new System.Net.NetworkCredential(m_username, m_password, m_domain);
            }

            // Setting DialogResult closes the modal form and returns OK to whoever showed it.
            DialogResult = DialogResult.OK;
		}

        private void ConnectRemoteMachineDialog_Load(object sender, EventArgs e)
		{
			// Runs on Load, so the help image is in place before the form is first shown.
			SetResources();
		}

        private void helpButton_Click(object sender, EventArgs e)
        {
            // Raises the form's HelpRequested event with an empty point, leaving help handling to
            // whatever handlers are attached to the form.
            OnHelpRequested(new HelpEventArgs(Point.Empty));
        }

        /// <summary>
        /// Enables connect only when the computer name box is not empty.
        /// </summary>
        private void rbtnLocalAccount_Click(object sender, EventArgs e)
        {
            // The typed credentials are not used on this path, so their boxes are greyed out.
            txtUsername.Enabled = false;
            txtPassword.Enabled = false;
            connectButton.Enabled = computerNameControl.Text.Length > 0;
        }

        /// <summary>
        /// Enables connect only when both the computer name and the user name are not empty.
        /// </summary>
        private void rbtnUserCredentials_Click(object sender, EventArgs e)
        {
            // The boxes are re-enabled so the user can type or pick an account.
            txtUsername.Enabled = true;
            txtPassword.Enabled = true;
            if ((txtUsername.Text.Length > 0) && (computerNameControl.Text.Length > 0))
            {
                connectButton.Enabled = true;
            }
            else
            {
                connectButton.Enabled = false;
            }
        }

        private void serviceDisplayControl_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Only the first selected computer is used. Setting Text runs
            // computerNameControl_EditValueChanged, which updates Connect. A cancelled picker
            // leaves the box unchanged.
            using (CommonDialogs.ComputerPicker computerPicker = new CommonDialogs.ComputerPicker(false))
            {
                if (DialogResult.OK == computerPicker.DoModal(this))
                {
                    this.computerNameControl.Text = computerPicker.SelectedComputers[0].FullyQualifiedName;
                }
            }

        }

        private void SetResources()
        {
            this.helpButton.SetImage(DialogResources.Active_help_16);
        }

        private void txtUsername_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                // Groups are unchecked in the picker, and only the NT account name of the first
                // selected user is copied, because the loop breaks after one pass.
                using (CommonDialogs.UserPicker userPicker = new CommonDialogs.UserPicker())
                {
                    userPicker.GroupsChecked = false;
                    if (DialogResult.OK == userPicker.DoModal(this))
                    {
                        foreach (CommonDialogs.User user in userPicker.SelectedUsers)
                        {
                            txtUsername.Text = user.NTAccount.Value;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception from the picker is caught here and shown as an error message box,
                // so it never reaches the caller.
                DevExpress.XtraEditors.XtraMessageBox.Show(this, DialogResources.UserSelectionErrorDialogMessage, DialogResources.ErrorDialogCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void txtUsername_EditValueChanged(object sender, EventArgs e)
        {
            // Checks only the user name and the computer name, whichever radio is checked. The
            // sender is the user name box, cast to TextEdit to read its text.
            if ((((DevExpress.XtraEditors.TextEdit)sender).Text.Length > 0) && (this.computerNameControl.Text.Length > 0))
            {
                connectButton.Enabled = true;
            }
            else
            {
                connectButton.Enabled = false;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer's components are released only on an explicit Dispose, not when called
            // from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectRemoteMachineDialog));
            this.computerNameControl = new DevExpress.XtraEditors.ButtonEdit();
            this.pnlDialogLayout = new DevExpress.XtraLayout.LayoutControl();
            this.helpButton = new AM.Controls.HelpButton();
            this.connectAsLabel = new DevExpress.XtraEditors.LabelControl();
            this.computerNameLabel = new DevExpress.XtraEditors.LabelControl();
            this.descriptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.txtUsername = new DevExpress.XtraEditors.ButtonEdit();
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            this.rbtnUserCredentials = new DevExpress.XtraEditors.CheckEdit();
            this.rbtnLocalAccount = new DevExpress.XtraEditors.CheckEdit();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.connectButton = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcTxtUsername = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTxtPassword = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbtnUserCredentials = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbtnLocalAccount = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcComputerNameControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcDescriptionLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcConnectButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCancelButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcComputerNameLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcConnectAsLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcHelpButton = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.computerNameControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDialogLayout)).BeginInit();
            this.pnlDialogLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUsername.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbtnUserCredentials.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbtnLocalAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtUsername)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbtnUserCredentials)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbtnLocalAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcComputerNameControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDescriptionLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcConnectButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcComputerNameLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcConnectAsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelpButton)).BeginInit();
            this.SuspendLayout();
            // 
            // computerNameControl
            // 
            resources.ApplyResources(this.computerNameControl, "computerNameControl");
            this.computerNameControl.Name = "computerNameControl";
            this.computerNameControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.computerNameControl.StyleController = this.pnlDialogLayout;
            this.computerNameControl.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.serviceDisplayControl_ButtonClick);
            this.computerNameControl.EditValueChanged += new System.EventHandler(this.computerNameControl_EditValueChanged);
            // 
            // pnlDialogLayout
            // 
            this.pnlDialogLayout.AllowCustomization = false;
            resources.ApplyResources(this.pnlDialogLayout, "pnlDialogLayout");
            this.pnlDialogLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlDialogLayout.Controls.Add(this.helpButton);
            this.pnlDialogLayout.Controls.Add(this.connectAsLabel);
            this.pnlDialogLayout.Controls.Add(this.computerNameLabel);
            this.pnlDialogLayout.Controls.Add(this.descriptionLabel);
            this.pnlDialogLayout.Controls.Add(this.txtUsername);
            this.pnlDialogLayout.Controls.Add(this.txtPassword);
            this.pnlDialogLayout.Controls.Add(this.rbtnUserCredentials);
            this.pnlDialogLayout.Controls.Add(this.rbtnLocalAccount);
            this.pnlDialogLayout.Controls.Add(this.cancelButton);
            this.pnlDialogLayout.Controls.Add(this.connectButton);
            this.pnlDialogLayout.Controls.Add(this.computerNameControl);
            this.pnlDialogLayout.Name = "pnlDialogLayout";
            this.pnlDialogLayout.Root = this.layoutControlGroup1;
            // 
            // helpButton
            // 
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.StyleController = this.pnlDialogLayout;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // connectAsLabel
            // 
            this.connectAsLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("connectAsLabel.Appearance.Font")));
            this.connectAsLabel.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.connectAsLabel, "connectAsLabel");
            this.connectAsLabel.Name = "connectAsLabel";
            this.connectAsLabel.StyleController = this.pnlDialogLayout;
            // 
            // computerNameLabel
            // 
            this.computerNameLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("computerNameLabel.Appearance.Font")));
            this.computerNameLabel.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.computerNameLabel, "computerNameLabel");
            this.computerNameLabel.Name = "computerNameLabel";
            this.computerNameLabel.StyleController = this.pnlDialogLayout;
            // 
            // descriptionLabel
            // 
            resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.StyleController = this.pnlDialogLayout;
            // 
            // txtUsername
            // 
            resources.ApplyResources(this.txtUsername, "txtUsername");
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtUsername.Properties.NullValuePrompt = resources.GetString("txtUsername.Properties.NullValuePrompt");
            this.txtUsername.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtUsername.Properties.NullValuePromptShowForEmptyValue")));
            this.txtUsername.StyleController = this.pnlDialogLayout;
            this.txtUsername.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtUsername_ButtonClick);
            this.txtUsername.EditValueChanged += new System.EventHandler(this.txtUsername_EditValueChanged);
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.NullValuePrompt = resources.GetString("txtPassword.Properties.NullValuePrompt");
            this.txtPassword.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtPassword.Properties.NullValuePromptShowForEmptyValue")));
            this.txtPassword.Properties.PasswordChar = '•';
            this.txtPassword.StyleController = this.pnlDialogLayout;
            // 
            // rbtnUserCredentials
            // 
            resources.ApplyResources(this.rbtnUserCredentials, "rbtnUserCredentials");
            this.rbtnUserCredentials.Name = "rbtnUserCredentials";
            this.rbtnUserCredentials.Properties.Caption = resources.GetString("rbtnUserCredentials.Properties.Caption");
            this.rbtnUserCredentials.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbtnUserCredentials.Properties.RadioGroupIndex = 1;
            this.rbtnUserCredentials.StyleController = this.pnlDialogLayout;
            this.rbtnUserCredentials.TabStop = false;
            this.rbtnUserCredentials.Click += new System.EventHandler(this.rbtnUserCredentials_Click);
            // 
            // rbtnLocalAccount
            // 
            resources.ApplyResources(this.rbtnLocalAccount, "rbtnLocalAccount");
            this.rbtnLocalAccount.Name = "rbtnLocalAccount";
            this.rbtnLocalAccount.Properties.Caption = resources.GetString("rbtnLocalAccount.Properties.Caption");
            this.rbtnLocalAccount.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbtnLocalAccount.Properties.RadioGroupIndex = 1;
            this.rbtnLocalAccount.StyleController = this.pnlDialogLayout;
            this.rbtnLocalAccount.Click += new System.EventHandler(this.rbtnLocalAccount_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.AutoWidthInLayoutControl = true;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.StyleController = this.pnlDialogLayout;
            // 
            // connectButton
            // 
            this.connectButton.AutoWidthInLayoutControl = true;
            this.connectButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.connectButton, "connectButton");
            this.connectButton.Name = "connectButton";
            this.connectButton.StyleController = this.pnlDialogLayout;
            this.connectButton.Click += new System.EventHandler(this.connectButton_Click);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcTxtUsername,
            this.lcTxtPassword,
            this.lcRbtnUserCredentials,
            this.lcRbtnLocalAccount,
            this.lcComputerNameControl,
            this.lcDescriptionLabel,
            this.lcConnectButton,
            this.lcCancelButton,
            this.emptySpaceItem1,
            this.lcComputerNameLabel,
            this.lcConnectAsLabel,
            this.lcHelpButton});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(510, 247);
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcTxtUsername
            // 
            this.lcTxtUsername.Control = this.txtUsername;
            this.lcTxtUsername.Location = new System.Drawing.Point(0, 146);
            this.lcTxtUsername.Name = "lcTxtUsername";
            this.lcTxtUsername.Size = new System.Drawing.Size(490, 24);
            resources.ApplyResources(this.lcTxtUsername, "lcTxtUsername");
            this.lcTxtUsername.TextSize = new System.Drawing.Size(0, 0);
            this.lcTxtUsername.TextVisible = false;
            // 
            // lcTxtPassword
            // 
            this.lcTxtPassword.Control = this.txtPassword;
            this.lcTxtPassword.Location = new System.Drawing.Point(0, 170);
            this.lcTxtPassword.Name = "lcTxtPassword";
            this.lcTxtPassword.Size = new System.Drawing.Size(490, 30);
            resources.ApplyResources(this.lcTxtPassword, "lcTxtPassword");
            this.lcTxtPassword.TextSize = new System.Drawing.Size(0, 0);
            this.lcTxtPassword.TextVisible = false;
            // 
            // lcRbtnUserCredentials
            // 
            this.lcRbtnUserCredentials.Control = this.rbtnUserCredentials;
            this.lcRbtnUserCredentials.Location = new System.Drawing.Point(0, 123);
            this.lcRbtnUserCredentials.Name = "lcRbtnUserCredentials";
            this.lcRbtnUserCredentials.Size = new System.Drawing.Size(490, 23);
            resources.ApplyResources(this.lcRbtnUserCredentials, "lcRbtnUserCredentials");
            this.lcRbtnUserCredentials.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbtnUserCredentials.TextVisible = false;
            // 
            // lcRbtnLocalAccount
            // 
            this.lcRbtnLocalAccount.Control = this.rbtnLocalAccount;
            this.lcRbtnLocalAccount.Location = new System.Drawing.Point(0, 100);
            this.lcRbtnLocalAccount.Name = "lcRbtnLocalAccount";
            this.lcRbtnLocalAccount.Size = new System.Drawing.Size(490, 23);
            resources.ApplyResources(this.lcRbtnLocalAccount, "lcRbtnLocalAccount");
            this.lcRbtnLocalAccount.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbtnLocalAccount.TextVisible = false;
            // 
            // lcComputerNameControl
            // 
            this.lcComputerNameControl.Control = this.computerNameControl;
            this.lcComputerNameControl.Location = new System.Drawing.Point(0, 52);
            this.lcComputerNameControl.Name = "lcComputerNameControl";
            this.lcComputerNameControl.Size = new System.Drawing.Size(490, 24);
            resources.ApplyResources(this.lcComputerNameControl, "lcComputerNameControl");
            this.lcComputerNameControl.TextSize = new System.Drawing.Size(0, 0);
            this.lcComputerNameControl.TextVisible = false;
            // 
            // lcDescriptionLabel
            // 
            this.lcDescriptionLabel.Control = this.descriptionLabel;
            this.lcDescriptionLabel.Location = new System.Drawing.Point(0, 0);
            this.lcDescriptionLabel.Name = "lcDescriptionLabel";
            this.lcDescriptionLabel.Size = new System.Drawing.Size(462, 28);
            resources.ApplyResources(this.lcDescriptionLabel, "lcDescriptionLabel");
            this.lcDescriptionLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lcDescriptionLabel.TextVisible = false;
            // 
            // lcConnectButton
            // 
            this.lcConnectButton.Control = this.connectButton;
            this.lcConnectButton.Location = new System.Drawing.Point(332, 200);
            this.lcConnectButton.Name = "lcConnectButton";
            this.lcConnectButton.Size = new System.Drawing.Size(79, 27);
            resources.ApplyResources(this.lcConnectButton, "lcConnectButton");
            this.lcConnectButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcConnectButton.TextVisible = false;
            // 
            // lcCancelButton
            // 
            this.lcCancelButton.Control = this.cancelButton;
            this.lcCancelButton.Location = new System.Drawing.Point(411, 200);
            this.lcCancelButton.Name = "lcCancelButton";
            this.lcCancelButton.Size = new System.Drawing.Size(79, 27);
            resources.ApplyResources(this.lcCancelButton, "lcCancelButton");
            this.lcCancelButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcCancelButton.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 200);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(332, 27);
            resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcComputerNameLabel
            // 
            this.lcComputerNameLabel.Control = this.computerNameLabel;
            this.lcComputerNameLabel.Location = new System.Drawing.Point(0, 28);
            this.lcComputerNameLabel.Name = "lcComputerNameLabel";
            this.lcComputerNameLabel.Size = new System.Drawing.Size(490, 24);
            this.lcComputerNameLabel.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcComputerNameLabel, "lcComputerNameLabel");
            this.lcComputerNameLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lcComputerNameLabel.TextVisible = false;
            // 
            // lcConnectAsLabel
            // 
            this.lcConnectAsLabel.Control = this.connectAsLabel;
            this.lcConnectAsLabel.Location = new System.Drawing.Point(0, 76);
            this.lcConnectAsLabel.Name = "lcConnectAsLabel";
            this.lcConnectAsLabel.Size = new System.Drawing.Size(490, 24);
            this.lcConnectAsLabel.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcConnectAsLabel, "lcConnectAsLabel");
            this.lcConnectAsLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lcConnectAsLabel.TextVisible = false;
            // 
            // lcHelpButton
            // 
            this.lcHelpButton.Control = this.helpButton;
            this.lcHelpButton.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
            this.lcHelpButton.Location = new System.Drawing.Point(462, 0);
            this.lcHelpButton.Name = "lcHelpButton";
            this.lcHelpButton.Size = new System.Drawing.Size(28, 28);
            resources.ApplyResources(this.lcHelpButton, "lcHelpButton");
            this.lcHelpButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcHelpButton.TextVisible = false;
            // 
            // ConnectRemoteMachineDialog
            // 
            this.AcceptButton = this.connectButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.pnlDialogLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectRemoteMachineDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ConnectRemoteMachineDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.computerNameControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDialogLayout)).EndInit();
            this.pnlDialogLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtUsername.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbtnUserCredentials.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbtnLocalAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtUsername)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbtnUserCredentials)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbtnLocalAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcComputerNameControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDescriptionLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcConnectButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcComputerNameLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcConnectAsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelpButton)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
