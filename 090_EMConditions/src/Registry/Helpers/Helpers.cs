/*
 * Supplies, for each kind of registry value, the comparison operators it offers and the display
 * text of each operator. It also provides a WinForms binding that wraps a RegValueType in a
 * drop-down item on its way to the control and unwraps it on the way back. The item class compares
 * equal by Type, so a freshly wrapped value matches an item already in the list, and its ToString
 * supplies the text shown. Each operator property builds a new list on every read, so callers
 * never share or change one instance.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace EMConditions.Registry.Helpers
{
    public static class ValueComparisonType
    {
        /// <summary>
        /// The full set of eleven operators.
        /// </summary>
        public static IEnumerable<ValueComparisonOperator> AllOperators => new List<ValueComparisonOperator>
                                                                                     {
                                                                                         ValueComparisonOperator.Exist,
                                                                                         ValueComparisonOperator.NotExist,
                                                                                         ValueComparisonOperator.ValueTypeExist,
                                                                                         ValueComparisonOperator.Equal,
                                                                                         ValueComparisonOperator.NotEqual,
                                                                                         ValueComparisonOperator.LessThan,
                                                                                         ValueComparisonOperator.LessThanOrEqual,
                                                                                         ValueComparisonOperator.GreaterThan,
                                                                                         ValueComparisonOperator.GreaterThanOrEqual,
                                                                                         ValueComparisonOperator.Contains,
                                                                                         ValueComparisonOperator.NotContains
                                                                                     };

        /// <summary>
        /// Binary values offer only the existence and equality operators, with no ordering or
        /// containment.
        /// </summary>
        public static IEnumerable<ValueComparisonOperator> BinaryOperators => new List<ValueComparisonOperator>
                                                                                      {
                                                                                          ValueComparisonOperator.Exist,
                                                                                          ValueComparisonOperator.NotExist,
                                                                                          ValueComparisonOperator.ValueTypeExist,
                                                                                          ValueComparisonOperator.Equal,
                                                                                          ValueComparisonOperator.NotEqual
                                                                                      };

        /// <summary>
        /// DWORD and QWORD values add the four ordering operators but have no containment
        /// operators.
        /// </summary>
        public static IEnumerable<ValueComparisonOperator> DwordQwordOperators => new List<ValueComparisonOperator>
                                                                                          {
                                                                                              ValueComparisonOperator.Exist,
                                                                                              ValueComparisonOperator.NotExist,
                                                                                              ValueComparisonOperator.ValueTypeExist,
                                                                                              ValueComparisonOperator.Equal,
                                                                                              ValueComparisonOperator.NotEqual,
                                                                                              ValueComparisonOperator.LessThan,
                                                                                              ValueComparisonOperator.LessThanOrEqual,
                                                                                              ValueComparisonOperator.GreaterThan,
                                                                                              ValueComparisonOperator.GreaterThanOrEqual
                                                                                          };

        /// <summary>
        /// Multi-string values add Contains and NotContains but have no ordering operators.
        /// </summary>
        public static IEnumerable<ValueComparisonOperator> MultiSzOperators => new List<ValueComparisonOperator>
                                                                                        {
                                                                                            ValueComparisonOperator.Exist,
                                                                                            ValueComparisonOperator.NotExist,
                                                                                            ValueComparisonOperator.ValueTypeExist,
                                                                                            ValueComparisonOperator.Equal,
                                                                                            ValueComparisonOperator.NotEqual,
                                                                                            ValueComparisonOperator.Contains,
                                                                                            ValueComparisonOperator.NotContains
                                                                                        };

        /// <summary>
        /// Holds the same five operators as BinaryOperators, but lists ValueTypeExist before
        /// NotExist; the order of the list is the order in which callers receive them.
        /// </summary>
        public static IEnumerable<ValueComparisonOperator> SzOperators => new List<ValueComparisonOperator>
                                                                                     {
                                                                                         ValueComparisonOperator.Exist,
                                                                                         ValueComparisonOperator.ValueTypeExist,
                                                                                         ValueComparisonOperator.NotExist,
                                                                                         ValueComparisonOperator.Equal,
                                                                                         ValueComparisonOperator.NotEqual
                                                                                     };

        /// <summary>
        /// Maps each operator to its resource text. Any value not listed falls back to the Exists
        /// text.
        /// </summary>
        public static string Description(this ValueComparisonOperator @operator)
        {
            switch (@operator)
            {
                case ValueComparisonOperator.Exist:
                    return Resources.Exists;
                case ValueComparisonOperator.ValueTypeExist:
                    return Resources.ValueTypeExist;
                case ValueComparisonOperator.NotExist:
                    return Resources.DoesNotExist;
                case ValueComparisonOperator.Equal:
                    return Resources.EqualTo;
                case ValueComparisonOperator.NotEqual:
                    return Resources.NotEqualTo;
                case ValueComparisonOperator.LessThan:
                    return Resources.LessThan;
                case ValueComparisonOperator.LessThanOrEqual:
                    return Resources.LessThanOrEqualTo;
                case ValueComparisonOperator.GreaterThan:
                    return Resources.GreaterThan;
                case ValueComparisonOperator.GreaterThanOrEqual:
                    return Resources.GreaterThanOrEqualTo;
                case ValueComparisonOperator.Contains:
                    return Resources.Contains;
                case ValueComparisonOperator.NotContains:
                    return Resources.NotContains;
                default:
                    return Resources.Exists;
            }
        }
    }

    /// <summary>
    /// Binding for a RegValueType property shown in a drop-down of ValueTypeDropDownData items.
    /// </summary>
    public class ValueTypeBinding : Binding
    {
        public ValueTypeBinding(string propertyName, object dataSource, string dataMember, bool formattingEnabled, DataSourceUpdateMode dataSourceUpdateMode) : base (propertyName, dataSource, dataMember, formattingEnabled, dataSourceUpdateMode)
        {
        }

        /// <summary>
        /// Source to control: the source value must be a RegValueType for this unboxing cast to
        /// succeed.
        /// </summary>
        protected override void OnFormat(ConvertEventArgs cevent)
        {
            cevent.Value = new ValueTypeDropDownData((RegValueType)cevent.Value);
            base.OnFormat(cevent);
        }

        /// <summary>
        /// Control to source: an item is unwrapped to its Type, and any other value reaches the
        /// base class unchanged.
        /// </summary>
        protected override void OnParse(ConvertEventArgs cevent)
        {
            if (cevent.Value is ValueTypeDropDownData)
            {
                cevent.Value = ((ValueTypeDropDownData)cevent.Value).Type;
            }
            base.OnParse(cevent);
        }
    }

    /// <summary>
    /// Drop-down item wrapping one RegValueType; the editor shows its ToString text.
    /// </summary>
    public class ValueTypeDropDownData
    {
        public ValueTypeDropDownData(RegValueType type)
        {
            Type = type;
        }

        public RegValueType Type { get; set; }

        /// <summary>
        /// Returns false for null or any other type; otherwise two items match when their Type
        /// values are equal, even as separate instances.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is ValueTypeDropDownData))
            {
                return false;
            }
            return ((ValueTypeDropDownData)obj).Type.Equals(Type);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// The display text comes from RegistryValueTypes.Description for the wrapped type.
        /// </summary>
        public override string ToString()
        {
            return RegistryValueTypes.Description(Type);
        }
    }
}
