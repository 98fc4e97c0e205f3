/*
 * Connects a KeyComparisonOperator property to a drop-down editor. Formatting wraps the operator
 * in a KeyComparisonDropDownData, whose ToString supplies the caption. Parsing unwraps a selected
 * wrapper back to its operator and leaves any other value as it is. The wrapper's Equals compares
 * only Operator, so a wrapper created on each format equals any other wrapper that holds the same
 * operator.
 */
using System.Windows.Forms;

namespace EMConditions.Registry.Helpers
{
    public class KeyComparisonBinding : Binding
    {
        public KeyComparisonBinding(string propertyName, object dataSource, string dataMember, bool formattingEnabled, DataSourceUpdateMode dataSourceUpdateMode) : base(propertyName, dataSource, dataMember, formattingEnabled, dataSourceUpdateMode)
        {
        }

        protected override void OnFormat(ConvertEventArgs cevent)
        {
            cevent.Value = new KeyComparisonDropDownData((KeyComparisonOperator)cevent.Value);
            base.OnFormat(cevent);
        }

        protected override void OnParse(ConvertEventArgs cevent)
        {
            if (cevent.Value is KeyComparisonDropDownData)
            {
                cevent.Value = (cevent.Value as KeyComparisonDropDownData).Operator;
            }

            base.OnParse(cevent);
        }
    }

    public class KeyComparisonDropDownData
    {
        public KeyComparisonDropDownData(KeyComparisonOperator @operator)
        {
            Operator = @operator;
        }

        #region Properties
        public KeyComparisonOperator Operator { get; set; }
        #endregion

        #region Overrides
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is KeyComparisonDropDownData))
            {
                return false;
            }

            return (obj as KeyComparisonDropDownData).Operator.Equals(Operator);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // The caption comes from KeyComparisonType.Description, so any operator other than
            // Exist, NotExist and Contains shows the RegistryKeyExists text.
            return KeyComparisonType.Description(Operator);
        }
        #endregion
    }
}
