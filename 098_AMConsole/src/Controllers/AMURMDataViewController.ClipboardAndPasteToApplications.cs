/*
 * Copies, cuts and pastes application entries between the tabs of a grid controller and the rules
 * or application groups they came from. Cut and copy clone the selection of the active tab into
 * XML carried by an AMClipboardObject, which goes on the Windows clipboard under a format named
 * after that type's full name. Nothing is removed at cut time: the DeleteFromSource flag travels
 * with the object, and the paste methods remove the originals once they have added the copies.
 * Each paste method opens a transaction on data and adds each supported item to the matching user
 * rights or self elevation collection. It records duplicates, invalid items and bad group
 * references in the caller's PasteResult, and commits only if at least one item was added,
 * otherwise it rolls back. OnChangeState, by contrast, sets Enabled on every selected item inside
 * one transaction.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows.Forms;

using ValroTro.Aom;
using ValroTro.Aom.Generic;


using AMConsole.Help;
using AMConsole.Properties;
using AMConsole.Utilities;
using AMConsole.Helper_Classes;

using AM;

using AM.Dialogs;
using AM.Language;
using AM.Utilities;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using UIFramework.Ribbons.Command;

using TreeView = System.Windows.Forms.TreeView;

#endregion

namespace AMConsole.Controllers
{
    public partial class AMURMDataViewController : UIFramework.Controllers.BaseGridViewController, ISetItemFocus,
        Help.IHelpTopicSource, IGridUpdateHelper, Helper_Classes.IACEventDragDropHandler
    {
        #region Control Event Handlers


        /// <summary>
        /// The new state comes from the command's Tag, which must hold a boxed bool, because the
        /// unboxing cast throws for any other non-null value. Nothing happens when the event args
        /// are not CommandExecuteEventArgs, when the Tag is null, or when no items are selected.
        /// </summary>
        private void OnChangeState(object sender, EventArgs e)
        {
            CommandExecuteEventArgs args = e as CommandExecuteEventArgs;
            if (args != null && args.Command.Tag != null)
            {
                List<URMRuleItem> selectedItems;
                GetSelectedItems(out selectedItems);
                if (selectedItems.Count > 0)
                {
                    bool newEnabledState = (bool)args.Command.Tag;

                    string textForTransaction;
                    // With one selected item the undo text names its application; with several, a
                    // generic phrase says only whether they were enabled or disabled.
                    if (selectedItems.Count == 1)
                    {
                        textForTransaction = APItemHelpers.RuleItemChangedStateTransactionText(selectedItems[0].Application, newEnabledState);
                    }
                    else
                    {
                        textForTransaction = (string)Phrase.ChangedStateMultipleTransactionText(newEnabledState ? Phrase.Enabled : Phrase.Disabled);
                    }
                    // Every change goes into a single transaction, so one undo step restores all
                    // the selected items together; the commit comes only after the loop has set
                    // every item.
                    data.TransactionManager.BeginTransaction(textForTransaction);

                    foreach (URMRuleItem ruleItem in selectedItems)
                    {
                        ruleItem.Application.Enabled = newEnabledState;
                    }

                    data.TransactionManager.Commit();
                }
            }
        }

        private void OnCut(object sender, EventArgs e)
        {
            DoClipboardAction(true);//true is cut
        }

        private void OnCopy(object sender, EventArgs e)
        {
            DoClipboardAction(false);//false is copy
        }

        /// <summary>
        /// Shared by cut and copy; the flag is stored in the clipboard object and only acted on
        /// when the data is pasted, so a cut leaves the source untouched until a paste succeeds.
        /// </summary>
        private void DoClipboardAction(bool isCutAction)
        {
            // The object is built from whichever tab is active and is null when that tab has no
            // selection or is not one of the handled tabs.
            AMClipboardObject clipboardObj = CreateRuleItemSelectionClipboardObject(isCutAction);

            // The format is registered and looked up by the type's full name, so the paste side
            // must ask the clipboard for exactly the same name to get the object back.
            DataFormats.Format dataFormat = DataFormats.GetFormat(typeof(AMClipboardObject).FullName);
            DataObject dataObject = new DataObject();
            // The true argument allows the data to be converted to other formats when another
            // reader asks for them.
            dataObject.SetData(dataFormat.Name, true, clipboardObj);
            Clipboard.SetDataObject(dataObject);
            //Check if can be pasted

            pasteCommand.Enabled = ClipboardHasData(true);
        }
        /// <summary>
        /// Builds the clipboard payload for the self elevation and system controls tabs, which hold
        /// plain RuleItems rather than URM items. Each selected item is cloned, and any clone that
        /// is not a RuleItem is dropped without notice. The clones are serialized as one
        /// RuleItemCollection, and the whole source rule is stored beside them so the paste side
        /// can find that rule again and remove the originals after a cut.
        /// </summary>
        private AMClipboardObject PopulateClipboardObject(List<RuleItem> selectedItems, bool deleteFromThisCollection, AMClipboardObject.DraggingFromSourceList sourceList)
        {
            AMClipboardObject clipboardObj = new AMClipboardObject();

            RuleItemCollection cloneCollection = RuleItemCollection.ManufactureInstance();
            foreach (RuleItem item in selectedItems)
            {
                RuleItem clone = item.Clone() as RuleItem;
                if (clone != null) //make sure the cast succeeded
                {
                    // Only the clone is enabled, so a disabled source item still arrives enabled
                    // in its new location while the original keeps its own state.
                    clone.Enabled = true;
                    cloneCollection.Add(clone);
                }
            }

            clipboardObj.SourceObjectsCollectionXml = cloneCollection.Xml;
            clipboardObj.ItemType = AMClipboardObject.EItemType.RuleItem;
            clipboardObj.FromSourceList = sourceList;
            // SourceRule holds the entire XML of the current rule, not just the selected items;
            // FindSourceRuleKey and GetSourceRuleFromClipboardObject rely on it to locate the
            // origin.
            clipboardObj.SourceRule = data.Xml;
            clipboardObj.DeleteFromSource = deleteFromThisCollection;
            // The runtime type is kept because FindSourceRuleKey compares it by exact type to
            // decide which rule class should parse SourceRule.
            clipboardObj.SourceRuleType = data.GetType();

            return clipboardObj;
        }

        /// <summary>
        /// Components tab variant: it reads the selection through GetComponentSelectedItemsForCopy
        /// and returns null when nothing is selected. Unlike the applications tab, it carries no
        /// policy XML, so a paste cannot recreate policies that are missing at the target.
        /// </summary>
        private AMClipboardObject PopulateClipboardObjectWithComponents(bool deleteFromThisCollection)
        {
            AMClipboardObject clipboardObj = null;

            List<URMRuleItem> selectedItems;
            GetComponentSelectedItemsForCopy(out selectedItems); //URM Applications
            if (selectedItems.Count > 0)
            {
                URMRuleItemDictionary cloneDictionary = URMRuleItemDictionary.ManufactureInstance();

                foreach (URMRuleItem item in selectedItems)
                {
                    cloneDictionary.Add(item.Clone() as URMRuleItem);
                }

                AMClipboardObject.DraggingFromSourceList sourceList = AMClipboardObject.DraggingFromSourceList.URMComponents;

                clipboardObj = new AMClipboardObject();
                clipboardObj.SourceObjectsCollectionXml = cloneDictionary.Xml;
                clipboardObj.ItemType = AMClipboardObject.EItemType.URMItem;
                clipboardObj.FromSourceList = sourceList;
                clipboardObj.SourceRule = data.Xml;
                clipboardObj.DeleteFromSource = deleteFromThisCollection;
                clipboardObj.SourceRuleType = data.GetType();
            }
            return clipboardObj;
        }

        /// <summary>
        /// Handles the components and applications tabs through GetSelectedItems. It returns null
        /// when nothing is selected or when the active tab is neither of those two; the object
        /// created before the tab check is then discarded.
        /// </summary>
        private AMClipboardObject PopulateClipboardObject(bool deleteFromThisCollection)
        {
            AMClipboardObject clipboardObj = null;

            List<URMRuleItem> selectedItems;
            GetSelectedItems(out selectedItems);
            if (selectedItems.Count > 0)
            {
                clipboardObj = new AMClipboardObject();
                URMRuleItemDictionary cloneDictionary = URMRuleItemDictionary.ManufactureInstance();
                URMPolicyDictionary cloneURMPolicyDictionary = null;

                foreach (URMRuleItem item in selectedItems)
                {
                    cloneDictionary.Add(item.Clone() as URMRuleItem);
                }

                AMClipboardObject.DraggingFromSourceList sourceList;
                // The source list tells the paste code where the items came from, and so which
                // collection a cut must remove them from.
                if (m_view.TabControl.SelectedTabPage == m_view.tabURMComponents)
                {
                    sourceList = AMClipboardObject.DraggingFromSourceList.URMComponents;
                }
                else if (m_view.TabControl.SelectedTabPage == m_view.tabURMApplications)
                {
                    sourceList = AMClipboardObject.DraggingFromSourceList.URMCollection;

                    //Now do the policies.
                    cloneURMPolicyDictionary = URMPolicyDictionary.ManufactureInstance();
                    // For the applications tab, each item's policy is looked up in the
                    // configuration and cloned into the payload, so a paste into a configuration
                    // that lacks that policy can add it. The cast requires each selected item to
                    // be a URMRuleItemPolicy.
                    foreach (URMRuleItem ruleItem in selectedItems)
                    {
                        string policyName = ((URMRuleItemPolicy)ruleItem).Policy.Policy;
                        foreach (URMPolicy availablePolicy in m_config.URMPolicies)
                        {
                            // Policy names are matched with ordinal, case-sensitive equality here,
                            // whereas PolicyExists on the paste side ignores case.
                            if (availablePolicy.Name == policyName)
                            {
                                cloneURMPolicyDictionary.Add(availablePolicy.Clone() as URMPolicy);
                            }
                        }
                    }
                    clipboardObj.SourcePolicyCollectionXml = cloneURMPolicyDictionary.Xml;
                }
                else
                {
                    return null;
                }

                clipboardObj.SourceObjectsCollectionXml = cloneDictionary.Xml;
                clipboardObj.ItemType = AMClipboardObject.EItemType.URMItem;
                clipboardObj.FromSourceList = sourceList;
                clipboardObj.SourceRule = data.Xml;
                clipboardObj.DeleteFromSource = deleteFromThisCollection;
                clipboardObj.SourceRuleType = data.GetType();
            }

            return clipboardObj;
        }

        /// <summary>
        /// Chooses the payload builder by active tab: self elevation and system controls use the
        /// RuleItem list builder, the components tab has its own builder, and every other tab falls
        /// through to the builder that handles the applications tab and returns null for anything
        /// else.
        /// </summary>
        private AMClipboardObject CreateRuleItemSelectionClipboardObject(bool deleteFromThisCollection)
        {
            AMClipboardObject clipboardObj = null;

            if (m_view.TabControl.SelectedTabPage == m_view.tabSelfElevation)
            { //self elevation
                List<RuleItem> selectedItems;
                GetSelfElevationSelectedItems(out selectedItems);

                if (selectedItems.Count > 0)
                {
                    clipboardObj = PopulateClipboardObject(selectedItems, deleteFromThisCollection, AMClipboardObject.DraggingFromSourceList.URMSelfElevation);
                }
            }
            else if (m_view.TabControl.SelectedTabPage == m_view.tabSystemControls)
            {
                List<RuleItem> selectedItems;
                GetSystemControlSelectedItems(out selectedItems);
                if (selectedItems.Count > 0)
                {
                    clipboardObj = PopulateClipboardObject(selectedItems, deleteFromThisCollection, AMClipboardObject.DraggingFromSourceList.URMSystemControls);
                }
            }
            else if (m_view.TabControl.SelectedTabPage == m_view.tabURMComponents)
            { // URM Components
                clipboardObj = PopulateClipboardObjectWithComponents(deleteFromThisCollection);
            }
            else
            {
                clipboardObj = PopulateClipboardObject(deleteFromThisCollection);
            }

            return clipboardObj;
        }

        #endregion
        #region Misc Methods
        /// <summary>
        /// Recovers the key of the rule a payload came from by parsing SourceRule into a fresh
        /// instance of the recorded type. It returns the rule's Name, or the Path for an
        /// ApplicationGroup. A type outside the listed ones, including a subclass of one of them,
        /// gives string.Empty. For example, a payload cut from an application group yields that
        /// group's Path, which the group paste methods then look up in m_config.ApplicationGroups.
        /// </summary>
        private static string FindSourceRuleKey(Type ruleType, string xml)
        {
            string foundRuleKey = string.Empty;
            if (ruleType == typeof(UserRule))
            {
                UserRule rule = UserRule.ManufactureInstance();
                rule.ParseXml(xml);
                foundRuleKey = rule.Name;
            }
            else if (ruleType == typeof(GroupRule))
            {
                GroupRule rule = GroupRule.ManufactureInstance();
                rule.ParseXml(xml);
                foundRuleKey = rule.Name;
            }
            else if (ruleType == typeof(ScriptedRule))
            {
                ScriptedRule rule = ScriptedRule.ManufactureInstance();
                rule.ParseXml(xml);
                foundRuleKey = rule.Name;
            }
            else if (ruleType == typeof(DeviceRule))
            {
                DeviceRule rule = DeviceRule.ManufactureInstance();
                rule.ParseXml(xml);
                foundRuleKey = rule.Name;
            }
            else if (ruleType == typeof(CustomRule))
            {
                CustomRule rule = CustomRule.ManufactureInstance();
                rule.ParseXml(xml);
                foundRuleKey = rule.Name;
            }
            else if (ruleType == typeof(ProcessRule))
            {
                ProcessRule rule = ProcessRule.ManufactureInstance();
                rule.ParseXml(xml);
                foundRuleKey = rule.Name;
            }
            else if (ruleType == typeof(ApplicationGroup))
            {
                ApplicationGroup appGroup = ApplicationGroup.ManufactureInstance();
                appGroup.ParseXml(xml);
                foundRuleKey = appGroup.Path;
            }
            return foundRuleKey;
        }

        /// <summary>
        /// The comparison uses the current culture and ignores case, so a clipboard policy named
        /// "Default" counts as present when the configuration holds "default", and nothing is
        /// copied for it.
        /// </summary>
        private bool PolicyExists(string URMPolicyName)
        {
            foreach (URMPolicy currPol in m_config.URMPolicies)
            {
                if (String.Equals(currPol.Name, URMPolicyName, StringComparison.CurrentCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds the policy to the configuration's global policy collection through that
        /// collection's own transaction manager, not through data's. If the key already exists, it
        /// shows an error dialog, rolls back and returns false; otherwise it commits and returns
        /// true.
        /// </summary>
        private bool AddURMPolicy(URMPolicy policy)
        {
            // insert this policy into the global collection
            URMPolicyDictionary globalPolicies = m_config.URMPolicies;
            globalPolicies.TransactionManager.BeginTransaction();
            try
            {
                globalPolicies.Add(policy, true);
                globalPolicies.TransactionManager.Commit();
            }
            catch (AomMapClashingKeyException)
            {
                XtraMessageBox.Show(m_view, Phrase.PolicyAlreadyExists, Phrase.CopyPastePolicy, MessageBoxButtons.OK, MessageBoxIcon.Error);
                globalPolicies.TransactionManager.Rollback();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Pastes files, folders and signatures taken from an application group into this rule's
        /// URM collections. Each one is wrapped in a new URMRuleItemPolicy with the default policy,
        /// keyed by CommandLine for files and signatures and by Path for folders. Payloads whose
        /// ItemType is not RuleItem are ignored, with no transaction opened and nothing recorded in
        /// the result.
        /// </summary>
        private void PasteToApplicationsFromGroupCollection(AMClipboardObject clipboardObj, ref PasteResult result)
        {
            if (clipboardObj.ItemType == AMClipboardObject.EItemType.RuleItem)
            {
                //get the original rule key for this rule
                RuleItem rule = null;
                string ruleKey = FindSourceRuleKey(clipboardObj.SourceRuleType, clipboardObj.SourceRule);
                // If the key is empty or names no group in the configuration, rule stays null, so
                // o is null and a cut behaves like a copy: the items are added but never removed
                // from a group.
                rule = m_config.ApplicationGroups.Item(ruleKey); //find the original group
                ApplicationGroup o = null;
                if (rule != null)
                {
                    o = rule as ApplicationGroup;
                }

                RuleItemCollection ruleItemCollection = RuleItemCollection.ManufactureInstance();
                ruleItemCollection.ParseXml(clipboardObj.SourceObjectsCollectionXml);

                bool doDelete = clipboardObj.DeleteFromSource;

                //start transaction
                string transactionString = (string)Phrase.PasteIntoURM;
                data.TransactionManager.BeginTransaction(transactionString);
                // The counter decides between commit and rollback at the end, so a paste that adds
                // nothing leaves no empty undo step behind.
                int successfulCopies = 0;

                foreach (RuleItem item in ruleItemCollection)
                {
                    try
                    {
                        AM.File fileItem = item as AM.File;
                        if (fileItem != null)
                        { //item is an app group file
                            URMRuleItemPolicy urmFileItemPolicy = URMRuleItemPolicy.ManufactureInstance();
                            // Each pasted item gets its own default policy reference from a
                            // separate GetDefaultPolicyReference call.
                            urmFileItemPolicy.Policy = GetDefaultPolicyReference();
                            urmFileItemPolicy.Application = fileItem.Clone() as AM.File;
                            urmFileItemPolicy.KeyPath = fileItem.CommandLine;
                            // This add passes no second argument, unlike the adds in the other
                            // paste methods, and any ArgumentException it raises is caught below
                            // and the item is skipped without being counted.
                            data.UserRightsRules.URMFiles.Add(urmFileItemPolicy);
                            successfulCopies++;

                            if (o != null)
                            {//if it's the same rule group and Move operation
                                if (doDelete)
                                {
                                    // The group removal happens inside data's open transaction and
                                    // only after the item has been added, so a failed add leaves
                                    // the source group unchanged.
                                    CutFromApplicationGroup(o, fileItem);
                                }
                            }
                        }
                        else
                        {
                            AM.Folder folderItem = item as AM.Folder;
                            if (folderItem != null)
                            {//item is an app group folder
                                URMRuleItemPolicy urmFolderItemPolicy = URMRuleItemPolicy.ManufactureInstance();
                                urmFolderItemPolicy.Policy = GetDefaultPolicyReference();
                                urmFolderItemPolicy.Application = folderItem.Clone() as Folder;
                                urmFolderItemPolicy.KeyPath = folderItem.Path;
                                data.UserRightsRules.URMFolders.Add(urmFolderItemPolicy);
                                successfulCopies++;
                                if (o != null)
                                {//if it's the same rule group and Move operation
                                    if (doDelete)
                                    {
                                        CutFromApplicationGroup(o, folderItem);
                                    }
                                }
                            }
                            else
                            {
                                AM.SignatureFile signatureItem = item as AM.SignatureFile;
                                if (signatureItem != null)
                                {//item is an app group signature
                                    URMRuleItemPolicy urmSignatureItemPolicy = URMRuleItemPolicy.ManufactureInstance();
                                    urmSignatureItemPolicy.Policy = GetDefaultPolicyReference();
                                    urmSignatureItemPolicy.Application = signatureItem.Clone() as SignatureFile;
                                    urmSignatureItemPolicy.KeyPath = signatureItem.CommandLine;
                                    data.UserRightsRules.URMSignatures.Add(urmSignatureItemPolicy);
                                    successfulCopies++;
                                    if (o != null)
                                    {//if it's the same rule group and Move operation
                                        if (doDelete)
                                        {
                                            CutFromApplicationGroup(o, signatureItem);
                                        }
                                    }
                                }
                                else
                                {
                                    // Anything other than a file, folder or signature is flagged
                                    // in the result, and the loop goes on with the remaining
                                    // items.
                                    result.m_bContainsInvalidItems = true;
                                }
                            }
                        }
                    }
                    catch (ArgumentException)//duplicate item
                    {
                    }
                }
                // Commit when at least one item was added; for example, three items of which two
                // throw still commit the one that succeeded.
                if (successfulCopies > 0)
                {
                    data.TransactionManager.Commit();
                }
                else
                {
                    data.TransactionManager.Rollback();
                }
            }
        }

        /// <summary>
        /// Removes an item from an application group so that a paste becomes a move. Files and
        /// signatures are removed by CommandLine and folders by ItemKey. A null group or item, or
        /// an item of any other type, leaves the group as it is.
        /// </summary>
        private static void CutFromApplicationGroup(ApplicationGroup group, RuleItem item)
        {
            if (group != null && item != null)
            {
                AM.File f = item as AM.File;
                AM.Folder d = item as AM.Folder;
                AM.SignatureFile s = item as AM.SignatureFile;

                //remove from app group, to make it a Move instead of copy
                if (f != null)
                {
                    group.Files.Remove(f.CommandLine);
                }
                else if (d != null)
                {
                    group.Folders.Remove(d.ItemKey);
                }
                else if (s != null)
                {
                    group.SignatureFiles.Remove(s.CommandLine);
                }
            }
        }

        /// <summary>
        /// Callers reach this overload only after checking that Application is an
        /// ApplicationGroupReference, so the cast gives a non-null reference there.
        /// </summary>
        private bool CheckValidGroupRef(URMRuleItemPolicy groupRef, ref PasteResult result)
        {
            ApplicationGroupReference appGroupRef = groupRef.Application as ApplicationGroupReference;
            return CheckValidGroupRef(appGroupRef, ref result);
        }

        /// <summary>
        /// Validity is decided by APGroupItemHelpers against the configuration's application
        /// groups. Each invalid reference is recorded by its Path in the result, so the caller can
        /// report it, and the caller then skips the item.
        /// </summary>
        private bool CheckValidGroupRef(ApplicationGroupReference groupRef, ref PasteResult result)
        {
            bool valid = APGroupItemHelpers.CheckValidGroupRef(groupRef.Group, m_config.ApplicationGroups);
            if (!valid)
            {
                result.m_invalidGroupRefs.Add(groupRef.Path);
            }
            return valid;
        }

        /// <summary>
        /// Pastes URM items cut or copied from another URM collection. Each item is cloned into the
        /// collection that matches its Application type, after first making sure its policy exists
        /// in the configuration. When the payload is a cut, the original is removed from the source
        /// rule by KeyPath after a successful add. Payloads that are not URMItem only set the
        /// invalid flag and open no transaction.
        /// </summary>
        private void PasteToApplicationsFromURMCollection(AMClipboardObject clipboardObj, ref PasteResult result)
        {
            Rule sourceRuleCopy;
            // The source rule is looked up from the payload; ruleCollection is the object the cut
            // removals act on.
            Rule ruleCollection = GetSourceRuleFromClipboardObject(clipboardObj);
            CopyPasteHelper.CreateSourceRuleCopy(ruleCollection, out sourceRuleCopy); //creation attributes removed
            sourceRuleCopy.ParseXml(clipboardObj.SourceRule);

            if (clipboardObj.ItemType == AMClipboardObject.EItemType.URMItem)
            {
                URMRuleItemDictionary ruleItemCollection = URMRuleItemDictionary.ManufactureInstance();
                ruleItemCollection.ParseXml(clipboardObj.SourceObjectsCollectionXml);

                //start transaction
                string transactionString = (string)Phrase.PasteIntoURM;
                data.TransactionManager.BeginTransaction(transactionString);
                int successfulCopies = 0;

                bool doDelete = clipboardObj.DeleteFromSource;
                foreach (URMRuleItemPolicy item in ruleItemCollection)
                {
                    try
                    {
                        string policyName = item.Policy.Policy;

                        //if target policy doesn't exist, copy in
                        if (PolicyExists(policyName) == false)
                        {
                            URMPolicy policy = GetSourcePolicyFromClipboardObject(clipboardObj, policyName);
                            if (policy != null)
                            {
                                AddURMPolicy(policy);
                            }
                        }

                        if (item.Application is AM.File)
                        {
                            URMRuleItemPolicy clone = (URMRuleItemPolicy)item.Clone(); //need an actual URMRuleItemPolicy to add into the collection
                            // The true argument is passed on every add in this method; a key clash
                            // surfaces as AomMapClashingKeyException and is recorded as a
                            // duplicate below.
                            data.UserRightsRules.URMFiles.Add(clone, true);
                            successfulCopies++;
                            if (doDelete)
                            {
                                // The source entry is removed only after its clone has been added,
                                // so a clash leaves the original in place.
                                ruleCollection.UserRightsRules.URMFiles.Remove(item.KeyPath);//delete from old location
                            }
                        }
                        else if (item.Application is AM.SignatureFile)
                        {
                            URMRuleItemPolicy clone = (URMRuleItemPolicy)item.Clone(); //need an actual URMRuleItemPolicy to add into the collection
                            data.UserRightsRules.URMSignatures.Add(clone, true);
                            successfulCopies++;
                            if (doDelete)
                            {
                                ruleCollection.UserRightsRules.URMSignatures.Remove(item.KeyPath);//delete from old location
                            }
                        }
                        else if (item.Application is AM.ApplicationGroupReference)
                        {
                            // Group references pointing at groups the configuration does not hold
                            // are recorded in the result and not counted as copies.
                            if (CheckValidGroupRef(item, ref result))
                            {
                                URMRuleItemPolicy clone = item.Clone() as URMRuleItemPolicy;
                                if (clone != null)
                                {
                                    data.UserRightsRules.URMApplicationGroups.Add(clone, true);
                                    successfulCopies++;
                                    if (doDelete)
                                    {
                                        ruleCollection.UserRightsRules.URMApplicationGroups.Remove(item.KeyPath);//delete from old location
                                    }
                                }
                            }
                        }
                        else if (item.Application is AM.Folder)
                        {
                            URMRuleItemPolicy clone = item.Clone() as URMRuleItemPolicy;
                            if (clone != null)
                            {
                                data.UserRightsRules.URMFolders.Add(clone, true);
                                successfulCopies++;
                                if (doDelete)
                                {
                                    ruleCollection.UserRightsRules.URMFolders.Remove(item.KeyPath);//delete from old location
                                }
                            }
                        }
                        else if (item.Application is WellKnownControlPanelApplet)
                        {
                            result.m_bContainsInvalidItems = true;
                        }
                        else
                        {
                            result.m_bContainsInvalidItems = true;
                        }
                    }
                    catch (AomMapClashingKeyException exm)
                    {
                        URMRuleItemPolicy ri = exm.ClashingObject as URMRuleItemPolicy;
                        if (ri != null)
                        {
                            result.m_duplicateItems.Add(ri.Application);
                        }
                    }
                    catch (NullReferenceException)
                    {
                    }
                    catch (ArgumentException)
                    {
                    }
                }
                // As in the other paste methods, the transaction is kept only if something was
                // added.
                if (successfulCopies > 0)
                {
                    data.TransactionManager.Commit();
                }
                else
                {
                    data.TransactionManager.Rollback();
                }
            }
            else //source objects are not AMApplication or AMProcessSpecifciApplication
            {
                result.m_bContainsInvalidItems = true;
            }
        }

        /// <summary>
        /// Pastes plain rule items from other rule lists into this rule's URM collections, each
        /// wrapped in a new policy item that uses the default policy. This method has no ItemType
        /// check. Files, signatures and folders are accepted; application group references and all
        /// other types are flagged invalid.
        /// </summary>
        private void PasteToApplicationsFromRuleItem(AMClipboardObject clipboardObj, ref PasteResult result)
        {
            RuleItemCollection ruleItemCollection = RuleItemCollection.ManufactureInstance();
            ruleItemCollection.ParseXml(clipboardObj.SourceObjectsCollectionXml);

            Rule sourceRuleCopy;
            Rule ruleCollection = GetSourceRuleFromClipboardObject(clipboardObj);
            CopyPasteHelper.CreateSourceRuleCopy(ruleCollection, out sourceRuleCopy);//creation attributes removed

            sourceRuleCopy.ParseXml(clipboardObj.SourceRule);

            bool doDelete = clipboardObj.DeleteFromSource;

            //start transaction
            string transactionString = (string)Phrase.PasteIntoURM;
            data.TransactionManager.BeginTransaction(transactionString);
            int successfulCopies = 0;

            foreach (RuleItem item in ruleItemCollection)
            {
                // A fresh wrapper is created on every pass, even when the item is later rejected,
                // so no wrapper is shared between two entries.
                URMRuleItemPolicy urmRuleItem = URMRuleItemPolicy.ManufactureInstance();
                urmRuleItem.Policy = GetDefaultPolicyReference();

                RuleItem appCopyRuleItem = item;

                // A process termination control is unwrapped to its Process, so the application it
                // controls is what gets pasted. The control itself is kept in ptControl so a cut
                // can remove the wrapping entry from its source.
                ProcessTerminationControl ptControl = appCopyRuleItem as ProcessTerminationControl;
                if (ptControl != null)
                {
                    appCopyRuleItem = ptControl.Process;
                }

                try
                {
                    AM.File f = appCopyRuleItem as AM.File;
                    if (f != null)
                    {
                        urmRuleItem.Application = f.Clone() as RuleItem;
                        urmRuleItem.KeyPath = f.CommandLine;
                        data.UserRightsRules.URMFiles.Add(urmRuleItem, true);
                        successfulCopies++;
                        if (doDelete)
                        {
                            // Removal from the source rule is delegated to CopyPasteHelper, which
                            // receives the source list so it can decide which collection to remove
                            // from.
                            CopyPasteHelper.CutOriginalItem(ruleCollection, f, ptControl, clipboardObj.FromSourceList);//remove from old rule and collection
                        }
                    }
                    else
                    {
                        AM.SignatureFile s = appCopyRuleItem as AM.SignatureFile;
                        if (s != null)
                        {
                            urmRuleItem.Application = s.Clone() as RuleItem;
                            urmRuleItem.KeyPath = s.CommandLine;
                            data.UserRightsRules.URMSignatures.Add(urmRuleItem, true);
                            successfulCopies++;
                            if (doDelete)
                            {
                                // The signature overload is given no process termination control.
                                CopyPasteHelper.CutOriginalItem(ruleCollection, s, clipboardObj.FromSourceList);
                            }
                        }
                        else if (appCopyRuleItem is ApplicationGroupReference)
                        {
                            // Application group references cannot be pasted from rule items into
                            // this list, so they are only counted as invalid.
                            result.m_bContainsInvalidItems = true;
                        }
                        else
                        {
                            AM.Folder d = appCopyRuleItem as AM.Folder;
                            if (d != null)
                            {
                                urmRuleItem.Application = d.Clone() as RuleItem;
                                urmRuleItem.KeyPath = d.Path;
                                data.UserRightsRules.URMFolders.Add(urmRuleItem, true);
                                successfulCopies++;
                                if (doDelete)
                                {
                                    CopyPasteHelper.CutOriginalItem(ruleCollection, d, ptControl, clipboardObj.FromSourceList);
                                }
                            }
                            else
                            {
                                result.m_bContainsInvalidItems = true;
                            }
                        }
                    }
                }
                catch (AomMapClashingKeyException exm)
                {
                    URMRuleItemPolicy ri = exm.ClashingObject as URMRuleItemPolicy;
                    if (ri != null)
                    {
                        result.m_duplicateItems.Add(ri.Application);
                    }
                }
                catch (ArgumentException)
                {
                }
            }
            // Commit or roll back according to whether any item was added.
            if (successfulCopies > 0)
            {
                data.TransactionManager.Commit();
            }
            else
            {
                data.TransactionManager.Rollback();
            }
        }

        /// <summary>
        /// Pastes application group items into this rule's self elevation collections as plain
        /// clones, without a policy wrapper. Files and signatures must have a Path whose type is in
        /// m_config.SupportedSelfElevationItems; otherwise they set m_bIncorrectFileType and are
        /// skipped. Folders are added without a type check. Payloads that are not RuleItem are
        /// ignored.
        /// </summary>
        private void PasteToSelfElevationFromGroupCollection(AMClipboardObject clipboardObj, ref PasteResult result)
        {
            if (clipboardObj.ItemType == AMClipboardObject.EItemType.RuleItem)
            {
                //get the original rule key for this rule
                RuleItem rule = null;
                string ruleKey = FindSourceRuleKey(clipboardObj.SourceRuleType, clipboardObj.SourceRule);
                // When no group matches the key, o stays null and CutFromApplicationGroup does
                // nothing, so a cut leaves the original group intact.
                rule = m_config.ApplicationGroups.Item(ruleKey); //find the original group
                ApplicationGroup o = null;
                if (rule != null)
                {
                    o = rule as ApplicationGroup;
                }

                RuleItemCollection ruleItemCollection = RuleItemCollection.ManufactureInstance();
                ruleItemCollection.ParseXml(clipboardObj.SourceObjectsCollectionXml);

                //start transaction
                string transactionString = (string)Phrase.PasteIntoURM;
                data.TransactionManager.BeginTransaction(transactionString);
                int successfulCopies = 0;

                foreach (RuleItem item in ruleItemCollection)
                {
                    try
                    {
                        AM.File fileItem = item as AM.File;
                        if (fileItem != null)
                        { //item is an app group file
                            // Only supported file types are allowed; the check uses the file's
                            // Path, whereas the applications paste keys files by CommandLine.
                            if (FileNameFormatValidator.IsValidSelfElevationFileType(fileItem.Path, m_config.SupportedSelfElevationItems))
                            {
                                data.SelfElevationRules.SelfElevationFiles.Add(fileItem.Clone() as AM.File);
                                successfulCopies++;

                                if (clipboardObj.DeleteFromSource)
                                {
                                    // The cut reads DeleteFromSource directly and runs only after
                                    // the clone has been added.
                                    CutFromApplicationGroup(o, fileItem);
                                }
                            }
                            else
                            {
                                result.m_bIncorrectFileType = true;
                            }
                        }
                        else
                        {
                            AM.Folder folderItem = item as AM.Folder;
                            if (folderItem != null)
                            {//item is an app group folder
                                // Folders bypass the file type check.
                                data.SelfElevationRules.SelfElevationFolders.Add(folderItem.Clone() as AM.Folder);
                                successfulCopies++;
                                if (clipboardObj.DeleteFromSource)
                                {
                                    CutFromApplicationGroup(o, folderItem);
                                }
                            }
                            else
                            {
                                AM.SignatureFile signatureItem = item as AM.SignatureFile;
                                if (signatureItem != null)
                                {//item is an app group signature
                                    if (FileNameFormatValidator.IsValidSelfElevationFileType(signatureItem.Path, m_config.SupportedSelfElevationItems))
                                    {//Only allow items in the list
                                        data.SelfElevationRules.SelfElevationSignatures.Add(signatureItem.Clone() as SignatureFile);
                                        successfulCopies++;
                                        if (clipboardObj.DeleteFromSource)
                                        {
                                            CutFromApplicationGroup(o, signatureItem);
                                        }
                                    }
                                    else
                                    {
                                        result.m_bIncorrectFileType = true;
                                    }
                                }
                                else
                                {
                                    // Any other item type sets the invalid flag, which is reported
                                    // separately from an unsupported file type.
                                    result.m_bContainsInvalidItems = true;
                                }
                            }
                        }
                    }
                    catch (ArgumentException)//duplicate item
                    {
                    }
                }
                // At least one added item keeps the transaction; otherwise it is rolled back, and
                // any cut removals are undone with it.
                if (successfulCopies > 0)
                {
                    data.TransactionManager.Commit();
                }
                else
                {
                    data.TransactionManager.Rollback();
                }
            }
        }
        #endregion
    }
}
