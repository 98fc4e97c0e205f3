using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using AM.Language;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

namespace AM.Dialogs;

/// <summary>
///     Dialog to get the name of a file
/// </summary>
public class AddFileDialogNoBrowse : DevExpress.XtraEditors.XtraForm
{
   /// <summary>
   ///     Gets and sets the name to display and validate
   /// </summary>
   public string FileName
   {
      // Setting FileName changes both the stored value and the text in the edit box.
      get => fileName;
      set
      {
         fileNameControl.Text = value;
         fileName = value;
      }
   }

   /// <summary>
   ///     Initializes a new instance of the <see cref="AddFileDialogNoBrowse" /> class.
   /// </summary>
   public AddFileDialogNoBrowse()
   {
      InitializeComponent();
   }

   /// <summary>
   ///     Notification method for when the <see cref="TextEdit.EditValue" /> property has changed.
   /// </summary>
   private void fileNameControl_EditValueChanged(object sender, EventArgs e)
   {
      // A new edit discards the last accepted name, so FileName stays empty until the new text
      // passes validation.
      fileName = string.Empty;
   }

   /// <summary>
   ///     Validation routine for the name of the file
   /// </summary>
   /// <param name="sender">The sender of this event</param>
   /// <param name="e">The cancel event arguments</param>
   private void fileNameControl_Validating(object sender, CancelEventArgs e)
   {
      // Setting Cancel keeps focus in the box. The Cancel button has CausesValidation set to
      // false, so it can still close the dialog while the text is invalid.
      if (fileNameControl.Text.Length == 0)
      {
         e.Cancel = true;
         errorProvider.SetError(fileNameControl, m_language.GetString("EmptyValueError"));
         return;
      }

      // This rejects characters that are not allowed in a file name, including path separators, so
      // only a bare name is accepted.
      if (fileNameControl.Text.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
      {
         e.Cancel = true;
         errorProvider.SetError(fileNameControl, m_language.GetString("InvalidCharactersInFile"));
         return;
      }

      if (validationRoutine != null)
      {
         // If several handlers are attached, only the result of the last one is checked.
         var status = validationRoutine(fileNameControl.Text, -1);
         // Any result other than Valid is shown using the text that StringValidationErrorText maps
         // to that status.
         if (status != StringValidationError.NotSet)
         {
            var error = StringValidationErrorText.GetError(status);
            e.Cancel = true;
            errorProvider.SetError(fileNameControl, error);
            return;
         }
      }

      // fileName is only assigned here, after every check has passed.
      fileName = fileNameControl.Text;
   }

   /// <summary>
   ///     Clean up any resources being used.
   /// </summary>
   /// <param name="disposing"><c>true</c> if managed resources should be disposed</param>
   protected override void Dispose(bool disposing)
   {
      if (disposing && components != null)
      {
         components.Dispose();
      }

      base.Dispose(disposing);
   }

   /// <summary>
   ///     Required method for Designer support - do not modify
   ///     the contents of this method with the code editor.
   /// </summary>
   private void InitializeComponent()
   {
      components = new System.ComponentModel.Container();
      var resources = new ComponentResourceManager(typeof(AddFileDialogNoBrowse));
      okButton = new DevExpress.XtraEditors.SimpleButton();
      cancelButton = new DevExpress.XtraEditors.SimpleButton();
      errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(components);
      fileNameControl = new DevExpress.XtraEditors.TextEdit();
      labelControl1 = new DevExpress.XtraEditors.LabelControl();
      ((System.ComponentModel.ISupportInitialize)errorProvider).BeginInit();
      ((System.ComponentModel.ISupportInitialize)fileNameControl.Properties).BeginInit();
      SuspendLayout();
      //
      // okButton
      //
      resources.ApplyResources(okButton, "okButton");
      okButton.DialogResult = DialogResult.OK;
      okButton.Name = "okButton";
      //
      // cancelButton
      //
      resources.ApplyResources(cancelButton, "cancelButton");
      cancelButton.CausesValidation = false;
      cancelButton.DialogResult = DialogResult.Cancel;
      cancelButton.Name = "cancelButton";
      //
      // errorProvider
      //
      errorProvider.ContainerControl = this;
      //
      // fileNameControl
      //
      resources.ApplyResources(fileNameControl, "fileNameControl");
      fileNameControl.Name = "fileNameControl";
      fileNameControl.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("fileNameControl.Properties.Appearance.Font");
      fileNameControl.Properties.Appearance.Options.UseFont = true;
      fileNameControl.EditValueChanged += fileNameControl_EditValueChanged;
      fileNameControl.Validating += fileNameControl_Validating;
      //
      // labelControl1
      //
      labelControl1.Appearance.Font = (System.Drawing.Font)resources.GetObject("labelControl1.Appearance.Font");
      labelControl1.Appearance.Options.UseFont = true;
      resources.ApplyResources(labelControl1, "labelControl1");
      labelControl1.Name = "labelControl1";
      //
      // AddFileDialogNoBrowse
      //
      AcceptButton = okButton;
      Appearance.BackColor = (System.Drawing.Color)resources.GetObject("AddFileDialogNoBrowse.Appearance.BackColor");
      Appearance.Options.UseBackColor = true;
      resources.ApplyResources(this, "$this");
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      CancelButton = cancelButton;
      Controls.Add(labelControl1);
      Controls.Add(fileNameControl);
      Controls.Add(cancelButton);
      Controls.Add(okButton);
      FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      Icon = DialogResources.Active_file_16;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "AddFileDialogNoBrowse";
      ShowInTaskbar = false;
      ((System.ComponentModel.ISupportInitialize)errorProvider).EndInit();
      ((System.ComponentModel.ISupportInitialize)fileNameControl.Properties).EndInit();
      ResumeLayout(false);
   }

   /// <summary>
   ///     Event raised when the value in the control needs to be validated
   /// </summary>
   public event ValidationHandler ValidationRoutine
   {
      // Handlers are stored in the private validationRoutine event, which Validating invokes after
      // the empty-name and invalid-character checks.
      add => validationRoutine += value;
      remove => validationRoutine -= value;
   }

   /// <summary>
   ///     Holds the reference to the language object that is used to obtain
   ///     proper error messages in the user's native language
   /// </summary>
   private readonly LanguageSupport m_language = new();

   /// <summary>
   ///     Event raised when the value in the control needs to be validated
   /// </summary>
   private event ValidationHandler validationRoutine;

   /// <summary>
   ///     Required designer variable.
   /// </summary>
   private IContainer components;

   /// <summary>
   ///     OK button
   /// </summary>
   private DevExpress.XtraEditors.SimpleButton okButton;

   /// <summary>
   ///     Cancel button
   /// </summary>
   private DevExpress.XtraEditors.SimpleButton cancelButton;

   /// <summary>
   ///     Error notification controller
   /// </summary>
   private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;

   /// <summary>
   ///     Edit control on which the file name is entered
   /// </summary>
   private DevExpress.XtraEditors.TextEdit fileNameControl;

   /// <summary>
   ///     Caption label for the file name
   /// </summary>
   private DevExpress.XtraEditors.LabelControl labelControl1;

   /// <summary>
   ///     For use in the OK button code which updates the file name variable to the
   ///     new value entered in the fileNameControl
   /// </summary>
   private string fileName = string.Empty;
}
