/*
 * Supports cut and paste of rules and rule items: one method makes an empty rule of the same kind
 * as a source rule, and the others remove a moved item from its source rule. Each removal method
 * picks the target collection from the item's type or from the list it was dragged out of, then
 * removes the item by that collection's key. A null rule or item makes a removal a no-op, and an
 * unmatched type or list removes nothing.
 */
using System.Collections.Generic;
using AM;
using ValroTro.Aom.Generic;

namespace AMConsole
{
    /// <summary> Various helper functions for copy and paste functionality./// </summary> 
    public static class CopyPasteHelper
    {
        /// <summary>
        /// Only the runtime type of sourceRule is used, and nothing from it reaches the new
        /// instance. The checks run in order and the first match wins, so a null or unlisted rule
        /// type falls through to a plain Rule.
        /// </summary>
        public static void CreateSourceRuleCopy(Rule sourceRule, out Rule sourceRuleCopy)
        {
            if (sourceRule is ProcessRule)
            {
                sourceRuleCopy = ProcessRule.ManufactureInstance();
            }
            else if (sourceRule is UserRule)
            {
                sourceRuleCopy = UserRule.ManufactureInstance();
            }
            else if (sourceRule is GroupRule)
            {
                sourceRuleCopy = GroupRule.ManufactureInstance();
            }
            else if (sourceRule is DeviceRule)
            {
                sourceRuleCopy = DeviceRule.ManufactureInstance();
            }
            else if (sourceRule is CustomRule)
            {
                sourceRuleCopy = CustomRule.ManufactureInstance();
            }
            else if (sourceRule is ScriptedRule)
            {
                sourceRuleCopy = ScriptedRule.ManufactureInstance();
            }
            else
            {
                sourceRuleCopy = Rule.ManufactureInstance();
            }
        }

        /// <summary>
        /// URM entries are keyed by KeyPath, and the collection is chosen by the runtime type of
        /// the item's Application, checked in the order shown. Any other application type leaves
        /// the rule unchanged.
        /// </summary>
        public static void CutFromURMCollection(Rule sourceRule, URMRuleItem ruleItem)
        {
            if (sourceRule == null || ruleItem == null)
            {
                return;
            }

            if (ruleItem.Application is File)
            {
                sourceRule.UserRightsRules.URMFiles.Remove(ruleItem.KeyPath);
            }
            else if (ruleItem.Application is SignatureFile)
            {
                sourceRule.UserRightsRules.URMSignatures.Remove(ruleItem.KeyPath);
            }
            else if (ruleItem.Application is Folder)
            {
                sourceRule.UserRightsRules.URMFolders.Remove(ruleItem.KeyPath);
            }
            else if (ruleItem.Application is ApplicationGroupReference)
            {
                sourceRule.UserRightsRules.URMApplicationGroups.Remove(ruleItem.KeyPath);
            }
        }

        /// <summary>
        /// File items are removed by CommandLine, except for system controls, where the key is
        /// ruleItem.Path and ruleItem must be non-null.
        /// </summary>
        public static void CutOriginalItem(Rule sourceRule, RuleItemWithArguments file, RuleItem ruleItem, AMClipboardObject.DraggingFromSourceList sourceList)
        {
            if (file == null || sourceRule == null)
            {
                return;
            }

            // The branches are exclusive, so a single call removes from at most one collection.
            if (sourceList == AMClipboardObject.DraggingFromSourceList.AccessibleCollection)
            {
                sourceRule.AccessibleFiles.Remove(file.CommandLine);
            }
            else if (sourceList == AMClipboardObject.DraggingFromSourceList.ProhibitedCollection)
            {
                sourceRule.ProhibitedFiles.Remove(file.CommandLine);
            }
            else if (sourceList == AMClipboardObject.DraggingFromSourceList.ProcessList)
            {
                // The process list exists only on process rules, so for any other rule kind this
                // branch does nothing.
                ProcessRule pr = sourceRule as ProcessRule;
                if (pr != null)
                {
                    pr.FileProcessItems.Remove(file.CommandLine);
                }
            }
            else if (sourceList == AMClipboardObject.DraggingFromSourceList.URMSelfElevation)
            {
                sourceRule.SelfElevationRules.SelfElevationFiles.Remove(file.CommandLine);
            }
            else if (sourceList == AMClipboardObject.DraggingFromSourceList.URMSystemControls && ruleItem != null)
            {
                sourceRule.UserRightsRules.URMProcessTerminationFiles.Remove(ruleItem.Path);
            }
        }

        /// <summary>
        /// Folders are keyed by ItemKey in the accessible, prohibited and self-elevation lists, but
        /// by ruleItem.Path for system controls. There is no process-list branch, so a folder
        /// dragged from there stays where it is.
        /// </summary>
        public static void CutOriginalItem(Rule sourceRule, Folder folder, RuleItem ruleItem, AMClipboardObject.DraggingFromSourceList sourceList)
        {
            if (folder == null || sourceRule == null)
            {
                return;
            }

            if (sourceList == AMClipboardObject.DraggingFromSourceList.AccessibleCollection)
            {
                sourceRule.AccessibleFolders.Remove(folder.ItemKey);
            }
            else if (sourceList == AMClipboardObject.DraggingFromSourceList.ProhibitedCollection)
            {
                sourceRule.ProhibitedFolders.Remove(folder.ItemKey);
            }
            else if (sourceList == AMClipboardObject.DraggingFromSourceList.URMSelfElevation)
            {
                sourceRule.SelfElevationRules.SelfElevationFolders.Remove(folder.ItemKey);
            }
            else if (sourceList == AMClipboardObject.DraggingFromSourceList.URMSystemControls && ruleItem != null)
            { 
                sourceRule.UserRightsRules.URMProcessTerminationFolders.Remove(ruleItem.Path);
            }
        }

        /// <summary>
        /// Signatures are keyed by CommandLine. Unlike the file overload, there is no
        /// system-controls branch, and the process-list branch again applies only to a ProcessRule.
        /// </summary>
        public static void CutOriginalItem(Rule sourceRule, RuleItemWithArguments signatureFile, AMClipboardObject.DraggingFromSourceList sourceList)
        {
            if (signatureFile == null || sourceRule == null)
            {
                return;
            }

            if (sourceList == AMClipboardObject.DraggingFromSourceList.AccessibleCollection)
            {
                sourceRule.AccessibleSignatures.Remove(signatureFile.CommandLine);
            }
            else if (sourceList == AMClipboardObject.DraggingFromSourceList.ProhibitedCollection)
            {
                sourceRule.ProhibitedSignatures.Remove(signatureFile.CommandLine);
            }
            else if (sourceList == AMClipboardObject.DraggingFromSourceList.URMSelfElevation)
            {
                sourceRule.SelfElevationRules.SelfElevationSignatures.Remove(signatureFile.CommandLine);
            }
            else if (sourceList == AMClipboardObject.DraggingFromSourceList.ProcessList)
            {
                ProcessRule pr = sourceRule as ProcessRule;
                if (pr != null)
                {
                    pr.SignatureProcessItems.Remove(signatureFile.CommandLine);
                }
            }
        }

        /// <summary>
        /// Group references are keyed by Path and removed only from the accessible, prohibited or
        /// self-elevation lists, and the other source lists leave the rule as it was.
        /// </summary>
        public static void CutOriginalItem(Rule sourceRule, RuleItem groupRef, AMClipboardObject.DraggingFromSourceList sourceList)
        {
            if (groupRef == null || sourceRule == null)
            {
                return;
            }

            if (sourceList == AMClipboardObject.DraggingFromSourceList.AccessibleCollection)
            {
                sourceRule.AccessibleApplicationGroups.Remove(groupRef.Path);
            }
            else if (sourceList == AMClipboardObject.DraggingFromSourceList.ProhibitedCollection)
            {
                sourceRule.ProhibitedApplicationGroups.Remove(groupRef.Path);
            }
            else if (sourceList == AMClipboardObject.DraggingFromSourceList.URMSelfElevation)
            {
                sourceRule.SelfElevationRules.SelfElevationGroups.Remove(groupRef.Path);
            }
        }
    }
}
