/*
 * A panel for the open CustomPatchFile. Three read-only labels show its name, last change time and
 * item counts, and two text boxes edit its summary and user comment. Bind reloads everything.
 * Validated events pass edits to Write, which drops them while Bind is filling the controls or
 * when no file is bound. SetPatchEditorApplicationState is a separate one-time attachment.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using MELRERO.CustomPatch.Data;
using MELRERO.UI.UserControls;

namespace MELRERO.CustomPatch
{
	/// <summary>
	/// Shows the open custom patch file (name, last change, counts) and edits its summary and
	/// comment. Changes are written to the bound file as each field is left.
	/// </summary>
	internal sealed class FileRenderer : STUserControl
	{
		private readonly Label lblFileName = new Label { AutoSize = true };
		private readonly Label lblModified = new Label { AutoSize = true };
		private readonly Label lblContents = new Label { AutoSize = true };
		private readonly TextBox txtSummary = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical };
		private readonly TextBox txtComment = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical };
		private PatchEditorApplicationState _appState;
		private CustomPatchFile _file;
		private bool _isRendering;

		public FileRenderer()
		{
			var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 5, Padding = new Padding(8) };
			table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			table.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			table.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			AddRow(table, 0, "File:", lblFileName);
			AddRow(table, 1, "Last modified:", lblModified);
			AddRow(table, 2, "Contents:", lblContents);
			AddRow(table, 3, "Summary:", txtSummary);
			AddRow(table, 4, "Comment:", txtComment);
			Controls.Add(table);

			// Both texts are stored untrimmed when focus leaves the box after validation.
			txtSummary.Validated += (s, e) => Write(f => f.Summary = txtSummary.Text);
			txtComment.Validated += (s, e) => Write(f => f.UserComment = txtComment.Text);
		}

		/// <summary>
		/// Attaches the editor's state once; a second call is a programming error.
		/// </summary>
		internal void SetPatchEditorApplicationState(PatchEditorApplicationState state)
		{
			// Only a non-null state arms the guard; a null argument leaves the field open for a
			// later call.
			if (_appState != null)
			{
				throw new InvalidOperationException(FormResources.AppStateSetMoreThanOnce);
			}
			_appState = state;
		}

		/// <summary>
		/// Replaces the shown file and reloads every field; null clears them.
		/// </summary>
		internal void Bind(CustomPatchFile value)
		{
			_file = value;
			_isRendering = true;
			try
			{
				lblFileName.Text = value?.UserFriendlyFileName ?? string.Empty;
				// The "g" format gives the current culture's short date followed by its short
				// time.
				lblModified.Text = value == null ? string.Empty : value.LastModifiedTime.ToString("g", CultureInfo.CurrentCulture);
				// With 3 patches, 1 product and 2 bulletins, this reads as the three resource
				// captions followed by 3, 1 and 2. Each caption and count are joined by a colon,
				// and the pairs are separated by three spaces.
				lblContents.Text = value == null
					? string.Empty
					: string.Format(CultureInfo.CurrentCulture, "{0}: {1}   {2}: {3}   {4}: {5}",
						FormResources.CustomPatches, value.Patches.Count,
						FormResources.CustomProducts, value.Products.Count,
						FormResources.CustomBulletins, value.Bulletins.Count);
				txtSummary.Text = value?.Summary ?? string.Empty;
				txtComment.Text = value?.UserComment ?? string.Empty;
				// A null file disables the whole panel, so its emptied boxes cannot be edited.
				Enabled = value != null;
			}
			finally
			{
				_isRendering = false;
			}
		}

		private void Write(Action<CustomPatchFile> change)
		{
			// Edits arriving during Bind, or with no file bound, are dropped.
			if (!_isRendering && _file != null)
			{
				change(_file);
			}
		}

		private static void AddRow(TableLayoutPanel table, int row, string caption, Control editor)
		{
			editor.Dock = DockStyle.Fill;
			table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Top }, 0, row);
			table.Controls.Add(editor, 1, row);
		}
	}
}
