// Stand-in for the DevExpress library (DevExpress.XtraGrid.Views.Grid): applies a grid view's
// conditional-format rules to the appearance of the cells they match. Written from the callers in
// this project.
using System;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid
{
	public partial class GridView
	{
		/// <summary>Runs the rules in order; a matching rule with StopIfTrue ends the run for that cell.</summary>
		private void ApplyFormatRules(int rowHandle, GridColumn column, AppearanceObject appearance)
		{
			foreach (var rule in FormatRules)
			{
				if (!rule.Enabled || rule.Column == null) continue;
				var target = rule.ColumnApplyTo ?? rule.Column;
				if (!rule.ApplyToRow && !ReferenceEquals(target, column)) continue;
				// Only value rules take effect in this stub, and any other rule kind, such as
				// expression, colour-scale or data-bar rules, is skipped, unlike DevExpress, which
				// applies those too.
				if (!(rule.Rule is FormatConditionRuleValue valueRule)) continue;
				if (!Matches(valueRule, GetRowCellValue(rowHandle, rule.Column))) continue;
				var source = valueRule.Appearance;
				if (source.Options.UseBackColor || !source.BackColor.IsEmpty) appearance.BackColor = source.BackColor;
				if (source.Options.UseForeColor || !source.ForeColor.IsEmpty) appearance.ForeColor = source.ForeColor;
				if (source.Options.UseFont) appearance.Font = source.Font;
				ApplyPredefined(valueRule.PredefinedName, source, appearance);
				if (rule.StopIfTrue) return;
			}
		}

		/// <summary>The predefined appearances by name, used where the rule sets no colour of its own.</summary>
		private static void ApplyPredefined(string name, AppearanceObject own, AppearanceObject appearance)
		{
			switch (name)
			{
				case "Red Text":
					if (!own.Options.UseForeColor) appearance.ForeColor = System.Drawing.Color.Red;
					break;
				case "Green Text":
					if (!own.Options.UseForeColor) appearance.ForeColor = System.Drawing.Color.Green;
					break;
				case "Red Fill":
					if (!own.Options.UseBackColor) appearance.BackColor = System.Drawing.Color.FromArgb(255, 199, 206);
					break;
				case "Green Fill":
					if (!own.Options.UseBackColor) appearance.BackColor = System.Drawing.Color.FromArgb(198, 239, 206);
					break;
				case "Yellow Fill":
					if (!own.Options.UseBackColor) appearance.BackColor = System.Drawing.Color.FromArgb(255, 235, 156);
					break;
			}
		}

		private static bool Matches(FormatConditionRuleValue rule, object value)
		{
			int Compare(object other) => Data.Filtering.BinaryOperator.Compare(value, other);
			switch (rule.Condition)
			{
				case FormatCondition.Equal: return Compare(rule.Value1) == 0;
				case FormatCondition.NotEqual: return Compare(rule.Value1) != 0;
				case FormatCondition.Greater: return value != null && Compare(rule.Value1) > 0;
				case FormatCondition.GreaterOrEqual: return value != null && Compare(rule.Value1) >= 0;
				case FormatCondition.Less: return value != null && Compare(rule.Value1) < 0;
				case FormatCondition.LessOrEqual: return value != null && Compare(rule.Value1) <= 0;
				case FormatCondition.Between: return value != null && Compare(rule.Value1) >= 0 && Compare(rule.Value2) <= 0;
				case FormatCondition.NotBetween: return value != null && (Compare(rule.Value1) < 0 || Compare(rule.Value2) > 0);
			}

			// A condition not listed, such as Expression, never matches in this stub, whereas
			// DevExpress evaluates the rule's Expression for it.
			return false;
		}
	}
}
