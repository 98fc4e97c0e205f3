// Stand-in for the DevExpress library (DevExpress.Data.Filtering): the criteria objects the views
// filter their rows with. Written from the callers in this project.
using System;
using System.Collections;
using System.Globalization;

namespace DevExpress.Data.Filtering
{
	public enum FilterCondition
	{
		Default,
		Contains,
		StartsWith,
		Like,
		Equals
	}

	/// <summary>
	/// Only the six comparisons exist in this stub. The DevExpress enum also has Like and
	/// arithmetic and bitwise operators, which cannot be expressed here.
	/// </summary>
	public enum BinaryOperatorType
	{
		Equal,
		NotEqual,
		Greater,
		Less,
		LessOrEqual,
		GreaterOrEqual
	}

	/// <summary>A filter expression; Fit tells whether a row (read through getValue by field name) passes.</summary>
	public abstract class CriteriaOperator
	{
		public abstract object Evaluate(Func<string, object> getValue);

		public bool Fit(Func<string, object> getValue)
		{
			var result = Evaluate(getValue);
			return result is bool b && b;
		}

		public static bool IsNull(CriteriaOperator criteria) => ReferenceEquals(criteria, null);

		public static string ToString(CriteriaOperator criteria) => IsNull(criteria) ? string.Empty : criteria.ToString();
	}

	public class OperandProperty : CriteriaOperator
	{
		public OperandProperty()
		{
		}

		public OperandProperty(string propertyName)
		{
			PropertyName = propertyName;
		}

		public string PropertyName { get; set; }

		public override object Evaluate(Func<string, object> getValue) => getValue(PropertyName);

		public override string ToString() => "[" + PropertyName + "]";
	}

	public class OperandValue : CriteriaOperator
	{
		public OperandValue()
		{
		}

		public OperandValue(object value)
		{
			Value = value;
		}

		public object Value { get; set; }

		public override object Evaluate(Func<string, object> getValue) => Value;

		public override string ToString()
		{
			if (Value == null) return "null";
			if (Value is string s) return "'" + s.Replace("'", "''") + "'";
			return Convert.ToString(Value, CultureInfo.InvariantCulture);
		}
	}

	public class BinaryOperator : CriteriaOperator
	{
		public BinaryOperator()
		{
		}

		public BinaryOperator(CriteriaOperator leftOperand, CriteriaOperator rightOperand, BinaryOperatorType type)
		{
			LeftOperand = leftOperand;
			RightOperand = rightOperand;
			OperatorType = type;
		}

		public BinaryOperator(string propertyName, object value, BinaryOperatorType type)
			: this(new OperandProperty(propertyName), new OperandValue(value), type)
		{
		}

		public CriteriaOperator LeftOperand { get; set; }

		public CriteriaOperator RightOperand { get; set; }

		public BinaryOperatorType OperatorType { get; set; }

		public override object Evaluate(Func<string, object> getValue)
		{
			var left = IsNull(LeftOperand) ? null : LeftOperand.Evaluate(getValue);
			var right = IsNull(RightOperand) ? null : RightOperand.Evaluate(getValue);
			switch (OperatorType)
			{
				case BinaryOperatorType.Equal:
					return Compare(left, right) == 0;
				case BinaryOperatorType.NotEqual:
					return Compare(left, right) != 0;
				case BinaryOperatorType.Greater:
					return Compare(left, right) > 0;
				case BinaryOperatorType.Less:
					return Compare(left, right) < 0;
				case BinaryOperatorType.LessOrEqual:
					return Compare(left, right) <= 0;
				case BinaryOperatorType.GreaterOrEqual:
					return Compare(left, right) >= 0;
			}

			return false;
		}

		internal static int Compare(object left, object right)
		{
			if (left == null && right == null) return 0;
			if (left == null) return -1;
			if (right == null) return 1;
			if (left.GetType() != right.GetType())
			{
				try
				{
					right = Convert.ChangeType(right, left.GetType(), CultureInfo.InvariantCulture);
				}
				catch (Exception)
				{
					return string.Compare(Convert.ToString(left, CultureInfo.InvariantCulture),
					                      Convert.ToString(right, CultureInfo.InvariantCulture), StringComparison.Ordinal);
				}
			}

			if (left is IComparable comparable) return comparable.CompareTo(right);
			return Equals(left, right) ? 0 : 1;
		}

		public override string ToString()
		{
			string op;
			switch (OperatorType)
			{
				case BinaryOperatorType.Equal: op = "="; break;
				case BinaryOperatorType.NotEqual: op = "<>"; break;
				case BinaryOperatorType.Greater: op = ">"; break;
				case BinaryOperatorType.Less: op = "<"; break;
				case BinaryOperatorType.LessOrEqual: op = "<="; break;
				default: op = ">="; break;
			}

			return LeftOperand + " " + op + " " + RightOperand;
		}
	}
}
