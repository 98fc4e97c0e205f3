// Stand-in for the DevExpress library (DevExpress.XtraTreeList): paints a tree list from its view
// info, raising the custom-draw and style events with the values the handlers read.
// Written from the callers in this project.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.ViewInfo.Internal;

namespace DevExpress.XtraTreeList
{
	/// <summary>
	/// Paints the tree list in one pass with system colors, ControlPaint check boxes and plain
	/// lines instead of the skin painters that DevExpress uses. It draws the background, then the
	/// header panel, then each laid-out row from the view info, in order: indicator, expand button,
	/// check box, images, cells and grid lines. It raises the indicator, image, cell-style and cell
	/// custom-draw events along the way, so a handler can replace a part or change its appearance.
	/// </summary>
	internal static class TreeListDrawing
	{
		public static void Draw(TreeList tree, GraphicsCache cache)
		{
			var g = cache.Graphics;
			var info = tree.ViewInfo;
			var back = tree.Appearance.Empty.BackColor.IsEmpty ? tree.BackColor : tree.Appearance.Empty.BackColor;
			using (var brush = new SolidBrush(back)) g.FillRectangle(brush, info.Bounds);
			DrawHeaders(tree, g, info);
			var treeFocused = tree.ContainsFocus;
			foreach (var row in info.RowsInfo) DrawRow(tree, cache, row, treeFocused);
		}

		private static void DrawHeaders(TreeList tree, Graphics g, TreeListViewInfo info)
		{
			if (info.ColumnPanel.Height <= 0) return;
			g.FillRectangle(SystemBrushes.Control, info.ColumnPanel);
			var font = tree.Appearance.HeaderPanel.Options.UseFont ? tree.Appearance.HeaderPanel.Font : tree.Font;
			foreach (var column in info.ColumnsInfo)
			{
				var r = column.Bounds;
				g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
				var textBounds = Rectangle.Inflate(r, -4, 0);
				if (column.Column.SortOrder != SortOrder.None) textBounds.Width -= 12;
				TextRenderer.DrawText(g, column.Column.GetCaption(), font, textBounds, SystemColors.ControlText,
				                      TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
				if (column.Column.SortOrder == SortOrder.None) continue;
				var cx = r.Right - 10;
				var cy = r.Y + r.Height / 2;
				var points = column.Column.SortOrder == SortOrder.Ascending
					? new[] { new Point(cx - 4, cy + 2), new Point(cx + 4, cy + 2), new Point(cx, cy - 3) }
					: new[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 3) };
				g.FillPolygon(SystemBrushes.ControlDarkDark, points);
			}
		}

		private static AppearanceObject RowAppearance(TreeList tree, RowInfoBase row, bool treeFocused)
		{
			var appearance = new AppearanceObject(tree.Appearance.Row);
			if (tree.OptionsView.EnableAppearanceEvenRow && row.VisibleIndex % 2 == 0) appearance.Combine(tree.Appearance.EvenRow);
			if (tree.OptionsView.EnableAppearanceOddRow && row.VisibleIndex % 2 == 1) appearance.Combine(tree.Appearance.OddRow);
			var focused = ReferenceEquals(row.Node, tree.FocusedNode);
			if (row.Node.Selected && (tree.OptionsSelection.EnableAppearanceFocusedRow || !focused))
			{
				var source = focused ? tree.Appearance.FocusedRow : tree.Appearance.SelectedRow;
				if (!treeFocused) source = tree.Appearance.HideSelectionRow;
				appearance.BackColor = source.BackColor.IsEmpty ? (treeFocused ? SystemColors.Highlight : SystemColors.InactiveCaption) : source.BackColor;
				appearance.ForeColor = source.ForeColor.IsEmpty ? (treeFocused ? SystemColors.HighlightText : SystemColors.InactiveCaptionText) : source.ForeColor;
			}

			return appearance;
		}

		private static void DrawRow(TreeList tree, GraphicsCache cache, RowInfoBase row, bool treeFocused)
		{
			var g = cache.Graphics;
			var node = row.Node;
			var rowAppearance = RowAppearance(tree, row, treeFocused);
			if (!rowAppearance.BackColor.IsEmpty)
				using (var brush = new SolidBrush(rowAppearance.BackColor))
					g.FillRectangle(brush, tree.OptionsView.ShowIndentAsRowStyle ? row.Bounds : row.DataBounds);

			// indicator
			if (!row.IndicatorBounds.IsEmpty && row.IndicatorBounds.Width > 0)
			{
				var args = new CustomDrawNodeIndicatorEventArgs(cache, row.IndicatorBounds, tree.Appearance.HeaderPanel, node);
				if (!tree.RaiseCustomDrawNodeIndicator(args))
				{
					g.FillRectangle(SystemBrushes.Control, row.IndicatorBounds);
					g.DrawRectangle(SystemPens.ControlDark, row.IndicatorBounds.X, row.IndicatorBounds.Y, row.IndicatorBounds.Width - 1, row.IndicatorBounds.Height - 1);
				}
			}

			// expand button
			if (!row.ButtonBounds.IsEmpty && node.HasChildren)
			{
				var b = row.ButtonBounds;
				g.FillRectangle(SystemBrushes.Window, b);
				g.DrawRectangle(SystemPens.ControlDark, b.X, b.Y, b.Width - 1, b.Height - 1);
				g.DrawLine(SystemPens.ControlText, b.X + 2, b.Y + b.Height / 2, b.Right - 3, b.Y + b.Height / 2);
				if (!node.Expanded) g.DrawLine(SystemPens.ControlText, b.X + b.Width / 2, b.Y + 2, b.X + b.Width / 2, b.Bottom - 3);
			}

			// check box
			if (!row.CheckBounds.IsEmpty)
			{
				var state = node.CheckState == CheckState.Checked ? ButtonState.Checked :
					node.CheckState == CheckState.Indeterminate ? ButtonState.Checked | ButtonState.Inactive : ButtonState.Normal;
				ControlPaint.DrawCheckBox(g, row.CheckBounds, state | ButtonState.Flat);
			}

			// images
			if (!row.SelectImageBounds.IsEmpty || !row.StateImageBounds.IsEmpty)
			{
				var imagesBounds = Rectangle.Union(row.SelectImageBounds.IsEmpty ? row.StateImageBounds : row.SelectImageBounds,
				                                   row.StateImageBounds.IsEmpty ? row.SelectImageBounds : row.StateImageBounds);
				var args = new CustomDrawNodeImagesEventArgs(cache, imagesBounds, rowAppearance, node, row.SelectImageBounds, row.StateImageBounds);
				if (!tree.RaiseCustomDrawNodeImages(args))
				{
					var selectIndex = ReferenceEquals(node, tree.FocusedNode) && args.SelectImageIndex >= 0 ? args.SelectImageIndex : node.ImageIndex;
					DrawImage(g, tree.SelectImageList, selectIndex, row.SelectImageBounds);
					DrawImage(g, tree.StateImageList, args.StateImageIndex, row.StateImageBounds);
				}
			}

			// cells
			var focusedRow = ReferenceEquals(node, tree.FocusedNode);
			foreach (var cell in row.Cells)
			{
				var appearance = new AppearanceObject(rowAppearance);
				if (!node.Selected) appearance.Combine(cell.Column.AppearanceCell);
				if (focusedRow && ReferenceEquals(cell.Column, tree.FocusedColumn) && tree.OptionsSelection.EnableAppearanceFocusedCell)
				{
					if (!tree.Appearance.FocusedCell.BackColor.IsEmpty) appearance.BackColor = tree.Appearance.FocusedCell.BackColor;
					if (!tree.Appearance.FocusedCell.ForeColor.IsEmpty) appearance.ForeColor = tree.Appearance.FocusedCell.ForeColor;
				}

				tree.RaiseNodeCellStyle(new GetCustomNodeCellStyleEventArgs(cell.Column, node, appearance));
				var value = node.GetValue(cell.Column);
				var text = cell.Column.GetDisplayText(value);
				var args = new CustomDrawNodeCellEventArgs(cache, cell.Bounds, appearance, node, cell.Column, value, text)
				{
					Focused = focusedRow && ReferenceEquals(cell.Column, tree.FocusedColumn)
				};
				var current = cell;
				args.DefaultDrawAction = () => DrawCell(tree, g, current.Bounds, appearance, value, args.CellText, current.Column);
				if (!tree.RaiseCustomDrawNodeCell(args)) args.DefaultDrawAction();
				if (tree.OptionsView.ShowVertLines)
					g.DrawLine(SystemPens.ControlLight, cell.Bounds.Right - 1, cell.Bounds.Top, cell.Bounds.Right - 1, cell.Bounds.Bottom);
			}

			if (tree.OptionsView.ShowHorzLines)
				g.DrawLine(SystemPens.ControlLight, row.DataBounds.Left, row.Bounds.Bottom - 1, row.Bounds.Right, row.Bounds.Bottom - 1);
			if (focusedRow && treeFocused && tree.OptionsView.FocusRectStyle != DrawFocusRectStyle.None)
			{
				var r = row.DataBounds;
				ControlPaint.DrawFocusRectangle(g, new Rectangle(r.X, r.Y, r.Width - 1, r.Height - 1));
			}
		}

		private static void DrawCell(TreeList tree, Graphics g, Rectangle bounds, AppearanceObject appearance, object value, string text,
		                             TreeListColumn column)
		{
			if (!appearance.BackColor.IsEmpty)
				using (var brush = new SolidBrush(appearance.BackColor))
					g.FillRectangle(brush, bounds);
			if (value is bool flag)
			{
				var box = new Rectangle(bounds.X + (bounds.Width - 13) / 2, bounds.Y + (bounds.Height - 13) / 2, 13, 13);
				ControlPaint.DrawCheckBox(g, box, (flag ? ButtonState.Checked : ButtonState.Normal) | ButtonState.Flat);
				return;
			}

			if (value is Image image)
			{
				var side = Math.Min(Math.Min(image.Width, bounds.Width), bounds.Height);
				g.DrawImage(image, new Rectangle(bounds.X + 2, bounds.Y + (bounds.Height - side) / 2, side, side));
				return;
			}

			var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
			var alignment = appearance.TextOptions.HAlignment;
			if (alignment == HorzAlignment.Far) flags |= TextFormatFlags.Right;
			else if (alignment == HorzAlignment.Center) flags |= TextFormatFlags.HorizontalCenter;
			var font = appearance.Options.UseFont ? appearance.Font : tree.Font;
			TextRenderer.DrawText(g, text ?? string.Empty, font, Rectangle.Inflate(bounds, -3, 0),
			                      appearance.ForeColor.IsEmpty ? SystemColors.WindowText : appearance.ForeColor, flags);
		}

		private static void DrawImage(Graphics g, object images, int index, Rectangle bounds)
		{
			if (bounds.IsEmpty || index < 0 || images == null) return;
			Image image = null;
			if (images is ImageList list && index < list.Images.Count) image = list.Images[index];
			else if (images is System.Collections.IList items && index < items.Count) image = items[index] as Image;
			if (image != null) g.DrawImage(image, bounds);
		}
	}
}
