/*
 * Shows the self-elevation settings of a Rule as six check boxes in a fixed-size modal dialog, and
 * exposes the check box controls so the caller can read them back. The constructor builds the
 * controls, applies hard-coded defaults, overwrites them from the rule's SelfElevationRules when
 * present, then syncs the dependent trusted-ownership box and loads the help icon. The dialog only
 * reads the rule, and OK and Cancel only set DialogResult, so the caller reads the properties
 * after ShowDialog returns. Pressing F1 and clicking the help button both end in
 * HelpController.ShowHelp with the same fixed id.
 */
using System;
using System.Windows.Forms;
using AM.Controls;
using AM.Utilities;

namespace AM.Dialogs
{
    /// <summary>
    /// A lean dialog providing extra features for self-elevating items
    /// in the system, including restricted installs.
    /// </summary>
    public class SelfElevationOptionsDialog : DevExpress.XtraEditors.XtraForm
    {
        #region Globals

        /// <summary>
        /// Help topic id passed to HelpController.ShowHelp whenever help is requested.
        /// </summary>
        private const int helpId = 606;
        /// <summary>
        /// Rule whose SelfElevationRules seed the check boxes; may be null, in which case only the
        /// defaults apply.
        /// </summary>
        private readonly Rule m_data;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.CheckEdit cbApplyToChildProcesses;
        private DevExpress.XtraEditors.CheckEdit cbChangeOwnershipToAdmin;
        private DevExpress.XtraEditors.CheckEdit cbApplyToOpenSave;
        private DevExpress.XtraEditors.CheckEdit cbTrustedOwnershipCheck;
        private DevExpress.XtraEditors.CheckEdit selfElevationShowRunAsCB;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.CheckEdit cbMakeAccessible;
        private DevExpress.XtraLayout.LayoutControl lcSelfElevationOptionsDialog;
        private DevExpress.XtraLayout.LayoutControlGroup lcGroupMain;
        private DevExpress.XtraLayout.LayoutControlItem cbMakeAccessibleitem;
        private DevExpress.XtraLayout.LayoutControlItem btnCancelitem;
        private DevExpress.XtraLayout.LayoutControlItem btnOkitem;
        private DevExpress.XtraLayout.LayoutControlItem selfElevationShowRunAsCBitem;
        private DevExpress.XtraLayout.LayoutControlItem cbTrustedOwnershipCheckitem;
        private DevExpress.XtraLayout.LayoutControlItem cbApplyToOpenSaveitem;
        private DevExpress.XtraLayout.LayoutControlItem cbChangeOwnershipToAdminitem;
        private DevExpress.XtraLayout.LayoutControlItem cbApplyToChildProcessesitem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private AM.Controls.HelpButton helpButton;
        private DevExpress.XtraLayout.LayoutControlItem lcItemHelp;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;

        #endregion

        #region ctor

        public SelfElevationOptionsDialog(Rule data)
        {
            // Stored before the setup calls because SetDefaultOptions and SetSelfElevationOptions
            // both read it.
            m_data = data;
            InitializeComponent();

            // Defaults must come first so the rule's values overwrite them; for example
            // ApplyToChild starts true and ends false when the rule's ApplyToChildProcesses is
            // false.
            SetDefaultOptions();
            SetSelfElevationOptions();
            // Run explicitly because CheckedChanged only fires when the value changes; if
            // MakeAccessible stays unchecked, this still disables the trusted-ownership box and
            // clears a true value loaded from the rule.
            cbMakeAccessible_CheckedChanged_1(this, EventArgs.Empty);
            SetResources();
            // Handles both F1 on the form and the help button, which raises the same event.
            HelpRequested += SelfElevationOptionsDialog_HelpRequested;
        }

        #endregion

        #region Event handler(s)

        private void cbMakeAccessible_CheckedChanged_1(object sender, EventArgs e)
        {
            // The trusted-ownership box is editable only while MakeAccessible is checked, and
            // unchecking clears it so it cannot stay checked while disabled.
            cbTrustedOwnershipCheck.Enabled = MakeAccessible.Checked;

            if (!MakeAccessible.Checked)
            {
                cbTrustedOwnershipCheck.Checked = false;
            }
        }

        private void helpButton_Click(object sender, EventArgs e)
        {
            // Point.Empty because the request comes from a button click rather than a screen
            // position; raising OnHelpRequested reuses the F1 handler.
            HelpEventArgs hlp = new HelpEventArgs(System.Drawing.Point.Empty);

            OnHelpRequested(hlp);
        }

        private void SelfElevationOptionsDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpController.ShowHelp(helpId);
            // Marks the request as handled so it is not passed on to parent controls.
            hlpevent.Handled = true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Whether to apply self elevation to all child processes of the
        /// application.
        /// </summary>
        public DevExpress.XtraEditors.CheckEdit ApplyToChild
        {
            // Returns the control itself rather than a bool, so callers read its Checked state;
            // the other option properties follow the same pattern.
            get
            {
                return cbApplyToChildProcesses;
            }
            set
            {
                cbApplyToChildProcesses = value;
            }
        }

        /// <summary>
        /// Defines whether to use the built in "Open" and "Save As" dialogs
        /// associated with this item or the newer replacement "Open" and "Save As"
        /// dialogs.
        /// </summary>
        public DevExpress.XtraEditors.CheckEdit ApplyToCommonDialogs
        {
            get
            {
                return cbApplyToOpenSave;
            }
            set
            {
                cbApplyToOpenSave = value;
            }
        }

        /// <summary>
        /// Whether or not the "Run as" option should be prevented from beig shown in
        /// any version of Windows
        /// </summary>
        public DevExpress.XtraEditors.CheckEdit HideRunAsAdmin
        {
            get
            {
                return selfElevationShowRunAsCB;
            }
            // Replacing the control only swaps the field; the replacement is not added to the
            // layout.
            set
            {
                selfElevationShowRunAsCB = value;
            }
        }

        /// <summary>
        /// For restricted installs, provides a mechanism for setting
        /// the owner of the installed application.
        /// </summary>
        public DevExpress.XtraEditors.CheckEdit InstallAsTrustedOwner
        {
            get
            {
                return cbChangeOwnershipToAdmin;
            }
            set
            {
                cbChangeOwnershipToAdmin = value;
            }
        }

        /// <summary>
        /// Whether or not family members of the current user or application 
        /// should have permissions to an application installed in the 
        /// current users profile
        /// </summary>
        public DevExpress.XtraEditors.CheckEdit MakeAccessible
        {
            get
            {
                return cbMakeAccessible;
            }
            set
            {
                cbMakeAccessible = value;
            }
        }

        /// <summary>
        /// Whether or not application family members should be considered
        /// to be trusted owners.
        /// </summary>
        public DevExpress.XtraEditors.CheckEdit TrustedOwnershipCheck
        {
            get
            {
                return cbTrustedOwnershipCheck;
            }
            set
            {
                cbTrustedOwnershipCheck = value;
            }
        }

        #endregion

        #region Setup methods

        /// <summary>
        /// Sets up the resources of the windows form
        /// </summary>
        private void SetResources()
        {
            // Only the help button's icon is loaded here; captions and fonts come from the
            // resource file in InitializeComponent.
            helpButton.SetImage(DialogResources.Active_help_16);
        }

        /// <summary>
        /// Sets the initial state of the controls according to the incoming
        /// data.
        /// </summary>
        private void SetSelfElevationOptions()
        {
            // If no selfelevation options have been set
            // exit out here
            if (m_data?.SelfElevationRules == null)
            {
                // With no rule or no rule settings, the values from SetDefaultOptions stay in
                // place.
                return;
            }

            // Set up the controls based on the incoming options
            MakeAccessible.Checked = m_data.SelfElevationRules.MakeAccessible;
            // Set after MakeAccessible, whose handler may already have disabled this box; a true
            // value here is cleared by the constructor's later handler call when MakeAccessible is
            // false.
            TrustedOwnershipCheck.Checked = m_data.SelfElevationRules.TrustedOwnershipChecking;
            ApplyToChild.Checked = m_data.SelfElevationRules.ApplyToChildProcesses;
            ApplyToCommonDialogs.Checked = m_data.SelfElevationRules.ApplyToOpenSave;
            InstallAsTrustedOwner.Checked = m_data.SelfElevationRules.ChangeOwnershipToAdmin;
            HideRunAsAdmin.Checked = m_data.SelfElevationRules.HideRunAs;
        }

        /// <summary>
        /// Sets the options to their defaults.
        /// </summary>
        private void SetDefaultOptions()
        {
            // Setup the defaults, since they are
            // not setup in the designer
            ApplyToChild.Checked = true;
            // Only these two default to checked; the other boxes keep the designer's unchecked
            // state until the rule overrides them.
            InstallAsTrustedOwner.Checked = true;

            // If the data object that was passed in is null
            // just exit out, presuming the form was 
            // created anyway.
            if (m_data == null)
            {
                return;
            }

            // If there aren't any self elevation options
            // that are set in m_data, just return.
            if (m_data.SelfElevationRules == null)
            {
                // Without rule settings, HideRunAs stays unchecked.
                return;
            }

            // If the selfelevation options are set, take over the
            // "Hide Run As" option.
            HideRunAsAdmin.Checked = m_data.SelfElevationRules.HideRunAs;
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            // Only the component container is released here; the base Form disposes the child
            // controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Stacks the check boxes at y 0, 28, 51, 74, 97 and 120, with trusted ownership indented
        /// 20 pixels under MakeAccessible; OK and Cancel set DialogResult, and AcceptButton and
        /// CancelButton bind Enter and Esc to them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelfElevationOptionsDialog));
            this.cbApplyToChildProcesses = new DevExpress.XtraEditors.CheckEdit();
            this.lcSelfElevationOptionsDialog = new DevExpress.XtraLayout.LayoutControl();
            this.helpButton = new AM.Controls.HelpButton();
            this.cbMakeAccessible = new DevExpress.XtraEditors.CheckEdit();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.selfElevationShowRunAsCB = new DevExpress.XtraEditors.CheckEdit();
            this.cbTrustedOwnershipCheck = new DevExpress.XtraEditors.CheckEdit();
            this.cbApplyToOpenSave = new DevExpress.XtraEditors.CheckEdit();
            this.cbChangeOwnershipToAdmin = new DevExpress.XtraEditors.CheckEdit();
            this.lcGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.btnCancelitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.btnOkitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.cbMakeAccessibleitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.cbTrustedOwnershipCheckitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.cbApplyToChildProcessesitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.cbApplyToOpenSaveitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.cbChangeOwnershipToAdminitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.selfElevationShowRunAsCBitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcItemHelp = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.cbApplyToChildProcesses.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSelfElevationOptionsDialog)).BeginInit();
            this.lcSelfElevationOptionsDialog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbMakeAccessible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selfElevationShowRunAsCB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTrustedOwnershipCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbApplyToOpenSave.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbChangeOwnershipToAdmin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancelitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOkitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMakeAccessibleitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTrustedOwnershipCheckitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbApplyToChildProcessesitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbApplyToOpenSaveitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbChangeOwnershipToAdminitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selfElevationShowRunAsCBitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcItemHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // cbApplyToChildProcesses
            // 
            this.cbApplyToChildProcesses.AutoSizeInLayoutControl = true;
            this.cbApplyToChildProcesses.CausesValidation = false;
            resources.ApplyResources(this.cbApplyToChildProcesses, "cbApplyToChildProcesses");
            this.cbApplyToChildProcesses.Name = "cbApplyToChildProcesses";
            this.cbApplyToChildProcesses.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.cbApplyToChildProcesses.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("cbApplyToChildProcesses.Properties.Appearance.Font")));
            this.cbApplyToChildProcesses.Properties.Appearance.Options.UseFont = true;
            this.cbApplyToChildProcesses.Properties.Caption = resources.GetString("cbApplyToChildProcesses.Properties.Caption");
            this.cbApplyToChildProcesses.StyleController = this.lcSelfElevationOptionsDialog;
            // 
            // lcSelfElevationOptionsDialog
            // 
            this.lcSelfElevationOptionsDialog.AllowCustomization = false;
            resources.ApplyResources(this.lcSelfElevationOptionsDialog, "lcSelfElevationOptionsDialog");
            this.lcSelfElevationOptionsDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.lcSelfElevationOptionsDialog.Controls.Add(this.helpButton);
            this.lcSelfElevationOptionsDialog.Controls.Add(this.cbMakeAccessible);
            this.lcSelfElevationOptionsDialog.Controls.Add(this.btnCancel);
            this.lcSelfElevationOptionsDialog.Controls.Add(this.btnOk);
            this.lcSelfElevationOptionsDialog.Controls.Add(this.selfElevationShowRunAsCB);
            this.lcSelfElevationOptionsDialog.Controls.Add(this.cbTrustedOwnershipCheck);
            this.lcSelfElevationOptionsDialog.Controls.Add(this.cbApplyToOpenSave);
            this.lcSelfElevationOptionsDialog.Controls.Add(this.cbChangeOwnershipToAdmin);
            this.lcSelfElevationOptionsDialog.Controls.Add(this.cbApplyToChildProcesses);
            this.lcSelfElevationOptionsDialog.Name = "lcSelfElevationOptionsDialog";
            this.lcSelfElevationOptionsDialog.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(3813, 406, 650, 400);
            this.lcSelfElevationOptionsDialog.Root = this.lcGroupMain;
            // 
            // helpButton
            // 
            this.helpButton.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.StyleController = this.lcSelfElevationOptionsDialog;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // cbMakeAccessible
            // 
            this.cbMakeAccessible.AutoSizeInLayoutControl = true;
            this.cbMakeAccessible.CausesValidation = false;
            resources.ApplyResources(this.cbMakeAccessible, "cbMakeAccessible");
            this.cbMakeAccessible.Name = "cbMakeAccessible";
            this.cbMakeAccessible.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.cbMakeAccessible.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("cbMakeAccessible.Properties.Appearance.Font")));
            this.cbMakeAccessible.Properties.Appearance.Options.UseFont = true;
            this.cbMakeAccessible.Properties.Caption = resources.GetString("cbMakeAccessible.Properties.Caption");
            this.cbMakeAccessible.StyleController = this.lcSelfElevationOptionsDialog;
            this.cbMakeAccessible.CheckedChanged += new System.EventHandler(this.cbMakeAccessible_CheckedChanged_1);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.lcSelfElevationOptionsDialog;
            // 
            // btnOk
            // 
            this.btnOk.AutoWidthInLayoutControl = true;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.StyleController = this.lcSelfElevationOptionsDialog;
            // 
            // selfElevationShowRunAsCB
            // 
            this.selfElevationShowRunAsCB.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.selfElevationShowRunAsCB, "selfElevationShowRunAsCB");
            this.selfElevationShowRunAsCB.Name = "selfElevationShowRunAsCB";
            this.selfElevationShowRunAsCB.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.selfElevationShowRunAsCB.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("selfElevationShowRunAsCB.Properties.Appearance.Font")));
            this.selfElevationShowRunAsCB.Properties.Appearance.Options.UseFont = true;
            this.selfElevationShowRunAsCB.Properties.Caption = resources.GetString("selfElevationShowRunAsCB.Properties.Caption");
            this.selfElevationShowRunAsCB.StyleController = this.lcSelfElevationOptionsDialog;
            // 
            // cbTrustedOwnershipCheck
            // 
            this.cbTrustedOwnershipCheck.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.cbTrustedOwnershipCheck, "cbTrustedOwnershipCheck");
            this.cbTrustedOwnershipCheck.Name = "cbTrustedOwnershipCheck";
            this.cbTrustedOwnershipCheck.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.cbTrustedOwnershipCheck.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("cbTrustedOwnershipCheck.Properties.Appearance.Font")));
            this.cbTrustedOwnershipCheck.Properties.Appearance.Options.UseFont = true;
            this.cbTrustedOwnershipCheck.Properties.Caption = resources.GetString("cbTrustedOwnershipCheck.Properties.Caption");
            this.cbTrustedOwnershipCheck.StyleController = this.lcSelfElevationOptionsDialog;
            // 
            // cbApplyToOpenSave
            // 
            this.cbApplyToOpenSave.AutoSizeInLayoutControl = true;
            this.cbApplyToOpenSave.CausesValidation = false;
            resources.ApplyResources(this.cbApplyToOpenSave, "cbApplyToOpenSave");
            this.cbApplyToOpenSave.Name = "cbApplyToOpenSave";
            this.cbApplyToOpenSave.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.cbApplyToOpenSave.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("cbApplyToOpenSave.Properties.Appearance.Font")));
            this.cbApplyToOpenSave.Properties.Appearance.Options.UseFont = true;
            this.cbApplyToOpenSave.Properties.Caption = resources.GetString("cbApplyToOpenSave.Properties.Caption");
            this.cbApplyToOpenSave.StyleController = this.lcSelfElevationOptionsDialog;
            // 
            // cbChangeOwnershipToAdmin
            // 
            this.cbChangeOwnershipToAdmin.AutoSizeInLayoutControl = true;
            this.cbChangeOwnershipToAdmin.CausesValidation = false;
            resources.ApplyResources(this.cbChangeOwnershipToAdmin, "cbChangeOwnershipToAdmin");
            this.cbChangeOwnershipToAdmin.Name = "cbChangeOwnershipToAdmin";
            this.cbChangeOwnershipToAdmin.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.cbChangeOwnershipToAdmin.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("cbChangeOwnershipToAdmin.Properties.Appearance.Font")));
            this.cbChangeOwnershipToAdmin.Properties.Appearance.Options.UseFont = true;
            this.cbChangeOwnershipToAdmin.Properties.Caption = resources.GetString("cbChangeOwnershipToAdmin.Properties.Caption");
            this.cbChangeOwnershipToAdmin.StyleController = this.lcSelfElevationOptionsDialog;
            // 
            // lcGroupMain
            // 
            this.lcGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.lcGroupMain.GroupBordersVisible = false;
            this.lcGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.btnCancelitem,
            this.btnOkitem,
            this.emptySpaceItem1,
            this.cbMakeAccessibleitem,
            this.cbTrustedOwnershipCheckitem,
            this.cbApplyToChildProcessesitem,
            this.cbApplyToOpenSaveitem,
            this.cbChangeOwnershipToAdminitem,
            this.selfElevationShowRunAsCBitem,
            this.lcItemHelp,
            this.emptySpaceItem2});
            this.lcGroupMain.Name = "Root";
            this.lcGroupMain.Size = new System.Drawing.Size(422, 200);
            this.lcGroupMain.TextVisible = false;
            // 
            // btnCancelitem
            // 
            this.btnCancelitem.Control = this.btnCancel;
            this.btnCancelitem.Location = new System.Drawing.Point(323, 153);
            this.btnCancelitem.Name = "btnCancelitem";
            this.btnCancelitem.Size = new System.Drawing.Size(79, 27);
            this.btnCancelitem.TextSize = new System.Drawing.Size(0, 0);
            this.btnCancelitem.TextVisible = false;
            // 
            // btnOkitem
            // 
            this.btnOkitem.Control = this.btnOk;
            this.btnOkitem.Location = new System.Drawing.Point(244, 153);
            this.btnOkitem.Name = "btnOkitem";
            this.btnOkitem.Size = new System.Drawing.Size(79, 27);
            this.btnOkitem.TextSize = new System.Drawing.Size(0, 0);
            this.btnOkitem.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 153);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(244, 27);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // cbMakeAccessibleitem
            // 
            this.cbMakeAccessibleitem.Control = this.cbMakeAccessible;
            this.cbMakeAccessibleitem.Location = new System.Drawing.Point(0, 0);
            this.cbMakeAccessibleitem.Name = "cbMakeAccessibleitem";
            this.cbMakeAccessibleitem.Size = new System.Drawing.Size(141, 28);
            this.cbMakeAccessibleitem.TextLocation = DevExpress.Utils.Locations.Right;
            this.cbMakeAccessibleitem.TextSize = new System.Drawing.Size(0, 0);
            this.cbMakeAccessibleitem.TextVisible = false;
            this.cbMakeAccessibleitem.TrimClientAreaToControl = false;
            // 
            // cbTrustedOwnershipCheckitem
            // 
            this.cbTrustedOwnershipCheckitem.Control = this.cbTrustedOwnershipCheck;
            this.cbTrustedOwnershipCheckitem.Location = new System.Drawing.Point(0, 28);
            this.cbTrustedOwnershipCheckitem.Name = "cbTrustedOwnershipCheckitem";
            this.cbTrustedOwnershipCheckitem.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 2, 2, 2);
            this.cbTrustedOwnershipCheckitem.Size = new System.Drawing.Size(402, 23);
            this.cbTrustedOwnershipCheckitem.TextSize = new System.Drawing.Size(0, 0);
            this.cbTrustedOwnershipCheckitem.TextVisible = false;
            // 
            // cbApplyToChildProcessesitem
            // 
            this.cbApplyToChildProcessesitem.Control = this.cbApplyToChildProcesses;
            this.cbApplyToChildProcessesitem.Location = new System.Drawing.Point(0, 51);
            this.cbApplyToChildProcessesitem.Name = "cbApplyToChildProcessesitem";
            this.cbApplyToChildProcessesitem.Size = new System.Drawing.Size(402, 23);
            this.cbApplyToChildProcessesitem.TextSize = new System.Drawing.Size(0, 0);
            this.cbApplyToChildProcessesitem.TextVisible = false;
            // 
            // cbApplyToOpenSaveitem
            // 
            this.cbApplyToOpenSaveitem.Control = this.cbApplyToOpenSave;
            this.cbApplyToOpenSaveitem.Location = new System.Drawing.Point(0, 74);
            this.cbApplyToOpenSaveitem.Name = "cbApplyToOpenSaveitem";
            this.cbApplyToOpenSaveitem.Size = new System.Drawing.Size(402, 23);
            this.cbApplyToOpenSaveitem.TextSize = new System.Drawing.Size(0, 0);
            this.cbApplyToOpenSaveitem.TextVisible = false;
            // 
            // cbChangeOwnershipToAdminitem
            // 
            this.cbChangeOwnershipToAdminitem.Control = this.cbChangeOwnershipToAdmin;
            this.cbChangeOwnershipToAdminitem.Location = new System.Drawing.Point(0, 97);
            this.cbChangeOwnershipToAdminitem.Name = "cbChangeOwnershipToAdminitem";
            this.cbChangeOwnershipToAdminitem.Size = new System.Drawing.Size(402, 23);
            this.cbChangeOwnershipToAdminitem.TextSize = new System.Drawing.Size(0, 0);
            this.cbChangeOwnershipToAdminitem.TextVisible = false;
            // 
            // selfElevationShowRunAsCBitem
            // 
            this.selfElevationShowRunAsCBitem.Control = this.selfElevationShowRunAsCB;
            this.selfElevationShowRunAsCBitem.Location = new System.Drawing.Point(0, 120);
            this.selfElevationShowRunAsCBitem.Name = "selfElevationShowRunAsCBitem";
            this.selfElevationShowRunAsCBitem.Size = new System.Drawing.Size(402, 23);
            resources.ApplyResources(this.selfElevationShowRunAsCBitem, "selfElevationShowRunAsCBitem");
            this.selfElevationShowRunAsCBitem.TextSize = new System.Drawing.Size(0, 0);
            this.selfElevationShowRunAsCBitem.TextVisible = false;
            // 
            // lcItemHelp
            // 
            this.lcItemHelp.Control = this.helpButton;
            this.lcItemHelp.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
            this.lcItemHelp.Location = new System.Drawing.Point(141, 0);
            this.lcItemHelp.Name = "lcItemHelp";
            this.lcItemHelp.Size = new System.Drawing.Size(261, 28);
            this.lcItemHelp.TextSize = new System.Drawing.Size(0, 0);
            this.lcItemHelp.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 143);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(402, 10);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // SelfElevationOptionsDialog
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.lcSelfElevationOptionsDialog);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelfElevationOptionsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.cbApplyToChildProcesses.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSelfElevationOptionsDialog)).EndInit();
            this.lcSelfElevationOptionsDialog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbMakeAccessible.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selfElevationShowRunAsCB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTrustedOwnershipCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbApplyToOpenSave.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbChangeOwnershipToAdmin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancelitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOkitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMakeAccessibleitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTrustedOwnershipCheckitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbApplyToChildProcessesitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbApplyToOpenSaveitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbChangeOwnershipToAdminitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selfElevationShowRunAsCBitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcItemHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
