/*
 * Drives the grid tab that lists one rule's accessible items. It binds the grid to a
 * BindableRuleItemsCollection built over the rule, creates the ribbon and context-menu commands,
 * and enables them according to the current selection. The expected call order is WireRibbon to
 * create the commands, then AttachView to bind a Rule and a view, then OnLoadView to wire view
 * events and build the grid columns; DetachView undoes most of that wiring. Items are added,
 * edited and removed through dialog helpers or through the rule's per-type collections, inside
 * transactions from the rule's TransactionManager. Cut, copy, paste and drag-and-drop move items
 * between rules and application groups, either as XML clipboard objects or as drag objects holding
 * live items. Clipboard pastes and rule-item drops report duplicates, incompatible items and
 * unknown group references through one shared reporting method.
 */
using AMConsole.Helper_Classes;
using AMConsole.Help;
using AMConsole.Models;
using AMConsole.Properties;
using AMConsole.Utilities;
using AMConsole.Views;
using AM;
using AM.Dialogs;
using AM.Dialogs.Helper_Classes;
using AM.Language;
using ValroTro.Aom;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using UIFramework.Controllers;
using UIFramework.Ribbons.Command;
using UIFramework.Views;
using Resources = AMConsole.Properties.Resources;

namespace AMConsole.Controllers
{
    /// <summary>
    /// Controller for the accessible item list tab on the master rule forms
    /// </summary>
    public class AMConfigAccessibleItemsDataViewController : BaseGridViewController , IGridUpdateHelper , IACEventDragDropHandler
    {
        #region Private Properties and Fields

        /// <summary>
        /// Looks up localized captions and messages by key. It supplies the confirmation, error and
        /// context-menu texts that this controller shows.
        /// </summary>
        private readonly LanguageSupport m_language = new LanguageSupport();

        /// <summary>
        /// A new instance is created for each attached view in AttachView and disposed in
        /// DetachView. It supplies the grid tooltips and the infolink lookup used when an Options
        /// cell or a path cell is clicked.
        /// </summary>
        private RuleItemGridController m_ruleItemGridController;

        /// <summary>
        /// Every one of these ribbon commands is created in WireRibbon. OnLoadView and
        /// SelectedItemChanged set their Enabled state, so WireRibbon must run before a view is
        /// loaded; otherwise these fields are still null when they are read.
        /// </summary>
        private SimpleCommand cmdAddAPItem;
        private SimpleCommand cmdRemoveAPItem;
        private SimpleCommand cmdAddAccessibleItem;
        private SimpleCommand cmdAddAccessibleFile;
        private SimpleCommand cmdAddAccessibleFolder;
        private SimpleCommand cmdAddAccessibleDrive;
        private SimpleCommand cmdAddAccessibleSignature;
        private SimpleCommand cmdAddAccessibleNetworkConnection;
        private SimpleCommand cmdAddAccessibleApplicationGroup;
        private SimpleCommand cmdAddAccessibleWindowsStore;
        private SimpleCommand cmdAddAccessibleWindowsStoreAllApps;
        private SimpleCommand cmdAddAccessibleWindowsStoreApp;
        private SimpleCommand cmdAddAccessibleWindowsStorePublisher;
        private SimpleCommand cmdSetAccessTimes;
        private SimpleCommand cmdSetApplicationLimits;
        private SimpleCommand cmdCut;
        private SimpleCommand cmdCopy;
        private SimpleCommand cmdPaste;
        private SimpleCommand cmdSigScanForChanges;
        private SimpleCommand cmdEditNetworkConnection;
        private SimpleCommand cmdEditFile;
        private SimpleCommand cmdEditFolder;
        private SimpleCommand cmdEditDrive;
        private SimpleCommand cmdEditSignature;
        private SimpleCommand cmdEditApp;
        private SimpleCommand cmdEditPublisher;
        private SimpleCommand cmdImportSnippet;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates the controller for the given configuration
        /// </summary>
        /// <param name="inputConfig">The configuration the rule belongs to</param>
        public AMConfigAccessibleItemsDataViewController(AM.Configuration inputConfig)
        {
            // The configuration is used for lookups beyond this rule: application groups, the rule
            // collections searched when pasting, and the default signature algorithm.
            m_config = inputConfig;
        }

        #endregion

        #region Public Properties 

        /// <summary>
        /// Command group used to manage items in the active view
        /// </summary>
        public CommandSet CommandSetActiveView { get; private set; }

        /// <summary>
        /// Command group used to manage items that have app wide availablity
        /// </summary>
        public CommandSet CommandSetAlwaysActive { get; private set; }

        /// <summary>
        /// View to display the Accessible Items form
        /// </summary>
        public override UserControl View
        {
            // Null until AttachView runs, and null again after DetachView.
            get { return m_view; }
        }

        /// <summary>
        /// Gets the name used to identify this view for automation
        /// </summary>
        public override string AutomationName { get { return null; } }

        #endregion

        #region Public methods

        /// <summary>
        /// Associates a view with a data object
        /// </summary>
        /// <param name="view">The view</param>
        /// <param name="data">The data</param>
        public void AttachView(AMConfigAccessibleItemsDataView view, object data)
        {
            // Any object that is not a Rule fails here, not only null, and the method raises
            // ArgumentNullException. In that case m_rule is left null, because the cast result is
            // stored before the check.
            m_rule = data as Rule;
            if (m_rule == null)
            {
                throw new ArgumentNullException("data");
            }

            m_view = view ?? throw new ArgumentNullException("view");

            // The grid controller is tied to this particular view's GridView, so a new one is made
            // on every attach and its tooltip handler is hooked to the view.
            m_ruleItemGridController = new RuleItemGridController(m_view.GridView, APItemListType.AccessibleItems);
            m_view.TooltipGetActiveObject += m_ruleItemGridController.TooltipGetActiveObject;

            //tell the view the drag and drop methods to call
            m_view.SetACEventDragDropHandler(this);
        }

        /// <summary>
        /// This method is ignored.  To attach a view call the AttachView() method.
        /// </summary>
        /// <param name="obj">This is ignored</param>
        /// <returns>Not supported</returns>
        public override object CreateView(object obj)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This method is ignored.  To detach a view call the DetachView() method.
        /// </summary>
        public override void DestroyView()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Detaches a view from it's data
        /// </summary>
        public void DetachView()
        {
            // Calling this twice does no harm, because the second call finds m_view null and does
            // nothing. The view, grid, key and tooltip handlers are unhooked before the grid
            // controller is disposed. The tooltip line reads m_ruleItemGridController, so that
            // controller must still exist at that point.
            if (m_view != null)
            {
                m_view.OnFileDropped -= view_OnFileDropped;
                m_view.OnGridControlMouseDown -= view_OnGridControlMouseDown;
                m_view.OnGridControlMouseMove -= view_OnGridControlMouseMove;
                m_view.OnGridControlMouseUp -= view_OnGridControlMouseUp;
                m_view.GridView.SelectionChanged -= view_SelectionChanged;
                m_view.GridViewControl.KeyDown -= GridViewControl_KeyDown;
                m_view.GridViewControl.KeyUp -= GridViewControl_KeyUp;
                m_view.GridViewControl.Resize -= GridViewControl_Resize;
                m_view.TooltipGetActiveObject -= m_ruleItemGridController.TooltipGetActiveObject;

                m_ruleItemGridController.Dispose();
                m_ruleItemGridController = null;

                // The view stops forwarding drag-and-drop events here before the reference to it
                // is dropped.
                m_view.SetACEventDragDropHandler(null);
                m_view = null;
            }
        }

        /// <summary>
        /// The view has been activated, so configure the UI
        /// </summary>
        public void ViewActivated()
        {
            //The ribbon for this view is always the same instance of ribbon commands
            //regardless of which views are attached to this controller.  The way to alter
            //the ribbons when the view becomes active in this case is by handling the
            //activated event here and manually resetting the ui items to the required state.
            cmdPaste.Enabled = ClipboardHelper.DoesClipboardHaveAnyData();
        }

        /// <summary>
        /// Function to check for the rule being passed as a ProcessRule
        /// </summary>
        /// <returns>True if the rule is a process rule</returns>
        public bool IsProcessRule()
        {
            // Process rules do not take Windows Store items. OnLoadView disables that add command
            // for them, and PerformRuleItemInsertionOperations uses this check to skip such items
            // when pasting.
            if (m_rule is ProcessRule)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Event raised when the controller handling this UI has completed loading the view
        /// </summary>
        public override void OnLoadView(object sender, EventArgs e)
        {
            // The grid is bound to the rule object first. SetupGrid then replaces the data source
            // with m_bindableSource once the columns and the unbound-data handler exist.
            m_view.GridViewControl.DataSource = m_rule;

            // Relies on AttachView having set m_view and m_rule, and on WireRibbon having created
            // the commands, because every statement below dereferences them.
            m_view.OnFileDropped += view_OnFileDropped;
            m_view.OnGridControlMouseDown += view_OnGridControlMouseDown;
            m_view.OnGridControlMouseMove += view_OnGridControlMouseMove;
            m_view.OnGridControlMouseUp += view_OnGridControlMouseUp;
            m_view.GridView.SelectionChanged += view_SelectionChanged;

            m_view.GridViewControl.KeyDown += GridViewControl_KeyDown;
            m_view.GridViewControl.KeyUp += GridViewControl_KeyUp;
            m_view.GridViewControl.DoubleClick += GridViewControl_DoubleClick;

            // The bindable collection presents the rule's accessible-item lists as one indexable
            // list. GetSelectedItems, SelectRuleItem and the unbound-column handler all index into
            // it by data-source row index.
            m_bindableSource = new BindableRuleItemsCollection(m_rule, APItemListType.AccessibleItems);

            // Nothing is selected yet, so the selection-dependent commands start disabled and
            // SelectedItemChanged recomputes them on the first selection change. Paste depends
            // only on the clipboard contents.
            cmdSigScanForChanges.Enabled = false;
            cmdEditNetworkConnection.Enabled = false;
            cmdRemoveAPItem.Enabled = false;
            cmdSetApplicationLimits.Enabled = false;
            cmdSetAccessTimes.Enabled = false;
            cmdCopy.Enabled = false;
            cmdCut.Enabled = false;
            cmdPaste.Enabled = ClipboardHelper.DoesClipboardHaveAnyData();
            cmdEditFile.Enabled = false;
            cmdEditFolder.Enabled = false;
            cmdEditDrive.Enabled = false;
            cmdEditSignature.Enabled = false;
            cmdEditApp.Enabled = false;
            cmdEditPublisher.Enabled = false;

            // Windows Store items are not offered for process rules. The paste path skips them in
            // the same way, through IsProcessRule.
            if (m_rule is ProcessRule)
            {
                cmdAddAccessibleWindowsStore.Enabled = false;
            }

            // Must run after m_bindableSource has been created, because SetupGrid binds the grid
            // to it.
            SetupGrid();
        }

        /// <summary>
        /// Wires the ribbon tsBtn handlers.
        /// </summary>
        public override void WireRibbon()
        {
            // commands
            cmdAddAPItem = new SimpleCommand("bbiAPIAddItem");
            // Each string names the ribbon or menu item that the command binds to. Commands built
            // from a name alone, such as the add-item and Windows Store entries, get no click
            // handler of their own here.
            cmdRemoveAPItem = new SimpleCommand("bbiAPIRemoveItem", OnRemoveItemClick);
            cmdAddAccessibleItem = new SimpleCommand("bsiAddAccessibleItem");
            cmdAddAccessibleFile = new SimpleCommand("bbiAddAccessibleFile", On_bbiAddAccessibleFile_Click);
            cmdAddAccessibleFolder = new SimpleCommand("bbiAddAccessibleFolder", On_bbiAddAccessibleFolder_Click);
            cmdAddAccessibleDrive = new SimpleCommand("bbiAddAccessibleDrive", On_bbiAddAccessibleDrive_Click);
            cmdAddAccessibleSignature = new SimpleCommand("bbiAddAccessibleSignature", On_bbiAddAccessibleSignature_Click);
            cmdAddAccessibleNetworkConnection = new SimpleCommand("bbiAddAccessibleNetworkConnection", On_bbiAddAccessibleNetworkConnection_Click);
            cmdAddAccessibleApplicationGroup = new SimpleCommand("bbiAccessableGroup", On_bbiAddAccessibleApplicationGroup);
            cmdAddAccessibleWindowsStore = new SimpleCommand("bsiAddAccessibleWindowsStore");
            cmdAddAccessibleWindowsStoreAllApps = new SimpleCommand("bbiAddAccessibleWindowsStoreAllApps", On_bbiAddAccessibleWindowsStoreAllApps);
            cmdAddAccessibleWindowsStoreApp = new SimpleCommand("bbiAddAccessibleWindowsStoreApp", On_bbiAddAccessibleWindowsStoreApp);
            cmdAddAccessibleWindowsStorePublisher = new SimpleCommand("bbiAddAccessibleWindowsStorePublisher", On_bbiAddAccessibleWindowsStorePublisher);
            cmdSetAccessTimes = new SimpleCommand("bbiAPIAccessTimes", OnAccessTimesClick);
            cmdSetApplicationLimits = new SimpleCommand ("bbiAPIAppLimits", OnApplicationLimitsClick);
            cmdCut = new SimpleCommand("bbiCut", OnCut);
            cmdCopy = new SimpleCommand("bbiCopy", OnCopy);
            cmdPaste = new SimpleCommand("bbiPaste", OnPaste);
            cmdSigScanForChanges = new SimpleCommand("bbiRescanSigGroupItem", OnRescanSignature);
            cmdEditNetworkConnection = new SimpleCommand("bbiEditNetworkConnection", OnEditNetworkConnection);
            cmdEditFile = new SimpleCommand("bbiEditFile", OnEditFileCommand);
            cmdEditFolder = new SimpleCommand("bbiEditFolder", OnEditFolderCommand);
            cmdEditDrive = new SimpleCommand("bbiEditDrive", OnEditDriveCommand);
            cmdEditSignature = new SimpleCommand("bbiEditSignature", OnEditSignatureCommand);
            cmdEditApp = new SimpleCommand("bbiEditWindowsStoreApp", OnEditWindowsStoreAppCommand);
            cmdEditPublisher = new SimpleCommand("bbiEditWindowsStorePublisher", OnEditWindowsStorePublisherCommand);
            cmdImportSnippet = new SimpleCommand("bbiImportActiveXTemplate", OnImportSnippet);

            // group commands into the active view section so they are tsBtn available when a type of config is selected
            CommandSetActiveView = new SimpleCommandSet(GetType().Name + "RibbonCommands");
            // The active-view set holds the commands that act on the current selection. Its name
            // comes from the runtime type name, so a subclass produces a set with a different
            // name.
            CommandSetActiveView.AddRange(new CommandNode[]
            {
                cmdAddAPItem, cmdRemoveAPItem,
                cmdSigScanForChanges, cmdCut, cmdCopy, cmdPaste
            });
            CommandSetActiveView.Add(cmdEditNetworkConnection);
            CommandSetActiveView.Add(cmdSetAccessTimes);
            CommandSetActiveView.Add(cmdSetApplicationLimits);
            CommandSetActiveView.Add(cmdEditFile);
            CommandSetActiveView.Add(cmdEditFolder);
            CommandSetActiveView.Add(cmdEditDrive);
            CommandSetActiveView.Add(cmdEditSignature);
            CommandSetActiveView.Add(cmdEditApp);
            CommandSetActiveView.Add(cmdEditPublisher);
            CommandSetActiveView.Add(cmdImportSnippet);

            // The always-active set holds only add commands. None of their handlers read the grid
            // selection, so they work with any selection or none.
            CommandSetAlwaysActive = new SimpleCommandSet(this.GetType().Name + "UniqueRibbonCommands");
            CommandSetAlwaysActive.AddRange(new CommandNode[]
            {
                cmdAddAccessibleItem, 
                cmdAddAccessibleFile, 
                cmdAddAccessibleFolder,
                cmdAddAccessibleDrive, 
                cmdAddAccessibleSignature,
                cmdAddAccessibleNetworkConnection, 
                cmdAddAccessibleApplicationGroup,
                cmdAddAccessibleWindowsStore, 
                cmdAddAccessibleWindowsStoreAllApps,
                cmdAddAccessibleWindowsStoreApp, 
                cmdAddAccessibleWindowsStorePublisher
            });

            // context (right-click) menus
            WireContextMenus();
        }

        /// <summary>
        /// Sets the focus of an item to the view
        /// </summary>
        /// <param name="searchResult"></param>
        /// <returns></returns>
        public bool SetItemFocus(SearchResult searchResult)
        {
            // Returns false when searchResult is null, when its ItemObject is not a RuleItem, or
            // when SelectRuleItem does not find that exact instance in the bound list.
            return searchResult?.ItemObject is RuleItem ruleItem && SelectRuleItem(ruleItem);
        }

        #endregion

        #region IACEventDragDropHandler Members

        /// <summary>
        /// Event-data drops are always accepted at this stage. Whether an item actually results is
        /// decided in ACEventDataDropped.
        /// </summary>
        public virtual bool ACEventDataDropAllowed()
        {
            return true;
        }

        public virtual void ACEventDataDropped(ACEventDataModelSelection eventData)
        {
            // The helper builds an accessible item for this rule from the dropped event selection.
            // Only a non-null result is selected in the grid and announced through
            // NewRuleItemAdded.
            var newRuleItem = APItemHelpers.CreateRuleItemFromACEvent(View, APItemListType.AccessibleItems, m_rule, eventData);
            if (newRuleItem != null)
            {
                SelectAddedRuleItem(newRuleItem);
            }
        }

        #endregion

        #region IGridUpdateHelper Methods

        /// <summary>
        /// These explicit interface members forward to the protected pair below, so code that holds
        /// only an IGridUpdateHelper can bracket bulk updates with them.
        /// </summary>
        void IGridUpdateHelper.SuspendDraw()
        {
            SuspendDraw();
        }

        void IGridUpdateHelper.ResumeDraw()
        {
            ResumeDraw();
        }

        #endregion

        #region Protected Events

        /// <summary>
        /// Event notifier raised when a user adds an item to the rule
        /// </summary>
        public event EventHandler NewRuleItemAdded;

        /// <summary>
        /// Raises the NewItem event.
        /// </summary>
        protected virtual void OnNewRuleItemAdded()
        {
            // The null-conditional invoke means raising the event with no subscribers does
            // nothing.
            NewRuleItemAdded?.Invoke(this, EventArgs.Empty);
        }

        #endregion 

        #region Protected Methods

        /// <summary>
        /// Sets the data source to the binding collection.
        /// </summary>
        protected void ResumeDraw()
        {
            // Rebinding to the live collection makes the grid reread its rows, which picks up the
            // changes made to m_bindableSource while the snapshot was bound.
            m_view.GridViewControl.DataSource = m_bindableSource;
            m_view.GridViewControl.ResumeLayout();
        }

        /// <summary>
        /// Sets the data source to a copy of the binding collection.
        /// </summary>
        protected void SuspendDraw()
        {
            // The grid is pointed at a clone, so it shows a fixed snapshot while m_bindableSource
            // changes. ResumeDraw must follow, or the grid keeps showing the cloned copy.
            var cloned = (BindableRuleItemsCollection)m_bindableSource.Clone();
            m_view.GridViewControl.DataSource = cloned;
        }

        #endregion 

        #region Protected Properties

        /// <summary>
        /// Created in OnLoadView. Its indices are data-source row indices, so grid row handles are
        /// translated with GetDataSourceRowIndex before they are used to index it.
        /// </summary>
        private AMConsole.Utilities.BindableRuleItemsCollection m_bindableSource;
        /// <summary>
        /// m_config comes from the constructor, while m_rule and m_view come from AttachView.
        /// DetachView clears only m_view.
        /// </summary>
        internal AM.Configuration m_config;
        internal AM.Rule m_rule;
        internal AMConfigAccessibleItemsDataView m_view;

        #endregion

        #region Private Methods


        /// <summary>
        /// Gets the selected RuleItems and determines which transaction to start and what to select. 
        /// </summary>
        /// <param name="ruleItemDialogTab">The Tab to select in the Dialog</param>
        private void EditSelectedItem(RuleItemDialogTab ruleItemDialogTab)
        {
            // Double-clicks and infolink clicks both arrive here. The hit test uses the current
            // mouse position rather than an event location. A double-click on the column header
            // best-fits that column and then returns, and a double-click on empty grid space does
            // nothing.
            var view = m_view.GridViewControl;

            if (view != null)
            {
                var gridView = view.MainView as GridView;

                if (gridView != null)
                {
                    //Check if the click was in the row
                    var info = gridView.CalcHitInfo(m_view.GridViewControl.PointToClient(Control.MousePosition));
                    if (info.InColumnPanel)
                    {
                        AMConsole.Helper_Classes.ColumnBestFitHelper.AdjustBestFit(info.Column);
                    }

                    if (!info.InRow && !info.InRowCell)
                        return;
                }
            }

            // The dispatch below keys on the runtime type of the single selected item; zero or
            // several selected items open nothing. Only the file, folder and signature editors
            // receive ruleItemDialogTab, and the other editors open on their own default page.
            GetSelectedItems(out List<RuleItem> selectedItems);

            if (selectedItems.Count == 1)
            {
                // only allow editing if only one item is selected
                if (selectedItems[0] is AM.File)
                {
                    InternalEditFile(ruleItemDialogTab);
                }
                else if (selectedItems[0] is AM.Folder)
                {
                    InternalEditFolder(ruleItemDialogTab);
                }
                else if (selectedItems[0] is AM.Drive)
                {
                    InternalEditDrive();
                }
                else if (selectedItems[0] is AM.SignatureFile)
                {
                    InternalEditSignature(ruleItemDialogTab);
                }
                else if (selectedItems[0] is AM.NetworkConnection)
                {
                    InternalEditNetworkConnection();
                }
                else if (selectedItems[0] is AM.ApplicationGroupReference)
                {
                    // An application group reference opens the same combined add-and-edit groups
                    // dialog used by the add command, rather than an editor for that one item.
                    InternalUpdateAccessibleApplicationGroups();
                }
                else if (selectedItems[0] is AM.WindowsStoreApp)
                {
                    InternalEditWindowsStoreApp();
                }
                else if (selectedItems[0] is AM.WindowsStorePublisher)
                {
                    InternalEditWindowsStorePublisher();
                }
            }
        }

        private void GridViewControl_DoubleClick(object sender, EventArgs e)
        {
            // A double-click opens the matching editor on its default tab.
            EditSelectedItem(RuleItemDialogTab.Default);
        }

        private void GridViewControl_KeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key asks for the same confirmation as the ribbon remove command. Unlike
            // that command, it removes the items through the bound collection rather than through
            // the rule's per-type lists.
            if (e.KeyCode == Keys.Delete)
            {
                GetSelectedItems(out List<RuleItem> selectedItems);
                if (selectedItems.Count > 0)
                {
                    string deleteMessage;
                    string deleteCaption = m_language.GetString("RemoveItemsCaption");
                    if (selectedItems.Count == 1)
                    {
                        string ruleString = APItemHelpers.RuleItemToRuleGridDisplayValue(selectedItems[0]);
                        deleteMessage = string.Format(CultureInfo.CurrentCulture, m_language.GetString("RemoveSelectedItemText"), ruleString);
                    }
                    else
                    {
                        deleteMessage = m_language.GetString("RemoveSelectedItemsText");
                    }

                    if (XtraMessageBox.Show(m_view, deleteMessage, deleteCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        int removalCount = selectedItems.Count;
                        // One item uses its own undo text when the helper returns a non-empty one.
                        // Several items share the generic remove-items text.
                        if (removalCount == 1)
                        {
                            string deleteString = APItemHelpers.RuleItemToRemoveItemCustomTransactionText(selectedItems[0]);
                            if (!string.IsNullOrEmpty(deleteString))
                            {
                                m_rule.TransactionManager.BeginTransaction(deleteString);
                            }
                            else
                            {
                                m_rule.TransactionManager.BeginTransaction();
                            }
                        }
                        else
                        {
                            m_rule.TransactionManager.BeginTransaction(Phrase.RemoveItemsTransaction);
                        }

                        // All removals happen inside one transaction, so the whole deletion
                        // commits as a single step.
                        for (var i = 0; i < removalCount; i++)
                        {
                            m_bindableSource.Remove(selectedItems[i]);
                        }

                        m_rule.TransactionManager.Commit();
                    }

                    // Marked as handled whether or not the user confirmed, so the key is not
                    // processed further by the grid.
                    e.Handled = true;

                    // This reselection also runs after a No answer. Whenever the list is not
                    // empty, the selection moves to the first row.
                    if (m_bindableSource.Count > 0)
                    {
                        m_view.GridView.ClearSelection();
                        m_view.GridView.SelectRow(0);
                        m_view.GridView.FocusedRowHandle = 0;
                    }
                }
            }
        }

        private void GridViewControl_KeyUp(object sender, KeyEventArgs e)
        {
            // Keys.Apps is the keyboard context-menu key. The menu opens at the centre of the
            // first visible selected row; for example, a row with bounds left 0, right 400, top 40
            // and bottom 60 gives the point (200, 50).
            if (e.KeyCode == Keys.Apps)
            {
                //context menu key press capture to simulate a "right click"
                var view = m_view.GridViewControl.MainView as ColumnView;
                //default position used when no selected row is visible
                var canvasX = 5;
                // The point (5, 5) is used when no selected row is visible, or when the view info
                // is not a GridViewInfo.
                var canvasY = 5;
                if (view != null)
                {
                    //loop through each selected row and get its center coordinates from the client
                    foreach (var item in view.GetSelectedRows())
                    {
                        if (m_view.GridView.IsRowVisible(item) == RowVisibleState.Visible)
                        {
                            // The loop stops at the first visible selected row. A view info that
                            // is not a GridViewInfo ends the search and keeps the default point.
                            if (!(m_view.GridView.GetViewInfo() is GridViewInfo info)) break;
                            var rowInfo = info.GetGridRowInfo(item);
                            canvasX = (rowInfo.Bounds.Left + rowInfo.Bounds.Right) / 2;
                            canvasY = (rowInfo.Bounds.Top + rowInfo.Bounds.Bottom) / 2;
                            break;
                        }
                    }
                }

                ShowContextMenu(canvasX, canvasY);

                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles the ImportSnippet tsBtn click
        /// </summary>
        private void OnImportSnippet(object sender, CommandExecuteEventArgs e)
        {
            // Hands the configuration and the rule to the import helper. Selection and command
            // states are not recomputed here afterwards.
            ImportSnippetHelper.Import(m_config, m_rule);
        }

        /// <summary>
        /// Updates the command states for the current selection
        /// </summary>
        private void SelectedItemChanged()
        {
            // Recomputes the selection-dependent commands from the current selection on every
            // call, so the outcome does not depend on what was enabled before.
            GetSelectedItems(out List<RuleItem> selectedItems);

            if (selectedItems.Count > 0)
            {
                cmdRemoveAPItem.Enabled = true;

                // The loop ends as soon as a non-signature item sets the flag to true, and a true
                // flag disables rescan. Rescan is therefore enabled only when every selected item
                // is a SignatureFile. Example: [Signature, File] sets the flag at index 1, so
                // rescan is disabled.
                var signaturesOnly = false;
                for (var i = 0; !signaturesOnly && i < selectedItems.Count; i++)
                {
                    if (!(selectedItems[i] is SignatureFile))
                    {
                        signaturesOnly = true;
                    }
                }

                if (signaturesOnly)
                {
                    cmdSigScanForChanges.Enabled = false;
                }
                else
                {
                    cmdSigScanForChanges.Enabled = true;
                }

                // Cut and copy work for any non-empty selection, including a mix of item types.
                cmdCopy.Enabled = true;
                cmdCut.Enabled = true;

                if (selectedItems.Count == 1 && selectedItems[0] is AM.NetworkConnection)
                {
                    cmdEditNetworkConnection.Enabled = true;
                }
                else
                {
                    cmdEditNetworkConnection.Enabled = false;
                }

                // Access times apply only to files, folders and signatures, and the command needs
                // exactly one of them selected.
                if (selectedItems.Count == 1
                    && (selectedItems[0] is AM.File ||
                        selectedItems[0] is AM.Folder ||
                        selectedItems[0] is AM.SignatureFile)
                )
                {
                    cmdSetAccessTimes.Enabled = true;
                }
                else
                {
                    cmdSetAccessTimes.Enabled = false;
                }

                // Both application limits and file editing need exactly one File selected.
                if (selectedItems.Count == 1 && selectedItems[0] is AM.File)
                {
                    cmdSetApplicationLimits.Enabled = true;
                    cmdEditFile.Enabled = true;
                }
                else
                {
                    cmdSetApplicationLimits.Enabled = false;
                    cmdEditFile.Enabled = false;
                }

                if (selectedItems.Count == 1 && selectedItems[0] is AM.Folder)
                {
                    cmdEditFolder.Enabled = true;
                }
                else
                {
                    cmdEditFolder.Enabled = false;
                }

                if (selectedItems.Count == 1 && selectedItems[0] is AM.Drive)
                {
                    cmdEditDrive.Enabled = true;
                }
                else
                {
                    cmdEditDrive.Enabled = false;
                }

                if (selectedItems.Count == 1 && selectedItems[0] is AM.SignatureFile)
                {
                    cmdEditSignature.Enabled = true;
                }
                else
                {
                    cmdEditSignature.Enabled = false;
                }

                // A Windows Store app that is the all-apps entry cannot be edited. The command
                // stays disabled for it even when it is the only selected item.
                if (selectedItems.Count == 1 && selectedItems[0] is AM.WindowsStoreApp app)
                {
                    cmdEditApp.Enabled = APItemHelpers.WindowsStoreAppIsAllAppsItem(app) == false;
                }
                else
                {
                    cmdEditApp.Enabled = false;
                }

                if (selectedItems.Count == 1 && selectedItems[0] is AM.WindowsStorePublisher)
                {
                    cmdEditPublisher.Enabled = true;
                }
                else
                {
                    cmdEditPublisher.Enabled = false;
                }
            }
            else
            {
                cmdRemoveAPItem.Enabled = false;
                cmdSigScanForChanges.Enabled = false;
                cmdSetApplicationLimits.Enabled = false;
                cmdSetAccessTimes.Enabled = false;
                cmdEditNetworkConnection.Enabled = false;
                cmdEditFile.Enabled = false;
                cmdEditFolder.Enabled = false;
                cmdEditDrive.Enabled = false;
                cmdEditSignature.Enabled = false;
                cmdEditApp.Enabled = false;
                cmdEditPublisher.Enabled = false;
            }
        }

        /// <summary>
        /// Handler method for the view SelectedItemChanged event
        /// </summary>
        /// <param name="sender">Source of the event</param>
        private void view_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            SelectedItemChanged();
        }

        #region AccessibleListView specific changes

        private const bool EnableAction = true;
        private const bool DisableAction = false;

        /// <summary>
        /// RuleItemType carries the sort and group key. SetupGrid sorts and groups on Columns[0],
        /// so this definition must stay first in the column list.
        /// </summary>
        private static APItemColumnDefinition CreateRuleItemTypeColumn()
        {
            return new APItemColumnDefinition(
                "RuleItemType",
                "RuleItemType",
                80,
                false
            );
        }

        /// <summary>
        /// Holds the bounds of the first column header drawn, widened to the full width of the grid
        /// control. The resize handler keeps that width in step with the control.
        /// </summary>
        private Rectangle columnHeaderRegion = Rectangle.Empty;
        /// <summary>
        /// Cleared after the first header draw, so only that first draw records columnHeaderRegion.
        /// </summary>
        private bool firstColumnHeader = true;

        private void SetupGrid()
        {
            // Setup runs only when the main view is a ColumnView. Otherwise the grid keeps its
            // earlier columns and data source.
            var view = m_view.GridViewControl.MainView as ColumnView;

            if (view != null)
            {
                // Clearing first means that running setup again leaves a single set of columns
                // rather than duplicates.
                view.Columns.Clear();

                var columns = new APItemColumnDefinitionCollection
                {
                    CreateRuleItemTypeColumn(), 
                    new APItemColumnDefinition("CustomPath", Phrase.ItemText, 300, true),
                    new APItemColumnDefinition("Options", Resources.OptionsText, 230, true),
                    new APItemColumnDefinition("CustomDescription", Phrase.DescriptionText, 100)
                };

                foreach (var column in columns)
                {
                    // AddField names each column with a col prefix, so CustomPath becomes
                    // colCustomPath. These names are what the click handler and the unbound-data
                    // handler match on.
                    GridColumn gridColumn = view.Columns.AddField(column.FieldName);
                    gridColumn.MinWidth = 150;

                    // Every column is forced to read-only, overriding the flag in the definitions.
                    // All edits go through dialogs instead.
                    column.AllowEdit = false;
                    if (string.Equals(column.FieldName, "RuleItemType", StringComparison.OrdinalIgnoreCase))
                    {
                        // All four fields are unbound, so the grid gets their values from
                        // columnView_CustomUnboundColumnData rather than from item properties.
                        // RuleItemType is typed as an integer so that it sorts by number.
                        gridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
                    }
                    else if (string.Equals(column.FieldName, "CustomDescription", StringComparison.OrdinalIgnoreCase))
                    {
                        gridColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
                    }
                    else if (string.Equals(column.FieldName, "CustomPath", StringComparison.OrdinalIgnoreCase))
                    {
                        gridColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
                    }
                    else if (string.Equals(column.FieldName, "Options", StringComparison.OrdinalIgnoreCase))
                    {
                        gridColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
                    }

                    // The visible order follows the order of the definitions in the collection.
                    gridColumn.VisibleIndex = columns.IndexOf(column);
                    gridColumn.Caption = column.Caption;
                    gridColumn.Width = column.Width;
                    gridColumn.OptionsColumn.AllowEdit = column.AllowEdit;
                    gridColumn.Fixed = column.Fixed ? DevExpress.XtraGrid.Columns.FixedStyle.Left : DevExpress.XtraGrid.Columns.FixedStyle.None;
                }

                ((GridViewCustomized)m_view.GridViewControl.MainView).RowCellClick += AMConfigAccessibleItemsDataViewController_RowCellClick;

                view.CustomUnboundColumnData += columnView_CustomUnboundColumnData;

                // GroupCount = 1 groups on the first sort column, which is RuleItemType in
                // ascending order. Items therefore appear in one section per type, ordered by
                // their RuleItemOrder values.
                var gridView = m_view.GridViewControl.MainView as GridView;
                gridView.GroupCount = 1;
                gridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
                        new DevExpress.XtraGrid.Columns.GridColumnSortInfo(view.Columns[0], DevExpress.Data.ColumnSortOrder.Ascending),
                    });
                // Group captions are replaced with phrases, and header bounds are recorded while
                // the grid draws.
                gridView.CustomDrawGroupRow += gridView_CustomDrawGroupRow;
                gridView.CustomDrawColumnHeader += gridView_CustomDrawColumnHeader;

                // Binding happens only after the columns and handlers are in place, so the first
                // data load already goes through the unbound handler.
                m_view.GridViewControl.DataSource = m_bindableSource;

                gridView.OptionsView.ColumnAutoWidth = true;
                m_view.GridViewControl.Resize += GridViewControl_Resize;
                // Expanding after binding shows every type section open.
                gridView.ExpandAllGroups();

            }
        }

        /// <summary>
        /// Handles opening up editing on clicking on column data as it it now dynamic
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AMConfigAccessibleItemsDataViewController_RowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
        {
            // Only left clicks on an Options cell or a path cell can open an editor, and only when
            // the click lands on an infolink. The link's DialogTab chooses which page of the
            // editor opens.
            if (e.Button != MouseButtons.Left) { return; }

            if (e.Column.Name == @"colOptions" || e.Column.Name == @"colCustomPath")
            {
                var link =
                    m_ruleItemGridController.FindInfolink(e.Column.Name, e.RowHandle, e.Location);
                if (link != null)
                    EditSelectedItem(link.DialogTab);
            }
        }

        private void GridViewControl_Resize(object sender, EventArgs e)
        {
            // Keeps the recorded header strip as wide as the grid control after every resize.
            columnHeaderRegion.Width = m_view.GridViewControl.Width;
        }

        private void gridView_CustomDrawGroupRow(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
        {
            // The group row's EditValue is the integer from the RuleItemType unbound column. It is
            // cast back to RuleItemOrder and turned into that order's phrase, which becomes the
            // visible group caption.
            var info = e.Info as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo;
            info.GroupText = RuleItemGridController.RuleItemOrderToPhrase((RuleItemGridController.RuleItemOrder)info.EditValue);
        }

        /// <summary>
        /// Supplies the values of the unbound grid columns
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void columnView_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            // ListSourceRowIndex is already a data-source index, so it indexes m_bindableSource
            // directly without translating a row handle.
            var item = m_bindableSource[e.ListSourceRowIndex];

            if (string.Equals(e.Column.Name, @"colCustomPath", StringComparison.Ordinal))
            {
                e.Value = APItemHelpers.RuleItemToRuleGridDisplayValue(item);
            }
            else if (string.Equals(e.Column.Name, @"colCustomDescription", StringComparison.Ordinal))
            {
                // An application group reference shows the referenced group's description. When
                // that text equals the default description, e.Value stays null and the cell is
                // blank.
                if (item is ApplicationGroupReference appGroupRef)
                {
                    if (!appGroupRef.GroupObject.Description.Equals(m_language.GetString("DefaultAppGroupDescription")))
                    {
                        e.Value = appGroupRef.GroupObject.Description;
                    }
                }
                else
                {
                    e.Value = item.Description;
                }
            }
            else if (string.Equals(e.Column.Name, @"colOptions", StringComparison.Ordinal))
            {
                //Needs to be null as this option has dynamic infolinks
                e.Value = null;
            }
            else if (string.Equals(e.Column.Name, @"colRuleItemType", StringComparison.Ordinal))
            {
                // This value drives sorting and grouping, so it decides the order of the type
                // sections.
                e.Value = RuleItemGridController.RuleItemTypeToRuleItemOrder(item);
            }
        }

        private void gridView_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            if (firstColumnHeader)
            {
                columnHeaderRegion = e.Bounds;
                columnHeaderRegion.Width = m_view.GridViewControl.Width;
            }
            firstColumnHeader = false;
        }

        /// <summary>
        /// Adapters from the command handler signature to the parameterless add routines in the
        /// button-handling region.
        /// </summary>
        private void On_bbiAddAccessibleFile_Click(object sender, EventArgs e) { InternalAddAccessibleFile(); }
        private void On_bbiAddAccessibleFolder_Click(object sender, EventArgs e) { InternalAddAccessibleFolder(); }
        private void On_bbiAddAccessibleDrive_Click(object sender, EventArgs e) { InternalAddAccessibleDrive(); }
        private void On_bbiAddAccessibleSignature_Click(object sender, EventArgs e) { InternalAddAccessibleSignature(); }
        private void On_bbiAddAccessibleNetworkConnection_Click(object sender, EventArgs e){ InternalAddAccessibleNetworkConnection();}
        private void On_bbiAddAccessibleApplicationGroup(object sender,EventArgs e){ InternalUpdateAccessibleApplicationGroups();}

        private void On_bbiAddAccessibleWindowsStoreAllApps(object sender, EventArgs e) { InternalAddWindowsStoreAllApps(); }
        private void On_bbiAddAccessibleWindowsStoreApp(object sender, EventArgs e) { InternalAddWindowsStoreApps(); }
        private void On_bbiAddAccessibleWindowsStorePublisher(object sender, EventArgs e) { InternalAddWindowsStorePublisher(); }

        #endregion

        #region Ribbon Events

        /// <summary>
        /// Ribbon edit commands open the default tab. The access-times and application-limits
        /// commands below choose specific tabs instead.
        /// </summary>
        private void OnRescanSignature(object sender, EventArgs e) { InternalRescanSignature(); }
        private void OnEditNetworkConnection(object sender, EventArgs e) { InternalEditNetworkConnection(); }
        private void OnEditFileCommand(object sender, EventArgs e) { InternalEditFile(RuleItemDialogTab.Default); }
        private void OnEditFolderCommand(object sender, EventArgs e) { InternalEditFolder(RuleItemDialogTab.Default); }
        private void OnEditDriveCommand(object sender, EventArgs e) { InternalEditDrive(); }
        private void OnEditSignatureCommand(object sender, EventArgs e) { InternalEditSignature(RuleItemDialogTab.Default); }
        private void OnEditWindowsStoreAppCommand(object sender, EventArgs e) { InternalEditWindowsStoreApp(); }
        private void OnEditWindowsStorePublisherCommand(object sender, EventArgs e) { InternalEditWindowsStorePublisher(); }

        /// <summary>
        /// Removes the selected items from the rule after confirmation
        /// </summary>
        private void OnRemoveItemClick(object sender, EventArgs e)
        {
            // The confirmation names the item when exactly one is selected, and uses the generic
            // plural text otherwise.
            string removeCaption = m_language.GetString("RemoveItemsCaption");
            GetSelectedItems(out List<RuleItem> selectedItems);
            if (selectedItems.Count == 0)
            {
                return;
            }

            string removeMessage;
            if (selectedItems.Count == 1)
            {
                string ruleString = APItemHelpers.RuleItemToRuleGridDisplayValue(selectedItems[0]);
                removeMessage = string.Format(CultureInfo.CurrentCulture, m_language.GetString("RemoveSelectedItemText"), ruleString);
            }
            else
            {
                removeMessage = m_language.GetString("RemoveSelectedItemsText");
            }

            // On Yes, each item is removed from the rule's own list for its type inside one
            // transaction. m_bindableSource is only read afterwards, for its count.
            if (XtraMessageBox.Show(m_view, removeMessage, removeCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (selectedItems.Count == 1)
                {
                    string removeString = APItemHelpers.RuleItemToRemoveItemCustomTransactionText(selectedItems[0]);
                    if (!string.IsNullOrEmpty(removeString))
                    {
                        m_rule.TransactionManager.BeginTransaction(removeString);
                    }
                    else
                    {
                        m_rule.TransactionManager.BeginTransaction();
                    }
                }
                else
                {
                    m_rule.TransactionManager.BeginTransaction(Phrase.RemoveItemsTransaction);
                }

                foreach (var item in selectedItems)
                {
                    // Null entries are skipped. Items of a type outside the eight handled branches
                    // are left in place.
                    if (item == null)
                    {
                        continue;
                    }

                    if (item is AM.File)
                    {
                        m_rule.AccessibleFiles.Remove(item);
                    }
                    else if (item is AM.Folder)
                    {
                        m_rule.AccessibleFolders.Remove(item);
                    }
                    else if (item is AM.Drive)
                    {
                        m_rule.AccessibleDrives.Remove(item);
                    }
                    else if (item is AM.SignatureFile)
                    {
                        m_rule.AccessibleSignatures.Remove(item);
                    }
                    else if (item is AM.NetworkConnection)
                    {
                        m_rule.AccessibleNetworkConnections.Remove(item);
                    }
                    else if (item is AM.ApplicationGroupReference)
                    {
                        m_rule.AccessibleApplicationGroups.Remove(item);
                    }
                    else if (item is AM.WindowsStoreApp)
                    {
                        m_rule.AccessibleWindowsStoreApps.Remove(item);
                    }
                    else if (item is AM.WindowsStorePublisher)
                    {
                        m_rule.AccessibleWindowsStorePublishers.Remove(item);
                    }
                }

                m_rule.TransactionManager.Commit();

                // Remove stays enabled only while items remain, and the first row is reselected so
                // that the grid keeps a selection.
                cmdRemoveAPItem.Enabled = m_bindableSource.Count > 0;
                if (m_bindableSource.Count > 0)
                {
                    m_view.GridView.ClearSelection();
                    m_view.GridView.SelectRow(0);
                    m_view.GridView.FocusedRowHandle = 0;
                }
            }
        }

        /// <summary>
        /// Opens the access times page of the selected item
        /// </summary>
        private void OnAccessTimesClick(object sender, EventArgs e)
        {
            // Acts only on a single selected item and opens the access-times tab of its editor.
            // Types other than file, folder and signature do nothing here.
            GetSelectedItems(out List<RuleItem> selectedItems);
            if (selectedItems.Count != 1)
            {
                return;
            }

            var selectedItem = selectedItems[0];
            if (selectedItem is AM.File)
            {
                InternalEditFile(RuleItemDialogTab.AccessTimes);
            }
            else if (selectedItem is AM.Folder)
            {
                InternalEditFolder(RuleItemDialogTab.AccessTimes);
            }
            else if (selectedItem is AM.SignatureFile)
            {
                InternalEditSignature(RuleItemDialogTab.AccessTimes);
            }
        }

        /// <summary>
        /// Opens the application limits page of the selected file
        /// </summary>
        private void OnApplicationLimitsClick(object sender, EventArgs e)
        {
            // Passes the whole selection to the file editor. The command is enabled only when
            // exactly one File is selected.
            InternalEditFile(RuleItemDialogTab.ApplicationLimits);
        }

        #endregion

        #region Cut & Paste Methods

        private void OnCopy(object sender, EventArgs e)
        {
            // Copy and cut share DoClipboardAction. The flag becomes DeleteFromSource, which a
            // later paste reads to decide whether to remove the originals.
            DoClipboardAction(false);
        }

        private void OnCut(object sender, EventArgs e)
        {
            DoClipboardAction(true);
        }

        private void OnPaste(object sender, EventArgs e)
        {
            // Try pasting rule items or UDP from clipboard
            if (ClipboardHelper.ClipboardHasData())
            {
                PasteRuleItem();
            }
            else if (ClipboardHelper.HasAcEventData())
            {
                // Event data on the clipboard becomes a new item in the same way as a drop of that
                // data does in ACEventDataDropped. This path is tried only when no rule-item
                // clipboard object is present.
                var eventData = ClipboardHelper.GetAcEventFromClipboard();
                if (eventData != null)
                {
                    var newItem = APItemHelpers.CreateRuleItemFromACEvent(m_view,
                        APItemListType.AccessibleItems, m_rule, eventData);
                    if (newItem != null)
                    {
                        SelectAddedRuleItem(newItem);
                    }
                }
            }
        }

        #endregion

        #region Drag and Drop Methods

        internal void DoDropRuleItems(AMDragObject<RuleItem> dropObject)
        {
            // Handles rule items dropped from another list. Insertion and any removals for a cut
            // run in one monitored transaction, which is committed and disposed before any error
            // dialog appears.
            var itemsAdded = 0;
            var duplicateItems = new List<RuleItem>();
            var invalidGroupRefs = new List<string>();
            bool containsInvalidItems;

            string transactionComment = m_language.GetString("InsertItemsIntoRuleText");

            using (var transaction = m_rule.TransactionManager.BeginMonitoredTransaction(transactionComment))
            {
                // DeleteFromSource is set by DoDrag: true for a move and false for a copy made
                // with Ctrl held.
                var cutOperation = dropObject.DeleteFromSource;

                // The source list is given as the prohibited collection. For drives, network
                // connections and Windows Store items, this selects the source rule's prohibited
                // list as the place a cut removes from.
                PerformRuleItemInsertionOperations(dropObject.DragObjects, dropObject.SourceRule as Rule, cutOperation, AMClipboardObject.DraggingFromSourceList.ProhibitedCollection, ref itemsAdded, out containsInvalidItems, duplicateItems, invalidGroupRefs);
                transaction.Commit();
            }

            // Reporting happens after the using block, so dialogs appear once the transaction is
            // already closed.
            PerformDragDropCopyPasteStandardErrorReporting(duplicateItems, containsInvalidItems, invalidGroupRefs);
        }

        /// <summary>
        /// Create a clone of the given rule item but set its enabled state to true
        /// </summary>
        /// <typeparam name="T">a type of rule item</typeparam>
        /// <param name="ruleItem">a rule item to clone</param>
        /// <returns>a rule object where the enabled property is set to true</returns>
        private static T CloneAndEnableRuleItem<T>(T ruleItem)
            where T : RuleItem
        {
            // Only the copy's Enabled flag is changed; the source item keeps its state.
            var clone = (T)ruleItem.Clone();
            clone.Enabled = true;
            return clone;
        }

        /// <summary>
        /// Returns null when nothing is selected. Otherwise the items travel as XML of enabled
        /// clones, together with the source rule's XML and a runtime type tag, so the paste side
        /// can find the live source rule by name.
        /// </summary>
        private AMClipboardObject CreateRuleItemSelectionClipboardObject(bool deleteFromThisCollection)
        {
            AMClipboardObject clipObj = null;

            GetSelectedItems(out var selectedItems);

            if (selectedItems.Count > 0)
            {
                clipObj = new AMClipboardObject();
                var collection = RuleItemCollection.ManufactureInstance();
                foreach (var ruleItem in selectedItems)
                {
                    // Items are cloned and enabled before serialising, so they paste as enabled
                    // whatever their state in the source.
                    var clonedItem = (RuleItem)ruleItem.Clone();
                    clonedItem.Enabled = true;
                    collection.Add(clonedItem);
                }
                clipObj.SourceObjectsCollectionXml = collection.Xml;
                // The source list tells the paste side which of the source rule's lists a cut
                // should remove the originals from.
                clipObj.FromSourceList = AMClipboardObject.DraggingFromSourceList.AccessibleCollection;
                clipObj.SourceRule = m_rule.Xml;
                clipObj.DeleteFromSource = deleteFromThisCollection;

                // The chain tests the rule against each known rule class in turn and records the
                // first match. A rule that matches none of them gets a null type.
                if (m_rule is UserRule)
                {
                    clipObj.SourceRuleType = typeof(UserRule);
                }
                else if (m_rule is GroupRule)
                {
                    clipObj.SourceRuleType = typeof(GroupRule);
                }
                else if (m_rule is ScriptedRule)
                {
                    clipObj.SourceRuleType = typeof(ScriptedRule);
                }
                else if (m_rule is DeviceRule)
                {
                    clipObj.SourceRuleType = typeof(DeviceRule);
                }
                else if (m_rule is CustomRule)
                {
                    clipObj.SourceRuleType = typeof(CustomRule);
                }
                else if (m_rule is ProcessRule)
                {
                    clipObj.SourceRuleType = typeof(ProcessRule);
                }
                else
                {
                    clipObj.SourceRuleType = null;
                }
            }

            return clipObj;
        }

        private AMDragObject<RuleItem> CreateRuleItemSelectionDataObject(bool deleteFromThisCollection)
        {
            AMDragObject<RuleItem> dragObject = null;
            GetSelectedItems(out var selectedItems);

            if (selectedItems.Count > 0)
            {
                dragObject = new AMDragObject<RuleItem>();
                // Unlike the clipboard object, the drag object carries the live selected items,
                // the live rule and this controller, not serialised copies.
                dragObject.DragObjects = selectedItems;
                dragObject.FromSourceList = AMDragObject<RuleItem>.DraggingFromSourceList.AccessibleCollection;
                dragObject.SourceRule = m_rule;
                dragObject.DeleteFromSource = deleteFromThisCollection;
                dragObject.SourceController = this;
            }
            return dragObject;
        }

        private void DoClipboardAction(bool isCutAction)
        {
            var clipObject = CreateRuleItemSelectionClipboardObject(isCutAction);
            // The format is registered under the type's full name, which PasteRuleItem uses with
            // GetData to read the object back.
            var format = DataFormats.GetFormat(typeof(AMClipboardObject).FullName);
            var dataObject = new DataObject();
            // SetDataObject without the copy flag keeps the data on the clipboard only while this
            // application is running.
            dataObject.SetData(format.Name, true, clipObject);
            Clipboard.SetDataObject(dataObject);
            //Added for making sure the paste option is set to the right state
            cmdPaste.Enabled = ClipboardHelper.ClipboardHasData();
        }

        private void DoDrag(bool deleteFromThisCollection)
        {
            var dragObject = CreateRuleItemSelectionDataObject(deleteFromThisCollection);
            if (dragObject != null)
            {
                // The effect is Copy by default and Move when the originals are to be deleted. The
                // mouse-move handler makes that choice from the Ctrl key.
                var dragEffect = DragDropEffects.Copy;
                if (deleteFromThisCollection)
                {
                    dragEffect = DragDropEffects.Move;
                }

                m_view.GridViewControl.DoDragDrop(dragObject, dragEffect);
            }
        }

        private static string FindSourceRuleKey(Type ruleType, string xml)
        {
            // Parses the XML into a temporary instance of the matching type just to read its key:
            // Name for rules and Path for an application group. An unknown or null type yields an
            // empty string.
            string ruleKey = string.Empty;

            if (ruleType == typeof(UserRule))
            {
                var tempRule = UserRule.ManufactureInstance();
                tempRule.ParseXml(xml);
                ruleKey = tempRule.Name;
            }
            else if (ruleType == typeof(GroupRule))
            {
                var tempRule = GroupRule.ManufactureInstance();
                tempRule.ParseXml(xml);
                ruleKey = tempRule.Name;
            }
            else if (ruleType == typeof(ScriptedRule))
            {
                var tempRule = ScriptedRule.ManufactureInstance();
                tempRule.ParseXml(xml);
                ruleKey = tempRule.Name;
            }
            else if (ruleType == typeof(DeviceRule))
            {
                var tempRule = DeviceRule.ManufactureInstance();
                tempRule.ParseXml(xml);
                ruleKey = tempRule.Name;
            }
            else if (ruleType == typeof(CustomRule))
            {
                var tempRule = CustomRule.ManufactureInstance();
                tempRule.ParseXml(xml);
                ruleKey = tempRule.Name;
            }
            else if (ruleType == typeof(ApplicationGroup))
            {
                var tempItem = ApplicationGroup.ManufactureInstance();
                tempItem.ParseXml(xml);
                ruleKey = tempItem.Path;
            }
            else if (ruleType == typeof(ProcessRule))
            {
                var tempRule = ProcessRule.ManufactureInstance();
                tempRule.ParseXml(xml);
                ruleKey = tempRule.Name;
            }

            return ruleKey;
        }

        private void GetSelectedItems(out List<RuleItem> selectedItems)
        {
            // Returns an empty list, never null, when the view is not a ColumnView or when the
            // bound list is missing or empty.
            selectedItems = new List<RuleItem>();
            var columnView = m_view.GridViewControl.MainView as ColumnView;
            if (columnView != null && m_bindableSource != null && m_bindableSource.Count > 0)
            {
                foreach (var row in columnView.GetSelectedRows())
                {
                    // Negative handles belong to group rows in the grouped grid and carry no item,
                    // so they are skipped. Data rows are mapped from row handle to data-source
                    // index before m_bindableSource is indexed.
                    if (row > -1)
                    {
                        selectedItems.Add(m_bindableSource[columnView.GetDataSourceRowIndex(row)]);
                    }
                }
            }
        }

        private Rule GetSourceRuleFromClipboardObject(AMClipboardObject clipboardObj)
        {
            Rule sourceRule = null;
            // The live rule is looked up in this configuration by the name parsed from the
            // clipboard XML. For an ApplicationGroup or an unmatched type no branch applies and
            // null is returned.
            var fullTypeName = FindSourceRuleKey(clipboardObj.SourceRuleType, clipboardObj.SourceRule);
            if (clipboardObj.SourceRuleType == typeof(UserRule))
            {
                sourceRule = m_config.UserRules.Item(fullTypeName);
            }
            else if (clipboardObj.SourceRuleType == typeof(GroupRule))
            {
                sourceRule = m_config.GroupRules.Item(fullTypeName);
            }
            else if (clipboardObj.SourceRuleType == typeof(ScriptedRule))
            {
                sourceRule = m_config.ScriptedRules.Item(fullTypeName);
            }
            else if (clipboardObj.SourceRuleType == typeof(DeviceRule))
            {
                sourceRule = m_config.DeviceRules.Item(fullTypeName);
            }
            else if (clipboardObj.SourceRuleType == typeof(CustomRule))
            {
                sourceRule = m_config.CustomRules.Item(fullTypeName);
            }
            else if (clipboardObj.SourceRuleType == typeof(ProcessRule))
            {
                sourceRule = m_config.ProcessRules.Item(fullTypeName);
            }
            return sourceRule;
        }

        /// <summary>
        /// Reads the AMClipboardObject, rebuilds the source from its XML and inserts the items
        /// under one transaction. The transaction is committed only if at least one item was added,
        /// and rolled back otherwise.
        /// </summary>
        private void PasteRuleItem()
        {
            var itemsAdded = 0;
            var cutOperation = false;

            IDataObject iData = Clipboard.GetDataObject();
            AMClipboardObject clipObj = null;
            string format = typeof(AMClipboardObject).FullName;
            var duplicateItems = new List<RuleItem>();
            var invalidGroupRefs = new List<string>();
            var containsInvalidItems = false;

            // The as-cast leaves clipObj null for any other clipboard contents, and in that case
            // the method does nothing.
            clipObj = iData.GetData(format) as AMClipboardObject;
            if (clipObj != null)
            {
                var transactionComment = m_language.GetString("PasteIntoAccessibleItems");
                m_rule.TransactionManager.BeginTransaction(transactionComment);

                itemsAdded = 0;
                ApplicationGroup sourceGroup = null;
                Rule sourceRuleCopy = null;

                // Two sources are involved. sourceRuleFromClipboard is the live rule from the
                // configuration and is used for cuts; sourceRuleCopy is an instance parsed from
                // the clipboard XML and is used only to compare identity with this rule.
                var sourceRuleFromClipboard = GetSourceRuleFromClipboardObject(clipObj);
                if (clipObj.SourceRuleType.FullName.Equals(typeof(ApplicationGroup).FullName, StringComparison.CurrentCulture))
                {
                    //clipObj is a collection of items from an ApplicationGroup
                    sourceGroup = ApplicationGroup.ManufactureInstance();
                    sourceGroup.ParseXml(clipObj.SourceRule);
                }
                else
                {
                    //clipObj is a collection of items from a Rule
                    CopyPasteHelper.CreateSourceRuleCopy(sourceRuleFromClipboard, out sourceRuleCopy);
                    // CreateSourceRuleCopy supplies the instance into which the clipboard's rule
                    // XML is parsed.
                    sourceRuleCopy.ParseXml(clipObj.SourceRule);
                }

                cutOperation = clipObj.DeleteFromSource;

                if (sourceRuleCopy != null)
                {
                    // RuleItem payloads go through the shared insertion routine. URMItem payloads
                    // are unpacked one at a time, and only their File, Folder and SignatureFile
                    // applications are accepted.
                    if (clipObj.ItemType == AMClipboardObject.EItemType.RuleItem)
                    {
                        // No need to paste back to where it came from
                        if (!sourceRuleCopy.AomObjectIdentifier.Equals(m_rule.AomObjectIdentifier, StringComparison.CurrentCulture))
                        {
                            var clipboardCollection = RuleItemCollection.ManufactureInstance();
                            // Items are rebuilt from their XML, so the pasted objects are new
                            // instances rather than the ones that were copied.
                            clipboardCollection.ParseXml(clipObj.SourceObjectsCollectionXml);
                            PerformRuleItemInsertionOperations(clipboardCollection, sourceRuleFromClipboard, cutOperation, clipObj.FromSourceList, ref itemsAdded, out containsInvalidItems, duplicateItems, invalidGroupRefs);
                        }
                    }
                    else if (clipObj.ItemType == AMClipboardObject.EItemType.URMItem)
                    {
                        // No need to paste back to where it came from
                        if (!sourceRuleCopy.AomObjectIdentifier.Equals(m_rule.AomObjectIdentifier, StringComparison.CurrentCulture))
                        {
                            URMRuleItemDictionary copyCollection = URMRuleItemDictionary.ManufactureInstance();
                            copyCollection.ParseXml(clipObj.SourceObjectsCollectionXml);
                            foreach (URMRuleItem item in copyCollection)
                            {
                                try
                                {
                                    // The count is saved before this item and compared afterwards.
                                    // That shows whether this item was added, and therefore
                                    // whether a cut should remove it from the source.
                                    int itemsAddedLocal = itemsAdded;
                                    if (item.Application is AM.File file)
                                    {
                                        m_rule.AccessibleFiles.Add(file.Clone() as AM.File);
                                        itemsAdded++;
                                    }
                                    else if (item.Application is AM.Folder folder)
                                    {
                                        m_rule.AccessibleFolders.Add(folder.Clone() as AM.Folder);
                                        itemsAdded++;
                                    }
                                    else if (item.Application is AM.SignatureFile signature)
                                    {
                                        m_rule.AccessibleSignatures.Add(signature.Clone() as AM.SignatureFile);
                                        itemsAdded++;
                                    }
                                    else if (item.Application is AM.ApplicationGroupReference)
                                    {
                                        containsInvalidItems = true;
                                    }
                                    else
                                    {
                                        containsInvalidItems = true;
                                    }

                                    if (itemsAddedLocal != itemsAdded
                                        && clipObj.DeleteFromSource)
                                    {
                                        // A cut removes the original from the live source rule
                                        // only after its application has been added here.
                                        CopyPasteHelper.CutFromURMCollection(sourceRuleFromClipboard, item);
                                    }
                                }
                                catch (AomMapClashingKeyException)
                                {
                                    // A key clash means an equal item already exists in this rule.
                                    // The item is collected for the duplicates dialog and the loop
                                    // continues.
                                    duplicateItems.Add(item.Application);
                                }
                                catch (NullReferenceException)
                                {
                                }
                                catch (ArgumentException)
                                {
                                }
                            }
                        }
                    }
                    else
                    {
                        // Any other payload kind is reported as incompatible.
                        containsInvalidItems = true;
                    }
                }
                else if (sourceGroup != null)
                {
                    // The parsed group is replaced by the live group with the same path from the
                    // configuration, so a cut removes items from the real group rather than from
                    // the parsed copy.
                    var sourceKey = FindSourceRuleKey(clipObj.SourceRuleType, clipObj.SourceRule);
                    sourceGroup = m_config.ApplicationGroups.Item(sourceKey);

                    var collection = RuleItemCollection.ManufactureInstance();
                    collection.ParseXml(clipObj.SourceObjectsCollectionXml);
                    // Each item is tried through the shared helper, which is given duplicateItems
                    // for items that clash. Clones are added with the second argument true, as in
                    // the other paste and drop paths.
                    APItemHelpers.ForEachRuleItemTryPasteAction(collection, duplicateItems, ruleItem =>
                    {
                        if (ruleItem is AM.File file)
                        {
                            m_rule.AccessibleFiles.Add(file.Clone() as AM.File, true);
                            itemsAdded++;

                            if (cutOperation)
                            {
                                // Remove from source
                                // Files and signatures are looked up in the source group by
                                // CommandLine, while the other item types are looked up by Path.
                                var originalFile = sourceGroup.Files.Item(file.CommandLine);
                                if (originalFile != null)
                                {
                                    sourceGroup.Files.Remove(originalFile);
                                }
                            }
                        }
                        else if (ruleItem is SignatureFile signature)
                        {
                            m_rule.AccessibleSignatures.Add(signature.Clone() as SignatureFile, true);
                            itemsAdded++;

                            if (cutOperation)
                            {
                                // Remove from source
                                var originalSig = sourceGroup.SignatureFiles.Item(signature.CommandLine);
                                if (originalSig != null)
                                {
                                    sourceGroup.SignatureFiles.Remove(originalSig);
                                }
                            }
                        }
                        else if (ruleItem is NetworkConnection connection)
                        {
                            m_rule.AccessibleNetworkConnections.Add(connection.Clone() as NetworkConnection, true);
                            itemsAdded++;

                            if (cutOperation)
                            {
                                // Remove from source
                                var originalCon = sourceGroup.NetworkConnections.Item(connection.Path);
                                if (originalCon != null)
                                {
                                    sourceGroup.NetworkConnections.Remove(originalCon);
                                }
                            }
                        }
                        else if (ruleItem is Drive drive)
                        {
                            m_rule.AccessibleDrives.Add(drive.Clone() as Drive, true);
                            itemsAdded++;
                            if (cutOperation)
                            {
                                var originalDrive = sourceGroup.Drives.Item(drive.Path);
                                if (originalDrive != null)
                                {
                                    sourceGroup.Drives.Remove(originalDrive);
                                }
                            }
                        }
                        else if (ruleItem is Folder folder)
                        {
                            m_rule.AccessibleFolders.Add(folder.Clone() as Folder, true);
                            itemsAdded++;

                            if (cutOperation)
                            {
                                var originalFolder = sourceGroup.Folders.Item(folder.Path);
                                if (originalFolder != null)
                                {
                                    sourceGroup.Folders.Remove(originalFolder);
                                }
                            }
                        }
                        else if (ruleItem is WindowsStoreApp app)
                        {
                            m_rule.AccessibleWindowsStoreApps.Add(app.Clone() as WindowsStoreApp, true);
                            itemsAdded++;
                            if (cutOperation)
                            {
                                var originalApp = sourceGroup.WindowsStoreApps.Item(app.Path);
                                if (originalApp != null)
                                {
                                    sourceGroup.WindowsStoreApps.Remove(originalApp);
                                }
                            }
                        }
                        else if (ruleItem is WindowsStorePublisher publisher)
                        {
                            m_rule.AccessibleWindowsStorePublishers.Add(publisher.Clone() as WindowsStorePublisher, true);
                            itemsAdded++;
                            if (cutOperation)
                            {
                                var originalPublisher = sourceGroup.WindowsStorePublishers.Item(publisher.Path);
                                if (originalPublisher != null)
                                {
                                    sourceGroup.WindowsStorePublishers.Remove(originalPublisher);
                                }
                            }
                        }
                        else
                        {
                            containsInvalidItems = true;
                        }
                    });
                }

                // determine what whether to commit or rollback
                if (itemsAdded > 0)
                {
                    // Commits only when something was added. A paste that added nothing, for
                    // example because every item was a duplicate or invalid, or because the items
                    // were pasted back into their own rule, is rolled back.
                    m_rule.TransactionManager.Commit();
                }
                else
                {
                    m_rule.TransactionManager.Rollback();
                }

                if (cutOperation)
                {
                    // A cut can be pasted only once: the clipboard is emptied and paste disabled,
                    // even when nothing was added.
                    Clipboard.Clear();
                    cmdPaste.Enabled = false;
                }

                PerformDragDropCopyPasteStandardErrorReporting(duplicateItems, containsInvalidItems, invalidGroupRefs);
            }
        }

        private void PerformDragDropCopyPasteStandardErrorReporting(List<RuleItem> duplicateItems, bool containsInvalidItems, IReadOnlyCollection<string> invalidGroupRefs)
        {
            // Only one kind of report is shown: duplicates first, then incompatible items, then
            // unknown group references. Example: a paste with two duplicates and one invalid item
            // shows only the duplicates dialog.
            if (duplicateItems.Count > 0)
            {
                using (var dlg = new DragAndDropDuplicatesDialog(duplicateItems))
                {
                    dlg.ShowDialog();
                }
            }
            else
            {
                if (containsInvalidItems)
                {
                    //We have been passed a configuration or group which is not compatible with this rule type.
                    var message = m_language.GetString("NavBarUnableToDropText");
                    var caption = m_language.GetString("NavBarUnableToDropCaption");
                    XtraMessageBox.Show(m_view, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (invalidGroupRefs.Count > 0)
                {
                    //We have been passed a configuration with a reference to an application group we don't have in our config
                    string message = Phrase.PasteGroupRefConflictText;
                    string caption = Phrase.PasteGroupRefConflict;
                    foreach (string group in invalidGroupRefs)
                    {
                        // Each unknown group path is appended on its own line below the conflict
                        // text.
                        message += "\r\n";
                        message += group;
                    }
                    XtraMessageBox.Show(m_view, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }


        /// <summary>
        /// Perform RuleItem insertion and error reporting for copy / paste or drag and drop operations. 
        /// 
        /// This method should be used for all copy and paste operations to standardise behaviour so as far as possible
        /// the methods and reporting various operations is shared regardless of where the RuleItems are coming form and going to. 
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="sourceRule"></param>
        /// <param name="cutOperation"></param>
        /// <param name="sourceList"></param>
        /// <param name="itemsAdded"></param>
        /// <param name="containsInvalidItems"></param>
        /// <param name="duplicateItems"></param>
        /// <param name="invalidGroupRefs"></param>
        private void PerformRuleItemInsertionOperations(IEnumerable<RuleItem> collection, Rule sourceRule, bool cutOperation, AMClipboardObject.DraggingFromSourceList sourceList, ref int itemsAdded, out bool containsInvalidItems, List<RuleItem> duplicateItems, List<string> invalidGroupRefs)
        {
            // The count and the invalid flag are kept locally while the helper runs the lambda for
            // each item, then merged at the end. itemsAdded is increased, while
            // containsInvalidItems is overwritten.
            int itemsAddedLocal = 0;
            bool containsInvalidItemsLocal = false;

            APItemHelpers.ForEachRuleItemTryPasteAction(collection, duplicateItems, ruleItem =>
            {
                // Unpack the Process Termination control
                var termination = ruleItem as ProcessTerminationControl;
                if (termination != null)
                {
                    ruleItem = termination.Process;
                }

                switch (ruleItem)
                {
                    case AM.File file:
                        {
                            m_rule.AccessibleFiles.Add(CloneAndEnableRuleItem(file), true);
                            itemsAddedLocal++;
                            if (cutOperation)
                            {
                                CopyPasteHelper.CutOriginalItem(sourceRule, file, termination, sourceList);
                            }

                            break;
                        }

                    case AM.Folder folder:
                        {
                            m_rule.AccessibleFolders.Add(CloneAndEnableRuleItem(folder), true);
                            itemsAddedLocal++;
                            if (cutOperation)
                            {
                                CopyPasteHelper.CutOriginalItem(sourceRule, folder, termination, sourceList);
                            }

                            break;
                        }

                    case AM.Drive drive:
                        {
                            m_rule.AccessibleDrives.Add(CloneAndEnableRuleItem(drive), true);
                            itemsAddedLocal++;
                            if (cutOperation)
                            {
                                // A drive cut removes the original by Path from whichever of the
                                // source rule's accessible or prohibited lists the source list
                                // names. Any other source list leaves the original in place.
                                if (sourceList == AMClipboardObject.DraggingFromSourceList.AccessibleCollection)
                                {
                                    sourceRule.AccessibleDrives.Remove(drive.Path);
                                }
                                else if (sourceList == AMClipboardObject.DraggingFromSourceList.ProhibitedCollection)
                                {
                                    sourceRule.ProhibitedDrives.Remove(drive.Path);
                                }
                            }

                            break;
                        }

                    case AM.SignatureFile signature:
                        {
                            m_rule.AccessibleSignatures.Add(CloneAndEnableRuleItem(signature), true);
                            itemsAddedLocal++;
                            if (cutOperation)
                            {
                                CopyPasteHelper.CutOriginalItem(sourceRule, signature, sourceList);
                            }

                            break;
                        }

                    case AM.NetworkConnection connection:
                        {
                            m_rule.AccessibleNetworkConnections.Add(CloneAndEnableRuleItem(connection), true);
                            itemsAddedLocal++;
                            if (cutOperation)
                            {
                                if (sourceList == AMClipboardObject.DraggingFromSourceList.AccessibleCollection)
                                {
                                    sourceRule.AccessibleNetworkConnections.Remove(connection.Path);
                                }
                                else if (sourceList == AMClipboardObject.DraggingFromSourceList.ProhibitedCollection)
                                {
                                    sourceRule.ProhibitedNetworkConnections.Remove(connection.Path);
                                }
                            }

                            break;
                        }

                    case AM.ApplicationGroupReference appGroupRef:
                        {
                            // A group reference is accepted only if its group exists in this
                            // configuration. Unknown ones are listed by path for the conflict
                            // report and are neither counted nor flagged invalid.
                            bool bIsValid = APGroupItemHelpers.CheckValidGroupRef(appGroupRef.Group, m_config.ApplicationGroups);
                            if (!bIsValid)
                            {
                                invalidGroupRefs.Add(appGroupRef.Path);
                                break;
                            }

                            m_rule.AccessibleApplicationGroups.Add(CloneAndEnableRuleItem(appGroupRef), true);
                            itemsAddedLocal++;
                            if (cutOperation)
                            {
                                CopyPasteHelper.CutOriginalItem(sourceRule, appGroupRef, sourceList);
                            }

                            break;
                        }

                    case AM.WindowsStoreApp storeApp:
                        {
                            // Windows Store apps are skipped for process rules without adding,
                            // counting or flagging them. A paste made up only of such items
                            // therefore ends in a rollback with no message.
                            if (!IsProcessRule())
                            {
                                m_rule.AccessibleWindowsStoreApps.Add(CloneAndEnableRuleItem(storeApp), true);
                                itemsAddedLocal++;
                                if (cutOperation)
                                {
                                    if (sourceList == AMClipboardObject.DraggingFromSourceList.AccessibleCollection)
                                    {
                                        sourceRule.AccessibleWindowsStoreApps.Remove(storeApp.Path);
                                    }
                                    else if (sourceList == AMClipboardObject.DraggingFromSourceList.ProhibitedCollection)
                                    {
                                        sourceRule.ProhibitedWindowsStoreApps.Remove(storeApp.Path);
                                    }
                                }
                            }

                            break;
                        }

                    case AM.WindowsStorePublisher publisher:
                        {
                            if (!IsProcessRule())
                            {
                                m_rule.AccessibleWindowsStorePublishers.Add(CloneAndEnableRuleItem(publisher), true);
                                itemsAddedLocal++;
                                if (cutOperation)
                                {
                                    if (sourceList == AMClipboardObject.DraggingFromSourceList.AccessibleCollection)
                                    {
                                        sourceRule.AccessibleWindowsStorePublishers.Remove(publisher.Path);
                                    }
                                    else if (sourceList == AMClipboardObject.DraggingFromSourceList.ProhibitedCollection)
                                    {
                                        sourceRule.ProhibitedWindowsStorePublishers.Remove(publisher.Path);
                                    }
                                }
                            }

                            break;
                        }

                    default:
                        // Any other item type marks the whole operation as containing incompatible
                        // items.
                        containsInvalidItemsLocal = true;
                        break;
                }
            });

            itemsAdded = itemsAdded + itemsAddedLocal;
            containsInvalidItems = containsInvalidItemsLocal;
        }

        #endregion

        #region Navigation

        /// <summary>
        /// Select the rule item in the grid view
        /// </summary>
        /// <param name="newItem">the RuleItem to select in the grid view</param>
        private void SelectAddedRuleItem(AM.RuleItem newItem)
        {
            SelectRuleItem(newItem);
            OnNewRuleItemAdded();
        }

        /// <summary>
        /// Select the given RuleItem in the grid view
        /// </summary>
        /// <param name="ruleItem">RuleItem to select</param>
        /// <returns>True if found, else false</returns>
        private bool SelectRuleItem(RuleItem ruleItem)
        {
            bool bFound = false;

            // Items are matched by reference, not by value. The loop walks row handles 0 to
            // Count-1, translates each to a data-source index, and selects and focuses the first
            // handle whose item is ruleItem.
            var view = m_view.GridViewControl.MainView as ColumnView;
            if (view != null && m_bindableSource != null)
            {
                view.ClearSelection();

                for (var i = 0; i < m_bindableSource.Count; i++)
                {
                    var viewRowHandle = view.GetDataSourceRowIndex(i);
                    if (viewRowHandle > -1)
                    {
                        if (m_bindableSource[viewRowHandle] == ruleItem)
                        {
                            view.SelectRow(i);
                            view.FocusedRowHandle = i;
                            bFound = true;
                            break;
                        }
                    }
                }

                // Focus and command states are refreshed even when the item was not found, which
                // leaves the selection cleared.
                m_view.GridViewControl.Select();
                m_view.Focus();

                SelectedItemChanged();
            }

            return bFound;
        }

        #endregion

        #region 'View' level event handlers

        private void view_OnFileDropped(object sender, FileDroppedEventArgs args)
        {
            // Each dropped path that exists as a file becomes a File item with the description
            // from its version info. An existing directory becomes a Folder, and any other path is
            // ignored.
            var filesDropped = args.Files;
            var duplicateItemsFound = new List<RuleItem>();
            foreach (var file in filesDropped)
            {
                try
                {
                    if (System.IO.File.Exists(file))
                    {
                        var fileItem = AM.File.ManufactureInstance();
                        fileItem.Path = file;
                        if (System.IO.File.Exists(file))
                        {
                            var fvi = FileVersionInfo.GetVersionInfo(file);
                            fileItem.Description = fvi.FileDescription;
                        }

                        m_rule.AccessibleFiles.Add(fileItem, true); // using overwrite because we don't care if it's already there
                    }
                    else if (System.IO.Directory.Exists(file))
                    {
                        var folderItem = AM.Folder.ManufactureInstance();
                        folderItem.Path = file;
                        m_rule.AccessibleFolders.Add(folderItem, true); // using overwrite because we don't care if it's already there
                    }
                }
                catch (AomMapClashingKeyException exc)
                {
                    // A clash collects the existing item carried by the exception, not the new
                    // one, for the duplicates dialog.
                    if (exc.ClashingObject is RuleItem clashingObject)
                    {
                        duplicateItemsFound.Add(clashingObject);
                    }
                }
            }

            if (duplicateItemsFound.Count > 0)
            {
                using (var dlg = new DragAndDropDuplicatesDialog(duplicateItemsFound))
                {
                    dlg.ShowDialog(m_view);
                }
            }
            (m_view.GridViewControl.MainView as GridView)?.BestFitColumns();
        }


        /// <summary>
        /// Remembers a left-button press on a row so that MouseMove can tell a drag from a click.
        /// It is cleared on every press and after a drag starts.
        /// </summary>
        private GridHitInfo downHitInfo = null;

        private void view_OnGridControlMouseDown(object sender, MouseEventArgs e)
        {
            downHitInfo = null;
            var hitInfo = m_view.GridView.CalcHitInfo(new Point(e.X, e.Y));
            if (e.Button == MouseButtons.Left && hitInfo.InRow)
            {
                downHitInfo = hitInfo;
            }
        }

        private void view_OnGridControlMouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && downHitInfo != null)
            {
                (m_view.GridViewControl.MainView as ColumnView)?.SelectRow(downHitInfo.RowHandle);

                Size dragSize = SystemInformation.DragSize;
                // The drag starts only once the pointer leaves a rectangle of
                // SystemInformation.DragSize centred on the press point. Example: a 4×4 size and a
                // press at (100, 50) cover x 98..101 and y 48..51, so moving to (103, 50) starts
                // the drag.
                Rectangle dragRect = new Rectangle(new Point(downHitInfo.HitPoint.X - dragSize.Width / 2, downHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);
                if (!dragRect.Contains(new Point(e.X, e.Y)))
                {
                    // Holding Ctrl alone copies. Any other modifier state, including Ctrl+Shift,
                    // moves.
                    var moveAction = (Control.ModifierKeys != Keys.Control);
                    DoDrag(moveAction);
                    // Cleared so that one press starts at most one drag.
                    downHitInfo = null;
                }
            }
        }

        private void view_OnGridControlMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Releasing the right button opens the context menu at the pointer position.
                var xPosition = e.X;
                var yPosition = e.Y;
                ShowContextMenu(xPosition, yPosition);
            }
        }
        #endregion

        #region Context Menu Functionality

        #region Context Menus

        /// <summary>
        /// There is one menu for each situation: empty space, a mixed selection, or a selection of
        /// one item type. ShowContextMenu chooses among them.
        /// </summary>
        private ContextCommandSet generalContextMenu;
        private ContextCommandSet basicContextMenu;
        private ContextCommandSet fileContextMenu;
        private ContextCommandSet folderContextMenu;
        private ContextCommandSet driveContextMenu;
        private ContextCommandSet signatureContextMenu;
        private ContextCommandSet networkConnectionContextMenu;
        private ContextCommandSet appGroupContextMenu;
        private ContextCommandSet windowsStoreAppsContextMenu;
        private ContextCommandSet windowsStorePublisherContextMenu;
        /// <summary>
        /// One check command is shared by the file and folder menus. ShowContextMenu sets its
        /// Checked and Enabled state before showing either menu.
        /// </summary>
        private CheckCommand contextReplaceEnvVars;
        /// <summary>
        /// Filled from EnumerateStateCommands, which reads the current selection.
        /// </summary>
        private DynamicCommandSet cmdChangeState;

        private void WireContextMenus()
        {
            // These add commands are appended to the end of every menu below, so new items can be
            // added from any right-click.
            var additionalCommands = new CommandNode[]
            {
                new CommandSeparator(), 
                cmdAddAccessibleFile, 
                cmdAddAccessibleFolder, 
                cmdAddAccessibleDrive,
                cmdAddAccessibleSignature, 
                cmdAddAccessibleNetworkConnection,
                cmdAddAccessibleWindowsStore,
                cmdAddAccessibleApplicationGroup
            };

            // right-click
            generalContextMenu = new ContextCommandSet(GetType().Name + "generalContextMenu");
            // The empty-area menu has only clipboard and add commands, because there is no item to
            // edit, change or remove.
            generalContextMenu.AddRange(new CommandNode[] { cmdCut, cmdCopy, cmdPaste });
            generalContextMenu.AddRange(additionalCommands);

            cmdChangeState = new DynamicCommandSet(GetType().Name + "cmdChangeState", EnumerateStateCommands, true);
            cmdChangeState.Caption = Resources.ContextChangeState;

            basicContextMenu = new ContextCommandSet(GetType().Name + "basicContextMenu");
            // The mixed-type menu offers only actions that work on any item type: clipboard, state
            // change and remove.
            basicContextMenu.AddRange(new CommandNode[] {
                cmdCut, cmdCopy, cmdPaste,
                new CommandSeparator(),
                cmdChangeState,
                new CommandSeparator(),
                cmdRemoveAPItem
            });
            basicContextMenu.AddRange(additionalCommands);

            fileContextMenu = new ContextCommandSet(GetType().Name + "fileContextMenu");
            // The same command instances appear in several menus, so enabling or disabling a
            // command affects it in all of them.
            contextReplaceEnvVars = new CheckCommand(m_language.GetString("ContextReplaceEnvVars"), false, OnReplaceEnvVars);

            fileContextMenu.AddRange(new CommandNode[]
            {
                cmdCut, cmdCopy, cmdPaste,
                new CommandSeparator()
            });
            fileContextMenu.AddRange(new CommandNode[]
            {
                contextReplaceEnvVars,
            });
            fileContextMenu.Add(new CommandSeparator());
            fileContextMenu.Add(cmdEditFile);
            fileContextMenu.Add(cmdChangeState);
            fileContextMenu.Add(new CommandSeparator());
            fileContextMenu.Add(cmdRemoveAPItem);
            fileContextMenu.AddRange(additionalCommands);

            folderContextMenu = new ContextCommandSet(GetType().Name + "folderContextMenu");
            folderContextMenu.AddRange(new CommandNode[]
            {
                cmdCut, cmdCopy, cmdPaste,
                new CommandSeparator()
            });
            folderContextMenu.Add(contextReplaceEnvVars);
            folderContextMenu.Add(new CommandSeparator());
            folderContextMenu.Add(cmdEditFolder);
            folderContextMenu.Add(cmdChangeState);
            folderContextMenu.Add(new CommandSeparator());
            folderContextMenu.Add(cmdRemoveAPItem);
            folderContextMenu.AddRange(additionalCommands);

            driveContextMenu = new ContextCommandSet(GetType().Name + "driveContextMenu");
            driveContextMenu.AddRange(new CommandNode[]
            {
                cmdCut, cmdCopy, cmdPaste,
                new CommandSeparator()
            });
            driveContextMenu.Add(cmdEditDrive);
            driveContextMenu.Add(cmdChangeState);
            driveContextMenu.Add(new CommandSeparator());
            driveContextMenu.Add(cmdRemoveAPItem);
            driveContextMenu.AddRange(additionalCommands);

            signatureContextMenu = new ContextCommandSet(GetType().Name + "signatureContextMenu");
            signatureContextMenu.AddRange(new CommandNode[]
            {
                cmdCut, cmdCopy, cmdPaste,
                new CommandSeparator()
            });
            signatureContextMenu.Add(cmdSigScanForChanges);
            signatureContextMenu.Add(cmdEditSignature);
            signatureContextMenu.Add(cmdChangeState);
            signatureContextMenu.Add(new CommandSeparator());
            signatureContextMenu.Add(cmdRemoveAPItem);
            signatureContextMenu.AddRange(additionalCommands);

            networkConnectionContextMenu = new ContextCommandSet(GetType().Name + "networkConnectionContextMenu");
            networkConnectionContextMenu.AddRange(new CommandNode[]
            {
                cmdCut, cmdCopy, cmdPaste,
                new CommandSeparator()
            });
            networkConnectionContextMenu.Add(cmdEditNetworkConnection);
            networkConnectionContextMenu.Add(cmdChangeState);
            networkConnectionContextMenu.Add(new CommandSeparator());
            networkConnectionContextMenu.Add(cmdRemoveAPItem);
            networkConnectionContextMenu.AddRange(additionalCommands);

            appGroupContextMenu = new ContextCommandSet(GetType().Name + "appGroupConnectionGroupContextMenu");
            appGroupContextMenu.AddRange(new CommandNode[]
            {
                cmdCut, cmdCopy, cmdPaste
            });
            appGroupContextMenu.Add(new CommandSeparator());
            appGroupContextMenu.Add(cmdRemoveAPItem);
            appGroupContextMenu.Add(new CommandSeparator());
            appGroupContextMenu.Add(cmdChangeState);
            appGroupContextMenu.AddRange(additionalCommands);

            windowsStoreAppsContextMenu = new ContextCommandSet(GetType().Name + "windowsStoreAppsContextMenu");
            windowsStoreAppsContextMenu.AddRange(new CommandNode[]
            {
                cmdCut, cmdCopy, cmdPaste,
                new CommandSeparator()
            });
            windowsStoreAppsContextMenu.Add(cmdEditApp);
            windowsStoreAppsContextMenu.Add(cmdChangeState);
            windowsStoreAppsContextMenu.Add(new CommandSeparator());
            windowsStoreAppsContextMenu.Add(cmdRemoveAPItem);
            windowsStoreAppsContextMenu.AddRange(additionalCommands);

            windowsStorePublisherContextMenu = new ContextCommandSet(GetType().Name + "windowsStorePublisherContextMenu");
            windowsStorePublisherContextMenu.AddRange(new CommandNode[]
            {
                cmdCut, cmdCopy, cmdPaste,
                new CommandSeparator()
            });
            windowsStorePublisherContextMenu.Add(cmdEditPublisher);
            windowsStorePublisherContextMenu.Add(cmdChangeState);
            windowsStorePublisherContextMenu.Add(new CommandSeparator());
            windowsStorePublisherContextMenu.Add(cmdRemoveAPItem);
            windowsStorePublisherContextMenu.AddRange(additionalCommands);
        }
        #endregion

        private void ShowContextMenu(int xPosition, int yPosition)
        {
            // Clicks on a column header show no menu. Paste is refreshed from the clipboard before
            // any menu is shown, because the clipboard may have changed since the last check.
            var gridView = m_view.GridViewControl.MainView;
            var hit = gridView.CalcHitInfo(new Point(xPosition, yPosition)) as GridHitInfo;
            if (hit != null && !hit.InColumn)
            {
                cmdPaste.Enabled = ClipboardHelper.DoesClipboardHaveAnyData();

                // No row item - general context menu
                if (hit.RowHandle == GridControl.InvalidRowHandle)
                {
                    generalContextMenu.Show(m_view.GridViewControl, new Point(xPosition, yPosition));
                    return;
                }

                // check for multiple items
                GetSelectedItems(out List<RuleItem> selectedItems);
                // The signature-group and network-group flags are discarded. Any mix of handled
                // types falls back to the basic menu.
                if (AreMultipleTypesSelected(selectedItems,
                    out var containsFile, out var containsFolder,
                    out var containsDrive, out var containsSignature, out _,
                    out var containsNetworkConnection, out _,
                    out var areAllEnvVarsTheSameState, out var containsAppGroup,
                    out var containsApp, out var containsPublisher
                    ))
                {
                    basicContextMenu.Show(m_view.GridViewControl, new Point(xPosition, yPosition));
                    return;
                }


                // Replacing environment variables is offered only when the selected files and
                // folders either all start with % or all do not, since one toggle cannot work in
                // both directions at once.
                contextReplaceEnvVars.Enabled = areAllEnvVarsTheSameState;

                if (containsFile)
                {
                    // The first selected item's path sets the check mark: a leading % shows it
                    // checked. OnReplaceEnvVars then expands such paths.
                    if ((selectedItems[0] as AM.File).Path.StartsWith("%"))
                    {
                        contextReplaceEnvVars.Checked = true;
                    }
                    else
                    {
                        contextReplaceEnvVars.Checked = false;
                    }
                    fileContextMenu.Show(m_view.GridViewControl, new Point(xPosition, yPosition));
                    return;
                }
                if (containsFolder)
                {
                    if ((selectedItems[0] as AM.Folder).Path.StartsWith("%"))
                    {
                        contextReplaceEnvVars.Checked = true;
                    }
                    else
                    {
                        contextReplaceEnvVars.Checked = false;
                    }
                    folderContextMenu.Show(m_view.GridViewControl, new Point(xPosition, yPosition));
                    return;
                }
                // The remaining types are tried in a fixed order. A selection whose types none of
                // the branches match shows no menu.
                if (containsDrive)
                {
                    driveContextMenu.Show(m_view.GridViewControl, new Point(xPosition, yPosition));
                    return;
                }
                if (containsSignature)
                {
                    signatureContextMenu.Show(m_view.GridViewControl, new Point(xPosition, yPosition));
                    return;
                }
                if (containsNetworkConnection)
                {
                    networkConnectionContextMenu.Show(m_view.GridViewControl, new Point(xPosition, yPosition));
                    return;
                }
                if (containsAppGroup)
                {
                    appGroupContextMenu.Show(m_view.GridViewControl, new Point(xPosition, yPosition));
                    return;
                }
                if (containsApp)
                {
                    windowsStoreAppsContextMenu.Show(m_view.GridViewControl, new Point(xPosition, yPosition));
                    return;
                }
                if (containsPublisher)
                {
                    windowsStorePublisherContextMenu.Show(m_view.GridViewControl, new Point(xPosition, yPosition));
                }
            }
        }

        private static bool AreMultipleTypesSelected(List<RuleItem> selectedItems,
            out bool containsFile, out bool containsFolder,
            out bool containsDrive, out bool containsSignature, out bool containsSignatureGroup,
            out bool containsNetworkConnection, out bool containsNetworkConnectionGroup,
            out bool areAllEnvVarsTheSameState, out bool containsAppGroup,
            out bool containsWindowsStoreApp, out bool containsWindowsStorePublisher)
        {
            // multipleSelected is reassigned for each item from the flags set so far. Because
            // flags only ever turn on, it stays true once two different types have been seen; for
            // example, File, Folder, Folder gives false, true, true. Items of other types leave
            // every flag unchanged.
            var multipleSelected = false;
            containsFile = false;
            containsFolder = false;
            containsDrive = false;
            containsSignature = false;
            containsSignatureGroup = false;
            containsNetworkConnection = false;
            containsNetworkConnectionGroup = false;
            areAllEnvVarsTheSameState = false;
            containsAppGroup = false;
            containsWindowsStoreApp = false;
            containsWindowsStorePublisher = false;

            // Only files and folders are counted: envVarsState for paths that start with %, and
            // nonEnvVarsState for the rest.
            var envVarsState = 0;
            var nonEnvVarsState = 0;
            foreach (var item in selectedItems)
            {
                if (item is AM.File)
                {
                    containsFile = true;
                    multipleSelected = containsFolder
                        || containsDrive
                        || containsSignature
                        || containsSignatureGroup
                        || containsNetworkConnection
                        || containsNetworkConnectionGroup
                        || containsAppGroup
                        || containsWindowsStoreApp
                        || containsWindowsStorePublisher;
                    if (item.Path.StartsWith("%"))
                    {
                        envVarsState++;
                    }
                    else
                    {
                        nonEnvVarsState++;
                    }
                }
                else if (item is AM.Folder)
                {
                    containsFolder = true;
                    multipleSelected = containsFile
                        || containsDrive
                        || containsSignature
                        || containsSignatureGroup
                        || containsNetworkConnection
                        || containsNetworkConnectionGroup
                        || containsAppGroup
                        || containsWindowsStoreApp
                        || containsWindowsStorePublisher;
                    if (item.Path.StartsWith("%"))
                    {
                        envVarsState++;
                    }
                    else
                    {
                        nonEnvVarsState++;
                    }
                }
                else if (item is AM.Drive)
                {
                    containsDrive = true;
                    multipleSelected = containsFile
                        || containsFolder
                        || containsSignature
                        || containsSignatureGroup
                        || containsNetworkConnection
                        || containsNetworkConnectionGroup
                        || containsAppGroup
                        || containsWindowsStoreApp
                        || containsWindowsStorePublisher;
                }
                else if (item is AM.SignatureFile)
                {
                    containsSignature = true;
                    multipleSelected = containsFile
                        || containsFolder
                        || containsDrive
                        || containsSignatureGroup
                        || containsNetworkConnection
                        || containsNetworkConnectionGroup
                        || containsAppGroup
                        || containsWindowsStoreApp
                        || containsWindowsStorePublisher;
                }
                else if (item is NetworkConnection)
                {
                    containsNetworkConnection = true;
                    multipleSelected = containsFile
                        || containsFolder
                        || containsDrive
                        || containsSignature
                        || containsSignatureGroup
                        || containsNetworkConnectionGroup
                        || containsAppGroup
                        || containsWindowsStoreApp
                        || containsWindowsStorePublisher;
                }
                else if (item is ApplicationGroupReference)
                {
                    containsAppGroup = true;
                    multipleSelected = containsFile
                        || containsFolder
                        || containsDrive
                        || containsSignature
                        || containsSignatureGroup
                        || containsNetworkConnection
                        || containsNetworkConnectionGroup
                        || containsWindowsStoreApp
                        || containsWindowsStorePublisher;
                }
                else if (item is WindowsStoreApp)
                {
                    containsWindowsStoreApp = true;
                    multipleSelected = containsFile
                        || containsFolder
                        || containsDrive
                        || containsSignature
                        || containsSignatureGroup
                        || containsNetworkConnection
                        || containsNetworkConnectionGroup
                        || containsAppGroup
                        || containsWindowsStorePublisher;
                }
                else if (item is WindowsStorePublisher)
                {
                    containsWindowsStorePublisher = true;
                    multipleSelected = containsFile
                        || containsFolder
                        || containsDrive
                        || containsSignature
                        || containsSignatureGroup
                        || containsNetworkConnection
                        || containsNetworkConnectionGroup
                        || containsAppGroup
                        || containsWindowsStoreApp;
                }
            }

            // Mixed prefixes give false, as with two % paths and one plain path. A selection with
            // no files or folders counts zero of each and gives true.
            if (envVarsState > 0 && nonEnvVarsState > 0)
            {
                areAllEnvVarsTheSameState = false;
            }
            else
            {
                areAllEnvVarsTheSameState = true;
            }

            return multipleSelected;
        }

        private IEnumerator<CommandNode> EnumerateStateCommands()
        {
            // A new Guid names each generated command, so every enumeration yields distinct
            // command identifiers.
            GetSelectedItems(out var selectedItems);

            if (selectedItems != null)
            {
                if (selectedItems.Count == 1)
                {
                    var rule = selectedItems[0];
                    // A single item gets one toggle whose caption names the opposite of its
                    // current state, while several items get both Enable and Disable. The final
                    // boolean is the target state, which OnChangeState reads back from the
                    // command's Tag.
                    yield return new SimpleCommand(Guid.NewGuid().ToString(),
                        (rule.Enabled ? Resources.Disable : Resources.Enable),
                        OnChangeState, true, !rule.Enabled);
                }
                else if (selectedItems.Count > 1)
                {
                    yield return new SimpleCommand(Guid.NewGuid().ToString(), Resources.Enable, OnChangeState, true, true);
                    yield return new SimpleCommand(Guid.NewGuid().ToString(), Resources.Disable, OnChangeState, true, false);
                }
            }
        }

        private void OnChangeState(object sender, EventArgs e)
        {
            // Commands without a Tag are ignored. The state is applied to the selection at click
            // time, not to the items present when the menu was built.
            if (e is CommandExecuteEventArgs args && args.Command.Tag != null)
            {
                var enableState = (bool)args.Command.Tag;
                GetSelectedItems(out var selectedItems);
                APItemHelpers.ChangeRuleItemState(m_rule, enableState, selectedItems);
            }
        }

        private void OnReplaceEnvVars(object sender, EventArgs e)
        {
            GetSelectedItems(out var selectedItems);
            var helper = new ReplaceEnvironmentVariablesHelper();
            var nameClash = false;

            // Each item gets its own transaction, so one failure does not undo the others. Paths
            // that start with % are expanded, and other paths are rewritten by
            // ReplacePathWithEnvironmentVariable. When a helper returns false, the transaction is
            // rolled back with no change.
            foreach (var item in selectedItems)
            {
                m_rule.TransactionManager.BeginTransaction();
                try
                {
                    if (item is AM.File file)
                    {
                        if (file.Path.StartsWith("%", StringComparison.Ordinal))
                        {
                            if (ReplaceEnvironmentVariablesHelper.ExpandEnvironmentVariableToPath(file.Path, out string updatedFilePath))
                            {
                                file.Path = updatedFilePath;
                                m_rule.TransactionManager.Commit();
                            }
                            else
                            {
                                m_rule.TransactionManager.Rollback();
                            }
                        }
                        else
                        {
                            if (helper.ReplacePathWithEnvironmentVariable(file.Path, out string updatedFilePath))
                            {
                                file.Path = updatedFilePath;
                                m_rule.TransactionManager.Commit();
                            }
                            else
                            {
                                m_rule.TransactionManager.Rollback();
                            }
                        }
                    }
                    else if (item is AM.Folder folder)
                    {
                        if (folder.Path.StartsWith("%", StringComparison.Ordinal))
                        {
                            if (ReplaceEnvironmentVariablesHelper.ExpandEnvironmentVariableToPath(folder.Path, out string updatedFolderPath))
                            {
                                folder.Path = updatedFolderPath;
                                m_rule.TransactionManager.Commit();
                            }
                            else
                            {
                                m_rule.TransactionManager.Rollback();
                            }
                        }
                        else
                        {
                            if (helper.ReplacePathWithEnvironmentVariable(folder.Path, out string updatedFolderPath))
                            {
                                folder.Path = updatedFolderPath;
                                m_rule.TransactionManager.Commit();
                            }
                            else
                            {
                                m_rule.TransactionManager.Rollback();
                            }
                        }
                    }
                    else
                    {
                        // Items other than files and folders still open a transaction, which is
                        // rolled back at once.
                        m_rule.TransactionManager.Rollback();
                        continue;
                    }
                }
                catch (AomMapClashingKeyException)
                {
                    // A clash means the rewritten path matches an existing item's key. The change
                    // is rolled back, and one message is shown after the loop however many items
                    // clashed.
                    nameClash = true;
                    m_rule.TransactionManager.Rollback();
                }
            }
            if (nameClash)
            {
                var message = m_language.GetString("APEnvVarItemAlreadyExists");
                var caption = m_language.GetString("APItemDuplicateFoundCaption");
                XtraMessageBox.Show(m_view, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Tsb Btn handling

        #region Add items tsBtn

        private void InternalAddAccessibleFile()
        {
            // The helper shows its dialog and works on the given collection. Only a non-null
            // result is selected in the grid and announced through NewRuleItemAdded.
            var returnValue = APItemHelpers.AddFiles(m_view, APItemListType.AccessibleItems, m_rule.AccessibleFiles);
            if (returnValue != null)
            {
                //add the item to the bound collection
                SelectAddedRuleItem(returnValue);
            }
        }

        private void InternalAddAccessibleFolder()
        {
            var returnValue = APFolderItemHelpers.AddFolder(m_view, APItemListType.AccessibleItems, m_rule.AccessibleFolders);
            if (returnValue != null)
            {
                //add the item to the bound collection
                SelectAddedRuleItem(returnValue);
            }
        }

        private void InternalAddAccessibleSignature()
        {
            var returnValue = APItemHelpers.AddSignatureFiles(APItemListType.AccessibleItems, m_rule.AccessibleSignatures, m_config);
            if (returnValue != null)
            {
                //add the item to the bound collection
                SelectAddedRuleItem(returnValue);
            }
        }

        private void InternalUpdateAccessibleApplicationGroups()
        {
            // Group references are managed through one dialog that both adds and edits. The rule
            // name is passed along, and no item is selected afterwards.
            APGroupItemHelpers.AddEditGroups(m_view, m_rule.Name, m_config.ApplicationGroups, m_rule.AccessibleApplicationGroups, APItemListType.AccessibleItems);
        }

        private void InternalAddWindowsStoreAllApps()
        {
            // Adds the all-apps Windows Store entry, the one item of that type that
            // SelectedItemChanged never enables for editing.
            var returnValue = APItemHelpers.AddWindowsStoreAllAppsEntry(m_view, m_rule.AccessibleWindowsStoreApps);
            if (returnValue != null)
            {
                SelectAddedRuleItem(returnValue);
            }
        }

        private void InternalAddWindowsStoreApps()
        {
            // The individual-apps helper returns nothing here, so added apps are neither selected
            // nor announced through NewRuleItemAdded.
            APItemHelpers.AddWindowsStoreApps(m_view, m_rule.AccessibleWindowsStoreApps, false);
        }

        private void InternalAddWindowsStorePublisher()
        {
            var returnvalue = APItemHelpers.AddWindowsStorePublisher(m_rule.AccessibleWindowsStorePublishers);
            if (returnvalue != null)
            {
                SelectAddedRuleItem(returnvalue);
            }
        }

        private void InternalAddAccessibleNetworkConnection()
        {
            // The false argument differs from the true passed on the edit path. Recursion is
            // ticked by default.
            using (var dlg = new EditNetworkConnectionDialog(false))
            {
                dlg.HelpRequested += dlg_HelpRequested;

                // set defaults for convenience
                dlg.RecurseSubdirectories = true;

                if (dlg.ShowDialog(m_view) == DialogResult.OK)
                {
                    try
                    {
                        // The path is generated from the address fields rather than typed in. The
                        // insertion code also removes connections by Path, so two connections with
                        // the same address details share one key.
                        var connection = NetworkConnection.ManufactureInstance();

                        connection.Address = dlg.Address;
                        connection.AddressType = dlg.ConnectionType;
                        connection.Port = dlg.Ports;
                        connection.Resource = dlg.Resource;

                        // generate path from the address, port completely overrides the provided port in path but we need to write the port into the path for backwards compat.
                        connection.Path = NetworkConnectionConverter.ToPath(connection);

                        //extract what we need to enable matching and description
                        connection.Description = dlg.Description;
                        connection.UseWildcards = dlg.UseWildcards;
                        connection.Recursive = dlg.RecurseSubdirectories;
                        connection.UseRegularExpression = dlg.UseRegularExpression;

                        // A key clash on add is caught below and reported with an already-exists
                        // message.
                        m_rule.AccessibleNetworkConnections.Add(connection, true);  // overwrite silently

                        // added to fix the tracking of the item.
                        SelectAddedRuleItem(connection);
                    }
                    catch (AomMapClashingKeyException)
                    {
                        var message = m_language.GetString("APItemNetworkConnectionAlreadyExists");
                        var caption = m_language.GetString("APItemDuplicateFoundCaption");
                        XtraMessageBox.Show(m_view, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        private void dlg_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Opens the network connection help page and marks the request handled, so the default
            // help handling does not run.
            HelpLinkResolver.Launch(@"\AM\Configuration\Dialogs\EditNetworkConnection");
            hlpevent.Handled = true;
        }

        private void InternalAddAccessibleDrive()
        {
            var returnValue = APItemHelpers.AddDrive(m_view, APItemListType.AccessibleItems, m_rule.AccessibleDrives);
            if (returnValue != null)
            {
                //add the item to the bound collection
                SelectAddedRuleItem(returnValue);
            }
        }

        #endregion

        /// <summary>
        /// Re-scans the selected signatures looking for changes
        /// </summary>
        private void InternalRescanSignature()
        {
            // The scan helper takes a map from a label to a list of items. Here a single entry
            // holds the whole selection, labelled with the rule type and name.
            var collections = new Dictionary<string, List<RuleItem>>();

            GetSelectedItems(out List<RuleItem> selectedItems);

            var path = (string)Phrase.SignatureRescanAccessible(APSignatureHelpers.AomRuleTypeToDisplayName(m_rule), m_rule.Name);
            collections.Add(path, selectedItems);
            AMNavBarController.Current.SuspendUpdateForSignatures(); // Suspend update when scan the signature because we will update the navigation bar here
            // The rescan uses the configuration's default signature algorithm and records its
            // changes in the rule's transaction manager.
            APSignatureHelpers.Scan(collections, m_rule.TransactionManager, m_config.DefaultRules.SignatureAlgorithmDefault);
            AMNavBarController.Current.ResumeUpdateForSignatures(); // Resume here
        }

        /// <summary>
        /// Edits the background network connection definition
        /// </summary>
        private void InternalEditNetworkConnection()
        {
            // The dialog is filled from the connection, and on OK the new values are written
            // inside a transaction. The transaction is committed only if something actually
            // changed, and rolled back otherwise.
            GetSelectedItems(out List<RuleItem> selectedItems);

            if (selectedItems.Count == 1)
            {
                // only allow editing if only one item is selected
                var connection = selectedItems[0] as NetworkConnection;
                if (connection == null)
                {
                    return;
                }

                using (var dlg = new EditNetworkConnectionDialog(true))
                {
                    dlg.ConnectionType = connection.AddressType;
                    dlg.Resource = connection.Resource;
                    dlg.Ports = connection.Port;
                    dlg.Address = connection.Address;
                    dlg.Description = connection.Description;
                    dlg.UseWildcards = connection.UseWildcards;
                    dlg.RecurseSubdirectories = connection.Recursive;
                    dlg.UseRegularExpression = connection.UseRegularExpression;
                    dlg.HelpRequested += dlg_HelpRequested;

                    if (dlg.ShowDialog(m_view) == DialogResult.OK)
                    {
                        var transactionComment = (string)Phrase.EditNetworkConnectionTransaction(connection.Path);
                        connection.TransactionManager.BeginTransaction(transactionComment);

                        // Previous values are captured before the assignments for the change test.
                        // Address, resource and port changes show up only through newPath, which
                        // is derived from them.
                        var previousDescription = connection.Description;
                        var previousUseWildcards = connection.UseWildcards;
                        var previousConnectionType = connection.AddressType;
                        var previousRecurseSubdirectories = connection.Recursive;
                        var previousUseRegularExpression = connection.UseRegularExpression;

                        connection.AddressType = dlg.ConnectionType;
                        connection.Resource = dlg.Resource;
                        connection.Port = dlg.Ports;
                        connection.Address = dlg.Address;
                        connection.Description = dlg.Description;
                        connection.UseWildcards = dlg.UseWildcards;
                        connection.Recursive = dlg.RecurseSubdirectories;
                        connection.UseRegularExpression = dlg.UseRegularExpression;
                        var newPath = NetworkConnectionConverter.ToPath(connection);

                        // Example: changing only the port changes newPath, so the test is true and
                        // the path is rewritten and committed. Changing nothing makes every
                        // comparison equal, and the transaction is rolled back.
                        if (!newPath.Equals(connection.Path, StringComparison.Ordinal)
                            || !previousDescription.Equals(connection.Description, StringComparison.CurrentCulture)
                            || previousUseWildcards != connection.UseWildcards
                            || previousConnectionType != connection.AddressType
                            || previousRecurseSubdirectories != connection.Recursive
                            || previousUseRegularExpression != connection.UseRegularExpression
                        )
                        {
                            try
                            {
                                // Setting Path is where a clash with another connection's key is
                                // raised. The rollback then covers every field set since
                                // BeginTransaction.
                                connection.Path = newPath;
                                connection.TransactionManager.Commit();
                            }
                            catch (AomMapClashingKeyException)
                            {
                                connection.TransactionManager.Rollback();
                                var message = m_language.GetString("APItemNetworkConnectionAlreadyExists");
                                var caption = m_language.GetString("APItemDuplicateFoundCaption");
                                XtraMessageBox.Show(m_view, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            connection.TransactionManager.Rollback();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Edits the file reference configuration
        /// </summary>
        private void InternalEditFile(RuleItemDialogTab ruleItemDialogTab)
        {
            GetSelectedItems(out List<RuleItem> selectedItems);
            // The helper receives the whole selection. The ribbon and double-click paths reach
            // here only with one File selected, so that file is edited on the requested tab.
            APItemHelpers.EditFiles(m_view, APItemListType.AccessibleItems, selectedItems, ruleItemDialogTab);
        }

        /// <summary>
        /// Edits the folder reference configuration
        /// </summary>
        private void InternalEditFolder(RuleItemDialogTab ruleItemDialogTab)
        {
            GetSelectedItems(out List<RuleItem> selectedItems);
            APFolderItemHelpers.EditFolder(m_view, APItemListType.AccessibleItems, selectedItems, ruleItemDialogTab);
        }

        /// <summary>
        /// Edits the drive reference configuration
        /// </summary>
        private void InternalEditDrive()
        {
            GetSelectedItems(out List<RuleItem> selectedItems);
            // The drive editor also receives the rule's drive list, unlike the file and folder
            // editors.
            APItemHelpers.EditDrive(m_view, APItemListType.AccessibleItems, selectedItems, m_rule.AccessibleDrives);
        }

        /// <summary>
        /// Edits the signature reference configuration
        /// </summary>
        private void InternalEditSignature(RuleItemDialogTab ruleItemDialogTab)
        {
            GetSelectedItems(out List<RuleItem> selectedItems);
            APItemHelpers.EditSignatureFile(APItemListType.AccessibleItems, selectedItems, ruleItemDialogTab, m_config);
        }

        private void InternalEditWindowsStoreApp()
        {
            // Works from the rule's whole Windows Store app list rather than from the grid
            // selection.
            APItemHelpers.EditWindowsStoreApps(m_view, m_rule.AccessibleWindowsStoreApps);
        }

        private void InternalEditWindowsStorePublisher()
        {
            GetSelectedItems(out List<RuleItem> selectedItems);
            APItemHelpers.EditWindowsStorePublisher(selectedItems);
        }

        #endregion

        #endregion
    }
}
