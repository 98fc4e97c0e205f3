/*
 * Drives the grid view that lists and edits one process rule's items: files, folders, signature
 * files and application group references. WireRibbon has to run first, because it creates the
 * ribbon and context-menu commands that CreateView and OnLoadView enable and disable. CreateView
 * then builds the view and registers validation callbacks on the rule's transaction managers, and
 * OnLoadView binds the grid, subscribes to input events and builds the columns. Selection-based
 * actions read the grid through GetSelectedItems, which maps selected rows into the shared
 * bindable source, and most changes run inside a transaction on the rule's manager. Items arrive
 * through add dialogs, shell file drops, grid drags and a clipboard object that carries XML copies
 * plus the source rule; cut items leave their source only when they are pasted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using AM;
using AM.Dialogs;
using AM.Dialogs.Helper_Classes;
using AM.Language;
using AMConsole.Help;
using AMConsole.Properties;
using AMConsole.Utilities;
using AMConsole.Views;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Transactions;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using UIFramework.Controllers;
using UIFramework.Ribbons.Command;
using System.Diagnostics;
using System.ComponentModel;
using Resources = AMConsole.Properties.Resources;

namespace AMConsole.Controllers {
    /// <summary>
    /// Besides acting as the grid controller, the class lets search results focus a row
    /// (ISetItemFocus), supplies a help topic (IHelpTopicSource) and lets callers bracket bulk
    /// updates with SuspendDraw and ResumeDraw (IGridUpdateHelper).
    /// </summary>
    public class AMConfigIndividualProcessRuleDataViewController : BaseGridViewController, ISetItemFocus, IHelpTopicSource, IGridUpdateHelper {
        #region Fields (41) 

        private const bool EnableAction = true;
        private const bool DisableAction = false;
        /// <summary>
        /// Navigation controller that is told when this view loads and that performs snippet
        /// imports for the rule.
        /// </summary>
        private readonly AMNavBarController m_parentController;
        private Configuration m_config;
        private LanguageSupport m_language = new LanguageSupport();
        /// <summary>
        /// Rule whose items are shown. CreateView replaces the constructor's value with the object
        /// it is given, so both must refer to the same rule for the handler keys to match.
        /// </summary>
        private ProcessRule m_rule;
        private AMConfigIndividualProcessRuleDataView m_view;
        /// <summary>
        /// Bounds of the first column header drawn, with the width stretched to the grid control's
        /// width and kept equal to it on every resize.
        /// </summary>
        private Rectangle columnHeaderRegion = Rectangle.Empty;
        private SimpleCommand cmdAddProcess;
        private SimpleCommand cmdAddProcessFile;
        private SimpleCommand cmdAddProcessFolder;
        private SimpleCommand cmdAddProcessSignature;
        private SimpleCommand cmdAddProcessApplicationGroup;
        private DynamicCommandSet cmdChangeState;
        private SimpleCommand cmdEditFile;
        private SimpleCommand cmdEditFolder;
        private SimpleCommand cmdEditSignature;
        private SimpleCommand cmdRemoveProcess;
        private CheckCommand cmdReplaceEnvVars;
        private SimpleCommand cmdRescanProcessSignature;
        private ContextCommandSet contextMenuFileItemSelected;
        private ContextCommandSet contextMenuFolderItemSelected;
        private ContextCommandSet contextMenuMultipleItemsSelected;
        private ContextCommandSet contextMenuNoSelection;
        private ContextCommandSet contextMenuSignatureItemSelected;
        private ContextCommandSet contextMenuApplicationGroupItemSelected;
        private SimpleCommand copyCommand;
        private SimpleCommand cutCommand;
        /// <summary>
        /// Hit information from a left-button press inside a row. While it is non-null, moving the
        /// mouse far enough starts a drag; it is cleared on each new press and once a drag has
        /// started, so one press starts at most one drag.
        /// </summary>
        private GridHitInfo downHitInfo;
        /// <summary>
        /// Stays true until the first header has been drawn, so the header region is captured only
        /// once.
        /// </summary>
        private bool firstColumnHeader = true;
        /// <summary>
        /// List the grid is bound to. GetSelectedItems, SelectRuleItem, RemoveProcess and the
        /// unbound-column handler all index it by data-source row index, so it must be the list the
        /// grid is actually showing.
        /// </summary>
        private BindableRuleItemsCollection m_bindableSource;
        private ContextCommandSet m_contextMenuDragDropSpecial;
        /// <summary>
        /// Query path of the rule at the time the validation callbacks were registered. It forms
        /// the keys used to remove those callbacks, and it is refreshed after a rename so that
        /// later removals use the new path.
        /// </summary>
        private string m_dataQueryPath;
        /// <summary>
        /// Managers are kept so that the callbacks can later be removed from the same manager
        /// objects they were added to.
        /// </summary>
        private Manager m_fileTransactionManager;
        private RuleItemGridController m_ruleItemGridController;
        private Manager m_signatureTransactionManager;
        /// <summary>
        /// Paths from the most recent shell drop. They are held here so that a command chosen from
        /// the right-drag menu can add them after the menu closes.
        /// </summary>
        private List<string> m_specialDragDropFileList;
        private SimpleCommand pasteCommand;
        private SimpleCommand removeButtonCommand;

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// Only stores its arguments; no view, commands or handlers exist until WireRibbon and
        /// CreateView run.
        /// </summary>
        public AMConfigIndividualProcessRuleDataViewController(Configuration config,
                                                               AMNavBarController parent,
                                                               ProcessRule rule) {
            m_parentController = parent;
            m_config = config;
            m_rule = rule;
        }

        #endregion Constructors 

        #region Events (1) 

        public event EventHandler<DeleteProcessRuleRequestEventArgs> OnDeleteRuleRequest;

        #endregion Events 

        #region Properties (4) 

        /// <summary>
        /// The topic is a fixed number, formatted with the invariant culture so that the string is
        /// the same under every user locale.
        /// </summary>
        string IHelpTopicSource.Topic {
            get {
                int topic = 630;
                return topic.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Gets the User Control object.
        /// </summary>
        /// <returns>A usercontrol object.</returns>
        public override UserControl View {
            get {
                return m_view;
            }
        }

        /// <summary>
        /// Follows the rule's current name, so a rename changes the automation name too.
        /// </summary>
        public override string AutomationName {
            get {
                return m_rule.Name;
            }
        }

        #endregion Properties 

        #region Methods (104) 

        // Public Methods (15) 

        /// <summary>
        /// Creates the AMConfigIndividualProcessRuleDataView from the details of the
        /// process rule passed in.
        /// </summary>
        /// <param name="obj">Contains details of the process rule.</param>
        /// <returns>The AMConfigIndividualProcessRuleDataView that was created.</returns>
        public override object CreateView(object obj) {
            // The argument is expected to be the ProcessRule to show. Its query path builds the
            // callback keys below, and DestroyView removes the callbacks by the same keys.
            m_rule = obj as ProcessRule;
            // The callback is keyed by the rule's query path plus ".FileProcessItems". The
            // identical string must be passed to RemoveInternalValidatedHandler in DestroyView and
            // Rule_PropertyChanging, or the callback stays registered.
            m_rule.FileProcessItems.TransactionManager.AddInternalValidatedHandler(
                m_rule.QueryPath() + ".FileProcessItems",
                new Manager.onInternalValidated(Processes_InternalValidated));
            m_dataQueryPath = m_rule.QueryPath();
            m_fileTransactionManager = m_rule.FileProcessItems.TransactionManager;

            m_rule.SignatureProcessItems.TransactionManager.AddInternalValidatedHandler(
                m_rule.QueryPath() + ".SignatureProcessItems",
                new Manager.onInternalValidated(Processes_InternalValidated));
            m_signatureTransactionManager = m_rule.SignatureProcessItems.TransactionManager;

            // The view is built only on the first call. Later calls return the same view, but the
            // callbacks above are registered again on each call.
            if (m_view == null) {
                m_view = new AMConfigIndividualProcessRuleDataView();

                // cmdRemoveProcess is created in WireRibbon, which therefore has to run before
                // this point. Only file and signature items count here; a rule holding just
                // folders or group references still starts with Remove disabled, the same test
                // Processes_InternalValidated uses.
                if (m_rule.FileProcessItems.Count == 0 && m_rule.SignatureProcessItems.Count == 0) {
                    cmdRemoveProcess.Enabled = false;
                }

                // Grid helper that provides tooltips and infolink lookup for the path column.
                // DestroyView disposes it after detaching the tooltip event.
                m_ruleItemGridController = new RuleItemGridController(m_view.GridView,
                                                                      APItemListType.ProcessRuleItems);

                m_view.TooltipGetActiveObject += m_ruleItemGridController.TooltipGetActiveObject;
            }
            return m_view;
        }

        /// <summary>
        /// Releases resources used by the constructor.
        /// </summary>
        public override void DestroyView() {
            // The callbacks are removed only when a query path was recorded, that is, only after
            // CreateView has run.
            if (m_view != null) {
                if (m_dataQueryPath != null) {
                    if (m_fileTransactionManager != null) {
                        m_fileTransactionManager.RemoveInternalValidatedHandler(
                            m_dataQueryPath + ".FileProcessItems");
                    }

                    if (m_signatureTransactionManager != null) {
                        m_signatureTransactionManager.RemoveInternalValidatedHandler(
                            m_dataQueryPath + ".SignatureProcessItems");
                    }
                }
            }
            if (m_view != null) {
                // Detaches the handlers that point back at this controller before the view is
                // disposed, so that the rule and the view no longer call into it.
                m_rule.PropertyChanged -= Rule_PropertyChanged;
                m_view.GridView.SelectionChanged -= view_SelectionChanged;
                m_view.OnGridControlMouseDown -= GridView_MouseDown;
                m_view.OnGridControlMouseMove -= view_OnGridControlMouseMove;
                m_view.OnGridControlMouseUp -= GridView_MouseUp;
                m_view.OnFileDropped -= view_OnFileDropped;
                m_view.TooltipGetActiveObject -= m_ruleItemGridController.TooltipGetActiveObject;

                // The grid helper is disposed and cleared before the view. The view goes last,
                // after every event that refers to it has been detached.
                m_ruleItemGridController.Dispose();
                m_ruleItemGridController = null;

                UnwireDeleteKey(m_view.GridViewControl);

                m_view.Dispose();
                m_view = null;
            }
        }

        /// <summary>
        /// Makes sure that the loaded view is kept in sync.
        /// </summary>
        public void InternalRemoveRule() {
            // Passes null sender and arguments, which the handler never reads; the request goes
            // out through OnDeleteRuleRequest.
            On_bbiRemoveRule_Click(null, null);
        }

        public override void OnLoadView(object sender, EventArgs e) {
            // Binds the grid to the rule for now. SetupGrid rebinds it to m_bindableSource, which
            // has to be created before SetupGrid runs because the columns and the selection code
            // read from it.
            m_view.GridViewControl.DataSource = m_rule;

            UpdateBanner(m_rule.Name);
            // Tells the navigation controller that this view is now the active one.
            m_parentController.ControllerChanged(this);

            // PropertyChanged and Changing work as a pair: Changing removes the callbacks
            // registered under the old query path before a rename, and PropertyChanged registers
            // them again under the new path afterwards.
            m_rule.PropertyChanged += Rule_PropertyChanged;
            m_rule.Changing += Rule_PropertyChanging;

            m_bindableSource = new BindableRuleItemsCollection(m_rule, APItemListType.ProcessRuleItems);

            m_view.GridViewControl.KeyDown += GridViewControl_KeyDown;
            m_view.GridViewControl.KeyUp += GridViewControl_KeyUp;
            m_view.OnGridControlMouseDown += GridView_MouseDown;
            m_view.OnGridControlMouseUp += GridView_MouseUp;
            m_view.HelpRequested += view_HelpRequested;
            m_view.GridViewControl.DoubleClick += GridViewControl_DoubleClick;

            m_view.OnFileDropped += view_OnFileDropped;
            m_view.OnGridControlMouseMove += view_OnGridControlMouseMove;

            // Builds the columns, grouping and sorting, and binds the grid to m_bindableSource.
            SetupGrid();

            m_view.GridView.SelectionChanged += view_SelectionChanged;

            // The view opens with nothing selected, so every command that acts on a selection
            // starts disabled. Paste reflects whatever the clipboard already holds, which may come
            // from another rule's view.
            cmdEditFile.Enabled = false;
            cmdEditFolder.Enabled = false;
            cmdEditSignature.Enabled = false;
            cmdRemoveProcess.Enabled = false;
            cmdRescanProcessSignature.Enabled = false;
            copyCommand.Enabled = false;
            cutCommand.Enabled = false;
            pasteCommand.Enabled = ClipboardHasData();
        }

        /// <summary>
        /// Updates the view banner.
        /// </summary>
        public void UpdateBanner(string text) {
            // The banner text is a localised format string with one placeholder that receives the
            // rule name.
            m_view.BannerCaption = string.Format(CultureInfo.CurrentCulture,
                                                 m_language.GetString("ProcessRuleBannerText"), text);
        }

        /// <summary>
        /// Wires up the ribbon for this view controller.
        /// </summary>
        public override void WireRibbon() {
            // The command set is named after the runtime type, so each controller type gets its
            // own set of ribbon commands.
            commandSet = new SimpleCommandSet(GetType().Name + "RibbonCommands");

            // Remove rule does not delete anything here. It raises OnDeleteRuleRequest, and the
            // subscriber does the deleting.
            removeButtonCommand = new SimpleCommand("bbiRemoveRule", On_bbiRemoveRule_Click);
            commandSet.Add(removeButtonCommand);
            // Add process and Add file share the same action: both run AddFile.
            cmdAddProcess = new SimpleCommand("bbiAddProcess", On_bbiAddProcess_Click);
            cmdRemoveProcess = new SimpleCommand("bbiRemoveProcess", On_bbiRemoveProcess_Click);
            cmdAddProcessFile = new SimpleCommand("bbiAddProcessFile", On_bbiAddFile_Click);
            cmdAddProcessFolder = new SimpleCommand("bbiAddProcessFolder", On_bbiAddFolder_Click);
            cmdAddProcessSignature = new SimpleCommand("bbiAddProcessSignature", On_bbiAddSignature_Click);
            cmdAddProcessApplicationGroup = new SimpleCommand("bbiAddProcessApplicationGroup",
                                                              On_bbiAddProcessApplicationGroup_Click);
            cmdRescanProcessSignature = new SimpleCommand("bbiProcessRuleRescanSignature", On_bbi_RescanSignature_Click);
            cutCommand = new SimpleCommand("bbiCut", OnCut);
            copyCommand = new SimpleCommand("bbiCopy", OnCopy);
            pasteCommand = new SimpleCommand("bbiPaste", OnPaste);

            // Import snippet hands the current rule to the navigation controller.
            SimpleCommand cmdImportActiveXTemplate = new SimpleCommand("bbiImportActiveXTemplate",
                                                                       OnImportSnippet);
            commandSet.Add(cmdImportActiveXTemplate);

            // all the commands in one array
            commandSet.Add(cmdAddProcess);
            commandSet.Add(cmdRemoveProcess);
            commandSet.Add(cmdAddProcessFile);
            commandSet.Add(cmdAddProcessFolder);
            commandSet.Add(cmdAddProcessSignature);
            commandSet.Add(cmdAddProcessApplicationGroup);
            commandSet.Add(cmdRescanProcessSignature);
            commandSet.Add(cutCommand);
            commandSet.Add(copyCommand);
            commandSet.Add(pasteCommand);

            // Selects the rules ribbon page. Context menus are built after this because they reuse
            // the command objects created above.
            ActiveRibbonPage = "rulesPage";

            // set up context menus
            WireContextMenus();
        }

        /// <summary>
        /// Sets the focus to the item given in the searchResult
        /// </summary>
        /// <param name="searchResult">The result item to find.</param>
        public bool SetItemFocus(SearchResult searchResult) {
            // A null search result, or one that does not hold a RuleItem, returns false. Any
            // RuleItem returns true; if that item is not in this grid, no row is selected but the
            // grid still takes focus.
            RuleItem ruleItem = searchResult?.ItemObject as RuleItem;
            if (ruleItem != null) {
                SelectRuleItem(ruleItem);

                return true;
            }

            return false;
        }

        #endregion Methods 

        #region Private Methods (45)  
        /// <summary>
        /// Explicit interface members that forward to the protected methods, so code holding only
        /// the interface can freeze and restore the grid around bulk changes.
        /// </summary>
        void IGridUpdateHelper.SuspendDraw()
        {
            SuspendDraw();
        }
        void IGridUpdateHelper.ResumeDraw()
        {
            ResumeDraw();
        }

        protected void ResumeDraw() {
            // Rebinds the live source so that the grid shows every change made while it was
            // suspended.
            m_view.GridViewControl.DataSource = m_bindableSource;
            m_view.GridViewControl.ResumeLayout();
        }

        protected void SuspendDraw() {
            // Binds a clone, so the grid shows a frozen copy while the live collection changes
            // underneath it. A ResumeDraw call must follow to put the live list back.
            BindableRuleItemsCollection snapshot = (BindableRuleItemsCollection)m_bindableSource.Clone();
            m_view.GridViewControl.DataSource = snapshot;
        }

        /// <summary>
        /// Classifies a selection. The out flags report which kinds of item are present, and the
        /// return value is true once two or more kinds have been seen. Example: for [File, Folder]
        /// the File leaves the result false and the Folder sets it from hasFiles to true. Once two
        /// kinds have been seen, any later item sees at least one other flag set, so the result
        /// stays true. Items of other types change nothing.
        /// </summary>
        private static bool AreMultipleTypesSelected(List<RuleItem> selectedItems,
                                                     out bool hasFiles,
                                                     out bool hasFolders,
                                                     out bool hasSignatures,
                                                     out bool hasGroups,
                                                     out bool allHaveSameEnvVarsState) {
            bool areMultipleTypesSelected = false;
            hasFiles = false;
            hasFolders = false;
            hasSignatures = false;
            hasGroups = false;
            allHaveSameEnvVarsState = false;

            // Only File items are counted: paths that start with '%' use the abbreviated, variable
            // form and the rest are plain paths. Folders and signatures are ignored.
            int envVarsAbbrStates = 0;
            int envVarsStates = 0;

            foreach (RuleItem ruleItem in selectedItems) {
                if (ruleItem is File) {
                    hasFiles = true;
                    areMultipleTypesSelected = (hasFolders | hasSignatures | hasGroups);

                    if (ruleItem.Path.StartsWith("%", StringComparison.Ordinal)) {
                        envVarsAbbrStates++;
                    }
                    else {
                        envVarsStates++;
                    }
                }
                else if (ruleItem is Folder) {
                    hasFolders = true;
                    areMultipleTypesSelected = (hasFiles | hasSignatures | hasGroups);
                }
                else if (ruleItem is SignatureFile) {
                    hasSignatures = true;
                    areMultipleTypesSelected = (hasFiles | hasFolders | hasGroups);
                }
                else if (ruleItem is ApplicationGroupReference) {
                    hasGroups = true;
                    areMultipleTypesSelected = (hasFiles | hasFolders | hasSignatures);
                }
            }

            // True when the selected files are all abbreviated or all plain. Example: two files,
            // one "%..." and one plain, give counts 1 and 1, so the result is false. An empty
            // selection or one without files gives true.
            allHaveSameEnvVarsState = ((envVarsAbbrStates <= 0) || !(envVarsStates > 0));

            return areMultipleTypesSelected;
        }

        private static bool ClipboardHasData() {
            // The format name is the full name of AMClipboardObject, the same name
            // DoClipboardAction writes under, so only data this program put there is recognised.
            IDataObject clipboardData = Clipboard.GetDataObject();
            string formatType = typeof(AMClipboardObject).FullName;
            return clipboardData.GetDataPresent(formatType);
        }

        /// <summary>
        /// Builds the clipboard payload from the current selection, or returns null when nothing is
        /// selected.
        /// </summary>
        private AMClipboardObject CreateRuleItemSelectionClipboardObject(bool deleteFromThisCollection) {
            AMClipboardObject clipboardObj = null;
            List<RuleItem> selectedItems;
            GetSelectedItems(out selectedItems);
            if (selectedItems.Count > 0) {
                clipboardObj = new AMClipboardObject();
                RuleItemCollection fileCollection = RuleItemCollection.ManufactureInstance();

                foreach (RuleItem ruleItem in selectedItems) {
                    // Each item is cloned so that the stored XML does not depend on the live item.
                    // The clone is forced to Enabled, so pasted copies start enabled whatever
                    // state the original had.
                    RuleItem toAdd = (RuleItem)ruleItem.Clone();
                    toAdd.Enabled = true;
                    fileCollection.Add(toAdd);
                }

                // Items and the source rule travel as XML. OnPaste parses the rule XML to find the
                // rule's name and then the live rule in the configuration.
                clipboardObj.SourceObjectsCollectionXml = fileCollection.Xml;
                clipboardObj.FromSourceList = AMClipboardObject.DraggingFromSourceList.ProcessList;
                clipboardObj.SourceRule = m_rule.Xml;
                // A cut only sets this flag. The source keeps its items until a paste removes
                // them.
                clipboardObj.DeleteFromSource = deleteFromThisCollection;
                clipboardObj.SourceRuleType = typeof(ProcessRule);
            }

            return clipboardObj;
        }

        private AMDragObject<RuleItem> CreateRuleItemSelectionDataObject(bool deleteFromThisCollection) {
            // Unlike the clipboard object, the drag object carries the live selected items, not
            // clones, together with the source rule and this controller.
            AMDragObject<RuleItem> dragData = null;
            List<RuleItem> selectedItems;
            GetSelectedItems(out selectedItems);
            if (selectedItems.Count > 0) {
                dragData = new AMDragObject<RuleItem>();
                dragData.DragObjects = selectedItems;
                dragData.FromSourceList = AMDragObject<RuleItem>.DraggingFromSourceList.ProcessList;
                dragData.SourceRule = m_rule;
                dragData.DeleteFromSource = deleteFromThisCollection;
                dragData.SourceController = this;
            }

            return dragData;
        }

        /// <summary>
        /// Copy and cut share this path and differ only in the delete-from-source flag stored in
        /// the payload.
        /// </summary>
        private void DoClipboardAction(bool isCutAction) {
            AMClipboardObject clipboardObj = CreateRuleItemSelectionClipboardObject(isCutAction);
            DataFormats.Format clipboardFormat = DataFormats.GetFormat(typeof(AMClipboardObject).FullName);
            DataObject dataObj = new DataObject();
            // Stores the object under the custom format name with conversion allowed, then
            // refreshes Paste from what the clipboard now reports.
            dataObj.SetData(clipboardFormat.Name, true, clipboardObj);
            Clipboard.SetDataObject(dataObj);
            pasteCommand.Enabled = ClipboardHasData();
        }

        private void DoDrag(bool deleteFromThisCollection) {
            AMDragObject<RuleItem> dragData = CreateRuleItemSelectionDataObject(deleteFromThisCollection);
            if (dragData != null) {
                // Without deletion the drop is offered as a copy; with deletion it is offered as a
                // move.
                DragDropEffects effect = DragDropEffects.Copy;
                if (deleteFromThisCollection) {
                    effect = DragDropEffects.Move;
                }

                m_view.GridViewControl.DoDragDrop(dragData, effect);
            }
        }

        /// <summary>
        /// Parses the serialised rule just far enough to get its lookup key: the Name for rule
        /// types and the Path for an ApplicationGroup. Any other type gives an empty string.
        /// </summary>
        private static string FindSourceRuleKey(Type ruleType, string xml) {
            string key = string.Empty;

            if (ruleType == typeof(UserRule)) {
                UserRule clipboardSourceRule = UserRule.ManufactureInstance();
                clipboardSourceRule.ParseXml(xml);
                key = clipboardSourceRule.Name;
            }
            else if (ruleType == typeof(GroupRule)) {
                GroupRule clipboardSourceRule = GroupRule.ManufactureInstance();
                clipboardSourceRule.ParseXml(xml);
                key = clipboardSourceRule.Name;
            }
            else if (ruleType == typeof(ScriptedRule)) {
                ScriptedRule clipboardSourceRule = ScriptedRule.ManufactureInstance();
                clipboardSourceRule.ParseXml(xml);
                key = clipboardSourceRule.Name;
            }
            else if (ruleType == typeof(DeviceRule)) {
                DeviceRule clipboardSourceRule = DeviceRule.ManufactureInstance();
                clipboardSourceRule.ParseXml(xml);
                key = clipboardSourceRule.Name;
            }
            else if (ruleType == typeof(CustomRule)) {
                CustomRule clipboardSourceRule = CustomRule.ManufactureInstance();
                clipboardSourceRule.ParseXml(xml);
                key = clipboardSourceRule.Name;
            }
            else if (ruleType == typeof(ApplicationGroup)) {
                ApplicationGroup clipboardSourceRule = ApplicationGroup.ManufactureInstance();
                clipboardSourceRule.ParseXml(xml);
                key = clipboardSourceRule.Path;
            }
            else if (ruleType == typeof(ProcessRule)) {
                ProcessRule clipboardSourceRule = ProcessRule.ManufactureInstance();
                clipboardSourceRule.ParseXml(xml);
                key = clipboardSourceRule.Name;
            }

            return key;
        }

        /// <summary>
        /// Resolves the clipboard's source to the live rule in the configuration, using the key
        /// from FindSourceRuleKey. ApplicationGroup sources and unknown types give null; cuts from
        /// a group are handled in OnPaste instead.
        /// </summary>
        private Rule GetSourceRuleFromClipboardObject(AMClipboardObject clipboardObj) {
            Rule sourceRule = null;
            string clipboardSourceRuleName = FindSourceRuleKey(
                                        clipboardObj.SourceRuleType,
                                        clipboardObj.SourceRule);

            if (clipboardObj.SourceRuleType == typeof(UserRule)) {
                sourceRule = m_config.UserRules[clipboardSourceRuleName];
            }
            else if (clipboardObj.SourceRuleType == typeof(GroupRule)) {
                sourceRule = m_config.GroupRules[clipboardSourceRuleName];
            }
            else if (clipboardObj.SourceRuleType == typeof(ScriptedRule)) {
                sourceRule = m_config.ScriptedRules[clipboardSourceRuleName];
            }
            else if (clipboardObj.SourceRuleType == typeof(DeviceRule)) {
                sourceRule = m_config.DeviceRules[clipboardSourceRuleName];
            }
            else if (clipboardObj.SourceRuleType == typeof(CustomRule)) {
                sourceRule = m_config.CustomRules[clipboardSourceRuleName];
            }
            else if (clipboardObj.SourceRuleType == typeof(ProcessRule)) {
                sourceRule = m_config.ProcessRules[clipboardSourceRuleName];
            }

            return sourceRule;
        }

        private void OnCopy(object sender, EventArgs e) {
            DoClipboardAction(false);
        }

        private void OnCut(object sender, EventArgs e) {
            DoClipboardAction(true);
        }

        /// <summary>
        /// Pastes clipboard items into this rule inside a single transaction. Each item is routed
        /// by type into the file, folder, signature or group-reference collection. Key clashes are
        /// collected and shown in a dialog afterwards; unsupported items set a flag that produces
        /// an error message. For a cut, each pasted item is also removed from its live source.
        /// </summary>
        private void OnPaste(object sender, EventArgs e) {
            if (ClipboardHasData()) {
                IDataObject dataObj = Clipboard.GetDataObject();
                string formatType = typeof(AMClipboardObject).FullName;
                List<RuleItem> duplicateItems = new List<RuleItem>();

                AMClipboardObject clipboardObj = dataObj.GetData(formatType) as AMClipboardObject;

                if (clipboardObj != null) {
                    ApplicationGroup applicationGroup = null;
                    Rule sourceRule = null;
                    bool invalidPasteAttempt = false;

                    // Live rule that the items came from. Cut removals act on this rule, not on
                    // the parsed copy below.
                    Rule targetSourceRule = GetSourceRuleFromClipboardObject(clipboardObj);

                    // Group sources are parsed into a group object. Rule sources get a fresh rule
                    // of the same kind, which is then filled from the XML.
                    if (clipboardObj.SourceRuleType.FullName.Equals(typeof(ApplicationGroup).FullName, StringComparison.CurrentCulture)) {
                        applicationGroup = ApplicationGroup.ManufactureInstance();
                        applicationGroup.ParseXml(clipboardObj.SourceRule);
                    }
                    else {
                        // The parsed copy is used only to compare its identifier with this rule's
                        // identifier.
                        CopyPasteHelper.CreateSourceRuleCopy(targetSourceRule, out sourceRule);
                        sourceRule.ParseXml(clipboardObj.SourceRule);
                    }

                    bool deleteFromSource = clipboardObj.DeleteFromSource;
                    string transactionText = string.Format(CultureInfo.CurrentCulture,
                                                           m_language.GetString("PasteIntoProcessRuleList"),
                                                           m_rule.Name);
                    // The transaction opens before any item is added, so the whole paste becomes
                    // one undo step. It is committed only if at least one item was added.
                    m_rule.TransactionManager.BeginTransaction(transactionText);
                    int count = 0;

                    if (sourceRule != null) {
                        // Pasting into the rule the items came from adds nothing. The count stays
                        // zero, the transaction is rolled back and no message appears.
                        if (!sourceRule.AomObjectIdentifier.Equals(m_rule.AomObjectIdentifier, StringComparison.CurrentCulture)) {
                            if (clipboardObj.ItemType == AMClipboardObject.EItemType.RuleItem) {
                                RuleItemCollection ruleItems = RuleItemCollection.ManufactureInstance();
                                ruleItems.ParseXml(clipboardObj.SourceObjectsCollectionXml);

                                foreach (RuleItem item in ruleItems) {
                                    try {
                                        RuleItem pasteItem = item;
                                        // A termination-control entry is unwrapped to the process
                                        // it wraps. The wrapper is still passed to CutOriginalItem
                                        // so that the original entry can be removed from the
                                        // source.
                                        ProcessTerminationControl terminationControl = pasteItem as ProcessTerminationControl;
                                        if (terminationControl != null) {
                                            pasteItem = terminationControl.Process;
                                        }

                                        AM.File fileItem = pasteItem as AM.File;
                                        if (fileItem != null) {
                                            AM.File ruleItem = (AM.File)fileItem.Clone();
                                            m_rule.FileProcessItems.Add(ruleItem, true);
                                            count += 1;
                                            if (deleteFromSource) {
                                                CopyPasteHelper.CutOriginalItem(targetSourceRule, fileItem, terminationControl, clipboardObj.FromSourceList);
                                            }
                                            continue;
                                        }

                                        Folder folderItem = pasteItem as Folder;
                                        if (folderItem != null) {
                                            Folder ruleItem = (Folder)folderItem.Clone();
                                            m_rule.FolderProcessItems.Add(ruleItem, true);
                                            count += 1;
                                            if (deleteFromSource) {
                                                CopyPasteHelper.CutOriginalItem(targetSourceRule, folderItem, terminationControl, clipboardObj.FromSourceList);
                                            }
                                            continue;
                                        }

                                        SignatureFile signatureItem = pasteItem as SignatureFile;
                                        if (signatureItem != null) {
                                            SignatureFile ruleItem = (SignatureFile)signatureItem.Clone();
                                            m_rule.SignatureProcessItems.Add(ruleItem, true);
                                            count += 1;
                                            if (deleteFromSource) {
                                                CopyPasteHelper.CutOriginalItem(targetSourceRule, signatureItem, clipboardObj.FromSourceList);
                                            }
                                            continue;
                                        }

                                        ApplicationGroupReference groupItem = pasteItem as ApplicationGroupReference;
                                        if (groupItem != null) {
                                            // Group references whose path does not match a group
                                            // in the configuration are skipped without a message;
                                            // they do not set the invalid flag.
                                            if (APGroupItemHelpers.CheckValidGroupRef(groupItem.Path, m_config.ApplicationGroups)) {
                                                m_rule.ApplicationGroupProcessItems.Add(groupItem.Clone() as ApplicationGroupReference, true);
                                                count += 1;
                                                if (deleteFromSource) {
                                                    CopyPasteHelper.CutOriginalItem(targetSourceRule, groupItem, clipboardObj.FromSourceList);
                                                }
                                            }
                                            continue;
                                        }

                                        // Reached only for an item type none of the branches above
                                        // accepted.
                                        invalidPasteAttempt = true;
                                    }
                                    catch (AomMapClashingKeyException ex) {
                                        // A clashing item is not counted and is not cut from the
                                        // source. It is listed in the duplicates dialog instead.
                                        duplicateItems.Add(item);
                                    }
                                    catch (ArgumentException) {
                                        // assume this is thrown because we've tried to add a file with no command line to the collection
                                        // if that is the case, don't add it.
                                        continue;
                                    }
                                    catch (NullReferenceException) {
                                        // shouldn't happen because the primary key is set to automatic
                                        // but if it does, don't add the offending object
                                        continue;
                                    }
                                }
                            }
                            else if (clipboardObj.ItemType == AMClipboardObject.EItemType.URMItem) {
                                // These entries wrap their item in Application. The same routing
                                // by type applies, and cuts go through CutFromURMCollection.
                                URMRuleItemDictionary urmRuleItems = URMRuleItemDictionary.ManufactureInstance();
                                urmRuleItems.ParseXml(clipboardObj.SourceObjectsCollectionXml);

                                foreach (URMRuleItem item in urmRuleItems) {
                                    try {
                                        if (item.Application is File) {
                                            File ruleItem = (File)(item.Application as File).Clone();
                                            m_rule.FileProcessItems.Add(ruleItem, true);
                                            count += 1;
                                            if (deleteFromSource) {
                                                CopyPasteHelper.CutFromURMCollection(targetSourceRule, item);
                                            }
                                            continue;
                                        }

                                        if (item.Application is Folder) {
                                            Folder ruleItem = (Folder)(item.Application as Folder).Clone();
                                            m_rule.FolderProcessItems.Add(ruleItem, true);
                                            count += 1;
                                            if (deleteFromSource) {
                                                CopyPasteHelper.CutFromURMCollection(targetSourceRule, item);
                                            }
                                            continue;
                                        }

                                        if (item.Application is SignatureFile) {
                                            SignatureFile ruleItem = (SignatureFile)(item.Application as SignatureFile).Clone();
                                            m_rule.SignatureProcessItems.Add(ruleItem, true);
                                            count += 1;
                                            if (deleteFromSource) {
                                                CopyPasteHelper.CutFromURMCollection(targetSourceRule, item);
                                            }
                                            continue;
                                        }

                                        if (item.Application is ApplicationGroupReference) {
                                            ApplicationGroupReference ruleItem = item.Application as ApplicationGroupReference;

                                            if (APGroupItemHelpers.CheckValidGroupRef(ruleItem.Path, m_config.ApplicationGroups)) {
                                                m_rule.ApplicationGroupProcessItems.Add(ruleItem.Clone() as ApplicationGroupReference, true);
                                                count += 1;
                                                if (deleteFromSource) {
                                                    CopyPasteHelper.CutFromURMCollection(targetSourceRule, item);
                                                }
                                            }
                                            continue;
                                        }

                                        invalidPasteAttempt = true;
                                    }
                                    catch (AomMapClashingKeyException ex) {
                                        duplicateItems.Add(item.Application);
                                    }
                                    catch (NullReferenceException ex) {
                                        // shouldn't happen because the primary key is set to automatic
                                        // but if it does, don't add the offending object
                                        continue;
                                    }
                                    catch (ArgumentException) {
                                        // assume this is thrown because we've tried to add a file with no command line to the collection
                                        // if that is the case, don't add it.
                                        continue;
                                    }
                                }
                            }
                            else {
                                // Any other kind of clipboard content is rejected as a whole.
                                invalidPasteAttempt = true;
                            }
                        }
                    }
                    else if (applicationGroup != null) {
                        // The source is an application group. Items come from the clipboard XML,
                        // and cut removals act on the live group looked up by its path.
                        RuleItem sourceGroup = null;
                        string sourceGroupKey = FindSourceRuleKey(clipboardObj.SourceRuleType, clipboardObj.SourceRule);

                        if (clipboardObj.SourceRuleType == typeof(ApplicationGroup)) {
                            sourceGroup = m_config.ApplicationGroups[sourceGroupKey];
                        }

                        RuleItemCollection ruleItems = RuleItemCollection.ManufactureInstance();
                        ruleItems.ParseXml(clipboardObj.SourceObjectsCollectionXml);
                        foreach (RuleItem item in ruleItems) {
                            try {
                                ApplicationGroup sourceGroupObject = sourceGroup as ApplicationGroup;

                                if (item is SignatureFile) {
                                    m_rule.SignatureProcessItems.Add(item.Clone() as SignatureFile, true);
                                    count += 1;
                                    if (deleteFromSource) {
                                        // Signature files and files are removed from the group by
                                        // CommandLine, folders by Path. If no entry matches, the
                                        // group is left unchanged.
                                        SignatureFile toRemove = sourceGroupObject.SignatureFiles[(item as SignatureFile).CommandLine];
                                        if (toRemove != null) {
                                            sourceGroupObject.SignatureFiles.Remove(toRemove);
                                        }
                                    }
                                }
                                else if (item is File) {
                                    m_rule.FileProcessItems.Add(item.Clone() as File, true);
                                    count += 1;
                                    if (deleteFromSource) {
                                        File toRemove = sourceGroupObject.Files[(item as File).CommandLine];
                                        if (toRemove != null) {
                                            sourceGroupObject.Files.Remove(toRemove);
                                        }
                                    }
                                }
                                else if (item is Folder) {
                                    m_rule.FolderProcessItems.Add(item.Clone() as Folder, true);
                                    count += 1;
                                    if (deleteFromSource) {
                                        Folder toRemove = sourceGroupObject.Folders[item.Path];
                                        if (toRemove != null) {
                                            sourceGroupObject.Folders.Remove(toRemove);
                                        }
                                    }
                                }
                                else {
                                    // Group references and other types cannot be pasted from a
                                    // group.
                                    invalidPasteAttempt = true;
                                }
                            }
                            catch (AomMapClashingKeyException ex) {
                                duplicateItems.Add(item);
                            }
                            catch (ArgumentException) {
                                // assume this is thrown because we've tried to add a file with no command line to the collection
                                // if that is the case, don't add it.
                                continue;
                            }
                            catch (NullReferenceException ex) {
                                // shouldn't happen because the primary key is set to automatic
                                // but if it does, don't add the offending object
                                continue;
                            }
                        }
                    }
                    // Example: three clipboard files, one of which clashes, give count 2, so the
                    // transaction commits and the clashing file goes to the dialog. If all three
                    // clash, the count is zero and the transaction is rolled back.
                    if (count > 0) {
                        m_rule.TransactionManager.Commit();
                    }
                    else {
                        m_rule.TransactionManager.Rollback();
                    }

                    // After a cut is pasted the clipboard is emptied, so the same cut cannot be
                    // pasted a second time and remove items again.
                    if (deleteFromSource) {
                        Clipboard.Clear();
                        pasteCommand.Enabled = false;
                    }

                    // The duplicates dialog takes precedence: when it is shown, the invalid-item
                    // message is not shown, even if some items were also invalid.
                    if (duplicateItems.Count > 0) {
                        using (DragAndDropDuplicatesDialog dialog = new DragAndDropDuplicatesDialog(duplicateItems)) {
                            dialog.ShowDialog(this.View);
                            return;
                        }
                    }
                    else {
                        if (invalidPasteAttempt) {
                            string message = m_language.GetString("NavBarUnableToDropText");
                            string messageCaption = m_language.GetString("NavBarUnableToDropCaption");
                            XtraMessageBox.Show(m_view, message, messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
        }

        private void view_OnFileDropped(object sender, FileDroppedEventArgs args) {
            // The paths are kept so that the right-drag menu commands can use them later.
            m_specialDragDropFileList = args.Files;
            // right mouse drag
            if (m_view.DragMouseButton == MouseButtons.Right) {
                // A right-button drop containing at least one existing file offers a menu to add
                // the drop as files or as signatures. A drop that holds only folders goes straight
                // to the FoldersOnly mode, which adds nothing.
                bool foldersOnly = true;
                foreach (string file in args.Files) {
                    if (System.IO.File.Exists(file)) {
                        foldersOnly = false;
                        break;
                    }
                }

                if (!foldersOnly) {
                    // The drop position arrives in screen coordinates and is converted to the
                    // view's coordinates for the menu.
                    Point mousePosition = m_view.PointToClient(new Point(args.XPosition, args.YPosition));
                    m_contextMenuDragDropSpecial.Show(m_view, mousePosition);
                }
                else {
                    AddItemFromSpecialDragDrop(SpecialPasteType.FoldersOnly);
                }
            }
            else {
                // normal drag and drop add
                AddItemFromSpecialDragDrop(SpecialPasteType.NoSpecial);
            }
        }

        private void view_OnGridControlMouseMove(object sender, MouseEventArgs e) {
            // A drag starts once the pointer leaves a drag-size box centred on the press point.
            // Example: with a 4x4 drag size and a press at (100,50), the box starts at (98,48).
            // Moving to (102,50) lies outside it, so the drag begins and downHitInfo is cleared.
            if (e.Button == MouseButtons.Left && downHitInfo != null) {
                (m_view.GridViewControl.MainView as ColumnView).SelectRow(downHitInfo.RowHandle);
                Size dragSize = SystemInformation.DragSize;
                Rectangle dragRect = new Rectangle(new Point(downHitInfo.HitPoint.X - (dragSize.Width / 2), downHitInfo.HitPoint.Y - (dragSize.Height / 2)), dragSize);
                if (!dragRect.Contains(new Point(e.X, e.Y))) {
                    // Holding Ctrl makes a copy drag; otherwise the items are marked for removal
                    // from this rule.
                    DoDrag(!(Control.ModifierKeys == Keys.Control));
                    downHitInfo = null;
                }
            }
        }

        /// <summary>
        /// The helper shows the add dialog and returns the new item, or null when nothing was
        /// added; a new item is then selected in the grid.
        /// </summary>
        private void AddFile() {
            File fileItem = APItemHelpers.AddFiles(m_view,
                                                         APItemListType.ProcessRuleItems,
                                                         m_rule.FileProcessItems);

            if (fileItem != null) {
                SelectRuleItem(fileItem);
            }
        }

        private void AddFolder() {
            Folder folderItem = APFolderItemHelpers.AddFolder(m_view,
                                                                    APItemListType.ProcessRuleItems,
                                                                    m_rule.FolderProcessItems);

            if (folderItem != null) {
                SelectRuleItem(folderItem);
            }
        }

        /// <summary>
        /// Adds the stored dropped paths in the chosen mode. Only paths that exist as files are
        /// used, and folder paths are skipped in every mode. Items are added one at a time without
        /// a transaction. Only key clashes are caught; they are gathered for the duplicates dialog
        /// and the remaining paths are still processed.
        /// </summary>
        private void AddItemFromSpecialDragDrop(SpecialPasteType pasteType) {
            if (m_specialDragDropFileList != null) {
                List<string> droppedItemCollection = m_specialDragDropFileList;
                List<RuleItem> duplicateItems = new List<RuleItem>();
                foreach (string droppedItem in droppedItemCollection) {
                    try {
                        if (System.IO.File.Exists(droppedItem)) {
                            if (pasteType == SpecialPasteType.SignatureFile) {
                                SignatureFile newItem = SignatureFile.ManufactureInstance();
                                newItem.Path = droppedItem;
                                // Description and version are read from the file's version
                                // resource.
                                FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(droppedItem);
                                newItem.Description = versionInfo.FileDescription;
                                newItem.Version = versionInfo.FileVersion;
                                // The hash uses the configuration's default signature algorithm. A
                                // file whose hash comes back empty is not added.
                                newItem.SHA1Hash = SignatureGeneratorHelpers.CalculateHash(
                                    newItem.Path,
                                    m_config.DefaultRules.SignatureAlgorithmDefault);

                                if (newItem.SHA1Hash.Length > 0) {
                                    m_rule.SignatureProcessItems.Add(newItem, true);
                                }
                            }
                            else if (pasteType == SpecialPasteType.File ||
                                     pasteType == SpecialPasteType.NoSpecial) {
                                File newItem = File.ManufactureInstance();
                                FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(droppedItem);
                                newItem.Path = droppedItem;
                                newItem.Description = versionInfo.FileDescription;
                                m_rule.FileProcessItems.Add(newItem, true);
                            }
                            else if (pasteType == SpecialPasteType.FoldersOnly) {
                                // FoldersOnly exists so that a drop holding only folders can pass
                                // through here and add nothing.
                                continue;
                            }
                        }
                    }
                    catch (AomMapClashingKeyException ex) {
                        // The item recorded is the clashing object from the exception; a
                        // non-RuleItem clash is left out of the dialog.
                        RuleItem duplicateItem = ex.ClashingObject as RuleItem;
                        if (duplicateItem != null) {
                            duplicateItems.Add(duplicateItem);
                        }
                    }
                }

                if (duplicateItems.Count > 0) {
                    using (DragAndDropDuplicatesDialog dialog = new DragAndDropDuplicatesDialog(duplicateItems)) {
                        dialog.ShowDialog(m_view);
                    }
                }
            }
        }

        private void AddSignature() {
            SignatureFile fileItem = APItemHelpers.AddSignatureFiles(APItemListType.ProcessRuleItems,
                                                                     m_rule.SignatureProcessItems,
                                                                     m_config);

            if (fileItem != null) {
                SelectRuleItem(fileItem);
            }
        }

        /// <summary>
        /// Passes the whole selection to the helper. cmdEditFile is enabled only when exactly one
        /// file is selected.
        /// </summary>
        private void EditFile(RuleItemDialogTab tab) {
            List<RuleItem> selectedItems;
            GetSelectedItems(out selectedItems);
            // there should always be one item as this menu item is only enabled if a single file is selected
            APItemHelpers.EditFiles(m_view,
                APItemListType.ProcessRuleItems, selectedItems, tab);
        }

        private void EditFolder(RuleItemDialogTab tab) {
            List<RuleItem> selectedItems;
            GetSelectedItems(out selectedItems);
            APFolderItemHelpers.EditFolder(m_view, APItemListType.ProcessRuleItems, selectedItems, tab);
        }

        /// <summary>
        /// Acts only when exactly one item is selected. For a group reference it opens the group
        /// editor for the rule as a whole rather than for that one reference.
        /// </summary>
        private void EditSelectedItem(RuleItemDialogTab tab) {
            List<RuleItem> selectedItems;
            GetSelectedItems(out selectedItems);
            if (selectedItems != null && selectedItems.Count == 1) {
                if (selectedItems[0] is File) {
                    EditFile(tab);
                }
                else if (selectedItems[0] is Folder) {
                    EditFolder(tab);
                }
                else if (selectedItems[0] is SignatureFile) {
                    EditSignature(tab);
                }
                else if (selectedItems[0] is ApplicationGroupReference) {
                    UpdateApplicationGroups();
                }
            }
        }

        private void UpdateApplicationGroups() {
            APGroupItemHelpers.AddEditGroups(m_view,
                                             m_rule.Name,
                                             m_config.ApplicationGroups,
                                             m_rule.ApplicationGroupProcessItems,
                                             APItemListType.ProcessRuleItems);
        }

        private void EditSignature(RuleItemDialogTab tab) {
            List<RuleItem> selectedItems;
            GetSelectedItems(out selectedItems);
            APItemHelpers.EditSignatureFile(APItemListType.ProcessRuleItems,
                                            selectedItems, tab, m_config);
        }

        /// <summary>
        /// Returns the selected items in selection order, or an empty list when the grid view is
        /// not a column view or the source is missing or empty.
        /// </summary>
        private void GetSelectedItems(out List<RuleItem> selectedItems) {
            selectedItems = new List<RuleItem>();
            ColumnView columnView = m_view.GridViewControl.MainView as ColumnView;
            if (columnView != null) {
                if (m_bindableSource != null) {
                    if (m_bindableSource.Count > 0) {
                        foreach (int selectedRowHandle in columnView.GetSelectedRows()) {
                            // Group rows have negative handles and hold no item, so they are
                            // skipped. Data rows are mapped to the source's index because sorting
                            // and grouping change the display order.
                            if (selectedRowHandle > -1)
                            {
                                selectedItems.Add(m_bindableSource[columnView.GetDataSourceRowIndex(selectedRowHandle)]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Captures the first header's bounds only once.
        /// </summary>
        private void gridView_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e) {
            if (firstColumnHeader) {
                columnHeaderRegion = e.Bounds;
                columnHeaderRegion.Width = m_view.GridViewControl.Width;
            }

            firstColumnHeader = false;
        }

        private void gridView_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e) {
            GridGroupRowInfo info = e.Info as GridGroupRowInfo;
            // The group value is the RuleItemOrder produced for the type column and is shown as
            // its readable phrase.
            info.GroupText = (string)RuleItemGridController.RuleItemOrderToPhrase((RuleItemGridController.RuleItemOrder)info.EditValue);
        }

        private void GridView_MouseDown(object sender, MouseEventArgs e) {
            // Cleared on every press, so a right click or a click outside a row cannot start a
            // drag.
            downHitInfo = null;

            GridHitInfo hitInfo = m_view.GridView.CalcHitInfo(new Point(e.X, e.Y));

            if (e.Button == MouseButtons.Left && hitInfo.InRow) {
                downHitInfo = hitInfo;
            }
        }

        private void GridView_MouseUp(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                ShowContextMenu(e.X, e.Y);
            }
        }

        private void GridViewControl_DoubleClick(object sender, EventArgs e) {
            // Opens the editor that matches the single selected item on its default tab.
            EditSelectedItem(RuleItemDialogTab.Default);
        }

        private void GridViewControl_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Delete) {
                // Delete runs the same confirmed removal as the Remove command.
                RemoveProcess();
            }
        }

        private void GridViewControl_KeyUp(object sender, KeyEventArgs e) {
            // The menu key opens the context menu at the centre of the first visible selected row.
            // Example: a row spanning x 0..400 and y 20..40 gives (200,30). With no visible
            // selected row, the fallback point (5,5) is used.
            if (e.KeyCode == Keys.Apps) {
                ColumnView columnView = m_view.GridViewControl.MainView as ColumnView;
                int xPosition = 5;
                int yPosition = 5;
                if (columnView != null) {
                    foreach (int selectedRow in columnView.GetSelectedRows()) {
                        if (m_view.GridView.IsRowVisible(selectedRow) == RowVisibleState.Visible) {
                            GridViewInfo viewInfo = m_view.GridView.GetViewInfo() as GridViewInfo;
                            GridRowInfo rowInfo = viewInfo.GetGridRowInfo(selectedRow);
                            xPosition = (rowInfo.Bounds.Left + rowInfo.Bounds.Right) / 2;
                            yPosition = (rowInfo.Bounds.Top + rowInfo.Bounds.Bottom) / 2;
                            break;
                        }
                    }
                }

                ShowContextMenu(xPosition, yPosition);
                e.Handled = true;
            }
        }

        private void GridViewControl_Resize(object sender, EventArgs e) {
            columnHeaderRegion.Width = m_view.GridViewControl.Width;
        }

        private void GridViewControl_RowCellClick(object sender, RowCellClickEventArgs e) {
            if (e.Button != MouseButtons.Left) {
                return;
            }

            // Only the path column holds infolinks. A click opens the editor on the tab named by
            // the infolink that was hit.
            if (e.Column.Name == "colCustomPath") {
                // check whether the command area that was clicked was indeed an infolink
                Infolink infoLink = m_ruleItemGridController.FindInfolink(e.Column.Name, e.RowHandle, e.Location);
                if (infoLink != null) {
                    EditSelectedItem(infoLink.DialogTab);
                }
            }
        }

        private void individualProcessRulesGridControl_CustomUnboundColumnData(object sender,
                                                                               CustomColumnDataEventArgs e) {
            // The grid supplies the list index of the row, which indexes m_bindableSource
            // directly.
            RuleItem ruleItem = m_bindableSource[e.ListSourceRowIndex];

            if (string.Compare(e.Column.Name, "colCustomPath", StringComparison.Ordinal) == 0) {
                e.Value = ruleItem.Path;
            }
            else if (string.Compare(e.Column.Name, "colCustomDescription", StringComparison.Ordinal) == 0) {
                ApplicationGroupReference reference = ruleItem as ApplicationGroupReference;
                if (reference != null) {
                    // A group reference shows its group's description unless that description
                    // equals the default text; in that case the value is left unset and the cell
                    // stays blank.
                    if (!reference.GroupObject.Description.Equals(m_language.GetString("DefaultAppGroupDescription"))) {
                        e.Value = reference.GroupObject.Description;
                    }
                }
                else {
                    e.Value = ruleItem.Description;
                }
            }
            else {
                // The remaining column is the type column. Its RuleItemOrder value drives both the
                // sorting and the grouping.
                e.Value = RuleItemGridController.RuleItemTypeToRuleItemOrder(ruleItem);
            }
        }

        private void On_bbi_RescanSignature_Click(object sender, EventArgs e) {
            RescanSignature();
        }

        private void On_bbiAddFile_Click(object sender, EventArgs e) {
            AddFile();
        }

        private void On_bbiAddFolder_Click(object sender, EventArgs e) {
            AddFolder();
        }

        private void On_bbiAddProcess_Click(object sender, EventArgs e) {
            AddFile();
        }

        private void On_bbiAddSignature_Click(object sender, EventArgs e) {
            AddSignature();
        }

        private void On_bbiAddProcessApplicationGroup_Click(object sender, EventArgs e) {
            UpdateApplicationGroups();
        }

        private void On_bbiRemoveProcess_Click(object sender, EventArgs e) {
            RemoveProcess();
        }

        private void On_bbiRemoveRule_Click(object sender, EventArgs e) {
            // With no subscriber, nothing happens.
            if (OnDeleteRuleRequest != null) {
                OnDeleteRuleRequest(
                    this, new DeleteProcessRuleRequestEventArgs(m_rule));
            }
        }

        private void OnEditFileClick(object sender, EventArgs e) {
            EditFile(RuleItemDialogTab.Default);
        }

        private void OnEditFolderClick(object sender, EventArgs e) {
            EditFolder(RuleItemDialogTab.Default);
        }

        private void OnEditSignatureClick(object sender, EventArgs e) {
            EditSignature(RuleItemDialogTab.Default);
        }

        private void OnImportSnippet(object sender, CommandExecuteEventArgs e) {
            m_parentController.ImportSnippet(m_rule);
        }

        /// <summary>
        /// Toggles each selected file between its '%' variable form and its expanded path. Each
        /// item gets its own transaction, so every change can be undone separately.
        /// </summary>
        private void OnReplaceEnvVars(object sender, EventArgs e) {
            List<RuleItem> selectedItems;
            GetSelectedItems(out selectedItems);

            ReplaceEnvironmentVariablesHelper helper = new ReplaceEnvironmentVariablesHelper();

            bool clashingKeyFound = false;
            foreach (RuleItem item in selectedItems) {
                // Non-file items, and paths that cannot be converted, roll their transaction back
                // without changing anything.
                m_rule.TransactionManager.BeginTransaction();

                try {
                    AM.File fileItem = item as AM.File;
                    if (fileItem != null) {
                        if (fileItem.Path.StartsWith("%", StringComparison.Ordinal)) {
                            string expandedPath;
                            if (ReplaceEnvironmentVariablesHelper.ExpandEnvironmentVariableToPath(fileItem.Path,
                                                                                    out expandedPath)) {
                                fileItem.Path = expandedPath;
                                m_rule.TransactionManager.Commit();
                            }
                            else {
                                m_rule.TransactionManager.Rollback();
                            }
                        }
                        else {
                            string abbreviatedPath;

                            if (helper.ReplacePathWithEnvironmentVariable(fileItem.Path,
                                                                          out abbreviatedPath)) {
                                fileItem.Path = abbreviatedPath;
                                m_rule.TransactionManager.Commit();
                            }
                            else {
                                m_rule.TransactionManager.Rollback();
                            }
                        }
                    }
                    else {
                        m_rule.TransactionManager.Rollback();
                    }
                }
                catch (AomMapClashingKeyException ex) {
                    // The converted path collides with an existing item, so this item's
                    // transaction is rolled back; the loop continues with the next item.
                    clashingKeyFound = true;
                    m_rule.TransactionManager.Rollback();
                }
            }

            // The clash message is shown once, after all items have been tried.
            if (clashingKeyFound) {
                string message = m_language.GetString("APEnvVarItemAlreadyExists");
                string messageCaption = m_language.GetString("APItemDuplicateFoundCaption");
                XtraMessageBox.Show(m_view, message, messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnSpecialAddFile(object sender, EventArgs e) {
            AddItemFromSpecialDragDrop(SpecialPasteType.File);
        }

        private void OnSpecialAddSignatureFile(object sender, EventArgs e) {
            AddItemFromSpecialDragDrop(SpecialPasteType.SignatureFile);
        }

        private void Processes_InternalValidated(object sender, InternalValidatedEventArgs eventArgs) {
            // Remove is enabled when the rule has any file or signature items. Folders and group
            // references are not counted.
            if (m_rule.FileProcessItems.Count == 0 && m_rule.SignatureProcessItems.Count == 0) {
                cmdRemoveProcess.Enabled = false;
            }
            else {
                cmdRemoveProcess.Enabled = true;
            }
        }

        /// <summary>
        /// Asks for confirmation, then removes the selected items in one transaction and refreshes
        /// the commands.
        /// </summary>
        private void RemoveProcess() {
            bool isLastItemselectedInGridView = false;
            List<RuleItem> selectedItems;
            GetSelectedItems(out selectedItems);

            if (selectedItems.Count > 0) {
                // The last item in the source is checked now, before removal. Example: of five
                // items, selecting the last one and one other leaves three items, and the row at
                // handle 2 is then selected.
                if (selectedItems.Contains(m_bindableSource[m_bindableSource.Count - 1])) {
                    isLastItemselectedInGridView = true;
                }

                string message;
                string messageCaption = m_language.GetString("RemoveItemsCaption");
                if (selectedItems.Count == 1) {
                    string itemPath = selectedItems[0].Path;
                    message = string.Format(CultureInfo.CurrentCulture,
                                            m_language.GetString("RemoveSelectedItemText"),
                                            itemPath);
                }
                else {
                    message = m_language.GetString("RemoveSelectedItemsText");
                }

                if (XtraMessageBox.Show(m_view, message, messageCaption, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes) {
                    int count = selectedItems.Count;
                    if (count == 1) {
                        if (selectedItems[0] is SignatureFile) {
                            // A single signature gets a transaction named after its path; several
                            // items share one named transaction.
                            m_rule.TransactionManager.BeginTransaction(Phrase.RemoveSignatureForText(selectedItems[0].Path));
                        }
                        else {
                            m_rule.TransactionManager.BeginTransaction();
                        }
                    }
                    else {
                        m_rule.TransactionManager.BeginTransaction(m_language.GetString("RemoveItemsTransaction"));
                    }
                    
                    for (int x = 0; x < count; x++) {
                        // Items are removed through the bindable source.
                        m_bindableSource.Remove(selectedItems[x]);
                    }

                    m_rule.TransactionManager.Commit();
                    // Keeps a selection near the end once the last item has been removed.
                    if (isLastItemselectedInGridView) {
                        m_view.GridView.SelectRow(m_bindableSource.Count - 1);
                    }
                }
            }

            // Refreshes the commands from what is left, whether the user confirmed or not.
            cmdRemoveProcess.Enabled = m_bindableSource.Count > 0;
            SetRibbonButtonAvailability();
        }

        private void RescanSignature() {
            // The scan helper takes a map from a descriptive label to items. This rule's whole
            // selection goes under a single label, and the changes are recorded on the rule's
            // transaction manager.
            Dictionary<string, List<RuleItem>> ruleItemsToParentName = new Dictionary<string, List<RuleItem>>();
            List<RuleItem> signaturesToScan;
            GetSelectedItems(out signaturesToScan);
            ruleItemsToParentName.Add(Phrase.SignatureRescanProcess(Phrase.ProcessRule, m_rule.Name),
                                      signaturesToScan);


            // Signature-driven updates in the navigation controller are suspended for the duration
            // of the scan and resumed afterwards.
            AMNavBarController.Current.SuspendUpdateForSignatures();
            APSignatureHelpers.Scan(ruleItemsToParentName,
                                    m_rule.TransactionManager, m_config.DefaultRules.SignatureAlgorithmDefault);
            AMNavBarController.Current.ResumeUpdateForSignatures();
        }

        /// <summary>
        /// After a rename the query path is different, so the callbacks are registered again under
        /// the new key, the stored path is refreshed and the banner shows the new name.
        /// </summary>
        private void Rule_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (string.Compare(e.PropertyName, "Name", StringComparison.Ordinal) == 0) {
                m_rule.FileProcessItems.TransactionManager.AddInternalValidatedHandler(m_rule.QueryPath() + ".FileProcessItems",
                                                                                 new Manager.onInternalValidated(
                                                                                     Processes_InternalValidated));
                m_rule.SignatureProcessItems.TransactionManager.AddInternalValidatedHandler(m_rule.QueryPath() + ".SignatureProcessItems",
                                new Manager.onInternalValidated(
                                    Processes_InternalValidated));
                m_dataQueryPath = m_rule.QueryPath();
                m_view.BannerCaption = string.Format(CultureInfo.CurrentCulture,
                                                     m_language.GetString("ProcessRuleBannerText"),
                                                     m_rule.Name);
            }
        }

        private void Rule_PropertyChanging(AomObjectBase sender, AomEventArgsBase eventArgs) {
            // Runs before the name changes, while m_dataQueryPath still holds the old path, so the
            // callbacks can be removed under their original keys.
            if (string.Compare(eventArgs.Path, "Name", StringComparison.Ordinal) == 0 &&
                m_dataQueryPath != null) {
                if (m_fileTransactionManager != null) {
                    m_fileTransactionManager.RemoveInternalValidatedHandler(m_dataQueryPath + ".FileProcessItems");
                }

                if (m_signatureTransactionManager != null) {
                    m_signatureTransactionManager.RemoveInternalValidatedHandler(m_dataQueryPath + ".SignatureProcessItems");
                }
            }
        }

        /// <summary>
        /// Clears the selection and walks the row handles, mapping each to a source index until it
        /// finds the same object by reference, then selects and focuses that row. The grid takes
        /// focus even when no row matched.
        /// </summary>
        private void SelectRuleItem(RuleItem newItem) {
            ColumnView dataGridView = m_view.GridViewControl.MainView as ColumnView;
            if (dataGridView != null) {
                if (m_bindableSource != null) {
                    dataGridView.ClearSelection();

                    for (int i = 0; i < m_bindableSource.Count; i++) {
                        int mdRowIndex = dataGridView.GetDataSourceRowIndex(i);
                        if (mdRowIndex > -1 && ReferenceEquals(m_bindableSource[mdRowIndex], newItem)) {
                            dataGridView.SelectRow(i);
                            dataGridView.FocusedRowHandle = i;
                            break;
                        }
                    }

                    m_view.GridViewControl.Select();
                    m_view.Focus();
                }
            }
        }

        /// <summary>
        /// Sets the command states from the current selection. Rescan is enabled only when every
        /// selected item is a signature: the flag turns true at the first non-signature and stops
        /// the loop. Example: [Signature, File] sets the flag at the second item, so Rescan is
        /// disabled.
        /// </summary>
        private void SetRibbonButtonAvailability() {
            List<RuleItem> selectedItems;
            GetSelectedItems(out selectedItems);

            if (selectedItems.Count > 0) {
                cmdRemoveProcess.Enabled = true;

                bool areAllThingsSelectedSignatures = false;
                for (int i = 0; areAllThingsSelectedSignatures == false && i < selectedItems.Count; i++) {
                    if ((selectedItems[i] is SignatureFile) == false) {
                        areAllThingsSelectedSignatures = true;
                    }
                }

                cmdRescanProcessSignature.Enabled = !areAllThingsSelectedSignatures;
                copyCommand.Enabled = true;
                cutCommand.Enabled = true;
                cmdEditFile.Enabled = selectedItems.Count == 1 && selectedItems[0] is File;
                cmdEditFolder.Enabled = selectedItems.Count == 1 && selectedItems[0] is Folder;
                cmdEditSignature.Enabled = selectedItems.Count == 1 && selectedItems[0] is SignatureFile;
            }
            else {
                cmdRemoveProcess.Enabled = false;
                cmdRescanProcessSignature.Enabled = false;
                cmdEditFile.Enabled = false;
                cmdEditFolder.Enabled = false;
                cmdEditSignature.Enabled = false;
            }
        }

        /// <summary>
        /// Type column, 80 wide and not fixed. Its values come from the unbound handler, and it is
        /// the column the grid groups and sorts by.
        /// </summary>
        private static APItemColumnDefinition CreateRuleItemTypeColumn() {
            return new APItemColumnDefinition("RuleItemType", "RuleItemType", 80, false);
        }

        /// <summary>
        /// Rebuilds the columns from scratch, then groups the rows by item type, hooks the drawing
        /// and click handlers, binds m_bindableSource and expands every group.
        /// </summary>
        private void SetupGrid() {
            ColumnView view = m_view.GridViewControl.MainView as ColumnView;
            view.Columns.Clear();

            APItemColumnDefinitionCollection columns = new APItemColumnDefinitionCollection();
            columns.Add(CreateRuleItemTypeColumn());
            columns.Add(new APItemColumnDefinition("CustomPath", Phrase.ProcessText, 300, true));
            columns.Add(new APItemColumnDefinition("CustomDescription", Phrase.DescriptionText, 100));

            foreach (APItemColumnDefinition column in columns) {
                GridColumn gridColumn = view.Columns.AddField(column.FieldName);
                // The definitions are marked read-only before being copied to the grid columns, so
                // no cell can be edited in place.
                column.AllowEdit = false;
                if (string.Equals(column.FieldName, "RuleItemType", StringComparison.OrdinalIgnoreCase)) {
                    // All three columns are unbound: the type column holds integers and the path
                    // and description columns hold text, all supplied by the unbound-data handler.
                    gridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
                }
                else if (string.Equals(column.FieldName, "CustomPath", StringComparison.OrdinalIgnoreCase)) {
                    gridColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
                }
                else if (string.Equals(column.FieldName, "CustomDescription", StringComparison.OrdinalIgnoreCase)) {
                    gridColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
                }

                // The visible order follows the definition order: type, path, description.
                gridColumn.VisibleIndex = columns.IndexOf(column);
                gridColumn.Caption = column.Caption;
                gridColumn.Width = column.Width;
                gridColumn.OptionsColumn.AllowEdit = column.AllowEdit;
                gridColumn.Fixed = column.Fixed ? DevExpress.XtraGrid.Columns.FixedStyle.Left : DevExpress.XtraGrid.Columns.FixedStyle.None;
            }

            (m_view.GridViewControl.MainView as GridViewCustomized).RowCellClick += new RowCellClickEventHandler(GridViewControl_RowCellClick);
            // Supplies the cell values for the unbound columns from m_bindableSource.
            view.CustomUnboundColumnData += new CustomColumnDataEventHandler(individualProcessRulesGridControl_CustomUnboundColumnData);

            GridView gridView = m_view.GridViewControl.MainView as GridView;
            // With one group level, the first sorted column, the type column sorted ascending,
            // becomes the grouping column.
            gridView.GroupCount = 1;
            gridView.SortInfo.AddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(view.Columns[0], DevExpress.Data.ColumnSortOrder.Ascending) });
            gridView.CustomDrawGroupRow += gridView_CustomDrawGroupRow;
            gridView.CustomDrawColumnHeader += gridView_CustomDrawColumnHeader;

            m_view.GridViewControl.DataSource = m_bindableSource;

            gridView.OptionsView.ColumnAutoWidth = true;

            m_view.GridViewControl.Resize += GridViewControl_Resize;

            // Expands every group so that all items are visible at once.
            gridView.ExpandAllGroups();
        }

        /// <summary>
        /// Chooses which context menu to show from where the click landed and what is selected.
        /// Clicks on a column header show no menu.
        /// </summary>
        private void ShowContextMenu(int xPosition, int yPosition) {
            GridHitInfo hitInfo = m_view.GridViewControl.MainView.CalcHitInfo(new Point(xPosition, yPosition)) as GridHitInfo;

            if (hitInfo.InColumn == false) {
                // A row handle of int.MinValue means the point is not over any row, so the menu
                // without item commands appears.
                if (hitInfo.RowHandle == int.MinValue) {
                    contextMenuNoSelection.Show(m_view.GridViewControl, new Point(xPosition, yPosition));
                }
                else {
                    List<RuleItem> selectedItems;
                    GetSelectedItems(out selectedItems);

                    if (selectedItems != null) {
                        bool hasFiles;
                        bool hasFolders;
                        bool hasSignatures;
                        bool hasGroups;
                        bool allHaveSameEnvVarsState;
                        // A mixed selection gets the generic multi-item menu, which has no edit or
                        // environment-variable commands.
                        if (AreMultipleTypesSelected(selectedItems,
                                                     out hasFiles,
                                                     out hasFolders,
                                                     out hasSignatures,
                                                     out hasGroups,
                                                     out allHaveSameEnvVarsState)) {
                            contextMenuMultipleItemsSelected.Show(m_view.GridViewControl,
                                                                  new Point(xPosition, yPosition));
                        }
                        else {
                            // The variable toggle is enabled only when the selected files are all
                            // abbreviated or all plain. Its check mark follows the first item,
                            // which is assumed to be a file when hasFiles is set.
                            cmdReplaceEnvVars.Enabled = allHaveSameEnvVarsState;

                            if (hasFiles) {
                                if ((selectedItems[0] as File).Path.StartsWith("%", StringComparison.Ordinal)) {
                                    cmdReplaceEnvVars.Checked = true;
                                }
                                else {
                                    cmdReplaceEnvVars.Checked = false;
                                }

                                contextMenuFileItemSelected.Show(m_view.GridViewControl, new Point(xPosition, yPosition));
                            }
                            else if (hasFolders) {
                                contextMenuFolderItemSelected.Show(m_view.GridViewControl,
                                                                   new Point(xPosition, yPosition));
                            }
                            else if (hasSignatures) {
                                contextMenuSignatureItemSelected.Show(
                                    m_view.GridViewControl, new Point(xPosition, yPosition));
                            }
                            else if (hasGroups) {
                                contextMenuApplicationGroupItemSelected.Show(
                                    m_view.GridViewControl, new Point(xPosition, yPosition));
                            }
                        }
                    }
                }
            }
        }

        private void view_HelpRequested(object sender, HelpEventArgs hlpevent) {
            HelpLinkResolver.Launch(this);
        }

        private void view_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            SetRibbonButtonAvailability();
        }

        /// <summary>
        /// Builds the edit commands and the context menus. The same command objects are placed in
        /// several menus and on the ribbon, so their enabled states are shared. Cut, copy, paste
        /// and the add commands must already exist, which is why WireRibbon calls this last.
        /// </summary>
        private void WireContextMenus() {
            m_contextMenuDragDropSpecial =
                new ContextCommandSet(GetType().Name + "specialContextMenu");
            m_contextMenuDragDropSpecial.Add(
                m_language.GetString("ContextAddFile"), OnSpecialAddFile);
            m_contextMenuDragDropSpecial.Add(
                m_language.GetString("ContextAddSignature"), OnSpecialAddSignatureFile);

            cmdEditFile = new SimpleCommand(m_language.GetString("ContextEditFile"), OnEditFileClick);
            cmdEditFolder = new SimpleCommand(m_language.GetString("ContextEditFolder"),
                                                    OnEditFolderClick);
            cmdEditSignature = new SimpleCommand(m_language.GetString("ContextEditSignature"),
                                                       OnEditSignatureClick);
            cmdReplaceEnvVars = new CheckCommand(m_language.GetString("ContextReplaceEnvVars"),
                                                     false,
                                                     OnReplaceEnvVars);
            // The change-state submenu is rebuilt from EnumerateStateCommands each time it is
            // shown, so it reflects the current selection.
            cmdChangeState = new DynamicCommandSet(GetType().Name + "cmdChangeState",
                                                       EnumerateStateCommands,
                                                       true);
            cmdChangeState.Caption = Resources.ContextChangeState;

            contextMenuNoSelection =
                new ContextCommandSet(GetType().Name + "contextMenuNoSelection");
            contextMenuNoSelection.AddRange(
                new CommandNode[]
                {
                 cutCommand,  copyCommand, pasteCommand, new CommandSeparator()
                });

            contextMenuNoSelection.Add(cmdAddProcessFile);
            contextMenuNoSelection.Add(cmdAddProcessFolder);
            contextMenuNoSelection.Add(cmdAddProcessSignature);
            contextMenuNoSelection.Add(cmdAddProcessApplicationGroup);

            contextMenuMultipleItemsSelected =
                new ContextCommandSet(GetType().Name + "contextMenuMultipleItemsSelected");
            contextMenuMultipleItemsSelected.AddRange(
                new CommandNode[]
                {
                 cutCommand,  copyCommand, pasteCommand, new CommandSeparator()
                });

            contextMenuMultipleItemsSelected.Add(cmdAddProcessFile);
            contextMenuMultipleItemsSelected.Add(cmdAddProcessFolder);
            contextMenuMultipleItemsSelected.Add(cmdAddProcessSignature);
            contextMenuMultipleItemsSelected.Add(cmdAddProcessApplicationGroup);
            contextMenuMultipleItemsSelected.Add(cmdChangeState);
            contextMenuMultipleItemsSelected.Add(cmdRemoveProcess);

            contextMenuFileItemSelected =
                new ContextCommandSet(GetType().Name + "contextMenuFileItemSelected");
            contextMenuFileItemSelected.AddRange(
                new CommandNode[]
                {
                 cutCommand,  copyCommand, pasteCommand, new CommandSeparator()
                });

            contextMenuFileItemSelected.Add(cmdAddProcessFile);
            contextMenuFileItemSelected.Add(cmdAddProcessFolder);
            contextMenuFileItemSelected.Add(cmdAddProcessSignature);
            contextMenuFileItemSelected.Add(cmdAddProcessApplicationGroup);
            contextMenuFileItemSelected.Add(new CommandSeparator());
            contextMenuFileItemSelected.Add(cmdReplaceEnvVars);
            contextMenuFileItemSelected.Add(cmdEditFile);
            contextMenuFileItemSelected.Add(cmdChangeState);
            contextMenuFileItemSelected.Add(new CommandSeparator());
            contextMenuFileItemSelected.Add(cmdRemoveProcess);

            contextMenuFolderItemSelected =
                new ContextCommandSet(GetType().Name + "contextMenuFolderItemSelected");
            contextMenuFolderItemSelected.AddRange(
                new CommandNode[]
                {
                 cutCommand,  copyCommand, pasteCommand, new CommandSeparator()
                });

            contextMenuFolderItemSelected.Add(cmdAddProcessFile);
            contextMenuFolderItemSelected.Add(cmdAddProcessFolder);
            contextMenuFolderItemSelected.Add(cmdAddProcessSignature);
            contextMenuFolderItemSelected.Add(cmdAddProcessApplicationGroup);
            contextMenuFolderItemSelected.Add(new CommandSeparator());
            contextMenuFolderItemSelected.Add(cmdReplaceEnvVars);
            contextMenuFolderItemSelected.Add(cmdEditFolder);
            contextMenuFolderItemSelected.Add(cmdChangeState);
            contextMenuFolderItemSelected.Add(new CommandSeparator());
            contextMenuFolderItemSelected.Add(cmdRemoveProcess);

            contextMenuSignatureItemSelected =
                new ContextCommandSet(GetType().Name + "contextMenuSignatureItemSelected");
            contextMenuSignatureItemSelected.AddRange(
                new CommandNode[]
                {
                 cutCommand,  copyCommand, pasteCommand, new CommandSeparator()
                });

            contextMenuSignatureItemSelected.Add(cmdAddProcessFile);
            contextMenuSignatureItemSelected.Add(cmdAddProcessFolder);
            contextMenuSignatureItemSelected.Add(cmdAddProcessSignature);
            contextMenuSignatureItemSelected.Add(cmdAddProcessApplicationGroup);

            contextMenuSignatureItemSelected.Add(new CommandSeparator());
            contextMenuSignatureItemSelected.Add(cmdRescanProcessSignature);
            contextMenuSignatureItemSelected.Add(cmdEditSignature);
            contextMenuSignatureItemSelected.Add(cmdChangeState);
            contextMenuSignatureItemSelected.Add(new CommandSeparator());
            contextMenuSignatureItemSelected.Add(cmdRemoveProcess);

            contextMenuApplicationGroupItemSelected =
                new ContextCommandSet(GetType().Name + "contextMenuApplicationGroupItemSelected");
            contextMenuApplicationGroupItemSelected.AddRange(
                new CommandNode[]
                {
                 cutCommand,  copyCommand, pasteCommand,                 new CommandSeparator()
                });

            contextMenuApplicationGroupItemSelected.Add(cmdAddProcessFile);
            contextMenuApplicationGroupItemSelected.Add(cmdAddProcessFolder);
            contextMenuApplicationGroupItemSelected.Add(cmdAddProcessSignature);
            contextMenuApplicationGroupItemSelected.Add(cmdAddProcessApplicationGroup);

            contextMenuApplicationGroupItemSelected.Add(cmdChangeState);
            contextMenuApplicationGroupItemSelected.Add(new CommandSeparator());
            contextMenuApplicationGroupItemSelected.Add(cmdRemoveProcess);
        }

        /// <summary>
        /// One selected item yields a single toggle labelled by its opposite state. Several items
        /// yield both Enable and Disable. Each command gets a new GUID name, so repeated
        /// enumerations do not share identifiers.
        /// </summary>
        private System.Collections.IEnumerator EnumerateStateCommands() {
            List<RuleItem> selectedItems;
            GetSelectedItems(out selectedItems);

            if (selectedItems != null) {
                if (selectedItems.Count == 1) {
                    RuleItem item = selectedItems[0];
                    yield return new SimpleCommand(Guid.NewGuid().ToString(),
                                                   (item.Enabled ? Resources.Disable : Resources.Enable),
                                                   OnChangeStateClick, true, !item.Enabled);
                }
                else if (selectedItems.Count > 1) {
                    yield return new SimpleCommand(Guid.NewGuid().ToString(), Resources.Enable,
                                                   OnChangeStateClick, true, true);
                    yield return new SimpleCommand(Guid.NewGuid().ToString(), Resources.Disable,
                                                   OnChangeStateClick, true, false);
                }
            }
        }

        /// <summary>
        /// Reads the target state from the clicked command's Tag and applies it to the current
        /// selection; a command without a Tag is ignored.
        /// </summary>
        private void OnChangeStateClick(object sender, EventArgs e) {
            CommandExecuteEventArgs eventArgs = e as CommandExecuteEventArgs;
            if (eventArgs != null) {
                if (eventArgs.Command.Tag != null) {
                    bool isEnabled = (bool)eventArgs.Command.Tag;
                    List<RuleItem> selectedItems;
                    GetSelectedItems(out selectedItems);
                    APItemHelpers.ChangeRuleItemState(m_rule, isEnabled, selectedItems);
                }
            }
        }

        #endregion Private Methods 

        /// <summary>
        /// How AddItemFromSpecialDragDrop treats dropped paths: as files, as signature files,
        /// skipped (FoldersOnly), or as files from an ordinary drop (NoSpecial).
        /// </summary>
        private enum SpecialPasteType {
            File,
            SignatureFile,
            FoldersOnly,
            NoSpecial
        }
    }
}
