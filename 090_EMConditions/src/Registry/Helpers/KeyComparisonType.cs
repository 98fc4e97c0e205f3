/*
 * Gives the resource caption for a KeyComparisonOperator. Exist, NotExist and Contains each have
 * their own text, and any other value falls back to the RegistryKeyExists resource.
 */
namespace EMConditions.Registry.Helpers
{
    public static class KeyComparisonType
    {
        public static string Description(this KeyComparisonOperator conditions)
        {
            switch (conditions)
            {
                case KeyComparisonOperator.Exist:
                    return Resources.Exists;
                case KeyComparisonOperator.NotExist:
                    return Resources.DoesNotExist;
                case KeyComparisonOperator.Contains:
                    return Resources.RegistryKeyContainsSubKeys;
                default:
                    return Resources.RegistryKeyExists;
            }
        }
    }
}
