// created by part 2; part 1 extends
// Stand-in for the DevExpress library (DevExpress.Utils): settings of the Excel-style column filter
// popup of the grid and tree list columns. Written from the callers in this project.
namespace DevExpress.Utils
{
	public enum ExcelFilterDefaultTab
	{
		Default,
		Values,
		Filters
	}

	public enum ExcelFilterEnumFilters
	{
		Default = 0,
		Team = 1,
		AllFilters = 2
	}
}
