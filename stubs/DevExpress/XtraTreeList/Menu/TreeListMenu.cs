// Stand-in for the DevExpress library (DevExpress.XtraTreeList.Menu): the tree list's context menus.
// Written from the callers in this project.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils.Menu;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.Menu
{
	public class TreeListMenu : DXPopupMenu
	{
		public TreeListMenu(TreeList treeList)
		{
			TreeList = treeList;
		}

		public TreeList TreeList { get; }

		/// <summary>Shows the menu at the point of the control, through the given menu manager.</summary>
		public void Show(Control control, Point point, IDXMenuManager manager = null)
		{
			MenuManagerHelper.ShowMenu(this, null, manager, control, point);
		}
	}

	public class TreeListColumnMenu : TreeListMenu
	{
		public TreeListColumnMenu(TreeList treeList, TreeListColumn column) : base(treeList)
		{
			Column = column;
			if (column != null && treeList.OptionsCustomization.AllowSort && column.OptionsColumn.AllowSort)
			{
				// This stub adds only sorting and best-fit items, with fixed English captions. The
				// library's column menu also has items such as the column chooser, and it takes
				// its captions from its localizer.
				Items.Add(new DXMenuItem("Sort Ascending", (s, e) => SetSort(SortOrder.Ascending)));
				Items.Add(new DXMenuItem("Sort Descending", (s, e) => SetSort(SortOrder.Descending)));
				Items.Add(new DXMenuItem("Clear Sorting", (s, e) => column.SortOrder = SortOrder.None)
				{
					Enabled = column.SortOrder != SortOrder.None
				});
			}

			if (column != null) Items.Add(new DXMenuItem("Best Fit", (s, e) => column.BestFit()) { BeginGroup = true });
			Items.Add(new DXMenuItem("Best Fit (all columns)", (s, e) => treeList.BestFitColumns()));
		}

		public TreeListColumn Column { get; }

		private void SetSort(SortOrder order)
		{
			foreach (var other in TreeList.Columns)
				if (!ReferenceEquals(other, Column))
					other.SetSortOrderCore(SortOrder.None);
			Column.SortOrder = order;
		}
	}
}
