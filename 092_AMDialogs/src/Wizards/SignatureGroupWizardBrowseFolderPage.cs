/*
 * Wraps a folder path box with a browse button, an include-subfolders check box, a status label
 * and a marquee bar (hidden by the designer), and exposes them as plain properties and two events.
 * Its controller fills the values, reacts to the events, and moves the page between the editable
 * state (ResetControls) and the locked searching state (StartSearching).
 */
using System;
using AM.Utilities;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace AM.Dialogs.Wizards
{
   public partial class SignatureGroupWizardBrowseFolderPage : XtraUserControl
   {
      public SignatureGroupWizardBrowseFolderPage()
      {
         InitializeComponent();
      }

      #region Public events

      /// <summary>
      /// Both events pass on the inner edit control as sender, with its own event args, rather than
      /// this page.
      /// </summary>
      public event EventHandler FolderNameChanged;
      /// <summary>
      /// Raised when the edit box's button is pressed; the page itself starts no search.
      /// </summary>
      public event EventHandler SearchButtonClicked;

      #endregion

      #region Public properties

      public string FolderName
      {
         get { return this.folderNameEdit.Text; }
         set { this.folderNameEdit.Text = value; }
      }

      public bool IsRecursive
      {
         get { return this.includeSubfoldersCheck.Checked; }
         set { this.includeSubfoldersCheck.Checked = value; }
      }

      public string SearchText
      {
         get { return this.beginSearchLabel.Text; }
         set { this.beginSearchLabel.Text = value; }
      }

      #endregion

      #region Public methods

      /// <summary>
      /// Undoes StartSearching by hiding the marquee row and unlocking the path, its button and the
      /// check box.
      /// </summary>
      public void ResetControls()
      {
		 this.lcMarqueeProgressBar.SetVisibility(false);
		 this.includeSubfoldersCheck.Enabled = true;
         this.folderNameEdit.ReadOnly = false;
         // Buttons[0] is the single button the designer adds to the edit box.
         this.folderNameEdit.Properties.Buttons[0].Enabled = true;
      }

      public void StartSearching()
      {
		 this.lcMarqueeProgressBar.SetVisibility(true);
		 this.includeSubfoldersCheck.Enabled = false;
         this.folderNameEdit.ReadOnly = true;
         this.folderNameEdit.Properties.Buttons[0].Enabled = false;
      }

      #endregion

      #region Control events

      private void FolderNameEditButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
      {
         var eventHandler = SearchButtonClicked;
         if (eventHandler != null)
            eventHandler(sender, e);
      }

      private void FolderNameEditEditValueChanged(object sender, EventArgs e)
      {
         var eventHandler = FolderNameChanged;
         if (eventHandler != null)
            eventHandler(sender, e);
      }

      #endregion
   }
}
