// Stand-in for the DevExpress library (DevExpress.XtraTreeList.ViewInfo.Internal): the tree list's
// computed layout (headers, rows, cells) and the hit test over it. Written from the callers in this project.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.ViewInfo.Internal
{
	/// <summary>
	/// Holds the tree list's geometry. Calculate lays out header columns and one row per visible
	/// node, from TopVisibleNodeIndex down until the rows area is full. CalcHitInfo and
	/// GetCellBounds answer only from that stored layout, so they reflect the last Calculate. Each
	/// row is laid out left to right: indent, expand button, check box, state image, select image,
	/// then cells.
	/// </summary>
	public class RowInfoBase
	{
		public RowInfoBase(TreeListNode node, int visibleIndex)
		{
			Node = node;
			VisibleIndex = visibleIndex;
		}

		public TreeListNode Node { get; }

		public int VisibleIndex { get; }

		public Rectangle Bounds { get; set; }

		public Rectangle DataBounds { get; set; }

		public Rectangle IndentBounds { get; set; }

		public Rectangle ButtonBounds { get; set; }

		public Rectangle CheckBounds { get; set; }

		public Rectangle SelectImageBounds { get; set; }

		public Rectangle StateImageBounds { get; set; }

		public Rectangle IndicatorBounds { get; set; }

		public List<CellInfo> Cells { get; } = new List<CellInfo>();
	}

	public class RowInfo : RowInfoBase
	{
		public RowInfo(TreeListNode node, int visibleIndex) : base(node, visibleIndex)
		{
		}
	}

	public class CellInfo
	{
		public CellInfo(TreeListColumn column, RowInfoBase row)
		{
			Column = column;
			Row = row;
		}

		public TreeListColumn Column { get; }

		public RowInfoBase Row { get; }

		public Rectangle Bounds { get; set; }
	}

	public class ColumnInfo
	{
		public ColumnInfo(TreeListColumn column)
		{
			Column = column;
		}

		public TreeListColumn Column { get; }

		public Rectangle Bounds { get; set; }
	}

	public class RowsInfoCollection : IEnumerable<RowInfo>
	{
		private readonly List<RowInfo> _rows = new List<RowInfo>();

		public int Count => _rows.Count;

		public RowInfo this[int index] => _rows[index];

		public RowInfo this[TreeListNode node] => _rows.FirstOrDefault(r => ReferenceEquals(r.Node, node));

		internal void Add(RowInfo row) => _rows.Add(row);

		internal void Clear() => _rows.Clear();

		public IEnumerator<RowInfo> GetEnumerator() => _rows.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class TreeListViewInfo
	{
		public TreeListViewInfo(TreeList treeList)
		{
			TreeList = treeList;
		}

		public TreeList TreeList { get; }

		public bool IsReady { get; private set; }

		public Rectangle Bounds { get; private set; }

		public Rectangle ColumnPanel { get; private set; }

		public Rectangle RowsBounds { get; private set; }

		public int RowHeight { get; private set; }

		public int IndicatorWidth { get; private set; }

		public RowsInfoCollection RowsInfo { get; } = new RowsInfoCollection();

		public List<ColumnInfo> ColumnsInfo { get; } = new List<ColumnInfo>();

		public int VisibleRowCount => Math.Max(1, RowsBounds.Height / Math.Max(1, RowHeight));

		public Rectangle GetCellBounds(TreeListNode node, TreeListColumn column)
		{
			var row = RowsInfo[node];
			return row?.Cells.FirstOrDefault(c => ReferenceEquals(c.Column, column))?.Bounds ?? Rectangle.Empty;
		}

		internal void Calculate(Graphics graphics, Rectangle bounds)
		{
			var tree = TreeList;
			Bounds = bounds;
			var font = tree.Appearance.Row.Options.UseFont ? tree.Appearance.Row.Font : tree.Font;
			RowHeight = tree.RowHeight > 0 ? tree.RowHeight : Math.Max(18, font.Height + 6);
			var headerHeight = tree.OptionsView.ShowColumns ? (tree.ColumnPanelRowHeight > 0 ? tree.ColumnPanelRowHeight : font.Height + 10) : 0;
			IndicatorWidth = tree.OptionsView.ShowIndicator ? (tree.IndicatorWidth > 0 ? tree.IndicatorWidth : 20) : 0;
			ColumnPanel = new Rectangle(bounds.X, bounds.Y, bounds.Width, headerHeight);
			RowsBounds = new Rectangle(bounds.X + IndicatorWidth, bounds.Y + headerHeight, Math.Max(0, bounds.Width - IndicatorWidth),
			                           Math.Max(0, bounds.Height - headerHeight));

			ColumnsInfo.Clear();
			var columns = tree.VisibleColumns;
			var total = columns.Sum(c => c.Width);
			// Columns always start at the left edge of the rows area, with no horizontal scroll
			// offset. Columns wider than the view are therefore cut off at the right, whereas in
			// DevExpress the tree list can scroll them into view.
			var x = RowsBounds.X;
			foreach (var column in columns)
			{
				var width = column.Width;
				if (tree.OptionsView.AutoWidth && total > 0)
					width = Math.Max(column.MinWidth, (int)Math.Round(column.Width * (double)RowsBounds.Width / total));
				ColumnsInfo.Add(new ColumnInfo(column) { Bounds = new Rectangle(x, ColumnPanel.Y, width, headerHeight) });
				x += width;
			}

			RowsInfo.Clear();
			var top = RowsBounds.Y;
			var count = tree.VisibleNodesCount;
			var levelWidth = tree.TreeLevelWidth;
			var rootOffset = tree.OptionsView.ShowRoot ? 1 : 0;
			for (var i = tree.TopVisibleNodeIndex; i < count && top < RowsBounds.Bottom; i++)
			{
				var node = tree.GetNodeByVisibleIndex(i);
				var row = new RowInfo(node, i)
				{
					Bounds = new Rectangle(RowsBounds.X, top, RowsBounds.Width, RowHeight),
					IndicatorBounds = new Rectangle(bounds.X, top, IndicatorWidth, RowHeight)
				};
				var indentRight = RowsBounds.X + (node.Level + rootOffset) * levelWidth;
				row.IndentBounds = new Rectangle(RowsBounds.X, top, indentRight - RowsBounds.X, RowHeight);
				if (rootOffset > 0 || node.Level > 0)
					row.ButtonBounds = new Rectangle(indentRight - levelWidth + (levelWidth - 9) / 2, top + (RowHeight - 9) / 2, 9, 9);
				var cursor = indentRight;
				if (tree.OptionsView.ShowsCheckBoxes)
				{
					row.CheckBounds = new Rectangle(cursor + 2, top + (RowHeight - 13) / 2, 13, 13);
					cursor += 18;
				}

				if (tree.StateImageList != null)
				{
					row.StateImageBounds = new Rectangle(cursor + 1, top + (RowHeight - 16) / 2, 16, 16);
					cursor += 18;
				}

				if (tree.SelectImageList != null)
				{
					row.SelectImageBounds = new Rectangle(cursor + 1, top + (RowHeight - 16) / 2, 16, 16);
					cursor += 18;
				}

				row.DataBounds = new Rectangle(cursor, top, Math.Max(0, RowsBounds.Right - cursor), RowHeight);
				for (var c = 0; c < ColumnsInfo.Count; c++)
				{
					var column = ColumnsInfo[c];
					var cellLeft = c == 0 ? Math.Max(cursor, column.Bounds.X) : column.Bounds.X;
					row.Cells.Add(new CellInfo(column.Column, row)
					{
						Bounds = new Rectangle(cellLeft, top, Math.Max(0, column.Bounds.Right - cellLeft), RowHeight)
					});
				}

				RowsInfo.Add(row);
				top += RowHeight;
			}

			IsReady = true;
		}

		internal TreeListHitInfo CalcHitInfo(Point point)
		{
			var hit = new TreeListHitInfo { MousePoint = point };
			if (!Bounds.Contains(point)) return hit;
			if (ColumnPanel.Height > 0 && ColumnPanel.Contains(point))
			{
				hit.HitInfoType = HitInfoType.ColumnPanel;
				foreach (var column in ColumnsInfo)
				{
					if (!column.Bounds.Contains(point)) continue;
					hit.Column = column.Column;
					hit.Bounds = column.Bounds;
					hit.HitInfoType = point.X >= column.Bounds.Right - 3 ? HitInfoType.ColumnEdge : HitInfoType.Column;
				}

				return hit;
			}

			foreach (var row in RowsInfo)
			{
				if (point.Y < row.Bounds.Top || point.Y >= row.Bounds.Bottom) continue;
				hit.Node = row.Node;
				hit.Bounds = row.Bounds;
				if (point.X < RowsBounds.X) hit.HitInfoType = HitInfoType.RowIndicator;
				else if (!row.ButtonBounds.IsEmpty && Rectangle.Inflate(row.ButtonBounds, 3, 3).Contains(point) && row.Node.HasChildren)
					hit.HitInfoType = HitInfoType.Button;
				else if (!row.CheckBounds.IsEmpty && row.CheckBounds.Contains(point)) hit.HitInfoType = HitInfoType.NodeCheckBox;
				else if (!row.StateImageBounds.IsEmpty && row.StateImageBounds.Contains(point)) hit.HitInfoType = HitInfoType.StateImage;
				else if (!row.SelectImageBounds.IsEmpty && row.SelectImageBounds.Contains(point)) hit.HitInfoType = HitInfoType.SelectImage;
				else if (row.IndentBounds.Contains(point)) hit.HitInfoType = HitInfoType.RowIndent;
				else
				{
					hit.HitInfoType = HitInfoType.Row;
					foreach (var cell in row.Cells)
					{
						if (!cell.Bounds.Contains(point)) continue;
						hit.Column = cell.Column;
						hit.HitInfoType = HitInfoType.Cell;
					}
				}

				return hit;
			}

			hit.HitInfoType = HitInfoType.Empty;
			return hit;
		}
	}
}
