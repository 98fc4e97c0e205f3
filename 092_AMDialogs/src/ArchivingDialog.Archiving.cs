using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using AM.Language;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace AM.Dialogs
{
	/// <summary>
	/// Dialog that handles properties relating to the archiving setup of the launching application.
	/// </summary>
	public partial class ArchivingDialog: DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Collection of added folders.
		/// </summary>
		private ArchiveFolderCollection m_folders;
		private ArchivingSettings settingsCloneForValidationChecks;

		#region language support
        /// <summary>
        /// Language support
        /// </summary>
		private readonly LanguageSupport language = new LanguageSupport();
		#endregion

		#region Designer code
		public ArchivingDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Specify if file size limit should be applied.
		/// </summary>
		public bool ApplyFileSizeLimit
		{
			get 
			{
				return checkApplyFileSizeLimit.Checked; 
			}
			set 
			{
				checkApplyFileSizeLimit.Checked = value; 
			}
		}

		/// <summary>
		/// Specify if file client owned (not admin owned) files should be archived (false) or not (true). See also Access Manager tutorials.
		/// </summary>
		public bool DontArchiveAdminOwnedFiles
		{
			get
			{
				return checkDontArchiveAdminOwnedFiles.Checked;
			}
			set
			{
				checkDontArchiveAdminOwnedFiles.Checked = value;
			}
		}

		/// <summary>
		/// Specify if archive should be aborted when there is already a file with the same name
		/// </summary>
		public bool DontArchiveIfAlreadyExists
		{
			get
			{
				return checkDontArchiveIfAlreadyExists.Checked;
			}
			set
			{
				checkDontArchiveIfAlreadyExists.Checked = value;
			}
		}

		/// <summary>
		/// The collection of archive folders.
		/// </summary>
		public ArchiveFolderCollection Folders
		{
			// This must be set before the form loads, because RefreshControls reads
			// m_folders.Count on Load. The grid binds to this same collection instance, so grid
			// edits, adds, removes and swaps change the caller's collection.
			set
			{
				m_folders = value;
				foldersGridControl.DataSource = m_folders;
			}
		}

		/// <summary>
		/// Maximum archive file size in megabytes.
		/// </summary>
		public int MaximumArchiveFileSize
		{
			get
			{
				// Non-numeric text makes Convert.ToInt32 throw FormatException. The same holds for
				// TotalLimit and UserLimit.
				return Convert.ToInt32(textMaximumArchiveFileSize.Text, System.Globalization.NumberFormatInfo.CurrentInfo);
			}
			set
			{
				textMaximumArchiveFileSize.Text = value.ToString(System.Globalization.NumberFormatInfo.CurrentInfo);
			}
		}

		/// <summary>
		/// Specify if one or more old files should be overwritten or aborting adding new file when the optionally set 
		/// maximum archive file size would be exceeded. When setting this to true the None constraint is overruled.
		/// </summary>
		public bool OverwriteOldFilesWhenArchiveFull
		{
			get
			{
				return checkOverwriteOldFilesWhenArchiveFull.Checked;
			}
			set
			{
				checkOverwriteOldFilesWhenArchiveFull.Checked = value;
			}
		}

		/// <summary>
		/// We check it against these settings when the archive attributes change as it's used to ensure the
		/// values are consistent with those of the archive file size limit.
		/// </summary>
		public ArchivingSettings SettingsCloneForValidationChecks
		{
			get { return this.settingsCloneForValidationChecks; }
			set { this.settingsCloneForValidationChecks = value; }
		}

		/// <summary>
		/// Archive total limit in megabytes. If zero or less the archive grows unlimited:
		/// </summary>
		public int TotalLimit
		{
			get
			{
				return Convert.ToInt32(txtTotalLimit.Text, System.Globalization.NumberFormatInfo.CurrentInfo);
			}
			set
			{
				txtTotalLimit.Text = value.ToString(System.Globalization.NumberFormatInfo.CurrentInfo); 
			}
		}

		/// <summary>
		/// Specify if files should be archived in a central anonymous archive -or- in an archive owned by the client
		/// </summary>
		public bool UseAnonymousArchiving
		{
			get
			{
				return checkUseAnonymousArchiving.Checked;
			}
			set
			{
				checkUseAnonymousArchiving.Checked = value;
			}
		}

		/// <summary>
		/// Specify if archiving is used at all.
		/// </summary>
		public bool UseArchiving
		{
			get 
			{
				return checkUseArchiving.Checked; 
			}
			set 
			{
				checkUseArchiving.Checked = value; 
			}
		}

		/// <summary>
		/// User archive limit in megabytes. If zero or less the archive grows unlimited.
		/// </summary>
		public int UserLimit
		{
			get
			{
				return Convert.ToInt32(txtUserLimit.Text, System.Globalization.NumberFormatInfo.CurrentInfo);
			}
			set
			{
				txtUserLimit.Text = value.ToString(System.Globalization.NumberFormatInfo.CurrentInfo);
			}
		}
		#endregion

		#region Button event handlers
		private void addButton_Click(object sender, System.EventArgs e)
		{
			ArchiveFolder newFolder = ArchiveFolder.ManufactureInstance();
			// The count is read before the add, so with 3 folders the new name ends in "3".
			string text = language.GetString("NewFolderText") + this.m_folders.Count.ToString(System.Globalization.NumberFormatInfo.CurrentInfo);
            newFolder.Path = text;
			this.m_folders.Add(newFolder);
			RefreshControls();

			SelectItem(newFolder);
		}

		/// <summary>
		/// Cancelling stops the default help cursor mode, so help opens directly through
		/// OnHelpRequested.
		/// </summary>
		private void ArchivingDialog_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			// cancel button click
			e.Cancel = true;

			// show help
			this.OnHelpRequested(new HelpEventArgs(Point.Empty));
		}

		private void ArchivingDialog_Load(object sender, System.EventArgs e)
		{
			RefreshControls();
		}

		private void browseButton_Click(object sender, System.EventArgs e)
		{
			// Show the dialog.
			if (folderPickerDialog.ShowDialog(this) == DialogResult.OK)
			{
				string pickedPath = folderPickerDialog.SelectedPath;
				ArchiveFolder newArchiveFolder = ArchiveFolder.ManufactureInstance();
				newArchiveFolder.Path = pickedPath;

				this.m_folders.Add(newArchiveFolder);
				RefreshControls();
			}
		}

		private void checkApplyFileSizeLimit_CheckedChanged(object sender, System.EventArgs e)
		{
			RefreshControls();						
		}

		private void checkUseArchiving_CheckedChanged(object sender, System.EventArgs e)
		{
			RefreshControls();
		}

		private void deleteButton_Click(object sender, System.EventArgs e)
		{
			ColumnView view = foldersGridControl.MainView as ColumnView;
			if (view != null)
			{
				int[] selectedRows = view.GetSelectedRows();

				// Build a message
				StringBuilder Indices = new StringBuilder();
				string message;
				// With one row selected the message names its path. With several selected, a
				// generic message is used.
				if(selectedRows.Length == 1)
				{
					message = (string) Phrase.RemoveSelectedArchiveFolderText(this.m_folders[selectedRows[0]].Path);
				}
				else
				{
					message = language.GetString("RemoveSelectedArchiveFoldersText");
				}

				// Check if the user truly wants to delete these values
				if (DevExpress.XtraEditors.XtraMessageBox.Show(this, message, DialogResources.DeleteCaption, 
						MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{
					return;
				}

				// RemoveMultiple takes the indices as one comma-separated string, for example
				// "0,2,5".
				foreach(int rowIndex in selectedRows)
				{
					Indices.Append(rowIndex);
					Indices.Append(",");
				}

				// Get rid of last comma (otherwise, a non existing item index is passed to the RemoveMultiple function)
				Indices.Remove(Indices.Length - 1, 1);

				// Now pass the indices of the items to remove
				m_folders.RemoveMultiple(Indices.ToString());				
			}
			RefreshControls();
		}
		#endregion

		private void mainView_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
            this.RefreshControls();
		}

		private void mainView_ValidateRow(object sender, ValidateRowEventArgs e)
		{
			ArchiveFolder folder = e.Row as ArchiveFolder;
			if (folder != null)
			{
				// A path in the wrong format marks the row invalid, and the grid keeps focus on it
				// until it is corrected.
				if (!FolderFormatValidator.IsValidPath(folder.Path, false))
				{
					e.Valid = false;
					e.ErrorText = DialogResources.ErrorWrongFormatString;
				}

				// The controls are refreshed after every row check so the OK state follows the
				// edited path.
				RefreshControls();
			}
		}

		private void moveDownButton_Click(object sender, System.EventArgs e)
		{
			MoveFirstSelectedItem(1);
		}

		private void MoveFirstSelectedItem(int numPositions)
		{
			ColumnView view = foldersGridControl.MainView as ColumnView;
			if (view != null)
			{
				int[] selectedRows = view.GetSelectedRows();
				if (selectedRows.Length > 0)
				{
					// The target row must stay within 0..RowCount-1. Moving row 0 up gives -1, so
					// it is ignored. Only the first selected row moves.
					if (selectedRows[0] + numPositions >= 0 && selectedRows[0] + numPositions < view.RowCount)
					{			
						int newIndex = (selectedRows[0] + numPositions);
						// Swap the items
						m_folders.Swap(selectedRows[0], newIndex);
						// Set focus on the new row
						view.FocusedRowHandle = newIndex;
					}
				}
			}
		}

		private void moveUpButton_Click(object sender, System.EventArgs e)
		{
			MoveFirstSelectedItem(-1);
		}

        private void okButton_Click(object sender, System.EventArgs e)
		{
			// DialogResult is set only when the limits pass, so the form stays open while an error
			// is shown.
			if (this.ValidateLimits())
			{
				this.DialogResult = DialogResult.OK;
			}
		}

        private void RefreshControls()
		{
			// Set the state of the other controls
			this.textMaximumArchiveFileSize.Enabled = checkApplyFileSizeLimit.Checked;

			// Set the button state
			this.deleteButton.Enabled = this.m_folders.Count > 0;

			// An empty folder list disables both OK and Delete.
			this.okButton.Enabled = this.m_folders.Count > 0;
			bool foundOne = false;
			foreach (ArchiveFolder folder in this.m_folders)
			{
				// OK needs at least one folder whose path is non-empty and well formed. The loop
				// stops at the first such folder, so any invalid entries after it do not disable
				// OK.
				foundOne = ((folder.Path.Length > 0) && FolderFormatValidator.IsValidPath(folder.Path, false));
				if (foundOne)
				{
					break;
				}
			}
			// The &= keeps OK disabled when the list is empty, even if a valid folder were found.
			this.okButton.Enabled &= foundOne;
		    // Disabling the tab control disables every limit, option and folder control inside it.
		    this.archivingTabControl.Enabled = this.checkUseArchiving.Checked;
		}

		#region Help methods
		private void SelectItem(ArchiveFolder newFolder)
		{
			// Select the newly added folder
			ColumnView view = foldersGridControl.MainView as ColumnView;
			if (view != null)
			{
				// Each view row is mapped back to its data source index, so the right folder is
				// found even if the row order differs. Only the new folder stays selected, and its
				// editor opens so the placeholder name can be typed over at once.
				for (int selViewIndex = 0; selViewIndex < m_folders.Count; selViewIndex++)
				{
					int rowIndex = view.GetDataSourceRowIndex(selViewIndex);

					if (rowIndex > -1)
					{
						if (this.m_folders[rowIndex] == newFolder)
						{
							view.SelectRow(selViewIndex);
							view.FocusedRowHandle = selViewIndex;
							view.ShowEditor();
						}
						else
						{
							view.UnselectRow(selViewIndex);
						}
					}
				}
			}
		}

		private bool ValidateLimits()
		{
			bool isValid = true;
			try
			{
				// The clone's setters enforce the minimum and throw AomMinValueOutOfRangeException
				// when it is broken, so these assignments are the range check itself; the catch
				// below reports which box failed.
				settingsCloneForValidationChecks.TotalLimit = Convert.ToInt32(txtTotalLimit.Text, System.Globalization.NumberFormatInfo.CurrentInfo);
				settingsCloneForValidationChecks.UserLimit = Convert.ToInt32(txtUserLimit.Text, System.Globalization.NumberFormatInfo.CurrentInfo);

				// A total of zero or less means unlimited, so the user limit is compared only
				// against a positive total. With total 500 and user 600 this fails; with total 0
				// and user 600 it passes.
				if (UserLimit > TotalLimit && TotalLimit > 0)
				{
					errorProvider.SetError(
						txtUserLimit,
						language.GetString("UserTotalLimitsError"));

					isValid = false;
				}
				else
				{
					// This clears errors on every control, not only the user limit box.
					errorProvider.ClearErrors();
					isValid = true;
				}
			}
			catch (ValroTro.Aom.AomMinValueOutOfRangeException ex)
			{
				Phrase phrase = Phrase.IntegerGreaterThanEqualToError(ex.AomAttribute.Properties["minvalue"]);
				// The exception's PropertyName shows which assignment failed. Any name other than
				// "UserLimit" is shown against the total limit box.
				if (string.Compare(ex.PropertyName, "UserLimit", StringComparison.Ordinal) == 0)
				{
					errorProvider.SetError(
						txtUserLimit, 
						(string)phrase);
				}
				else
				{
					errorProvider.SetError(
						txtTotalLimit, 
						(string)phrase);
				}
				isValid = false;
			}
			catch (Exception ex) when (ex is FormatException || ex is OverflowException)
			{
				SetLimitNumberError(ex);
				isValid = false;
			}
			return isValid;
		}

		private void SetLimitNumberError(Exception ex)
		{
			int parsed;
			Control box = Int32.TryParse(txtTotalLimit.Text, System.Globalization.NumberStyles.Integer, System.Globalization.NumberFormatInfo.CurrentInfo, out parsed) ? (Control)txtUserLimit : txtTotalLimit;
			errorProvider.SetError(box, ex.Message);
		}

		// Description: validate the total limit text box
		private void totalLimit_Validating(object sender, CancelEventArgs e)
		{
			Control textBox = sender as Control;
			try
			{
				settingsCloneForValidationChecks.TotalLimit = Convert.ToInt32(textBox.Text, System.Globalization.NumberFormatInfo.CurrentInfo);
				errorProvider.ClearErrors();
			}
			catch (ValroTro.Aom.AomMinValueOutOfRangeException ex)
			{
				Phrase phrase = Phrase.IntegerGreaterThanEqualToError(ex.AomAttribute.Properties["minvalue"]);
				errorProvider.SetError(textBox, (string)phrase);
				// Cancelling keeps focus in the box until the value is within range.
				e.Cancel = true;
			}
			catch (Exception ex) when (ex is FormatException || ex is OverflowException)
			{
				errorProvider.SetError(textBox, ex.Message);
				e.Cancel = true;
			}
		}
		private void userLimit_Validating(object sender, CancelEventArgs e)
		{
			Control textBox = sender as Control;
			try
			{
				settingsCloneForValidationChecks.UserLimit = Convert.ToInt32(textBox.Text, System.Globalization.NumberFormatInfo.CurrentInfo);
				errorProvider.ClearErrors();
			}
			catch (ValroTro.Aom.AomMinValueOutOfRangeException ex)
			{
				Phrase phrase = Phrase.IntegerGreaterThanEqualToError(ex.AomAttribute.Properties["minvalue"]);
				errorProvider.SetError(textBox, (string)phrase);
				e.Cancel = true;
			}
			catch (Exception ex) when (ex is FormatException || ex is OverflowException)
			{
				errorProvider.SetError(textBox, ex.Message);
				e.Cancel = true;
			}
		}

		private void textMaximumArchiveFileSize_Validating(object sender, CancelEventArgs e)
		{
			Control textBox = sender as Control;
			try
			{
				settingsCloneForValidationChecks.ArchiveLessThanAmount = Convert.ToInt32(textBox.Text, System.Globalization.NumberFormatInfo.CurrentInfo);
				// The user/total limit rule is checked again here, so leaving this box can also be
				// blocked by a limit conflict.
				if (UserLimit > TotalLimit && TotalLimit > 0)
				{
					errorProvider.SetError(
						textBox,
						language.GetString("UserTotalLimitsError"));
					e.Cancel = true;
				}
				else
				{
					// Only this box's error is cleared, so errors on the limit boxes stay.
					errorProvider.SetError(textBox, String.Empty);
				}
			}
			catch (ValroTro.Aom.AomMinMaxValueOutOfRangeException ex)
			{
				string minVal = ex.AomAttribute.Properties["minvalue"];
				string maxVal = ex.AomAttribute.Properties["maxvalue"];
				StringBuilder error = new StringBuilder();
				error.Append(language.GetString("ValueOutOfRangeMessage"));
				error.Append(" (");
				error.Append(minVal);
				error.Append(" - ");
				error.Append(maxVal);
				error.Append(")");
				errorProvider.SetError(textBox, error.ToString());
				e.Cancel = true;
			}
			catch (Exception ex) when (ex is FormatException || ex is OverflowException)
			{
				errorProvider.SetError(textBox, ex.Message);
				e.Cancel = true;
			}
		}
		#endregion
	}	 
}
