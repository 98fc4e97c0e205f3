using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AM;
using AM.Language;
using AM.Dialogs;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using UIFramework.Controllers;
using AMConsole.Ribbon;
using UIFramework.Interfaces;
using ValroTro.Aom;

namespace AMConsole.Controllers
{
    /// <summary>
    /// The drop targets of the configuration tree that DropItems hands over to: application
    /// groups, process rules and the privilege (URM) lists of a rule, plus the drag-over feedback
    /// and the progress bar shown while many items are dropped.
    /// </summary>
    public sealed partial class AMNavBarController : ContextBaseController, INavBarViewController, AMConsole.Help.IHelpTopicSource
    {
        #region Drag over

        /// <summary>
        /// Shows Copy, Move or None while something is dragged over the tree. Explorer files and
        /// EPA data may go on any enabled node; console items only on nodes that hold rule items.
        /// </summary>
        private void TreeList_DragOver(object sender, DragEventArgs e)
        {
            System.Drawing.Point clientPos = m_view.TreeList.PointToClient(new System.Drawing.Point(e.X, e.Y));
            TreeListNode overNode = m_view.TreeList.CalcHitInfo(clientPos).Node;

            if (overNode == null || !IsNodeEnabled(overNode) || overNode == ruleCollectionsRootNode)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            object tag = overNode.Tag;
            bool acceptsItems = tag is AMConfigIndividualAppGroupDataViewController
                                || tag is AMConfigIndividualProcessRuleDataViewController
                                || tag is AMURMDataViewController
                                || tag is AMBrowserControlDataViewController
                                || tag is AMConfigurationExecutableControlViewController;

            if (e.Data.GetDataPresent(DataFormats.FileDrop) || e.Data.GetDataPresent(typeof(EpaDragDropData)))
            {
                e.Effect = acceptsItems ? DragDropEffects.Copy : DragDropEffects.None;
                return;
            }

            AMDragObject<RuleItem> ruleItems = e.Data.GetData(typeof(AMDragObject<RuleItem>)) as AMDragObject<RuleItem>;
            AMDragObject<URMRuleItem> urmItems = e.Data.GetData(typeof(AMDragObject<URMRuleItem>)) as AMDragObject<URMRuleItem>;

            if (!acceptsItems || (ruleItems == null && urmItems == null))
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            bool move = (ruleItems != null && ruleItems.DeleteFromSource) || (urmItems != null && urmItems.DeleteFromSource);
            e.Effect = move ? DragDropEffects.Move : DragDropEffects.Copy;

            // Keep the node under the cursor visible and open so that a drop can reach its children.
            if (!overNode.Expanded && overNode.HasChildren)
                overNode.Expanded = true;
        }

        /// <summary>
        /// Dragging over the nav bar itself (outside the tree) drops nothing.
        /// </summary>
        private void NavBar_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
        }

        #endregion

        #region Drop targets

        /// <summary>
        /// Create a clone of the given rule item with its enabled state set to true, so a dropped
        /// item never shares an instance with its source.
        /// </summary>
        private static T CloneAndEnableRuleItem<T>(T ruleItem)
            where T : RuleItem
        {
            var clone = (T)ruleItem.Clone();
            clone.Enabled = true;
            return clone;
        }

        /// <summary>
        /// Adds clones of the dropped items to the application group held by the drop node. Items
        /// a group cannot hold are reported through m_invalidDragDropItems, clashes are shown
        /// together in the duplicates dialog.
        /// </summary>
        private void DropRuleItemsIntoIndividualApplicationGroup(TreeListNode dropNode, List<RuleItem> items, out List<RuleItem> addedItems)
        {
            addedItems = new List<RuleItem>();
            m_invalidDragDropItems = new List<RuleItem>();

            ApplicationGroup group = null;
            if (dropNode != null && m_nodeDataDictionary.ContainsKey(dropNode))
                group = m_nodeDataDictionary[dropNode] as ApplicationGroup;

            if (items == null || group == null)
                return;

            List<RuleItem> duplicateList = new List<RuleItem>();
            SetProgressBarVisibility(BarItemVisibility.Always);
            int dropped = 0;

            foreach (RuleItem item in items)
            {
                UpdateProgressBarForDroppedItems((int)((Convert.ToDouble(dropped) / Convert.ToDouble(items.Count)) * 100));
                dropped++;

                RuleItem ruleItem = item;
                ProcessTerminationControl ptc = ruleItem as ProcessTerminationControl;
                if (ptc != null)
                    ruleItem = ptc.Process;

                try
                {
                    RuleItem newRuleItem = CloneAndEnableRuleItem(ruleItem);
                    if (ruleItem is File)
                        group.Files.Add(newRuleItem as File, true);
                    else if (ruleItem is Folder)
                        group.Folders.Add(newRuleItem as Folder, true);
                    else if (ruleItem is SignatureFile)
                        group.SignatureFiles.Add(newRuleItem as SignatureFile, true);
                    else if (ruleItem is Drive)
                        group.Drives.Add(newRuleItem as Drive, true);
                    else if (ruleItem is NetworkConnection)
                        group.NetworkConnections.Add(newRuleItem as NetworkConnection, true);
                    else if (ruleItem is WindowsStoreApp)
                        group.WindowsStoreApps.Add(newRuleItem as WindowsStoreApp, true);
                    else if (ruleItem is WindowsStorePublisher)
                        group.WindowsStorePublishers.Add(newRuleItem as WindowsStorePublisher, true);
                    else
                    {
                        m_invalidDragDropItems.Add(ruleItem);
                        continue;
                    }

                    addedItems.Add(item);
                }
                catch (AomMapClashingKeyException)
                {
                    duplicateList.Add(ruleItem);
                }
            }

            ShowDroppedDuplicates(duplicateList);
            SetProgressBarVisibility(BarItemVisibility.Never);
        }

        /// <summary>
        /// Adds the dropped files, folders, signatures and group references to the process items
        /// of the process rule held by the drop node.
        /// </summary>
        private void DropRuleItemsIntoIndividualProcessRule(TreeListNode dropNode, List<RuleItem> items)
        {
            m_invalidDragDropItems = new List<RuleItem>();

            ProcessRule rule = null;
            if (dropNode != null && m_nodeDataDictionary.ContainsKey(dropNode))
                rule = m_nodeDataDictionary[dropNode] as ProcessRule;

            if (items == null || rule == null)
                return;

            List<RuleItem> duplicateList = new List<RuleItem>();
            foreach (RuleItem item in items)
            {
                RuleItem ruleItem = item;
                ProcessTerminationControl ptc = ruleItem as ProcessTerminationControl;
                if (ptc != null)
                    ruleItem = ptc.Process;

                try
                {
                    RuleItem newRuleItem = CloneAndEnableRuleItem(ruleItem);
                    if (ruleItem is File)
                        rule.FileProcessItems.Add(newRuleItem as File, true);
                    else if (ruleItem is Folder)
                        rule.FolderProcessItems.Add(newRuleItem as Folder, true);
                    else if (ruleItem is SignatureFile)
                        rule.SignatureProcessItems.Add(newRuleItem as SignatureFile, true);
                    else if (ruleItem is ApplicationGroupReference)
                    {
                        ApplicationGroupReference reference = (ApplicationGroupReference)newRuleItem;
                        reference.Group = ((ApplicationGroupReference)ruleItem).Group;
                        rule.ApplicationGroupProcessItems.Add(reference, true);
                    }
                    else
                        m_invalidDragDropItems.Add(ruleItem);
                }
                catch (AomMapClashingKeyException)
                {
                    duplicateList.Add(ruleItem);
                }
            }

            ShowDroppedDuplicates(duplicateList);
        }

        /// <summary>
        /// Adds clones of dropped privilege items to the privilege lists of the rule held by the
        /// drop node, each to the list that matches the application it wraps.
        /// </summary>
        private void DropURMRuleItems(TreeListNode dropNode, List<URMRuleItem> items, out List<URMRuleItem> addedItems)
        {
            addedItems = new List<URMRuleItem>();
            m_invalidDragDropItems = new List<RuleItem>();

            Rule rule = null;
            if (dropNode != null && m_nodeDataDictionary.ContainsKey(dropNode))
                rule = m_nodeDataDictionary[dropNode] as Rule;

            if (items == null || rule == null)
                return;

            List<RuleItem> duplicateList = new List<RuleItem>();
            URMRules urm = rule.UserRightsRules;

            foreach (URMRuleItem item in items)
            {
                RuleItem application = item.Application;
                try
                {
                    URMRuleItem clone = (URMRuleItem)item.Clone();
                    URMRuleItemPolicy policy = clone as URMRuleItemPolicy;

                    if (application is File && policy != null)
                        urm.URMFiles.Add(policy, true);
                    else if (application is SignatureFile && policy != null)
                        urm.URMSignatures.Add(policy, true);
                    else if (application is Folder && policy != null)
                        urm.URMFolders.Add(policy, true);
                    else if (application is ApplicationGroupReference && policy != null)
                        urm.URMApplicationGroups.Add(policy, true);
                    else if (application is WellKnownControlPanelApplet)
                        urm.URMWellKnownControlPanelApplets.Add(clone, true);
                    else if (application is WebInstallation)
                        urm.URMWebInstallations.Add(clone, true);
                    else if (application is ElevatedHost)
                        urm.URMElevatedHost.Add(clone, true);
                    else
                    {
                        m_invalidDragDropItems.Add(application);
                        continue;
                    }

                    addedItems.Add(item);
                }
                catch (AomMapClashingKeyException)
                {
                    duplicateList.Add(application);
                }
            }

            ShowDroppedDuplicates(duplicateList);
        }

        private void ShowDroppedDuplicates(List<RuleItem> duplicateList)
        {
            if (duplicateList.Count > 0)
            {
                using (DragAndDropDuplicatesDialog duplicates = new DragAndDropDuplicatesDialog(duplicateList))
                {
                    duplicates.ShowDialog(m_view);
                }
            }
        }

        #endregion

        #region Progress bar

        /// <summary>
        /// Shows or hides the data progress bar of the console's ribbon status bar.
        /// </summary>
        public void SetProgressBarVisibility(BarItemVisibility visibility)
        {
            BarEditItem progress = RibbonManager.Current?.DataProgress;
            if (progress == null)
                return;

            if (visibility == BarItemVisibility.Never)
                progress.EditValue = 0;
            progress.Visibility = visibility;
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Sets the data progress bar to the given percentage and its caption to the given text.
        /// </summary>
        public void UpdateProgressBar(string message, int percent)
        {
            BarEditItem progress = RibbonManager.Current?.DataProgress;
            if (progress == null)
                return;

            progress.Caption = message;
            progress.Visibility = BarItemVisibility.Always;
            progress.EditValue = Math.Max(0, Math.Min(100, percent));
            System.Windows.Forms.Application.DoEvents();
        }

        private void UpdateProgressBarForDroppedItems(int percent)
        {
            BarEditItem progress = RibbonManager.Current?.DataProgress;
            if (progress == null)
                return;

            progress.EditValue = Math.Max(0, Math.Min(100, percent));
            System.Windows.Forms.Application.DoEvents();
        }

        #endregion
    }
}
