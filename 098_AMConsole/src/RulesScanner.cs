/*
 * Walks the group, device, custom, user, scripted and process rule maps of a configuration to find
 * or strip references. One pass reports each URM policy item whose policy object equals a given
 * policy to a caller's callback. The other removes every reference to an application group from
 * each rule's accessible, prohibited, self-elevation and URM group lists, plus the process items
 * of process rules. Generic helpers let one body serve all six maps.
 */
using AM;
using System;
using System.Collections.Generic;

namespace AMConsole
{
    internal static class RulesScanner
    {
        /// <summary>
        /// Only the four URM lists are searched (groups, files, folders and signatures), and the
        /// callback may fire several times for one rule or one collection.
        /// </summary>
        internal static void CheckForURMPrivilegePolicyReferences(Configuration config, URMPolicy policy, Action<URMRuleItemPolicy, URMRuleItemPolicyDictionary> callback)
        {
            ScanRulesForURMPolicyReferences<ValroTro.Aom.Generic.AomMap<string, GroupRule>, GroupRule>(config.GroupRules, policy, callback);
            ScanRulesForURMPolicyReferences<ValroTro.Aom.Generic.AomMap<string, DeviceRule>, DeviceRule>(config.DeviceRules, policy, callback);
            ScanRulesForURMPolicyReferences<ValroTro.Aom.Generic.AomMap<string, CustomRule>, CustomRule>(config.CustomRules, policy, callback);
            ScanRulesForURMPolicyReferences<ValroTro.Aom.Generic.AomMap<string, UserRule>, UserRule>(config.UserRules, policy, callback);
            ScanRulesForURMPolicyReferences<ValroTro.Aom.Generic.AomMap<string, ScriptedRule>, ScriptedRule>(config.ScriptedRules, policy, callback);
            ScanRulesForURMPolicyReferences<ValroTro.Aom.Generic.AomMap<string, ProcessRule>, ProcessRule>(config.ProcessRules, policy, callback);
        }

        internal static void ScanRulesToDeleteAllAppGroupReferences(Configuration config, ApplicationGroup group)
        {
            ScanRulesToDeleteAppGroupReferences<ValroTro.Aom.Generic.AomMap<string, GroupRule>, GroupRule>(config.GroupRules, group);
            ScanRulesToDeleteAppGroupReferences<ValroTro.Aom.Generic.AomMap<string, DeviceRule>, DeviceRule>(config.DeviceRules, group);
            ScanRulesToDeleteAppGroupReferences<ValroTro.Aom.Generic.AomMap<string, CustomRule>, CustomRule>(config.CustomRules, group);
            ScanRulesToDeleteAppGroupReferences<ValroTro.Aom.Generic.AomMap<string, UserRule>, UserRule>(config.UserRules, group);
            ScanRulesToDeleteAppGroupReferences<ValroTro.Aom.Generic.AomMap<string, ScriptedRule>, ScriptedRule>(config.ScriptedRules, group);
            ScanRulesToDeleteAppGroupReferences<ValroTro.Aom.Generic.AomMap<string, ProcessRule>, ProcessRule>(config.ProcessRules, group);


            // Process rules are scanned a second time because ApplicationGroupProcessItems exists
            // only on ProcessRule and the generic helper cannot reach it.
            foreach (ProcessRule rule in config.ProcessRules)
            {
                // Matches are gathered first and removed after the loop, so the collection is not
                // changed while it is being enumerated.
                List<ApplicationGroupReference> list = new List<ApplicationGroupReference>();

                foreach (ApplicationGroupReference appGroupRef in rule.ApplicationGroupProcessItems)
                {
                    if (appGroupRef.GroupObject.Equals(group))
                    {
                        list.Add(appGroupRef);
                    }
                }

                list.ForEach(delegate (ApplicationGroupReference gr)
                {
                    rule.ApplicationGroupProcessItems.Remove(gr);
                });
            }
        }

        private static void ScanRuleForPolicyReference(URMRuleItemPolicyDictionary collection, object obj, Action<URMRuleItemPolicy, URMRuleItemPolicyDictionary> callback)
        {
            foreach (URMRuleItemPolicy policyItem in collection)
            {
                // The item's PolicyObject is compared with the URMPolicy passed in as object, so
                // its Equals decides what counts as a reference.
                if (policyItem.Policy.PolicyObject.Equals(obj))
                {
                    callback(policyItem, collection);
                }
            }
        }

        /// <summary>
        /// The constraint ties the map type T to its rule type Z, so each foreach yields typed
        /// rules.
        /// </summary>
        private static void ScanRulesForURMPolicyReferences<T, Z>(T ruleDictionary, URMPolicy policy, Action<URMRuleItemPolicy, URMRuleItemPolicyDictionary> callback)
            where T : ValroTro.Aom.Generic.AomMap<string, Z>
            where Z : Rule
        {
            foreach (Z rule in ruleDictionary)
            {
                ScanRuleForPolicyReference(rule.UserRightsRules.URMApplicationGroups, policy, callback);
                ScanRuleForPolicyReference(rule.UserRightsRules.URMFiles, policy, callback);
                ScanRuleForPolicyReference(rule.UserRightsRules.URMFolders, policy, callback);
                ScanRuleForPolicyReference(rule.UserRightsRules.URMSignatures, policy, callback);

            }
        }

        /// <summary>
        /// For each rule, the group is cleared from four lists in turn, each with the same
        /// collect-then-remove pattern.
        /// </summary>
        private static void ScanRulesToDeleteAppGroupReferences<T, Z>(T ruleDictionary, ApplicationGroup group)
            where T : ValroTro.Aom.Generic.AomMap<string, Z>
            where Z : Rule
        {
            foreach (Z rule in ruleDictionary)
            {
                List<ApplicationGroupReference> list = new List<ApplicationGroupReference>();

                foreach (ApplicationGroupReference appGroupRef in rule.AccessibleApplicationGroups)
                {
                    if (appGroupRef.GroupObject.Equals(group))
                    {
                        list.Add(appGroupRef);
                    }
                }

                list.ForEach(delegate (ApplicationGroupReference gr)
                {
                    rule.AccessibleApplicationGroups.Remove(gr);
                });

                // Clearing stops matches from the accessible list from being passed to the
                // prohibited list's Remove.
                list.Clear();

                foreach (ApplicationGroupReference appGroupRef in rule.ProhibitedApplicationGroups)
                {
                    if (appGroupRef.GroupObject.Equals(group))
                    {
                        list.Add(appGroupRef);
                    }
                }

                list.ForEach(delegate (ApplicationGroupReference gr)
                {
                    rule.ProhibitedApplicationGroups.Remove(gr);
                });

                list.Clear();

                foreach (ApplicationGroupReference appGroupRef in rule.SelfElevationRules.SelfElevationGroups)
                {
                    if (appGroupRef.GroupObject.Equals(group))
                    {
                        list.Add(appGroupRef);
                    }
                }

                list.ForEach(delegate (ApplicationGroupReference gr)
                {
                    rule.SelfElevationRules.SelfElevationGroups.Remove(gr);
                });

                // URM entries are URMRuleItemPolicy wrappers rather than group references, so they
                // need a list of their own.
                var URMList = new List<URMRuleItemPolicy>();

                foreach (URMRuleItemPolicy ruleItem in rule.UserRightsRules.URMApplicationGroups)
                {
                    // Entries whose Application is not an ApplicationGroupReference are skipped by
                    // the pattern match, and for a match the whole wrapper entry is removed, not
                    // just its reference.
                    if (ruleItem.Application is ApplicationGroupReference appGroupRef && appGroupRef.GroupObject.Equals(group))
                    {
                        URMList.Add(ruleItem);
                    }
                }

                URMList.ForEach(delegate (URMRuleItemPolicy gr)
                {
                    rule.UserRightsRules.URMApplicationGroups.Remove(gr);
                });
            }
        }
    }
}
