/*
 * Lets a user choose application groups in a selection dialog and brings a rule's stored group
 * list in line with that choice. Groups that were deselected are removed, new ones are added and
 * changed settings are written back, each step inside a monitored transaction from the application
 * group dictionary's transaction manager. There are two parallel paths: one works on plain group
 * references, and the other works on URM rule items that wrap a group reference together with a
 * policy and options. After OK, only the groups added in that call are checked for content the
 * list type does not support, and a warning may follow. Cancelling returns null before anything is
 * changed.
 */
namespace AMConsole.Utilities
{
    using AM;
    using AM.Dialogs;
    using AM.Dialogs.Helper_Classes;
    using AM.Language;
    using ValroTro.Aom.Generic;
    using ValroTro.Aom.Transactions;
    using DevExpress.XtraEditors;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;

    internal static class APGroupItemHelpers
    {
        /// <summary>
        /// Changes selectedGroups in place and returns the reference created last in this call, or
        /// null when the dialog is cancelled or no group was added. listType decides which extra
        /// dialog options are shown, which help topic is used and which warning can appear
        /// afterwards.
        /// </summary>
        internal static ApplicationGroupReference AddEditGroups(IWin32Window view, string parentRuleName, ApplicationGroupDictionary allApplicationGroups, ApplicationGroupReferenceDictionary selectedGroups, APItemListType listType)
        {
            ApplicationGroupReference addedReference = null;
            // The removal pass walks this snapshot rather than selectedGroups, because it removes
            // from selectedGroups while iterating; walking the live dictionary would change the
            // collection being enumerated.
            var initialSelectedGroups = (ApplicationGroupReferenceDictionary)selectedGroups.Clone();

            // These flags are set only in the branch for newly added groups, so existing groups
            // whose settings are merely updated never trigger a warning.
            bool groupContainsANAC = false;
            bool groupContainsDrives = false;
            bool groupContainsWindowsStoreAppsItems = false;
            using (SelectApplicationGroupsDialog dialog = new SelectApplicationGroupsDialog(parentRuleName, allApplicationGroups))
            {
                // DecisionTree and ProhibitedItems show extra per-group options, while
                // URMSelfElevationItems and ProcessRuleItems only set a help topic; any other list
                // type keeps the dialog defaults.
                if (listType == APItemListType.DecisionTree)
                {
                    dialog.AllowUntrustedOwnerVisible = true;
                    dialog.IgnoreEventFilteringVisible = true;

                    //Set Help Topic ID.
                    dialog.HelpId = 614;
                }
                else if (listType == APItemListType.ProhibitedItems)
                {
                    dialog.GroupSilentDenyVisible = true;
                    dialog.IgnoreEventFilteringVisible = true;

                    //Set Help Topic ID.
                    dialog.HelpId = 615;
                }
                else if (listType == APItemListType.URMSelfElevationItems)
                {
                    //Set Help Topic ID.
                    dialog.HelpId = 606;
                }
                else if (listType == APItemListType.ProcessRuleItems)
                {
                    dialog.HelpId = 630;
                }

                // The dialog is seeded with the current selection keyed by group name, so a later
                // reference with the same name overwrites an earlier one. AllowUntrustedOwner is
                // the inverse of TrustedOwnershipChecking, and it is inverted back when the
                // results are written.
                dialog.InputSelectedGroups = new Dictionary<string, GroupItem>();
                foreach (ApplicationGroupReference groupRef in selectedGroups)
                {
                    dialog.InputSelectedGroups[groupRef.Group] = new GroupItem
                    {
                        Group = groupRef.Group,
                        AllowUntrustedOwner = !groupRef.TrustedOwnershipChecking,
                        GroupSilentDeny = groupRef.GroupSilentDeny,
                        IgnoreAuditEventFiltering = groupRef.IgnoreAuditEventFiltering,
                    };
                }
                // Nothing in selectedGroups is touched before this point, so a non-OK result
                // leaves it exactly as it was passed in.
                if (dialog.ShowDialog(view) == DialogResult.OK)
                {
                    var updatedSelectedGroups = dialog.SelectedGroups;
                    foreach (ApplicationGroupReference originalGroup in initialSelectedGroups)
                    {
                        string originalGroupName = originalGroup.Group;
                        // Each original group missing from the dialog result is removed by name,
                        // with every removal in its own transaction.
                        if (!updatedSelectedGroups.ContainsKey(originalGroupName))
                        {
                            using (var transaction = allApplicationGroups.TransactionManager.BeginMonitoredTransaction())
                            {
                                selectedGroups.Remove(originalGroupName);
                                transaction.Commit();
                            }
                        }
                    }
                    foreach (var entry in updatedSelectedGroups)
                    {
                        string updatedGroupName = entry.Value.Group;
                        // Existing references are matched by group name; null here means the group
                        // was newly ticked in the dialog.
                        var groupReference = selectedGroups.FirstOrDefault(x => x.Group == updatedGroupName);
                        if (groupReference == null)
                        {
                            //new Group Reference has been added
                            string addGroupRefTransactionText = (string)Phrase.AddApplicationGroupForText(updatedGroupName);
                            using (var transaction = allApplicationGroups.TransactionManager.BeginMonitoredTransaction(addGroupRefTransactionText))
                            {
                                //Create New Group Reference.
                                ApplicationGroupReference groupReferenceToAdd = ApplicationGroupReference.ManufactureInstance();
                                // Path and Group both receive the group name.
                                groupReferenceToAdd.Path = updatedGroupName;
                                groupReferenceToAdd.Group = updatedGroupName;
                                groupReferenceToAdd.TrustedOwnershipChecking = !entry.Value.AllowUntrustedOwner;
                                groupReferenceToAdd.GroupSilentDeny = entry.Value.GroupSilentDeny;
                                groupReferenceToAdd.IgnoreAuditEventFiltering = entry.Value.IgnoreAuditEventFiltering;

                                selectedGroups.Add(groupReferenceToAdd);
                                transaction.Commit();
                                // This is overwritten for each added group, so when several are
                                // added the result is the last one reached in the dialog result's
                                // enumeration order.
                                addedReference = groupReferenceToAdd;
                            }
                            // The content checks look the group up by name in allApplicationGroups
                            // and run after the commit, one check per category.
                            if (Utilities.APGroupItemHelpers.DoesGroupContainANAC(allApplicationGroups, updatedGroupName))
                            {
                                groupContainsANAC = true;
                            }
                            if (Utilities.APGroupItemHelpers.DoesGroupContainDrives(allApplicationGroups, updatedGroupName))
                            {
                                groupContainsDrives = true;
                            }
                            if (Utilities.APGroupItemHelpers.DoesGroupContainWindowsStoreAppsItems(allApplicationGroups, updatedGroupName))
                            {
                                groupContainsWindowsStoreAppsItems = true;
                            }
                        }
                        else
                        {
                            //if reference already existed then update it with new settings
                            var oldGroupReferenceXml = groupReference.Xml;
                            // This transaction text is built from a fixed English format, whereas
                            // the add path takes its text from Phrase.
                            string setAppGroupRefTransactionText = string.Format(CultureInfo.CurrentCulture, "Updated Group Reference({0})", updatedGroupName);
                            using (var transaction = allApplicationGroups.TransactionManager.BeginMonitoredTransaction(setAppGroupRefTransactionText))
                            {
                                //Update Existing Group Reference.
                                groupReference.Path = updatedGroupName;
                                groupReference.Group = updatedGroupName;
                                groupReference.TrustedOwnershipChecking = !entry.Value.AllowUntrustedOwner;
                                groupReference.GroupSilentDeny = entry.Value.GroupSilentDeny;
                                groupReference.IgnoreAuditEventFiltering = entry.Value.IgnoreAuditEventFiltering;

                                // The XML taken before the edits is compared with the XML after
                                // them. A transaction is committed only when a setting really
                                // changed; otherwise it is disposed without Commit, so reapplying
                                // identical values records nothing.
                                if (groupReference.Xml != oldGroupReferenceXml)
                                    transaction.Commit();
                            }
                        }
                    }
                }
                else
                {
                    // A cancelled dialog returns before the warning checks, so no warning is
                    // shown.
                    return null;
                }
            }

            // Warnings are shown after the dialog has been disposed. URMSelfElevationItems warns
            // only about network connections, ProcessRuleItems warns about any of the three
            // categories, and other list types never warn.
            if (listType == APItemListType.URMSelfElevationItems)
            {
                if (groupContainsANAC)
                {
                    string messageText = (string)Phrase.GroupContainsANACURMWarning;
                    string caption = (string)Phrase.GroupContainsANACURMWarningCaption;

                    //Fix new Lines & Carrage returns
                    messageText = messageText.Replace("\\n", "\n");
                    messageText = messageText.Replace("\\r", "\r");

                    XtraMessageBox.Show(view, messageText, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else if (listType == APItemListType.ProcessRuleItems)
            {
                // The non-short-circuit | gives the same result as || here because all three flags
                // are already computed plain booleans.
                if (groupContainsANAC | groupContainsDrives | groupContainsWindowsStoreAppsItems)
                {
                    string messageText = (string)Phrase.GroupItemsNotSupportedForProcessRule;
                    string messageCaption = (string)Phrase.ProcessRules;
                    XtraMessageBox.Show(view, messageText, messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            return addedReference;
        }

        /// <summary>
        /// A null or empty name returns false without querying the dictionary; any other name is
        /// answered by Exists.
        /// </summary>
        internal static bool CheckValidGroupRef(string groupName, ApplicationGroupDictionary allApplicationGroups)
        {
            if (String.IsNullOrEmpty(groupName))
            {
                return false;
            }

            return allApplicationGroups.Exists(groupName);
        }

        /// <summary>
        /// The group is fetched by name and counted, so the name is expected to exist in
        /// allApplicationGroups; the callers pass names just chosen in the dialog built from that
        /// dictionary.
        /// </summary>
        internal static bool DoesGroupContainANAC(ApplicationGroupDictionary allApplicationGroups, string groupName)
        {
            ApplicationGroup group = allApplicationGroups.Item(groupName);
            return group.NetworkConnections.Count > 0;
        }

        internal static bool DoesGroupContainDrives(ApplicationGroupDictionary allApplicationGroups, string groupName)
        {
            ApplicationGroup group = allApplicationGroups.Item(groupName);
            return group.Drives.Count > 0;
        }

        /// <summary>
        /// Returns true if the group holds at least one store app or at least one store publisher.
        /// </summary>
        internal static bool DoesGroupContainWindowsStoreAppsItems(ApplicationGroupDictionary allApplicationGroups, string groupName)
        {
            ApplicationGroup group = allApplicationGroups.Item(groupName);
            return group.WindowsStoreApps.Count > 0 || group.WindowsStorePublishers.Count > 0;
        }

        /// <summary>
        /// Follows the same flow as AddEditGroups but over URM rule items, returning the item
        /// created last or null on cancel. Each item's Application is cast to
        /// ApplicationGroupReference throughout, so the dictionary is expected to hold only
        /// group-based items.
        /// </summary>
        internal static URMRuleItem UrmAddEditGroups(IWin32Window view, string parentRuleName, ApplicationGroupDictionary allApplicationGroups, URMRuleItemPolicyDictionary selectedGroups, URMPolicyDictionary policies)
        {
            URMRuleItem addedItem = null;
            var initialSelectedGroups = (URMRuleItemPolicyDictionary)selectedGroups.Clone();

            bool groupContainsANAC = false;
            bool groupContainsDrives = false;
            using (SelectApplicationGroupsDialog dialog = new SelectApplicationGroupsDialog(parentRuleName, allApplicationGroups))
            {
                // This path always shows the untrusted-owner and make-accessible options, uses
                // help topic 606 and hands the policies to the dialog so a policy name can be
                // chosen per group.
                dialog.AllowUntrustedOwnerVisible = true;
                dialog.MakeAccessibleVisible = true;
                //Set Help Topic ID.
                dialog.HelpId = 606;
                dialog.UrmPolicies = policies;

                dialog.InputSelectedGroups = new Dictionary<string, GroupItem>();
                // Seeding inverts two flags: ApplyToCommonDialogs is the opposite of
                // ApplyToOpenSave, and AllowUntrustedOwner is the opposite of
                // TrustedOwnershipChecking. ChangeOwnershipToAdmin maps to InstallAsTrustedOwner.
                foreach (URMRuleItemPolicy item in initialSelectedGroups)
                {
                    ApplicationGroupReference groupRef = (ApplicationGroupReference)item.Application;
                    dialog.InputSelectedGroups[groupRef.Group] = new GroupItem
                    {
                        Group = groupRef.Group,
                        AllowUntrustedOwner = !groupRef.TrustedOwnershipChecking,                        
                        UrmPolicyName = item.Policy.Policy,
                        MakeAccessible = item.MakeAccessible,
                        ApplyToChildProcesses = item.ApplyToChildProcesses,
                        ApplyToCommonDialogs = !item.ApplyToOpenSave,
                        InstallAsTrustedOwner = item.ChangeOwnershipToAdmin
                    };
                }

                if (dialog.ShowDialog(view) == DialogResult.OK)
                {
                    var updatedSelectedGroups = dialog.SelectedGroups;
                    foreach (URMRuleItemPolicy originalItem in initialSelectedGroups)
                    {
                        ApplicationGroupReference originalRef = (ApplicationGroupReference)originalItem.Application;
                        string originalGroupName = originalRef.Group;
                        if (!updatedSelectedGroups.ContainsKey(originalGroupName))
                        {
                            using (var transaction = allApplicationGroups.TransactionManager.BeginMonitoredTransaction())
                            {
                                // Removal here takes the item object instead of a key, so the item
                                // is first found by comparing its wrapped group name against the
                                // name from the snapshot.
                                var matchedItem = selectedGroups.ArrayView.First(item => ((ApplicationGroupReference)item.Application).Group == originalGroupName);
                                selectedGroups.Remove(matchedItem);
                                transaction.Commit();
                            }
                        }
                    }
                    foreach (var entry in updatedSelectedGroups)
                    {
                        string updatedGroupName = entry.Value.Group;
                        var groupReference = selectedGroups.FirstOrDefault(x => ((ApplicationGroupReference)x.Application).Group == updatedGroupName);
                        if (groupReference == null)
                        {
                            //new Group Reference has been added
                            string addGroupRefTransactionText = (string)Phrase.AddApplicationGroupForText(updatedGroupName);
                            using (var transaction = allApplicationGroups.TransactionManager.BeginMonitoredTransaction(addGroupRefTransactionText))
                            {
                                //Create New Group Reference.
                                ApplicationGroupReference groupReferenceToAdd = ApplicationGroupReference.ManufactureInstance();
                                groupReferenceToAdd.Path = updatedGroupName;
                                groupReferenceToAdd.Group = updatedGroupName;
                                groupReferenceToAdd.TrustedOwnershipChecking = !entry.Value.AllowUntrustedOwner;
                                // A new item is assembled from a fresh group reference, a fresh
                                // policy reference holding the chosen policy name, and a KeyPath
                                // equal to the group name. The two inverted flags are inverted
                                // back, mirroring the seeding step.
                                URMPolicyReference policyRef = URMPolicyReference.ManufactureInstance();
                                policyRef.Policy = entry.Value.UrmPolicyName;
                                URMRuleItemPolicy newUrmItem = URMRuleItemPolicy.ManufactureInstance();
                                newUrmItem.KeyPath = groupReferenceToAdd.Group;
                                newUrmItem.Application = groupReferenceToAdd;
                                newUrmItem.Policy = policyRef;
                                newUrmItem.MakeAccessible = entry.Value.MakeAccessible;
                                newUrmItem.ApplyToChildProcesses = entry.Value.ApplyToChildProcesses;
                                newUrmItem.ApplyToOpenSave = !entry.Value.ApplyToCommonDialogs;
                                newUrmItem.ChangeOwnershipToAdmin = entry.Value.InstallAsTrustedOwner;
                                selectedGroups.Add(newUrmItem, true);
                                transaction.Commit();
                                addedItem = newUrmItem;
                            }
                            // Only network connections and drives are checked on this path; store
                            // app content is not examined.
                            if (Utilities.APGroupItemHelpers.DoesGroupContainANAC(allApplicationGroups, updatedGroupName))
                            {
                                groupContainsANAC = true;
                            }
                            if (Utilities.APGroupItemHelpers.DoesGroupContainDrives(allApplicationGroups, updatedGroupName))
                            {
                                groupContainsDrives = true;
                            }
                        }
                        else
                        {
                            //if reference already existed then update it with new settings
                            string setAppGroupRefTransactionText = string.Format(CultureInfo.CurrentCulture, "Updated Group Reference({0})", updatedGroupName);
                            // The item's XML is captured before the edits. A new policy reference
                            // object is created on every update, but whether a commit happens
                            // depends only on whether the resulting XML differs from this
                            // snapshot.
                            var oldGroupReferenceXml = groupReference.Xml;
                            using (var transaction = allApplicationGroups.TransactionManager.BeginMonitoredTransaction(setAppGroupRefTransactionText))
                            {
                                //Update Existing Group Reference.
                                ApplicationGroupReference appRef = (ApplicationGroupReference)groupReference.Application;
                                appRef.Path = updatedGroupName;
                                appRef.Group = updatedGroupName;
                                appRef.TrustedOwnershipChecking = !entry.Value.AllowUntrustedOwner;
                                URMPolicyReference policyRef = URMPolicyReference.ManufactureInstance();
                                policyRef.Policy = entry.Value.UrmPolicyName;
                                groupReference.Policy = policyRef;
                                groupReference.MakeAccessible = entry.Value.MakeAccessible;
                                groupReference.ApplyToChildProcesses = entry.Value.ApplyToChildProcesses;
                                groupReference.ApplyToOpenSave = !entry.Value.ApplyToCommonDialogs;
                                groupReference.ChangeOwnershipToAdmin = entry.Value.InstallAsTrustedOwner;

                                if (groupReference.Xml != oldGroupReferenceXml)
                                    transaction.Commit();
                            }
                        }
                    }
                }
                else
                {
                    return null;
                }
            }

            // A single combined warning covers either category, shown only after OK and only for
            // groups added in this call.
            if (groupContainsANAC | groupContainsDrives)
            {
                string messageText = (string)Phrase.GroupContainsUnsupportedItemsUrmApps;
                string caption = (string)Phrase.GroupContainsANACURMWarningCaption;

                XtraMessageBox.Show(view, messageText, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return addedItem;
        }
    }
}
