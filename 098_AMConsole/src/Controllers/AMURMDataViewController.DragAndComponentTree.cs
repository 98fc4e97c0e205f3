using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Linq;
using AM;
using AM.Dialogs;
using AM.Language;
using AM.Utilities;
using Common.Auditing;
using ParseLibrary;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using EMActionManager;
using AMConsole.Help;
using System.Drawing;
using AM.ObjectModel;
using ValroTro.Aom;
using AM.ObjectModel.Extensions;
using AM.EcaWorkflowGenerator;
using AM.Controls;
using System.Drawing.Drawing2D;
using UIFramework.Ribbons.Command;
using UIFramework.Controllers;
using ICSharpCode.TextEditor;
using AMConsole.Helper_Classes;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraTreeList.Menu;
using TreeListNodeSorter = AM.Dialogs.TreeViewNodeSorter;

namespace AMConsole.Controllers
{
    public partial class AMURMDataViewController : BaseGridViewController, ISetItemFocus, AMConsole.Help.IHelpTopicSource, IGridUpdateHelper, IACEventDragDropHandler
    {
        /// <summary>
        /// Starts a drag from the system-control grid only after the left button has moved far
        /// enough from the row recorded on mouse down, so a plain click never turns into a drag.
        /// </summary>
        private void view_OnSystemControlGridControlMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if ((e.Button == MouseButtons.Left) && (downHitInfo != null))
            {
                ColumnView view = m_view.SystemControlGridViewControl.MainView as ColumnView;
                if (view != null)
                {
                    // The row under the press is selected first, so the drag object built from the
                    // current selection includes the row the user grabbed.
                    view.SelectRow(downHitInfo.RowHandle);
                }
                // Get the drag start point
                Size dragSize = SystemInformation.DragSize;

                // The threshold box is centred on the press point. For example, with a 4x4 drag
                // size and a press at (100,50), the box spans x 98..101 and y 48..51, so moving to
                // (102,50) starts the drag.
                Rectangle dragRect = new Rectangle(new Point(downHitInfo.HitPoint.X - (dragSize.Width / 2), downHitInfo.HitPoint.Y - (dragSize.Height / 2)), dragSize);

                if (!dragRect.Contains(new Point(e.X, e.Y)))
                {
                    // Holding Ctrl alone makes this a copy. Any other modifier state makes it a
                    // move that deletes from this collection.
                    DoSystemControlDrag(!(Control.ModifierKeys == Keys.Control));
                    // Clearing the hit info stops the same press from starting a second drag on
                    // later mouse moves.
                    downHitInfo = null;
                }
            }
        }

        /// <summary>
        /// Same drag threshold logic as the system-control grid, applied to the self-elevation
        /// grid.
        /// </summary>
        private void view_OnSelfElevationGridControlMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if ((e.Button == MouseButtons.Left) && (downHitInfo != null))
            {
                (m_view.selfElevationGridControl.MainView as ColumnView).SelectRow(downHitInfo.RowHandle);
                // Get the drag start point
                Size dragSize = SystemInformation.DragSize;

                Rectangle dragRect = new Rectangle(new Point(downHitInfo.HitPoint.X - (dragSize.Width / 2), downHitInfo.HitPoint.Y - (dragSize.Height / 2)), dragSize);

                if (!dragRect.Contains(new Point(e.X, e.Y)))
                {
                    // Holding Ctrl alone copies. Otherwise the items are moved out of this list.
                    DoSelfElevationDrag(!(Control.ModifierKeys == Keys.Control));
                    downHitInfo = null;
                }
            }
        }

        // 829 - Drag and drop between rule and elsewhere
        private void DoDrag(bool deleteFromThisCollection)
        {
            // A null result means nothing is selected, so no drag is started.
            AMDragObject<URMRuleItem> dragobject = CreateURMRuleItemSelectionDataObject(deleteFromThisCollection);
            if (dragobject != null)
            {
                // Copy is the default. Move is offered only when the source should lose the items,
                // and the drop target reads DeleteFromSource to decide that.
                DragDropEffects efx = DragDropEffects.Copy;
                if (deleteFromThisCollection)
                {
                    efx = DragDropEffects.Move;
                }
                m_view.ApplicationGridViewControl.DoDragDrop(dragobject, efx);
            }
        }

        private void DoComponentDrag(bool deleteFromThisCollection)
        {
            AMDragObject<URMRuleItem> dragobject = CreateURMRuleItemSelectionDataObject(deleteFromThisCollection);
            if (dragobject != null)
            {
                DragDropEffects efx = DragDropEffects.Copy;
                if (deleteFromThisCollection)
                {
                    efx = DragDropEffects.Move;
                }
                m_view.ComponentTreeControl.DoDragDrop(dragobject, efx);
            }
        }

        private void DoSystemControlDrag(bool deleteFromThisCollection)
        {
            AMDragObject<RuleItem> dragobject = CreateRuleItemSelectionDataObject(deleteFromThisCollection);
            if (dragobject != null)
            {
                DragDropEffects efx = DragDropEffects.Copy;
                if (deleteFromThisCollection)
                {
                    efx = DragDropEffects.Move;
                }
                m_view.SystemControlGridViewControl.DoDragDrop(dragobject, efx);
            }
        }

        private void DoSelfElevationDrag(bool deleteFromThisCollection)
        {
            AMDragObject<RuleItem> dragobject = CreateRuleItemSelectionDataObject(deleteFromThisCollection);
            if (dragobject != null)
            {
                DragDropEffects efx = DragDropEffects.Copy;
                if (deleteFromThisCollection)
                {
                    efx = DragDropEffects.Move;
                }
                m_view.selfElevationGridControl.DoDragDrop(dragobject, efx);
            }
        }

        /// <summary>
        /// Builds the drag payload from the Components tree when that tab is showing, and from the
        /// selected application items otherwise. Returns null when the selection is empty.
        /// </summary>
        private AMDragObject<URMRuleItem> CreateURMRuleItemSelectionDataObject(bool deleteFromThisCollection)
        {
            AMDragObject<URMRuleItem> resultDataObject = null;
            List<URMRuleItem> selItems;
            if (m_view.TabControl.SelectedTabPage == m_view.tabURMComponents)
            {
                // Uses the copy selection rules, so a lone child applet drags its parent along
                // with it.
                this.GetComponentSelectedItemsForCopy(out selItems);
            }
            else
            {
                GetSelectedItems(out selItems);
            }

            if (selItems.Count > 0)
            {
                resultDataObject = new AMDragObject<URMRuleItem>();
                resultDataObject.DragObjects = selItems;
                // Tags the payload with its source list, rule and controller, so the drop side can
                // tell where the items came from and remove them on a move.
                resultDataObject.FromSourceList = AMDragObject<URMRuleItem>.DraggingFromSourceList.URMCollection;
                resultDataObject.SourceRule = data;
                resultDataObject.DeleteFromSource = deleteFromThisCollection;
                resultDataObject.SourceController = this;
            }

            return resultDataObject;
        }

        /// <summary>
        /// Builds a RuleItem drag payload from the self-elevation or system-control tab, whichever
        /// is showing. On any other tab, or when nothing is selected, it returns null.
        /// </summary>
        private AMDragObject<RuleItem> CreateRuleItemSelectionDataObject(bool deleteFromThisCollection)
        {
            AMDragObject<RuleItem> resultDataObject = null;
            List<RuleItem> selItems;
            if (m_view.TabControl.SelectedTabPage == m_view.tabSelfElevation)
            {
                GetSelfElevationSelectedItems(out selItems);
                if (selItems.Count > 0)
                {
                    resultDataObject = new AMDragObject<RuleItem>();
                    resultDataObject.DragObjects = selItems;
                    resultDataObject.FromSourceList = AMDragObject<RuleItem>.DraggingFromSourceList.URMSelfElevation;
                    resultDataObject.SourceRule = data;
                    resultDataObject.DeleteFromSource = deleteFromThisCollection;
                    resultDataObject.SourceController = this;
                }
                return resultDataObject;
            }
            else if (m_view.TabControl.SelectedTabPage == m_view.tabSystemControls)
            {
                GetSystemControlSelectedItems(out selItems);
                if (selItems.Count > 0)
                {
                    resultDataObject = new AMDragObject<RuleItem>();
                    resultDataObject.DragObjects = selItems;
                    resultDataObject.FromSourceList = AMDragObject<RuleItem>.DraggingFromSourceList.URMSystemControls;
                    resultDataObject.SourceRule = data;
                    resultDataObject.DeleteFromSource = deleteFromThisCollection;
                    resultDataObject.SourceController = this;
                }
                return resultDataObject;
            }
            else //shouldn't be any other options
            {
                return resultDataObject;
            }
        }

        // 910 - changed from mouse up event to mouse down event to improve multi tab user experience
        private void view_OnGridControlMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Reset on every press, so a press outside a row can never reuse the hit info from an
            // earlier press.
            downHitInfo = null;
            GridHitInfo info = m_view.AppsGridView.CalcHitInfo(new Point(e.X, e.Y));

            // Only a left press on a row arms a drag. Right clicks are left to the context menu.
            if ((e.Button == MouseButtons.Left) && info.InRow)
            {
                downHitInfo = info;
            }
        }

        // 910 - changed from mouse up event to mouse down event to improve multi tab user experience
        private void m_view_OnComponentTreeControlMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Reset on every press, so a press on empty tree space cannot start a drag with an old
            // node.
            downTreeHitInfo = null;

            TreeListHitInfo hInfo = m_view.ComponentTreeControl.CalcHitInfo(new Point(e.X, e.Y));

            if ((e.Button == MouseButtons.Left) && hInfo.Node != null)
            {
                downTreeHitInfo = hInfo;
            }
        }

        // 910 - changed from mouse up event to mouse down event to improve multi tab user experience
        private void view_OnSystemControlGridControlMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Reset on every press, so only a left press on a row of this grid arms the drag.
            downHitInfo = null;
            GridHitInfo info = m_view.SystemControlGridView.CalcHitInfo(new Point(e.X, e.Y));

            if ((e.Button == MouseButtons.Left) && info.InRow)
            {
                downHitInfo = info;
            }
        }

        // Convert from an URM item to a URM component
        // Returns false if the component could not be created yet because its parent is missing
        private bool CreateApplet(URMRuleItem item, ControlPanelAppletHierarchy hierarchyHelper)
        {
            // The item is cast to a WellKnownControlPanelApplet without a check, so only
            // well-known applet items may be passed here.
            WellKnownControlPanelApplet wkcpa = item.Application as WellKnownControlPanelApplet;

            ControlPanelAppletDetail detailObject = hierarchyHelper.Find(wkcpa.ControlPanelId);

            AppletTreeItem child = null;

            // Child applets must hang under their parent's tree item, so the parent has to exist
            // in baseApplet already.
            if (detailObject.IsChild)
            {
                URMControlPanelConstant parentId = detailObject.ParentID;
                AppletTreeItem dialogParent = baseApplet.ChildrenApplets.Find(s => s.Applet == parentId);
                // If we found our parent in our AppletTreeItem set, then add it as a child to that parent, otherwise
                // we can't create this control panel applet component at this time.
                if (dialogParent != null)
                {
                    child = new AppletTreeItem(dialogParent);
                }
                else
                {
                    // The parent has not been built yet. The caller retries this item after the
                    // first pass.
                    return false;
                }
            }
            else
            {
                // Top-level applets hang directly under the root item.
                child = new AppletTreeItem(baseApplet);
            }

            child.Applet = wkcpa.ControlPanelId;
            child.AddToRule = true;
            string fullPath;
            string description;
            string osType;

            ControlPanelAppletHelper.GetAppletData(wkcpa.ControlPanelId, out fullPath, out description, out osType);
            child.ComponentType = description;
            child.OSType = osType;
            child.Element = fullPath;
            child.Policy = wkcpa.PolicyAction;
            // Tag links the tree item back to its rule item. Selection, focus and delete all read
            // it through the "Itself" column.
            child.Tag = item;

            return true;
        }

        /// <summary>
        /// Rebuilds the whole applet tree from componentBindableSource. Clearing first means
        /// repeated calls never duplicate nodes.
        /// </summary>
        private void PopulateComponentTree()
        {            
            baseApplet.ChildrenApplets.Clear();
            ControlPanelAppletHierarchy hierarchyHelper = new ControlPanelAppletHierarchy();
            // we need to do the parent applets first, children applets may try to bind to the
            // parent if we come across parents AFTER the child.
            List<URMRuleItem> problemChildren = new List<URMRuleItem>();
            // The first pass builds every parent and any child whose parent appeared earlier in
            // the source order.
            foreach (URMRuleItem item in componentBindableSource)
            {
                if (!CreateApplet(item, hierarchyHelper))
                {
                    problemChildren.Add(item);
                }
            }

            // The second pass places the children that came before their parent. There is only one
            // retry, so a child whose parent is not in the rule is left out of the tree.
            foreach (URMRuleItem problemChild in problemChildren)
            {
                CreateApplet(problemChild, hierarchyHelper);
            }
        }

        private void ComponentTreeControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                TreeListHitInfo hitInfo = m_view.ComponentTreeControl.CalcHitInfo(e.Location);
                // Right clicks on column headers get no item menu.
                if (!hitInfo.HitTest.InColumnPanel)
                {
                    ShowComponentContextMenu(e.X, e.Y);
                }
            }
        }

        /// <summary>
        /// Returns the rule items behind the selected tree nodes. Nodes without an AppletTreeItem
        /// or a Tag are skipped, so the list can be empty.
        /// </summary>
        private void GetComponentSelectedItems(out List<URMRuleItem> selectedItems)
        {
            selectedItems = new List<URMRuleItem>();
            foreach (TreeListNode node in m_view.ComponentTreeControl.Selection)
            {
                AppletTreeItem item = node["Itself"] as AppletTreeItem;
                if (item != null)
                {
                    URMRuleItem t = item.Tag;
                    if (t != null)
                    {
                        selectedItems.Add(t);
                    }
                }
            }
        }

        /// <summary>
        /// Only top-level nodes are searched. A child applet is not found here, and then the
        /// selection is just left cleared.
        /// </summary>
        private void SetComponentItemFocus(URMRuleItem urmRuleItem)
        {
            m_view.ComponentTreeControl.ClearSelection();

            for (int i = 0; i < m_view.ComponentTreeControl.Nodes.Count; i++)
            {
                TreeListNode node = m_view.ComponentTreeControl.Nodes[i];
                AppletTreeItem item = node["Itself"] as AppletTreeItem;

                if (item != null && item.Tag == urmRuleItem)
                {
                    m_view.ComponentTreeControl.SetFocusedNode(node);
                    node.Selected = true;
                    // Moves focus to the view so the selected node is shown as active.
                    m_view.Focus();
                    return;
                }
            }
        }

        //used to populate the selectedItems array when the delete menu choice for the urm component panel tree is selected
        private void GetComponentSelectedItemsForDelete(out List<URMRuleItem> selectedItems)
        {
            // The list can hold the same item more than once when both a parent and its child are
            // selected. Only the parent added below is checked for duplicates.
            selectedItems = new List<URMRuleItem>();
            foreach (TreeListNode node in m_view.ComponentTreeControl.Selection)
            {
                AppletTreeItem item = node["Itself"] as AppletTreeItem;
                if (item != null)
                {
                    // We have to do all the children first as otherwise we might decide to delete the parent
                    // before trying to create the children and then an exception is raised when we try to get
                    // the children and they're missing
                    foreach (AppletTreeItem child in item.ChildrenApplets)
                    {
                        URMRuleItem t = child.Tag;
                        if (t != null)
                        {
                            selectedItems.Add(t);
                        }
                    }

                    URMRuleItem item1 = item.Tag;
                    if (item1 != null)
                    {
                        selectedItems.Add(item1);
                    }
                }
                // Level 1 is a child applet directly under a top-level applet.
                if (node.Level == 1)
                {
                    // get the parent node and see if the parent node is NOT selected then we'll check all of
                    // it's children to see if they are all selected, if they are all selected then I will
                    // remove the tag as well so that the entire thing will be removed.
                    TreeListNode parentNode = node.ParentNode;
                    // If the user selected every child but not the parent, the parent is removed
                    // too, so no empty parent remains.
                    if (!parentNode.Selected)
                    {
                        bool allChildrenSelected = true;
                        foreach (TreeListNode t in parentNode.Nodes)
                        {
                            if (!t.Selected)
                            {
                                allChildrenSelected = false;
                            }
                        }

                        if (allChildrenSelected)
                        {
                            AppletTreeItem parentItem = parentNode["Itself"] as AppletTreeItem;
                            if (parentItem != null)
                            {
                                URMRuleItem t = parentItem.Tag;
                                if (t != null && selectedItems.IndexOf(t) == -1)
                                {
                                    selectedItems.Add(t);
                                }
                            }
                        }
                    }
                }
            }
        }

        //reusage of the same code  GetComponentSelectedItemsForDelete but "Selected" is accounted for as per bug 710
        private void GetComponentSelectedItemsForCopy(out List<URMRuleItem> selectedItems)
        {
            // For a copy, a child travels with its parent and a parent travels with its children,
            // so the copied set can be rebuilt as a tree.
            selectedItems = new List<URMRuleItem>();
            foreach (TreeListNode node in m_view.ComponentTreeControl.Selection)
            {
                if (node.Level == 1)
                {
                    // get the parent node and see if the parent node is NOT selected then add the parent node
                    // To the list, rather than the child node
                    TreeListNode parentNode = node.ParentNode;
                    // An unselected parent is added in place of the missing context. The child
                    // itself is still added below.
                    if (!parentNode.Selected)
                    {
                        AppletTreeItem parentItem = parentNode["Itself"] as AppletTreeItem;
                        if (parentItem != null)
                        {
                            URMRuleItem t = parentItem.Tag;
                            // Checking IndexOf stops the parent being added once for each selected
                            // sibling.
                            if (t != null && selectedItems.IndexOf(t) == -1)
                            {
                                selectedItems.Add(t);
                            }
                        }
                    }
                }
                else if (node.HasChildren)
                {
                    // build a list of the URMRuleItems that are in the children.
                    List<URMRuleItem> childrenURMRuleItems = new List<URMRuleItem>();
                    bool foundItemSelected = false;
                    foreach (TreeListNode childNode in node.Nodes)
                    {
                        // if any of the children are selected, then the parent should
                        // be selected.
                        if (childNode.Selected)
                        {
                            foundItemSelected = true;
                            break;
                        }

                        AppletTreeItem childItem = childNode["Itself"] as AppletTreeItem;
                        if (childItem != null)
                        {
                            URMRuleItem urlRuleItem = childItem.Tag;
                            if (urlRuleItem != null)
                            {
                                childrenURMRuleItems.Add(urlRuleItem);
                            }
                        }
                    }

                    // we've found that we have some selected children
                    // so we should add the parent, which should have been done
                    // by one of the other parts of the for loop.
                    // otherwise we need to add all the children we've found.
                    if (!foundItemSelected)
                    {
                        // No child was selected, so all of the parent's children are copied along
                        // with it.
                        selectedItems.AddRange(childrenURMRuleItems);
                    }
                }
                // Every selected node's own item is always added, after any related parent or
                // children.
                AppletTreeItem item = node["Itself"] as AppletTreeItem;
                if (item != null)
                {
                    URMRuleItem t = item.Tag;
                    if (t != null)
                    {
                        selectedItems.Add(t);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the applet selection dialog and applies the difference: unticked applets are
        /// removed, and newly ticked ones are added, each in its own transaction.
        /// </summary>
        private void InternalAddWellKnownApplet()
        {
            // collect the applets that are already part of the data
            List<URMControlPanelConstant> existingApplets = new List<URMControlPanelConstant>();
            // Every entry in this collection is assumed to be a WellKnownControlPanelApplet,
            // because the cast result is used without a null check.
            foreach (URMRuleItem item in data.UserRightsRules.URMWellKnownControlPanelApplets)
            {
                WellKnownControlPanelApplet existingApplet = item.Application as WellKnownControlPanelApplet;
                existingApplets.Add(existingApplet.ControlPanelId);
            }

            // we don't know which ones to add and which ones to remove until we run the applets.
            // which means that we have to delay this til until the dialog is complete and then work out
            // what the difference of what is selected vs what is already selected in the data
            using (ControlPanelAppletSelectionDialog dlg = new ControlPanelAppletSelectionDialog())
            {
                dlg.InputApplets = existingApplets;
                if (DialogResult.OK == dlg.ShowDialog())
                {
                    List<URMControlPanelConstant> selectedList = dlg.SelectedApplets;

#region Remove Applets
                    // anything that was in the data but is no longer selected is removed
                    foreach (URMControlPanelConstant removeThis in existingApplets)
                    {
                        if (!selectedList.Contains(removeThis))
                        {
                            // The collection is keyed by the enum member name, the same key that
                            // Path and KeyPath get when an applet is added.
                            string name = Enum.GetName(typeof (URMControlPanelConstant), removeThis);
                            string path;
                            string description;
                            string ostype;
                            ControlPanelAppletHelper.GetAppletData(removeThis, out path, out description, out ostype);
                            string amDescription = (string)Phrase.RemoveControlPanelAppletTransactionText(path);
                            // One transaction per removal gives each applet its own undo step.
                            data.TransactionManager.BeginTransaction(amDescription);
                            data.UserRightsRules.URMWellKnownControlPanelApplets.Remove(name);
                            data.TransactionManager.Commit();
                        }
                    }                    
#endregion

                    foreach (URMControlPanelConstant cplc in selectedList)
                    {
                        if (!existingApplets.Contains(cplc))
                        {
                            // 1425 - two notifications when adding Well Known Control Panel Applets (one per add)
                            URMRuleItem appStorage = URMRuleItem.ManufactureInstance();

                            WellKnownControlPanelApplet controlPanelApplet = WellKnownControlPanelApplet.ManufactureInstance();
                            controlPanelApplet.ControlPanelId = cplc;
                            // The enum name becomes both the Path and the KeyPath, and it is the
                            // key used to look the applet up or remove it later.
                            controlPanelApplet.Path = Enum.GetName(typeof(URMControlPanelConstant), cplc);
                            appStorage.Application = controlPanelApplet;

                            appStorage.KeyPath = controlPanelApplet.Path;

                            // 955 - right click options don't apply for WKCPA components
                            // 955 - can't remove wkcpa from applications collection
                            // we need to insert them so that OnUpdateModel gets called
                            string applicationDescription;
                            string appletdescription;
                            string osType;
                            ControlPanelAppletHelper.GetAppletData(cplc, out applicationDescription, out appletdescription, out osType);
                            controlPanelApplet.Description = applicationDescription;
                            string amDescription = (string)Phrase.InsertURMControlPanelAppletTransactionText(applicationDescription);

                            // One transaction per add gives each applet its own notification and
                            // undo step.
                            data.TransactionManager.BeginTransaction(amDescription);
                            data.UserRightsRules.URMWellKnownControlPanelApplets.Add(appStorage);                         
                            data.TransactionManager.Commit();

                            // if we added an applet and we're on the applications tab, move to components
                            if (m_view.TabControl.SelectedTabPage == m_view.tabURMApplications)
                            {
                                m_view.TabControl.SelectedTabPage = m_view.tabURMComponents;
                            }
                        }
                        else if (m_config.TransactionManager.Dirty) // we need to compare the description against the description we've just pulled out of our collection
                        {                            
                            // The lookup uses the same enum-name key that was used when the applet
                            // was added.
                            WellKnownControlPanelApplet sourceApplet = data.UserRightsRules.URMWellKnownControlPanelApplets.Item(Enum.GetName(typeof(URMControlPanelConstant), cplc)).Application as WellKnownControlPanelApplet;
                            if (sourceApplet.Description.Length == 0)
                            {
                                string applicationDescription;
                                string appletdescription;
                                string osType;
                                ControlPanelAppletHelper.GetAppletData(cplc, out applicationDescription, out appletdescription, out osType);
                                sourceApplet.Description = applicationDescription;
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Wires up the tree events, then builds the tree once before binding it, so the first
        /// display is already sorted and expanded.
        /// </summary>
        private void SetupComponentTree()
        {
            AddComboItems();
            m_view.ComponentTreeControl.SelectionChanged += ComponentTreeControl_SelectionChanged;
            m_view.ComponentTreeControl.KeyDown += ComponentTreeControl_KeyDown;
            m_view.ComponentTreeControl.KeyUp += ComponentTreeControl_KeyUp;
            m_view.ComponentTreeControl.DoubleClick += ComponentTreeControl_DoubleClick;
            m_view.ComponentTreeControl.MouseUp += ComponentTreeControl_MouseUp;
            m_view.OnComponentTreeControlMouseDown += m_view_OnComponentTreeControlMouseDown;
            m_view.OnComponentTreeControlMouseMove += m_view_OnComponentTreeControlMouseMove;
            // Any change to the bindable source rebuilds the tree from scratch.
            componentBindableSource.ListChanged += componentBindableSource_ListChanged;
            //First time I need to sort based on the entire thing here, so I'll put in a fixed
            //location to pass everything over
            // 996 - Application Collection tree node expanded status resets
            PopulateComponentTree();
            m_view.ComponentTreeControl.DataSource = baseApplet;
            TreeListNodeSorter.SetupFirstTimeSorting(m_view.ComponentTreeControl);
            // 996 - Application Collection tree node expanded status resets
            m_view.ComponentTreeControl.ExpandAll();
            m_view.ComponentTreeControl.Refresh();
        }

        // 996 - Application Collection tree node expanded status resets
        private void componentBindableSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Unbinding before the rebuild stops the tree from reading baseApplet while its
            // children are being cleared and recreated.
            m_view.ComponentTreeControl.DataSource = null;
            PopulateComponentTree();
            m_view.ComponentTreeControl.DataSource = baseApplet;
            TreeListNodeSorter.SetupFirstTimeSorting(m_view.ComponentTreeControl);
            // 996 - Application Collection tree node expanded status resets
            m_view.ComponentTreeControl.ExpandAll();
        }

        private void ComponentTreeControl_DoubleClick(object sender, EventArgs e)
        {
            // Double-click gives no coordinates, so the cursor position is converted to tree
            // coordinates for the hit test.
            TreeListHitInfo info = m_view.ComponentTreeControl.CalcHitInfo(
                m_view.ComponentTreeControl.PointToClient(Control.MousePosition));

            // 1061 - Using the control key with mouse clicks does differing things on a data view
            if (info.HitInfoType != HitInfoType.Empty && info.HitInfoType != HitInfoType.ColumnPanel)
            {
                InternalEditWellKnownControlPanelApplet();    
            }
        }

        private void ComponentTreeControl_KeyUp(object sender, KeyEventArgs e)
        {
            // The Apps (menu) key has no mouse position, so the menu opens at a fixed spot near
            // the top-left of the tree.
            if (e.KeyCode == Keys.Apps)
            {
                // 980 - the right click context menu doesn't appear on AM v9 for the Applications collection
                // figure out where the user is mostly likely to want this context menu to appear and just show it there
                // i'm putting it at the top left of the tree view as that's somewhere sort of permanent
                int xPosition = 5;
                int yPosition = 5;
                ShowComponentContextMenu(xPosition, yPosition);
                e.Handled = true;
            }
        }

        private void ComponentTreeControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // use a dedicated method so that deleting control panel applets from the component
                // tree actually removes them from the data
                InternalRemoveComponentItem();
                // Marked handled so the tree's own Delete handling does not also run.
                e.Handled = true;
            }
        }

        private void ComponentTreeControl_SelectionChanged(object sender, EventArgs e)
        {
            // Rescan is always disabled for the applet tree.
            rescanSignatureCommand.Enabled = false;

            // only allow the edit menu choice if a single WKCPA is selected and only allow the delete
            // menu choice if one or more urm items are selected
            List<URMRuleItem> selectedItems;
            GetComponentSelectedItems(out selectedItems);
            if (selectedItems.Count > 0)
            {
                cmdRemoveURMItem.Enabled = true;
                copyCommand.Enabled = true;
                cutCommand.Enabled = true;
                // Edit is enabled for a single well-known applet, and also for any multiple
                // selection (see below).
                if (selectedItems.Count == 1 && selectedItems[0].Application is WellKnownControlPanelApplet)
                {
                    editURMWellKnownControlPanelApplet.Enabled = true;
                }
                if (selectedItems.Count > 1)
                {
                    // 956 - Adding two well known control panel applets then selecting the applette doesn't enable the edit menu option
                    editURMWellKnownControlPanelApplet.Enabled = true;
                }
            }
            else
            {
                // Copy and cut are not disabled here when nothing is selected.
                cmdRemoveURMItem.Enabled = false;
                editURMWellKnownControlPanelApplet.Enabled = false;
            }
        }

        private void ApplicationGridViewControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Focuses the grid first so the commands act on this grid's selection.
                m_view.ApplicationGridViewControl.Focus();
                int xPosition = e.X;
                int yPosition = e.Y;
                ShowApplicationContextMenu(xPosition, yPosition);
            }
        }

        private void ShowApplicationContextMenu(int xPosition, int yPosition)
        {
            GridHitInfo info = m_view.ApplicationGridViewControl.MainView.CalcHitInfo(new Point(xPosition, yPosition)) as GridHitInfo;

            // Clicks on column headers show no menu.
            if (!info.InColumn)
            {
                pasteCommand.Enabled = ClipboardHasData();

                // A click on empty grid space shows the general menu, with cut and copy turned off
                // because there is nothing to act on.
                if (info.RowHandle == GridControl.InvalidRowHandle)
                {
                    generalContextMenu.Show(m_view.ApplicationGridViewControl, new Point(xPosition, yPosition));
                    cutCommand.Enabled = false;
                    copyCommand.Enabled = false;
                    return;
                }

                bool hasFiles, hasSignatures, hasFolders, hasAppGroups, hasWellKnownCtrlApplets, hasCustomCtrlPanelApplets, allHaveTheSameEnvVarsState;

                cutCommand.Enabled = true;
                copyCommand.Enabled = true;

                List<URMRuleItem> selectedItems;
                GetApplicationSelectedItems(out selectedItems);

                // A mixed selection gets the multi-select menu. Otherwise the menu matches the
                // single type, checked in the order files, signatures, folders, groups. A
                // selection of only well-known applets shows no menu.
                if (AreMultipleTypesSelected(selectedItems, out hasFiles, out hasSignatures, out hasFolders, out hasAppGroups, out hasWellKnownCtrlApplets, out hasCustomCtrlPanelApplets, out allHaveTheSameEnvVarsState))
                {
                    // 955 - right click options don't apply for WKCPA components
                    // 955 - can't remove wkcpa from applications collection
                    // because we're using a changepolicy command then we need to set the component policy
                    cmdChangePolicy.Enabled = true;
                    multiselectApplicationGridMenu.Show(m_view.ApplicationGridViewControl, new Point(xPosition, yPosition));
                }
                else
                {
                    contextReplaceEnvVars.Enabled = allHaveTheSameEnvVarsState;

                    if (hasFiles)
                    {
                        // The first selected item stands for the whole selection. This holds
                        // because the env-var option is enabled only when all items share the same
                        // leading-% state.
                        if (((AM.File)(selectedItems[0].Application)).Path.StartsWith("%", StringComparison.Ordinal))
                        {
                            contextReplaceEnvVars.Checked = true;
                        }
                        else
                        {
                            contextReplaceEnvVars.Checked = false;
                        }
                        fileContextMenu.Show(m_view.ApplicationGridViewControl, new Point(xPosition, yPosition));                        
                    }
                    else if (hasSignatures)
                    {
                        signatureContextMenu.Show(m_view.ApplicationGridViewControl, new Point(xPosition, yPosition));                        
                    }
                    else if (hasFolders)
                    {
                        contextReplaceEnvVars.Enabled = allHaveTheSameEnvVarsState;
                        if (((AM.Folder)(selectedItems[0].Application)).Path.StartsWith("%", StringComparison.Ordinal))
                        {
                            contextReplaceEnvVars.Checked = true;
                        }
                        else
                        {
                            contextReplaceEnvVars.Checked = false;
                        }
                        folderContextMenu.Show(m_view.ApplicationGridViewControl, new Point(xPosition, yPosition));                        
                    }
                    else if (hasAppGroups)
                    {
                        appGroupContextMenu.Show(m_view.ApplicationGridViewControl, new Point(xPosition, yPosition));
                    }    
                }                
            }
        }

        private void ShowComponentContextMenu(int xPosition, int yPosition)
        {
            List<URMRuleItem> selectedItems;
            GetComponentSelectedItems(out selectedItems);

            // With no applets selected, the general menu is shown and only paste can be enabled.
            if (selectedItems.Count == 0)
            {
                componentsGeneralContextMenu.Show(m_view.ComponentTreeControl,
                                                  new Point(xPosition, yPosition));
                copyCommand.Enabled = false;
                cutCommand.Enabled = false;
                // Passing true asks the clipboard check to consider component data, for pasting
                // into the applet tree.
                pasteCommand.Enabled = ClipboardHasData(true);
                return;
            }
            else if (selectedItems.Count > 0)
            {
                cmdChangeBuiltinPolicy.Enabled = true;
                copyCommand.Enabled = true;
                cutCommand.Enabled = true;
                pasteCommand.Enabled = ClipboardHasData(true);
                // if any of these items are parents then we can not change the policy
                ControlPanelAppletHierarchy applethelper = new ControlPanelAppletHierarchy();
                foreach (URMRuleItem ruleItem in selectedItems)
                {
                    WellKnownControlPanelApplet controlPanelApplet = ruleItem.Application as WellKnownControlPanelApplet;
                    if (controlPanelApplet != null)
                    {
                        ControlPanelAppletDetail detailObject = applethelper.Find(controlPanelApplet.ControlPanelId);
                        // The policy of a parent applet cannot be changed, so one parent in the
                        // selection disables the command for all of it.
                        cmdChangeBuiltinPolicy.Enabled = !detailObject.IsParent;
                        if (!cmdChangeBuiltinPolicy.Enabled)
                        {
                            break; // there's only one parent so once this is disabled we know that it'll stay that way.
                        }
                    }
                }
                controlPanelAppletContextMenu.Show(m_view.ComponentTreeControl, new Point(xPosition, yPosition));
            }
        }

        /// <summary>
        /// Returns true once the selection holds two or more different item types. The out flags
        /// report which types were seen. Custom panel applets are never flagged by this method.
        /// </summary>
        private static bool AreMultipleTypesSelected(List<URMRuleItem> selectedItems, out bool hasFiles, out bool hasSignatures, out bool hasFolders, out bool hasAppGroups, out bool hasWellKnownCtrlApplets, out bool hasCustomCtrlPanelApplets, out bool allHaveSameEnvVarsState)
        {
            bool retVal = false;
            hasFiles = false;
            hasSignatures = false;
            hasFolders = false;
            hasAppGroups = false;
            hasWellKnownCtrlApplets = false;
            hasCustomCtrlPanelApplets = false;
            allHaveSameEnvVarsState = false;

            int leadingPercentCount = 0; // count of definitions starting with a percent
            int noLeadingPercentCount = 0; // count of definitions not starting with a percent

            foreach (URMRuleItem ruleItem in selectedItems)
            {
                if (ruleItem.Application is AM.File)
                {
                    hasFiles = true;
                    // Recomputed on every item, but once two flags are set they stay set, so the
                    // result cannot go back to false.
                    retVal = hasSignatures || hasFolders || hasAppGroups || hasWellKnownCtrlApplets || hasCustomCtrlPanelApplets;

                    // Only files and folders count toward the env-var state. A leading % marks a
                    // path that uses environment variables.
                    if (ruleItem.KeyPath.StartsWith("%", StringComparison.Ordinal))
                    {
                        leadingPercentCount++;
                    }
                    else
                    {
                        noLeadingPercentCount++;
                    }
                }
                else if (ruleItem.Application is AM.SignatureFile)
                {
                    hasSignatures = true;
                    retVal = hasFiles || hasFolders || hasAppGroups || hasWellKnownCtrlApplets || hasCustomCtrlPanelApplets;
                }
                else if (ruleItem.Application is AM.Folder)
                {
                    hasFolders = true;
                    retVal = hasSignatures || hasFiles || hasAppGroups || hasWellKnownCtrlApplets || hasCustomCtrlPanelApplets;

                    if (ruleItem.KeyPath.StartsWith("%", StringComparison.Ordinal))
                    {
                        leadingPercentCount++;
                    }
                    else
                    {
                        noLeadingPercentCount++;
                    }
                }
                else if (ruleItem.Application is AM.ApplicationGroupReference)
                {
                    hasAppGroups = true;
                    retVal = hasSignatures || hasFiles || hasFolders || hasWellKnownCtrlApplets || hasCustomCtrlPanelApplets;
                }
                else if (ruleItem.Application is AM.WellKnownControlPanelApplet)
                {
                    hasWellKnownCtrlApplets = true;
                    retVal = hasSignatures || hasFiles || hasAppGroups || hasFolders || hasCustomCtrlPanelApplets;
                }
            }            

            // True when every file or folder agrees: all start with % or none do. For example, 2
            // with % and 0 without gives true, while 1 and 1 gives false. With no files or folders
            // it is true.
            allHaveSameEnvVarsState = !(leadingPercentCount > 0 && noLeadingPercentCount > 0); // unless none started with a percent OR none had no percent

            return retVal;
        }        
    }
}
