using System;
using System.Collections.Generic;
using System.Linq;
using ValroTro.Aom.Generic;
using AM;


namespace AMConsole.Helper_Classes
{
    /// <summary>
    /// Finds the rules that refer to a given privilege policy or application group, and fills in
    /// default privileges for a new privilege policy.
    /// </summary>
    public static class LibraryReferenceHelper
    {
        /// <summary>
        /// Sees if a URM Policy is used in a rule.
        /// </summary>
        /// <param name="config">The configuration to search.</param>
        /// <param name="policy">The URM Policy we are after</param>
        /// <param name="inUseList">A List of the Rules that the URM Policy is found in</param>
        public static void CheckURMPolicyInUse(Configuration config, URMPolicy policy, ref List<Rule> inUseList)
        {
            // The list passed in is added to and never cleared, so a caller can gather results
            // over several calls. A rule already in the list is not added a second time.
            ScanRulesForURMPolicies<AomMap<string, GroupRule>, GroupRule>(config.GroupRules, policy, inUseList);
            ScanRulesForURMPolicies<AomMap<string, DeviceRule>, DeviceRule>(config.DeviceRules, policy, inUseList);
            ScanRulesForURMPolicies<AomMap<string, CustomRule>, CustomRule>(config.CustomRules, policy, inUseList);
            ScanRulesForURMPolicies<AomMap<string, UserRule>, UserRule>(config.UserRules, policy, inUseList);
            ScanRulesForURMPolicies<AomMap<string, ScriptedRule>, ScriptedRule>(config.ScriptedRules, policy, inUseList);

            ScanRulesForURMPolicies<AomMap<string, ProcessRule>, ProcessRule>(config.ProcessRules, policy, inUseList);

        }

        /// <summary>
        /// Scans the rule dictionary for matching URM Policies.
        /// </summary>
        /// <typeparam name="T">The resulting dictionary type.</typeparam>
        /// <typeparam name="Z">The object type the generic holds.</typeparam>
        /// <param name="ruleDictionary">The dictionary containing the rules.</param>
        /// <param name="policy">The URM Policy to find.</param>
        /// <param name="inUseList">The list of rules in use.</param>
        private static void ScanRulesForURMPolicies<T, Z>(T ruleDictionary, URMPolicy policy, List<Rule> inUseList) where T : AomMap<string, Z> where Z : Rule
        {
            // A rule goes into the list once, even when several of its item collections match. The
            // Contains check does a linear search each time, so a list of n rules costs O(n) per
            // addition.
            foreach (Z currentRule in ruleDictionary)
            {
                Rule rule = currentRule;

                if (ScanRuleForMatches(rule.UserRightsRules.URMApplicationGroups, policy))
                {
                    if (!inUseList.Contains(rule))
                        inUseList.Add(rule);
                }
                if (ScanRuleForMatches(rule.UserRightsRules.URMFiles, policy))
                {
                    if (!inUseList.Contains(rule))
                        inUseList.Add(rule);
                }
                if (ScanRuleForMatches(rule.UserRightsRules.URMFolders, policy))
                {
                    if (!inUseList.Contains(rule))
                        inUseList.Add(rule);
                }
                if (ScanRuleForMatches(rule.UserRightsRules.URMSignatures, policy))
                {
                    if (!inUseList.Contains(rule))
                        inUseList.Add(rule);
                }
            }
        }

        /// <summary>
        /// Scans a URM rule collection for matches.
        /// </summary>
        /// <param name="collection">The dictionary containing the collection of URM rules.</param>
        /// <param name="obj">The object to find.</param>
        /// <returns>Returns <c>true</c> if a match has been found.</returns>
        private static bool ScanRuleForMatches(URMRuleItemPolicyDictionary collection, object obj)
        {
            // An empty collection gives false. The loop stops at the first match.
            bool returnValue = false;

            foreach (URMRuleItemPolicy item in collection)
            {
                URMRuleItemPolicy urmRuleItem = item;

                // Comparison uses Equals on the policy object, so the match is whatever equality
                // that type defines, not necessarily identity.
                if (urmRuleItem.Policy.PolicyObject.Equals(obj))
                {
                    returnValue = true;
                    break;
                }
            }

            return returnValue;

        }

        /// <summary>
        /// Unlike CheckURMPolicyInUse, this method always starts from a new list, so results from
        /// earlier calls are not kept.
        /// </summary>
        public static void CheckGroupInUse(Configuration config, ApplicationGroup group, out List<Rule> inUseList)
        {
            inUseList = new List<Rule>();

            ScanRulesForAppGroups<AomMap<string, GroupRule>, GroupRule>(config.GroupRules, group, inUseList);
            ScanRulesForAppGroups<AomMap<string, DeviceRule>, DeviceRule>(config.DeviceRules, group, inUseList);
            ScanRulesForAppGroups<AomMap<string, CustomRule>, CustomRule>(config.CustomRules, group, inUseList);
            ScanRulesForAppGroups<AomMap<string, UserRule>, UserRule>(config.UserRules, group, inUseList);
            ScanRulesForAppGroups<AomMap<string, ScriptedRule>, ScriptedRule>(config.ScriptedRules, group, inUseList);

            ScanRulesForAppGroups<AomMap<string, ProcessRule>, ProcessRule>(config.ProcessRules, group, inUseList);
            // Process rules go through the general scan above and also through this one. The
            // second scan covers their ApplicationGroupProcessItems, which the general scan does
            // not look at. The Contains checks stop a rule from being listed twice.
            ScanProcessRulesForAppGroup(config.ProcessRules, group, inUseList);

        }

        /// <summary>
        /// All groups are gathered into one list. A rule that uses more than one of the groups
        /// appears once.
        /// </summary>
        public static void CheckGroupInUse(Configuration config, List<ApplicationGroup> groups, out List<Rule> inUseList)
        {
            inUseList = new List<Rule>();
            foreach (var group in groups)
            {

                ScanRulesForAppGroups<AomMap<string, GroupRule>, GroupRule>(config.GroupRules, group, inUseList);
                ScanRulesForAppGroups<AomMap<string, DeviceRule>, DeviceRule>(config.DeviceRules, group, inUseList);
                ScanRulesForAppGroups<AomMap<string, CustomRule>, CustomRule>(config.CustomRules, group, inUseList);
                ScanRulesForAppGroups<AomMap<string, UserRule>, UserRule>(config.UserRules, group, inUseList);
                ScanRulesForAppGroups<AomMap<string, ScriptedRule>, ScriptedRule>(config.ScriptedRules, group, inUseList);

                ScanRulesForAppGroups<AomMap<string, ProcessRule>, ProcessRule>(config.ProcessRules, group, inUseList);
                ScanProcessRulesForAppGroup(config.ProcessRules, group, inUseList);
            }

        }


        /// <summary>
        /// Scans the rule dictionary for matching application groups.
        /// </summary>
        /// <typeparam name="T">The resulting dictionary type.</typeparam>
        /// <typeparam name="Z">The object type the generic holds.</typeparam>
        /// <param name="ruleDictionary">The dictionary containing the rules.</param>
        /// <param name="group">The application group to find.</param>
        /// <param name="inUseList">The list of rules in use.</param>
        private static void ScanRulesForAppGroups<T, Z>(T ruleDictionary, ApplicationGroup group, List<Rule> inUseList) where T : AomMap<string, Z> where Z : Rule
        {
            foreach (Z currentRule in ruleDictionary)
            {
                Rule rule = currentRule;

                foreach (URMRuleItemPolicy urmRuleItem in rule.UserRightsRules.URMApplicationGroups)
                {
                    // The 'as' cast gives null when the item is not an ApplicationGroupReference.
                    // The next line then dereferences that result.
                    ApplicationGroupReference appRef = urmRuleItem.Application as ApplicationGroupReference;
                    if ((appRef.GroupObject).Equals(group))
                    {
                        if (!inUseList.Contains(rule))
                            inUseList.Add(rule);
                    }

                }

                foreach (ApplicationGroupReference appRef in rule.SelfElevationRules.SelfElevationGroups)
                {
                    if (appRef.GroupObject.Equals(group))
                    {
                        if (!inUseList.Contains(rule))
                            inUseList.Add(rule);
                    }
                }

                foreach (ApplicationGroupReference appRef in rule.AccessibleApplicationGroups)
                {
                    if (appRef.GroupObject.Equals(group))
                    {
                        if (!inUseList.Contains(rule))
                            inUseList.Add(rule);
                    }
                }

                foreach (ApplicationGroupReference appRef in rule.ProhibitedApplicationGroups)
                {
                    if (appRef.GroupObject.Equals(group))
                    {
                        if (!inUseList.Contains(rule))
                            inUseList.Add(rule);
                    }
                }
            }
        }

        /// <summary>
        /// Scans the process rule dictionary for matching application groups.
        /// </summary>
        /// <param name="processRuleDictionary">The dictionary containing the rules.</param>
        /// <param name="group">The application group to find.</param>
        /// <param name="inUseList">The list of rules in use.</param>
        private static void ScanProcessRulesForAppGroup(ProcessRuleDictionary processRuleDictionary, ApplicationGroup group, List<Rule> inUseList)
        {
            foreach (ProcessRule currentRule in processRuleDictionary)
            {
                ProcessRule rule = currentRule;

                foreach (ApplicationGroupReference appRef in rule.ApplicationGroupProcessItems)
                {
                    if (appRef.GroupObject.Equals(group))
                    {
                        if (!inUseList.Contains(rule))
                            inUseList.Add(rule);
                    }
                }
            }
        }

        /// <summary>
        /// To build the default privileges for a new URM Policy.
        /// </summary>
        /// <param name="policy">The policy to use.</param>
        public static void BuildDefaultPrivileges(URMPolicy policy)
        {
            // Makes one Grant privilege for each enum name. Enum.Parse turns the name back into
            // its value. When two names share a value, both still get an entry.
            foreach (string name in Enum.GetNames(typeof(URMPrivilegeConstant)))
            {
                URMPrivilegeConstant privilegeAction = (URMPrivilegeConstant)Enum.Parse(typeof(URMPrivilegeConstant), name);

                // REMOTEDISPLAY is always left out, so a new policy never gets a default privilege
                // for it.
                if (privilegeAction != URMPrivilegeConstant.REMOTEDISPLAY) // hide the Terminal Privilege for non-server admin tools
                {
                    URMPrivilege newPrivilege = URMPrivilege.ManufactureInstance();
                    newPrivilege.Name = name;
                    newPrivilege.Privilege = privilegeAction;
                    newPrivilege.Action = URMPrivilegeAction.Enable;
                    // Each privilege is stored under its enum name as the key.
                    policy.PrivilegeActions.Add(newPrivilege, true);
                }
            }
        }
    }
}
