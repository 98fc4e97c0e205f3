// Stand-in for the DevExpress library (DevExpress.XtraTreeList.Accessibility): accessible rows and
// cells of a tree list, named from the node values. Written from the callers in this project.
using System.Linq;
using DevExpress.Accessibility;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.ViewInfo.Internal;

namespace DevExpress.XtraTreeList.Accessibility
{
	public class TreeListAccessibleDataRow : IAccessibleGridRow
	{
		public TreeListAccessibleDataRow(TreeList owner, int rowIndex)
		{
			TreeList = owner;
			RowIndex = rowIndex;
		}

		public TreeList TreeList { get; }

		public int RowIndex { get; }

		protected virtual string GetAccessibleRowName()
		{
			var node = TreeList.GetNodeByVisibleIndex(RowIndex);
			return node == null ? string.Empty : string.Join(" ", TreeList.VisibleColumns.Select(c => node.GetDisplayText(c)));
		}

		public string GetName() => GetAccessibleRowName();

		public int CellCount => TreeList.VisibleColumns.Count;

		public virtual IAccessibleGridRowCell GetCell(int index)
		{
			var columns = TreeList.VisibleColumns;
			return index >= 0 && index < columns.Count ? new TreeListAccessibleRowCell(TreeList, RowIndex, columns[index]) : null;
		}
	}

	public class TreeListAccessibleRowCell : IAccessibleGridRowCell
	{
		public TreeListAccessibleRowCell(TreeList owner, int rowIndex, TreeListColumn column)
		{
			TreeList = owner;
			RowIndex = rowIndex;
			Column = column;
		}

		public TreeList TreeList { get; }

		public int RowIndex { get; }

		public TreeListColumn Column { get; }

		protected object GetRowInfo()
		{
			var node = TreeList.GetNodeByVisibleIndex(RowIndex);
			return TreeList.ViewInfo.RowsInfo[node] ?? (object)new RowInfo(node, RowIndex);
		}

		protected virtual string GetNameSuffix() => string.Empty;

		public string GetName() => Column.GetCaption() + GetNameSuffix();

		public string GetValue() => TreeList.GetNodeByVisibleIndex(RowIndex)?.GetDisplayText(Column) ?? string.Empty;
	}
}
