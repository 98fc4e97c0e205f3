/*
 * Reports whether a rule name already exists in a configuration's group or user rule collection.
 */
using AM;

namespace AMConsole.Helper_Classes
{
    public enum SharedRuleType
    {
        Undefined = -1,
        GroupRules = 0,
        UserRules,
        DeviceRules,
        CustomRules,
        ScriptedRules,
        ProcessRules
    }

	public static class SharedRulesChecker
	{
		public static bool SharedRuleExists(SharedRuleType ruleType, Configuration config, string wantedRuleName, bool inSharedOnly = false)
		{
            dynamic collection = null;
            switch (ruleType)
            {
                case SharedRuleType.GroupRules:
                    collection = config.GroupRules;
                    break;
                case SharedRuleType.UserRules:
                    collection = config.UserRules;
                    break;

            }

            // Only GroupRules and UserRules select a collection. Any other type, or inSharedOnly
            // set to true, returns false. collection is dynamic, so Exists is bound at runtime.
            // For example, UserRules with inSharedOnly false returns
            // config.UserRules.Exists(name).
            if (collection != null && !inSharedOnly && collection.Exists(wantedRuleName))
                return true;

            return false;
        }
    }
}
