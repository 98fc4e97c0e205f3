/*
 * A modal form that collects a file extension and an optional associated application, checks both
 * when the form closes with an OK result, and then passes the whole dialog to a caller-supplied
 * commit callback. OnClosing drives the flow: ValidateAll trims the extension, strips its leading
 * dots and reports problems through the error provider. Only if that passes is Commit called, and
 * a false result keeps the form open. The properties read and write the edit boxes directly, so
 * values set before showing appear in the edits. The constructor's flag only changes the OK button
 * caption.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using AM.Language;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;

namespace AM.Dialogs;

/// <summary>
///     Dialog for adding a file extension to the self-elevation extension list.
/// </summary>
public class AddSelfElevationExtensionDialog : DevExpress.XtraEditors.XtraForm
{
   /// <summary>
   ///     Gets or sets the associated application for the self-elevated file extension
   /// </summary>
   public string AssociatedApplication
   {
      // No separate field backs this value; it is always whatever the edit box currently holds.
      get => textAssociatedApplication.Text;
      set => textAssociatedApplication.Text = value;
   }

   /// <summary>
   ///     Gets or sets the validation routine for the dialog
   /// </summary>
   public AddSelfElevationExtensionDialogCommitCallback Commit
   {
      // OnClosing calls this only after ValidateAll succeeds on an OK close, and a false return
      // keeps the form open. Leaving it null skips the commit step.
      get;
      set;
   }

   /// <summary>
   ///     Gets or sets the current file extension for the dialog
   /// </summary>
   public string FileExtension
   {
      get => textFileExtension.Text;
      set => textFileExtension.Text = value;
   }

   /// <summary>
   /// A disabled edit still takes part in ValidateAll, so a value set from code is trimmed and
   /// stripped of dots on OK.
   /// </summary>
   public bool FileExtensionEditable
   {
      get => textFileExtension.Enabled;
      set => textFileExtension.Enabled = value;
   }

   /// <summary>
   ///     Handles and validates a <see cref="Form.Closing" /> event
   /// </summary>
   protected override void OnClosing(CancelEventArgs e)
   {
      if (e == null)
      {
         throw new ArgumentNullException(nameof(e));
      }

      base.OnClosing(e);

      // Any result other than OK closes the form with no checks at all.
      if (DialogResult == DialogResult.OK)
      {
         // This overwrites e.Cancel, so a cancel set by Closing event handlers during
         // base.OnClosing is replaced by the validation result.
         e.Cancel = !ValidateAll();

         if (e.Cancel)
         {
            return;
         }

         if (Commit != null)
         {
            // e.Cancel is false at this point, so this line cancels the close exactly when the
            // callback returns false.
            e.Cancel |= !Commit(this);
         }
      }
   }

   /// <summary>
   ///     Sets the image for the help button
   /// </summary>
   protected override void OnLoad(EventArgs e)
   {
      base.OnLoad(e);
      SetResources();
   }

   /// <summary>Handles the <see cref="Button.Click" /> event</summary>
   private void helpButton_Click(object sender, EventArgs e)
   {
      // Raising HelpRequested with an empty point lets handlers on the form's HelpRequested event
      // supply the help, just as for the F1 key.
      OnHelpRequested(new HelpEventArgs(System.Drawing.Point.Empty));
   }

   /// <summary>
   ///     Initializes the text for the dialog labels
   /// </summary>
   /// <param name="isEdit">Specifies if this is an edit or add dialog.</param>
   private void InitText(bool isEdit)
   {
      // For an add dialog the OK caption from the resource file is kept.
      if (isEdit)
      {
         okButton.Text = DialogResources.OKButtonText;
      }
   }

   /// <summary>
   ///     Sets the help button resources.
   /// </summary>
   private void SetResources()
   {
      helpButton.SetImage(DialogResources.Active_help_16);
   }

   /// <summary>
   ///     Performs validation on all dialog fields.
   /// </summary>
   /// <returns><c>true</c> if all the values are valid</returns>
   private bool ValidateAll()
   {
      // Errors left from an earlier failed OK are cleared first, so HasErrors below reflects only
      // this pass.
      errorProvider.ClearErrors();
      // The trimmed text is written back to the edit even if a later check fails.
      FileExtension = FileExtension.Trim();
      // TrimStart removes every leading dot: "  ..txt " becomes "..txt" after Trim, and extension
      // becomes "txt".
      var extension = FileExtension.TrimStart('.');
      if (!FileExtensionValidator.IsValidExtension(extension))
      {
         errorProvider.SetError(textFileExtension, Phrase.InvalidFileExtensionError);
      }

      // An empty application is accepted; otherwise the check ignores case, so "Tool.EXE" passes
      // and "tool.bat" fails.
      if (!string.IsNullOrEmpty(AssociatedApplication)
         && !AssociatedApplication.EndsWith(".exe", StringComparison.CurrentCultureIgnoreCase))
      {
         errorProvider.SetError(textAssociatedApplication, Phrase.AssociatedApplicationMustBeAnExe);
      }

      // Both checks run before this test, so the user sees every field's error at once.
      if (errorProvider.HasErrors)
      {
         return false;
      }

      // The dotless form is stored only on success, so the Commit callback reads "txt" rather than
      // ".txt".
      FileExtension = extension;
      return true;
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
   /// The edits and buttons are placed in one layout group, and the error provider's container is
   /// this form so SetError can mark the edits here.
   /// </summary>
   private void InitializeComponent()
   {
      var resources = new ComponentResourceManager(typeof(AddSelfElevationExtensionDialog));
      okButton = new DevExpress.XtraEditors.SimpleButton();
      AddDriveDialoglayoutControl1ConvertedLayout = new DevExpress.XtraLayout.LayoutControl();
      helpButton = new AM.Controls.HelpButton();
      textAssociatedApplication = new DevExpress.XtraEditors.TextEdit();
      textFileExtension = new DevExpress.XtraEditors.TextEdit();
      cancelButton = new DevExpress.XtraEditors.SimpleButton();
      layoutControlGroupDialog = new DevExpress.XtraLayout.LayoutControlGroup();
      textDescriptionitem = new DevExpress.XtraLayout.LayoutControlItem();
      textDriveitem = new DevExpress.XtraLayout.LayoutControlItem();
      cancelButtonitem = new DevExpress.XtraLayout.LayoutControlItem();
      okButtonitem = new DevExpress.XtraLayout.LayoutControlItem();
      emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
      simpleLabelItemDrive = new DevExpress.XtraLayout.SimpleLabelItem();
      simpleLabelItemDescription = new DevExpress.XtraLayout.SimpleLabelItem();
      emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
      layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
      errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();
      ((System.ComponentModel.ISupportInitialize)AddDriveDialoglayoutControl1ConvertedLayout).BeginInit();
      AddDriveDialoglayoutControl1ConvertedLayout.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)textAssociatedApplication.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)textFileExtension.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)layoutControlGroupDialog).BeginInit();
      ((System.ComponentModel.ISupportInitialize)textDescriptionitem).BeginInit();
      ((System.ComponentModel.ISupportInitialize)textDriveitem).BeginInit();
      ((System.ComponentModel.ISupportInitialize)cancelButtonitem).BeginInit();
      ((System.ComponentModel.ISupportInitialize)okButtonitem).BeginInit();
      ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).BeginInit();
      ((System.ComponentModel.ISupportInitialize)simpleLabelItemDrive).BeginInit();
      ((System.ComponentModel.ISupportInitialize)simpleLabelItemDescription).BeginInit();
      ((System.ComponentModel.ISupportInitialize)emptySpaceItem3).BeginInit();
      ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
      ((System.ComponentModel.ISupportInitialize)errorProvider).BeginInit();
      SuspendLayout();
      //
      // okButton
      //
      okButton.AutoWidthInLayoutControl = true;
      okButton.DialogResult = DialogResult.OK;
      resources.ApplyResources(okButton, "okButton");
      okButton.Name = "okButton";
      okButton.StyleController = AddDriveDialoglayoutControl1ConvertedLayout;
      //
      // AddDriveDialoglayoutControl1ConvertedLayout
      //
      AddDriveDialoglayoutControl1ConvertedLayout.AllowCustomization = false;
      resources.ApplyResources(AddDriveDialoglayoutControl1ConvertedLayout, "AddDriveDialoglayoutControl1ConvertedLayout");
      AddDriveDialoglayoutControl1ConvertedLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
      AddDriveDialoglayoutControl1ConvertedLayout.Controls.Add(helpButton);
      AddDriveDialoglayoutControl1ConvertedLayout.Controls.Add(textAssociatedApplication);
      AddDriveDialoglayoutControl1ConvertedLayout.Controls.Add(textFileExtension);
      AddDriveDialoglayoutControl1ConvertedLayout.Controls.Add(cancelButton);
      AddDriveDialoglayoutControl1ConvertedLayout.Controls.Add(okButton);
      AddDriveDialoglayoutControl1ConvertedLayout.Name = "AddDriveDialoglayoutControl1ConvertedLayout";
      AddDriveDialoglayoutControl1ConvertedLayout.Root = layoutControlGroupDialog;
      //
      // helpButton
      //
      helpButton.AutoWidthInLayoutControl = true;
      resources.ApplyResources(helpButton, "helpButton");
      helpButton.Name = "helpButton";
      helpButton.StyleController = AddDriveDialoglayoutControl1ConvertedLayout;
      helpButton.Click += helpButton_Click;
      //
      // textAssociatedApplication
      //
      resources.ApplyResources(textAssociatedApplication, "textAssociatedApplication");
      textAssociatedApplication.Name = "textAssociatedApplication";
      textAssociatedApplication.Properties.NullValuePrompt = resources.GetString("textAssociatedApplication.Properties.NullValuePrompt");
      textAssociatedApplication.StyleController = AddDriveDialoglayoutControl1ConvertedLayout;
      //
      // textFileExtension
      //
      resources.ApplyResources(textFileExtension, "textFileExtension");
      textFileExtension.Name = "textFileExtension";
      textFileExtension.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
      textFileExtension.StyleController = AddDriveDialoglayoutControl1ConvertedLayout;
      //
      // cancelButton
      //
      cancelButton.AutoWidthInLayoutControl = true;
      cancelButton.DialogResult = DialogResult.Cancel;
      resources.ApplyResources(cancelButton, "cancelButton");
      cancelButton.Name = "cancelButton";
      cancelButton.StyleController = AddDriveDialoglayoutControl1ConvertedLayout;
      //
      // layoutControlGroupDialog
      //
      layoutControlGroupDialog.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
      layoutControlGroupDialog.GroupBordersVisible = false;
      layoutControlGroupDialog.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { textDescriptionitem, textDriveitem, cancelButtonitem, okButtonitem, emptySpaceItem1, simpleLabelItemDrive, simpleLabelItemDescription, emptySpaceItem3, layoutControlItem1 });
      layoutControlGroupDialog.Name = "layoutControlGroupDialog";
      layoutControlGroupDialog.Size = new System.Drawing.Size(452, 159);
      layoutControlGroupDialog.TextVisible = false;
      //
      // textDescriptionitem
      //
      textDescriptionitem.Control = textAssociatedApplication;
      textDescriptionitem.Location = new System.Drawing.Point(0, 88);
      textDescriptionitem.Name = "textDescriptionitem";
      textDescriptionitem.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 2, 2, 2);
      textDescriptionitem.Size = new System.Drawing.Size(432, 24);
      resources.ApplyResources(textDescriptionitem, "textDescriptionitem");
      textDescriptionitem.TextLocation = DevExpress.Utils.Locations.Left;
      textDescriptionitem.TextSize = new System.Drawing.Size(0, 0);
      textDescriptionitem.TextVisible = false;
      //
      // textDriveitem
      //
      textDriveitem.Control = textFileExtension;
      textDriveitem.Location = new System.Drawing.Point(0, 32);
      textDriveitem.Name = "textDriveitem";
      textDriveitem.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 2, 2, 2);
      textDriveitem.Size = new System.Drawing.Size(106, 24);
      resources.ApplyResources(textDriveitem, "textDriveitem");
      textDriveitem.TextLocation = DevExpress.Utils.Locations.Left;
      textDriveitem.TextSize = new System.Drawing.Size(0, 0);
      textDriveitem.TextVisible = false;
      //
      // cancelButtonitem
      //
      cancelButtonitem.Control = cancelButton;
      cancelButtonitem.Location = new System.Drawing.Point(353, 112);
      cancelButtonitem.Name = "cancelButtonitem";
      cancelButtonitem.Size = new System.Drawing.Size(79, 27);
      cancelButtonitem.TextSize = new System.Drawing.Size(0, 0);
      cancelButtonitem.TextVisible = false;
      //
      // okButtonitem
      //
      okButtonitem.Control = okButton;
      okButtonitem.Location = new System.Drawing.Point(274, 112);
      okButtonitem.Name = "okButtonitem";
      okButtonitem.ShowInCustomizationForm = false;
      okButtonitem.Size = new System.Drawing.Size(79, 27);
      okButtonitem.TextSize = new System.Drawing.Size(0, 0);
      okButtonitem.TextVisible = false;
      //
      // emptySpaceItem1
      //
      emptySpaceItem1.AllowHotTrack = false;
      emptySpaceItem1.Location = new System.Drawing.Point(0, 112);
      emptySpaceItem1.Name = "emptySpaceItem1";
      emptySpaceItem1.Size = new System.Drawing.Size(274, 27);
      emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
      //
      // simpleLabelItemDrive
      //
      simpleLabelItemDrive.AllowHotTrack = false;
      simpleLabelItemDrive.AppearanceItemCaption.Font = (System.Drawing.Font)resources.GetObject("simpleLabelItemDrive.AppearanceItemCaption.Font");
      simpleLabelItemDrive.AppearanceItemCaption.Options.UseFont = true;
      resources.ApplyResources(simpleLabelItemDrive, "simpleLabelItemDrive");
      simpleLabelItemDrive.Location = new System.Drawing.Point(0, 0);
      simpleLabelItemDrive.Name = "simpleLabelItemDrive";
      simpleLabelItemDrive.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 15, 2);
      simpleLabelItemDrive.Size = new System.Drawing.Size(404, 32);
      simpleLabelItemDrive.TextSize = new System.Drawing.Size(124, 15);
      //
      // simpleLabelItemDescription
      //
      simpleLabelItemDescription.AllowHotTrack = false;
      simpleLabelItemDescription.AppearanceItemCaption.Font = (System.Drawing.Font)resources.GetObject("simpleLabelItemDescription.AppearanceItemCaption.Font");
      simpleLabelItemDescription.AppearanceItemCaption.Options.UseFont = true;
      resources.ApplyResources(simpleLabelItemDescription, "simpleLabelItemDescription");
      simpleLabelItemDescription.Location = new System.Drawing.Point(0, 56);
      simpleLabelItemDescription.Name = "simpleLabelItemDescription";
      simpleLabelItemDescription.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 15, 2);
      simpleLabelItemDescription.Size = new System.Drawing.Size(432, 32);
      simpleLabelItemDescription.TextSize = new System.Drawing.Size(124, 15);
      //
      // emptySpaceItem3
      //
      emptySpaceItem3.AllowHotTrack = false;
      emptySpaceItem3.Location = new System.Drawing.Point(106, 32);
      emptySpaceItem3.Name = "emptySpaceItem3";
      emptySpaceItem3.Size = new System.Drawing.Size(326, 24);
      emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
      //
      // layoutControlItem1
      //
      layoutControlItem1.Control = helpButton;
      layoutControlItem1.Location = new System.Drawing.Point(404, 0);
      layoutControlItem1.Name = "layoutControlItem1";
      layoutControlItem1.Size = new System.Drawing.Size(28, 32);
      layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
      layoutControlItem1.TextVisible = false;
      //
      // errorProvider
      //
      errorProvider.ContainerControl = this;
      //
      // AddSelfElevationExtensionDialog
      //
      AcceptButton = okButton;
      resources.ApplyResources(this, "$this");
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      CancelButton = cancelButton;
      Controls.Add(AddDriveDialoglayoutControl1ConvertedLayout);
      FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "AddSelfElevationExtensionDialog";
      ShowInTaskbar = false;
      ((System.ComponentModel.ISupportInitialize)AddDriveDialoglayoutControl1ConvertedLayout).EndInit();
      AddDriveDialoglayoutControl1ConvertedLayout.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)textAssociatedApplication.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)textFileExtension.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)layoutControlGroupDialog).EndInit();
      ((System.ComponentModel.ISupportInitialize)textDescriptionitem).EndInit();
      ((System.ComponentModel.ISupportInitialize)textDriveitem).EndInit();
      ((System.ComponentModel.ISupportInitialize)cancelButtonitem).EndInit();
      ((System.ComponentModel.ISupportInitialize)okButtonitem).EndInit();
      ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).EndInit();
      ((System.ComponentModel.ISupportInitialize)simpleLabelItemDrive).EndInit();
      ((System.ComponentModel.ISupportInitialize)simpleLabelItemDescription).EndInit();
      ((System.ComponentModel.ISupportInitialize)emptySpaceItem3).EndInit();
      ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
      ((System.ComponentModel.ISupportInitialize)errorProvider).EndInit();
      ResumeLayout(false);
      PerformLayout();
   }

   /// <summary>
   ///     Component container
   /// </summary>
   private System.ComponentModel.IContainer components;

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
   ///     Edit control on which the executable name is entered
   /// </summary>
   private DevExpress.XtraEditors.TextEdit textAssociatedApplication;

   /// <summary>
   ///     Edit control on which the file extension is entered
   /// </summary>
   private DevExpress.XtraEditors.TextEdit textFileExtension;

   /// <summary>
   ///     Layout control hosting the dialog controls
   /// </summary>
   private DevExpress.XtraLayout.LayoutControl AddDriveDialoglayoutControl1ConvertedLayout;

   /// <summary>
   ///     Grouping control for the edit controls
   /// </summary>
   private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupDialog;

   /// <summary>
   ///     Layout control item wrapper for <see cref="textAssociatedApplication" />
   /// </summary>
   private DevExpress.XtraLayout.LayoutControlItem textDescriptionitem;

   /// <summary>
   ///     Layout control item wrapper for <see cref="textFileExtension" />
   /// </summary>
   private DevExpress.XtraLayout.LayoutControlItem textDriveitem;

   /// <summary>
   ///     Layout control item wrapper for <see cref="cancelButton" />
   /// </summary>
   private DevExpress.XtraLayout.LayoutControlItem cancelButtonitem;

   /// <summary>
   ///     Layout control item wrapper for <see cref="okButton" />
   /// </summary>
   private DevExpress.XtraLayout.LayoutControlItem okButtonitem;

   /// <summary>
   ///     Layout control item which fills the maximum available space
   /// </summary>
   private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;

   /// <summary>
   ///     Label caption item for the <see cref="textFileExtension" /> layout control
   /// </summary>
   private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItemDrive;

   /// <summary>
   ///     Label caption item for the <see cref="textAssociatedApplication" /> layout control
   /// </summary>
   private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItemDescription;

   /// <summary>
   ///     Layout control item which fills the maximum available space
   /// </summary>
   private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;

   /// <summary>
   ///     Help button
   /// </summary>
   private Controls.HelpButton helpButton;

   /// <summary>
   ///     Layout control item wrapper for <see cref="helpButton" />
   /// </summary>
   private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;

   /// <summary>
   ///     Initializes a new instance of the <see cref="AddSelfElevationExtensionDialog" /> class.
   /// </summary>
   /// <param name="isEdit"><c>true</c> if it will be an edit dialog rather than an add dialog.</param>
   public AddSelfElevationExtensionDialog(bool isEdit)
   {
      // InitText changes okButton, which exists only after InitializeComponent, so this order is
      // required.
      InitializeComponent();
      InitText(isEdit);
   }
}
