// Stand-in for the DevExpress library (DevExpress.XtraGrid.Menu): the grid view's context menus.
// The items carry their GridStringId in Tag; Show displays them as a context menu strip.
// Written from the callers in this project.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Menu
{
	public class GridViewMenu : DXPopupMenu
	{
		public GridViewMenu(GridView view)
		{
			View = view;
		}

		public GridView View { get; }

		protected DXMenuItem AddItem(GridStringId id, EventHandler click, bool beginGroup = false)
		{
			var item = new DXMenuItem(GridLocalizer.Active.GetLocalizedString(id), click) { Tag = id, BeginGroup = beginGroup };
			Items.Add(item);
			return item;
		}

		/// <summary>Shows the menu at the point of the control, through the given menu manager.</summary>
		public void Show(Control control, Point point, IDXMenuManager manager = null)
		{
			MenuManagerHelper.ShowMenu(this, null, manager, control, point);
		}
	}

	public class GridViewColumnMenu : GridViewMenu
	{
		public GridViewColumnMenu(GridView view, GridColumn column) : base(view)
		{
			Column = column;
			if (column != null && view.OptionsCustomization.AllowSort && column.OptionsColumn.AllowSort != DefaultBoolean.False)
			{
				AddItem(GridStringId.MenuColumnSortAscending, (s, e) => SetSort(ColumnSortOrder.Ascending));
				AddItem(GridStringId.MenuColumnSortDescending, (s, e) => SetSort(ColumnSortOrder.Descending));
				AddItem(GridStringId.MenuColumnClearSorting, (s, e) => column.SortOrder = ColumnSortOrder.None)
					.Enabled = column.SortOrder != ColumnSortOrder.None;
			}

			if (column != null && view.OptionsCustomization.AllowGroup && column.OptionsColumn.AllowGroup != DefaultBoolean.False)
			{
				if (column.GroupIndex < 0) AddItem(GridStringId.MenuColumnGroup, (s, e) => column.GroupIndex = view.GroupCount, true);
				else AddItem(GridStringId.MenuColumnUnGroup, (s, e) => column.GroupIndex = -1, true);
			}

			AddItem(view.OptionsView.ShowGroupPanel ? GridStringId.MenuGroupPanelHide : GridStringId.MenuGroupPanelShow,
			        (s, e) =>
			        {
				        view.OptionsView.ShowGroupPanel = !view.OptionsView.ShowGroupPanel;
				        view.LayoutChanged();
			        }).Tag = GridStringId.CmdGroupByBox;
			if (column != null && view.OptionsCustomization.AllowQuickHideColumns && column.OptionsColumn.AllowShowHide)
				AddItem(GridStringId.MenuColumnRemoveColumn, (s, e) => column.Visible = false);
			// This stub's column menu has no filter editor, find panel, expression editor or group
			// summary items, though their ids are defined; the library's column menu adds such
			// items when the view's options allow them.
			AddItem(GridStringId.MenuColumnColumnCustomization, (s, e) => view.ShowCustomization());
			if (column != null) AddItem(GridStringId.MenuColumnBestFit, (s, e) => column.BestFit(), true);
			AddItem(GridStringId.MenuColumnBestFitAllColumns, (s, e) => view.BestFitColumns());
		}

		public GridColumn Column { get; }

		private void SetSort(ColumnSortOrder order)
		{
			View.BeginSort();
			try
			{
				View.SortInfo.ClearAndAddRange(new[] { new GridColumnSortInfo(Column, order) });
			}
			finally
			{
				View.EndSort();
			}
		}
	}
}
