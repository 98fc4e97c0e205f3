/*
 * Handles drops onto the navigation tree. TreeList_DragDrop hit-tests the drop point, records the
 * node in m_dropNode and routes the payload by its format. DropItems decides, from the target
 * node's type, whether dropped rule items or URM items are accepted, adds them through helper
 * methods and, for a move, removes them from the source rule or group. All of DropItems' changes
 * run in one monitored transaction that is committed only when the drop is not rejected, and a
 * failed drop ends in a message box. DoSpecialDragDrop turns a stored list of paths into File,
 * SignatureFile or Folder objects on a target chosen through m_dropNode. The
 * DeleteRuleItemsFromRule overloads pick the source collection from each item's type and the list
 * it was dragged from.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Security.Cryptography;

using AM;
using UIFramework.Attributes;
using DevExpress.XtraBars;
using UIFramework.Interfaces;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.StyleFormatConditions;
using UIFramework.Controllers;
using ValroTro.Aom.Generic;
using DevExpress.XtraBars.Navigation;
using AMConsole.NavBars;
using ValroTro.Aom.Transactions;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Blending;
using System.Text.RegularExpressions;
using AM.Language;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ICSharpCode.TextEditor;
using AM.Dialogs;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraSplashScreen;
using System.Drawing;
using AMConsole.Help;
using AM.Utilities;
using System.Windows.Automation.Provider;
#endregion

namespace AMConsole.Controllers
{
    public sealed partial class AMNavBarController : ContextBaseController, INavBarViewController, IHelpTopicSource
    {
        #region DragDrop

        /// <summary>
        /// Adds droppedItems to the node under the pointer inside one transaction. ItemType decides
        /// which handlers run: the list casts below only succeed when ItemType is exactly RuleItem
        /// or URMRuleItem, because List&lt;T&gt; is not covariant. Any other ItemType skips all
        /// routing, leaves invalidDrop false and still commits. dropNode must be non-null, since
        /// most branches read dropNode.Tag.
        /// </summary>
        private void DropItems<ItemType>(List<ItemType> droppedItems, TreeListNode dropNode, string transactionDescription, DragEventArgs e) where ItemType : AomObject
        {
            // Set by any branch that rejects the drop; it blocks both the source deletion and the
            // commit below, and it triggers the error message.
            bool invalidDrop = false;

            // Read before routing because the RuleItem paths pass it on to DropRuleItems; it is
            // null when the drag data holds an AMDragObject<URMRuleItem> or no drag object at all.
            AMDragObject<RuleItem> ammrDragObject = e.Data.GetData(typeof(AMDragObject<RuleItem>)) as AMDragObject<RuleItem>;

            // Commit is reached only on the valid path further down; for a rejected drop the
            // transaction is disposed at the end of this block without it.
            using (Transaction transaction = m_config.TransactionManager.BeginMonitoredTransaction(transactionDescription))
            {
                // Filled by the add helpers through out parameters with what was actually added,
                // and used to delete from the source on a move. Branches that don't report leave
                // them null, and the move step then removes nothing.
                List<RuleItem> processedItems = null;
                List<URMRuleItem> processedUrmRuleItems = null;

                // At most one of these casts is non-null, matching ItemType; for example, ItemType
                // URMRuleItem gives droppedRuleItem null and droppedUrmRuleItem the same list
                // object as droppedItems.
                List<RuleItem> droppedRuleItem = droppedItems as List<RuleItem>;
                List<URMRuleItem> droppedUrmRuleItem = droppedItems as List<URMRuleItem>;

                // Routing only happens for a non-null list of one of the two supported element
                // types.
                if (droppedItems != null && ((droppedRuleItem != null) || (droppedUrmRuleItem != null)))
                {
                    // The rule collections root node itself can't take items.
                    if (dropNode == ruleCollectionsRootNode)
                    {
                        invalidDrop = true;
                    }
                    else if (dropNode.Tag is AMConfigIndividualAppGroupDataViewController)
                    {
                        // Not a valid drop if any of these
                        bool isValidDrop = true;
                        // Only a single-item drop is checked; with two or more items none of these
                        // exclusions is applied.
                        if (droppedItems.Count == 1)
                        {
                            // Application group references and URL redirection items can't go into
                            // an individual application group.
                            if (droppedItems[0] is ApplicationGroupReference)
                                isValidDrop = false;
                            else if (droppedItems[0] is AM.URLRedirectionItem)
                                isValidDrop = false;

                            // Kept as a separate if rather than else-if: a URM item is also judged
                            // by what its Application is, so a URM entry wrapping a control panel
                            // applet or a group reference is refused.
                            if (droppedItems[0] is URMRuleItem)
                            {
                                URMRuleItem tempURM = droppedItems[0] as URMRuleItem;
                                if (tempURM.Application is WellKnownControlPanelApplet || tempURM.Application is ApplicationGroupReference)
                                    isValidDrop = false;
                            }
                        }

                        if (!isValidDrop)
                            invalidDrop = true;
                        else
                        {
                            // The generic type argument, not the runtime item type, picks the
                            // path; RuleItem lists go straight in.
                            if (typeof(ItemType) == typeof(RuleItem))
                                DropRuleItemsIntoIndividualApplicationGroup(dropNode, droppedRuleItem, out processedItems);
                            else
                            {
                                // For URM items, each wrapper is replaced by its Application so
                                // the group receives plain rule items.
                                if (droppedUrmRuleItem != null)
                                {
                                    List<RuleItem> urmRuleItems = new List<RuleItem>();
                                    foreach (URMRuleItem urmRuleItem in droppedUrmRuleItem)
                                    {
                                        // Each dropped item must be a URMRuleItemPolicy here,
                                        // otherwise this cast throws InvalidCastException.
                                        RuleItem ruleItem = ((URMRuleItemPolicy)urmRuleItem).Application;
                                        urmRuleItems.Add(ruleItem);
                                    }
                                    DropRuleItemsIntoIndividualApplicationGroup(dropNode, urmRuleItems, out processedItems);
                                }
                            }
                        }
                    }
                    else if (dropNode.Tag is AMConfigIndividualProcessRuleDataViewController)
                    {
                        // Collects the items to hand to the process rule.
                        List<RuleItem> ruleItems = new List<RuleItem>();
                        // URM items contribute a clone of their Application when it is a File,
                        // Folder, SignatureFile or ApplicationGroupReference and are skipped
                        // otherwise; for example, three URM items of which one wraps a
                        // WebInstallation yield two clones.
                        if (typeof(ItemType) == typeof(URMRuleItem) && droppedUrmRuleItem != null)
                        {
                            foreach (URMRuleItem urmRuleItem in droppedUrmRuleItem)
                            {
                                RuleItem ruleItem = urmRuleItem.Application;

                                if (ruleItem is File || ruleItem is Folder || ruleItem is SignatureFile || ruleItem is ApplicationGroupReference)
                                {
                                    ruleItems.Add(ruleItem.Clone() as RuleItem);
                                }
                            }
                        }
                        else if (typeof(ItemType) == typeof(RuleItem) && droppedRuleItem != null)
                        {
                            // For plain rule items a ProcessTerminationControl is judged by its
                            // Process. The first item that qualifies makes the whole dropped list
                            // the result, unfiltered, so non-qualifying items in the same drop go
                            // along with it; if none qualifies the list stays empty.
                            foreach (RuleItem ruleItem in droppedRuleItem)
                            {
                                RuleItem ri = ruleItem;
                                ProcessTerminationControl ptc = ri as ProcessTerminationControl;
                                if (ptc != null)
                                    ri = ptc.Process;

                                if (ri is File || ri is Folder || ri is SignatureFile || ri is ApplicationGroupReference)
                                {
                                    ruleItems = droppedRuleItem;

                                    break;
                                }
                            }
                        }

                        // An empty list means nothing qualified, and the drop is refused.
                        if (ruleItems.Count == 0)
                        {
                            invalidDrop = true;
                        }
                        else
                        {
                            // This helper returns no out list, so processedItems and
                            // processedUrmRuleItems stay null and the move step below removes
                            // nothing from the source for drops onto a process rule.
                            DropRuleItemsIntoIndividualProcessRule(dropNode, ruleItems);
                        }
                    }
                    else if (dropNode.Tag is AMURMDataViewController)
                    {
                        // URM data views take plain rule items through DropRuleItems and URM items
                        // only when they are not websites; any other ItemType is refused.
                        if (typeof(ItemType) == typeof(RuleItem))
                        {
                            DropRuleItems(dropNode, droppedRuleItem, ammrDragObject, out processedItems);
                        }
                        else if (typeof(ItemType) == typeof(URMRuleItem))
                        {
                            // AreWebsites looks at the first item only, so a mixed list is judged
                            // by its first entry.
                            if (AreWebsites(droppedUrmRuleItem))
                                invalidDrop = true;
                            else
                                DropURMRuleItems(dropNode, droppedUrmRuleItem, out processedUrmRuleItems);
                        }
                        else
                        {
                            invalidDrop = true;
                        }
                    }
                    else if (dropNode.Tag is AMBrowserControlDataViewController)
                    {
                        // Browser control nodes are the reverse of URM nodes: URM items are
                        // accepted only when AreWebsites is true.
                        if (typeof(ItemType) == typeof(RuleItem))
                        {
                            DropRuleItems(dropNode, droppedRuleItem, ammrDragObject, out processedItems);
                        }
                        else if (droppedUrmRuleItem != null)
                        {
                            if (AreWebsites(droppedUrmRuleItem))
                                DropURMRuleItems(dropNode, droppedUrmRuleItem, out processedUrmRuleItems);
                            else
                                invalidDrop = true;
                        }
                        else
                        {
                            invalidDrop = true;
                        }
                    }
                    else if (dropNode.Tag is AMConfigurationExecutableControlViewController)
                    {
                        // Executable control nodes accept both kinds. URM items are reduced to
                        // their Application objects, passed as they are, and sent through the same
                        // DropRuleItems path, which fills processedItems rather than
                        // processedUrmRuleItems.
                        if (droppedRuleItem != null)
                        {
                            DropRuleItems(dropNode, droppedRuleItem, ammrDragObject, out processedItems);
                        }
                        else if (droppedUrmRuleItem != null)
                        {
                            List<RuleItem> urmRuleItems = new List<RuleItem>();
                            foreach (URMRuleItem urmRuleItem in droppedUrmRuleItem)
                            {
                                urmRuleItems.Add(urmRuleItem.Application);
                            }

                            DropRuleItems(dropNode, urmRuleItems, ammrDragObject, out processedItems);
                        }
                    }
                    else
                    {
                        // Any other node accepts only plain rule items; a URM list dropped here is
                        // not marked invalid, so nothing is added but the transaction still
                        // commits.
                        if (droppedRuleItem != null)
                            DropRuleItems(dropNode, droppedRuleItem, ammrDragObject, out processedItems);
                    }
                }

                // Valid drops run the move step and then commit, so the additions and the source
                // removals land in the same transaction.
                if (!invalidDrop)
                {
                    // Do the Move if required...
                    if (typeof(ItemType) == typeof(URMRuleItem))
                    {
                        // The drag data is read again as the URM variant of the drag object, which
                        // the earlier RuleItem read can't see.
                        AMDragObject<URMRuleItem> ammrDragObjectUrm = e.Data.GetData(typeof(AMDragObject<URMRuleItem>)) as AMDragObject<URMRuleItem>;

                        // Removal only happens when the drag object asks for it through
                        // DeleteFromSource and names a source rule.
                        if (ammrDragObjectUrm != null && ammrDragObjectUrm.DeleteFromSource && ammrDragObjectUrm.SourceRule != null)
                        {
                            // Items added as URM entries are removed by key from the source's URM
                            // maps. If the target turned them into plain rule items in
                            // processedItems, removal goes through the RuleItem overload, which
                            // treats the source as the URM collection.
                            if (processedUrmRuleItems != null)
                                DeleteRuleItemsFromRule(processedUrmRuleItems, ammrDragObjectUrm.SourceRule);
                            else if (processedItems != null)
                                DeleteRuleItemsFromRule(processedItems, ammrDragObjectUrm.SourceRule, AMDragObject<RuleItem>.DraggingFromSourceList.URMCollection);
                        }
                    }
                    else
                    {
                        AMDragObject<RuleItem> ammrDragObjectRule = e.Data.GetData(typeof(AMDragObject<RuleItem>)) as AMDragObject<RuleItem>;

                        // For rule items, the drag object's FromSourceList says which collection
                        // of the source they came from; without a processedItems list nothing is
                        // removed.
                        if (ammrDragObjectRule != null && ammrDragObjectRule.DeleteFromSource && ammrDragObjectRule.SourceRule != null && processedItems != null)
                            DeleteRuleItemsFromRule(processedItems, ammrDragObjectRule.SourceRule, ammrDragObjectRule.FromSourceList);
                    }

                    transaction.Commit();
                }

                // The message also appears when entries are left in m_invalidDragDropItems, even
                // though the drop was committed; DeleteRuleItemsFromRule skips those same entries,
                // so they stay in the source.
                if (invalidDrop || (m_invalidDragDropItems != null && m_invalidDragDropItems.Count > 0))
                {
                    string invalidText = Phrase.NavBarUnableToDropText;
                    // A non-empty m_specialErrorTextInvalidDrop replaces the default text; the
                    // caption is always the standard one.
                    if (!string.IsNullOrEmpty(m_specialErrorTextInvalidDrop))
                        invalidText = m_specialErrorTextInvalidDrop;

                    string invalidCaption = Phrase.NavBarUnableToDropCaption;
                    XtraMessageBox.Show(m_view, invalidText, invalidCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Returns true when the first item's Application is a WebInstallation or an ElevatedHost.
        /// An empty list gives false, and the other items are not examined. items must not be null.
        /// </summary>
        private static bool AreWebsites(List<URMRuleItem> items)
        {
            bool webInstallEarlyExit = false;
            if (items.Count > 0)
            {
                URMRuleItem urmRuleItem = items[0];
                if (urmRuleItem.Application is WebInstallation)
                {
                    webInstallEarlyExit = true;
                }
                else if (urmRuleItem.Application is ElevatedHost)
                {
                    webInstallEarlyExit = true;
                }
            }
            return webInstallEarlyExit;
        }

        /// <summary>
        /// e.X and e.Y are screen coordinates, so they are converted to tree-list client
        /// coordinates before hit-testing; a drop over empty space finds no node and does nothing.
        /// </summary>
        private void TreeList_DragDrop(object sender, DragEventArgs e)
        {
            System.Drawing.Point clientPos = m_view.TreeList.PointToClient(new System.Drawing.Point(e.X, e.Y));
            TreeListNode dropNode = m_view.TreeList.CalcHitInfo(clientPos).Node;

            if (dropNode != null)
            {
                // Saved for the special add commands, which run later from a separate event and
                // read the target from this field rather than from a drop event.
                m_dropNode = dropNode;

                //--- EPA App/Group drag-n-drop
                var epaData = e.Data.GetData(typeof(EpaDragDropData)) as EpaDragDropData;
                //--- File Explorer drag-n-drop
                var filePaths = e.Data.GetData(DataFormats.FileDrop) as string[];
                // Formats are checked in a fixed priority: EPA data first, then Explorer file
                // paths, then internal drag objects, so a payload carrying several formats is
                // handled by the first one that matches.
                if (epaData != null)
                {
                    HandleDragDropFromEPA(epaData, clientPos, dropNode, e);
                }
                else if (filePaths != null)
                {
                    HandleDragDropFromExplorer(filePaths, clientPos, dropNode, e);
                }
                else //--- AM Drag-n-drop
                {
                    HandleDragDropInternal(dropNode, e);
                }
            }
        }

		#endregion

		#region Special Drag Drop

		/// <summary>
		/// Targets the node saved by the last TreeList_DragDrop; the object that
		/// m_nodeDataDictionary holds for it must be an AomObject, or the cast throws.
		/// </summary>
		private void OnSpecialAddFile(object sender, EventArgs e)
        {
            TreeListNode spetialNode = m_dropNode;
            DoSpecialDragDrop(SpecialDropType.File, (AomObject)m_nodeDataDictionary[spetialNode]);
        }

        /// <summary>
        /// Same as OnSpecialAddFile but creates signature files, which also need a hash.
        /// </summary>
        private void OnSpecialAddSignatureFile(object sender, EventArgs e)
        {
            TreeListNode spetialNode = m_dropNode;
            DoSpecialDragDrop(SpecialDropType.SignatureFile, (AomObject)m_nodeDataDictionary[spetialNode]);
        }

        /// <summary>
        /// Adds every path in m_specialDragDropFileList to targetGroup as the kind pasteType asks
        /// for. Paths that are neither an existing file nor an existing directory are skipped
        /// without notice. Key clashes are caught per item so the loop carries on, and all clashing
        /// items are shown together in one dialog at the end.
        /// </summary>
        private void DoSpecialDragDrop(SpecialDropType pasteType, AomObject targetGroup)
        {
            if (m_specialDragDropFileList != null)
            {
                // Gathers the existing objects that blocked an add.
                List<RuleItem> alreadyExistingItems = new List<RuleItem>();

                List<RuleItem> allFiles = m_specialDragDropFileList;

                foreach (RuleItem ruleItem in allFiles)
                {
                    // Try and paste
                    try
                    {
                        // Existence is checked on disk at this moment, so a file removed since the
                        // drag is skipped.
                        if (System.IO.File.Exists(ruleItem.Path))
                        {
                            if (pasteType == SpecialDropType.SignatureFile)
                            {
                                // Description and Version come from the file's version resource.
                                SignatureFile signatureFile = SignatureFile.ManufactureInstance();
                                signatureFile.Path = ruleItem.Path;
                                System.Diagnostics.FileVersionInfo versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(ruleItem.Path);

                                signatureFile.Description = versionInfo.FileDescription;
                                signatureFile.Version = versionInfo.FileVersion;

                                // The hash uses the configuration's default signature algorithm.
                                signatureFile.SHA1Hash = SignatureGeneratorHelpers.CalculateHash(signatureFile.Path, m_config.DefaultRules.SignatureAlgorithmDefault);

                                // An empty hash means none could be computed, and the signature is
                                // then not added anywhere.
                                if (signatureFile.SHA1Hash.Length != 0)
                                {
                                    // Target order is ApplicationGroup, then ProcessRule, then a
                                    // URM node. A URM add requires targetGroup to be a Rule, since
                                    // it is cast without a check.
                                    ApplicationGroup dropOnGroup = targetGroup as ApplicationGroup;
                                    if (dropOnGroup != null)
                                    {
                                        dropOnGroup.SignatureFiles.Add(signatureFile, true);
                                    }
                                    else
                                    {
                                        ProcessRule processRuleCollection = targetGroup as ProcessRule;
                                        if (processRuleCollection != null)
                                        {
                                            processRuleCollection.SignatureProcessItems.Add(signatureFile, true);
                                        }
                                        else
                                        {
                                            AMURMDataViewController urmController = m_dropNode.Tag as AMURMDataViewController;
                                            if (urmController != null)
                                            {
                                                // The new URM entry gets the controller's default
                                                // policy and is keyed through KeyPath by the
                                                // signature's CommandLine, which is the key the URM
                                                // delete overload removes by.
                                                URMPolicyReference defaultPolicy = urmController.GetDefaultPolicyReference();
                                                URMRuleItemPolicy newPolicy = URMRuleItemPolicy.ManufactureInstance();
                                                newPolicy.KeyPath = signatureFile.CommandLine;
                                                newPolicy.Application = signatureFile;
                                                newPolicy.Policy = defaultPolicy;
                                                ((Rule)targetGroup).UserRightsRules.URMSignatures.Add(newPolicy, true);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (pasteType == SpecialDropType.File)
                            {
                                // Plain files take only Path and Description; unlike signatures,
                                // no version or hash is recorded.
                                File newFile = File.ManufactureInstance();

                                var versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(ruleItem.Path);

                                newFile.Path = ruleItem.Path;
                                newFile.Description = versionInfo.FileDescription;

                                ApplicationGroup dropOnGroup = targetGroup as ApplicationGroup;
                                if (dropOnGroup != null)
                                {
                                    dropOnGroup.Files.Add(newFile, true);
                                }
                                else
                                {
                                    ProcessRule processRuleCollection = targetGroup as ProcessRule;
                                    if (processRuleCollection != null)
                                    {
                                        processRuleCollection.FileProcessItems.Add(newFile, true);
                                    }
                                    else
                                    {
                                        AMURMDataViewController urmController = m_dropNode.Tag as AMURMDataViewController;
                                        if (urmController != null)
                                        {
                                            URMPolicyReference defaultPolicy = urmController.GetDefaultPolicyReference();
                                            URMRuleItemPolicy newPolicy = URMRuleItemPolicy.ManufactureInstance();
                                            // URM file entries are keyed by CommandLine; URM
                                            // folder entries below are keyed by Path.
                                            newPolicy.KeyPath = newFile.CommandLine;
                                            newPolicy.Application = newFile;
                                            newPolicy.Policy = defaultPolicy;                                            
                               
                                            ((Rule)targetGroup).UserRightsRules.URMFiles.Add(newPolicy, true);
                                        }
                                    }
                                }
                            }
                            else if (pasteType == SpecialDropType.FoldersOnly)
                            {
                            }
                        }
                        else if (System.IO.Directory.Exists(ruleItem.Path))
                        {
                            // A directory becomes a Folder whatever pasteType is, so the File and
                            // SignatureFile commands also add folders. Folders go to an
                            // ApplicationGroup or a URM node; a ProcessRule target has no case
                            // here and receives nothing.
                            Folder newFolder = Folder.ManufactureInstance();
                            newFolder.Path = ruleItem.Path;

                            ApplicationGroup dropOnGroup = targetGroup as ApplicationGroup;
                            if (dropOnGroup != null)
                            {
                                dropOnGroup.Folders.Add(newFolder, true);
                            }
                            else
                            {
                                AMURMDataViewController urmController = m_dropNode.Tag as AMURMDataViewController;
                                if (urmController != null)
                                {
                                    URMPolicyReference defaultPolicy = urmController.GetDefaultPolicyReference();
                                    URMRuleItemPolicy newPolicy = URMRuleItemPolicy.ManufactureInstance();
                                    newPolicy.KeyPath = newFolder.Path;
                                    newPolicy.Application = newFolder;
                                    newPolicy.Policy = defaultPolicy;
                                    ((Rule)targetGroup).UserRightsRules.URMFolders.Add(newPolicy, true);
                                }
                            }
                        }
                        // Refocuses the drop node after each item that was processed without an
                        // exception.
                        m_view.TreeList.FocusedNode = m_dropNode;
                    }
                    catch (ValroTro.Aom.AomMapClashingKeyException exception)
                    {
                        // The clash may report a plain rule item or a URM policy entry; for a
                        // policy entry its Application is listed, so the dialog shows rule items
                        // in both cases.
                        RuleItem clashingRuleItem = exception.ClashingObject as RuleItem;

                        if (clashingRuleItem != null)
                        {
                            alreadyExistingItems.Add(clashingRuleItem);
                        }
                        else
                        {
                            URMRuleItemPolicy urmRuleItem = exception.ClashingObject as URMRuleItemPolicy;
                            if (urmRuleItem != null)
                            {
                                alreadyExistingItems.Add(urmRuleItem.Application);
                            }
                        }
                    }
                }

                // The dialog appears once, and only if at least one item clashed.
                if (alreadyExistingItems.Count > 0)
                {
                    using (DragAndDropDuplicatesDialog dialog = new DragAndDropDuplicatesDialog(alreadyExistingItems))
                    {
                        dialog.ShowDialog(m_view);
                    }
                }
            }
        }
        #endregion

        #region Delete Methods

        /// <summary>
        /// Removes dropped URM entries from the source rule's URM maps, using each entry's KeyPath
        /// as the key and choosing the map by the type of its Application. A source that isn't a
        /// Rule is left alone. The two if-chains are independent of each other, and unlike the
        /// RuleItem overload this one doesn't consult m_invalidDragDropItems.
        /// </summary>
        private static void DeleteRuleItemsFromRule(List<URMRuleItem> ruleItems, object rule)
        {
            Rule ruleObject = rule as Rule;
            if (ruleObject != null)
            {
                foreach (URMRuleItem urmRuleItem in ruleItems)
                {
                    RuleItem ruleItem = urmRuleItem.Application;

                    if (ruleItem is File)
                    {
                        ruleObject.UserRightsRules.URMFiles.Remove(urmRuleItem.KeyPath);
                    }
                    else if (ruleItem is Folder)
                    {
                        ruleObject.UserRightsRules.URMFolders.Remove(urmRuleItem.KeyPath);
                    }
                    else if (ruleItem is ApplicationGroupReference)
                    {
                        ruleObject.UserRightsRules.URMApplicationGroups.Remove(urmRuleItem.KeyPath);
                    }
                    else if (ruleItem is SignatureFile)
                    {
                        ruleObject.UserRightsRules.URMSignatures.Remove(urmRuleItem.KeyPath);
                    }

                    if (ruleItem is WebInstallation)
                    {
                        ruleObject.UserRightsRules.URMWebInstallations.Remove(urmRuleItem.KeyPath);
                    }
                    else if (ruleItem is ElevatedHost)
                    {
                        ruleObject.UserRightsRules.URMElevatedHost.Remove(urmRuleItem.KeyPath);
                    }
                    else if (ruleItem is WellKnownControlPanelApplet)
                    {
                        ruleObject.UserRightsRules.URMWellKnownControlPanelApplets.Remove(urmRuleItem.KeyPath);
                    }
                }
            }
        }

        /// <summary>
        /// Removes moved rule items from the source rule or application group. For a Rule,
        /// sourceList picks which family of collections is searched, and the item's runtime type
        /// picks the collection within it. Items listed in m_invalidDragDropItems are skipped, so
        /// anything the target refused stays in the source. A null or empty list, or a source that
        /// is neither a Rule nor an ApplicationGroup, removes nothing.
        /// </summary>
        private void DeleteRuleItemsFromRule(List<RuleItem> ruleItems, object rule, AMDragObject<RuleItem>.DraggingFromSourceList sourceList)
        {
            if (ruleItems == null)
                return;

            if (ruleItems.Count == 0)
                return;

            if (rule is Rule)
            {
                Rule ruleObject = rule as Rule;

                foreach (RuleItem ruleItem in ruleItems)
                {
                    // Skips items that were recorded in m_invalidDragDropItems.
                    if (m_invalidDragDropItems == null || !m_invalidDragDropItems.Contains(ruleItem))
                    {
                        if (sourceList == AMDragObject<RuleItem>.DraggingFromSourceList.AccessibleCollection)
                        {
                            if (ruleItem is File)
                            {
                                ruleObject.AccessibleFiles.Remove(ruleItem);
                            }
                            else if (ruleItem is Folder)
                            {
                                ruleObject.AccessibleFolders.Remove(ruleItem);
                            }
                            else if (ruleItem is Drive)
                            {
                                ruleObject.AccessibleDrives.Remove(ruleItem);
                            }
                            else if (ruleItem is SignatureFile)
                            {
                                ruleObject.AccessibleSignatures.Remove(ruleItem);
                            }
                            else if (ruleItem is NetworkConnection)
                            {
                                ruleObject.AccessibleNetworkConnections.Remove(ruleItem);
                            }
                            else if (ruleItem is ApplicationGroupReference)
                            {
                                ruleObject.AccessibleApplicationGroups.Remove(ruleItem);
                            }
                            else if (ruleItem is WindowsStoreApp)
                            {
                                ruleObject.AccessibleWindowsStoreApps.Remove(ruleItem);
                            }
                            else if (ruleItem is WindowsStorePublisher)
                            {
                                ruleObject.AccessibleWindowsStorePublishers.Remove(ruleItem);
                            }
                        }
                        else if (sourceList == AMDragObject<RuleItem>.DraggingFromSourceList.ProhibitedCollection)
                        {
                            if (ruleItem is File)
                            {
                                ruleObject.ProhibitedFiles.Remove(ruleItem);
                            }
                            else if (ruleItem is Folder)
                            {
                                ruleObject.ProhibitedFolders.Remove(ruleItem);
                            }
                            else if (ruleItem is Drive)
                            {
                                ruleObject.ProhibitedDrives.Remove(ruleItem);
                            }
                            else if (ruleItem is SignatureFile)
                            {
                                ruleObject.ProhibitedSignatures.Remove(ruleItem);
                            }
                            else if (ruleItem is NetworkConnection)
                            {
                                ruleObject.ProhibitedNetworkConnections.Remove(ruleItem);
                            }
                            else if (ruleItem is ApplicationGroupReference)
                            {
                                ruleObject.ProhibitedApplicationGroups.Remove(ruleItem);
                            }
                            else if (ruleItem is WindowsStoreApp)
                            {
                                ruleObject.ProhibitedWindowsStoreApps.Remove(ruleItem);
                            }
                            else if (ruleItem is WindowsStorePublisher)
                            {
                                ruleObject.ProhibitedWindowsStorePublishers.Remove(ruleItem);
                            }
                        }
                        else if (sourceList == AMDragObject<RuleItem>.DraggingFromSourceList.ProcessList)
                        {
                            // The ProcessList source must be a ProcessRule; otherwise the cast
                            // yields null and the first Remove throws NullReferenceException.
                            ProcessRule ruleProcessObject = ruleObject as ProcessRule;

                            if (ruleItem is File)
                            {
                                ruleProcessObject.FileProcessItems.Remove(ruleItem);
                            }
                            else if (ruleItem is Folder)
                            {
                                ruleProcessObject.FolderProcessItems.Remove(ruleItem);
                            }
                            else if (ruleItem is SignatureFile)
                            {
                                ruleProcessObject.SignatureProcessItems.Remove(ruleItem);
                            }
                            else if (ruleItem is ApplicationGroupReference)
                            {
                                ruleProcessObject.ApplicationGroupProcessItems.Remove(ruleItem);
                            }
                        }
                        else if (sourceList == AMDragObject<RuleItem>.DraggingFromSourceList.UrlRedirection)
                        {
                            // URL redirections are removed only when the item is a
                            // URLRedirectionItem.
                            if (ruleItem is URLRedirectionItem)
                            {
                                ruleObject.URLRedirectionURLs.Remove(ruleItem as URLRedirectionItem);
                            }
                        }
                        else if (sourceList == AMDragObject<RuleItem>.DraggingFromSourceList.URMSystemControls)
                        {
                            // System-control maps are keyed differently per type: files by
                            // CommandLine, folders by ItemKey, and uninstall, event-log and
                            // service controls by Path. These are separate ifs, so an item
                            // matching more than one type is removed from each matching map.
                            File file = ruleItem as File;
                            if (file != null)
                            {
								ruleObject.UserRightsRules.URMProcessTerminationFiles.Remove(file.CommandLine);
                            }

                            Folder folder = ruleItem as Folder;
                            if (folder != null)
                            {
                                ruleObject.UserRightsRules.URMProcessTerminationFolders.Remove(folder.ItemKey);
                            }

                            UninstallControl uninstallControl = ruleItem as UninstallControl;
                            if (uninstallControl != null)
                            {
                                ruleObject.UserRightsRules.URMUninstallControls.Remove(uninstallControl.Path);
                            }

                            EventlogControl eventlogControl = ruleItem as EventlogControl;
                            if (eventlogControl != null)
                            {
                                ruleObject.UserRightsRules.URMEventlogControls.Remove(eventlogControl.Path);
                            }

                            ServiceControl serviceControl = ruleItem as ServiceControl;
                            if (serviceControl != null)
                            {
                                ruleObject.UserRightsRules.URMServiceControls.Remove(serviceControl.Path);
                            }
                        }
                        else if (sourceList == AMDragObject<RuleItem>.DraggingFromSourceList.URMSelfElevation)
                        {
                            // Also separate ifs rather than an else chain, so each matching
                            // self-elevation collection is tried.
                            if (ruleItem is File)
                            {
                                ruleObject.SelfElevationRules.SelfElevationFiles.Remove(ruleItem);
                            }
                            if (ruleItem is Folder)
                            {
                                ruleObject.SelfElevationRules.SelfElevationFolders.Remove(ruleItem);
                            }
                            if (ruleItem is SignatureFile)
                            {
                                ruleObject.SelfElevationRules.SelfElevationSignatures.Remove(ruleItem);
                            }
                            if (ruleItem is ApplicationGroupReference)
                            {
                                ruleObject.SelfElevationRules.SelfElevationGroups.Remove(ruleItem);
                            }
                        }
                        else if (sourceList == AMDragObject<RuleItem>.DraggingFromSourceList.URMCollection)
                        {
                            // Rather than removing the RuleItem directly, a temporary URMRuleItem
                            // holding a clone of it is built and given the KeyPath used for that
                            // type: CommandLine for files and signatures, ItemKey for folders,
                            // Group for group references. That entry is passed to
                            // CutFromURMCollection; an item of any other type removes nothing.
                            File file = ruleItem as File;
                            Folder folder = ruleItem as Folder;
                            SignatureFile signature = ruleItem as SignatureFile;
                            ApplicationGroupReference appGroup = ruleItem as ApplicationGroupReference;

                            URMRuleItem newPolicyItem = URMRuleItem.ManufactureInstance();
                            newPolicyItem.Application = ruleItem.Clone() as RuleItem;

                            if (file != null)
                            {
                                newPolicyItem.KeyPath = file.CommandLine;
                                CopyPasteHelper.CutFromURMCollection(ruleObject, newPolicyItem);
                            }
                            else if (folder != null)
                            {
								newPolicyItem.KeyPath = folder.ItemKey;
                                CopyPasteHelper.CutFromURMCollection(ruleObject, newPolicyItem);
                            }
                            else if (signature != null)
                            {
                                newPolicyItem.KeyPath = signature.CommandLine;
                                CopyPasteHelper.CutFromURMCollection(ruleObject, newPolicyItem);
                            }
                            else if (appGroup != null)
                            {
                                newPolicyItem.KeyPath = appGroup.Group;
                                CopyPasteHelper.CutFromURMCollection(ruleObject, newPolicyItem);
                            }
                        }
                        // Digital certificates are removed from TrustedVendors whatever sourceList
                        // says, after the source-list step.
                        if (ruleItem is DigitalCertificate)
                        {
                            ruleObject.TrustedVendors.Remove(ruleItem);
                        }
                    }
                }
            }
            else if (rule is ApplicationGroup)
            {
                // For an ApplicationGroup source, sourceList is ignored and the item's type alone
                // picks the collection; ApplicationGroupReference has no case here, so such items
                // stay in the group.
                ApplicationGroup groupObject = rule as ApplicationGroup;

                foreach (RuleItem ruleItem in ruleItems)
                {
                    if (m_invalidDragDropItems == null || !m_invalidDragDropItems.Contains(ruleItem))
                    {
                        if (ruleItem is File)
                        {
                            groupObject.Files.Remove(ruleItem);
                        }
                        else if (ruleItem is Folder)
                        {
                            groupObject.Folders.Remove(ruleItem);
                        }
                        else if (ruleItem is Drive)
                        {
                            groupObject.Drives.Remove(ruleItem);
                        }
                        else if (ruleItem is SignatureFile)
                        {
                            groupObject.SignatureFiles.Remove(ruleItem);
                        }
                        else if (ruleItem is NetworkConnection)
                        {
                            groupObject.NetworkConnections.Remove(ruleItem);
                        }
                        else if (ruleItem is WindowsStoreApp)
                        {
                            groupObject.WindowsStoreApps.Remove(ruleItem);
                        }
                        else if (ruleItem is WindowsStorePublisher)
                        {
                            groupObject.WindowsStorePublishers.Remove(ruleItem);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
