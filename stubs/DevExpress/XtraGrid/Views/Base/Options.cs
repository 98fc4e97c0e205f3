// Stand-in for the DevExpress library (DevExpress.XtraGrid.Views.Base): option groups shared by the
// column views. Plain settings the views read. Written from the callers in this project.
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Base
{
	/// <summary>
	/// Each setter in these option classes only stores its value, while the library's option
	/// setters also raise a change notification that makes the owning view update, and that does
	/// not happen here.
	/// </summary>
	public class ColumnViewOptionsView : GridBaseOptions
	{
		public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
		public ShowButtonModeEnum ShowButtonMode { get; set; }
		public DefaultBoolean HeaderFilterButtonShowMode { get; set; }
	}

	public class ColumnViewOptionsSelection : GridBaseOptions
	{
		public bool MultiSelect { get; set; }
		public bool EnableAppearanceFocusedRow { get; set; } = true;
		public bool EnableAppearanceFocusedCell { get; set; } = true;
		public bool EnableAppearanceHideSelection { get; set; } = true;
	}

	public class ColumnViewOptionsBehavior : GridBaseOptions
	{
		public bool Editable { get; set; } = true;
		public bool ReadOnly { get; set; }
		public bool AutoPopulateColumns { get; set; } = true;
		public bool AutoSelectAllInEditor { get; set; } = true;
		public bool AllowIncrementalSearch { get; set; }
		public bool KeepFocusedRowOnUpdate { get; set; } = true;
		public bool FocusLeaveOnTab { get; set; }
		public DefaultBoolean AllowAddRows { get; set; }
		public DefaultBoolean AllowDeleteRows { get; set; }
		public EditorShowMode EditorShowMode { get; set; }
		public bool ImmediateUpdateRowPosition { get; set; } = true;
		public CacheRowValuesMode CacheValuesOnRowUpdating { get; set; }
	}

	public enum CacheRowValuesMode
	{
		CacheAll,
		Disabled
	}

	public class ColumnViewOptionsFilter : GridBaseOptions
	{
		public bool AllowFilterEditor { get; set; } = true;
		public bool AllowMRUFilterList { get; set; } = true;
		public bool AllowColumnMRUFilterList { get; set; } = true;
		public bool AllowFilterIncrementalSearch { get; set; } = true;
		public bool AllowMultiSelectInCheckedFilterPopup { get; set; } = true;
		public bool UseNewCustomFilterDialog { get; set; }
		public bool FilterEditorUseMenuForOperandsAndOperators { get; set; } = true;
		public int MRUFilterListCount { get; set; } = 10;
		public DefaultBoolean ShowAllTableValuesInFilterPopup { get; set; }
	}

	public class ColumnViewOptionsFind : GridBaseOptions
	{
		public bool AllowFindPanel { get; set; } = true;
		public bool AlwaysVisible { get; set; }
		public bool ShowCloseButton { get; set; } = true;
		public bool ShowFindButton { get; set; } = true;
		public bool ShowClearButton { get; set; } = true;
		public bool HighlightFindResults { get; set; } = true;
		public bool ClearFindOnClose { get; set; } = true;
		public string FindFilterColumns { get; set; } = "*";
		public string FindNullPrompt { get; set; } = string.Empty;
		public int FindDelay { get; set; } = 1000;
		public FindMode FindMode { get; set; }
		public GridFindPanelLocation FindPanelLocation { get; set; }
	}

	public enum FindMode
	{
		Default,
		Always,
		FindClick
	}

	public class OptionsLayoutGrid : GridBaseOptions
	{
		public bool StoreAppearance { get; set; }
		public bool StoreDataSettings { get; set; } = true;
		public bool StoreVisualOptions { get; set; } = true;
		public bool StoreAllOptions { get; set; }
		public OptionsColumnLayout Columns { get; } = new OptionsColumnLayout();
		public bool AddNewColumns
		{
			get => Columns.AddNewColumns;
			set => Columns.AddNewColumns = value;
		}
	}

	public class OptionsColumnLayout : GridBaseOptions
	{
		public bool AddNewColumns { get; set; } = true;
		public bool RemoveOldColumns { get; set; } = true;
		public bool StoreLayout { get; set; } = true;
		public bool StoreAppearance { get; set; }
		public bool StoreAllOptions { get; set; }
	}

	public class ViewPrintOptionsBase : GridBaseOptions
	{
		public bool PrintSelectedRowsOnly { get; set; }
		public bool AutoWidth { get; set; } = true;
		public bool PrintHeader { get; set; } = true;
		public bool UsePrintStyles { get; set; } = true;
	}
}
