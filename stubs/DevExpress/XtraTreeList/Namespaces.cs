// Stand-in for the DevExpress library (DevExpress.XtraTreeList.StyleFormatConditions and .Blending):
// the callers import these namespaces; the stand-in keeps the one setting each names.
namespace DevExpress.XtraTreeList.StyleFormatConditions
{
	/// <summary>What a tree list format condition paints: the cell or the whole node.</summary>
	public enum FormatConditionApplyTo
	{
		Cell,
		Row
	}
}

namespace DevExpress.XtraTreeList.Blending
{
	/// <summary>Whether a tree list draws its rows with alpha blending.</summary>
	public enum BlendingMode
	{
		None,
		Alpha
	}
}
