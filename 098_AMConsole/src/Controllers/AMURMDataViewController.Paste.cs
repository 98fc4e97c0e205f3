/*
 * Handles pasting into the URM data view. The OS clipboard is read, and each item is copied into
 * the matching collection of the data being edited. The target is chosen by the selected tab and
 * by the list the items came from. When the clipboard object asks for a cut, the original is also
 * removed from its source rule. Each handler opens one transaction, adds items one by one, and
 * commits only if at least one item was added; otherwise it rolls back. Outcomes are gathered in a
 * PasteResult passed by ref through the chain OnPaste → PerformPaste → PasteTo<tab> →
 * PasteTo<tab>From<source>. PerformPaste then reports duplicates, invalid items, policy conflicts,
 * ANAC groups and invalid group references as dialogs. Clipboard event data is turned into new
 * rule items instead, and the remaining handlers serve keys and clicks on the application grid.
 */
using System;
using System.Collections.Generic;

using AM.Language;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using AM.Dialogs;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using ValroTro.Aom;
using AM;
using AMConsole.Utilities;
using AMConsole.Helper_Classes;
using AMConsole.Help;
using AMConsole.Models;
using AM.ObjectModel.Extensions;
using UIFramework.Controllers;


namespace AMConsole.Controllers
{
    /// <summary>
    /// Controller for AMURMDataView
    /// </summary>
    public partial class AMURMDataViewController : BaseGridViewController, ISetItemFocus, IHelpTopicSource, IGridUpdateHelper, IACEventDragDropHandler
    {
        #region Besoke Methods - Related to Eca Items

        /// <summary>
        /// Parses the URM items carried in the clipboard XML and copies each item's Application
        /// into the self-elevation collections. Files and signatures must pass the self-elevation
        /// file-type check against the configured supported list. Group references must pass
        /// CheckValidGroupRef. Folders are taken without a path check. Anything else marks the
        /// result as holding invalid items. When ItemType is not URMItem, nothing happens: no
        /// transaction is opened and no flag is set.
        /// </summary>
        private void PasteToSelfElevationFromURMCollection(AMClipboardObject clipboardObj, ref PasteResult result)
        {
            Rule sourceRuleClone;
            // The live rule is looked up in m_config by the clipboard's rule type and key; this is
            // the object that cut removals act on, not the parsed copy below.
            Rule sourceRule = this.GetSourceRuleFromClipboardObject(clipboardObj);

            CopyPasteHelper.CreateSourceRuleCopy(sourceRule, out sourceRuleClone);//clone the source rule 

            // The copy's content is replaced by the serialized source rule carried in the
            // clipboard, so it reflects the rule as it was when copied.
            sourceRuleClone.ParseXml(clipboardObj.SourceRule);

            if (clipboardObj.ItemType == AMClipboardObject.EItemType.URMItem) {
                URMRuleItemDictionary urmItems = URMRuleItemDictionary.ManufactureInstance();
                urmItems.ParseXml(clipboardObj.SourceObjectsCollectionXml);

                string transactionText = Phrase.PasteIntoURM;
                // Every Add in the loop joins this one transaction, which is closed by Commit or
                // Rollback after the loop.
                data.TransactionManager.BeginTransaction(transactionText);
                int itemsAdded = 0;
                bool deleteFromSource = clipboardObj.DeleteFromSource;
                // Each item has its own try block, so a failing item only skips that item and the
                // rest of the selection is still pasted.
                foreach (URMRuleItem child in urmItems) {
                    try {
                        AM.File fileApp = child.Application as AM.File;
                        if (fileApp != null) {
                            if (FileNameFormatValidator.IsValidSelfElevationFileType(fileApp.Path, m_config.SupportedSelfElevationItems)) {
                                // A clone is added rather than the parsed object. The cut removal
                                // only runs after Add succeeds, so an item that clashes is never
                                // removed from its source.
                                AM.File copyInstance = (AM.File)fileApp.Clone();
                                data.SelfElevationRules.SelfElevationFiles.Add(copyInstance);
                                itemsAdded++;
                                if (deleteFromSource) {
                                    //we have to remove the selected item(s) from the source object
                                    //this is stored in a MAP object which is keyed as the item s path
                                    //therefore, simply try to remove using the child path
                                    sourceRule.UserRightsRules.URMFiles.Remove(child.KeyPath);
                                }
                            }
                            else {
                                // Only a flag is set here; PasteToSelfElevation shows the
                                // invalid-file-type message once, after this handler returns.
                                result.m_bIncorrectFileType = true;
                            }
                        }
                        else {
                            AM.SignatureFile sigApp = child.Application as AM.SignatureFile;
                            if (sigApp != null) {
                                if (FileNameFormatValidator.IsValidSelfElevationFileType(sigApp.Path, m_config.SupportedSelfElevationItems)) {
                                    AM.SignatureFile copyInstance = sigApp.Clone() as AM.SignatureFile;
                                    if (copyInstance != null) {
                                        data.SelfElevationRules.SelfElevationSignatures.Add(copyInstance);
                                        itemsAdded++;
                                        if (deleteFromSource) {
                                            //we have to remove the selected item(s) from the source object
                                            //this is stored in a MAP object which is keyed as the item s path
                                            //therefore, simply try to remove using the child path
                                            sourceRule.UserRightsRules.URMSignatures.Remove(child.KeyPath);
                                        }
                                    }
                                }
                                else {
                                    result.m_bIncorrectFileType = true;
                                }
                            }
                            else {
                                // Group references are recognised before folders; the order
                                // matters only in that each branch is reached only when the
                                // earlier casts failed.
                                if (child.Application is AM.ApplicationGroupReference apGroupRef)
                                {
                                    // CheckValidGroupRef receives the result by ref; when it
                                    // returns false the item is skipped and not counted toward
                                    // itemsAdded.
                                    if (this.CheckValidGroupRef(apGroupRef, ref result))
                                    {
                                        ApplicationGroupReference groupCopy = apGroupRef.Clone() as ApplicationGroupReference;
                                        // After cloning, Group is assigned from the original
                                        // reference, so the pasted reference points at the same
                                        // group object the source did, whatever Clone produced for
                                        // that member.
                                        groupCopy.Group = apGroupRef.Group;
                                        data.SelfElevationRules.SelfElevationGroups.Add(groupCopy);
                                        itemsAdded++;
                                        if (deleteFromSource) {
                                            //we have to remove the selected item(s) from the source object
                                            //this is stored in a MAP object which is keyed as the item s path
                                            //therefore, simply try to remove using the child path
                                            sourceRule.UserRightsRules.URMApplicationGroups.Remove(child.KeyPath);
                                        }
                                    }
                                }
                                else {
                                    // Folders are not checked against the supported self-elevation
                                    // file types, unlike files and signatures.
                                    AM.Folder folderApp = child.Application as AM.Folder;
                                    if (folderApp != null) {
                                        if(folderApp != null) {
                                            AM.Folder copyInstance = folderApp.Clone() as AM.Folder;
                                            if (copyInstance != null) {
                                                data.SelfElevationRules.SelfElevationFolders.Add(copyInstance);
                                                itemsAdded++;
                                                if (deleteFromSource) {
                                                    //we have to remove the selected item(s) from the source object
                                                    //this is stored in a MAP object which is keyed as the item s path
                                                    //therefore, simply try to remove using the child path
                                                    sourceRule.UserRightsRules.URMFolders.Remove(child.KeyPath);
                                                }
                                            }
                                        }
                                    }
                                    else if (child.Application is WellKnownControlPanelApplet) {
                                        // Control panel applets cannot be self-elevated, so they
                                        // are reported as invalid in the same way as unknown
                                        // application kinds.
                                        result.m_bContainsInvalidItems = true;
                                    }
                                    else {
                                        result.m_bContainsInvalidItems = true;
                                    }
                                }
                            }
                        }
                    }
                    catch (AomMapClashingKeyException clashingEx) {
                        // Raised by Add when the target map already holds an item with the same
                        // key. The clashing object is listed as a duplicate when it is a RuleItem,
                        // and the item is neither counted nor cut.
                        RuleItem ri = clashingEx.ClashingObject as RuleItem;
                        if (ri != null) {
                            result.m_duplicateItems.Add(ri);
                        }
                    }
                    catch (NullReferenceException) { }
                    catch (ArgumentException) { }
                }

                // Example: three items pasted that all clash give itemsAdded = 0, so the
                // transaction is rolled back and only the duplicates dialog follows; if one of the
                // three is added, all changes are committed.
                if (itemsAdded > 0) {
                    data.TransactionManager.Commit();
                }
                else {
                    data.TransactionManager.Rollback();
                }
            }
        }

        /// <summary>
        /// Copies plain rule items from the clipboard into the self-elevation collections. Process
        /// termination controls are unwrapped to the process they hold. A cut goes through
        /// CopyPasteHelper.CutOriginalItem with the clipboard's source list, and pasted groups are
        /// also checked for ANAC content.
        /// </summary>
        private void PasteToSelfElevationFromRuleItem(AMClipboardObject clipboardObj, ref PasteResult result)
        {
            // Here the items are parsed before the source rule is resolved; the rule is only
            // needed for cut removals.
            RuleItemCollection ruleItems = RuleItemCollection.ManufactureInstance();
            ruleItems.ParseXml(clipboardObj.SourceObjectsCollectionXml);

            Rule sourceRuleClone;
            Rule sourceRule = this.GetSourceRuleFromClipboardObject(clipboardObj);
            CopyPasteHelper.CreateSourceRuleCopy(sourceRule, out sourceRuleClone);//clone the source rule 

            sourceRuleClone.ParseXml(clipboardObj.SourceRule);

            bool deleteFromSource = clipboardObj.DeleteFromSource;

            string transactionText = Phrase.PasteIntoURM;
            data.TransactionManager.BeginTransaction(transactionText);
            int itemsAdded = 0;
            foreach (RuleItem item in ruleItems) {
                try {
                    RuleItem applicationItem = item;

                    // A process termination control wraps an application. Its Process is what gets
                    // pasted, while tc is kept so it can be handed to CutOriginalItem for the file
                    // and folder cases.
                    ProcessTerminationControl tc = item as ProcessTerminationControl;
                    if (tc != null) {
                        applicationItem = tc.Process;
                    }

                    AM.File fileApp = applicationItem as AM.File;
                    if (fileApp != null) {
                        // Same file-type rule as in the URM-collection path: a file whose path
                        // fails the check only sets the incorrect-file-type flag.
                        if (FileNameFormatValidator.IsValidSelfElevationFileType(fileApp.Path, m_config.SupportedSelfElevationItems)) {
                            AM.File copyInstance = (AM.File)fileApp.Clone();
                            data.SelfElevationRules.SelfElevationFiles.Add(copyInstance);
                            itemsAdded++;
                            if (deleteFromSource) {
                                CopyPasteHelper.CutOriginalItem(sourceRule,
                                                               copyInstance,
                                                               tc,
                                                               clipboardObj.FromSourceList);
                            }
                        }
                        else {
                            result.m_bIncorrectFileType = true;
                        }
                    }
                    else {
                        AM.SignatureFile sigApp = applicationItem as AM.SignatureFile;
                        if (sigApp != null) {
                            if (FileNameFormatValidator.IsValidSelfElevationFileType(sigApp.Path,
                                                                                    m_config.SupportedSelfElevationItems)) {
                                AM.SignatureFile copyInstance = sigApp.Clone() as AM.SignatureFile;
                                if (copyInstance != null) {
                                    data.SelfElevationRules.SelfElevationSignatures.Add(copyInstance);
                                    itemsAdded++;
                                    if (deleteFromSource) {
                                        // Unlike the file and folder cases, the signature cut call
                                        // does not receive tc.
                                        CopyPasteHelper.CutOriginalItem(sourceRule,
                                                                       copyInstance,
                                                                       clipboardObj.FromSourceList);
                                    }
                                }
                            }
                            else {
                                result.m_bIncorrectFileType = true;
                            }
                        }
                        else {
                            AM.ApplicationGroupReference agRef = applicationItem as AM.ApplicationGroupReference;
                            if (agRef != null) {
                                // Group references that fail CheckValidGroupRef are skipped
                                // without being counted.
                                if (this.CheckValidGroupRef(agRef, ref result)) {
                                    ApplicationGroupReference groupCopy = agRef.Clone() as ApplicationGroupReference;
                                    groupCopy.Group = agRef.Group;
                                    data.SelfElevationRules.SelfElevationGroups.Add(groupCopy);
                                    itemsAdded++;
                                    if (deleteFromSource) {
                                        CopyPasteHelper.CutOriginalItem(sourceRule,
                                                                       groupCopy,
                                                                       clipboardObj.FromSourceList);
                                    }

                                    // The ANAC check runs only after the group was added. The flag
                                    // makes PerformPaste show a warning, but the paste itself is
                                    // kept.
                                    if (APGroupItemHelpers.DoesGroupContainANAC(m_config.ApplicationGroups, agRef.Group)) {
                                        result.m_bContainsANACItems = true;
                                    }
                                }
                            }
                            else {
                                // Folders are cloned from the unwrapped item and take no file-type
                                // check.
                                if (applicationItem is AM.Folder) {
                                    AM.Folder copyInstance = applicationItem.Clone() as AM.Folder;

                                    if (copyInstance != null) {
                                        data.SelfElevationRules.SelfElevationFolders.Add(copyInstance);
                                        itemsAdded++;
                                        if (deleteFromSource) {
                                            CopyPasteHelper.CutOriginalItem(sourceRule,
                                                                           copyInstance,
                                                                           tc,
                                                                           clipboardObj.FromSourceList);
                                        }
                                    }
                                }
                                else {
                                    // Any other item kind, including an unwrapped process that is
                                    // none of the four accepted kinds, only marks the result as
                                    // holding invalid items.
                                    result.m_bContainsInvalidItems = true;
                                }
                            }
                        }
                    }
                }
                catch (AomMapClashingKeyException clashingEx) {
                    // Only clashing-key and argument exceptions are caught per item here; a clash
                    // lists the existing object as a duplicate.
                    RuleItem ri = clashingEx.ClashingObject as RuleItem;
                    if (ri != null) {
                        result.m_duplicateItems.Add(ri);
                    }
                }
                catch (ArgumentException) { }
            }

            // The commit rule is the same as in the URM-collection path: at least one added item
            // is required, otherwise everything in the transaction is rolled back.
            if (itemsAdded > 0) {
                data.TransactionManager.Commit();
            }
            else {
                data.TransactionManager.Rollback();
            }
        }


        /// <summary>
        /// Forward the paste to the handler matching the source of the clipboard object
        /// </summary>
        /// <param name="clipboardObj"></param>
        /// <param name="result"></param>
        private void PasteToSelfElevation(AMClipboardObject clipboardObj, ref PasteResult result)
        {
            //switch on the source of the action - either the selection or the urm collection section
            if (clipboardObj.FromSourceList == AMClipboardObject.DraggingFromSourceList.GroupCollection) {
                // FromSourceList is tested before ItemType, so ItemType decides the handler only
                // when the items came from neither the group collection nor the URM collection.
                PasteToSelfElevationFromGroupCollection(clipboardObj, ref result);
            }
            else if (clipboardObj.FromSourceList == AMClipboardObject.DraggingFromSourceList.URMCollection) {
                PasteToSelfElevationFromURMCollection(clipboardObj, ref result);
            }
            else if (clipboardObj.ItemType == AMClipboardObject.EItemType.RuleItem) {
                PasteToSelfElevationFromRuleItem(clipboardObj, ref result);
            }
            else {
                // An unknown source on the self-elevation tab adds nothing and only sets the
                // invalid-items flag, which PerformPaste reports.
                result.m_bContainsInvalidItems = true;
            }

            // This message is shown here, before PerformPaste reports duplicates or invalid items,
            // so it appears first. It is the only tab-specific message in the chain.
            if (result.m_bIncorrectFileType) {
                string caption = Phrase.InvalidFileTypesForSelfElevationCaption;
                string text = Phrase.InvalidFileTypesForSelfElevation("\n");
                XtraMessageBox.Show(m_view, text, caption, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// The components tab accepts only items dragged from the URM components list; every other
        /// source is reported as invalid.
        /// </summary>
        private void PasteToComponents(AMClipboardObject clipboardObj, ref PasteResult result)
        {
            if (clipboardObj.FromSourceList == AMClipboardObject.DraggingFromSourceList.URMComponents) {
                PasteToComponentsFromURMCollection(clipboardObj, ref result);
            }
            else {
                result.m_bContainsInvalidItems = true;
            }
        }

        /// <summary>
        /// Copies control panel applets from URM items into the applets collection. The whole URM
        /// item is cloned, not just its Application. Any other application kind, or a clipboard
        /// ItemType other than URMItem, marks the result invalid.
        /// </summary>
        private void PasteToComponentsFromURMCollection(AMClipboardObject clipboardObj, ref PasteResult result)
        {
            Rule sourceRuleClone;
            Rule sourceRule = this.GetSourceRuleFromClipboardObject(clipboardObj);

            CopyPasteHelper.CreateSourceRuleCopy(sourceRule, out sourceRuleClone);//clone the source rule 

            sourceRuleClone.ParseXml(clipboardObj.SourceRule);

            if (clipboardObj.ItemType == AMClipboardObject.EItemType.URMItem) {
                URMRuleItemDictionary urmItems = URMRuleItemDictionary.ManufactureInstance();
                urmItems.ParseXml(clipboardObj.SourceObjectsCollectionXml);

                string transactionText = Phrase.PasteIntoURM;
                data.TransactionManager.BeginTransaction(transactionText);
                int itemsAdded = 0;
                bool deleteFromSource = clipboardObj.DeleteFromSource;
                foreach (URMRuleItem child in urmItems) {
                    try {
                        if (child.Application is WellKnownControlPanelApplet) {

                            URMRuleItem copyInstance = child.Clone() as URMRuleItem;

                            if (copyInstance != null) {
                                // The target is the applets collection of the data being edited,
                                // keyed like the source map, so an applet already present raises
                                // the clash exception caught below.
                                data.UserRightsRules.URMWellKnownControlPanelApplets.Add(copyInstance);
                                itemsAdded++;

                                if (deleteFromSource) {
                                    //we have to remove the selected item(s) from the source object
                                    //this is stored in a MAP object which is keyed as the item s path
                                    //therefore, simply try to remove using the child path
                                    sourceRule.UserRightsRules.URMWellKnownControlPanelApplets.Remove(child.KeyPath);
                                }
                            }
                        }
                        else {
                            result.m_bContainsInvalidItems = true;
                        }
                    }
                    catch (AomMapClashingKeyException clashingObjExc) {
                        // For a clash, what is listed as a duplicate is the existing item's
                        // Application, not its URM wrapper.
                        URMRuleItem urmRuleItem = clashingObjExc.ClashingObject as URMRuleItem;
                        //check it is a control panel applet
                        AM.WellKnownControlPanelApplet ruleControlPanelApplet = urmRuleItem.Application as AM.WellKnownControlPanelApplet;
                        //if is a control panel applet and if this already exists a add as a URM applet url to this applet then add to the duplicate item list
                        if (urmRuleItem != null) {

                            if (ruleControlPanelApplet != null) {
                               ControlPanelAppletHierarchy item = new ControlPanelAppletHierarchy();
                                //this checks the bind text for 'hub' file paths like:
                                //Desktop\Folder Options.lnk|.*\folderoptions.*|
                                //this means you can only paste duplicates when they are sub-appletsofthe current one
                                //it will still paste in all non-subapplets
                                if (!item.Find(ruleControlPanelApplet.ControlPanelId).IsParent) {
                                    // Example: pasting an applet that clashes with an existing
                                    // parent (hub) applet records nothing. Clashing with a
                                    // non-parent applet lists that applet in the duplicates
                                    // dialog.
                                    result.m_duplicateItems.Add(urmRuleItem.Application);
                                }
                            }
                        }
                    }
                    catch (NullReferenceException) { }
                    catch (ArgumentException) { }
                }

                // A paste made only of clashing or non-applet items adds nothing and is rolled
                // back.
                if (itemsAdded > 0) {
                    data.TransactionManager.Commit();
                }
                else { data.TransactionManager.Rollback(); }
            }
            else {
                result.m_bContainsInvalidItems = true;
            }
        }

        /// <summary>
        /// Routes with the same precedence as PasteToSelfElevation: source list first, then
        /// ItemType. No follow-up message is shown here.
        /// </summary>
        private void PasteToApplications(AMClipboardObject clipboardObj, ref PasteResult result)
        {
            //switch on the source of the action - either the selection or the urm collection section
            if (clipboardObj.FromSourceList == AMClipboardObject.DraggingFromSourceList.GroupCollection) {
                PasteToApplicationsFromGroupCollection(clipboardObj, ref result);
            }
            else if (clipboardObj.FromSourceList == AMClipboardObject.DraggingFromSourceList.URMCollection) {
                PasteToApplicationsFromURMCollection(clipboardObj, ref result);
            }
            else if (clipboardObj.ItemType == AMClipboardObject.EItemType.RuleItem) {
                PasteToApplicationsFromRuleItem(clipboardObj, ref result);
            }
            else {
                result.m_bContainsInvalidItems = true;
            }
        }

        /// <summary>
        /// Entry point for console clipboard objects. A null object is ignored. The target is
        /// picked from the selected page of TabControl, and any tab other than applications,
        /// self-elevation or system controls falls through to components. The results are reported
        /// afterwards.
        /// </summary>
        private void PerformPaste(AMClipboardObject clipboardObj)
        {
            if (clipboardObj == null) {
                return;
            }

            // A fresh result per paste, so flags and lists from an earlier paste never carry over.
            PasteResult result = new PasteResult();

            if (m_view.TabControl.SelectedTabPage == m_view.tabURMApplications) {
                PasteToApplications(clipboardObj, ref result);
            }
            else if (m_view.TabControl.SelectedTabPage == m_view.tabSelfElevation) {
                PasteToSelfElevation(clipboardObj, ref result);
            }
            else if (m_view.TabControl.SelectedTabPage == m_view.tabSystemControls) {
                PasteToSystemControls(clipboardObj, ref result);
            }
            else {
                PasteToComponents(clipboardObj, ref result);
            }

            // The duplicates dialog takes priority: the invalid-items message is shown only when
            // no duplicate was found.
            if (result.m_duplicateItems.Count > 0) {
                using (DragAndDropDuplicatesDialog dlg = new DragAndDropDuplicatesDialog(result.m_duplicateItems)) {
                    dlg.ShowDialog(View);
                }
            }
            else {
                if (result.m_bContainsInvalidItems) {
                    string text = Phrase.NavBarUnableToDropText;
                    string caption = Phrase.NavBarUnableToDropCaption;
                    XtraMessageBox.Show(m_view, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }

            // Conflicts, ANAC groups and invalid group references are reported independently, so
            // one paste can raise several dialogs in this order.
            if (result.m_conflictPolicies.Count > 0) {
                string text = Phrase.PastePolicyConflictText;
                string caption = Phrase.PastePolicyConflict;

                // Each name goes on its own line. Example: base text "T" with ["A", "B"] becomes
                // "T\r\nA\r\nB".
                foreach (string policyName in result.m_conflictPolicies) {
                    text += "\r\n";
                    text += policyName;
                }

                XtraMessageBox.Show(m_view, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            if (result.m_bContainsANACItems) {
                string text = Phrase.GroupContainsANACURMWarning;
                string caption = Phrase.GroupContainsANACURMWarningCaption;

                //Replace escape characters with code equivalents
                text = text.Replace("\\n", "\n");
                text = text.Replace("\\r", "\r");

                XtraMessageBox.Show(m_view, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Names are appended one per line, as for policy conflicts, and shown with an error
            // icon.
            if (result.m_invalidGroupRefs.Count > 0) {
                string text = Phrase.PasteGroupRefConflictText;
                string caption = Phrase.PasteGroupRefConflict;
                foreach (string name in result.m_invalidGroupRefs) {
                    text += "\r\n";
                    text += name;
                }
                XtraMessageBox.Show(m_view, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Handles clipboard objects of the other type, which hold URM items only. The target is
        /// chosen from the selected page of tabControlURM, not TabControl. All items share one
        /// transaction, and duplicates and unsupported items are reported at the end.
        /// </summary>
        private void PerformPaste(AMRDMClipboardObject rdmclipboardObj)
        {
            if (rdmclipboardObj == null) {
                return;
            }

            List<RuleItem> duplicateRuleItems = new System.Collections.Generic.List<RuleItem>();
            bool bItemNotSupported = false;
            // This phrase is used as the message body at the end, with URMPasteCaption as the
            // caption.
            string notSupportedCaption = Phrase.URMPasteOtherViewsComps;

            URMRuleItemDictionary sourceItems = URMRuleItemDictionary.ManufactureInstance();
            sourceItems.ParseXml(rdmclipboardObj.SourceObjectsCollectionXml);

            string transactionText = Phrase.PasteIntoURM;
            data.TransactionManager.BeginTransaction(transactionText);
            int itemsAdded = 0;
            foreach (URMRuleItem item in sourceItems) {
                try {
                    // Items that are URMRuleItemPolicy count as application items; every other URM
                    // item is treated as a well-known control panel applet.
                    URMRuleItemPolicy rip = item as URMRuleItemPolicy;
                    if (rip != null) {
                        //this is  an 'application URM item'
                        URMRuleItemPolicy copyInstance = rip.Clone() as URMRuleItemPolicy;

                        // The item is cloned once, then dispatched by tab. Self-elevation and
                        // system controls receive only its Application. With the components tab
                        // selected, none of these branches runs, so the item is not added.
                        if (m_view.tabControlURM.SelectedTabPage == m_view.tabSelfElevation) {
                            itemsAdded += PasteIntoSelfElevation(copyInstance.Application);
                        }
                        else if (m_view.tabControlURM.SelectedTabPage == m_view.tabURMApplications) {
                            itemsAdded += PasteIntoApplication(copyInstance);
                        }
                        else if(m_view.tabControlURM.SelectedTabPage == m_view.tabSystemControls) {
                            itemsAdded += PasteIntoSystemControls(copyInstance.Application);
                        }
                    }
                    else {
                        //this is a 'Well known applet'
                        URMRuleItem copyInstance = item.Clone() as URMRuleItem;
                        if (copyInstance != null) {
                            // The applet is added whatever tab is selected; being on another tab
                            // only sets the flag that triggers the informational message
                            // afterwards.
                            data.UserRightsRules.URMWellKnownControlPanelApplets.Add(copyInstance);
                            itemsAdded++;
                        }
                        if (m_view.tabControlURM.SelectedTabPage != m_view.tabURMComponents) {
                            bItemNotSupported = true;
                        }
                    }
                }
                catch (AomMapClashingKeyException clashingObjExc) {
                    // A URM wrapper in a clash is reported by its Application. On the
                    // self-elevation tab, the collections hold bare rule items, so the clashing
                    // object itself is reported when it is a RuleItem.
                    URMRuleItem urmRuleItem = clashingObjExc.ClashingObject as URMRuleItem;
                    if (urmRuleItem != null) {
                        duplicateRuleItems.Add(urmRuleItem.Application);
                    }
                    else if (m_view.tabControlURM.SelectedTabPage == m_view.tabSelfElevation) {
                        RuleItem ruleItem = clashingObjExc.ClashingObject as RuleItem;
                        if (ruleItem != null) {
                            duplicateRuleItems.Add(ruleItem);
                        }
                    }
                }
            }

            // Committed only if at least one item went in; otherwise the whole paste is rolled
            // back.
            if (itemsAdded > 0) {
                data.TransactionManager.Commit();
            }
            else { data.TransactionManager.Rollback(); }

            // Unlike the other PerformPaste, the duplicates dialog and the unsupported-item
            // message can both appear for one paste.
            if (duplicateRuleItems.Count > 0) {
                using (DragAndDropDuplicatesDialog dlg = new DragAndDropDuplicatesDialog(duplicateRuleItems)) {
                    dlg.ShowDialog(m_view);
                }
            }

            if (bItemNotSupported == true) {
                XtraMessageBox.Show(m_view, notSupportedCaption, Phrase.URMPasteCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Adds the policy item to the URM collection matching the kind of its Application.
        /// Anything that is not a file, folder or signature goes to the application groups
        /// collection. A clash thrown by Add propagates to the caller's catch before 1 is returned,
        /// so the caller's count stays unchanged.
        /// </summary>
        private int PasteIntoApplication(URMRuleItemPolicy item)
        {
            int addedItems = 0;
            if (item.Application is AM.File) {               
                data.UserRightsRules.URMFiles.Add(item);
                addedItems = 1;
            }
            else if (item.Application is AM.Folder) {                
                data.UserRightsRules.URMFolders.Add(item);
                addedItems = 1;
            }
            else if (item.Application is AM.SignatureFile) {                
                data.UserRightsRules.URMSignatures.Add(item);
                addedItems = 1;
            }
            else {
                //This could be a pasted group ref from the rule tree
                data.UserRightsRules.URMApplicationGroups.Add(item);
                addedItems = 1;
            }
            return addedItems;

        }

        /// <summary>
        /// Clones the rule item into the self-elevation collection for its kind and returns 1, or
        /// returns 0 when the item is none of the accepted kinds or a cast yields null. Group
        /// references are added as the passed object itself, without Clone.
        /// </summary>
        private int PasteIntoSelfElevation(RuleItem item)
        {
            int addedItems = 0;
            if (item is AM.File) {
                AM.File copyInstance = item.Clone() as AM.File;
                if (copyInstance != null) {
                    data.SelfElevationRules.SelfElevationFiles.Add(copyInstance);
                    addedItems = 1;
                }
            }
            else if (item is AM.Folder) {
                AM.Folder copyInstance = item.Clone() as AM.Folder;
                if (copyInstance != null) {
                    data.SelfElevationRules.SelfElevationFolders.Add(copyInstance);
                    addedItems = 1;
                }
            }
            else if (item is AM.SignatureFile) {
                AM.SignatureFile copyInstance = item.Clone() as AM.SignatureFile;
                if (copyInstance != null) {
                    data.SelfElevationRules.SelfElevationSignatures.Add(copyInstance);
                    addedItems = 1;
                }
            }
            else {
                //This could be a pasted group ref from the rule tree
                AM.ApplicationGroupReference copyInstance = item as AM.ApplicationGroupReference;
                if (copyInstance != null) {
                    data.SelfElevationRules.SelfElevationGroups.Add(copyInstance);
                    addedItems = 1;
                }
            }
            return addedItems;
        }

        #endregion

        /// <summary>
        /// Create a rule item from an ACEvent
        /// </summary>
        /// <param name="acEvents"></param>
        private void CreateRuleItemFromACEvent(ACEventDataModelSelection acEvents)
        {
            // Only the applications and self-elevation tabs create items from clipboard events;
            // any other tab ignores them.
            if (m_view.TabControl.SelectedTabPage == m_view.tabURMApplications) {
                URMRuleItem ri = APItemHelpers.CreateURMRuleItemFromACEvent(m_view, data, m_config, acEvents);

                // A null result adds nothing to select; otherwise the new item gets focus in its
                // grid.
                if (ri != null) {
                    this.SelectApplicationRuleItem(ri);
                }
            }
            else if (m_view.TabControl.SelectedTabPage == m_view.tabSelfElevation) {
                RuleItem ri = APItemHelpers.CreateRuleItemFromACEvent(m_view, APItemListType.URMSelfElevationItems, data, acEvents);

                if (ri != null) {
                    this.SelectSelfElevationRuleItem(ri);
                }
            }
        }

        /// <summary>
        /// Clipboard formats are tried in a fixed order. A console clipboard object goes first,
        /// then the other clipboard type, and clipboard event data only when neither of the two is
        /// present.
        /// </summary>
        private void OnPaste(object sender, EventArgs e)
        {
            if (ClipboardHasData(true)) {
                IDataObject osClipboardDataObj = Clipboard.GetDataObject();
                AMClipboardObject clipboardObj = osClipboardDataObj.GetData(typeof(AMClipboardObject)) as AMClipboardObject;
                if (clipboardObj != null) { this.PerformPaste(clipboardObj); }
                else {
                    // Reached when the clipboard holds only the other clipboard type, since
                    // ClipboardHasData(true) accepts either type.
                    AMRDMClipboardObject rdmClipboardObj = osClipboardDataObj.GetData(typeof(AMRDMClipboardObject)) as AMRDMClipboardObject;
                    if(rdmClipboardObj != null) { this.PerformPaste(rdmClipboardObj); }
                }
            }
            else if (ClipboardHelper.HasAcEventData()) {
                ACEventDataModelSelection acEvents = ClipboardHelper.GetAcEventFromClipboard();

                if (acEvents != null) {
                    this.CreateRuleItemFromACEvent(acEvents);
                }
            }
        }

        /// <summary>
        /// Resolves the live rule in m_config that the clipboard items came from. The key is found
        /// from the rule type and its serialized form, and the type selects which of the six rule
        /// collections is searched. Any other rule type returns null.
        /// </summary>
        private AM.Rule GetSourceRuleFromClipboardObject(AMClipboardObject clipboardObj)
        {
            AM.Rule sourceRule = null;

            string sourceRuleKey = FindSourceRuleKey(clipboardObj.SourceRuleType, clipboardObj.SourceRule);

            if (clipboardObj.SourceRuleType == typeof(AM.UserRule)) {
                sourceRule = this.m_config.UserRules.Item(sourceRuleKey);
            }
            else if (clipboardObj.SourceRuleType == typeof(AM.GroupRule)) {
                sourceRule = this.m_config.GroupRules.Item(sourceRuleKey);
            }
            else if (clipboardObj.SourceRuleType == typeof(AM.ScriptedRule)) {
                sourceRule = this.m_config.ScriptedRules.Item(sourceRuleKey);
            }
            else if (clipboardObj.SourceRuleType == typeof(AM.DeviceRule)) {
                sourceRule = this.m_config.DeviceRules.Item(sourceRuleKey);
            }
            else if (clipboardObj.SourceRuleType == typeof(AM.CustomRule)) {
                sourceRule = this.m_config.CustomRules.Item(sourceRuleKey);
            }
            else if (clipboardObj.SourceRuleType == typeof(AM.ProcessRule)) {
                sourceRule = this.m_config.ProcessRules.Item(sourceRuleKey);
            }

            return sourceRule;
        }

        /// <summary>
        /// Parses the policy collection carried in the clipboard and returns a clone of the first
        /// policy whose name matches, ignoring case under the current culture. Example: "Admins"
        /// matches a policy named "admins". Returns null when none matches.
        /// </summary>
        private static AM.URMPolicy GetSourcePolicyFromClipboardObject(AMClipboardObject clipboardObj, string policyName)
        {
            AM.URMPolicy sourcePolicy = null;

            URMPolicyDictionary urmPolicies = URMPolicyDictionary.ManufactureInstance();
            urmPolicies.ParseXml(clipboardObj.SourcePolicyCollectionXml);

            foreach (AM.URMPolicy policy in urmPolicies) {
                if (string.Equals(policy.Name, policyName, StringComparison.CurrentCultureIgnoreCase)) {
                    sourcePolicy = policy.Clone() as AM.URMPolicy;
                    break;
                }
            }
            return sourcePolicy;
        }

        /// <summary>
        /// True when the clipboard holds either clipboard type or clipboard event data, the same
        /// three cases OnPaste handles.
        /// </summary>
        private static bool ClipboardHasData() { return ClipboardHasData(true) || ClipboardHelper.HasAcEventData(); }

        /// <summary>
        /// Data presence is tested by the type's full name as the clipboard format. The second type
        /// is consulted only when the first is absent and includeRDMClipboard is true; with false,
        /// only the console clipboard type counts.
        /// </summary>
        private static bool ClipboardHasData(bool includeRDMClipboard)
        {
            IDataObject osClipboardDataObj = Clipboard.GetDataObject();
            string dataType1 = typeof(AMClipboardObject).FullName;
            bool hasData1 = osClipboardDataObj.GetDataPresent(dataType1);
            if (!hasData1 & includeRDMClipboard) {
                string dataType2 = typeof(AMRDMClipboardObject).FullName;
                hasData1 = osClipboardDataObj.GetDataPresent(dataType2);
            }
            return hasData1;
        }

        private void ApplicationGridViewControl_KeyUp(object sender, KeyEventArgs e)
        {
            // Handles the context-menu key, so the menu opens at the selection instead of the
            // mouse position.
            if (e.KeyCode == Keys.Apps) {
                ColumnView cv = m_view.ApplicationGridViewControl.MainView as ColumnView;
                // Fallback position used when the main view is not a ColumnView or no selected row
                // is currently visible.
                int menuX = 5;
                int menuY = 5;

                if (cv != null) {
                    // The first selected row that is visible decides the position; later
                    // selections are ignored.
                    foreach (int row in cv.GetSelectedRows()) {
                        if (RowVisibleState.Visible == m_view.ApplicationGridView.IsRowVisible(row)) {
                            GridViewInfo gridInfo = m_view.ApplicationGridView.GetViewInfo() as GridViewInfo;
                            GridRowInfo gridRowInfo = gridInfo.GetGridRowInfo(row);
                            // The menu opens at the row's centre. Example: bounds with left 0,
                            // right 200, top 40 and bottom 60 give the point (100, 50).
                            menuX = (gridRowInfo.Bounds.Left + gridRowInfo.Bounds.Right) / 2;
                            menuY = (gridRowInfo.Bounds.Top + gridRowInfo.Bounds.Bottom) / 2;
                            break;
                        }
                    }
                }

                ShowApplicationContextMenu(menuX, menuY);
                // Marked handled so the key is not processed further after the menu is shown.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Ribbon commands depend on what is selected, so they are refreshed on every selection
        /// change.
        /// </summary>
        private void ApplicationView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e) { RefreshApplicationsRibbon(); }

        private void ApplicationGridViewControl_KeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key removes the selected application item; the event is marked handled so
            // the grid does not act on the key as well.
            if (e.KeyCode == Keys.Delete) {
                InternalRemoveApplicationItem();
                e.Handled = true;
            }
        }

        /// <summary>
        /// A double click opens the edit dialog for the selected URM item on its default tab.
        /// </summary>
        private void ApplicationGridViewControl_DoubleClick(object sender, EventArgs e) { EditSelectedUrmItem(RuleItemDialogTab.Default); }
    }
}
