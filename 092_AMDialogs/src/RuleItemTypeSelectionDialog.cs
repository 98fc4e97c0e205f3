using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace AM.Dialogs
{
	/// <summary>
	///     A Dialog used to determine the type of Rule Item (FilePath, FileName, Folder, or FileHash) to create.
	/// </summary>
	public class RuleItemTypeSelectionDialog : XtraForm
	{
		public enum SelectedType
		{
			/// <summary>
			/// None is the default value of SelectionResult, so callers get it when nothing was
			/// chosen.
			/// </summary>
			None = 0,
			FilePath = 1,
			FileName = 2,
			Folder = 3,
			FileHash = 4
		}

		private IContainer components;
		private SimpleButton btnFilePath;
		private SimpleButton btnFolder;
		private SimpleButton btnFileHash;
		private LayoutControl pnlRootLayout;
		private LayoutControlGroup lcRootLayoutGroup;
		private LayoutControlItem btnFileHashitem;
		private LayoutControlItem btnFilePathItem;
		private LayoutControlItem btnFolderitem;
		private SimpleButton btnFileName;
		private LayoutControlItem btnFileNameItem;

		/// <summary>
		///     The constructor.
		/// </summary>
		public RuleItemTypeSelectionDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		///     Spawns the Dialog.
		/// </summary>
		/// <returns>The type of Rule Item that was selected.</returns>
		public SelectedType ShowDialogForSelection(IWin32Window window)
		{
			ShowDialog(window);
			// After a cancel, SelectionResult keeps its earlier value, which on a fresh dialog is
			// None.
			return SelectionResult;
		}

		/// <summary>
		///     If the escape key is pressed, cancel the dialog, otherwise pass the key straight through.
		/// </summary>
		/// <param name="keyData">The pressed key.</param>
		/// <returns>Whether or not the processed part should continue to be processed.</returns>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Escape is handled here only when unmodified and no CancelButton is assigned, so it
			// never competes with a cancel button. Setting DialogResult on a modal form closes it,
			// and no SelectionResult is written on this path.
			if (ModifierKeys == Keys.None && keyData == Keys.Escape && CancelButton == null)
			{
				// close the dialog
				DialogResult = DialogResult.Cancel;
				// Returning true marks the key as handled, so it goes no further.
				return true;
			}
			return base.ProcessDialogKey(keyData);
		}

		/// <summary>
		///     On layout we always want to resize the layout control to the min size of the root as otherwise
		///     the separator bar between the bottom of the control and the action bar will be off.
		/// </summary>
		/// <param name="levent">The layout event arguments.</param>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			// Layout can run before InitializeComponent has assigned pnlRootLayout, so a null
			// panel is skipped.
			if (pnlRootLayout != null)
			{
				// Resizing happens before the base layout pass so that pass works with the new
				// height.
				pnlRootLayout.Height = pnlRootLayout.Root.MinSize.Height;
			}
			base.OnLayout(levent);
		}

		/// <summary>
		///     Handles selection of the file hash button.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event args.</param>
		private void BtnFileHashClick(object sender, EventArgs e)
		{
			SelectionResult = SelectedType.FileHash;
			// Setting DialogResult closes the modal dialog and ends ShowDialog with OK.
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		///     Handles selection of the file name button.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event args.</param>
		private void btnFileName_Click(object sender, EventArgs e)
		{
			SelectionResult = SelectedType.FileName;
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		///     Handles selection of the file path button.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event args.</param>
		private void BtnFilePathClick(object sender, EventArgs e)
		{
			SelectionResult = SelectedType.FilePath;
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		///     Handles selection of the folder button.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event args.</param>
		private void BtnFolderClick(object sender, EventArgs e)
		{
			SelectionResult = SelectedType.Folder;
			DialogResult = DialogResult.OK;
		}

		public SelectedType SelectionResult { get; private set; }

		/// <summary>
		///     Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(RuleItemTypeSelectionDialog));
			btnFilePath = new SimpleButton();
			pnlRootLayout = new LayoutControl();
			btnFileHash = new SimpleButton();
			btnFolder = new SimpleButton();
			lcRootLayoutGroup = new LayoutControlGroup();
			btnFileHashitem = new LayoutControlItem();
			btnFilePathItem = new LayoutControlItem();
			btnFolderitem = new LayoutControlItem();
			btnFileName = new SimpleButton();
			btnFileNameItem = new LayoutControlItem();
			((ISupportInitialize)pnlRootLayout).BeginInit();
			pnlRootLayout.SuspendLayout();
			((ISupportInitialize)lcRootLayoutGroup).BeginInit();
			((ISupportInitialize)btnFileHashitem).BeginInit();
			((ISupportInitialize)btnFilePathItem).BeginInit();
			((ISupportInitialize)btnFolderitem).BeginInit();
			((ISupportInitialize)btnFileNameItem).BeginInit();
			SuspendLayout();
			// 
			// btnFilePath
			// 
			resources.ApplyResources(btnFilePath, "btnFilePath");
			btnFilePath.Name = "btnFilePath";
			btnFilePath.StyleController = pnlRootLayout;
			btnFilePath.Click += BtnFilePathClick;
			// 
			// pnlRootLayout
			// 
			pnlRootLayout.AllowCustomization = false;
			pnlRootLayout.Controls.Add(btnFileHash);
			pnlRootLayout.Controls.Add(btnFilePath);
			pnlRootLayout.Controls.Add(btnFolder);
			pnlRootLayout.Controls.Add(btnFileName);
			resources.ApplyResources(pnlRootLayout, "pnlRootLayout");
			pnlRootLayout.Name = "pnlRootLayout";
			pnlRootLayout.Root = lcRootLayoutGroup;
			// 
			// btnFileHash
			// 
			resources.ApplyResources(btnFileHash, "btnFileHash");
			btnFileHash.Name = "btnFileHash";
			btnFileHash.StyleController = pnlRootLayout;
			btnFileHash.Click += BtnFileHashClick;
			// 
			// btnFolder
			// 
			resources.ApplyResources(btnFolder, "btnFolder");
			btnFolder.Name = "btnFolder";
			btnFolder.StyleController = pnlRootLayout;
			btnFolder.Click += BtnFolderClick;
			// 
			// lcRootLayoutGroup
			// 
			lcRootLayoutGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
			lcRootLayoutGroup.GroupBordersVisible = false;
			lcRootLayoutGroup.Items.AddRange(new BaseLayoutItem[]
			{
				btnFileHashitem,
				btnFilePathItem,
				btnFolderitem,
				btnFileNameItem
			});
			lcRootLayoutGroup.Name = "lcRootLayoutGroup";
			lcRootLayoutGroup.Size = new Size(214, 130);
			resources.ApplyResources(lcRootLayoutGroup, "lcRootLayoutGroup");
			lcRootLayoutGroup.TextVisible = false;
			// 
			// btnFileHashitem
			// 
			btnFileHashitem.Control = btnFileHash;
			btnFileHashitem.Location = new Point(0, 81);
			btnFileHashitem.Name = "btnFileHashitem";
			btnFileHashitem.Size = new Size(194, 29);
			resources.ApplyResources(btnFileHashitem, "btnFileHashitem");
			btnFileHashitem.TextSize = new Size(0, 0);
			btnFileHashitem.TextVisible = false;
			// 
			// btnFilePathItem
			// 
			btnFilePathItem.Control = btnFilePath;
			btnFilePathItem.Location = new Point(0, 0);
			btnFilePathItem.Name = "btnFilePathItem";
			btnFilePathItem.Size = new Size(194, 27);
			resources.ApplyResources(btnFilePathItem, "btnFilePathItem");
			btnFilePathItem.TextSize = new Size(0, 0);
			btnFilePathItem.TextVisible = false;
			// 
			// btnFolderitem
			// 
			btnFolderitem.Control = btnFolder;
			btnFolderitem.Location = new Point(0, 54);
			btnFolderitem.Name = "btnFolderitem";
			btnFolderitem.Size = new Size(194, 27);
			resources.ApplyResources(btnFolderitem, "btnFolderitem");
			btnFolderitem.TextSize = new Size(0, 0);
			btnFolderitem.TextVisible = false;
			// 
			// btnFileName
			// 
			resources.ApplyResources(btnFileName, "btnFileName");
			btnFileName.Name = "btnFileName";
			btnFileName.StyleController = pnlRootLayout;
			btnFileName.Click += btnFileName_Click;
			// 
			// btnFileNameItem
			// 
			btnFileNameItem.Control = btnFileName;
			btnFileNameItem.Location = new Point(0, 27);
			btnFileNameItem.Name = "btnFileNameItem";
			btnFileNameItem.Size = new Size(194, 27);
			resources.ApplyResources(btnFileNameItem, "btnFileNameItem");
			btnFileNameItem.TextSize = new Size(0, 0);
			btnFileNameItem.TextVisible = false;
			// 
			// RuleItemTypeSelectionDialog
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(pnlRootLayout);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "RuleItemTypeSelectionDialog";
			ShowIcon = false;
			ShowInTaskbar = false;
			((ISupportInitialize)pnlRootLayout).EndInit();
			pnlRootLayout.ResumeLayout(false);
			((ISupportInitialize)lcRootLayoutGroup).EndInit();
			((ISupportInitialize)btnFileHashitem).EndInit();
			((ISupportInitialize)btnFilePathItem).EndInit();
			((ISupportInitialize)btnFolderitem).EndInit();
			((ISupportInitialize)btnFileNameItem).EndInit();
			ResumeLayout(false);
		}
	}
}
