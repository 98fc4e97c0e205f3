// created by part 2; part 1 extends
// Stand-in for the DevExpress library (DevExpress.XtraEditors): conditional-format rules. A rule tells
// whether a cell value matches and which appearance a matching cell takes; the grid view applies it.
// Written from the callers in this project.
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
	public abstract class FormatConditionRuleBase
	{
		/// <summary>The appearance a matching cell takes.</summary>
		public AppearanceObject Appearance { get; } = new AppearanceObject();

		/// <summary>The name of a predefined appearance ("Red Text", "Red Fill", ...), or empty.</summary>
		public string PredefinedName { get; set; } = string.Empty;
	}

	/// <summary>Matches values by comparison with Value1 (and Value2 for the range conditions).</summary>
	public class FormatConditionRuleValue : FormatConditionRuleBase
	{
		public FormatCondition Condition { get; set; }

		public object Value1 { get; set; }

		public object Value2 { get; set; }

		public string Expression { get; set; } = string.Empty;
	}
}
