/*
 * Asks the user for a password in a masked text box. OK and Cancel set the dialog result and are
 * also bound to Enter and Escape, and the caller reads Password after the dialog closes.
 */
namespace AM.Dialogs {
    using System;
    using System.Windows.Forms;

    public class PromptForPasswordDialog : DevExpress.XtraEditors.XtraForm {

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.SimpleButton buttonOK;
        private DevExpress.XtraEditors.TextEdit editPassword;
        private DevExpress.XtraEditors.LabelControl labelNewPassword;

        public PromptForPasswordDialog() {
            this.InitializeComponent();
        }

        /// <summary>
        /// Reads the editor's current text on every access rather than a value saved when the
        /// dialog closed.
        /// </summary>
        public string Password => this.editPassword.Text;

        /// <summary>
        /// Forwards the title-bar help click as a HelpRequested event with an empty point.
        /// </summary>
        private void PromptForPasswordDialog_HelpButtonClicked(Object sender, System.ComponentModel.CancelEventArgs e) {
            OnHelpRequested(new HelpEventArgs(System.Drawing.Point.Empty));
        }

        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PromptForPasswordDialog));
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
            this.editPassword = new DevExpress.XtraEditors.TextEdit();
            this.labelNewPassword = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.editPassword.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            // 
            // editPassword
            // 
            resources.ApplyResources(this.editPassword, "editPassword");
            this.editPassword.Name = "editPassword";
            this.editPassword.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("editPassword.Properties.Appearance.Font")));
            this.editPassword.Properties.Appearance.Options.UseFont = true;
            this.editPassword.Properties.UseSystemPasswordChar = true;
            // 
            // labelNewPassword
            // 
            this.labelNewPassword.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelNewPassword.Appearance.Font")));
            this.labelNewPassword.Appearance.Options.UseFont = true;
            this.labelNewPassword.Appearance.Options.UseTextOptions = true;
            this.labelNewPassword.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.labelNewPassword, "labelNewPassword");
            this.labelNewPassword.Name = "labelNewPassword";
            // 
            // PromptForPasswordDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.Appearance.Options.UseFont = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.labelNewPassword);
            this.Controls.Add(this.editPassword);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PromptForPasswordDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.PromptForPasswordDialog_HelpButtonClicked);
            ((System.ComponentModel.ISupportInitialize)(this.editPassword.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
