/*
 * Imports a packaged configuration. The bytes are unpacked into a fresh application object model,
 * then items and settings for features hidden by FeatureVisibility are stripped. The resulting
 * configuration and auditing XML are handed back through ref parameters.
 * TransformConfigurationObjectModel sets the order: general settings, custom rules, the five rule
 * sets, change request contact details, library groups, and finally privilege policies, whose rule
 * references are repointed or deleted before the policies themselves are removed. The only
 * instance state is the list of removed groups.
 */
using System;
using System.IO;
using AM;
using AM.Utilities;
using System.Collections.Generic;
using AMConsole.Helper_Classes;
using Common.Deployment;
using System.Linq;

namespace AMConsole
{
    class UWMPackageImporter
    {
        #region UWM Import Methods

        /// <summary>
        /// Returns false when unpacking, transforming or reading XML throws, or when either XML
        /// string is null or empty; otherwise it returns true. The stream is read-only over the
        /// given bytes, and the object model is disposed before the method returns.
        /// </summary>
        internal bool ImportUWMPackage(byte[] configFileBytes, ref string configXml, ref string auditingXml)
        {
            const bool retVal = true;

            try
            {
                using (MemoryStream configMs = new MemoryStream(configFileBytes, false)) // open the selected .uwmpackage file
                {
                    PackageManager configUWMPackageMgr = new PackageManager(); // create a package manager to unpackage it
                    using (AM.ObjectModel.Application importedObjectModel = new AM.ObjectModel.Application())
                    {
                        // unpackage it to an empty object model 
                        configUWMPackageMgr.ReadPackage(configMs, importedObjectModel);

                        // The transform returns true on every path, so the XML is always read once
                        // the package has been read.
                        if (TransformConfigurationObjectModel(importedObjectModel))
                        {
                            // get the configuration as an xml string
                            configXml = importedObjectModel.Configuration.Xml;
                            auditingXml = importedObjectModel.Auditing.Xml;
                            // Both ref parameters have already been assigned when this branch
                            // returns false.
                            if (string.IsNullOrEmpty(configXml) || string.IsNullOrEmpty(auditingXml))
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception becomes a false result and is not rethrown.
                return false;
            }

            return retVal;
        }

        /// <summary>
        /// Works in three separate passes over the library groups, so each pass sees the changes
        /// made by the one before it.
        /// </summary>
        private void ProcessLibraryGroups(Configuration config)
        {
            foreach (ApplicationGroup appGroup in config.ApplicationGroups)
            {
                if (!FeatureVisibility.NetworkItemsEnabled || !FeatureVisibility.ANACEnabled) 
                {
                    appGroup.NetworkConnections.Clear();
                }

                if (!FeatureVisibility.WindowsStoreAppItemsEnabled) 
                {
                    appGroup.WindowsStoreApps.Clear();
                    appGroup.WindowsStorePublishers.Clear();
                }
            }

            // Emptiness is tested only after the clearing above. A group that held nothing but
            // now-cleared network or store entries counts as empty, and every rule reference to it
            // is deleted.
            foreach (ApplicationGroup appGroup in config.ApplicationGroups)
            {
                RemoveGroupReferencesIfEmpty(config, appGroup);
            }

            AppGroupsList = new List<ApplicationGroup>();
            foreach (ApplicationGroup appGroup in config.ApplicationGroups)
            {
                // After those deletions, a group that is empty and has no remaining rule
                // references is queued for removal. A group that is still referenced stays, even
                // if it is empty.
                LibraryReferenceHelper.CheckGroupInUse(config, appGroup, out List<Rule> references);
                if (references.Count == 0 && IsGroupEmpty(appGroup))
                {
                    AppGroupsList.Add(appGroup);
                }
            }

            // Removal happens after the loop, so ApplicationGroups is not changed while it is
            // being enumerated.
            AppGroupsList.ForEach(g => { config.ApplicationGroups.Remove(g); });
        }

        /// <summary>
        /// Removes every user-defined privilege policy. Rule references to a policy whose only
        /// action drops membership for the checked SID are kept and repointed to a fixed built-in
        /// policy name. All other references to user-defined policies are removed from their owning
        /// collections. For example, with a drop-only policy A and another policy B, items using A
        /// move to the built-in policy, items using B are deleted, and both A and B are removed.
        /// </summary>
        private static void ProcessPrivilegePolicies(Configuration config)
        {
            List<Tuple<URMRuleItemPolicy, URMRuleItemPolicyDictionary>> policyReferences = new List<Tuple<URMRuleItemPolicy, URMRuleItemPolicyDictionary>>();

            // first look for the policies that have references to the policies being deleted
            foreach (URMPolicy policy in config.URMPolicies)
            {
                if (policy.PolicyType == URMPolicyType.UserDefined)
                {
                    // Each reference is stored with the collection that holds it, so it can later
                    // be removed from that collection.
                    RulesScanner.CheckForURMPrivilegePolicyReferences(config, policy, (pol, collection) => { policyReferences.Add(new Tuple<URMRuleItemPolicy, URMRuleItemPolicyDictionary>(pol, collection)); });
                }
            }

            // get the narrow set of policies to be deleted
            URMPolicyDictionary configurationPolicies = config.URMPolicies;
            GetDropAdminMembershipPolicies(configurationPolicies, out List<string> dropAdminPolicyNames);

            // Check for any references to privilege policies that are considered worthy of keeping ...
            foreach (var policy in policyReferences.ToList())
            {
                // The loop walks a copy made by ToList, which allows kept references to be removed
                // from policyReferences inside it.
                if (dropAdminPolicyNames.Any(p => p.Equals(policy.Item1.Policy.Policy)))
                {
                    policy.Item1.Policy.Policy = "516A5D5B-685C-49C3-A4FC-3A54BF6CC392\\BUILTINADMINRESTRICT";
                    policyReferences.Remove(policy);
                }
            }

            // ... and delete references if the policy is going to be deleted ...
            policyReferences.ForEach(pr => { pr.Item2.Remove(pr.Item1); });

            // User-defined policies are gathered first and removed afterwards, so
            // config.URMPolicies is not changed during enumeration.
            List<URMPolicy> policies = new List<URMPolicy>();
            foreach (URMPolicy p in config.URMPolicies)
            {
                if (p.PolicyType == URMPolicyType.UserDefined)
                {
                    policies.Add(p);
                }
            }

            // ... and delete the policies
            policies.ForEach(pr => { config.URMPolicies.Remove(pr); });
        }

        private static void GetDropAdminMembershipPolicies(URMPolicyDictionary policyDictionary, out List<string> dropAdminPolicies)
        {
            dropAdminPolicies = new List<string>();

            foreach (URMPolicy p in policyDictionary)
            {
                // Short-circuit evaluation confirms there is exactly one action before index 0 is
                // read, so policies with zero or several actions are never indexed. The SID
                // comparison ignores case.
                if (p.PolicyType == URMPolicyType.UserDefined &&
                    p.GroupMembershipActions.ArrayView.Count == 1 && // we're looking for policies that contain only one behaviour item
                    p.GroupMembershipActions.ArrayView[0].Action == URMGroupAction.Drop && // with an action of 'Remove' ...
                    p.GroupMembershipActions.ArrayView[0].SID.Equals("S-1-5-32-544", StringComparison.CurrentCultureIgnoreCase)) // ...  applying to SID 'S-1-5-32-544'
                {
                    dropAdminPolicies.Add(p.Name);
                }
            }
        }

        /// <summary>
        /// Changes each rule in place, clearing settings and items for hidden features. Rules that
        /// use no hidden feature are left as they were.
        /// </summary>
        private static void ProcessRuleSet<T>(ValroTro.Aom.Generic.AomArray<T> ruleSet) where T : Rule
        {
            foreach (T rule in ruleSet)
            {
            	if (!FeatureVisibility.PolicyChangeRequestEnabled)
            	{
            		rule.PolicyChangeRequestRuleSettings.AllowLinkFromAccessDenied = false;
            		rule.PolicyChangeRequestRuleSettings.EmailRequestsEnabled = false;
            		rule.PolicyChangeRequestRuleSettings.ImmediateRequestsEnabled = false;
            		rule.PolicyChangeRequestRuleSettings.ShowContextMenuItem = false;
            		rule.PolicyChangeRequestRuleSettings.ShowDesktopIcon = false;
            	}
            	
            	if (!FeatureVisibility.TrustedVendorsRulesNodeEnabled)
            	{
                    rule.TrustedVendors.Clear();
            	}
            	
            	if (!FeatureVisibility.WindowsStoreAppItemsEnabled) 
            	{
            		rule.AccessibleWindowsStoreApps.Clear();
            		rule.AccessibleWindowsStorePublishers.Clear();
            		rule.ProhibitedWindowsStoreApps.Clear();
            		rule.ProhibitedWindowsStorePublishers.Clear();
            	}

                if (!FeatureVisibility.BrowserControlWebInstallationEnabled)
                {
                    rule.UserRightsRules.URMElevatedHost.Clear();
                    rule.UserRightsRules.URMWebInstallations.Clear();
                }

                // Network connections are cleared when either network items or ANAC is hidden.
                if (!FeatureVisibility.NetworkItemsEnabled || !FeatureVisibility.ANACEnabled)
                {
                    rule.AccessibleNetworkConnections.Clear();
                    rule.ProhibitedNetworkConnections.Clear();
                }
            }
        }

        /// <summary>
        /// Remove the group reference rules if the group being referenced is actually empty.
        /// This will aid in the reset of unwanted result handling data.
        /// </summary>
        /// <param name="config">configuration</param>
        /// <param name="group">group to check</param>
        private static void RemoveGroupReferencesIfEmpty(Configuration config, ApplicationGroup group)
        {
            // Only an empty group triggers the scan that deletes every rule reference to it.
            if (IsGroupEmpty(group))
            {
                RulesScanner.ScanRulesToDeleteAllAppGroupReferences(config, group);
            }
        }

        /// <summary>
        /// A group counts as empty only when all seven item collections have zero entries.
        /// </summary>
        private static bool IsGroupEmpty(ApplicationGroup group)
        {
            // determine if the group is truly empty and additional rule entries should be removed
            return group.Drives.Count == 0 && group.Files.Count == 0 && group.Folders.Count == 0 &&
                   group.SignatureFiles.Count == 0 && group.NetworkConnections.Count == 0 &&
                   group.WindowsStoreApps.Count == 0 && group.WindowsStorePublishers.Count == 0;
        }

        /// <summary>
        /// Resetting top-level configuration settings.
        /// </summary>
        /// <param name="config">configuration</param>
        private static void ResetGeneralSettings(Configuration config)
        {
            // Reset 'General Settings/Rights Discovery'
            if (!FeatureVisibility.PrivilegeDiscoveryModeEnabled)
            {
                // ensure the value is defaulted to its default
                config.PDMConfiguration.ClearAttribute(nameof(PDMConfigurationInfo.RightsDiscoveryEnabled));
                config.PDMConfiguration.RightsDiscoveryEnabled = false;
            }

            // Reset 'General Settings/Execution Control/Reset Ext Filtering'
            if (!FeatureVisibility.ExtensionFilteringEnabled)
            {
                config.DefaultRules.DoExtensionFiltering = false;
                // With extension filtering hidden, filtering is turned off, its scope attribute is
                // cleared and the extension list is emptied.
                config.DefaultRules.ClearAttribute(nameof(DefaultRules.ExtensionFilteringScope));
                config.DefaultRules.FileExtensions.Clear();
            }

            // Overwritten in both directions, so the imported ANAC flag never survives and always
            // matches FeatureVisibility.
            config.DefaultRules.ANACEnabled = FeatureVisibility.ANACEnabled;

            // Reset 'General Settings/Change Tracking'
            if (!FeatureVisibility.ChangeTrackingEnabled)
            {
                config.Info.ChangeTrackingEnabled = false;
            }

            // Reset 'General Settings/Archiving Settings/Actions/Enable Archiving'
            if (!FeatureVisibility.ArchivingEnabled)
            {
                config.ArchivingSettings.ArchivingEnabled = false;
            }

            // Remove other settings that are no longer visible
            var customSettings = new CustomSettings();
            // Keeps only engineering keys whose name CustomSettings knows; a key with any other
            // name is dropped.
            config.EngineeringKeys.Remove(k => !customSettings.SettingExists(k.Name));
        }

        /// <summary>
        /// Changes the given model in place and returns true on every path.
        /// </summary>
        private bool TransformConfigurationObjectModel(AM.ObjectModel.Application acObjectModel)
        {
            Configuration config = acObjectModel.Configuration;

            // Cleans the whole config document of invisible configuration items before
            // processing rule sets.
            ResetGeneralSettings(config);

            if (!FeatureVisibility.CustomRulesEnabled)
            {
                config.CustomRules.Clear();
            }

            // Bulk process the rule sets to remove invisible configuration items
            ProcessRuleSet(config.UserRules.ArrayView);
            ProcessRuleSet(config.GroupRules.ArrayView);
            ProcessRuleSet(config.DeviceRules.ArrayView);
            ProcessRuleSet(config.ScriptedRules.ArrayView);
            ProcessRuleSet(config.ProcessRules.ArrayView);

            // Cleanup the configuration
            if (!FeatureVisibility.PolicyChangeRequestEnabled)
            {
                // With change requests hidden, the contact mail address, help desk number and
                // shared key are blanked as well.
                config.OnDemandConfigChangeSettings.MailToAddress = string.Empty;
                config.OnDemandConfigChangeSettings.HelpDeskPhoneNumber = string.Empty;
                config.OnDemandConfigChangeSettings.SharedKey = string.Empty;
            }

            // Groups are processed after all rule sets are trimmed and before privilege policies.
            ProcessLibraryGroups(config);

            ProcessPrivilegePolicies(config);

            return true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Recreated on each ProcessLibraryGroups call; it holds the groups that call removed.
        /// </summary>
        private List<ApplicationGroup> AppGroupsList;
        #endregion
    }
}
