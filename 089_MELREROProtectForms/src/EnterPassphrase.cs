/*
 * Shows a modal dialog that asks for a passphrase and hands it back as a SecureString. Callers
 * pick the export or import entry point, which sets the instruction text (import also hides the
 * confirmation box) and then runs GetPassphrase. GetPassphrase shows the form and returns the copy
 * taken when OK is clicked, or null if the form closed any other way. OK is enabled only while the
 * entry is non-empty and, when the confirmation box is shown, matches it. The returned
 * SecureString is the same instance that Dispose disposes, so it is usable only until the form is
 * disposed.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Security;
using System.Windows.Forms;
using MELRERO.Core.Security;
using MELRERO.UI.BrandingResources;
using MELRERO.UI.UserControls;
using UserControls = MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms
{
    internal sealed class EnterPassphrase : UserControls.STForm
    {
        private UserControls.STLabel lblInstruction;
        private UserControls.STPasswordBox txtConfirm;
        private UserControls.STPasswordBox txtPassphrase;
        private UserControls.STSimpleButton btnCancel;
        private UserControls.STSimpleButton btnOk;
        /// <summary>
        /// Only BtnOkClick sets this to true, so GetPassphrase can tell OK apart from Cancel,
        /// Escape or the close box; the ShowDialog result itself is not checked.
        /// </summary>
        private bool _ok;
        private UserControls.STLayoutControl pnlBackground;
        private UserControls.STLayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lcInstruction;
        private DevExpress.XtraLayout.LayoutControlItem lcPassphrase;
        private DevExpress.XtraLayout.LayoutControlItem lcConfirm;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem lcCancel;
        private DevExpress.XtraLayout.LayoutControlItem lcOk;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        /// <summary>
        /// Read-only copy taken on OK, returned by GetPassphrase and disposed in Dispose.
        /// </summary>
        private SecureString _securePassphrase;

        internal EnterPassphrase()
        {
            this.InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Handlers are attached on load and removed again in Dispose.
            this.txtPassphrase.PasswordChanged += this.PasswordBoxPasswordChanged;
            this.txtPassphrase.GotFocus += this.PasswordBoxGotFocus;
            this.txtConfirm.PasswordChanged += this.ConfirmBoxPasswordChanged;
            this.txtConfirm.GotFocus += this.ConfirmBoxGotFocus;
            this.btnCancel.Click += this.BtnCancelClick;
            this.btnOk.Click += this.BtnOkClick;

            base.OnLoad(e);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Setting focus is skipped in the designer and done only at run time.
            if (!this.IsActuallyDesignMode())
            {
                this.txtPassphrase.Focus();
            }
        }

        internal SecureString GetPassphraseForExport(IWin32Window owner)
        {
            // Environment.NewLine is passed as the argument to the resource's format string.
            this.lblInstruction.Text = string.Format(CultureInfo.CurrentCulture, FormResources.MachineGroupExportPassphraseInstruction, Environment.NewLine);
            return this.GetPassphrase(owner);
        }

        internal SecureString GetPassphraseForImport(IWin32Window owner)
        {
            this.lblInstruction.Text = FormResources.MachineGroupImportPassphraseInstruction;
            // Hiding the confirm item sends PasswordsMatch to its single-box branch, so import
            // needs only a non-empty passphrase.
            this.lcConfirm.SetVisibility(false);

            return this.GetPassphrase(owner);
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            this.Close();
        }

        private void BtnOkClick(object sender, EventArgs e)
        {
            // The copy keeps the stored value apart from the password box's own SecureString, and
            // MakeReadOnly blocks later changes to it.
            _securePassphrase = this.txtPassphrase.SecurePassword.Copy();
            _securePassphrase.MakeReadOnly();
            // Must be set before Close so GetPassphrase sees it once ShowDialog returns.
            _ok = true;
            this.Close();
        }

        private void ConfirmBoxGotFocus(object sender, EventArgs e)
        {
            this.txtConfirm.SelectAll();
        }

        private void ConfirmBoxPasswordChanged(object sender, EventArgs e)
        {
            this.btnOk.Enabled = this.PasswordsMatch();
        }

        private SecureString GetPassphrase(IWin32Window owner)
        {
            // OK starts disabled until a PasswordChanged event reports a valid entry, and _ok is
            // reset so an earlier OK cannot count for this call.
            this.btnOk.Enabled = false;
            _ok = false;
            // Blocks until the form closes; every close path except BtnOkClick leaves _ok false
            // and yields null.
            base.ShowDialog(owner);
            if (!_ok)
            {
                return null;
            }
            return _securePassphrase;
        }

        private void PasswordBoxGotFocus(object sender, EventArgs e)
        {
            this.txtPassphrase.SelectAll();
        }

        private void PasswordBoxPasswordChanged(object sender, EventArgs e)
        {
            this.btnOk.Enabled = this.PasswordsMatch();
        }

        /// <summary>
        /// When confirmation is visible, both Compare and a non-zero length are required, so two
        /// empty boxes never enable OK; otherwise any non-empty entry does.
        /// </summary>
        private bool PasswordsMatch()
        {
            if (this.lcConfirm.Visible)
            {
                return this.txtPassphrase.SecurePassword.Compare(this.txtConfirm.SecurePassword) && this.txtPassphrase.SecurePassword.Length != 0;
            }
            return this.txtPassphrase.SecurePassword.Length != 0;
        }

        protected override void Dispose(bool disposing)
        {
            // The passphrase is released whether or not disposing is true, and the field is nulled
            // so a second Dispose skips it.
            if (_securePassphrase != null)
            {
                _securePassphrase.Dispose();
                _securePassphrase = null;
            }

            // Handler removal happens only on managed disposal.
            if (disposing)
            {
                this.txtPassphrase.PasswordChanged -= this.PasswordBoxPasswordChanged;
                this.txtPassphrase.GotFocus -= this.PasswordBoxGotFocus;
                this.txtConfirm.PasswordChanged -= this.ConfirmBoxPasswordChanged;
                this.txtConfirm.GotFocus -= this.ConfirmBoxGotFocus;
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(EnterPassphrase));
            this.lblInstruction = new UserControls.STLabel();
            this.pnlBackground = new UserControls.STLayoutControl();
            this.btnOk = new UserControls.STSimpleButton();
            this.txtPassphrase = new UserControls.STPasswordBox();
            this.btnCancel = new UserControls.STSimpleButton();
            this.txtConfirm = new UserControls.STPasswordBox();
            this.layoutControlGroup1 = new UserControls.STLayoutControlGroup();
            this.lcInstruction = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcPassphrase = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcConfirm = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcOk = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcInstruction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPassphrase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcConfirm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // lblInstruction
            // 
            this.lblInstruction.Appearance.Options.UseTextOptions = true;
            this.lblInstruction.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.lblInstruction, "lblInstruction");
            this.lblInstruction.Name = "lblInstruction";
            this.lblInstruction.StyleController = this.pnlBackground;
            // 
            // pnlBackground
            // 
            this.pnlBackground.AllowCustomization = false;
            resources.ApplyResources(this.pnlBackground, "pnlBackground");
            this.pnlBackground.Controls.Add(this.btnOk);
            this.pnlBackground.Controls.Add(this.txtPassphrase);
            this.pnlBackground.Controls.Add(this.btnCancel);
            this.pnlBackground.Controls.Add(this.txtConfirm);
            this.pnlBackground.Controls.Add(this.lblInstruction);
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1102, 208, 250, 350);
            this.pnlBackground.Root = this.layoutControlGroup1;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.AutoWidthInLayoutControl = true;
            this.btnOk.Name = "btnOk";
            this.btnOk.StyleController = this.pnlBackground;
            // 
            // txtPassphrase
            // 
            resources.ApplyResources(this.txtPassphrase, "txtPassphrase");
            this.txtPassphrase.Name = "txtPassphrase";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlBackground;
            // 
            // txtConfirm
            // 
            resources.ApplyResources(this.txtConfirm, "txtConfirm");
            this.txtConfirm.Name = "txtConfirm";
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcInstruction,
            this.lcPassphrase,
            this.lcConfirm,
            this.emptySpaceItem1,
            this.lcCancel,
            this.lcOk,
            this.emptySpaceItem2});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(400, 140);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcInstruction
            // 
            this.lcInstruction.Control = this.lblInstruction;
            this.lcInstruction.Location = new System.Drawing.Point(0, 0);
            this.lcInstruction.Name = "lcInstruction";
            this.lcInstruction.Size = new System.Drawing.Size(380, 30);
            this.lcInstruction.TextSize = new System.Drawing.Size(0, 0);
            this.lcInstruction.TextVisible = false;
            // 
            // lcPassphrase
            // 
            this.lcPassphrase.Control = this.txtPassphrase;
            this.lcPassphrase.Location = new System.Drawing.Point(0, 30);
            this.lcPassphrase.Name = "lcPassphrase";
            this.lcPassphrase.Size = new System.Drawing.Size(380, 25);
            resources.ApplyResources(this.lcPassphrase, "lcPassphrase");
            this.lcPassphrase.TextSize = new System.Drawing.Size(59, 13);
            // 
            // lcConfirm
            // 
            this.lcConfirm.Control = this.txtConfirm;
            this.lcConfirm.Location = new System.Drawing.Point(0, 55);
            this.lcConfirm.Name = "lcConfirm";
            this.lcConfirm.Size = new System.Drawing.Size(380, 25);
            resources.ApplyResources(this.lcConfirm, "lcConfirm");
            this.lcConfirm.TextSize = new System.Drawing.Size(59, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 80);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(380, 13);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcCancel
            // 
            this.lcCancel.Control = this.btnCancel;
            this.lcCancel.Location = new System.Drawing.Point(301, 93);
            this.lcCancel.Name = "lcCancel";
            this.lcCancel.Size = new System.Drawing.Size(79, 27);
            this.lcCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lcCancel.TextVisible = false;
            // 
            // lcOk
            // 
            this.lcOk.Control = this.btnOk;
            this.lcOk.Location = new System.Drawing.Point(222, 93);
            this.lcOk.Name = "lcOk";
            this.lcOk.Size = new System.Drawing.Size(79, 27);
            this.lcOk.TextSize = new System.Drawing.Size(0, 0);
            this.lcOk.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 93);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(222, 27);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // EnterPassphrase
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlBackground);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EnterPassphrase";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
            this.pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcInstruction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPassphrase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcConfirm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Windows Form Designer generated code
    }
}
