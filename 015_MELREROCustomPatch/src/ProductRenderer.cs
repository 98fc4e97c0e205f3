/*
 * Lets the user edit one CustomProduct: its name and a registry check made of key, value name,
 * value data, data type, comparison operator and a 64-bit flag. Bind stores the product, and
 * Render copies its fields into the controls while _isRendering is set, so the change and
 * validation handlers skip that work. Validating handlers cancel focus changes on an empty product
 * name, on illegal characters, or on non-numeric data when DWORD is selected. Validated handlers
 * then clear the error icon and write the text into the product. The data field also keeps its
 * last accepted text for each data type, and restores it when the user switches type.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using MELRERO.CustomPatch.Data;
using MELRERO.UI.UserControls;

namespace MELRERO.CustomPatch
{
	internal sealed class ProductRenderer : STUserControl
	{
		#region Private Data

		/// <summary>
		/// Set only for the length of Render. While it is set, handlers triggered by assigning
		/// Text, SelectedIndex or Checked neither write back to the product nor show errors.
		/// </summary>
		private bool _isRendering;
		/// <summary>
		/// Last accepted data text for each data type, restored into the data field when the type
		/// combo switches. Example: the product loads as String with "abc", so this holds "0" and
		/// the string copy holds "abc". Switching to DWORD shows "0", and switching back shows
		/// "abc".
		/// </summary>
		private string _lastValidDwordData;
		private string _lastValidStringData;
		private CustomProduct _product;

		#endregion Private Data

		#region Constructor

		public ProductRenderer()
		{
			InitializeComponent();
			// The combo boxes are hooked up here; every other handler is attached in
			// InitializeComponent.
			m_ValueDataTypeComboBox.SelectedIndexChanged += CmbValueDataTypeOnSelectedIndexChanged;
			m_ComparisonTypeComboBox.SelectedIndexChanged += CmbComparisonTypeOnSelectedIndexChanged;
		}

		#endregion Constructor

		#region Public API

		/// <summary>
		/// Replaces the edited product and redraws every control from it; the handlers then change
		/// this object in place.
		/// </summary>
		internal void Bind(CustomProduct value)
		{
			_product = value;
			Render();
		}

		#endregion Public API

		#region Private Event Handlers

		private void CmbComparisonTypeOnSelectedIndexChanged(object sender, EventArgs e)
		{
			if (!_isRendering && _product.RegCheck != null)
			{
				// Reads the operator from the selected item's value rather than its index, so the
				// order of the operator list doesn't matter here.
				_product.RegCheck.Operator = ((ComboBoxItem<ComparisonOperator>)m_ComparisonTypeComboBox.EditValue).Value;
			}
		}

		private void CmbValueDataTypeOnSelectedIndexChanged(object sender, EventArgs e)
		{
			if (null != _product && !_isRendering && _product.RegCheck != null)
			{
				// The selected index is cast straight to RegistryDataType. That works only while
				// Render adds String at index 0 and DWord at index 1 in the enum's numbering. The
				// inequality test leaves the field text alone when the same type is picked again.
				if (_product.RegCheck.DataType != (RegistryDataType)m_ValueDataTypeComboBox.SelectedIndex)
				{
					_product.RegCheck.DataType = (RegistryDataType)m_ValueDataTypeComboBox.SelectedIndex;

					// Only the field text is replaced here; RegCheck.Data changes when the data
					// field next passes validation.
					if (_product.RegCheck.DataType == RegistryDataType.String)
					{
						m_ValueDataField.Text = _lastValidStringData;
					}
					else if (_product.RegCheck.DataType == RegistryDataType.DWord)
					{
						m_ValueDataField.Text = _lastValidDwordData;
					}
				}
			}
		}

		private void m_64BitCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (!_isRendering)
			{
				_product.RegCheck.Use64 = m_64BitCheckBox.Checked;
			}
		}

		private void m_ProductNameField_Validated(object sender, EventArgs e)
		{
			if (!_isRendering && null != _product)
			{
				// Clears any error that TextFieldValidating set earlier for this field.
				ep.SetIconAlignment(m_ProductNameField, ErrorIconAlignment.MiddleLeft);
				ep.SetError(m_ProductNameField, string.Empty);
				_product.Name = m_ProductNameField.Text;
			}
		}

		private void m_RegistryKeyField_Validated(object sender, EventArgs e)
		{
			if (!_isRendering && null != _product)
			{
				ep.SetIconAlignment(m_RegistryKeyField, ErrorIconAlignment.MiddleLeft);
				ep.SetError(m_RegistryKeyField, string.Empty);
				_product.RegCheck.Key = m_RegistryKeyField.Text;
			}
		}

		private void m_ValueDataField_Validated(object sender, EventArgs e)
		{
			if (!_isRendering && null != _product)
			{
				ep.SetIconAlignment(m_ValueDataField, ErrorIconAlignment.MiddleLeft);
				ep.SetError(m_ValueDataField, string.Empty);
				_product.RegCheck.Data = m_ValueDataField.Text;
				// Records the text just accepted as the last valid text for the current type.
				UpdateDataValidStrings();
			}
		}

		private void m_ValueNameField_Validated(object sender, EventArgs e)
		{
			if (!_isRendering && null != _product)
			{
				ep.SetIconAlignment(m_ValueNameField, ErrorIconAlignment.MiddleLeft);
				ep.SetError(m_ValueNameField, string.Empty);
				_product.RegCheck.Value = m_ValueNameField.Text;
			}
		}

		#endregion Private Event Handlers

		#region Private Utility Methods

		private void Render()
		{
			if (null != _product)
			{
				// Must be set before any control assignment below, since those raise the change
				// and validation events.
				_isRendering = true;
				// Seeds the DWORD memory with "0" so that switching from String to DWORD shows a
				// number that passes TxtValueDataValidating. The string memory is cleared here so
				// no text from an earlier product carries over before UpdateDataValidStrings runs
				// at the end.
				_lastValidDwordData = "0";
				_lastValidStringData = string.Empty;
				m_ProductNameField.Text = _product.Name;
				m_RegistryKeyField.Text = _product.RegCheck.Key;
				m_ValueNameField.Text = _product.RegCheck.Value;
				m_ValueDataField.Text = _product.RegCheck.Data;
				// Both lists are rebuilt on every render. SelectIndexWithValue then picks the item
				// whose value matches the product's stored setting.
				m_ValueDataTypeComboBox.BeginUpdate();
				m_ValueDataTypeComboBox.ClearItems();
				m_ValueDataTypeComboBox.Items.Add(new ComboBoxItem<RegistryDataType>(FormResources.String, RegistryDataType.String));
				m_ValueDataTypeComboBox.Items.Add(new ComboBoxItem<RegistryDataType>(FormResources.DWORD, RegistryDataType.DWord));
				m_ValueDataTypeComboBox.SelectIndexWithValue(_product.RegCheck.DataType);
				m_ValueDataTypeComboBox.EndUpdate();
				m_ComparisonTypeComboBox.BeginUpdate();
				m_ComparisonTypeComboBox.ClearItems();
				m_ComparisonTypeComboBox.Items.Add(new ComboBoxItem<ComparisonOperator>(FormResources.EqualTo, ComparisonOperator.EqualTo));
				m_ComparisonTypeComboBox.Items.Add(new ComboBoxItem<ComparisonOperator>(FormResources.Exists, ComparisonOperator.Exists));
				m_ComparisonTypeComboBox.Items.Add(new ComboBoxItem<ComparisonOperator>(FormResources.GreaterThan, ComparisonOperator.GreaterThan));
				m_ComparisonTypeComboBox.Items.Add(new ComboBoxItem<ComparisonOperator>(FormResources.GreaterThanOrEqual, ComparisonOperator.GreaterThanOrEqual));
				m_ComparisonTypeComboBox.Items.Add(new ComboBoxItem<ComparisonOperator>(FormResources.LessThan, ComparisonOperator.LessThan));
				m_ComparisonTypeComboBox.Items.Add(new ComboBoxItem<ComparisonOperator>(FormResources.LessThanOrEqual, ComparisonOperator.LessThanOrEqual));
				m_ComparisonTypeComboBox.Items.Add(new ComboBoxItem<ComparisonOperator>(FormResources.NotEqual, ComparisonOperator.NotEqual));
				m_ComparisonTypeComboBox.Items.Add(new ComboBoxItem<ComparisonOperator>(FormResources.DoesNotExist, ComparisonOperator.NotExists));
				m_ComparisonTypeComboBox.SelectIndexWithValue(_product.RegCheck.Operator);
				m_ComparisonTypeComboBox.EndUpdate();
				m_64BitCheckBox.Checked = _product.RegCheck.Use64;
				// Overwrites the seed for the product's own type with its loaded data, so only the
				// other type falls back to the seed.
				UpdateDataValidStrings();
				_isRendering = false;
			}
		}

		/// <summary>
		/// Shared by the product name and registry key fields. The product name is checked first
		/// whichever field is leaving, so an empty name cancels and pulls focus back to the name
		/// field. Otherwise the first illegal character in the sender's text is selected: if
		/// position 2 is illegal, Select(2, 1) highlights that one character.
		/// </summary>
		private void TextFieldValidating(object sender, CancelEventArgs e)
		{
			if (!_isRendering && null != _product)
			{
				var fld = sender as STTextBox;

				if (null != fld)
				{
					if (string.IsNullOrWhiteSpace(m_ProductNameField.Text))
					{
						e.Cancel = true;
						ep.SetError(m_ProductNameField, FormResources.ProductNameMayNotBeEmpty);
						ep.SetIconAlignment(m_ProductNameField, ErrorIconAlignment.MiddleLeft);
						m_ProductNameField.Focus();
					}
					else
					{
						int index = fld.Text.GetIndexOfIllegalCharacters();

						// A negative index means no illegal character was found.
						if (0 <= index)
						{
							e.Cancel = true;
							fld.Select(index, 1);
							ep.SetError(fld, FormResources.IllegalCharacterErrorMessage);
							ep.SetIconAlignment(fld, ErrorIconAlignment.MiddleLeft);
						}
					}
				}
			}
		}

		private void TxtValueDataValidating(object sender, CancelEventArgs e)
		{
			if (!_isRendering && null != _product)
			{
				long l;

				// Only applies while DWORD is selected, and parses as Int64. Text such as "-5" or
				// "5000000000" is accepted, while "" or "12a" cancels and keeps focus in the
				// field.
				if (m_ValueDataTypeComboBox.SelectedIndex == (int)RegistryDataType.DWord && !Int64.TryParse(m_ValueDataField.Text, out l))
				{
					e.Cancel = true;
					ep.SetIconAlignment(m_ValueDataField, ErrorIconAlignment.MiddleLeft);
					ep.SetError(m_ValueDataField, FormResources.EnterANumber);
					m_ValueDataField.Focus();
				}
			}
		}

		/// <summary>
		/// Called after Render and after each accepted data edit; whatever the field shows is
		/// stored under the product's current type.
		/// </summary>
		private void UpdateDataValidStrings()
		{
			if (null != _product?.RegCheck)
			{
				if (_product.RegCheck.DataType == RegistryDataType.String)
				{
					_lastValidStringData = m_ValueDataField.Text;
				}
				else if (_product.RegCheck.DataType == RegistryDataType.DWord)
				{
					_lastValidDwordData = m_ValueDataField.Text;
				}
			}
		}

		#endregion Private Utility Methods

		#region Windows Form Designer Generated Code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The error provider ep was created with this container, so disposing it here also
				// disposes ep.
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductRenderer));
			this.m_ProductNameField = new MELRERO.UI.UserControls.STTextBox();
			this.m_LayoutControl = new MELRERO.UI.UserControls.STLayoutControl();
			this.m_64BitCheckBox = new MELRERO.UI.UserControls.STCheckBox();
			this.m_InstructionLabel = new MELRERO.UI.UserControls.STLabel();
			this.m_RegistryLabel = new MELRERO.UI.UserControls.STLabel();
			this.m_RegistryKeyField = new MELRERO.UI.UserControls.STTextBox();
			this.m_ValueDataField = new MELRERO.UI.UserControls.STTextBox();
			this.m_ValueNameField = new MELRERO.UI.UserControls.STTextBox();
			this.m_ComparisonTypeComboBox = new MELRERO.UI.UserControls.STComboBox();
			this.m_ValueDataTypeComboBox = new MELRERO.UI.UserControls.STComboBox();
			this.layoutControlGroup1 = new MELRERO.UI.UserControls.STLayoutControlGroup();
			this.lcTxtProductName = new DevExpress.XtraLayout.LayoutControlItem();
			this.m_DetectionGroup = new MELRERO.UI.UserControls.STLayoutControlGroup();
			this.lcLblInstruction = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcLblRegistryKey = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcTxtRegistryKey = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcTxtValueName = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcCmbValueDataType = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcTxtValueData = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcCmbComparisonType = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcChk64Bit = new DevExpress.XtraLayout.LayoutControlItem();
			this.ep = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.m_ProductNameField.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_LayoutControl)).BeginInit();
			this.m_LayoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_64BitCheckBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_RegistryKeyField.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ValueDataField.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ValueNameField.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ComparisonTypeComboBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ValueDataTypeComboBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcTxtProductName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_DetectionGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLblInstruction)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLblRegistryKey)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcTxtRegistryKey)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcTxtValueName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcCmbValueDataType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcTxtValueData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcCmbComparisonType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcChk64Bit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ep)).BeginInit();
			this.SuspendLayout();
			// 
			// m_ProductNameField
			// 
			resources.ApplyResources(this.m_ProductNameField, "txtProductName");
			this.m_ProductNameField.MaxLength = 0;
			this.m_ProductNameField.Name = "txtProductName";
			this.m_ProductNameField.StyleController = this.m_LayoutControl;
			this.m_ProductNameField.UseSystemPasswordChar = false;
			this.m_ProductNameField.Validating += new System.ComponentModel.CancelEventHandler(this.TextFieldValidating);
			this.m_ProductNameField.Validated += new System.EventHandler(this.m_ProductNameField_Validated);
			// 
			// m_LayoutControl
			// 
			this.m_LayoutControl.AllowCustomization = false;
			this.m_LayoutControl.Controls.Add(this.m_64BitCheckBox);
			this.m_LayoutControl.Controls.Add(this.m_ProductNameField);
			this.m_LayoutControl.Controls.Add(this.m_InstructionLabel);
			this.m_LayoutControl.Controls.Add(this.m_RegistryLabel);
			this.m_LayoutControl.Controls.Add(this.m_RegistryKeyField);
			this.m_LayoutControl.Controls.Add(this.m_ValueDataField);
			this.m_LayoutControl.Controls.Add(this.m_ValueNameField);
			this.m_LayoutControl.Controls.Add(this.m_ComparisonTypeComboBox);
			this.m_LayoutControl.Controls.Add(this.m_ValueDataTypeComboBox);
			resources.ApplyResources(this.m_LayoutControl, "pnlProduct");
			this.m_LayoutControl.Name = "pnlProduct";
			this.m_LayoutControl.Root = this.layoutControlGroup1;
			// 
			// m_64BitCheckBox
			// 
			this.m_64BitCheckBox.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
			this.m_64BitCheckBox.AutoSizeInLayoutControl = true;
			this.m_64BitCheckBox.CausesValidation = true;
			resources.ApplyResources(this.m_64BitCheckBox, "chk64Bit");
			this.m_64BitCheckBox.Name = "chk64Bit";
			this.m_64BitCheckBox.StyleController = this.m_LayoutControl;
			this.m_64BitCheckBox.Properties.Caption = resources.GetString("chk64Bit.Properties.Caption");
			this.m_64BitCheckBox.CheckedChanged += new System.EventHandler(this.m_64BitCheckBox_CheckedChanged);
			// 
			// m_InstructionLabel
			// 
			resources.ApplyResources(this.m_InstructionLabel, "lblInstruction");
			this.m_InstructionLabel.Name = "lblInstruction";
			this.m_InstructionLabel.StyleController = this.m_LayoutControl;
			// 
			// m_RegistryLabel
			// 
			resources.ApplyResources(this.m_RegistryLabel, "lblRegistryKey");
			this.m_RegistryLabel.Name = "lblRegistryKey";
			this.m_RegistryLabel.StyleController = this.m_LayoutControl;
			// 
			// m_RegistryKeyField
			// 
			resources.ApplyResources(this.m_RegistryKeyField, "txtRegistryKey");
			this.m_RegistryKeyField.MaxLength = 0;
			this.m_RegistryKeyField.Name = "txtRegistryKey";
			this.m_RegistryKeyField.StyleController = this.m_LayoutControl;
			this.m_RegistryKeyField.UseSystemPasswordChar = false;
			this.m_RegistryKeyField.Validating += new System.ComponentModel.CancelEventHandler(this.TextFieldValidating);
			this.m_RegistryKeyField.Validated += new System.EventHandler(this.m_RegistryKeyField_Validated);
			// 
			// m_ValueDataField
			// 
			resources.ApplyResources(this.m_ValueDataField, "txtValueData");
			this.m_ValueDataField.MaxLength = 0;
			this.m_ValueDataField.Name = "txtValueData";
			this.m_ValueDataField.StyleController = this.m_LayoutControl;
			this.m_ValueDataField.UseSystemPasswordChar = false;
			this.m_ValueDataField.Validating += new System.ComponentModel.CancelEventHandler(this.TxtValueDataValidating);
			this.m_ValueDataField.Validated += new System.EventHandler(this.m_ValueDataField_Validated);
			// 
			// m_ValueNameField
			// 
			resources.ApplyResources(this.m_ValueNameField, "txtValueName");
			this.m_ValueNameField.MaxLength = 0;
			this.m_ValueNameField.Name = "txtValueName";
			this.m_ValueNameField.StyleController = this.m_LayoutControl;
			this.m_ValueNameField.UseSystemPasswordChar = false;
			this.m_ValueNameField.Validated += new System.EventHandler(this.m_ValueNameField_Validated);
			// 
			// m_ComparisonTypeComboBox
			// 
			resources.ApplyResources(this.m_ComparisonTypeComboBox, "cmbComparisonType");
			this.m_ComparisonTypeComboBox.Name = "cmbComparisonType";
			this.m_ComparisonTypeComboBox.StyleController = this.m_LayoutControl;
			this.m_ComparisonTypeComboBox.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.m_ComparisonTypeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbComparisonType.Properties.Buttons"))))});
			this.m_ComparisonTypeComboBox.Properties.PopupFormMinSize = new System.Drawing.Size(435, 40);
			this.m_ComparisonTypeComboBox.Properties.PopupSizeable = true;
			this.m_ComparisonTypeComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			// 
			// m_ValueDataTypeComboBox
			// 
			resources.ApplyResources(this.m_ValueDataTypeComboBox, "cmbValueDataType");
			this.m_ValueDataTypeComboBox.Name = "cmbValueDataType";
			this.m_ValueDataTypeComboBox.StyleController = this.m_LayoutControl;
			this.m_ValueDataTypeComboBox.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.m_ValueDataTypeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbValueDataType.Properties.Buttons"))))});
			this.m_ValueDataTypeComboBox.Properties.PopupFormMinSize = new System.Drawing.Size(435, 40);
			this.m_ValueDataTypeComboBox.Properties.PopupSizeable = true;
			this.m_ValueDataTypeComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			// 
			// layoutControlGroup1
			// 
			resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.lcTxtProductName,
			this.m_DetectionGroup});
			this.layoutControlGroup1.Name = "layoutControlGroup1";
			this.layoutControlGroup1.Size = new System.Drawing.Size(486, 391);
			this.layoutControlGroup1.TextVisible = false;
			// 
			// lcTxtProductName
			// 
			this.lcTxtProductName.Control = this.m_ProductNameField;
			this.lcTxtProductName.Location = new System.Drawing.Point(0, 0);
			this.lcTxtProductName.Name = "lcTxtProductName";
			this.lcTxtProductName.Size = new System.Drawing.Size(466, 40);
			resources.ApplyResources(this.lcTxtProductName, "lcTxtProductName");
			this.lcTxtProductName.TextLocation = DevExpress.Utils.Locations.Left;
			this.lcTxtProductName.TextSize = new System.Drawing.Size(120, 13);
			// 
			// m_DetectionGroup
			// 
			resources.ApplyResources(this.m_DetectionGroup, "grpDetection");
			this.m_DetectionGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.lcLblInstruction,
			this.lcLblRegistryKey,
			this.lcTxtRegistryKey,
			this.lcTxtValueName,
			this.lcCmbValueDataType,
			this.lcTxtValueData,
			this.lcCmbComparisonType,
			this.lcChk64Bit});
			this.m_DetectionGroup.Location = new System.Drawing.Point(0, 40);
			this.m_DetectionGroup.Name = "grpDetection";
			this.m_DetectionGroup.Size = new System.Drawing.Size(466, 331);
			// 
			// lcLblInstruction
			// 
			this.lcLblInstruction.Control = this.m_InstructionLabel;
			this.lcLblInstruction.Location = new System.Drawing.Point(0, 0);
			this.lcLblInstruction.Name = "lcLblInstruction";
			this.lcLblInstruction.Size = new System.Drawing.Size(442, 17);
			this.lcLblInstruction.TextSize = new System.Drawing.Size(0, 0);
			this.lcLblInstruction.TextVisible = false;
			// 
			// lcLblRegistryKey
			// 
			this.lcLblRegistryKey.Control = this.m_RegistryLabel;
			this.lcLblRegistryKey.Location = new System.Drawing.Point(0, 17);
			this.lcLblRegistryKey.Name = "lcLblRegistryKey";
			this.lcLblRegistryKey.Size = new System.Drawing.Size(442, 17);
			this.lcLblRegistryKey.TextSize = new System.Drawing.Size(0, 0);
			this.lcLblRegistryKey.TextVisible = false;
			// 
			// lcTxtRegistryKey
			// 
			this.lcTxtRegistryKey.Control = this.m_RegistryKeyField;
			this.lcTxtRegistryKey.Location = new System.Drawing.Point(0, 34);
			this.lcTxtRegistryKey.Name = "lcTxtRegistryKey";
			this.lcTxtRegistryKey.Size = new System.Drawing.Size(442, 24);
			resources.ApplyResources(this.lcTxtRegistryKey, "lcTxtRegistryKey");
			this.lcTxtRegistryKey.TextSize = new System.Drawing.Size(120, 13);
			// 
			// lcTxtValueName
			// 
			this.lcTxtValueName.Control = this.m_ValueNameField;
			this.lcTxtValueName.Location = new System.Drawing.Point(0, 58);
			this.lcTxtValueName.Name = "lcTxtValueName";
			this.lcTxtValueName.Size = new System.Drawing.Size(442, 40);
			resources.ApplyResources(this.lcTxtValueName, "lcTxtValueName");
			this.lcTxtValueName.TextLocation = DevExpress.Utils.Locations.Left;
			this.lcTxtValueName.TextSize = new System.Drawing.Size(120, 13);
			// 
			// lcCmbValueDataType
			// 
			this.lcCmbValueDataType.Control = this.m_ValueDataTypeComboBox;
			this.lcCmbValueDataType.Location = new System.Drawing.Point(0, 98);
			this.lcCmbValueDataType.Name = "lcCmbValueDataType";
			this.lcCmbValueDataType.Size = new System.Drawing.Size(442, 40);
			resources.ApplyResources(this.lcCmbValueDataType, "lcCmbValueDataType");
			this.lcCmbValueDataType.TextLocation = DevExpress.Utils.Locations.Left;
			this.lcCmbValueDataType.TextSize = new System.Drawing.Size(120, 13);
			// 
			// lcTxtValueData
			// 
			this.lcTxtValueData.Control = this.m_ValueDataField;
			this.lcTxtValueData.Location = new System.Drawing.Point(0, 138);
			this.lcTxtValueData.Name = "lcTxtValueData";
			this.lcTxtValueData.Size = new System.Drawing.Size(442, 40);
			resources.ApplyResources(this.lcTxtValueData, "lcTxtValueData");
			this.lcTxtValueData.TextLocation = DevExpress.Utils.Locations.Left;
			this.lcTxtValueData.TextSize = new System.Drawing.Size(120, 13);
			// 
			// lcCmbComparisonType
			// 
			this.lcCmbComparisonType.Control = this.m_ComparisonTypeComboBox;
			this.lcCmbComparisonType.Location = new System.Drawing.Point(0, 178);
			this.lcCmbComparisonType.Name = "lcCmbComparisonType";
			this.lcCmbComparisonType.Size = new System.Drawing.Size(442, 40);
			resources.ApplyResources(this.lcCmbComparisonType, "lcCmbComparisonType");
			this.lcCmbComparisonType.TextLocation = DevExpress.Utils.Locations.Left;
			this.lcCmbComparisonType.TextSize = new System.Drawing.Size(120, 13);
			// 
			// lcChk64Bit
			// 
			this.lcChk64Bit.Control = this.m_64BitCheckBox;
			this.lcChk64Bit.Location = new System.Drawing.Point(0, 218);
			this.lcChk64Bit.Name = "lcChk64Bit";
			this.lcChk64Bit.Size = new System.Drawing.Size(442, 70);
			this.lcChk64Bit.TextSize = new System.Drawing.Size(0, 0);
			this.lcChk64Bit.TextVisible = false;
			// 
			// ep
			// 
			this.ep.ContainerControl = this;
			// 
			// ProductRenderer
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.m_LayoutControl);
			this.Name = "ProductRenderer";
			((System.ComponentModel.ISupportInitialize)(this.m_ProductNameField.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_LayoutControl)).EndInit();
			this.m_LayoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_64BitCheckBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_RegistryKeyField.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ValueDataField.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ValueNameField.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ComparisonTypeComboBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ValueDataTypeComboBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcTxtProductName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_DetectionGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLblInstruction)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLblRegistryKey)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcTxtRegistryKey)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcTxtValueName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcCmbValueDataType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcTxtValueData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcCmbComparisonType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcChk64Bit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ep)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion Component Designer generated code

		#endregion Windows Form Designer Generated Code

		#region Private Data

		private System.ComponentModel.IContainer components;
		private STTextBox m_ProductNameField;
		private STTextBox m_RegistryKeyField;
		private STLabel m_RegistryLabel;
		private STTextBox m_ValueNameField;
		private STTextBox m_ValueDataField;
		private STCheckBox m_64BitCheckBox;
		private STLabel m_InstructionLabel;
		private STComboBox m_ValueDataTypeComboBox;
		private STComboBox m_ComparisonTypeComboBox;
		private STLayoutControl m_LayoutControl;
		private STLayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraLayout.LayoutControlItem lcTxtProductName;
		private STLayoutControlGroup m_DetectionGroup;
		private DevExpress.XtraLayout.LayoutControlItem lcLblInstruction;
		private DevExpress.XtraLayout.LayoutControlItem lcLblRegistryKey;
		private DevExpress.XtraLayout.LayoutControlItem lcTxtRegistryKey;
		private DevExpress.XtraLayout.LayoutControlItem lcTxtValueName;
		private DevExpress.XtraLayout.LayoutControlItem lcCmbValueDataType;
		private DevExpress.XtraLayout.LayoutControlItem lcTxtValueData;
		private DevExpress.XtraLayout.LayoutControlItem lcCmbComparisonType;
		private DevExpress.XtraLayout.LayoutControlItem lcChk64Bit;
		/// <summary>
		/// Shows the validation error icons for this control's fields; the Validated handlers clear
		/// them by setting an empty message.
		/// </summary>
		private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider ep;

		#endregion Private Data
	}
}
