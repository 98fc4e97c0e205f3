/*
 * Sets up the user rights management (URM) data view and responds to it. OnLoadView subscribes the
 * controller's handlers to the view's grids, tabs and buttons. It builds the bindable sources for
 * applications, components and self-elevation, turns off the selection-dependent commands and then
 * runs each tab's setup. WireRibbon builds the ribbon command set whose fields OnLoadView and the
 * tab handler later enable or disable, so it must run before the view loads. The rest maps search
 * results, selections and tab changes to grid focus, command states and transaction-wrapped policy
 * edits on the shared data object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AM;
using AM.Dialogs.Helper_Classes;
using AM.Language;
using AMConsole.Help;
using AMConsole.Helper_Classes;
using AMConsole.Utilities;
using AMConsole.Views;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using UIFramework.Controllers;
using UIFramework.Ribbons.Command;

namespace AMConsole.Controllers
{
    /// <summary>
    /// Controller for the URM data view
    /// </summary>
    public partial class AMURMDataViewController : BaseGridViewController, Help.IHelpTopicSource, IACEventDragDropHandler, IGridUpdateHelper, ISetItemFocus
    {

        /// <summary>
        /// Called when this view is loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnLoadView(object sender, EventArgs e)
        {
            // Every subscription below goes to this one view instance; the bindable sources are
            // created before the Setup calls at the end, so the grids have their sources ready
            // when they are set up.
            AMURMDataView view = m_view;
            //Banner Caption
            view.BannerCaption = (string)Phrase.URMBannerText(data.Name);
            view.OnFileDropped += view_OnFileDropped;
            view.OnTabPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(view_OnTabPageChanged);

            //Help Document
            view.HelpRequested += view_HelpRequested;

            //Mouse Operations
            view.OnGridControlMouseDown += view_OnGridControlMouseDown;
            view.OnGridControlMouseMove += view_OnGridControlMouseMove;
            view.ApplicationGridViewControl.MouseUp += new MouseEventHandler(ApplicationGridViewControl_MouseUp);
            view.ApplicationGridView.SelectionChanged += ApplicationView_SelectionChanged;
            view.ApplicationGridViewControl.KeyDown += ApplicationGridViewControl_KeyDown;
            view.ApplicationGridViewControl.KeyUp += ApplicationGridViewControl_KeyUp;
            view.ApplicationGridViewControl.DoubleClick += ApplicationGridViewControl_DoubleClick;

            //SystemControl mouse operations
            view.OnSystemControlGridControlMouseMove += view_OnSystemControlGridControlMouseMove;
            view.OnSystemControlGridControlMouseDown += view_OnSystemControlGridControlMouseDown;

            // Hooked once here, so loading the view a second time would subscribe each handler
            // again.
            view.ProtectValroTroButton.Click += ProtectValroTroButton_Click;

            // Applications and components share the URM collection type and differ only by list
            // type, while self-elevation items use the plain rule collection.
            applicationBindableSource = new BindableURMRuleItemsCollection(data, Utilities.APItemListType.URMApplicationItems);
            componentBindableSource = new BindableURMRuleItemsCollection(data, Utilities.APItemListType.URMComponentItems);
            selfElevationBindableSource = new BindableRuleItemsCollection(data, Utilities.APItemListType.URMSelfElevationItems);
            //Disable applications menus
            rescanSignatureCommand.Enabled = false;
            cmdRemoveURMItem.Enabled = false;
            copyCommand.Enabled = false;
            cutCommand.Enabled = false;
            // Paste is the exception: it depends on the clipboard rather than on a selection, so
            // it can be enabled straight away if the clipboard already holds data.
            pasteCommand.Enabled = ClipboardHasData();
            editURMFileCommand.Enabled = false;
            editURMFolderCommand.Enabled = false;
            editURMSignatureCommand.Enabled = false;
            editURMWellKnownControlPanelApplet.Enabled = false;


            //Select Self-elevation menus
            cmdSelfElevationOptions.Enabled = false;


            //Set-up self-elevation grid
            view.selfElevationGridControl.MouseUp += new MouseEventHandler(selfElevationGridControl_MouseUp);
            // Toggling self-elevation on or off drives whether the options command may be enabled
            // (see the tab change handler).
            view.selfElevationTurnonCB.CheckedChanged += new EventHandler(selfElevationTurnonCB_CheckedChanged);
            view.selfElevationGrid.CustomDrawGroupRow += new RowObjectCustomDrawEventHandler(selfElevationGrid_CustomDrawGroupRow);
            view.selfElevationGridControl.DoubleClick += new EventHandler(selfElevationGrid_DoubleClick);
            view.selfElevationGrid.SelectionChanged += selfElevationGrid_SelectionChanged;
            view.OnSelfElevationGridControlMouseMove += view_OnSelfElevationGridControlMouseMove;
            view.OnSelfElevationGridControlMouseDown += view_OnSelfElevationGridControlMouseDown;
            // Both filter-mode check boxes share one handler, which tells them apart by sender.
            view.cbOnlyApplyToList.Click += new EventHandler(selfElevMode_Click);
            view.cbApplyToAllExcept.Click += new EventHandler(selfElevMode_Click);
            view.buttonOptions.Click += new EventHandler(BtnOptions_Click);
            view.selfElevationGridControl.KeyUp += selfElevationGridControl_KeyUp;


            // Set our new container controller based on the current controller.
            if (parentController != null)
                parentController.ControllerChanged(this);

            // The four setup calls configure the Applications grid, Components tree,
            // Self-elevation grid and System Controls grid, in that order.
            SetupApplicationGrid();
            SetupComponentTree();
            SetupSelfElevate();
            SetupSystemControlsGrid();
        }

        /// <summary>
        /// Sets up the ribbon if we like it
        /// </summary>
        public override void WireRibbon()
        {
            // The set is named after the runtime type, so for this class it becomes
            // "AMURMDataViewControllerRibbonCommands".
            commandSet = new SimpleCommandSet(GetType().Name + "RibbonCommands");

            // Command to add a new URM item
            cmdAddURMItem = new SimpleCommand("bbiAddURMItem", null);
            cmdAddURMApplication = new SimpleCommand("bbiAddURMApplication", null);
            cmdAddURMComponent = new SimpleCommand("bbiAddURMComponent", null);
            cmdRemoveURMItem = new SimpleCommand("bbiRemoveURMItem", OnRemoveItemClick);

            //self elevation
            cmdAddSEItem = new SimpleCommand("bbiSelfElevation", null);
            cmdAddSEFile = new SimpleCommand("bbiAddSEFile", OnAddSelfElevationFile);
            cmdAddSESignature = new SimpleCommand("bbiAddSESignature", OnAddSelfElevationSignature);
            cmdAddSEFolder = new SimpleCommand("bbiAddSEFolder", OnAddSelfElevationFolder);
            cmdAddSEGroup = new SimpleCommand("bbiAddSEAppGroup", OnAddSelfElevationGroup);


            cmdAddURMFile = new SimpleCommand("bbiAddURMFile", On_bbiAddFile_Click);
            cmdAddURMSignature = new SimpleCommand("bbiAddURMSignature", On_bbiAddSignature_Click);
            cmdAddURMFolder = new SimpleCommand("bbiAddURMFolder", On_bbiAddFolder_Click);
            cmdAddURMAppGroup = new SimpleCommand("bbiAddURMAppGroup", On_bbiAddAppGroup_Click);

            cmdAddURMControlPanelApplet = new SimpleCommand("bbiAddURMControlPanelApplet", On_bbiAddControlPanelApplet_Click);

            cmdURMAddSystemControl = new SimpleCommand("bbiURMAddSystemControls", null);
            cmdAddApplicationControlItem = new SimpleCommand("bbiAddApplicationControlItem", On_bbiAddApplicationControlItem_Click);
            cmdAddServiceControlItem = new SimpleCommand("bbiAddServiceControlItem", On_bbiAddServiceControlItem_Click);
            cmdAddEventLogControlItem = new SimpleCommand("bbiAddEventLogControlItem", On_bbiAddEventLogControlItem_Click);
            cmdAddProcessTerminationControlItem = new SimpleCommand("bsiProcessTerminationControls", null);
            cmdProcessControlFile = new SimpleCommand("bbiProcessTerminationControlFile", On_bbiAddProcessTerminationControlFile_Click);
            cmdProcessControlFolder = new SimpleCommand("bbiProcessTerminationControlFolder", On_bbiAddProcessTerminationControlFolder_Click);
            cmdEditSystemControlItem = new SimpleCommand("bbiEditSystemControlItem", OnEditSystemControlItem);


            cutCommand = new SimpleCommand("bbiCut", OnCut);
            copyCommand = new SimpleCommand("bbiCopy", OnCopy);
            pasteCommand = new SimpleCommand("bbiPaste", OnPaste);

            rescanSignatureCommand = new SimpleCommand("bbiRescanURMSignature", OnRescanSignature);

            editURMFileCommand = new SimpleCommand("bbiEditURMFile", OnEditFileCommand);
            editURMFolderCommand = new SimpleCommand("bbiEditURMFolder", OnEditFolderCommand);
            editURMSignatureCommand = new SimpleCommand("bbiEditURMSignature", OnEditSignatureCommand);
            editURMWellKnownControlPanelApplet = new SimpleCommand("bbiEditURMApplet", OnEditWellKnownAppletCommand);

            // Commands are added in several batches. Only membership in the set matters to the
            // code shown, and every command field created above is added exactly once.
            commandSet.AddRange(new CommandNode[] {
                cmdAddURMItem,
                cmdRemoveURMItem,
                cmdAddURMApplication,
                cmdAddURMFile,
                cmdAddURMFolder,
                cmdAddURMSignature,
                cmdAddURMAppGroup,
                cmdAddApplicationControlItem,cmdAddServiceControlItem,cmdAddEventLogControlItem,cmdAddProcessTerminationControlItem,cmdProcessControlFile,cmdProcessControlFolder,cmdEditSystemControlItem,cmdURMAddSystemControl
            });

            #region Self Elevation ribbon options
            cmdEditSelfElevationItem = new SimpleCommand("bbiEditSEItem", OnEditSelfElevationItem);
            // The signature edit command reuses the general self-elevation edit handler.
            cmdEditSelfElevationSignature = new SimpleCommand("bbiEditSESignature", OnEditSelfElevationItem);
            cmdSelfElevationOptions = new SimpleCommand("bbiSelfElevationOptions", OnSelfElevationOptions);
            cmdImportSnippet = new SimpleCommand("bbiImportActiveXTemplate", OnImportSnippet);
            
            commandSet.AddRange(new CommandNode[]
            {
                cmdEditSelfElevationSignature, cmdEditSelfElevationItem,
            } );
            #endregion

            #region Controls ribbon options
            commandSet.AddRange(new CommandNode[]
                                {
                                    cmdAddURMComponent, cmdAddURMControlPanelApplet
                                });
            #endregion

            commandSet.AddRange(new CommandNode[]{
                rescanSignatureCommand,
                cutCommand,
                copyCommand,
                pasteCommand
            });

            commandSet.Add(cmdAddSEFile);
            commandSet.Add(cmdAddSEFolder);
            commandSet.Add(cmdAddSEGroup);
            commandSet.Add(cmdAddSEItem);
            commandSet.Add(cmdAddSESignature);
            commandSet.Add(editURMFileCommand);
            commandSet.Add(editURMFolderCommand);
            commandSet.Add(editURMSignatureCommand);
            commandSet.Add(editURMWellKnownControlPanelApplet);
            commandSet.Add(cmdSelfElevationOptions);
            commandSet.Add(cmdImportSnippet);

            // Clear any old Ribbons.
            base.Ribbons.Clear();

            base.ActiveRibbonPage = "userRightsPage";

            // Runs last so the context menus are wired after every command field has been
            // assigned.
            WireContextMenus();
        }

        #region SetItemFocus
        /// <summary>
        ///     Sets Item focus
        /// </summary>
        /// <param name="searchResult"> Rule item object and info </param>
        /// <returns>Item focus set or not</returns>
        public bool SetItemFocus(SearchResult searchResult)
        {
            // A null result or an unrecognised root type returns false and leaves the tab
            // unchanged.
            if (searchResult == null)
            {
                return false;
            }

            // Each case first switches to the matching tab and then selects the item only if it
            // has the expected runtime type; a mismatched object still returns true with just the
            // tab changed.
            switch (searchResult.ItemRootEnum)
            {
                case ItemRootType.URMApplications:
                    {
                        m_view.TabControl.SelectedTabPage = m_view.tabURMApplications;

                        // Applications and components expect a URMRuleItem, while self-elevation
                        // and system control results accept any RuleItem.
                        if (searchResult.ItemObject is URMRuleItem urmRule)
                        {
                            SelectApplicationRuleItem(urmRule);
                        }
                    }
                    break;

                case ItemRootType.URMComponents:
                    {
                        m_view.TabControl.SelectedTabPage = m_view.tabURMComponents;

                        if (searchResult.ItemObject is URMRuleItem urmRule)
                        {
                            SetComponentItemFocus(urmRule);
                        }
                    }
                    break;
                case ItemRootType.SelfElevationItems:
                    {
                        m_view.TabControl.SelectedTabPage = m_view.tabSelfElevation;

                        if (searchResult.ItemObject is RuleItem rule)
                        {
                            SelectSelfElevationRuleItem(rule);
                        }
                    }
                    break;
                case ItemRootType.SystemControlItems:
                    {
                        m_view.TabControl.SelectedTabPage = m_view.tabSystemControls;

                        if (searchResult.ItemObject is RuleItem rule)
                        {
                            SelectSystemControlRuleItem(rule);
                        }
                    }
                    break;
                default:
                    return false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Turn Drawing On
        /// </summary>
        protected void ResumeDraw()
        {
            // Pairs with SuspendDraw: rebinding to the live collection makes the grid show any
            // changes made to it in the meantime.
            m_view.selfElevationGridControl.DataSource = selfElevationBindableSource;
            m_view.selfElevationGridControl.ResumeLayout();
        }
        /// <summary>
        /// Turn Drawing OFf
        /// </summary>
        protected void SuspendDraw()
        {

            // Binds the grid to the object returned by Clone, so the grid stops tracking the live
            // collection while it is being changed; call ResumeDraw afterwards to rebind the live
            // source.
            BindableRuleItemsCollection tB = (BindableRuleItemsCollection)selfElevationBindableSource.Clone();
            m_view.selfElevationGridControl.DataSource = tB;
        }

        /// <summary>
        /// Get the selected items from the name space tree, filtering out for only URM rules
        /// </summary>
        /// <param name="selectedItems"></param>
        private void GetSelectedItems(out List<URMRuleItem> selectedItems)
        {
            // The list is always non-null, so callers can test Count without a null check.
            selectedItems = new List<URMRuleItem>();

            // If we're in the Components tab, get the items there, else go with Applications
            if (m_view.TabControl.SelectedTabPage == m_view.tabURMComponents)
            {
                // On the Components tab the tree's selection is used; every other tab, including
                // Self-elevation and System Controls, falls through to the Applications grid.
                GetComponentSelectedItems(out selectedItems);
            }
            else
            {

                ColumnView view = m_view.ApplicationGridViewControl.MainView as ColumnView;
                // An empty or missing source yields an empty list rather than indexing into it.
                if (view != null && applicationBindableSource != null && applicationBindableSource.Count > 0)
                {
                    foreach (int rowHandle in view.GetSelectedRows())
                    {

                        // Group rows in a DevExpress grid have negative handles, so only real data
                        // rows pass.
                        if (rowHandle > -1)
                        {
                            // Row handles follow the grid's sort and grouping, so each one is
                            // mapped back to the data-source index; for example, visible handle 0
                            // may be index 3 after sorting.
                            selectedItems.Add(
                                applicationBindableSource[view.GetDataSourceRowIndex(rowHandle)]);
                        }
                    }
                }
            }

        }
        /// <summary>
        /// change the custom tiem pilicy to shudown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnChangeToBuiltinDefaultPolicy(object sender, EventArgs e)
        {
            // If we're in the System Controls tab, get those items
            if (m_view.TabControl.SelectedTabPage == m_view.tabSystemControls)
            {
                // This handler acts only on the System Controls tab; on any other tab it does
                // nothing.
                GetSystemControlSelectedItems(out List<RuleItem> selectedItems);
                if (selectedItems.Count > 0)
                {
                    // The transaction is titled with the policy name and opened only when
                    // something is selected, so an empty selection records nothing.
                    string actionTitle = (string)(Phrase.URMChangePolicy(Phrase.BuiltinDefault));
                    data.TransactionManager.BeginTransaction(actionTitle);

                    foreach (RuleItem ruleItem in selectedItems)
                    {
                        // Selected items that are not SystemControl objects are skipped but stay
                        // inside the same transaction.
                        if (ruleItem is SystemControl ctrl)
                        {
                            ctrl.Policy = ControlPanelURMPolicy.BuiltinDefault;
                        }
                    }
                    data.TransactionManager.Commit();
                }
            }
        }
        /// <summary>
        ///  change the elevate-buitin policy
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnChangeToBuiltinElevatePolicy(object sender, EventArgs e)
        {
            // If we're in the Components tab, get the items there, then else for System Controls
            if (m_view.TabControl.SelectedTabPage == m_view.tabURMComponents)
            {
                // On the Components tab, only items whose Application is a
                // WellKnownControlPanelApplet receive the new policy; other selected items are
                // left as they are.
                GetComponentSelectedItems(out List<URMRuleItem> selectedItems);
                if (selectedItems.Count > 0)
                {
                    string actionTitle = (string)(Phrase.URMChangePolicy(Phrase.BuiltinElevate));
                    data.TransactionManager.BeginTransaction(actionTitle);

                    foreach (URMRuleItem urmRuleItem in selectedItems)
                    {
                        if (urmRuleItem.Application is WellKnownControlPanelApplet applet)
                        {
                            applet.PolicyAction = ControlPanelURMPolicy.BuiltinElevate;
                        }
                    }
                    data.TransactionManager.Commit();

                    // Undo/Redo seems to trash the tree, so just regenerate the whole tree
                    m_view.ComponentTreeControl.DataSource = null;
                    PopulateComponentTree();
                    m_view.ComponentTreeControl.DataSource = baseApplet;
                    m_view.ComponentTreeControl.ExpandAll();
                }
            }
            else if (m_view.TabControl.SelectedTabPage == m_view.tabSystemControls)
            {
                // The System Controls branch repeats the Builtin Default pattern with the elevate
                // policy and needs no tree rebuild.
                GetSystemControlSelectedItems(out List<RuleItem> selectedItems);
                if (selectedItems.Count > 0)
                {
                    string actionTitle = (string)(Phrase.URMChangePolicy(Phrase.BuiltinElevate));
                    data.TransactionManager.BeginTransaction(actionTitle);

                    foreach (RuleItem ruleItem in selectedItems)
                    {
                        if (ruleItem is SystemControl ctrl)
                        {
                            ctrl.Policy = ControlPanelURMPolicy.BuiltinElevate;
                        }
                    }
                    data.TransactionManager.Commit();
                }
            }
        }
        /// <summary>
        /// change the policy to built restrict
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnChangeToBuiltinRestrictPolicy(object sender, EventArgs e)
        {
            // If we're in the Components tab, get the items there, else for System Controls
            if (m_view.TabControl.SelectedTabPage == m_view.tabURMComponents)
            {
                // Same flow as the elevate handler, but it sets BuiltinRestrict on applets in the
                // Components tab or on system controls in the System Controls tab.
                GetComponentSelectedItems(out List<URMRuleItem> selectedItems);
                if (selectedItems.Count > 0)
                {
                    string actionTitle = (string)(Phrase.URMChangePolicy(Phrase.BuiltinRestrict));
                    data.TransactionManager.BeginTransaction(actionTitle);

                    foreach (URMRuleItem urmRuleItem in selectedItems)
                    {
                        if (urmRuleItem.Application is WellKnownControlPanelApplet applet)
                        {
                            applet.PolicyAction = ControlPanelURMPolicy.BuiltinRestrict;
                        }
                    }
                    data.TransactionManager.Commit();

                    // Undo/Redo seems to trash the tree, so just regenerate the whole tree
                    m_view.ComponentTreeControl.DataSource = null;
                    PopulateComponentTree();
                    m_view.ComponentTreeControl.DataSource = baseApplet;
                    m_view.ComponentTreeControl.ExpandAll();
                }
            }
            else if (m_view.TabControl.SelectedTabPage == m_view.tabSystemControls)
            {
                GetSystemControlSelectedItems(out List<RuleItem> selectedItems);
                if (selectedItems.Count > 0)
                {
                    string actionTitle = (string)(Phrase.URMChangePolicy(Phrase.BuiltinRestrict));
                    data.TransactionManager.BeginTransaction(actionTitle);

                    foreach (RuleItem ruleItem in selectedItems)
                    {
                        if (ruleItem is SystemControl ctrl)
                        {
                            ctrl.Policy = ControlPanelURMPolicy.BuiltinRestrict;
                        }
                    }
                    data.TransactionManager.Commit();
                }
            }
        }

        private void OnImportSnippet(Object sender, CommandExecuteEventArgs e)
        {
            // The import is handed entirely to the helper together with the configuration and the
            // URM data.
            ImportSnippetHelper.Import(m_config, data);
        }

        /// <summary>
        /// Handles protect valrotro button click from view
        /// </summary>
        /// <param name="sender">event source</param>
        /// <param name="e">event args</param>
        private void ProtectValroTroButton_Click(object sender, EventArgs e)
        {
            InternalProtectValroTroSuite();
        }

        /// <summary>
        /// Handles Help requested from view
        /// </summary>
        /// <param name="sender">event source</param>
        /// <param name="hlpevent">event args</param> 
        void view_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // The controller passes itself because it implements the help topic source interface
            // the resolver reads.
            AMConsole.Help.HelpLinkResolver.Launch(this);
        }

        /// <summary>
        /// Keeps track of which grid we're viewing
        /// </summary>
        /// <param name="sender">event source</param>
        /// <param name="e">event args</param> 
        void view_OnTabPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Each branch moves keyboard focus to the control of the newly shown tab and then
            // resets the command states for it.
            if (e.Page == m_view.tabURMApplications)
            {
                m_view.ApplicationGridViewControl.Focus();
                // Self-elevation options are meaningful only on the Self-elevation tab, so every
                // other tab disables them.
                cmdSelfElevationOptions.Enabled = false;
                RefreshApplicationsRibbon();
            }
            else if (e.Page == m_view.tabURMComponents)
            {
                m_view.ComponentTreeControl.Focus();
                // If nothing is selected in the tree, the first visible node is selected so that
                // remove has a target; an empty tree leaves the selection empty.
                if (m_view.ComponentTreeControl.Selection.Count == 0)
                {
                    var node = m_view.ComponentTreeControl.GetNodeByVisibleIndex(0);
                    if (node != null)
                        node.Selected = true;
                }
                cmdSelfElevationOptions.Enabled = false;
                rescanSignatureCommand.Enabled = false;

                // Remove is only switched on here, never off, so it keeps its earlier state when
                // the tree has no selection.
                if (m_view.ComponentTreeControl.Selection.Count != 0)
                    cmdRemoveURMItem.Enabled = true;
            }
            else if (e.Page == m_view.tabSelfElevation)
            {
                m_view.selfElevationGridControl.Focus();
                // Options follow the self-elevation on/off check box, and remove needs at least
                // one row in the grid.
                cmdSelfElevationOptions.Enabled = m_view.selfElevationTurnonCB.Checked;
                cmdRemoveURMItem.Enabled = (m_view.selfElevationGrid.RowCount > 0);
                RefreshSelfElevationRibbon();
            }
            else if (e.Page == m_view.tabSystemControls)
            {
                cmdSelfElevationOptions.Enabled = false;
                m_view.SystemControlGridViewControl.Focus();
                m_view.SystemControlGridViewControl.Select();
                // The first system control is selected on entry; with an empty source, remove is
                // disabled instead.
                if (systemControlBindableSource.Count > 0)
                {
                    SelectSystemControlRuleItem(systemControlBindableSource[0]);
                    cmdRemoveURMItem.Enabled = true;
                }
                else
                {
                    cmdRemoveURMItem.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Handles the pressing of the delete key
        /// </summary>
        /// <param name="sender">event source</param>
        /// <param name="e">event args</param>
        void SelfElevationGridViewControl_KeyDown(object sender, KeyEventArgs e)
        {

            // Delete removes the selected self-elevation items and marks the key as handled so the
            // grid does not also process it.
            if (e.KeyCode == Keys.Delete)
            {
                InternalRemoveSelfElevationItem();
                e.Handled = true;
            }

        }
        void selfElevationGridControl_KeyUp(object sender, KeyEventArgs e)
        {
            // The Apps (context menu) key opens the menu at the centre of the first visible
            // selected row; for a row spanning Left 0 to Right 200 and Top 40 to Bottom 60, the
            // menu appears at (100, 50).
            if (e.KeyCode == Keys.Apps)
            {
                ColumnView view = m_view.selfElevationGridControl.MainView as ColumnView;
                // Used when no selected row is visible, so the menu still opens near the grid's
                // top-left corner.
                int x = 5;
                int y = 5;

                if (view != null)
                {
                    foreach (int rowHandle in view.GetSelectedRows())
                    {
                        if (RowVisibleState.Visible == m_view.selfElevationGrid.IsRowVisible(rowHandle))
                        {
                            // The view info is cast with as and used without a null check, so it
                            // relies on the main view being a GridView.
                            GridViewInfo viewInfo = m_view.selfElevationGrid.GetViewInfo() as GridViewInfo;
                            var row = viewInfo.GetGridRowInfo(rowHandle);
                            x = (row.Bounds.Left + row.Bounds.Right) / 2;
                            y = (row.Bounds.Top + row.Bounds.Bottom) / 2;
                            break;
                        }
                    }
                }

                ShowSelfElevationContextMenu(x, y);
                e.Handled = true;
            }
        }


        /// <summary>
        /// Handles the pressing of the left button for dragging
        /// </summary>
        /// <param name="sender">event source</param>
        /// <param name="e">event args</param>
        void view_OnSelfElevationGridControlMouseDown(object sender, MouseEventArgs e)
        {

            // Cleared on every press, so a press outside a row or with another button leaves no
            // drag origin from an earlier press.
            downHitInfo = null;
            var hit = m_view.selfElevationGrid.CalcHitInfo(new Point(e.X, e.Y));

            if ((e.Button == MouseButtons.Left) && hit.InRow)
            {
                downHitInfo = hit;
            }
        }

        private void selfElevationGrid_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Any change of selection in the self-elevation grid recomputes which ribbon commands
            // apply.
            RefreshSelfElevationRibbon();
        }



        /// <summary>
        /// Handle the radio button changes for the filter mode
        /// </summary>
        /// <param name="sender">event source</param>
        /// <param name="e">event args</param>
        private void selfElevMode_Click(object sender, EventArgs e)
        {
            CheckEdit cb = sender as CheckEdit;
            if (cb != null)
            {

                // The list-only box maps to DenyAllExcept and any other sender to AllowAllExcept;
                // the mode is written only when it differs, so clicking the active option leaves
                // the rules untouched.
                if (cb == m_view.cbOnlyApplyToList)
                {
                    if (data.SelfElevationRules.Filtermode != SelfElevationFilterMode.DenyAllExcept)
                    {
                        data.SelfElevationRules.Filtermode = SelfElevationFilterMode.DenyAllExcept;
                    }
                }
                else
                {
                    if (data.SelfElevationRules.Filtermode != SelfElevationFilterMode.AllowAllExcept)
                    {
                        data.SelfElevationRules.Filtermode = SelfElevationFilterMode.AllowAllExcept;
                    }
                }
            }
        }

        void selfElevationGrid_DoubleClick(object sender, EventArgs e)
        {
            // Double-click always opens the editor on its default tab.
            EditSelectedSelfElevationItem(RuleItemDialogTab.Default);
        }

        private void EditSelectedSelfElevationItem(RuleItemDialogTab tab)
        {
            RuleItemGridControl gridControl = m_view.selfElevationGridControl;
            if (gridControl != null)
            {
                GridView view = gridControl.MainView as GridView;
                if (view != null)
                {
                    // The hit test uses the current mouse position, so it reflects where the
                    // double-click happened; a double-click on the column header panel fits that
                    // column to its contents.
                    GridHitInfo info = view.CalcHitInfo(m_view.selfElevationGridControl.PointToClient(Control.MousePosition));
                    if (info.InColumnPanel && info.Column != null)
                    {
                        info.Column.BestFit();
                    }

                    // Clicks that are not on a row or row cell end here without editing; if the
                    // grid or its view is missing, the test is skipped and editing goes ahead.
                    if (!info.InRow && !info.InRowCell)
                    {
                        return;
                    }
                }
            }

            // Only the first selected item is edited, even when several rows are selected.
            GetSelfElevationSelectedItems(out List<RuleItem> selectedItems);
            if (selectedItems.Count > 0)
            {
                EditSelfElevationRuleItem(selectedItems[0], tab);
            }

        }


    }
}
