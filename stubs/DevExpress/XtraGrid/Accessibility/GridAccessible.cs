// Stand-in for the DevExpress library (DevExpress.XtraGrid.Accessibility): accessible rows and cells
// of a grid view, named from the row values. Written from the callers in this project.
using System.Linq;
using DevExpress.Accessibility;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Accessibility
{
	public class GridAccessibleDataRow : IAccessibleGridRow
	{
		public GridAccessibleDataRow(GridView view, int rowHandle)
		{
			View = view;
			RowHandle = rowHandle;
		}

		public GridView View { get; }

		public int RowHandle { get; }

		protected virtual string GetAccessibleRowName() =>
			string.Join(" ", View.VisibleColumns.Select(c => View.GetRowCellDisplayText(RowHandle, c)));

		public string GetName() => GetAccessibleRowName();

		public int CellCount => View.VisibleColumns.Count;

		public virtual IAccessibleGridRowCell GetCell(int index) =>
			index >= 0 && index < View.VisibleColumns.Count ? new GridAccessibleRowCell(View, RowHandle, View.VisibleColumns[index]) : null;
	}

	public class GridAccessibleRowCell : IAccessibleGridRowCell
	{
		public GridAccessibleRowCell(GridView view, int rowHandle, GridColumn column)
		{
			View = view;
			RowHandle = rowHandle;
			Column = column;
		}

		public GridView View { get; }

		public int RowHandle { get; }

		public GridColumn Column { get; }

		protected virtual string GetNameSuffix() => string.Empty;

		public string GetName() => Column.GetCaption() + GetNameSuffix();

		public string GetValue() => View.GetRowCellDisplayText(RowHandle, Column);
	}
}
