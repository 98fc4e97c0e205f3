/*
 * Shows a dialog that collects a Windows account name and one security role for it. Callers pass
 * the read-only flag and the starting user name through the ShowDialog overload, which stores them
 * in fields. OnLoadAsync applies those fields, tags each role control with its Role value and sets
 * which controls are enabled. SetSelectedRole and GetSelectedRole translate between a Role and the
 * checked controls, so GetSelectedRole needs the form to have loaded first. Saving parses and
 * checks the typed name and exposes the result through Account only when the dialog closes with
 * OK.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.Core.Win32;
using MELRERO.Data.Protect.Roles;
using MELRERO.Licensing.Protect;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Roles
{
    internal sealed class RoleUserForm : STForm
    {
        /// <summary>
        /// Cleared at the start of every save attempt and set only on an accepted save, so it is
        /// null after a cancel or a rejected name.
        /// </summary>
        private WindowsAccount _account;

        /// <summary>
        /// Stored by the ShowDialog overload and copied into the text box during load, replacing
        /// any text set earlier through UserName.
        /// </summary>
        private string _initialCurrentUserName;

        /// <summary>
        /// Stored by the ShowDialog overload; during load it disables user entry and then becomes
        /// the new value of _userReadOnly.
        /// </summary>
        private bool _initialUserReadOnly;

        private bool _userReadOnly;

        internal RoleUserForm()
        {
            InitializeComponent();
            // Group 2 keeps the three report sub-options apart from the top-level roles in group
            // 1. Picking a sub-option therefore leaves the report parent checked.
            rbRoleReportBoth.Properties.RadioGroupIndex = 2;
            rbRoleReportPatch.Properties.RadioGroupIndex = 2;
            rbRoleReportAppControl.Properties.RadioGroupIndex = 2;
        }

        /// <summary>
        /// Null until BtnSaveClick accepts a name.
        /// </summary>
        internal WindowsAccount Account => _account;

        /// <summary>
        ///     Gets or sets a value indicating the username.  
        /// </summary>
        public string UserName
        {
            // The value is trimmed, so leading and trailing spaces never reach the format check or
            // the parse on save.
            get => txtUser.Text.Trim();
            set => txtUser.Text = value;
        }

        /// <summary>
        ///     Gets or sets a value indicating if user is read only.
        /// </summary>
        public bool UserReadOnly
        {
            get => _userReadOnly;
            set => _userReadOnly = value;
        }

        /// <summary>
        ///     Gets the check status of the radio buttons.
        /// </summary>
        /// <returns>The corresponding role according to the radio button that is checked.</returns>
        public Role GetSelectedRole()
        {
            Role role;
            // The check box counts only while patch deploy is chosen. With the check box ticked
            // the result is AppControlPatchDeploy; with it unticked, the loop below returns
            // PatchDeployment from the radio's Tag.
            if (chkRoleAppControlDeploy.Checked && rbRolePatchDeploy.Checked)
            {
                role = (Role)chkRoleAppControlDeploy.Tag;
            }
            else if (rbRoleReportParent.Checked)
            {
                // The report parent has no Tag, so the role comes from whichever sub-option
                // GetReportChecked picks.
                role = (Role)GetReportChecked().Tag;
            }
            else
            {
                // Returns the first checked group-1 radio in panel order; the report sub-options
                // in group 2 are skipped because the branch above already handles them.
                foreach (Control control in pnlBackground.Controls)
                {
                    if (control is STRadioButton rb &&
                        rb.Checked &&
                        rb.Properties.RadioGroupIndex != 2)
                    {
                        return (Role)rb.Tag;
                    }
                }

                // Reached only when no top-level radio is checked.
                role = Role.None;
            }

            return role;
        }

        /// <summary>
        ///     Set the role by checking the corresponding radio button based on the specified role.  If no matching
        ///     role is found, no checking will occur.
        /// </summary>
        /// <param name="role">Role matching one of the enums.</param>
        public void SetSelectedRole(Role role)
        {
            // Combined roles check the parent radio first and then its sub-option or check box.
            // Any other value, including Role.None, leaves the controls as they were.
            switch (role)
            {
                case Role.Administrator:
                    rbRoleAdministrator.Checked = true;
                    break;
                case Role.FullUser:
                    rbRoleFullUser.Checked = true;
                    break;
                case Role.ScanAndReport:
                    rbRoleScanAndReport.Checked = true;
                    break;
                case Role.PatchDeployment:
                    rbRolePatchDeploy.Checked = true;
                    break;
                case Role.AppControlPatchDeploy:
                    rbRolePatchDeploy.Checked = true;
                    chkRoleAppControlDeploy.Checked = true;
                    break;
                case Role.ReportPatch:
                    rbRoleReportParent.Checked = true;
                    rbRoleReportPatch.Checked = true;
                    break;
                case Role.ReportAppControl:
                    rbRoleReportParent.Checked = true;
                    rbRoleReportAppControl.Checked = true;
                    break;
                case Role.ReportPatchAppControl:
                    rbRoleReportParent.Checked = true;
                    rbRoleReportBoth.Checked = true;
                    break;
            }
        }

        /// <summary>
        ///     Before the form is loaded.
        /// </summary>
        protected override Task OnLoadAsync()
        {
            // Either flag disables both the text box and the find button, so the name cannot be
            // typed or looked up.
            if (UserReadOnly || _initialUserReadOnly)
            {
                txtUser.Enabled = false;
                btnFindUser.Enabled = false;
            }

            //reset pass through variables for next usage
            _userReadOnly = _initialUserReadOnly;
            txtUser.Text = _initialCurrentUserName;

            // keep the tag mapped for the selected role
            rbRoleAdministrator.Tag = Role.Administrator;
            rbRoleFullUser.Tag = Role.FullUser;
            rbRolePatchDeploy.Tag = Role.PatchDeployment;
            rbRoleScanAndReport.Tag = Role.ScanAndReport;
            chkRoleAppControlDeploy.Tag = Role.AppControlPatchDeploy;
            rbRoleReportPatch.Tag = Role.ReportPatch;
            rbRoleReportAppControl.Tag = Role.ReportAppControl;
            rbRoleReportBoth.Tag = Role.ReportPatchAppControl;
            
            // Runs after the tags are set so that roles preset with SetSelectedRole before showing
            // get the right enabled state.
            EnableDisableControls();
            return Task.CompletedTask;
        }

        protected override void SetResources()
        {
            // Each caption comes from the same Role value its control is tagged with during load.
            // The report parent keeps its designer caption.
            rbRoleAdministrator.Text = SecurityRoles.ToLocalizedString(Role.Administrator);
            rbRoleFullUser.Text = SecurityRoles.ToLocalizedString(Role.FullUser);
            rbRoleScanAndReport.Text = SecurityRoles.ToLocalizedString(Role.ScanAndReport);
            rbRolePatchDeploy.Text = SecurityRoles.ToLocalizedString(Role.PatchDeployment);
            chkRoleAppControlDeploy.Text = SecurityRoles.ToLocalizedString(Role.AppControlPatchDeploy);
            rbRoleReportPatch.Text = SecurityRoles.ToLocalizedString(Role.ReportPatch);
            rbRoleReportAppControl.Text = SecurityRoles.ToLocalizedString(Role.ReportAppControl);
            rbRoleReportBoth.Text = SecurityRoles.ToLocalizedString(Role.ReportPatchAppControl);
        }

        /// <summary>
        ///     Used to pass through variables for when this form is loaded asynchronously.
        /// </summary>
        internal DialogResult ShowDialog(IWin32Window owner, bool userReadOnly, string currentUsername)
        {
            // Loading happens inside the base ShowDialog call, so these fields must be set before
            // it.
            _initialUserReadOnly = userReadOnly;
            _initialCurrentUserName = currentUsername;
            return ShowDialog(owner);
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void BtnFindUserClick(object sender, EventArgs e)
        {
            using (var form = new FindActiveDirectoryUser())
            {
                form.ShowDialog(this);

                // Only an OK result copies the name; it is not validated until save.
                if (DialogResult.OK == form.DialogResult)
                {
                    txtUser.Text = form.SelectedUserName;
                }

                form.Close();
            }
        }

        private void BtnSaveClick(object sender, EventArgs e)
        {
            // Cleared first so that every path that does not accept the name leaves Account null.
            _account = null;
            if (WindowsAccount.IsValidAccountFormat(UserName))
            {
                var account = WindowsAccount.Parse(UserName);
                //The check for a domain variable is to stop prompting when adding a new user in the format of user
                //Without the domain it will fail and it is incorrect.  This will require either domain/user or domain\\user
                //The check isn't done before save when doing a find user
                if (!string.IsNullOrEmpty(account.Domain))
                {
                    //check for a valid username then do the pass thru check.
                    if (ActiveDirectoryUserController.IsValidUserName(account))
                    {
                        _account = account;
                        DialogResult = DialogResult.OK;
                        Close();
                        return;
                    }

                    //Prompt the user to ask if they wish to proceed with entering an unknown username
                    var result = STMessageBox.ShowContinueQuestion(this, FormResources.UserNameNotValidForDomain,
                        FormResources.UnableToValidateUsername);

                    if (DialogResult.Yes == result)
                    {
                        _account = account;
                        DialogResult = DialogResult.OK;
                        Close();
                        return;
                    }
                }
            }

            // Reached for a bad format, for a name with no domain, and also after the user
            // declines the continue question.
            STMessageBox.ShowError(this, FormResources.AddRoleNameFormatError, FormResources.AddUser);
            // None keeps the dialog open, even though btnOk is the accept button, so the user can
            // correct the name.
            DialogResult = DialogResult.None;
        }

        private void EnableDisableControls()
        {
            EnableReportRadioButtons(rbRoleReportParent.Checked);
            // Enabling the check box does not change its checked state; only GetSelectedRole's
            // patch-deploy condition decides whether it counts.
            chkRoleAppControlDeploy.Enabled = rbRolePatchDeploy.Checked && Licensing.Protect.Licensing.ApplicationControlEnabled;
        }

        private void EnableReportRadioButtons(bool enable)
        {
            rbRoleReportPatch.Enabled = enable;
            // The patch report option follows the parent radio alone. The two options that involve
            // application control also need the licensing flag.
            rbRoleReportBoth.Enabled =
                rbRoleReportAppControl.Enabled = enable && Licensing.Protect.Licensing.ApplicationControlEnabled;
        }

        /// <summary>
        ///     Scans the report radio buttons to find which radio button is checked.
        /// </summary>
        /// <returns>The checked radio button.  An exception will not occur if none checked.</returns>
        private STRadioButton GetReportChecked()
        {
            // Never returns null: when neither of the first two is checked, the Both option is
            // returned even if it is unchecked too.
            STRadioButton result;
            if (rbRoleReportPatch.Checked)
            {
                result = rbRoleReportPatch;
            }
            else
            {
                if (rbRoleReportAppControl.Checked)
                {
                    result = rbRoleReportAppControl;
                }
                else
                {
                    // neither of the others is checked so use report both
                    result = rbRoleReportBoth;
                }
            }

            return result;
        }

        /// <summary>
        /// Wired to the report options and to patch deploy. Picking another top-level role unchecks
        /// patch deploy or the report parent, which raises this event too, so the enabled state
        /// still refreshes.
        /// </summary>
        private void RoleCheckedChanged(object sender, EventArgs e)
        {
            EnableDisableControls();
        }

        private IContainer components;
        private STSimpleButton btnOk;
        private STSimpleButton btnCancel;
        private STLayoutControl pnlBackground;
        private STLayoutControlGroup root;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnCancel;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnOk;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private STTextBox txtUser;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtUser;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private STSimpleButton btnFindUser;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnFindUser;
        private STCheckBox chkRoleAppControlDeploy;
        private STRadioButton rbRolePatchDeploy;
        private STRadioButton rbRoleScanAndReport;
        private STRadioButton rbRoleFullUser;
        private STRadioButton rbRoleAdministrator;
        private DevExpress.XtraLayout.LayoutControlItem lcRbRoleAdministrator;
        private DevExpress.XtraLayout.LayoutControlItem lcRbRoleFullUser;
        private DevExpress.XtraLayout.LayoutControlItem lcRbRoleScanAndReport;
        private DevExpress.XtraLayout.LayoutControlItem lcRbRolePatchDeploy;
        private DevExpress.XtraLayout.LayoutControlItem lcChkRoleAppControlDeploy;
        private STRadioButton rbRoleReportParent;
        private DevExpress.XtraLayout.LayoutControlItem lcRbRoleReportParent;
        private STRadioButton rbRoleReportBoth;
        private STRadioButton rbRoleReportAppControl;
        private STRadioButton rbRoleReportPatch;
        private DevExpress.XtraLayout.LayoutControlItem lcRbRoleReportPatch;
        private DevExpress.XtraLayout.LayoutControlItem lcRbRoleReportAppControl;
        private DevExpress.XtraLayout.LayoutControlItem lcRbRoleReportBoth;

        /// <summary>
        /// Disposes the designer container when disposing managed resources, then lets the base
        /// form finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Top-level roles use radio group 1 and report sub-options use group 2.
        /// Rows are stacked vertically, with the check box and report sub-options indented by 20
        /// pixels of left padding. btnOk runs BtnSaveClick and is the accept button, so Enter also
        /// saves; btnCancel is the cancel button, so Esc cancels. CheckedChanged handlers are
        /// attached here, so setting Checked in code also refreshes the enabled state.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(RoleUserForm));
            this.btnOk = new STSimpleButton();
            this.pnlBackground = new STLayoutControl();
            this.rbRoleReportBoth = new STRadioButton();
            this.rbRoleReportAppControl = new STRadioButton();
            this.rbRoleReportPatch = new STRadioButton();
            this.rbRoleReportParent = new STRadioButton();
            this.chkRoleAppControlDeploy = new STCheckBox();
            this.rbRolePatchDeploy = new STRadioButton();
            this.rbRoleScanAndReport = new STRadioButton();
            this.rbRoleFullUser = new STRadioButton();
            this.rbRoleAdministrator = new STRadioButton();
            this.btnFindUser = new STSimpleButton();
            this.txtUser = new STTextBox();
            this.btnCancel = new STSimpleButton();
            this.root = new STLayoutControlGroup();
            this.lcBtnCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnOk = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcTxtUser = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcBtnFindUser = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbRoleAdministrator = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbRoleFullUser = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbRoleScanAndReport = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbRolePatchDeploy = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkRoleAppControlDeploy = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbRoleReportParent = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbRoleReportPatch = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbRoleReportAppControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbRoleReportBoth = new DevExpress.XtraLayout.LayoutControlItem();
            ((ISupportInitialize)(this.pnlBackground)).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((ISupportInitialize)(this.rbRoleReportBoth.Properties)).BeginInit();
            ((ISupportInitialize)(this.rbRoleReportAppControl.Properties)).BeginInit();
            ((ISupportInitialize)(this.rbRoleReportPatch.Properties)).BeginInit();
            ((ISupportInitialize)(this.rbRoleReportParent.Properties)).BeginInit();
            ((ISupportInitialize)(this.chkRoleAppControlDeploy.Properties)).BeginInit();
            ((ISupportInitialize)(this.rbRolePatchDeploy.Properties)).BeginInit();
            ((ISupportInitialize)(this.rbRoleScanAndReport.Properties)).BeginInit();
            ((ISupportInitialize)(this.rbRoleFullUser.Properties)).BeginInit();
            ((ISupportInitialize)(this.rbRoleAdministrator.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtUser.Properties)).BeginInit();
            ((ISupportInitialize)(this.root)).BeginInit();
            ((ISupportInitialize)(this.lcBtnCancel)).BeginInit();
            ((ISupportInitialize)(this.lcBtnOk)).BeginInit();
            ((ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((ISupportInitialize)(this.lcTxtUser)).BeginInit();
            ((ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((ISupportInitialize)(this.lcBtnFindUser)).BeginInit();
            ((ISupportInitialize)(this.lcRbRoleAdministrator)).BeginInit();
            ((ISupportInitialize)(this.lcRbRoleFullUser)).BeginInit();
            ((ISupportInitialize)(this.lcRbRoleScanAndReport)).BeginInit();
            ((ISupportInitialize)(this.lcRbRolePatchDeploy)).BeginInit();
            ((ISupportInitialize)(this.lcChkRoleAppControlDeploy)).BeginInit();
            ((ISupportInitialize)(this.lcRbRoleReportParent)).BeginInit();
            ((ISupportInitialize)(this.lcRbRoleReportPatch)).BeginInit();
            ((ISupportInitialize)(this.lcRbRoleReportAppControl)).BeginInit();
            ((ISupportInitialize)(this.lcRbRoleReportBoth)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.AutoWidthInLayoutControl = true;
            this.btnOk.Name = "btnOk";
            this.btnOk.StyleController = this.pnlBackground;
            this.btnOk.Click += new EventHandler(this.BtnSaveClick);
            // 
            // pnlBackground
            // 
            this.pnlBackground.AllowCustomization = false;
            resources.ApplyResources(this.pnlBackground, "pnlBackground");
            this.pnlBackground.Controls.Add(this.rbRoleReportBoth);
            this.pnlBackground.Controls.Add(this.rbRoleReportAppControl);
            this.pnlBackground.Controls.Add(this.rbRoleReportPatch);
            this.pnlBackground.Controls.Add(this.rbRoleReportParent);
            this.pnlBackground.Controls.Add(this.chkRoleAppControlDeploy);
            this.pnlBackground.Controls.Add(this.rbRolePatchDeploy);
            this.pnlBackground.Controls.Add(this.rbRoleScanAndReport);
            this.pnlBackground.Controls.Add(this.rbRoleFullUser);
            this.pnlBackground.Controls.Add(this.rbRoleAdministrator);
            this.pnlBackground.Controls.Add(this.btnFindUser);
            this.pnlBackground.Controls.Add(this.txtUser);
            this.pnlBackground.Controls.Add(this.btnOk);
            this.pnlBackground.Controls.Add(this.btnCancel);
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1068, 421, 250, 350);
            this.pnlBackground.Root = this.root;
            // 
            // rbRoleReportBoth
            // 
            this.rbRoleReportBoth.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbRoleReportBoth, "rbRoleReportBoth");
            this.rbRoleReportBoth.Name = "rbRoleReportBoth";
            this.rbRoleReportBoth.Properties.AccessibleRole = AccessibleRole.RadioButton;
            this.rbRoleReportBoth.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rbRoleReportBoth.Properties.Appearance.Options.UseBackColor = true;
            this.rbRoleReportBoth.Properties.AutoWidth = true;
            this.rbRoleReportBoth.Properties.Caption = resources.GetString("rbRoleReportBoth.Properties.Caption");
            this.rbRoleReportBoth.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbRoleReportBoth.Properties.RadioGroupIndex = 2;
            this.rbRoleReportBoth.StyleController = this.pnlBackground;
            this.rbRoleReportBoth.TabStop = false;
            this.rbRoleReportBoth.CheckedChanged += new EventHandler(this.RoleCheckedChanged);
            // 
            // rbRoleReportAppControl
            // 
            this.rbRoleReportAppControl.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbRoleReportAppControl, "rbRoleReportAppControl");
            this.rbRoleReportAppControl.Name = "rbRoleReportAppControl";
            this.rbRoleReportAppControl.Properties.AccessibleRole = AccessibleRole.RadioButton;
            this.rbRoleReportAppControl.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rbRoleReportAppControl.Properties.Appearance.Options.UseBackColor = true;
            this.rbRoleReportAppControl.Properties.AutoWidth = true;
            this.rbRoleReportAppControl.Properties.Caption = resources.GetString("rbRoleReportAppControl.Properties.Caption");
            this.rbRoleReportAppControl.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbRoleReportAppControl.Properties.RadioGroupIndex = 2;
            this.rbRoleReportAppControl.StyleController = this.pnlBackground;
            this.rbRoleReportAppControl.TabStop = false;
            this.rbRoleReportAppControl.CheckedChanged += new EventHandler(this.RoleCheckedChanged);
            // 
            // rbRoleReportPatch
            // 
            this.rbRoleReportPatch.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbRoleReportPatch, "rbRoleReportPatch");
            this.rbRoleReportPatch.Name = "rbRoleReportPatch";
            this.rbRoleReportPatch.Properties.AccessibleRole = AccessibleRole.RadioButton;
            this.rbRoleReportPatch.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rbRoleReportPatch.Properties.Appearance.Options.UseBackColor = true;
            this.rbRoleReportPatch.Properties.AutoWidth = true;
            this.rbRoleReportPatch.Properties.Caption = resources.GetString("rbRoleReportPatch.Properties.Caption");
            this.rbRoleReportPatch.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbRoleReportPatch.Properties.RadioGroupIndex = 2;
            this.rbRoleReportPatch.StyleController = this.pnlBackground;
            this.rbRoleReportPatch.CheckedChanged += new EventHandler(this.RoleCheckedChanged);
            // 
            // rbRoleReportParent
            // 
            this.rbRoleReportParent.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbRoleReportParent, "rbRoleReportParent");
            this.rbRoleReportParent.Name = "rbRoleReportParent";
            this.rbRoleReportParent.Properties.AccessibleRole = AccessibleRole.RadioButton;
            this.rbRoleReportParent.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rbRoleReportParent.Properties.Appearance.Options.UseBackColor = true;
            this.rbRoleReportParent.Properties.AutoWidth = true;
            this.rbRoleReportParent.Properties.Caption = resources.GetString("rbRoleReportParent.Properties.Caption");
            this.rbRoleReportParent.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbRoleReportParent.Properties.RadioGroupIndex = 1;
            this.rbRoleReportParent.StyleController = this.pnlBackground;
            this.rbRoleReportParent.TabStop = false;
            this.rbRoleReportParent.CheckedChanged += new EventHandler(this.RoleCheckedChanged);
            // 
            // chkRoleAppControlDeploy
            // 
            this.chkRoleAppControlDeploy.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkRoleAppControlDeploy, "chkRoleAppControlDeploy");
            this.chkRoleAppControlDeploy.Name = "chkRoleAppControlDeploy";
            this.chkRoleAppControlDeploy.Properties.AccessibleRole = AccessibleRole.CheckButton;
            this.chkRoleAppControlDeploy.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.chkRoleAppControlDeploy.Properties.Appearance.Options.UseBackColor = true;
            this.chkRoleAppControlDeploy.Properties.Caption = resources.GetString("chkRoleAppControlDeploy.Properties.Caption");
            this.chkRoleAppControlDeploy.StyleController = this.pnlBackground;
            // 
            // rbRolePatchDeploy
            // 
            this.rbRolePatchDeploy.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbRolePatchDeploy, "rbRolePatchDeploy");
            this.rbRolePatchDeploy.Name = "rbRolePatchDeploy";
            this.rbRolePatchDeploy.Properties.AccessibleRole = AccessibleRole.RadioButton;
            this.rbRolePatchDeploy.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rbRolePatchDeploy.Properties.Appearance.Options.UseBackColor = true;
            this.rbRolePatchDeploy.Properties.AutoWidth = true;
            this.rbRolePatchDeploy.Properties.Caption = resources.GetString("rbRolePatchDeploy.Properties.Caption");
            this.rbRolePatchDeploy.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbRolePatchDeploy.Properties.RadioGroupIndex = 1;
            this.rbRolePatchDeploy.StyleController = this.pnlBackground;
            this.rbRolePatchDeploy.TabStop = false;
            this.rbRolePatchDeploy.CheckedChanged += new EventHandler(this.RoleCheckedChanged);
            // 
            // rbRoleScanAndReport
            // 
            this.rbRoleScanAndReport.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbRoleScanAndReport, "rbRoleScanAndReport");
            this.rbRoleScanAndReport.Name = "rbRoleScanAndReport";
            this.rbRoleScanAndReport.Properties.AccessibleRole = AccessibleRole.RadioButton;
            this.rbRoleScanAndReport.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rbRoleScanAndReport.Properties.Appearance.Options.UseBackColor = true;
            this.rbRoleScanAndReport.Properties.AutoWidth = true;
            this.rbRoleScanAndReport.Properties.Caption = resources.GetString("rbRoleScanAndReport.Properties.Caption");
            this.rbRoleScanAndReport.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbRoleScanAndReport.Properties.RadioGroupIndex = 1;
            this.rbRoleScanAndReport.StyleController = this.pnlBackground;
            this.rbRoleScanAndReport.TabStop = false;
            // 
            // rbRoleFullUser
            // 
            this.rbRoleFullUser.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbRoleFullUser, "rbRoleFullUser");
            this.rbRoleFullUser.Name = "rbRoleFullUser";
            this.rbRoleFullUser.Properties.AccessibleRole = AccessibleRole.RadioButton;
            this.rbRoleFullUser.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rbRoleFullUser.Properties.Appearance.Options.UseBackColor = true;
            this.rbRoleFullUser.Properties.AutoWidth = true;
            this.rbRoleFullUser.Properties.Caption = resources.GetString("rbRoleFullUser.Properties.Caption");
            this.rbRoleFullUser.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbRoleFullUser.Properties.RadioGroupIndex = 1;
            this.rbRoleFullUser.StyleController = this.pnlBackground;
            this.rbRoleFullUser.TabStop = false;
            // 
            // rbRoleAdministrator
            // 
            this.rbRoleAdministrator.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbRoleAdministrator, "rbRoleAdministrator");
            this.rbRoleAdministrator.Name = "rbRoleAdministrator";
            this.rbRoleAdministrator.Properties.AccessibleRole = AccessibleRole.RadioButton;
            this.rbRoleAdministrator.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rbRoleAdministrator.Properties.Appearance.Options.UseBackColor = true;
            this.rbRoleAdministrator.Properties.AutoWidth = true;
            this.rbRoleAdministrator.Properties.Caption = resources.GetString("rbRoleAdministrator.Properties.Caption");
            this.rbRoleAdministrator.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbRoleAdministrator.Properties.RadioGroupIndex = 1;
            this.rbRoleAdministrator.StyleController = this.pnlBackground;
            // 
            // btnFindUser
            // 
            this.btnFindUser.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnFindUser, "btnFindUser");
            this.btnFindUser.Name = "btnFindUser";
            this.btnFindUser.StyleController = this.pnlBackground;
            this.btnFindUser.Click += new EventHandler(this.BtnFindUserClick);
            // 
            // txtUser
            // 
            resources.ApplyResources(this.txtUser, "txtUser");
            this.txtUser.MaxLength = 0;
            this.txtUser.Name = "txtUser";
            this.txtUser.StyleController = this.pnlBackground;
            this.txtUser.UseSystemPasswordChar = false;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlBackground;
            this.btnCancel.Click += new EventHandler(this.BtnCancelClick);
            // 
            // root
            // 
            resources.ApplyResources(this.root, "root");
            this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.root.GroupBordersVisible = false;
            this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
            {
                this.lcBtnCancel,
                this.lcBtnOk,
                this.emptySpaceItem1,
                this.lcTxtUser,
                this.emptySpaceItem2,
                this.lcBtnFindUser,
                this.lcRbRoleAdministrator,
                this.lcRbRoleFullUser,
                this.lcRbRoleScanAndReport,
                this.lcRbRolePatchDeploy,
                this.lcChkRoleAppControlDeploy,
                this.lcRbRoleReportParent,
                this.lcRbRoleReportPatch,
                this.lcRbRoleReportAppControl,
                this.lcRbRoleReportBoth
            });
            this.root.Name = "root";
            this.root.Size = new System.Drawing.Size(432, 299);
            this.root.TextVisible = false;
            // 
            // lcBtnCancel
            // 
            this.lcBtnCancel.Control = this.btnCancel;
            this.lcBtnCancel.Location = new System.Drawing.Point(333, 252);
            this.lcBtnCancel.Name = "lcBtnCancel";
            this.lcBtnCancel.Size = new System.Drawing.Size(79, 27);
            this.lcBtnCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnCancel.TextVisible = false;
            // 
            // lcBtnOk
            // 
            this.lcBtnOk.Control = this.btnOk;
            this.lcBtnOk.Location = new System.Drawing.Point(254, 252);
            this.lcBtnOk.Name = "lcBtnOk";
            this.lcBtnOk.Size = new System.Drawing.Size(79, 27);
            this.lcBtnOk.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnOk.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 252);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(254, 27);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcTxtUser
            // 
            this.lcTxtUser.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcTxtUser.Control = this.txtUser;
            this.lcTxtUser.Location = new System.Drawing.Point(0, 0);
            this.lcTxtUser.Name = "lcTxtUser";
            this.lcTxtUser.Size = new System.Drawing.Size(333, 27);
            resources.ApplyResources(this.lcTxtUser, "lcTxtUser");
            this.lcTxtUser.TextSize = new System.Drawing.Size(26, 13);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 27);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(412, 10);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcBtnFindUser
            // 
            this.lcBtnFindUser.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcBtnFindUser.Control = this.btnFindUser;
            this.lcBtnFindUser.Location = new System.Drawing.Point(333, 0);
            this.lcBtnFindUser.Name = "lcBtnFindUser";
            this.lcBtnFindUser.Size = new System.Drawing.Size(79, 27);
            this.lcBtnFindUser.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnFindUser.TextVisible = false;
            // 
            // lcRbRoleAdministrator
            // 
            this.lcRbRoleAdministrator.Control = this.rbRoleAdministrator;
            this.lcRbRoleAdministrator.Location = new System.Drawing.Point(0, 37);
            this.lcRbRoleAdministrator.Name = "lcRbRoleAdministrator";
            this.lcRbRoleAdministrator.Size = new System.Drawing.Size(412, 24);
            this.lcRbRoleAdministrator.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbRoleAdministrator.TextVisible = false;
            // 
            // lcRbRoleFullUser
            // 
            this.lcRbRoleFullUser.Control = this.rbRoleFullUser;
            this.lcRbRoleFullUser.Location = new System.Drawing.Point(0, 61);
            this.lcRbRoleFullUser.Name = "lcRbRoleFullUser";
            this.lcRbRoleFullUser.Size = new System.Drawing.Size(412, 24);
            this.lcRbRoleFullUser.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbRoleFullUser.TextVisible = false;
            // 
            // lcRbRoleScanAndReport
            // 
            this.lcRbRoleScanAndReport.Control = this.rbRoleScanAndReport;
            this.lcRbRoleScanAndReport.Location = new System.Drawing.Point(0, 85);
            this.lcRbRoleScanAndReport.Name = "lcRbRoleScanAndReport";
            this.lcRbRoleScanAndReport.Size = new System.Drawing.Size(412, 24);
            this.lcRbRoleScanAndReport.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbRoleScanAndReport.TextVisible = false;
            // 
            // lcRbRolePatchDeploy
            // 
            this.lcRbRolePatchDeploy.Control = this.rbRolePatchDeploy;
            this.lcRbRolePatchDeploy.Location = new System.Drawing.Point(0, 109);
            this.lcRbRolePatchDeploy.Name = "lcRbRolePatchDeploy";
            this.lcRbRolePatchDeploy.Size = new System.Drawing.Size(412, 24);
            this.lcRbRolePatchDeploy.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbRolePatchDeploy.TextVisible = false;
            // 
            // lcChkRoleAppControlDeploy
            // 
            this.lcChkRoleAppControlDeploy.Control = this.chkRoleAppControlDeploy;
            this.lcChkRoleAppControlDeploy.Location = new System.Drawing.Point(0, 133);
            this.lcChkRoleAppControlDeploy.MinSize = new System.Drawing.Size(88, 23);
            this.lcChkRoleAppControlDeploy.Name = "lcChkRoleAppControlDeploy";
            this.lcChkRoleAppControlDeploy.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 2, 2, 2);
            this.lcChkRoleAppControlDeploy.Size = new System.Drawing.Size(412, 23);
            this.lcChkRoleAppControlDeploy.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lcChkRoleAppControlDeploy.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkRoleAppControlDeploy.TextVisible = false;
            // 
            // lcRbRoleReportParent
            // 
            this.lcRbRoleReportParent.Control = this.rbRoleReportParent;
            this.lcRbRoleReportParent.Location = new System.Drawing.Point(0, 156);
            this.lcRbRoleReportParent.Name = "lcRbRoleReportParent";
            this.lcRbRoleReportParent.Size = new System.Drawing.Size(412, 24);
            this.lcRbRoleReportParent.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbRoleReportParent.TextVisible = false;
            // 
            // lcRbRoleReportPatch
            // 
            this.lcRbRoleReportPatch.Control = this.rbRoleReportPatch;
            this.lcRbRoleReportPatch.Location = new System.Drawing.Point(0, 180);
            this.lcRbRoleReportPatch.Name = "lcRbRoleReportPatch";
            this.lcRbRoleReportPatch.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 2, 2, 2);
            this.lcRbRoleReportPatch.Size = new System.Drawing.Size(412, 24);
            this.lcRbRoleReportPatch.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbRoleReportPatch.TextVisible = false;
            // 
            // lcRbRoleReportAppControl
            // 
            this.lcRbRoleReportAppControl.Control = this.rbRoleReportAppControl;
            this.lcRbRoleReportAppControl.Location = new System.Drawing.Point(0, 204);
            this.lcRbRoleReportAppControl.Name = "lcRbRoleReportAppControl";
            this.lcRbRoleReportAppControl.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 2, 2, 2);
            this.lcRbRoleReportAppControl.Size = new System.Drawing.Size(412, 24);
            this.lcRbRoleReportAppControl.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbRoleReportAppControl.TextVisible = false;
            // 
            // lcRbRoleReportBoth
            // 
            this.lcRbRoleReportBoth.Control = this.rbRoleReportBoth;
            this.lcRbRoleReportBoth.Location = new System.Drawing.Point(0, 228);
            this.lcRbRoleReportBoth.Name = "lcRbRoleReportBoth";
            this.lcRbRoleReportBoth.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 2, 2, 2);
            this.lcRbRoleReportBoth.Size = new System.Drawing.Size(412, 24);
            this.lcRbRoleReportBoth.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbRoleReportBoth.TextVisible = false;
            // 
            // RoleUserForm
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlBackground);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RoleUserForm";
            this.ShowInTaskbar = false;
            ((ISupportInitialize)(this.pnlBackground)).EndInit();
            this.pnlBackground.ResumeLayout(false);
            ((ISupportInitialize)(this.rbRoleReportBoth.Properties)).EndInit();
            ((ISupportInitialize)(this.rbRoleReportAppControl.Properties)).EndInit();
            ((ISupportInitialize)(this.rbRoleReportPatch.Properties)).EndInit();
            ((ISupportInitialize)(this.rbRoleReportParent.Properties)).EndInit();
            ((ISupportInitialize)(this.chkRoleAppControlDeploy.Properties)).EndInit();
            ((ISupportInitialize)(this.rbRolePatchDeploy.Properties)).EndInit();
            ((ISupportInitialize)(this.rbRoleScanAndReport.Properties)).EndInit();
            ((ISupportInitialize)(this.rbRoleFullUser.Properties)).EndInit();
            ((ISupportInitialize)(this.rbRoleAdministrator.Properties)).EndInit();
            ((ISupportInitialize)(this.txtUser.Properties)).EndInit();
            ((ISupportInitialize)(this.root)).EndInit();
            ((ISupportInitialize)(this.lcBtnCancel)).EndInit();
            ((ISupportInitialize)(this.lcBtnOk)).EndInit();
            ((ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((ISupportInitialize)(this.lcTxtUser)).EndInit();
            ((ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((ISupportInitialize)(this.lcBtnFindUser)).EndInit();
            ((ISupportInitialize)(this.lcRbRoleAdministrator)).EndInit();
            ((ISupportInitialize)(this.lcRbRoleFullUser)).EndInit();
            ((ISupportInitialize)(this.lcRbRoleScanAndReport)).EndInit();
            ((ISupportInitialize)(this.lcRbRolePatchDeploy)).EndInit();
            ((ISupportInitialize)(this.lcChkRoleAppControlDeploy)).EndInit();
            ((ISupportInitialize)(this.lcRbRoleReportParent)).EndInit();
            ((ISupportInitialize)(this.lcRbRoleReportPatch)).EndInit();
            ((ISupportInitialize)(this.lcRbRoleReportAppControl)).EndInit();
            ((ISupportInitialize)(this.lcRbRoleReportBoth)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
