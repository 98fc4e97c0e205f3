/*
 * Connects a ValueComparisonOperator property to a drop-down editor. Formatting wraps the operator
 * in a ValueComparisonDropDownData, whose ToString supplies the caption. Parsing unwraps a
 * selected wrapper back to its operator and leaves any other value as it is. The wrapper's Equals
 * compares only Operator, so a wrapper created on each format equals any other wrapper that holds
 * the same operator.
 */
using System.Windows.Forms;

namespace EMConditions.Registry.Helpers
{
    public class ValueComparisonBinding : Binding
    {
        public ValueComparisonBinding(string propertyName, object dataSource, string dataMember, bool formattingEnabled, DataSourceUpdateMode dataSourceUpdateMode) : base(propertyName, dataSource, dataMember, formattingEnabled, dataSourceUpdateMode)
        {
        }

        protected override void OnFormat(ConvertEventArgs cevent)
        {
            cevent.Value = new ValueComparisonDropDownData((ValueComparisonOperator)cevent.Value);
            base.OnFormat(cevent);
        }

        protected override void OnParse(ConvertEventArgs cevent)
        {
            if (cevent.Value is ValueComparisonDropDownData)
            {
                cevent.Value = (cevent.Value as ValueComparisonDropDownData).Operator;
            }

            base.OnParse(cevent);
        }
    }

    public class ValueComparisonDropDownData
    {
        public ValueComparisonDropDownData(ValueComparisonOperator @operator)
        {
            Operator = @operator;
        }

        #region Properties
        public ValueComparisonOperator Operator { get; set; }
        #endregion

        #region Overrides
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is ValueComparisonDropDownData))
            {
                return false;
            }

            return (obj as ValueComparisonDropDownData).Operator.Equals(Operator);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // The caption comes from ValueComparisonType.Description, which is the same text
            // StringOperator on RegistryValueConfiguration returns.
            return ValueComparisonType.Description(Operator);
        }
        #endregion
    }
}
