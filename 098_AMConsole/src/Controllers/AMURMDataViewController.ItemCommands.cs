/*
 * Runs the item commands of the URM data view: ribbon buttons, edit commands and clicks in the
 * applications grid are routed to Internal* methods. These methods read the current selection
 * through GetApplicationSelectedItems, GetSelfElevationSelectedItems or
 * GetComponentSelectedItemsForDelete. They pass it, with m_config and data, to helper classes that
 * show the add, edit and rescan dialogs. Which grid a command acts on is decided by which grid
 * control has focus or which tab page is selected. Changes are wrapped in TransactionManager
 * BeginTransaction and then Commit or Rollback. SetupApplicationGrid builds the grouped
 * applications grid over applicationBindableSource, which the remove command also edits directly.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using AM;
using AM.Language;
using AMConsole.Help;
using AMConsole.Helper_Classes;
using AMConsole.Properties;
using AMConsole.Utilities;
using AMConsole.Views;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraTab;
using UIFramework;
using UIFramework.Controllers;
using UIFramework.Ribbons;
using UIFramework.Ribbons.Command;
using Resources = AMConsole.Properties.Resources;

namespace AMConsole.Controllers
{
    /// <summary>
    /// Handles the common ruleset data.
    /// </summary>
    public partial class AMURMDataViewController : BaseGridViewController, ISetItemFocus, IHelpTopicSource, IGridUpdateHelper,
                                           IACEventDragDropHandler
    {
        /// <summary>
        /// Edits the selected URM item.
        /// </summary>
        private void EditSelectedUrmItem(RuleItemDialogTab tab)
        {
            // The hit test below uses the live mouse position, not event arguments, so the outcome
            // depends on where the pointer is when this runs. If the grid or its main view is not
            // a GridView, the hit test is skipped and the edit goes ahead.
            GridControl galGrid = m_view.ApplicationGridViewControl;
            if (galGrid != null)
            {
                GridView galView = galGrid.MainView as GridView;
                if (galView != null)
                {
                    // Control.MousePosition is in screen coordinates, so it is converted to grid
                    // client coordinates before CalcHitInfo.
                    GridHitInfo hitInfo = galView.CalcHitInfo(m_view.ApplicationGridViewControl.PointToClient(Control.MousePosition));
                    if (hitInfo.InColumnPanel && hitInfo.Column != null)
                    {
                        // A click on the column header panel best-fits that column's width.
                        // Because the header panel is not a row, the check below then returns
                        // without editing.
                        hitInfo.Column.BestFit();
                    }

                    // Only a pointer over a data row or one of its cells lets the edit continue;
                    // group rows, empty space and headers stop here.
                    if (!hitInfo.InRow && !hitInfo.InRowCell)
                    {
                        return;
                    }
                }
            }

            // Only a single selected item opens an editor; an empty or multiple selection does
            // nothing. The editor is chosen by the runtime type of the wrapped Application. A type
            // not listed here gets no action.
            List<URMRuleItem> selectedApplicationList;
            GetApplicationSelectedItems(out selectedApplicationList);

            if (selectedApplicationList.Count == 1)
            {
                if (selectedApplicationList[0].Application is File)
                {
                    // The tab is passed through so the dialog can open on the page named by the
                    // clicked infolink; the signature editor takes no tab.
                    InternalEditFile(tab);
                }
                else if (selectedApplicationList[0].Application is SignatureFile)
                {
                    InternalEditSignature();
                }
                else if (selectedApplicationList[0].Application is Folder)
                {
                    InternalEditFolder(tab);
                }
                else if (selectedApplicationList[0].Application is ApplicationGroupReference)
                {
                    // Group references open the shared add/edit group dialog rather than a
                    // per-item editor.
                    InternalUpdateURMApplicationGroups();
                }
            }
        }

        #region Handle URM Related Events

        /// <summary>
        /// Calls the <see cref="AMURMDataViewController.InternalAddFile"/> when the add file clicked.
        /// </summary>
        private void On_bbiAddFile_Click(object sender, EventArgs e)
        {
            InternalAddFile();
        }

        /// <summary>
        /// Calls the <see cref="AMURMDataViewController.InternalAddSignature"/> when the add sig file clicked.
        /// </summary>
        private void On_bbiAddSignature_Click(object sender, EventArgs e)
        {
            InternalAddSignature();
        }

        /// <summary>
        /// Calls the <see cref="AMURMDataViewController.InternalAddFolder"/> when the add folder clicked.
        /// </summary>
        private void On_bbiAddFolder_Click(object sender, EventArgs e)
        {
            InternalAddFolder();
        }

        /// <summary>
        /// Calls the <see cref="AMURMDataViewController.InternalUpdateURMApplicationGroups"/> when the add ap group is clicked.
        /// </summary>
        private void On_bbiAddAppGroup_Click(object sender, EventArgs e)
        {
            // The same method serves both adding and editing application groups.
            InternalUpdateURMApplicationGroups();
        }
        
        /// <summary>
        /// Calls the <see cref="AMURMDataViewController.InternalAddWellKnownApplet"/> when the add well known applet clicked.
        /// </summary>
        private void On_bbiAddControlPanelApplet_Click(object sender, EventArgs e)
        {
            InternalAddWellKnownApplet();
        }

        /// <summary>
        /// Calls the <see cref="AMConsole.Utilities.APSignatureHelpers"/> when the sig is rescanned.
        /// </summary>
        private void OnRescanSignature(object sender, EventArgs e)
        {
            // The choice is made by the selected tab page, not by focus. With any other tab
            // selected, such as components, nothing is rescanned.
            if (m_view.tabControlURM.SelectedTabPage == m_view.tabSelfElevation)
            {
                InternalRescanSignatureSelfElevationGrid();
            }
            else if (m_view.tabControlURM.SelectedTabPage == m_view.tabURMApplications)
            {
                InternalRescanSignatureApplicationGrid();
            }
        }

        /// <summary>
        /// Calls the <see cref="AMURMDataViewController.InternalEditFile"/> when edit the dialog is opened.
        /// </summary>
        private void OnEditFileCommand(object sender, EventArgs e)
        {
            // Ribbon commands have no clicked cell to name a tab, so the dialog opens on its
            // default tab.
            InternalEditFile(RuleItemDialogTab.Default);
        }

        /// <summary>
        /// Calls the <see cref="AMURMDataViewController.InternalEditFolder"/> when folder dialog is opened.
        /// </summary>
        private void OnEditFolderCommand(object sender, EventArgs e)
        {
            InternalEditFolder(RuleItemDialogTab.Default);
        }

        /// <summary>
        /// Calls the <see cref="AMURMDataViewController.InternalEditSignature"/> when sigature dialog is opened.
        /// </summary>
        private void OnEditSignatureCommand(object sender, EventArgs e)
        {
            InternalEditSignature();
        }

        /// <summary>
        /// Calls the <see cref="AMURMDataViewController.InternalEditWellKnownControlPanelApplet"/> when well known dialog is opened.
        /// </summary>
        private void OnEditWellKnownAppletCommand(object sender, EventArgs e)
        {
            InternalEditWellKnownControlPanelApplet();
        }

        /// <summary>
        /// Removes the selected items from the focused grid or selected tab.
        /// </summary>
        private void OnRemoveItemClick(object sender, EventArgs e)
        {
            // The checks run in order: a focused applications grid wins, then a selected
            // components tab, then a focused self-elevation grid. When none of these match, system
            // controls are removed, including on the applications tab while its grid lacks focus.
            if (m_view.ApplicationGridViewControl.Focused)
            {
                InternalRemoveApplicationItem();
            }
            else if (m_view.tabURMComponents == m_view.tabControlURM.SelectedTabPage)
            {
                InternalRemoveComponentItem();
            }
            else if (m_view.selfElevationGridControl.Focused)
            {
                InternalRemoveSelfElevationItem();
            }
            else
            {
                InternalRemoveSystemControls();
            }
        }

        /// <summary>
        /// Calls <see cref="InternalReplaceEnvVarsApplicationGrid" /> or <see cref="InternalReplaceEnvVarsSelfElevationGrid" /> for the focused grid.
        /// </summary>
        private void OnReplaceEnvVars(object sender, EventArgs e)
        {
            // When neither grid has focus, nothing happens.
            if (m_view.ApplicationGridViewControl.Focused)
            {
                InternalReplaceEnvVarsApplicationGrid();
            }
            else if (m_view.selfElevationGridControl.Focused)
            {
                InternalReplaceEnvVarsSelfElevationGrid();
            }
        }        
        
        /// <summary>
        /// Each selected File or Folder item is switched between forms. A path starting with % is
        /// expanded to a literal path; any other path is passed to the helper, which may put an
        /// environment variable in its place. Other application types are skipped. Each item gets
        /// its own transaction, so a failure or clash on one item leaves earlier items changed.
        /// </summary>
        private void InternalReplaceEnvVarsApplicationGrid()
        {
            List<URMRuleItem> selectedApplicationList;
            GetApplicationSelectedItems(out selectedApplicationList);

            // One helper instance serves the whole loop for the replace direction; the expand
            // direction uses a static call.
            AM.Dialogs.ReplaceEnvironmentVariablesHelper replaceEnvVarsHelper = new AM.Dialogs.ReplaceEnvironmentVariablesHelper();

            // Set by any item that hits a key clash, so at most one message box is shown, after
            // every item has been tried.
            bool shouldReportOnDuplicates = false;

            foreach (URMRuleItem urmRuleItem in selectedApplicationList)
            {
                if (urmRuleItem.Application is File)
                {
                    File file = urmRuleItem.Application as File;
                    try
                    {
                        // The transaction is opened before the path check, so every branch below
                        // must end it with Commit or Rollback.
                        urmRuleItem.TransactionManager.BeginTransaction();

                        // Ordinal check on the first character. For example,
                        // "%ProgramFiles%\app.exe" takes the expand branch, while
                        // "C:\Tools\app.exe" takes the replace branch.
                        if (file.Path.StartsWith("%", StringComparison.Ordinal))
                        {
                            string newPath = null;
                            if (AM.Dialogs.ReplaceEnvironmentVariablesHelper.ExpandEnvironmentVariableToPath(file.Path, out newPath))
                            {
                                file.Path = newPath;
                                // For files, KeyPath is refreshed from CommandLine after the new
                                // Path is set. This keeps the rule item's key in step with the
                                // changed file; folders use newPath directly.
                                urmRuleItem.KeyPath = file.CommandLine;
                                urmRuleItem.TransactionManager.Commit();
                            }
                            else
                            {
                                // When the helper reports no change, the open transaction is
                                // rolled back so the item stays unchanged.
                                urmRuleItem.TransactionManager.Rollback();
                            }

                        }
                        else
                        {
                            string newPath = null;
                    
                            if (replaceEnvVarsHelper.ReplacePathWithEnvironmentVariable(file.Path, out newPath))
                            {
                                file.Path = newPath;
                                urmRuleItem.KeyPath = file.CommandLine;
                                urmRuleItem.TransactionManager.Commit();
                            }
                            else
                            {
                                urmRuleItem.TransactionManager.Rollback();
                            }
                        }
                    }
                    catch (ValroTro.Aom.AomMapClashingKeyException)
                    {
                        // A clashing-key exception from any step inside the try rolls back only
                        // this item's transaction and marks that the duplicate message is needed.
                        shouldReportOnDuplicates = true;
                        urmRuleItem.TransactionManager.Rollback();
                    }
                }
                else if (urmRuleItem.Application is Folder)
                {
                    // Same two-way logic as for files, but KeyPath takes the new folder path
                    // itself.
                    Folder folder = urmRuleItem.Application as Folder;

                    try
                    {
                        urmRuleItem.TransactionManager.BeginTransaction();

                        if (folder.Path.StartsWith("%", StringComparison.Ordinal))
                        {
                            string newPath = null;

                            if (AM.Dialogs.ReplaceEnvironmentVariablesHelper.ExpandEnvironmentVariableToPath(folder.Path, out newPath))
                            {
                                folder.Path = newPath;
                                urmRuleItem.KeyPath = newPath;
                                urmRuleItem.TransactionManager.Commit();
                            }
                            else
                            {
                                urmRuleItem.TransactionManager.Rollback();
                            }

                        }
                        else
                        {
                            string newPath = null;

                            if (replaceEnvVarsHelper.ReplacePathWithEnvironmentVariable(folder.Path, out newPath))
                            {
                                folder.Path = newPath;
                                urmRuleItem.KeyPath = newPath;
                                urmRuleItem.TransactionManager.Commit();
                            }
                            else
                            {
                                urmRuleItem.TransactionManager.Rollback();
                            }
                        }
                    }
                    catch (ValroTro.Aom.AomMapClashingKeyException)
                    {
                        shouldReportOnDuplicates = true;
                        urmRuleItem.TransactionManager.Rollback();
                    }
                }
            }

            if (shouldReportOnDuplicates)
            {
                // The message is shown once for all clashing items together, with a Stop icon and
                // only an OK button.
                string msgTxt = Phrase.APEnvVarItemAlreadyExists;
                string msgCaption = Resources.APItemDuplicateFoundCaption;
                DevExpress.XtraEditors.XtraMessageBox.Show(m_view, msgTxt, msgCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

       
        /// <summary>
        /// The self-elevation version of the path switch. Selected items are RuleItems themselves,
        /// not URMRuleItem wrappers, so each item's own TransactionManager is used and there is no
        /// KeyPath to keep in step.
        /// </summary>
        private void InternalReplaceEnvVarsSelfElevationGrid()
        {
            List<RuleItem> selectedApplicationList;
            GetSelfElevationSelectedItems(out selectedApplicationList);

            AM.Dialogs.ReplaceEnvironmentVariablesHelper replaceEnvVarsHelper = new AM.Dialogs.ReplaceEnvironmentVariablesHelper();

            bool shouldReportOnDuplicates = false;

            foreach (RuleItem ruleItem in selectedApplicationList)
            {
                if (ruleItem is File)
                {
                    File file = ruleItem as File;

                    try
                    {
                        // A separate transaction per file keeps one item's rollback from undoing
                        // the others.
                        file.TransactionManager.BeginTransaction();
                        // A leading % means the path already holds a variable and is expanded;
                        // otherwise the helper tries to substitute one.
                        if (file.Path.StartsWith("%", StringComparison.Ordinal))
                        {
                            string newPath = null;

                            if (AM.Dialogs.ReplaceEnvironmentVariablesHelper.ExpandEnvironmentVariableToPath(file.Path, out newPath))
                            {
                                file.Path = newPath;
                                file.TransactionManager.Commit();
                            }
                            else
                            {
                                file.TransactionManager.Rollback();
                            }

                            
                        }
                        else
                        {
                            string newPath = null;

                            if (replaceEnvVarsHelper.ReplacePathWithEnvironmentVariable(file.Path, out newPath))
                            {
                                file.Path = newPath;
                                file.TransactionManager.Commit();
                            }
                            else
                            {
                                file.TransactionManager.Rollback();
                            }
                        }

                    }
                    catch (ValroTro.Aom.AomMapClashingKeyException)
                    {
                        shouldReportOnDuplicates = true;
                        file.TransactionManager.Rollback();
                    }
                    // Skips the Folder handling below once a File has been handled.
                    continue;
                }

                // The as-cast yields null for anything that is neither File nor Folder, so such
                // items are skipped.
                Folder folder = ruleItem as Folder;
                if (folder != null)
                {
                    try
                    {
                        // The folder branch matches the file branch: one transaction per folder,
                        // committed only when the helper produced a new path.
                        folder.TransactionManager.BeginTransaction();

                        if (folder.Path.StartsWith("%", StringComparison.Ordinal))
                        {
                            string newPath = null;

                            if (AM.Dialogs.ReplaceEnvironmentVariablesHelper.ExpandEnvironmentVariableToPath(folder.Path, out newPath))
                            {
                                folder.Path = newPath;
                                folder.TransactionManager.Commit();
                            }
                            else
                            {
                                folder.TransactionManager.Rollback();
                            }
                            
                        }
                        else
                        {
                            string newPath = null;
                            if (replaceEnvVarsHelper.ReplacePathWithEnvironmentVariable(folder.Path, out newPath))
                            {
                                folder.Path = newPath;
                                folder.TransactionManager.Commit();
                            }
                            else
                            {
                                folder.TransactionManager.Rollback();
                            }
                        }
                    }
                    catch (ValroTro.Aom.AomMapClashingKeyException)
                    {
                        shouldReportOnDuplicates = true;
                        folder.TransactionManager.Rollback();
                    }
                }
            }

            // One combined duplicate message after the loop, as in the applications version.
            if (shouldReportOnDuplicates)
            {
                string msgTxt = Phrase.APEnvVarItemAlreadyExists;
                string msgCaption = Resources.APItemDuplicateFoundCaption;
                DevExpress.XtraEditors.XtraMessageBox.Show(m_view, msgTxt, msgCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }


        /// <summary>
        /// Creates a new file by calling the <see cref="AMConsole.Utilities.APItemHelpers"/> when the file has been loaded.
        /// </summary>
        private void InternalAddFile()
        {
            GetDefaultPolicyReference();

            // The new entry goes into this rule's URM file collection, and the configured URM
            // policies are offered. When the helper returns null, the grid selection is left as it
            // was.
            URMRuleItemPolicy addedFile = APItemHelpers.AddUrmFile(m_view, data.UserRightsRules.URMFiles, m_config.URMPolicies);
            if (addedFile != null)
            {
                // The newly added entry is selected so the user sees where it landed in the
                // grouped grid.
                SelectApplicationRuleItem(addedFile);
            }
        }

        /// <summary>
        /// Creates a new signature by calling the <see cref="AMConsole.Utilities.APItemHelpers"/>.
        /// </summary>
        private void InternalAddSignature()
        {
            // Unlike the file and folder adds, the whole m_config is passed here as well.
            URMRuleItemPolicy addedSignature = APItemHelpers.AddUrmSignature(m_view, data.UserRightsRules.URMSignatures, m_config.URMPolicies, m_config);
            if (addedSignature != null)
            {
                SelectApplicationRuleItem(addedSignature);
            }
        }

        /// <summary>
        /// Creates a new folder by calling the <see cref="AMConsole.Utilities.APItemHelpers"/>.
        /// </summary>
        private void InternalAddFolder()
        {
            // A non-null result is selected in the grid, as with files and signatures.
            URMRuleItemPolicy addedFolder = APItemHelpers.AddUrmFolder(m_view, data.UserRightsRules.URMFolders, m_config.URMPolicies);
            if (addedFolder != null)
            {
                SelectApplicationRuleItem(addedFolder);
            }
        }

        /// <summary>
        /// Create or Edit App Group by calling the <see cref="AMConsole.Utilities.APGroupItemHelpers"/> when the Application group is loaded.
        /// </summary>
        private void InternalUpdateURMApplicationGroups()
        {
            // The helper gets the rule name, the configuration-wide application groups and this
            // rule's group references, so one call covers both adding and editing.
            URMRuleItem addedapp = APGroupItemHelpers.UrmAddEditGroups(m_view, data.Name, m_config.ApplicationGroups, data.UserRightsRules.URMApplicationGroups, m_config.URMPolicies);
            if (addedapp != null)
            {
                SelectApplicationRuleItem(addedapp);
            }
        }

        /// <summary>
        /// Edits the well known control panel app by calling the <see cref="AMURMDataViewController.InternalAddWellKnownApplet"/> when the ControlPanelApplet is loaded.
        /// </summary>
        private void InternalEditWellKnownControlPanelApplet()
        {
            // Editing reuses the add path, and no selection is read here.
            InternalAddWellKnownApplet();
        }

        /// <summary>
        /// Edits a self elevation folder by calling the <see cref="AMConsole.Utilities.APFolderItemHelpers"/>.
        /// </summary>
        /// <param name="folder"></param>
        /// <param name="tab"></param>
        public void InternalEditSelfElevationFolder(Folder folder, RuleItemDialogTab tab)
        {
            // The single folder is wrapped in a list because the helper edits lists.
            // APItemListType tells it the item belongs to the self-elevation list.
            List<RuleItem> ruleItems = new List<RuleItem>();
            ruleItems.Add(folder);
            APFolderItemHelpers.EditFolder(View, APItemListType.URMSelfElevationItems, ruleItems, tab);
        }

        /// <summary>
        /// Edits a self elevation file by calling the <see cref="AMConsole.Utilities.APItemHelpers"/>.
        /// </summary>
        /// <param name="file"></param>
        /// <param name="tab"></param>
        private void InternalEditSelfElevationFile(File file, RuleItemDialogTab tab)
        {
            var ruleItems = new List<RuleItem>();
            ruleItems.Add(file);
            // The supported self-elevation item settings from the configuration are handed to the
            // file editor.
            APItemHelpers.EditFiles(View, APItemListType.URMSelfElevationItems, ruleItems, tab, m_config.SupportedSelfElevationItems);
        }

        /// <summary>
        /// Edits the file by calling a new file create using the <see cref="AMConsole.Utilities.APItemHelpers"/> when the file is loaded.
        /// </summary>
        /// <param name="tab"></param>
        private void InternalEditFile(RuleItemDialogTab tab)
        {
            List<URMRuleItem> selectedApplicationList;
            GetApplicationSelectedItems(out selectedApplicationList);
            // The whole selection is passed. From OnEditFileCommand this can be several items,
            // although EditSelectedUrmItem only gets here with one.
            APItemHelpers.EditUrmFile(View, selectedApplicationList, m_config.URMPolicies, tab);
        }

        /// <summary>
        /// Edits the file by calling a new signature create using the <see cref="AMConsole.Utilities.APItemHelpers"/> when the signaure is loaded.
        /// </summary>
        private void InternalEditSignature()
        {
            List<URMRuleItem> selectedApplicationList;
            GetApplicationSelectedItems(out selectedApplicationList);
            APItemHelpers.EditUrmSignature(View, selectedApplicationList, m_config.URMPolicies, m_config);
        }

        /// <summary>
        /// Edits the signature file by calling a new signature for self ele using the <see cref="AMConsole.Utilities.APItemHelpers"/> when the signaure is loaded.
        /// </summary>
        /// <param name="sigFile"></param>
        public void InternalEditSelfElevationSignature(SignatureFile sigFile)
        {
            List<RuleItem> ruleItems = new List<RuleItem>();
            ruleItems.Add(sigFile);
            // Unlike the other self-elevation edits, no view is passed and the tab is fixed to
            // Default.
            APItemHelpers.EditSignatureFile(APItemListType.URMSelfElevationItems, ruleItems, RuleItemDialogTab.Default, m_config);
        }

        /// <summary>
        /// Edits the folder by calling a new folder create using the <see cref="AMConsole.Utilities.APItemHelpers"/> when the folder is loaded.
        /// </summary>
        /// <param name="tab"></param>
        private void InternalEditFolder(RuleItemDialogTab tab)
        {
            List<URMRuleItem> selectedApplicationList;
            GetApplicationSelectedItems(out selectedApplicationList);
            // As with files, every selected URM item is passed to the folder editor along with the
            // URM policies.
            APItemHelpers.EditUrmFolder(m_view, selectedApplicationList, m_config.URMPolicies, tab);
        }

        /// <summary>
        /// Rescans the signature from a file by calling the <see cref="AMConsole.Utilities.APSignatureHelpers"/> when the sig is rescanned.
        /// </summary>
        private void InternalRescanSignatureApplicationGrid()
        {
            // Scan takes a map from a description to the items to scan. Here it has one entry,
            // whose key is a display phrase built from the rule type and data.Name.
            Dictionary<string, List<RuleItem>> signatureFiles = new Dictionary<string, List<RuleItem>>();
            List<URMRuleItem> selectedApplicationList;
            GetApplicationSelectedItems(out selectedApplicationList);
            List<RuleItem> applications = new List<RuleItem>();
            foreach (URMRuleItem urmRuleItem in selectedApplicationList)
            {
                // The URMRuleItem wrappers are unwrapped so the scan works on the underlying rule
                // items.
                applications.Add(urmRuleItem.Application);
            }
            signatureFiles.Add(Phrase.SignatureRescanUrmApps(APSignatureHelpers.AomRuleTypeToDisplayName(data), data.Name), applications);

            // Navigation bar signature updates are suspended for the duration of the scan and
            // resumed after it. The scan runs under data's transaction manager with the configured
            // default signature algorithm.
            AMNavBarController.Current.SuspendUpdateForSignatures();
            APSignatureHelpers.Scan(signatureFiles, data.TransactionManager, m_config.DefaultRules.SignatureAlgorithmDefault);
            AMNavBarController.Current.ResumeUpdateForSignatures();
        }

        /// <summary>
        /// Rescans the self ele signature by calling the <see cref="AMConsole.Utilities.APSignatureHelpers"/> when the sign is rescanned.
        /// </summary>
        private void InternalRescanSignatureSelfElevationGrid()
        {
            Dictionary<string, List<RuleItem>> signatureFiles = new Dictionary<string, List<RuleItem>>();
            List<RuleItem> selectedApplicationList;
            GetSelfElevationSelectedItems(out selectedApplicationList);

            // Self-elevation selections are already RuleItems, so the list is passed without
            // unwrapping.
            signatureFiles.Add(Phrase.SignatureRescanUrmSelfElevation(APSignatureHelpers.AomRuleTypeToDisplayName(data), data.Name), selectedApplicationList);

            AMNavBarController.Current.SuspendUpdateForSignatures();
            APSignatureHelpers.Scan(signatureFiles, data.TransactionManager, m_config.DefaultRules.SignatureAlgorithmDefault);
            AMNavBarController.Current.ResumeUpdateForSignatures();
        }

        /// <summary>
        /// Deletes the selected application items after confirmation.
        /// </summary>
        private void InternalRemoveApplicationItem()
        {
            // With an empty selection nothing happens, and the remove command's enabled state is
            // not touched.
            List<URMRuleItem> selectedApplicationList;
            GetApplicationSelectedItems(out selectedApplicationList);
            if (selectedApplicationList.Count > 0)
            {
                string infoText = string.Empty;
                string infoCaption = Phrase.RemoveItemsCaption;
                if (selectedApplicationList.Count == 1)
                {
                    // For one item the prompt names it: its path, the path and arguments for a
                    // signature, or the group name for a group reference. For example, path
                    // "C:\app.exe" with arguments "-x" is shown as "C:\app.exe -x". If the
                    // Application is null, the prompt text stays empty but is still shown.
                    if (selectedApplicationList[0].Application != null)
                    {
                        string itemName = selectedApplicationList[0].Application.Path;
                        if (selectedApplicationList[0].Application is SignatureFile)
                        {
                            SignatureFile sigFile = selectedApplicationList[0].Application as SignatureFile;
                            itemName = string.Format(CultureInfo.InvariantCulture, "{0} {1}", sigFile.Path, sigFile.Arguments);
                        }
                        else if (selectedApplicationList[0].Application is ApplicationGroupReference)
                        {
                            itemName = (selectedApplicationList[0].Application as ApplicationGroupReference).Group;
                        }
                        infoText = Phrase.RemoveSelectedItemText(itemName);
                    }
                }
                else
                {
                    infoText = Phrase.RemoveSelectedItemsText;
                }

                // Removal happens only on a Yes answer.
                if (XtraMessageBox.Show(m_view, infoText, infoCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // A single item gets a transaction description that fits its type, and a type
                    // not matched below gets an undescribed transaction. Several items share one
                    // generic description.
                    int selectedItemsCount = selectedApplicationList.Count;
                    if (selectedItemsCount == 1)
                    {
                        RuleItem ruleItem = selectedApplicationList[0].Application;
                        if (ruleItem is SignatureFile)
                        {
                            data.TransactionManager.BeginTransaction(Phrase.RemoveSignatureForText(ruleItem.Path));
                        }
                        else if (ruleItem is File)
                        {
                            string transactionMessage = Phrase.RemoveURMFileTransactionText(ruleItem.Path);
                            data.TransactionManager.BeginTransaction(transactionMessage);
                        }
                        else if (ruleItem is Folder)
                        {
                            string transactionMessage = Phrase.RemoveURMFolderTransactionText(ruleItem.Path);
                            data.TransactionManager.BeginTransaction(transactionMessage);
                        } 
                        else
                        {
                            ApplicationGroupReference grpRef = ruleItem as ApplicationGroupReference;
                            if (grpRef != null)
                            {
                                string transactionMessage = Phrase.RemoveURMGroupTransactionText(grpRef.Group);
                                data.TransactionManager.BeginTransaction(transactionMessage);
                            }
                            else
                            {
                                data.TransactionManager.BeginTransaction();
                            }
                        }
                    }
                    else
                    {
                        data.TransactionManager.BeginTransaction(Phrase.RemoveURMApplicationItemsTransaction);
                    }

                    // All removals happen inside one transaction and are committed together.
                    for (int i = 0; i < selectedItemsCount; i++)
                    {
                        applicationBindableSource.Remove(selectedApplicationList[i]);
                    }

                    data.TransactionManager.Commit();

                    // The grid is refreshed after the commit so removed rows disappear. If rows
                    // remain, selection and focus move to row handle 0.
                    m_view.ApplicationGridViewControl.RefreshDataSource();

                    if (applicationBindableSource.Count > 0)
                    {
                        m_view.ApplicationGridView.ClearSelection();
                        m_view.ApplicationGridView.SelectRow(0);
                        m_view.ApplicationGridView.FocusedRowHandle = 0;
                    }
                }

                // This runs after either answer, so the remove command stays enabled only while
                // the applications source still has items.
                cmdRemoveURMItem.Enabled = (applicationBindableSource.Count > 0);
            }
        }

        /// <summary>
        /// Deletes the selected component items after confirmation.
        /// </summary>
        private void InternalRemoveComponentItem()
        {
            // Component selection comes from the delete-specific getter, and an empty result does
            // nothing.
            List<URMRuleItem> selectedComponentList;
            GetComponentSelectedItemsForDelete(out selectedComponentList);

            if (selectedComponentList.Count > 0)
            {
                string infoText;
                string infoCaption = Phrase.RemoveItemsCaption;

                if (selectedComponentList.Count == 1)
                {
                    // The prompt normally names the item by its KeyPath. For a well-known control
                    // panel applet, GetAppletData overwrites itemName with the display name looked
                    // up from ControlPanelId, and its other two outputs are not used.
                    string itemName = selectedComponentList[0].KeyPath;
                    if (selectedComponentList[0].Application is WellKnownControlPanelApplet)
                    {
                        string pathToApplet;
                        string cplApplet;
                        AM.Dialogs.ControlPanelAppletHelper.GetAppletData((selectedComponentList[0].Application as WellKnownControlPanelApplet).ControlPanelId, out itemName, out pathToApplet, out cplApplet);
                    }

                    infoText = Phrase.RemoveSelectedItemText(itemName);
                }
                else
                {
                    infoText = Phrase.RemoveSelectedItemsText;
                }

                if (XtraMessageBox.Show(m_view, infoText, infoCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    int selectedItemCount = selectedComponentList.Count;
                    if (selectedItemCount == 1)
                    {
                        // The applet's display name is looked up again to describe the
                        // transaction. Other single components get an undescribed transaction.
                        if (selectedComponentList[0].Application is WellKnownControlPanelApplet)
                        {
                            string displayName;
                            string pathToApplet;
                            string cplApplet;
                            AM.Dialogs.ControlPanelAppletHelper.GetAppletData((selectedComponentList[0].Application as WellKnownControlPanelApplet).ControlPanelId, out displayName, out pathToApplet, out cplApplet);

                            string transactionMessage = Phrase.RemoveControlPanelAppletTransactionText(displayName);
                            data.TransactionManager.BeginTransaction(transactionMessage);
                        }
                        else
                        {
                            data.TransactionManager.BeginTransaction();
                        }
                    }
                    else
                    {
                        data.TransactionManager.BeginTransaction(Phrase.RemoveComponentItemsTransactionText);
                    }

                    // The components are removed from componentBindableSource under one
                    // transaction and committed together.
                    for (int i = 0; i < selectedItemCount; i++)
                    {
                        componentBindableSource.Remove(selectedComponentList[i]);
                    }

                    data.TransactionManager.Commit();
                }

                // The remove command's state follows the number of components left, after either
                // answer.
                cmdRemoveURMItem.Enabled = (componentBindableSource.Count > 0);
            }
        }

        /// <summary>
        /// Creates a columnn with the specified rule item details.
        /// </summary>
        private static APItemColumnDefinition CreateRuleItemTypeColumn()
        {
            // The field name and caption are both "RuleItemType" and the width is 80.
            // SetupApplicationGrid adds this column first, so it becomes the sort and grouping
            // column.
            return new APItemColumnDefinition("RuleItemType", "RuleItemType", 80);
        }

        /// <summary>
        /// Sets up the grid where the URM policies are set.
        /// </summary>
        private void SetupApplicationGrid()
        {
            // Existing columns are cleared first, so the grid is rebuilt from the definitions
            // below.
            ColumnView columnView = m_view.ApplicationGridViewControl.MainView as ColumnView;
            columnView.Columns.Clear();

            // The definitions are added in display order, and each column's VisibleIndex is later
            // taken from its position here, from 0 to 3.
            APItemColumnDefinitionCollection columnDefinition = new APItemColumnDefinitionCollection();
            columnDefinition.Add(CreateRuleItemTypeColumn());
            columnDefinition.Add(new APItemColumnDefinition("CustomPath", Phrase.ItemText, 300));
            columnDefinition.Add(new APItemColumnDefinition("URMPolicy", Phrase.Policy, 230));
            columnDefinition.Add(new APItemColumnDefinition("CustomDescription", Phrase.DescriptionText, 100));

            AddComboItems();

            foreach (APItemColumnDefinition item in columnDefinition)
            {
                GridColumn column = columnView.Columns.AddField(item.FieldName);
                column.MinWidth = 150;

                // All columns are read only
                item.AllowEdit = false;

                // Each column is unbound, and its values come from
                // ApplicationColumnView_CustomUnboundColumnData. RuleItemType holds integers and
                // the other three hold strings. Field names are compared without regard to case.
                if (string.Compare(item.FieldName, "RuleItemType", true, CultureInfo.CurrentCulture) == 0)
                {
                    column.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
                }
                else if (string.Compare(item.FieldName, "URMPolicy", true, CultureInfo.CurrentCulture) == 0)
                {
                    column.UnboundType = DevExpress.Data.UnboundColumnType.String;
                }
                else if (string.Compare(item.FieldName, "CustomPath", true, CultureInfo.CurrentCulture) == 0)
                {
                    column.UnboundType = DevExpress.Data.UnboundColumnType.String;
                }
                else if (string.Compare(item.FieldName, "CustomDescription", true, CultureInfo.CurrentCulture) == 0)
                {
                    column.UnboundType = DevExpress.Data.UnboundColumnType.String;
                }

                column.VisibleIndex = columnDefinition.IndexOf(item);
                column.Caption = item.Caption;
                column.Width = item.Width;
                // AllowEdit was set to false just above, so every column is read-only.
                column.OptionsColumn.AllowEdit = item.AllowEdit;
                // Columns whose definition is marked Fixed are pinned to the left edge.
                column.Fixed = item.Fixed ? FixedStyle.Left : FixedStyle.None;
                column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
            }

            ((GridViewCustomized)this.m_view.ApplicationGridViewControl.MainView).RowCellClick += new RowCellClickEventHandler(ApplicationGridView_RowCellClick);
            // Supplies the values of the unbound columns defined above.
            columnView.CustomUnboundColumnData += new CustomColumnDataEventHandler(ApplicationColumnView_CustomUnboundColumnData);

            GridView gridView = m_view.ApplicationGridViewControl.MainView as GridView;
            // With GroupCount 1, the first sorted column is the grouping column. The sort added
            // next on Columns[0] (RuleItemType, ascending) therefore groups rows by item type, and
            // group rows and headers are custom-drawn.
            gridView.GroupCount = 1;
            gridView.SortInfo.AddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(columnView.Columns[0], DevExpress.Data.ColumnSortOrder.Ascending) });
            gridView.CustomDrawGroupRow += new RowObjectCustomDrawEventHandler(ApplicationGridView_CustomDrawGroupRow);
            gridView.CustomDrawColumnHeader += new ColumnHeaderCustomDrawEventHandler(ApplicationGridView_CustomDrawColumnHeader);

            // The data source is bound only after the columns, grouping and handlers are in place.
            m_view.ApplicationGridViewControl.DataSource = applicationBindableSource;
            gridView.OptionsView.ColumnAutoWidth = true;

            m_view.ApplicationGridViewControl.Resize += new EventHandler(this.ApplicationGridViewControl_Resize);
            // All groups are expanded so every item is visible when the grid is first shown.
            gridView.ExpandAllGroups();
        }

        /// <summary>
        /// Only left clicks count, and only on the policy and item path columns. If the controller
        /// finds an infolink at the click position, the item is edited on the dialog tab that
        /// infolink names; clicks elsewhere in those cells do nothing.
        /// </summary>
        private void ApplicationGridView_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            if (e.Column.Name == "colURMPolicy" || e.Column.Name == "colCustomPath")
            {
                Infolink infoLink = this.m_applicationsGridController.FindInfolink(e.Column.Name, e.RowHandle, e.Location);
                if (infoLink != null)
                {
                    EditSelectedUrmItem(infoLink.DialogTab);
                }
            }
        }

        #endregion Handle URM Related Events
    }
}
