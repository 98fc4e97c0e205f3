/*
 * A panel of captioned editors for one CustomBulletin. Bind loads the bulletin's fields into the
 * controls, and each control's event sends its value back through Write. Write is muted while Bind
 * fills the controls, so loading never echoes values back into the bulletin. Write is also ignored
 * while no bulletin is bound.
 */
using System;
using System.Windows.Forms;
using MELRERO.CustomPatch.Data;
using MELRERO.UI.UserControls;

namespace MELRERO.CustomPatch
{
	/// <summary>
	/// Edits a custom bulletin's name, title, posted date and summary. Changes are written to the
	/// bound bulletin as each field is left, with no copy or undo.
	/// </summary>
	internal sealed class BulletinRenderer : STUserControl
	{
		private readonly TextBox txtName = new TextBox();
		private readonly TextBox txtTitle = new TextBox();
		private readonly DateTimePicker dtpPosted = new DateTimePicker { Format = DateTimePickerFormat.Short };
		private readonly TextBox txtSummary = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical };
		private CustomBulletin _bulletin;
		private bool _isRendering;

		public BulletinRenderer()
		{
			var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 4, Padding = new Padding(8) };
			table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			table.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			AddRow(table, 0, FormResources.BulletinName, txtName);
			AddRow(table, 1, FormResources.BulletinTitle, txtTitle);
			AddRow(table, 2, "Date posted:", dtpPosted);
			AddRow(table, 3, "Summary:", txtSummary);
			Controls.Add(table);

			// The name is trimmed before it is stored; the title and summary are stored exactly as
			// typed.
			txtName.Validated += (s, e) => Write(b => b.Name = txtName.Text.Trim());
			txtTitle.Validated += (s, e) => Write(b => b.Title = txtTitle.Text);
			// The date is written on every change of the picker rather than on leaving it, and
			// only its date part is kept.
			dtpPosted.ValueChanged += (s, e) => Write(b => b.DatePosted = dtpPosted.Value.Date);
			txtSummary.Validated += (s, e) => Write(b => b.Summary = txtSummary.Text);
		}

		/// <summary>
		/// Replaces the edited bulletin and reloads every field; null clears the fields.
		/// </summary>
		internal void Bind(CustomBulletin value)
		{
			_bulletin = value;
			_isRendering = true;
			try
			{
				txtName.Text = value?.Name ?? string.Empty;
				txtTitle.Text = value?.Title ?? string.Empty;
				txtSummary.Text = value?.Summary ?? string.Empty;
				// Setting DateTimePicker.Value outside MinDate..MaxDate throws, so such a date
				// leaves the picker showing its previous value.
				if (value != null && value.DatePosted >= dtpPosted.MinDate && value.DatePosted <= dtpPosted.MaxDate)
				{
					dtpPosted.Value = value.DatePosted;
				}
				Enabled = value != null;
			}
			finally
			{
				// The flag is reset in finally so a throwing setter cannot leave every later write
				// muted.
				_isRendering = false;
			}
		}

		private void Write(Action<CustomBulletin> change)
		{
			if (!_isRendering && _bulletin != null)
			{
				change(_bulletin);
			}
		}

		private static void AddRow(TableLayoutPanel table, int row, string caption, Control editor)
		{
			// The caption goes in column 0, and the editor fills column 1 of the same row.
			editor.Dock = DockStyle.Fill;
			table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Top }, 0, row);
			table.Controls.Add(editor, 1, row);
		}
	}
}
