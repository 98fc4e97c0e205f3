/*
 * Manages the grid of application groups: it builds and wires the view, creates the ribbon and
 * context-menu commands, and handles adding, rename validation, removal, dragging and signature
 * rescans of groups. CreateView binds the grid to a bindable wrapper over the configuration's
 * group dictionary and subscribes to grid, view and list events. DestroyView detaches handlers and
 * disposes the view. WireRibbon has to create the commands before CreateView or any button-state
 * refresh or context menu touches them. Group edits go through the dictionary's transaction
 * manager. A background worker can recompute signature hashes inside one transaction, which its
 * completion handler commits only when at least one hash changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using AM;
using AM.Dialogs;
using AM.Language;
using AMConsole.Help;
using System.Linq;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using AMConsole.Views;
using Common.Deployment;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using UIFramework.Ribbons.Command;
using AMConsole.Helper_Classes;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using UIFramework.Controllers;
using Rule = AM.Rule;

namespace AMConsole.Controllers
{
    /// <summary>
    /// Rule application groups.
    /// </summary>
    public class RuleCollectionsViewController : BaseGridViewController, IHelpTopicSource, IGridUpdateHelper
    {
        #region Private members

        /// <summary>
        /// Count of files whose hash the last worker run replaced; OnWorkerCompleted commits the
        /// rescan transaction only when this is above zero.
        /// </summary>
        private int m_numberOfChangedSignatures;
        private SimpleCommand m_commandAddGroup;
        private SimpleCommand m_commandRemoveGroup;
        private SimpleCommand m_commandRescanAllSignatures;
        /// <summary>
        /// Filled by the worker with one entry per file that changed or could not be processed,
        /// then handed to the status dialog on completion; it is cleared at the start of each run.
        /// </summary>
        private readonly List<AM.Dialogs.SignatureGroupRescanFileStatus> m_rescanStatusList = new List<AM.Dialogs.SignatureGroupRescanFileStatus>();
        /// <summary>
        /// Runs hash recalculation off the UI thread; its three events are hooked once in the
        /// constructor through InitSignatureRescanThread.
        /// </summary>
        private readonly BackgroundWorker m_signatureRescanThread = new BackgroundWorker();

        private LanguageSupport language = new LanguageSupport();
        private readonly Configuration m_config;
        private readonly AMNavBarController m_ParentController;
        /// <summary>
        /// Hit information from the last left-button press on a data row; null when the press was
        /// elsewhere or once a drag has started, so that one press starts at most one drag.
        /// </summary>
        private GridHitInfo downHitInfo = null;

        #endregion Private members

        #region Context menus

        /// <summary>
        /// Shown when a right-click lands on a row; it holds add, rescan and remove.
        /// </summary>
        private ContextCommandSet m_contextMenuGroups;
        /// <summary>
        /// Shown when a right-click lands outside any row; it offers only adding a group.
        /// </summary>
        private ContextCommandSet m_contextMenuNoSelection;

        #endregion Context menus

        #region Data members

        /// <summary>
        /// The configuration's group dictionary; every add and remove goes through it and its
        /// transaction manager.
        /// </summary>
        private AM.ApplicationGroupDictionary m_data;
        /// <summary>
        /// Grid-facing wrapper over m_data; row handles are mapped to indexes in this list through
        /// GetDataSourceRowIndex.
        /// </summary>
        private BindableAppGroupDictionary m_bindableSource;
        /// <summary>
        /// Kept so a second removal attempt while the in-use dialog is still open does not open
        /// another one.
        /// </summary>
        private LibraryReferenceInUseDialog m_refDialog;

        #endregion Data members

        #region View component

        private AMConfigAppGroupManagementDataView m_View;

        #endregion View component

        #region Constructor

        public RuleCollectionsViewController(AMNavBarController parent, Configuration config)
        {
            m_ParentController = parent;
            m_config = config;
            InitSignatureRescanThread();
        }

        private void InitSignatureRescanThread()
        {
            m_signatureRescanThread.DoWork += OnThread_DoWork;
            m_signatureRescanThread.RunWorkerCompleted += OnWorkerCompleted;
            m_signatureRescanThread.ProgressChanged += OnProgressChanged;
            // Without this flag ReportProgress in OnThread_DoWork would throw, so it must stay set
            // before the worker starts.
            m_signatureRescanThread.WorkerReportsProgress = true;
        }

        private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            string msg = language.GetString("RescanningSignatureGroupText");
            // Forwards the percentage to the parent's shared progress bar; OnWorkerCompleted hides
            // that bar again.
            m_ParentController.UpdateProgressBar(msg, e.ProgressPercentage);
        }

        private void OnThread_DoWork(object sender, DoWorkEventArgs e)
        {
            // The transaction is opened on the worker thread and left open; OnWorkerCompleted
            // decides whether it is committed or rolled back.
            m_data.TransactionManager.BeginTransaction(language.GetString("RescanSignatureGroupTransaction"));
            // Any other argument type makes the loop below skip, so the run ends with an empty
            // status list and a rollback.
            SignatureFileCollection signatures = e.Argument as SignatureFileCollection;
            m_rescanStatusList.Clear();
            m_numberOfChangedSignatures = 0;
            if (signatures != null)
            {
                double percentage = 0;
                for (int i = 0; i < signatures.Count; i++)
                {
                    SignatureFile signature = signatures.ArrayView[i];
                    string codedHash = signature.SHA1Hash;
                    try
                    {
                        string hash =
                            SignatureGeneratorHelpers.CalculateHash(signature.Path, m_config.DefaultRules.SignatureAlgorithmDefault);
                        // An empty hash is treated the same as an IOException: the file is
                        // reported as unopenable and left unchanged.
                        if (hash.Length == 0)
                        {
                            SignatureGroupRescanFileStatus status = new SignatureGroupRescanFileStatus
                            {
                                Path = signature.Path, Changed = language.GetString("CouldNotOpenFileError")
                            };
                            m_rescanStatusList.Add(status);
                        }
                        else if (!hash.Equals(codedHash))
                        {
                            // If this update throws the clashing-key exception, the status entry
                            // and counter below are skipped and the catch further down reports the
                            // file instead.
                            UpdateHash(signature, hash);
                            SignatureGroupRescanFileStatus status = new SignatureGroupRescanFileStatus
                            {
                                Path = signature.Path,
                                Changed = language.GetString("SignatureChangedStatus")
                            };
                            m_rescanStatusList.Add(status);
                            m_numberOfChangedSignatures++;
                        }
                    }
                    catch (IOException)
                    {
                        SignatureGroupRescanFileStatus status = new SignatureGroupRescanFileStatus
                        {
                            Path = signature.Path, Changed = language.GetString("CouldNotOpenFileError")
                        };
                        m_rescanStatusList.Add(status);
                    }
                    catch (AomMapClashingKeyException)
                    {
                        SignatureGroupRescanFileStatus status = new SignatureGroupRescanFileStatus
                        {
                            Path = signature.Path,
                            Changed = language.GetString("AlreadyPresentNoChangeSigRescan")
                        };
                        m_rescanStatusList.Add(status);
                    }

                    // Uses the index before the file is counted, so with 4 files the reports are
                    // 0, 25, 50 and 75.
                    percentage =
                        Convert.ToDouble(i) / Convert.ToDouble(signatures.Count) * 100.0;
                    m_signatureRescanThread.ReportProgress(Convert.ToInt32(percentage));
                }
            }
        }

        private void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            m_ParentController.SetProgressBarVisibility(BarItemVisibility.Never);
            using (SignatureGroupRescanStatusDialog status = new SignatureGroupRescanStatusDialog())
            {
                // Entries can be errors only; in that case the counter is zero, the transaction is
                // rolled back, and the dialog still lists the failures.
                if (m_rescanStatusList.Count > 0)
                {
                    status.FilesNotFound = m_rescanStatusList;
                    if (m_numberOfChangedSignatures > 0)
                    {
                        m_data.TransactionManager.Commit();
                    }
                    else
                    {
                        m_data.TransactionManager.Rollback();
                    }
                    status.ShowDialog(m_View);
                }
                else
                {
                    // No file changed or failed, so the empty transaction is dropped and a plain
                    // notice is shown instead of the status dialog.
                    m_data.TransactionManager.Rollback();
                    string caption = language.GetString("SignatureGroupManagementCaption");

                    string text = language.GetString("SignatureGroupRescanNoChange");

                    XtraMessageBox.Show(m_View, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Lets UpdateHash call itself through Control.Invoke with the same two arguments.
        /// </summary>
        private delegate void UpdateHashDelegate(SignatureFile file, string hash);
        private void UpdateHash(SignatureFile file, string hash)
        {
            // If the control is backed by an Handle, marshall the request onto the main UI thread
            if (m_ParentController.View.TreeList.InvokeRequired)
            {
                // Invoke blocks the worker until the UI thread has run the nested call, so the
                // hash is set before the loop goes on, and exceptions from the assignment come
                // back to the worker's catch blocks.
                m_ParentController.View.TreeList.Invoke(new UpdateHashDelegate(UpdateHash), new object[] { file, hash });
                return;
            }

            file.SHA1Hash = hash;
        }
        #endregion Constructor

        /// <summary>
        /// Explicit interface members forward to the protected pair, so callers holding the
        /// interface use the same clone-and-rebind logic.
        /// </summary>
        void IGridUpdateHelper.SuspendDraw()
        {
            SuspendDraw();
        }

        void IGridUpdateHelper.ResumeDraw()
        {
            ResumeDraw();
        }

        #region IHelpTopicSource implementation

        public string Topic
        {
            // Formatted with the invariant culture so the topic text does not vary with the user's
            // locale.
            get { return 650.ToString(CultureInfo.InvariantCulture); }
        }

        #endregion

        #region Public interface

        public override UserControl View
        {
            get { return m_View; }
        }
        public override string AutomationName
        {
            get { return "Collections"; }
        }

        /// <summary>
        /// Used by signature manager to add a group upon selecting "Create Group" link.
        /// </summary>
        public void InternalAddGroup()
        {
            // OnAddGroupClick ignores its sender and arguments, so null for both is enough here.
            OnAddGroupClick(null, null);
        }

        protected void ResumeDraw()
        {
            // Rebinding to the live wrapper replaces the clone set by SuspendDraw, so the grid
            // shows every change made in between.
            m_View.AppGroupsControl.DataSource = m_bindableSource;

            m_View.AppGroupsControl.ResumeLayout();
        }
        protected void SuspendDraw()
        {
            // The grid is pointed at a snapshot so bulk changes to the live data do not redraw it
            // row by row; ResumeDraw has to follow to restore the live binding.
            object o = m_bindableSource.Clone();

            m_View.AppGroupsControl.DataSource = o;
        }

        #endregion Public interface

        #region Public overrides

        public override void OnLoadView(object sender, EventArgs e)
        {
            m_View.AppGroupsControl.DataSource = m_bindableSource;

            // Tells the parent navigation controller that this controller is now the active one.
            m_ParentController.ControllerChanged(this);
        }

        public override object CreateView(object obj)
        {
            Configuration config = obj as Configuration;
            // A non-Configuration argument is reported as a null argument, since the cast yields
            // null.
            if (config == null)
            { throw new ArgumentNullException("obj"); }

            m_data = config.ApplicationGroups;
            m_bindableSource = new BindableAppGroupDictionary(m_data);

            // An existing view is reused; only the data binding source is rebuilt on each call.
            if (null == m_View)
            {
                m_View = new AMConfigAppGroupManagementDataView();
            }
            
            m_data.ArrayView.ListChanged += OnGroupsChanged;

            m_View.AppGroupsControl.MouseUp += OnMouseUp;
            m_View.MainView.FocusedRowChanged += OnSelectedRowChanged;
            m_View.HelpRequested += OnHelpRequested;
            m_View.AppGroupNameEditorClosed += OnGroupNameEditorClosed;
            m_View.AppGroupsControl.KeyUp += AppGroupsControl_KeyUp;

            m_View.OnGridControlMouseDown += OnGridControlMouseDown;
            m_View.OnGridControlMouseUp += OnGridControlMouseUp;
            m_View.OnGridControlMouseMove += OnGridControlMouseMove;
            m_View.OnGridControlMouseDoubleClick += OnGridControlMouseDoubleClick;

            // Needs the commands from WireRibbon, because it sets their Enabled flags directly.
            RefreshRibbonButtonState();

            return m_View;
        }

        private void AppGroupsControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete )
            { OnRemoveGroupClick(m_View, e); }
        }

        private void OnGridControlMouseMove(object sender, MouseEventArgs e)
        {

            // Runs only while the left button is held after a press recorded by
            // OnGridControlMouseDown.
            if (e.Button == MouseButtons.Left && downHitInfo != null)
            {
                (m_View.AppGroupsControl.MainView as ColumnView).SelectRow(downHitInfo.RowHandle);

                Size dragSize = SystemInformation.DragSize;
                // The rectangle is the system drag size centred on the press point; if that size
                // were 4 by 4 and the press at (100,50), it would span x 98 to 101 and y 48 to 51,
                // so moving to (102,50) starts the drag.
                Rectangle dragRect =
                    new Rectangle(
                        new Point(downHitInfo.HitPoint.X - dragSize.Width / 2,
                                  downHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);

                if (!dragRect.Contains(new Point(e.X, e.Y)))
                {
                    // Starts a copy drag, so the groups stay in this list; clearing downHitInfo
                    // stops further moves from starting another drag until the next press.
                    DoDrag(false);
                    downHitInfo = null;
                }
            }
        }

        private void OnGridControlMouseDown(object sender, MouseEventArgs e)
        {
            // Reset first, so a press outside a data row or with another button cancels any
            // earlier drag candidate.
            downHitInfo = null;

            GridHitInfo hitInfo = m_View.MainView.CalcHitInfo(new Point(e.X, e.Y));

            if ((e.Button == MouseButtons.Left) && hitInfo.InRow)
            {
                downHitInfo = hitInfo;
            }
        }

        private void OnGridControlMouseUp(object sender, MouseEventArgs e)
        {
        }

        private void OnGridControlMouseDoubleClick(object sender, MouseEventArgs e)
        {
            GridHitInfo hitInfo = m_View.AppGroupsControl.MainView.CalcHitInfo(new Point(e.X, e.Y)) as GridHitInfo;

            // Only a double-click on a column header resizes that column to fit its contents;
            // double-clicks on rows do nothing here.
            if (hitInfo.InColumnPanel && hitInfo.Column != null)
            {
                hitInfo.Column.BestFit();
            }
        }

        /// <summary>
        /// Packs the selected groups as new group references that carry each group's Path. Selected
        /// items that are not ApplicationGroup are skipped. Returns null only when nothing is
        /// selected, so a selection with no groups yields an object with an empty list.
        /// </summary>
        private AMDragObject<RuleItem> CreateRuleItemSelectionDataObject(bool deleteFromThisCollection)
        {
            List<RuleItem> selectedItems;
            GetSelectedItems(out selectedItems);
            if (selectedItems.Count > 0)
            {
                //Create a collection of appgroup references.
                List<RuleItem> references = new List<RuleItem>();
                foreach (RuleItem ruleItem in selectedItems)
                {
                    ApplicationGroup appGroup = ruleItem as ApplicationGroup;
                    if (appGroup != null)
                    {
                        ApplicationGroupReference reference = ApplicationGroupReference.ManufactureInstance();
                        reference.Group = appGroup.Path;
                        references.Add(reference);
                    }
                }
                //Pack the information in a AMDragObject.
                return new AMDragObject<RuleItem>
                {
                    DragObjects = references,
                    FromSourceList = AMDragObject<RuleItem>.DraggingFromSourceList.GroupCollection,
                    SourceRule = m_bindableSource,
                    DeleteFromSource = deleteFromThisCollection,
                    SourceController = this
                };
            }
            else
            {
                return null;
            }
        }
        private void GetSelectedItems(out List<RuleItem> selectedItems)
        {
            selectedItems = new List<RuleItem>();
            ColumnView gridView = m_View.AppGroupsControl.MainView as ColumnView;
            //Load all selected entries to the drag object.
            int[] selectedIndices = gridView.GetSelectedRows();
            foreach (int rowHandle in selectedIndices)
            {
                // Negative handles do not map to data-source rows, so they are skipped.
                if (rowHandle > -1)
                {
                    selectedItems.Add(m_bindableSource[gridView.GetDataSourceRowIndex(rowHandle)]);
                }
            }
        }


        private void DoDrag(bool deleteFromThisCollection)
        {
            AMDragObject<RuleItem> dragObject = CreateRuleItemSelectionDataObject(deleteFromThisCollection);
            if (dragObject != null)
            {
                DragDropEffects effects = DragDropEffects.Copy;
                // Move is offered only when the caller asks for deletion from this list; otherwise
                // the drop target may only copy.
                if (deleteFromThisCollection)
                {
                    effects = DragDropEffects.Move;
                }
                m_View.AppGroupsControl.DoDragDrop(dragObject, effects);
            }

        }

        public override void DestroyView()
        {
            if (m_View != null)
            {
                // Detaches from the long-lived group list so that list changes no longer call into
                // this controller once its view is disposed.
                m_data.ArrayView.ListChanged -= OnGroupsChanged;

                m_View.AppGroupsControl.MouseUp -= OnMouseUp;
                m_View.MainView.FocusedRowChanged -= OnSelectedRowChanged;
                m_View.HelpRequested -= OnHelpRequested;
                m_View.AppGroupNameEditorClosed -= OnGroupNameEditorClosed;
                m_View.Dispose();
                // Cleared so that the next CreateView builds a new view instead of reusing a
                // disposed one.
                m_View = null;
            }
        }

        public override void WireRibbon()
        {
            // The string ids tie each command to its ribbon item; the handlers are the same ones
            // the context menus and keyboard use.
            m_commandAddGroup = new SimpleCommand("groupsAddGroup", OnAddGroupClick);
            m_commandRemoveGroup = new SimpleCommand("groupsRemoveGroup", OnRemoveGroupClick);
            m_commandRescanAllSignatures = new SimpleCommand("groupsScanAll", OnRescanAllSignatures);

            commandSet = new SimpleCommandSet(GetType().Name + "RibbonCommands");
            commandSet.Add(m_commandAddGroup);
            commandSet.Add(m_commandRemoveGroup);
            commandSet.Add(m_commandRescanAllSignatures);

            ActiveRibbonPage = "applicationGroupsRibbon";

            // Must come after the commands are created, because the context menus add these same
            // command objects.
            WireContextMenus();
        }

        #endregion

        #region Private implementation

        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The menu appears at the pointer position, in the grid's coordinates.
                ShowGroupsContextMenu(e.X, e.Y);
            }
        }

        private void OnAddGroupClick(object sender, EventArgs e)
        {
            // Creation and the default description are committed as one transaction, so they form
            // a single step in the dictionary's transaction history.
            m_data.TransactionManager.BeginTransaction();
            ApplicationGroup newGroup = m_data.New(true);
            newGroup.Description = language.GetString("DefaultAppGroupDescription");
            m_data.TransactionManager.Commit();
        }

        private void OnRescanAllSignatures(object sender, EventArgs args)
        {
            // Built before drawing is suspended, because it reads the selection from the grid
            // while the grid is still bound to the live data.
            Dictionary<string, List<RuleItem>> selectedSignatures = GetSelectedGroupSignatures();

            // While the modal dialog rescans and updates signatures through the transaction
            // manager, the grid shows a clone; ResumeDraw rebinds it after the dialog closes.
            SuspendDraw();

            using (SignatureGroupRescanStatusDialog dialog = new SignatureGroupRescanStatusDialog(selectedSignatures, m_data.TransactionManager, m_config.DefaultRules.SignatureAlgorithmDefault, null))
            {
                dialog.ShowDialog();
            }

            ResumeDraw();
        }

        // Have to use this EventHandler because the handler needs to set the EditorArgs.Valid field.
        private void OnGroupNameEditorClosed(object sender, GroupNameEditorValidateEventArgs e)
        {
            int maximumAppGroupNameLength = Settings.MAX_RULE_LENGTH;

            // A non-string value skips every check below and leaves the editor's validity as the
            // grid set it.
            string senderValue = e.EditorArgs.Value as string;
            ColumnView gridView = m_View.AppGroupsControl.MainView as ColumnView;
            if (gridView != null && senderValue != null)
            {
                senderValue = senderValue.Trim();
                // The trimmed text is written back, so the stored name never has leading or
                // trailing spaces and the checks below see what will be saved.
                e.EditorArgs.Value = senderValue;
                if (senderValue.Length == 0)
                {
                    e.EditorArgs.Valid = false;
                    e.EditorArgs.ErrorText = language.GetString("EmptyLibraryGroupNameError");
                }
                else if (senderValue.Length > maximumAppGroupNameLength)
                {
                    e.EditorArgs.Valid = false;
                    e.EditorArgs.ErrorText = string.Format(CultureInfo.CurrentCulture,
                        language.GetString("GroupDescriptionTooLong"), maximumAppGroupNameLength);
                }                
                else
                {
                    // Looks up an existing group with the new name.
                    ApplicationGroup group = m_data.Item(senderValue);
                    if (group == null)
                    {
                        e.EditorArgs.Valid = true;
                    }
                    else
                    {
                        ApplicationGroup selectedGroup = m_bindableSource[
                            gridView.GetDataSourceRowIndex(e.SelectedGroupIndex)];
                        // Renaming a group to its own current name finds that same group and stays
                        // valid; a match with any other group is a duplicate.
                        e.EditorArgs.Valid = group.Equals(selectedGroup);
                    }
                    if (!e.EditorArgs.Valid)
                    {
                        e.EditorArgs.ErrorText = language.GetString("DuplicateLibraryGroupNameError");
                    }
                }

            }
        }

        private void OnHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpLinkResolver.Launch(this);
        }

        private void OnSelectedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            RefreshRibbonButtonState(e.FocusedRowHandle);
        }

        private void SetNodesToDelete(List<ApplicationGroup> selectedAppGroups)
        {
            // Replaces the parent's list of node paths marked for deletion with the paths of the
            // groups about to be removed.
            m_ParentController.NodesToDelete.Clear();
            foreach (ApplicationGroup selectedAppGroup in selectedAppGroups)
            {
                m_ParentController.NodesToDelete.Add(selectedAppGroup.Path);
            }
        }

        private void OnRemoveGroupClick(object sender, EventArgs e)
        {
            List<ApplicationGroup> selectedAppGroups = GetSelectedApplicationGroups();
            if (selectedAppGroups.Count > 0)
            {
                // The in-use check needs the whole configuration, so a dictionary without a
                // Configuration owner cannot be handled.
                Configuration config = m_data.Owner as Configuration;
                if (config == null)
                { throw new InvalidOperationException("Owner"); }
                List<Rule> remainingLinks;
                // Collects the rules that still reference any selected group; removal goes ahead
                // only if none do.
                LibraryReferenceHelper.CheckGroupInUse(config, selectedAppGroups, out remainingLinks);

                //Display the group that is in use
                if (remainingLinks.Count > 0)
                {
                    // Only one in-use dialog is open at a time; it is non-modal and owned by this
                    // view. Removal stops whether or not a new dialog was shown.
                    if (m_refDialog == null || m_refDialog.IsDisposed)
                    {
                        m_refDialog = new LibraryReferenceInUseDialog(remainingLinks);
                        m_refDialog.Show(this.View);
                    }
                    return;
                }

                // the group is not in use
                string caption = language.GetString("ConfirmRemoveCaption");

                // One group gets a message naming its path; several groups get a generic message.
                string text = selectedAppGroups.Count > 1 ? 
                        language.GetString("RemoveSelectedGroupsText") : 
                        string.Format(CultureInfo.CurrentCulture, language.GetString("RemoveSelectedSignatureGroupText"), selectedAppGroups[0].Path);

                if (XtraMessageBox.Show(m_View, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                    DialogResult.Yes)
                {
                    // The parent is given the paths before the groups leave the dictionary.
                    SetNodesToDelete(selectedAppGroups);
                    foreach (ApplicationGroup selectedAppGroup in selectedAppGroups)
                    {
                        m_data.Remove(selectedAppGroup);
                    }                    

                    // After removal, selection and focus move to the first row if any rows remain,
                    // which in turn refreshes the ribbon state through FocusedRowChanged.
                    if (m_bindableSource.Count > 0)
                    {
                        m_View.MainView.ClearSelection();
                        m_View.MainView.SelectRow(0);
                        m_View.MainView.FocusedRowHandle = 0;
                    }
                }
            }
        }

        private void OnGroupsChanged(object sender, ListChangedEventArgs e)
        {
            // Any add, remove or change in the group list re-evaluates which ribbon commands are
            // enabled.
            RefreshRibbonButtonState();
        }

        /// <summary>
        /// Driven by the newly focused row handle rather than the selection, because it runs while
        /// focus is moving.
        /// </summary>
        private void RefreshRibbonButtonState(int newRowHandle)
        {
            bool rescanEnabled = false;
            if (m_bindableSource.Count > 0)
            {
                ApplicationGroup selectedGroup = GetApplicationGroupByIndex(newRowHandle);
                if (selectedGroup != null)
                {
                    // Rescan is enabled only for a group that has at least one signature file; a
                    // null collection counts as none.
                    rescanEnabled = selectedGroup.SignatureFiles != null && selectedGroup.SignatureFiles.Count != 0;
                }
            }
            m_commandRescanAllSignatures.Enabled = rescanEnabled;

            m_commandRemoveGroup.Enabled = m_data.Count > 0;
        }

        private void RefreshRibbonButtonState()
        {
            bool rescanEnabled = false;
            if (m_bindableSource.Count > 0)
            {
                // Uses the first selected row, which may differ from the focused one.
                ApplicationGroup selectedGroup = GetSelectedApplicationGroup();
                if (selectedGroup != null)
                {
                    rescanEnabled = selectedGroup.SignatureFiles != null && selectedGroup.SignatureFiles.Count != 0;
                }
            }
            m_commandRescanAllSignatures.Enabled = rescanEnabled;

            // Remove stays enabled whenever any group exists, even if none is selected;
            // OnRemoveGroupClick then does nothing for an empty selection.
            m_commandRemoveGroup.Enabled = m_bindableSource.Count > 0;
        }

        /// <summary>
        /// Gets a collection containing all of the signatures in the selected groups.
        /// </summary>
        /// <returns>A collection containing all of the signatures in the selected groups.</returns>
        private Dictionary<string, List<RuleItem>> GetSelectedGroupSignatures()
        {
            Dictionary<string, List<RuleItem>> results = new Dictionary<string, List<RuleItem>>();
            ColumnView gridView = m_View.AppGroupsControl.MainView as ColumnView;
            if (gridView != null)
            {
                int[] selectedIndices = gridView.GetSelectedRows();
                if (selectedIndices.Length != 0)
                {
                    for (int i = 0; i < selectedIndices.Length; i++)
                    {
                        List<RuleItem> selectedSignatures = new List<RuleItem>();
                        // Each selected group gives one entry, keyed by the phrase built from its
                        // path, listing all of its signature files; a group with no files gives an
                        // empty list.
                        ApplicationGroup currentGroup = m_bindableSource[gridView.GetDataSourceRowIndex(selectedIndices[i])];
                        foreach (SignatureFile file in currentGroup.SignatureFiles)
                        {
                            selectedSignatures.Add(file);
                        }
                        results.Add((string)AM.Language.Phrase.GroupManagement(currentGroup.Path), selectedSignatures);
                    }
                }
            }
            return results;
        }

        private ApplicationGroup GetApplicationGroupByIndex(int index)
        {
            // The row handle is mapped to a source index with GetDataSourceRowIndex. A handle
            // with no data row behind it gives null.
            ColumnView gridView = m_View.AppGroupsControl.MainView as ColumnView;
            if (gridView == null)
            { return null; }
            int sourceIndex = gridView.GetDataSourceRowIndex(index);
            // GetDataSourceRowIndex gives a negative index for a handle without a data row.
            if (sourceIndex < 0 || sourceIndex >= m_bindableSource.Count)
            { return null; }
            return m_bindableSource[sourceIndex];
        }

        private List<ApplicationGroup> GetSelectedApplicationGroups()
        {
            List<ApplicationGroup> selectedGroups = new List<ApplicationGroup>();
            ColumnView gridView = m_View.AppGroupsControl.MainView as ColumnView;
            if (gridView != null)
            {
                int[] selectedIndices = gridView.GetSelectedRows();
                foreach (int rowHandle in selectedIndices)
                {
                    try
                    {
                        selectedGroups.Add(m_bindableSource[gridView.GetDataSourceRowIndex(rowHandle)]);
                    }
                    catch (ArgumentOutOfRangeException) { }
                }
            }
            return selectedGroups;

        }

        private ApplicationGroup GetSelectedApplicationGroup()
        {
            ApplicationGroup selectedGroup = null;
            ColumnView gridView = m_View.AppGroupsControl.MainView as ColumnView;
            if (gridView != null)
            {
                // Only the first selected row is used, so with several rows selected the result
                // depends on selection order.
                int[] selectedIndices = gridView.GetSelectedRows();
                if (selectedIndices.Length != 0)
                {
                    try
                    {
                        selectedGroup =
                            m_bindableSource[gridView.GetDataSourceRowIndex(selectedIndices[0])];
                    }
                    catch (ArgumentOutOfRangeException) { }
                }
            }
            return selectedGroup;
        }

        private void ShowGroupsContextMenu(int xPosition, int yPosition)
        {
            GridHitInfo gridHitInfo = m_View.AppGroupsControl.MainView.CalcHitInfo(new Point(xPosition, yPosition)) as GridHitInfo;
            // A click away from any row shows the menu that offers only adding a group.
            if (gridHitInfo.RowHandle == GridControl.InvalidRowHandle)
            {
                m_contextMenuNoSelection.Show(m_View.AppGroupsControl, new Point(xPosition, yPosition));
            }
            else
            {
                // The menu reflects the current selection, not the clicked row; if nothing
                // resolves to a group, no menu appears.
                ApplicationGroup selectedGroup = GetSelectedApplicationGroup();
                if (selectedGroup != null)
                {
                    // Overrides the rescan state for the group that was resolved, so the menu
                    // matches the group it acts on.
                    bool hasSignatures = selectedGroup.SignatureFiles.Count > 0;
                    m_commandRescanAllSignatures.Enabled = hasSignatures;
                    m_contextMenuGroups.Show(m_View.AppGroupsControl, new Point(xPosition, yPosition));
                }
            }
        }

        private void WireContextMenus()
        {
            // Both menus reuse the ribbon's command objects, so they share the same handlers and
            // Enabled flags.
            m_contextMenuNoSelection = new ContextCommandSet(GetType().Name + "signatureGroupsNoSelectionContextMenu");
            m_contextMenuNoSelection.Add(m_commandAddGroup);

            m_contextMenuGroups = new ContextCommandSet(GetType().Name + "signatureGroupsContextMenu");
            m_contextMenuGroups.Add(m_commandAddGroup);
            m_contextMenuGroups.Add(m_commandRescanAllSignatures);
            m_contextMenuGroups.Add(m_commandRemoveGroup);
        }

        #endregion Private implementation
    }
}
