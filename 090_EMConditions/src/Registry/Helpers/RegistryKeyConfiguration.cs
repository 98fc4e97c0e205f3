/*
 * Condition model for a registry key test; it adds a comparison operator to the inherited root key
 * and subkey. StringCondition reads as the operator's caption and writes from an operator name,
 * ignoring text that does not parse.
 */
namespace EMConditions.Registry.Helpers
{
    public class RegistryKeyConfiguration : RegistryConditionConfiguration
    {
        #region Properties
        private KeyComparisonOperator _Condition;

        public KeyComparisonOperator Condition 
        {
            get { return _Condition; }
            set { SetProperty(@"Condition", ref _Condition, value); }
        }

        public string StringCondition 
        {
            get 
            {
                return KeyComparisonType.Description(Condition);
            }

            set 
            {
                if (TryParse<KeyComparisonOperator>(value, out var conditionValue)) 
                {
                    Condition = conditionValue;
                }
            }
        }
        #endregion
    }
}
