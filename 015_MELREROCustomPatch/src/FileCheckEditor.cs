/*
 * A dialog that copies a FileCheck's check type, file name, location and version into editor
 * controls when it loads. The user can type the values or browse to a file, and each text field is
 * validated as focus leaves it. Trimmed values are written back into the same FileCheck object
 * only when Save is clicked. Each Validating handler cancels the focus change and raises an error
 * icon on bad input, and its Validated partner clears that error. The combo box index is cast
 * directly to and from FileCheckType, so the item order must match the enum's numeric values.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using MELRERO.Core;
using MELRERO.CustomPatch.Data;
using MELRERO.UI.UserControls;

namespace MELRERO.CustomPatch
{
	/// <summary>
	/// A dialog window for fine-grained editing of a file check.
	/// </summary>
	internal sealed class FileCheckEditor : STForm
	{
		/// <summary>
		/// The file check to be edited.
		/// </summary>
		private readonly FileCheck _fileCheck;

		private IContainer components;
		private STTextBox txtLocation;
		private STTextBox txtFileName;
		private STTextBox txtVersion;
		private STSimpleButton btnSelectFile;
		private STLabel label9;
		private STLabel lblSample1;
		private STComboBox cmbComparisonType;
		private STMemoEdit txtVariables;
		private STSimpleButton btnCancel;
		private STSimpleButton btnSave;
		private STLabel lblSample2;
		private STLayoutControl pnlFileDetails;
		private STLayoutControlGroup layoutControlGroup1;
		private LayoutControlItem lcTxtFileName;
		private LayoutControlItem lcTxtLocation;
		private LayoutControlItem lcTxtVersion;
		private LayoutControlItem lcCmbComparisonType;
		private LayoutControlItem lcBtnSelectFile;
		private LayoutControlItem lcTxtVariables;
		private LayoutControlItem lcLabel9;
		private LayoutControlItem lcLblSample1;
		private LayoutControlItem lcLblSample2;
		private LayoutControlItem lcBtnCancel;
		private LayoutControlItem lcBtnSave;
		private EmptySpaceItem emptySpaceItem1;
		private DXErrorProvider ep;
		private DefaultToolTipController ttc;

		/// <summary>
		/// Creates a new <see cref="FileCheckEditor"/> instance.
		/// </summary>
		/// <param name="fileCheck">The file check to be edited.</param>
		public FileCheckEditor(FileCheck fileCheck)
		{
			Argument.NotNull(fileCheck, "fileCheck");
			// The caller's object is held by reference, so Save changes it in place. Cancel leaves
			// it untouched because nothing is written until BtnSaveClick.
			_fileCheck = fileCheck;
			InitializeComponent();
		}

		/// <summary>
		/// Captures the OnLoad event of this form.
		/// </summary>
		/// <param name="e">The arguments for this event.</param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (this.IsActuallyDesignMode() == false)
			{
				cmbComparisonType.BeginUpdate();
				cmbComparisonType.Items.Clear();
				// Index 0 holds MustExist and index 1 holds NotExists. The casts between
				// SelectedIndex and FileCheckType depend on this order.
				cmbComparisonType.Items.Add(FileCheck.GetFileCheckTypeDescription(FileCheckType.MustExist));
				cmbComparisonType.Items.Add(FileCheck.GetFileCheckTypeDescription(FileCheckType.NotExists));
				cmbComparisonType.EndUpdate();
				// The handler is attached before SelectedIndex is assigned, so that assignment
				// already fires it once before the tooltip is set explicitly.
				cmbComparisonType.SelectedIndexChanged += this.CmbComparisonTypeOnSelectedIndexChanged;
				cmbComparisonType.SelectedIndex = (int)_fileCheck.CheckType;
				cmbComparisonType.ToolTip = FileCheck.GetFileCheckTypeHelpText(_fileCheck.CheckType);
				txtFileName.Text = _fileCheck.FileName;
				txtLocation.Text = _fileCheck.Location;
				txtVersion.Text = _fileCheck.Version;
			}
		}

		/// <summary>
		/// Captures the Click event of the Save button.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The arguments for this event.</param>
		private void BtnSaveClick(object sender, EventArgs e)
		{
			// Values are trimmed before storing. Because btnSave has DialogResult.OK, the form
			// closes after this handler runs.
			_fileCheck.Version = txtVersion.Text.Trim();
			_fileCheck.FileName = txtFileName.Text.Trim();
			_fileCheck.Location = txtLocation.Text.Trim();
			_fileCheck.CheckType = (FileCheckType)cmbComparisonType.SelectedIndex;
		}

		/// <summary>
		/// Captures the SelectedIndexChanged event of the comparison type combo box.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The arguments for this event.</param>
		private void CmbComparisonTypeOnSelectedIndexChanged(object sender, EventArgs e)
		{
			// When nothing is selected (index -1), the tooltip falls back to the stored check type
			// instead of casting -1.
			var __checkType = 0 <= cmbComparisonType.SelectedIndex ? (FileCheckType)cmbComparisonType.SelectedIndex : _fileCheck.CheckType;
			cmbComparisonType.ToolTip = FileCheck.GetFileCheckTypeHelpText(__checkType);
		}

		/// <summary>
		/// Captures the Validating event of the file name field.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The arguments for this event.</param>
		private void FileNameFieldValidating(object sender, CancelEventArgs e)
		{
			// Any invalid file name character blocks leaving the field. For "a?b.dll" the index is
			// 1, so only the "?" is selected. The error is attached to btnSelectFile, and
			// m_FilenameField_Validated clears it from that same control.
			var __index = txtFileName.Text.IndexOfAny(Path.GetInvalidFileNameChars());
			if (0 <= __index)
			{
				e.Cancel = true;
				txtFileName.Select(__index, 1);
				ep.SetError(btnSelectFile, FormResources.InvalidFileName);
				ep.SetIconAlignment(txtFileName, ErrorIconAlignment.MiddleLeft);
			}
		}

		/// <summary>
		/// Captures the Validating event of the location field.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The arguments for this event.</param>
		private void LocationFieldValidating(object sender, CancelEventArgs e)
		{
			// Path separators are not in this set, so a full directory path passes and only stray
			// invalid characters are rejected.
			var __index = txtLocation.Text.IndexOfAny(Path.GetInvalidPathChars());
			if (0 <= __index)
			{
				e.Cancel = true;
				txtLocation.Select(__index, 1);
				ep.SetError(txtLocation, FormResources.InvalidCharactersInPath);
				ep.SetIconAlignment(txtLocation, ErrorIconAlignment.MiddleLeft);
			}
		}

		/// <summary>
		/// Captures the Validated event of the file name field.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The arguments for this event.</param>
		private void m_FilenameField_Validated(object sender, EventArgs e)
		{
			ep.SetError(btnSelectFile, string.Empty);
		}

		/// <summary>
		/// Captures the Validated event of the location field.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The arguments for this event.</param>
		private void m_LocationField_Validated(object sender, EventArgs e)
		{
			ep.SetError(txtLocation, string.Empty);
		}

		/// <summary>
		/// Captures the Click event of the Select button.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The arguments for this event.</param>
		private void m_SelectFileButton_Click(object sender, EventArgs e)
		{
			var fileName = FileDialogExtensions.OpenFile(FormResources.AllFilesFilter);
			// A null or empty result from the dialog leaves every field unchanged.
			if (string.IsNullOrEmpty(fileName) == false)
			{
				var __file = new FileInfo(fileName);
				// Focus moves through the fields in turn. Each move makes the previous field lose
				// focus and run its Validating and Validated handlers. Ending on btnSelectFile
				// validates the version as well.
				txtLocation.Focus();
				txtLocation.Text = __file.DirectoryName;
				txtFileName.Focus();
				txtFileName.Text = __file.Name;
				var __versionInfo = FileVersionInfo.GetVersionInfo(fileName);
				txtVersion.Focus();
				var __version = new Version(__versionInfo.FileMajorPart, __versionInfo.FileMinorPart, __versionInfo.FileBuildPart, __versionInfo.FilePrivatePart);
				txtVersion.Text = __version.ToString();
				btnSelectFile.Focus();
			}
		}

		/// <summary>
		/// Captures the Validated event of the version field.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The arguments for this event.</param>
		private void m_VersionField_Validated(object sender, EventArgs e)
		{
			ep.SetError(txtVersion, string.Empty);
		}

		/// <summary>
		/// Captures the Validating event of the version field.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The arguments for this event.</param>
		private void VersionFieldValidating(object sender, CancelEventArgs e)
		{
			Version __version;
			// An empty field is accepted. Whitespace-only text fails because the trimmed empty
			// string does not parse. "1" also fails, since Version.TryParse needs at least
			// major.minor, while "1.2" passes.
			if ((string.IsNullOrEmpty(txtVersion.Text) == false) && (Version.TryParse(txtVersion.Text.Trim(), out __version) == false))
			{
				e.Cancel = true;
				// The whole text is selected so the user can retype it at once.
				txtVersion.Select(0, txtVersion.Text.Length);
				ep.SetError(txtVersion, FormResources.InvalidVersion);
				ep.SetIconAlignment(txtVersion, ErrorIconAlignment.MiddleLeft);
			}
		}

		/// <summary>
		/// Releases the resources used by this form.
		/// </summary>
		/// <param name="disposing">True to release managed resources as well.</param>
		protected override void Dispose(bool disposing)
		{
			// components owns ep and ttc, so disposing it releases both.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout and wires each text field's Validating and Validated handlers. It also
		/// makes btnSave the AcceptButton with DialogResult.OK, so Enter saves and closes, and
		/// makes btnCancel the CancelButton, so Esc closes without writing.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			var resources = new ComponentResourceManager(typeof(FileCheckEditor));
			this.txtLocation = new STTextBox();
			this.pnlFileDetails = new STLayoutControl();
			this.btnSave = new STSimpleButton();
			this.btnCancel = new STSimpleButton();
			this.lblSample2 = new STLabel();
			this.lblSample1 = new STLabel();
			this.label9 = new STLabel();
			this.btnSelectFile = new STSimpleButton();
			this.txtFileName = new STTextBox();
			this.txtVariables = new STMemoEdit();
			this.txtVersion = new STTextBox();
			this.cmbComparisonType = new STComboBox();
			this.layoutControlGroup1 = new STLayoutControlGroup();
			this.lcTxtFileName = new LayoutControlItem();
			this.lcTxtLocation = new LayoutControlItem();
			this.lcTxtVersion = new LayoutControlItem();
			this.lcCmbComparisonType = new LayoutControlItem();
			this.lcBtnSelectFile = new LayoutControlItem();
			this.lcTxtVariables = new LayoutControlItem();
			this.lcLabel9 = new LayoutControlItem();
			this.lcLblSample1 = new LayoutControlItem();
			this.lcLblSample2 = new LayoutControlItem();
			this.lcBtnCancel = new LayoutControlItem();
			this.lcBtnSave = new LayoutControlItem();
			this.emptySpaceItem1 = new EmptySpaceItem();
			this.ep = new DXErrorProvider(this.components);
			this.ttc = new DefaultToolTipController(this.components);
			((ISupportInitialize)(this.txtLocation.Properties)).BeginInit();
			((ISupportInitialize)(this.pnlFileDetails)).BeginInit();
			this.pnlFileDetails.SuspendLayout();
			((ISupportInitialize)(this.txtFileName.Properties)).BeginInit();
			((ISupportInitialize)(this.txtVariables.Properties)).BeginInit();
			((ISupportInitialize)(this.txtVersion.Properties)).BeginInit();
			((ISupportInitialize)(this.cmbComparisonType.Properties)).BeginInit();
			((ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((ISupportInitialize)(this.lcTxtFileName)).BeginInit();
			((ISupportInitialize)(this.lcTxtLocation)).BeginInit();
			((ISupportInitialize)(this.lcTxtVersion)).BeginInit();
			((ISupportInitialize)(this.lcCmbComparisonType)).BeginInit();
			((ISupportInitialize)(this.lcBtnSelectFile)).BeginInit();
			((ISupportInitialize)(this.lcTxtVariables)).BeginInit();
			((ISupportInitialize)(this.lcLabel9)).BeginInit();
			((ISupportInitialize)(this.lcLblSample1)).BeginInit();
			((ISupportInitialize)(this.lcLblSample2)).BeginInit();
			((ISupportInitialize)(this.lcBtnCancel)).BeginInit();
			((ISupportInitialize)(this.lcBtnSave)).BeginInit();
			((ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			((ISupportInitialize)(this.ep)).BeginInit();
			this.SuspendLayout();
			// 
			// txtLocation
			// 
			resources.ApplyResources(this.txtLocation, "txtLocation");
			this.txtLocation.MaxLength = 0;
			this.txtLocation.Name = "txtLocation";
			this.txtLocation.StyleController = this.pnlFileDetails;
			this.txtLocation.UseSystemPasswordChar = false;
			this.txtLocation.Validating += new CancelEventHandler(this.LocationFieldValidating);
			this.txtLocation.Validated += new EventHandler(this.m_LocationField_Validated);
			// 
			// pnlFileDetails
			// 
			this.pnlFileDetails.AllowCustomization = false;
			this.pnlFileDetails.Controls.Add(this.btnSave);
			this.pnlFileDetails.Controls.Add(this.btnCancel);
			this.pnlFileDetails.Controls.Add(this.lblSample2);
			this.pnlFileDetails.Controls.Add(this.lblSample1);
			this.pnlFileDetails.Controls.Add(this.label9);
			this.pnlFileDetails.Controls.Add(this.btnSelectFile);
			this.pnlFileDetails.Controls.Add(this.txtFileName);
			this.pnlFileDetails.Controls.Add(this.txtVariables);
			this.pnlFileDetails.Controls.Add(this.txtLocation);
			this.pnlFileDetails.Controls.Add(this.txtVersion);
			this.pnlFileDetails.Controls.Add(this.cmbComparisonType);
			resources.ApplyResources(this.pnlFileDetails, "pnlFileDetails");
			this.pnlFileDetails.Name = "pnlFileDetails";
			this.pnlFileDetails.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(1426, 276, 250, 350);
			this.pnlFileDetails.Root = this.layoutControlGroup1;
			// 
			// btnSave
			// 
			resources.ApplyResources(this.btnSave, "btnSave");
			this.btnSave.AutoWidthInLayoutControl = true;
			this.btnSave.DialogResult = DialogResult.OK;
			this.btnSave.Name = "btnSave";
			this.btnSave.StyleController = this.pnlFileDetails;
			this.btnSave.Click += new EventHandler(this.BtnSaveClick);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.AutoWidthInLayoutControl = true;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.StyleController = this.pnlFileDetails;
			// 
			// lblSample2
			// 
			resources.ApplyResources(this.lblSample2, "lblSample2");
			this.lblSample2.Name = "lblSample2";
			this.lblSample2.StyleController = this.pnlFileDetails;
			// 
			// lblSample1
			// 
			resources.ApplyResources(this.lblSample1, "lblSample1");
			this.lblSample1.Name = "lblSample1";
			this.lblSample1.StyleController = this.pnlFileDetails;
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			this.label9.StyleController = this.pnlFileDetails;
			// 
			// btnSelectFile
			// 
			this.btnSelectFile.AutoWidthInLayoutControl = true;
			resources.ApplyResources(this.btnSelectFile, "btnSelectFile");
			this.btnSelectFile.Name = "btnSelectFile";
			this.btnSelectFile.StyleController = this.pnlFileDetails;
			this.btnSelectFile.Click += new EventHandler(this.m_SelectFileButton_Click);
			// 
			// txtFileName
			// 
			resources.ApplyResources(this.txtFileName, "txtFileName");
			this.txtFileName.MaxLength = 0;
			this.txtFileName.Name = "txtFileName";
			this.txtFileName.StyleController = this.pnlFileDetails;
			this.txtFileName.UseSystemPasswordChar = false;
			this.txtFileName.Validating += new CancelEventHandler(this.FileNameFieldValidating);
			this.txtFileName.Validated += new EventHandler(this.m_FilenameField_Validated);
			// 
			// txtVariables
			// 
			resources.ApplyResources(this.txtVariables, "txtVariables");
			this.txtVariables.Name = "txtVariables";
			this.txtVariables.Properties.ReadOnly = true;
			this.txtVariables.StyleController = this.pnlFileDetails;
			// 
			// txtVersion
			// 
			resources.ApplyResources(this.txtVersion, "txtVersion");
			this.txtVersion.MaxLength = 0;
			this.txtVersion.Name = "txtVersion";
			this.txtVersion.StyleController = this.pnlFileDetails;
			this.txtVersion.UseSystemPasswordChar = false;
			this.txtVersion.Validating += new CancelEventHandler(this.VersionFieldValidating);
			this.txtVersion.Validated += new EventHandler(this.m_VersionField_Validated);
			// 
			// cmbComparisonType
			// 
			resources.ApplyResources(this.cmbComparisonType, "cmbComparisonType");
			this.cmbComparisonType.Name = "cmbComparisonType";
			this.cmbComparisonType.Properties.AllowNullInput = DefaultBoolean.False;
			this.cmbComparisonType.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton((ButtonPredefines)resources.GetObject("cmbComparisonType.Properties.Buttons"))});
			this.cmbComparisonType.Properties.PopupFormMinSize = new Size(130, 52);
			this.cmbComparisonType.Properties.PopupSizeable = true;
			this.cmbComparisonType.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.cmbComparisonType.StyleController = this.pnlFileDetails;
			// 
			// layoutControlGroup1
			// 
			resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] {
				this.lcTxtFileName,
				this.lcTxtLocation,
				this.lcTxtVersion,
				this.lcCmbComparisonType,
				this.lcBtnSelectFile,
				this.lcTxtVariables,
				this.lcLabel9,
				this.lcLblSample1,
				this.lcLblSample2,
				this.lcBtnCancel,
				this.lcBtnSave,
				this.emptySpaceItem1});
			this.layoutControlGroup1.Name = "Root";
			this.layoutControlGroup1.Size = new Size(796, 563);
			this.layoutControlGroup1.TextVisible = false;
			// 
			// lcTxtFileName
			// 
			this.lcTxtFileName.Control = this.txtFileName;
			this.lcTxtFileName.Location = new Point(0, 0);
			this.lcTxtFileName.Name = "lcTxtFileName";
			this.lcTxtFileName.Size = new Size(697, 40);
			resources.ApplyResources(this.lcTxtFileName, "lcTxtFileName");
			this.lcTxtFileName.TextLocation = Locations.Top;
			this.lcTxtFileName.TextSize = new Size(357, 13);
			// 
			// lcTxtLocation
			// 
			this.lcTxtLocation.Control = this.txtLocation;
			this.lcTxtLocation.Location = new Point(0, 40);
			this.lcTxtLocation.Name = "lcTxtLocation";
			this.lcTxtLocation.Size = new Size(776, 40);
			resources.ApplyResources(this.lcTxtLocation, "lcTxtLocation");
			this.lcTxtLocation.TextLocation = Locations.Top;
			this.lcTxtLocation.TextSize = new Size(357, 13);
			// 
			// lcTxtVersion
			// 
			this.lcTxtVersion.Control = this.txtVersion;
			this.lcTxtVersion.Location = new Point(0, 80);
			this.lcTxtVersion.Name = "lcTxtVersion";
			this.lcTxtVersion.Size = new Size(361, 40);
			resources.ApplyResources(this.lcTxtVersion, "lcTxtVersion");
			this.lcTxtVersion.TextLocation = Locations.Top;
			this.lcTxtVersion.TextSize = new Size(357, 13);
			// 
			// lcCmbComparisonType
			// 
			this.lcCmbComparisonType.Control = this.cmbComparisonType;
			this.lcCmbComparisonType.Location = new Point(361, 80);
			this.lcCmbComparisonType.Name = "lcCmbComparisonType";
			this.lcCmbComparisonType.Size = new Size(415, 40);
			resources.ApplyResources(this.lcCmbComparisonType, "lcCmbComparisonType");
			this.lcCmbComparisonType.TextLocation = Locations.Top;
			this.lcCmbComparisonType.TextSize = new Size(357, 13);
			// 
			// lcBtnSelectFile
			// 
			this.lcBtnSelectFile.ContentVertAlignment = VertAlignment.Bottom;
			this.lcBtnSelectFile.Control = this.btnSelectFile;
			resources.ApplyResources(this.lcBtnSelectFile, "lcBtnSelectFile");
			this.lcBtnSelectFile.Location = new Point(697, 0);
			this.lcBtnSelectFile.Name = "lcBtnSelectFile";
			this.lcBtnSelectFile.Size = new Size(79, 40);
			this.lcBtnSelectFile.TextSize = new Size(0, 0);
			this.lcBtnSelectFile.TextVisible = false;
			// 
			// lcTxtVariables
			// 
			this.lcTxtVariables.Control = this.txtVariables;
			this.lcTxtVariables.Location = new Point(0, 120);
			this.lcTxtVariables.Name = "lcTxtVariables";
			this.lcTxtVariables.Size = new Size(776, 345);
			resources.ApplyResources(this.lcTxtVariables, "lcTxtVariables");
			this.lcTxtVariables.TextLocation = Locations.Top;
			this.lcTxtVariables.TextSize = new Size(357, 13);
			// 
			// lcLabel9
			// 
			this.lcLabel9.Control = this.label9;
			this.lcLabel9.Location = new Point(0, 465);
			this.lcLabel9.Name = "lcLabel9";
			this.lcLabel9.Size = new Size(776, 17);
			this.lcLabel9.TextSize = new Size(0, 0);
			this.lcLabel9.TextVisible = false;
			// 
			// lcLblSample1
			// 
			this.lcLblSample1.Control = this.lblSample1;
			this.lcLblSample1.Location = new Point(0, 482);
			this.lcLblSample1.Name = "lcLblSample1";
			this.lcLblSample1.Size = new Size(776, 17);
			this.lcLblSample1.TextSize = new Size(0, 0);
			this.lcLblSample1.TextVisible = false;
			// 
			// lcLblSample2
			// 
			this.lcLblSample2.Control = this.lblSample2;
			this.lcLblSample2.Location = new Point(0, 499);
			this.lcLblSample2.Name = "lcLblSample2";
			this.lcLblSample2.Size = new Size(776, 17);
			this.lcLblSample2.TextSize = new Size(0, 0);
			this.lcLblSample2.TextVisible = false;
			// 
			// lcBtnCancel
			// 
			this.lcBtnCancel.Control = this.btnCancel;
			this.lcBtnCancel.Location = new Point(697, 516);
			this.lcBtnCancel.Name = "lcBtnCancel";
			this.lcBtnCancel.Size = new Size(79, 27);
			this.lcBtnCancel.TextSize = new Size(0, 0);
			this.lcBtnCancel.TextVisible = false;
			// 
			// lcBtnSave
			// 
			this.lcBtnSave.Control = this.btnSave;
			this.lcBtnSave.Location = new Point(618, 516);
			this.lcBtnSave.Name = "lcBtnSave";
			this.lcBtnSave.Size = new Size(79, 27);
			this.lcBtnSave.TextSize = new Size(0, 0);
			this.lcBtnSave.TextVisible = false;
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.AllowHotTrack = false;
			this.emptySpaceItem1.Location = new Point(0, 516);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new Size(618, 27);
			this.emptySpaceItem1.TextSize = new Size(0, 0);
			// 
			// ep
			// 
			this.ep.ContainerControl = this;
			// 
			// FileCheckEditor
			// 
			this.AcceptButton = this.btnSave;
			this.ttc.SetAllowHtmlText(this, (DefaultBoolean)resources.GetObject("$this.AllowHtmlText"));
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.pnlFileDetails);
			this.IconOptions.ShowIcon = false;
			this.MinimizeBox = false;
			this.Name = "FileCheckEditor";
			this.ShowInTaskbar = false;
			((ISupportInitialize)(this.txtLocation.Properties)).EndInit();
			((ISupportInitialize)(this.pnlFileDetails)).EndInit();
			this.pnlFileDetails.ResumeLayout(false);
			((ISupportInitialize)(this.txtFileName.Properties)).EndInit();
			((ISupportInitialize)(this.txtVariables.Properties)).EndInit();
			((ISupportInitialize)(this.txtVersion.Properties)).EndInit();
			((ISupportInitialize)(this.cmbComparisonType.Properties)).EndInit();
			((ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((ISupportInitialize)(this.lcTxtFileName)).EndInit();
			((ISupportInitialize)(this.lcTxtLocation)).EndInit();
			((ISupportInitialize)(this.lcTxtVersion)).EndInit();
			((ISupportInitialize)(this.lcCmbComparisonType)).EndInit();
			((ISupportInitialize)(this.lcBtnSelectFile)).EndInit();
			((ISupportInitialize)(this.lcTxtVariables)).EndInit();
			((ISupportInitialize)(this.lcLabel9)).EndInit();
			((ISupportInitialize)(this.lcLblSample1)).EndInit();
			((ISupportInitialize)(this.lcLblSample2)).EndInit();
			((ISupportInitialize)(this.lcBtnCancel)).EndInit();
			((ISupportInitialize)(this.lcBtnSave)).EndInit();
			((ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			((ISupportInitialize)(this.ep)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
