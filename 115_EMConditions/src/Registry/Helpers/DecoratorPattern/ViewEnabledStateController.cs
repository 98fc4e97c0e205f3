using EMConditions.Registry.Helpers;

namespace EMConditions.Registry.Helpers.DecoratorPattern
{
    /// <summary>
    /// Base of the registry value pages and value editors: turns the chosen comparison operator
    /// into the enabled state of the value entry and of the value type choice. Each page decides
    /// which of its controls the two states drive.
    /// </summary>
    public abstract class ViewEnabledStateController
    {
        private bool _ValueTypeEnabled = true;

        /// <summary>
        /// Enables the entry of the value to compare with.
        /// </summary>
        protected abstract bool ValueEnabled { set; }

        /// <summary>
        /// Enables the value type choice; pages that show one override this.
        /// </summary>
        protected virtual bool ValueTypeEnabled
        {
            get { return _ValueTypeEnabled; }
            set { _ValueTypeEnabled = value; }
        }

        /// <summary>
        /// Exist and NotExist test only the value name, so neither the value nor its type is
        /// entered; ValueTypeExist tests the name and type; every other operator compares the
        /// value, so both are entered.
        /// </summary>
        protected void HandleOperatorOptionChange(ValueComparisonOperator comparisonOperator)
        {
            switch (comparisonOperator)
            {
                case ValueComparisonOperator.Exist:
                case ValueComparisonOperator.NotExist:
                    ValueEnabled = false;
                    ValueTypeEnabled = false;
                    break;
                case ValueComparisonOperator.ValueTypeExist:
                    ValueEnabled = false;
                    ValueTypeEnabled = true;
                    break;
                default:
                    ValueEnabled = true;
                    ValueTypeEnabled = true;
                    break;
            }
        }
    }
}
