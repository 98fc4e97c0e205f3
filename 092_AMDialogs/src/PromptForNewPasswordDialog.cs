/*
 * Shows a modal DevExpress dialog that asks whether to protect something with a password and, if
 * so, collects it twice. Ticking the checkbox enables the password fields. Closing with any result
 * other than Cancel checks that the password has at least 8 characters and that both entries
 * match, and the dialog stays open if either check fails. The caller then reads Password, which is
 * null when protection is off.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace AM.Dialogs
{
	public class PromptForNewPasswordDialog : XtraForm
	{
		#region Private Variables

		private CheckEdit checkPasswordProtect;
		private SimpleButton buttonCancel;
		private SimpleButton buttonOK;
		private TextEdit editNewPassword;
		private TextEdit editConfirmPassword;
		private LabelControl labelNewPassword;
		private LabelControl labelConfirmPassword;
		private System.ComponentModel.IContainer components = null;

		#endregion

		#region Public Interface

		public PromptForNewPasswordDialog()
		{
			InitializeComponent();

			// Runs after InitializeComponent so the fields' enabled state matches the checkbox's
			// initial value.
			UpdateControls();
		}

		public string Password
		{
			get
			{
				// Null, not an empty string, means protection is off; otherwise the text is
				// returned as validated by OnClosing.
				if (checkPasswordProtect.Checked == false)
					return null;

				return editNewPassword.Text;
			}
		}

		#endregion

		#region Overrides

		protected override void OnClosing(CancelEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException("e");

			try
			{
				// Cancelling skips all checks, so it never shows an error.
				if (DialogResult != DialogResult.Cancel)
				{
					if (checkPasswordProtect.Checked == false)
						return;

					// A 7-character entry is rejected here; an 8-character one passes on to the
					// match check.
					if (editNewPassword.Text.Length < 8)
					{
						XtraMessageBox.Show(this, DialogResources.PasswordMinimumLengthErrorMessage, DialogResources.EnableChangeTrackingDialogCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
						editNewPassword.Focus();
						// Setting Cancel keeps the dialog open for correction.
						e.Cancel = true;
						return;
					}

					if (editNewPassword.Text != editConfirmPassword.Text)
					{
						XtraMessageBox.Show(this, DialogResources.PasswordMismatchErrorMessage, DialogResources.EnableChangeTrackingDialogCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
						// Both fields are cleared so the user must retype both entries.
						editNewPassword.Text = string.Empty;
						editConfirmPassword.Text = string.Empty;
						editNewPassword.Focus();
						e.Cancel = true;
					}
				}
			}
			finally
			{
				// Called in finally so Closing handlers still run after the early returns above.
				base.OnClosing(e);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		#endregion

		#region Event Handlers

		private void checkPasswordProtect_CheckedChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}

		private void PromptForNewPasswordDialog_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			// Routes the title-bar help button to the HelpRequested event.
			OnHelpRequested(new HelpEventArgs(Point.Empty));
		}

		#endregion

		#region Private Methods

		private void UpdateControls()
		{
			labelConfirmPassword.Enabled = checkPasswordProtect.Checked;
			labelNewPassword.Enabled = checkPasswordProtect.Checked;
			editNewPassword.Enabled = checkPasswordProtect.Checked;
			editConfirmPassword.Enabled = checkPasswordProtect.Checked;
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PromptForNewPasswordDialog));
			this.checkPasswordProtect = new DevExpress.XtraEditors.CheckEdit();
			this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
			this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
			this.editNewPassword = new DevExpress.XtraEditors.TextEdit();
			this.editConfirmPassword = new DevExpress.XtraEditors.TextEdit();
			this.labelNewPassword = new DevExpress.XtraEditors.LabelControl();
			this.labelConfirmPassword = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.checkPasswordProtect.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.editNewPassword.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.editConfirmPassword.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// checkPasswordProtect
			// 
			resources.ApplyResources(this.checkPasswordProtect, "checkPasswordProtect");
			this.checkPasswordProtect.Name = "checkPasswordProtect";
			this.checkPasswordProtect.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
			this.checkPasswordProtect.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("checkPasswordProtect.Properties.Appearance.Font")));
			this.checkPasswordProtect.Properties.Appearance.Options.UseFont = true;
			this.checkPasswordProtect.Properties.AutoWidth = true;
			this.checkPasswordProtect.Properties.Caption = resources.GetString("checkPasswordProtect.Properties.Caption");
			this.checkPasswordProtect.CheckedChanged += new System.EventHandler(this.checkPasswordProtect_CheckedChanged);
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			// 
			// buttonOK
			// 
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Name = "buttonOK";
			// 
			// editNewPassword
			// 
			resources.ApplyResources(this.editNewPassword, "editNewPassword");
			this.editNewPassword.Name = "editNewPassword";
			this.editNewPassword.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("editNewPassword.Properties.Appearance.Font")));
			this.editNewPassword.Properties.Appearance.Options.UseFont = true;
			this.editNewPassword.Properties.UseSystemPasswordChar = true;
			// 
			// editConfirmPassword
			// 
			resources.ApplyResources(this.editConfirmPassword, "editConfirmPassword");
			this.editConfirmPassword.Name = "editConfirmPassword";
			this.editConfirmPassword.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("editConfirmPassword.Properties.Appearance.Font")));
			this.editConfirmPassword.Properties.Appearance.Options.UseFont = true;
			this.editConfirmPassword.Properties.UseSystemPasswordChar = true;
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
			// labelConfirmPassword
			// 
			this.labelConfirmPassword.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelConfirmPassword.Appearance.Font")));
			this.labelConfirmPassword.Appearance.Options.UseFont = true;
			this.labelConfirmPassword.Appearance.Options.UseTextOptions = true;
			this.labelConfirmPassword.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			resources.ApplyResources(this.labelConfirmPassword, "labelConfirmPassword");
			this.labelConfirmPassword.Name = "labelConfirmPassword";
			// 
			// PromptForNewPasswordDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.Appearance.Options.UseFont = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.labelConfirmPassword);
			this.Controls.Add(this.labelNewPassword);
			this.Controls.Add(this.editConfirmPassword);
			this.Controls.Add(this.editNewPassword);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.checkPasswordProtect);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PromptForNewPasswordDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.PromptForNewPasswordDialog_HelpButtonClicked);
			((System.ComponentModel.ISupportInitialize)(this.checkPasswordProtect.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editNewPassword.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editConfirmPassword.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
