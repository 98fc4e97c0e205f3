/*
 * A fixed-size dialog that edits one RegistryCheck. OnLoad copies the check into the controls, and
 * BtnSaveClick validates the key and, for DWORD, the data before writing every field back and
 * closing with OK. Cancel closes through its DialogResult without touching the check. The data box
 * is enabled only for operators that compare data, kept in step by the operator combo's
 * SelectedIndexChanged handler.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using MELRERO.Core;
using MELRERO.CustomPatch.Data;
using MELRERO.UI.UserControls;

namespace MELRERO.CustomPatch
{
	/// <summary>
	/// A dialog window for editing one registry check of a custom patch: key, value name, data
	/// type, comparison, data and registry view. The check is changed in place on Save only.
	/// </summary>
	internal sealed class RegistryCheckEditor : STForm
	{
		/// <summary>
		/// Comparison operators in ComparisonOperator order, so a combo index is the enum value.
		/// </summary>
		private static readonly Func<string>[] OperatorTexts =
		{
			() => FormResources.EqualTo,
			() => FormResources.NotEqual,
			() => FormResources.LessThan,
			() => FormResources.LessThanOrEqual,
			() => FormResources.GreaterThan,
			() => FormResources.GreaterThanOrEqual,
			() => FormResources.Exists,
			() => FormResources.DoesNotExist,
		};

		private readonly RegistryCheck _registryCheck;
		private readonly TextBox txtKey = new TextBox();
		private readonly TextBox txtValue = new TextBox();
		private readonly ComboBox cmbDataType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
		private readonly ComboBox cmbOperator = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
		private readonly TextBox txtData = new TextBox();
		private readonly CheckBox chkUse64 = new CheckBox { AutoSize = true };
		private readonly Button btnSave = new Button();
		private readonly Button btnCancel = new Button();
		/// <summary>
		/// An ErrorProvider is a component, not a child control, so Dispose releases it explicitly.
		/// </summary>
		private readonly ErrorProvider ep = new ErrorProvider();

		/// <summary>
		/// Creates a new <see cref="RegistryCheckEditor"/> instance.
		/// </summary>
		/// <param name="registryCheck">The registry check to be edited.</param>
		public RegistryCheckEditor(RegistryCheck registryCheck)
		{
			Argument.NotNull(registryCheck, "registryCheck");
			_registryCheck = registryCheck;
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			txtKey.Text = _registryCheck.Key ?? string.Empty;
			txtValue.Text = _registryCheck.Value ?? string.Empty;
			txtData.Text = _registryCheck.Data ?? string.Empty;
			chkUse64.Checked = _registryCheck.Use64;

			cmbDataType.Items.Clear();
			cmbDataType.Items.Add(FormResources.String);
			cmbDataType.Items.Add(FormResources.DWORD);
			// The combo index is cast from the enum, so String and DWORD must be added in
			// RegistryDataType order; a value outside 0..1 makes the SelectedIndex setter throw.
			cmbDataType.SelectedIndex = (int)_registryCheck.DataType;

			cmbOperator.Items.Clear();
			foreach (var text in OperatorTexts)
			{
				cmbOperator.Items.Add(text());
			}
			cmbOperator.SelectedIndex = (int)_registryCheck.Operator;
			// Sets the data box to match the loaded operator.
			UpdateDataEnabled();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				ep.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Exists and NotExists test the value's presence only, so they take no data.
		/// </summary>
		private bool OperatorNeedsData =>
			cmbOperator.SelectedIndex != (int)ComparisonOperator.Exists &&
			cmbOperator.SelectedIndex != (int)ComparisonOperator.NotExists;

		private void UpdateDataEnabled()
		{
			txtData.Enabled = OperatorNeedsData;
		}

		private void BtnSaveClick(object sender, EventArgs e)
		{
			// Earlier errors are cleared so only the current failure is marked.
			ep.Clear();
			// The key names the registry path; without it the check cannot be evaluated.
			if (string.IsNullOrWhiteSpace(txtKey.Text))
			{
				ep.SetError(txtKey, "A registry key must be entered.");
				return;
			}

			// Math.Max maps no selection (-1) to index 0.
			var dataType = (RegistryDataType)Math.Max(0, cmbDataType.SelectedIndex);
			// Data is discarded for presence operators: Exists with 5 in the box saves an empty
			// string.
			var data = OperatorNeedsData ? txtData.Text.Trim() : string.Empty;
			// A DWORD compares numbers, so its data must parse as one.
			if (dataType == RegistryDataType.DWord && data.Length > 0 &&
				!uint.TryParse(data, NumberStyles.Integer, CultureInfo.InvariantCulture, out _))
			{
				// 42 passes, while -1 and 0x10 fail, since a uint rejects negatives and
				// NumberStyles.Integer allows no hex; empty data is not checked.
				ep.SetError(txtData, FormResources.EnterANumber);
				return;
			}

			// Fields are written only after every check passes, so a rejected Save leaves the
			// check unchanged.
			_registryCheck.Key = txtKey.Text.Trim();
			_registryCheck.Value = txtValue.Text.Trim();
			_registryCheck.DataType = dataType;
			_registryCheck.Operator = (ComparisonOperator)Math.Max(0, cmbOperator.SelectedIndex);
			_registryCheck.Data = data;
			_registryCheck.Use64 = chkUse64.Checked;
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Save goes through a click handler rather than a DialogResult, so failed validation keeps
		/// the dialog open. Enter and Escape reach Save and Cancel through AcceptButton and
		/// CancelButton.
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();
			var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 7, Padding = new Padding(8) };
			table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			AddRow(table, 0, "Key:", txtKey);
			AddRow(table, 1, "Value name:", txtValue);
			AddRow(table, 2, "Data type:", cmbDataType);
			AddRow(table, 3, "Comparison:", cmbOperator);
			AddRow(table, 4, "Data:", txtData);
			chkUse64.Text = "64-bit registry view";
			table.Controls.Add(chkUse64, 1, 5);

			btnSave.Text = FormResources.HotkeyOkay;
			btnSave.Click += BtnSaveClick;
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill, AutoSize = true };
			buttons.Controls.Add(btnCancel);
			buttons.Controls.Add(btnSave);
			table.Controls.Add(buttons, 1, 6);

			cmbOperator.SelectedIndexChanged += (s, e) => UpdateDataEnabled();
			AcceptButton = btnSave;
			CancelButton = btnCancel;
			ClientSize = new System.Drawing.Size(460, 250);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = FormResources.Patch;
			Controls.Add(table);
			ResumeLayout(false);
		}

		private static void AddRow(TableLayoutPanel table, int row, [Localizable(true)] string caption, Control editor)
		{
			editor.Dock = DockStyle.Fill;
			table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
			table.Controls.Add(editor, 1, row);
		}
	}
}
