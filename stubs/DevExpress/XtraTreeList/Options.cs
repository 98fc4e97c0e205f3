// Stand-in for the DevExpress library (DevExpress.XtraTreeList): the tree list's option groups,
// appearances and enums. Plain settings the control reads. Written from the callers in this project.
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList
{
	public enum DrawFocusRectStyle
	{
		None,
		CellFocus,
		RowFocus,
		RowFullFocus
	}

	public enum TreeListMultiSelectMode
	{
		RowSelect,
		CellSelect
	}

	public enum TreeListBestFitMode
	{
		Default,
		Fast,
		Full
	}

	public enum TreeListBestFitNodes
	{
		Default,
		Visible,
		Display,
		All
	}

	public enum RowImagesShowMode
	{
		Default,
		InCell,
		InIndent
	}

	public enum TreeListEditorShowMode
	{
		Default,
		MouseDown,
		MouseUp,
		Click,
		MouseDownFocused
	}

	public enum ShowFilterPanelMode
	{
		Default,
		ShowAlways,
		Never
	}

	/// <summary>The check box every node shows unless the node sets its own: none (Default), a check box or a radio button.</summary>
	public enum DefaultNodeCheckBoxStyle
	{
		Default,
		Check,
		Radio
	}

	public enum NodeCheckBoxStyle
	{
		Default,
		Check,
		Radio
	}

	public enum AutoFilterCondition
	{
		Default,
		Like,
		Equals,
		Contains,
		BeginsWith
	}

	public enum FilterPopupMode
	{
		Default,
		List,
		CheckedList,
		Date,
		Excel
	}

	public enum TreeListMenuType
	{
		Column,
		Footer,
		Node,
		User
	}

	/// <summary>
	/// Every option in this stub is a plain auto-property, so setting one sends no change notice.
	/// The tree list neither relays out nor repaints until something else makes it. In the library,
	/// option groups notify the control whenever an option changes.
	/// </summary>
	public class TreeListOptionsView : TreeListBaseOptions
	{
		public bool ShowColumns { get; set; } = true;
		public bool ShowIndicator { get; set; } = true;
		public bool ShowRoot { get; set; } = true;
		public bool ShowButtons { get; set; } = true;
		public bool ShowCheckBoxes { get; set; }
		public bool ShowHorzLines { get; set; } = true;
		public bool ShowVertLines { get; set; } = true;
		public bool ShowFirstLines { get; set; } = true;
		public bool ShowIndentAsRowStyle { get; set; }
		public bool ShowAutoFilterRow { get; set; }
		public bool ShowSummaryFooter { get; set; }
		public bool ShowFocusedFrame { get; set; } = true;
		public bool ShowPreview { get; set; }
		public bool AutoWidth { get; set; } = true;
		public bool ShowColumnHeaders
		{
			get => ShowColumns;
			set => ShowColumns = value;
		}
		public bool EnableAppearanceEvenRow { get; set; }
		public bool EnableAppearanceOddRow { get; set; }
		public DefaultBoolean ShowTreeLines { get; set; }
		public DefaultBoolean ShowHierarchyIndentationLines { get; set; }
		public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
		public TreeListBestFitMode BestFitMode { get; set; }
		public TreeListBestFitNodes BestFitNodes { get; set; }
		public int BestFitMaxNodeCount { get; set; } = -1;
		public RowImagesShowMode RowImagesShowMode { get; set; }
		public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;
		public DefaultNodeCheckBoxStyle CheckBoxStyle { get; set; }

		/// <summary>Whether nodes show check boxes: ShowCheckBoxes or a CheckBoxStyle other than Default.</summary>
		internal bool ShowsCheckBoxes => ShowCheckBoxes || CheckBoxStyle != DefaultNodeCheckBoxStyle.Default;
		public NodeCheckBoxStyle RootCheckBoxStyle { get; set; }
	}

	public class TreeListOptionsBehavior : TreeListBaseOptions
	{
		public bool Editable { get; set; } = true;
		public bool ReadOnly { get; set; }
		public bool EnableFiltering { get; set; }
		public bool AllowRecursiveNodeChecking { get; set; }
		public bool AllowIndeterminateCheckState { get; set; }
		public bool AutoPopulateColumns { get; set; } = true;
		public bool ImmediateEditor { get; set; } = true;
		public bool AllowExpandOnDblClick { get; set; } = true;
		public bool AllowIncrementalSearch { get; set; }
		public bool ExpandNodesOnIncrementalSearch { get; set; }
		public bool AutoNodeHeight { get; set; } = true;
		public bool PopulateServiceColumns { get; set; }
		public TreeListEditorShowMode EditorShowMode { get; set; }
	}

	public class TreeListOptionsSelection : TreeListBaseOptions
	{
		public bool MultiSelect { get; set; }
		public TreeListMultiSelectMode MultiSelectMode { get; set; }
		public bool EnableAppearanceFocusedCell { get; set; } = true;
		public bool EnableAppearanceFocusedRow { get; set; } = true;
		public bool InvertSelection { get; set; }
		public bool UseIndicatorForSelection { get; set; }
		public bool SelectNodesOnRightClick { get; set; }
	}

	public class TreeListOptionsCustomization : TreeListBaseOptions
	{
		public bool AllowQuickHideColumns { get; set; } = true;
		public bool AllowColumnMoving { get; set; } = true;
		public bool AllowColumnResizing { get; set; } = true;
		public bool AllowSort { get; set; } = true;
		public bool AllowFilter { get; set; } = true;
		public bool AllowBandMoving { get; set; } = true;
	}

	public class TreeListOptionsFind : TreeListBaseOptions
	{
		public bool AllowFindPanel { get; set; } = true;
		public bool AlwaysVisible { get; set; }
		public bool HighlightFindResults { get; set; } = true;
		public bool ClearFindOnClose { get; set; } = true;
		public bool ShowCloseButton { get; set; } = true;
		public string FindFilterColumns { get; set; } = "*";
	}

	public class TreeListOptionsMenu : TreeListBaseOptions
	{
		public bool EnableColumnMenu { get; set; } = true;
		public bool EnableFooterMenu { get; set; } = true;
		public bool EnableNodeMenu { get; set; } = true;
		public bool ShowAutoFilterRowItem { get; set; } = true;
		public bool ShowConditionalFormattingItem { get; set; }
		public bool ShowExpandCollapseItems { get; set; } = true;
	}

	public class TreeListOptionsLayout : TreeListBaseOptions
	{
		public bool AddNewColumns { get; set; } = true;
		public bool RemoveOldColumns { get; set; } = true;
		public bool StoreAppearance { get; set; }
	}

	public class TreeListOptionsFilter : TreeListBaseOptions
	{
		public bool AllowFilterEditor { get; set; } = true;
		public bool AllowMRUFilterList { get; set; } = true;
		public bool AllowColumnMRUFilterList { get; set; } = true;
		public FilterMode FilterMode { get; set; }
	}

	public enum FilterMode
	{
		Default,
		Standard,
		Smart,
		Extended,
		ParentBranch,
		EntireBranch,
		Matches
	}

	public class TreeListOptionsDragAndDrop : TreeListBaseOptions
	{
		public DragNodesMode DragNodesMode { get; set; }
		public int DragNodesExpandDelay { get; set; } = 1000;
		public bool AcceptOuterNodes { get; set; }
		public bool CanCloneNodesOnDrop { get; set; }
	}

	public enum DragNodesMode
	{
		None,
		Single,
		Multiple
	}

	public class TreeListOptionsPrint : TreeListBaseOptions
	{
		public bool PrintTree { get; set; } = true;
		public bool PrintAllNodes { get; set; } = true;
	}

	public class TreeListAppearanceCollection
	{
		public AppearanceObject Row { get; } = new AppearanceObject();
		public AppearanceObject EvenRow { get; } = new AppearanceObject();
		public AppearanceObject OddRow { get; } = new AppearanceObject();
		public AppearanceObject FocusedRow { get; } = new AppearanceObject();
		public AppearanceObject FocusedCell { get; } = new AppearanceObject();
		public AppearanceObject SelectedRow { get; } = new AppearanceObject();
		public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
		public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
		public AppearanceObject Empty { get; } = new AppearanceObject();
		public AppearanceObject TreeLine { get; } = new AppearanceObject();
		public AppearanceObject HorzLine { get; } = new AppearanceObject();
		public AppearanceObject VertLine { get; } = new AppearanceObject();
		public AppearanceObject GroupButton { get; } = new AppearanceObject();
		public AppearanceObject FooterPanel { get; } = new AppearanceObject();
		public AppearanceObject Preview { get; } = new AppearanceObject();
		public AppearanceObject HotTrackedRow { get; } = new AppearanceObject();
	}
}
