// Stand-in for the DevExpress library (DevExpress.XtraGrid.Localization): the grid's user-interface
// strings by id. Written from the callers in this project.
using System.Collections.Generic;

namespace DevExpress.XtraGrid.Localization
{
	/// <summary>
	/// Holds only the ids this project uses; the library's GridStringId has many more.
	/// </summary>
	public enum GridStringId
	{
		MenuColumnSortAscending,
		MenuColumnSortDescending,
		MenuColumnClearSorting,
		MenuColumnGroup,
		MenuColumnUnGroup,
		MenuColumnColumnCustomization,
		MenuColumnBestFit,
		MenuColumnBestFitAllColumns,
		MenuColumnFilterEditor,
		MenuColumnFindFilterShow,
		MenuColumnFindFilterHide,
		MenuColumnRemoveColumn,
		MenuColumnUnboundExpressionEditor,
		MenuColumnGroupSummaryEditor,
		MenuGroupPanelShow,
		MenuGroupPanelHide,
		MenuGroupPanelFullExpand,
		MenuGroupPanelFullCollapse,
		MenuGroupPanelClearGrouping,
		CmdGroupByBox,
		GridGroupPanelText
	}

	public class GridLocalizer
	{
		private static GridLocalizer _active = new GridLocalizer();

		private static readonly Dictionary<GridStringId, string> Defaults = new Dictionary<GridStringId, string>
		{
			{ GridStringId.MenuColumnSortAscending, "Sort Ascending" },
			{ GridStringId.MenuColumnSortDescending, "Sort Descending" },
			{ GridStringId.MenuColumnClearSorting, "Clear Sorting" },
			{ GridStringId.MenuColumnGroup, "Group By This Column" },
			{ GridStringId.MenuColumnUnGroup, "UnGroup" },
			{ GridStringId.MenuColumnColumnCustomization, "Column Chooser" },
			{ GridStringId.MenuColumnBestFit, "Best Fit" },
			{ GridStringId.MenuColumnBestFitAllColumns, "Best Fit (all columns)" },
			{ GridStringId.MenuColumnFilterEditor, "Filter Editor..." },
			{ GridStringId.MenuColumnFindFilterShow, "Show Find Panel" },
			{ GridStringId.MenuColumnFindFilterHide, "Hide Find Panel" },
			{ GridStringId.MenuColumnRemoveColumn, "Remove This Column" },
			{ GridStringId.MenuColumnUnboundExpressionEditor, "Expression Editor..." },
			{ GridStringId.MenuColumnGroupSummaryEditor, "Group Summary Editor..." },
			{ GridStringId.MenuGroupPanelShow, "Show Group By Box" },
			{ GridStringId.MenuGroupPanelHide, "Hide Group By Box" },
			{ GridStringId.MenuGroupPanelFullExpand, "Full Expand" },
			{ GridStringId.MenuGroupPanelFullCollapse, "Full Collapse" },
			{ GridStringId.MenuGroupPanelClearGrouping, "Clear Grouping" },
			{ GridStringId.CmdGroupByBox, "Group By Box" },
			{ GridStringId.GridGroupPanelText, "Drag a column header here to group by that column" }
		};

		public static GridLocalizer Active
		{
			get => _active;
			set => _active = value ?? new GridLocalizer();
		}

		public virtual string GetLocalizedString(GridStringId id) => Defaults.TryGetValue(id, out var text) ? text : id.ToString();
	}
}
