// Stand-in for the DevExpress library (DevExpress.XtraGrid.Views.Grid): the grid view's option
// groups and enums. Plain settings the view reads. Written from the callers in this project.
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
	public enum GroupDrawMode
	{
		Default,
		Standard,
		Office2003,
		Office
	}

	public enum DrawFocusRectStyle
	{
		None,
		CellFocus,
		RowFocus,
		RowFullFocus
	}

	public enum GridMultiSelectMode
	{
		RowSelect,
		CellSelect,
		CheckBoxRowSelect
	}

	public enum GridBestFitMode
	{
		Default,
		Fast,
		Full
	}

	public enum RowVisibleState
	{
		Hidden,
		Visible,
		Partially
	}

	public enum NewItemRowPosition
	{
		None,
		Top,
		Bottom
	}

	public enum GridMenuType
	{
		User,
		Summary,
		Column,
		Group,
		Row,
		AutoFilter
	}

	public class GridOptionsView : ColumnViewOptionsView
	{
		public bool ShowGroupPanel { get; set; } = true;
		public bool ShowIndicator { get; set; } = true;
		public bool ShowColumnHeaders { get; set; } = true;
		public bool ShowFooter { get; set; }
		public bool ShowGroupedColumns { get; set; }
		public bool ShowGroupPanelColumnsAsSingleRow { get; set; }
		public bool ShowGroupExpandCollapseButtons { get; set; } = true;
		public bool ShowAutoFilterRow { get; set; }
		public bool ShowDetailButtons { get; set; } = true;
		public bool ShowPreview { get; set; }
		public bool ColumnAutoWidth { get; set; } = true;
		public DefaultBoolean ColumnHeaderAutoHeight { get; set; }
		public bool RowAutoHeight { get; set; }
		public bool EnableAppearanceEvenRow { get; set; }
		public bool EnableAppearanceOddRow { get; set; }
		public bool AllowCellMerge { get; set; }
		public bool AllowHtmlDrawHeaders { get; set; }
		public bool UseDefaultDragAndDropRendering { get; set; } = true;
		public DefaultBoolean ShowHorizontalLines { get; set; } = DefaultBoolean.Default;
		public DefaultBoolean ShowVerticalLines { get; set; } = DefaultBoolean.Default;
		public GroupDrawMode GroupDrawMode { get; set; } = GroupDrawMode.Default;
		public GridBestFitMode BestFitMode { get; set; }
		public int BestFitMaxRowCount { get; set; } = -1;
		public NewItemRowPosition NewItemRowPosition { get; set; }
		/// <summary>
		/// GroupFooterShowMode is a plain int here, starting at 0, while the library types it as
		/// its own enum, so values must be given as numbers.
		/// </summary>
		public int GroupFooterShowMode { get; set; }

		public bool ShowHorzLines
		{
			get => ShowHorizontalLines != DefaultBoolean.False;
			set => ShowHorizontalLines = value ? DefaultBoolean.True : DefaultBoolean.False;
		}

		public bool ShowVertLines
		{
			get => ShowVerticalLines != DefaultBoolean.False;
			set => ShowVerticalLines = value ? DefaultBoolean.True : DefaultBoolean.False;
		}
	}

	public class GridOptionsSelection : ColumnViewOptionsSelection
	{
		public GridMultiSelectMode MultiSelectMode { get; set; }
		public bool UseIndicatorForSelection { get; set; } = true;
		public bool InvertSelection { get; set; }
		public DefaultBoolean ShowCheckBoxSelectorInColumnHeader { get; set; }
		public bool ResetSelectionClickOutsideCheckboxSelector { get; set; }
	}

	public class GridOptionsBehavior : ColumnViewOptionsBehavior
	{
		public bool AutoExpandAllGroups { get; set; }
		public DefaultBoolean AllowFixedGroups { get; set; }
		public bool AllowPartialRedrawOnScrolling { get; set; } = true;
		public DefaultBoolean AlignGroupSummaryInGroupRow { get; set; }
		public bool EnableFiltering { get; set; } = true;
		public bool CopyToClipboardWithColumnHeaders { get; set; } = true;
		public bool SmartVertScrollBar { get; set; } = true;
		public DefaultBoolean AllowPixelScrolling { get; set; }
	}

	public class GridOptionsCustomization : GridBaseOptions
	{
		public bool AllowGroup { get; set; } = true;
		public bool AllowFilter { get; set; } = true;
		public bool AllowSort { get; set; } = true;
		public bool AllowColumnMoving { get; set; } = true;
		public bool AllowColumnResizing { get; set; } = true;
		public bool AllowQuickHideColumns { get; set; } = true;
		public bool AllowRowSizing { get; set; }
		public DefaultBoolean AllowMergedGrouping { get; set; }
		public bool AllowChangeColumnParent { get; set; }
		public int CustomizationFormSearchBoxVisible { get; set; }
	}

	public class GridOptionsFilter : ColumnViewOptionsFilter
	{
		public bool AllowFilterEditorFindAll { get; set; }
	}

	public class GridOptionsMenu : GridBaseOptions
	{
		public bool EnableColumnMenu { get; set; } = true;
		public bool EnableFooterMenu { get; set; } = true;
		public bool EnableGroupPanelMenu { get; set; } = true;
		public bool EnableGroupRowMenu { get; set; }
		public bool ShowAutoFilterRowItem { get; set; } = true;
		public bool ShowConditionalFormattingItem { get; set; }
		public bool ShowDateTimeGroupIntervalItems { get; set; } = true;
		public bool ShowGroupSortSummaryItems { get; set; } = true;
		public bool ShowGroupSummaryEditorItem { get; set; }
		public bool ShowAddNewSummaryItem { get; set; }
		public bool ShowSplitItem { get; set; } = true;
	}

	public class GridOptionsNavigation : GridBaseOptions
	{
		public bool AutoFocusNewRow { get; set; }
		public bool UseTabKey { get; set; } = true;
		public bool EnterMoveNextColumn { get; set; }
		public bool AutoMoveRowFocus { get; set; } = true;
		public bool UseOfficePageNavigation { get; set; } = true;
	}

	public class GridOptionsDetail : GridBaseOptions
	{
		public bool EnableMasterViewMode { get; set; } = true;
		public bool AllowZoomDetail { get; set; } = true;
		public bool AllowExpandEmptyDetails { get; set; }
		public bool ShowDetailTabs { get; set; } = true;
		public bool SmartDetailExpand { get; set; } = true;
		public DefaultBoolean SmartDetailHeight { get; set; }
	}

	public class GridOptionsPrint : ViewPrintOptionsBase
	{
		public bool PrintDetails { get; set; }
		public bool PrintFooter { get; set; } = true;
		public bool PrintGroupFooter { get; set; } = true;
		public bool PrintHorzLines { get; set; } = true;
		public bool PrintVertLines { get; set; } = true;
		public bool ExpandAllDetails { get; set; }
		public bool ExpandAllGroups { get; set; } = true;
		public bool EnableAppearanceEvenRow { get; set; }
		public bool EnableAppearanceOddRow { get; set; }
	}

	public class GridOptionsHint : GridBaseOptions
	{
		public bool ShowCellHints { get; set; } = true;
		public bool ShowColumnHeaderHints { get; set; } = true;
		public bool ShowFooterHints { get; set; } = true;
	}

	public class GridOptionsClipboard : GridBaseOptions
	{
		public DefaultBoolean CopyColumnHeaders { get; set; }
		public DefaultBoolean AllowCopy { get; set; }
	}

	/// <summary>The appearances of the grid view's elements.</summary>
	public class GridViewAppearances
	{
		private int _updateCount;

		public AppearanceObject Row { get; } = new AppearanceObject();
		public AppearanceObject EvenRow { get; } = new AppearanceObject();
		public AppearanceObject OddRow { get; } = new AppearanceObject();
		public AppearanceObject GroupRow { get; } = new AppearanceObject();
		public AppearanceObject FocusedRow { get; } = new AppearanceObject();
		public AppearanceObject FocusedCell { get; } = new AppearanceObject();
		public AppearanceObject SelectedRow { get; } = new AppearanceObject();
		public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
		public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
		public AppearanceObject GroupPanel { get; } = new AppearanceObject();
		public AppearanceObject FooterPanel { get; } = new AppearanceObject();
		public AppearanceObject GroupFooter { get; } = new AppearanceObject();
		public AppearanceObject Empty { get; } = new AppearanceObject();
		public AppearanceObject Preview { get; } = new AppearanceObject();
		public AppearanceObject HorzLine { get; } = new AppearanceObject();
		public AppearanceObject VertLine { get; } = new AppearanceObject();
		public AppearanceObject FilterPanel { get; } = new AppearanceObject();
		public AppearanceObject ViewCaption { get; } = new AppearanceObject();
		public AppearanceObject TopNewRow { get; } = new AppearanceObject();
		public AppearanceObject RowSeparator { get; } = new AppearanceObject();
		public AppearanceObject GroupButton { get; } = new AppearanceObject();
		public AppearanceObject DetailTip { get; } = new AppearanceObject();
		public AppearanceObject FixedLine { get; } = new AppearanceObject();
		public AppearanceObject ColumnFilterButton { get; } = new AppearanceObject();
		public AppearanceObject ColumnFilterButtonActive { get; } = new AppearanceObject();
		public AppearanceObject CustomizationFormHint { get; } = new AppearanceObject();

		/// <summary>
		/// BeginUpdate and EndUpdate only move a counter that nothing reads, so changes made
		/// between them are not held back, while the library's appearance collection holds back its
		/// change notification until the last EndUpdate, and EndUpdate here never takes the count
		/// below zero.
		/// </summary>
		public void BeginUpdate()
		{
			_updateCount++;
		}

		public void EndUpdate()
		{
			if (_updateCount > 0) _updateCount--;
		}
	}

	public class GridViewPrintAppearances
	{
		public AppearanceObject Row { get; } = new AppearanceObject();
		public AppearanceObject EvenRow { get; } = new AppearanceObject();
		public AppearanceObject OddRow { get; } = new AppearanceObject();
		public AppearanceObject GroupRow { get; } = new AppearanceObject();
		public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
		public AppearanceObject FooterPanel { get; } = new AppearanceObject();
		public AppearanceObject GroupFooter { get; } = new AppearanceObject();
		public AppearanceObject Lines { get; } = new AppearanceObject();
		public AppearanceObject Preview { get; } = new AppearanceObject();
		public AppearanceObject FilterPanel { get; } = new AppearanceObject();
	}
}
