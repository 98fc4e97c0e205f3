namespace AMConsole.Views
{
    using AM.Dialogs;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraLayout;
    using DevExpress.XtraTab;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using UIFramework.ViewBanner.Views;

    public class AMURMDataView : XtraUserControl
    {
        private AMConsole.Helper_Classes.IACEventDragDropHandler _acEventDragDropHandler;
        private RepositoryItem EmptyEditor;

        public event EventHandler<FileDroppedEventArgs> OnFileDropped;
        public event MouseEventHandler OnGridControlMouseDown;
        public event MouseEventHandler OnGridControlMouseMove;
        public event MouseEventHandler OnComponentTreeControlMouseMove;
        public event MouseEventHandler OnComponentTreeControlMouseDown;
        public event MouseEventHandler OnSystemControlGridControlMouseMove;
        public event MouseEventHandler OnSystemControlGridControlMouseDown;
        public event MouseEventHandler OnSelfElevationGridControlMouseMove;
        public event MouseEventHandler OnSelfElevationGridControlMouseDown;
        public event TabPageChangedEventHandler OnTabPageChanged;

        public AMURMDataView()
        {
            this.InitializeComponent();

            this.EmptyEditor = new RepositoryItem();
            this.urmApplicationItemsGridControl.RepositoryItems.Add(this.EmptyEditor);

            this.PolicyComboEdit.Closed += new ClosedEventHandler(this.PolicyComboEdit_Closed);
            this.SystemControlBuiltinPolicyCombo.Closed += new ClosedEventHandler(this.SystemControlBuiltinPolicyCombo_Closed);
            this.viewBanner.Title = AMConsole.Properties.Resources.URMBannerTitle;
            this.viewBanner.LeftImage = AMConsole.Properties.Resources.Active_PrivilegeManagement_48;
            this.tabURMComponents.PageVisible = AM.Utilities.FeatureVisibility.URMComponentsEnabled;
            this.tabSelfElevation.PageVisible = AM.Utilities.FeatureVisibility.SelfElevationEnabled;
            this.tabSystemControls.PageVisible = AM.Utilities.FeatureVisibility.SystemControlEnabled;

            // set default visibility for configure button and message
            this.layoutControlItemHyperlink.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            this.layoutControlItemAddQuameniaBtn.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        }

        public event ToolTipControllerGetActiveObjectInfoEventHandler TooltipGetActiveObject
        {
            add { this.toolTipController.GetActiveObjectInfo += value; }
            remove { this.toolTipController.GetActiveObjectInfo -= value; }
        }

        public GridView ApplicationGridView
        {
            get { return this.mainView; }
        }

        public GridControl ApplicationGridViewControl
        {
            get { return this.urmApplicationItemsGridControl; }
        }

        public ImageComboBoxItemCollection ApplicationPolicyItems
        {
            get { return this.PolicyComboEdit.Items; }
        }

        public GridView AppsGridView
        {
            get { return this.mainView; }
        }

        public string BannerCaption
        {
            get { return this.viewBanner.Title; }
            set { this.viewBanner.Title = value; }
        }

        public RepositoryItemImageComboBox ComponentBuiltinPolicyCombo
        {
            get { return this.urmBuiltinComponentsComboBox; }
        }

        public ImageComboBoxItemCollection ComponentBuiltinPolicyItems
        {
            get { return this.urmBuiltinComponentsComboBox.Items; }
        }

        public TreeList ComponentTreeControl
        {
            get { return this.treeListComponents; }
        }

        public MouseButtons DragMouseButton
        {
            get { return this.m_dragMouseButton; }
        }

        public RepositoryItemImageComboBox ProcessTerminationBuiltinPolicyCombo
        {
            get { return this.processTerminationComboBox; }
        }

        public ImageComboBoxItemCollection ProcessTerminationBuiltinPolicyItems
        {
            get { return this.processTerminationComboBox.Items; }
        }

        public SimpleButton ProtectValroTroButton
        {
            get { return this.buttonValroTroComponents; }
            set { this.buttonValroTroComponents = value; }
        }

        public RepositoryItemImageComboBox SystemControlBuiltinPolicyCombo
        {
            get { return this.systemControlBuiltinPolicyCombo; }
        }

        public ImageComboBoxItemCollection SystemControlBuiltinPolicyItems
        {
            get { return this.systemControlBuiltinPolicyCombo.Items; }
        }

        public GridView SystemControlGridView
        {
            get { return this.gridViewSystemControls; }
        }

        public GridControl SystemControlGridViewControl
        {
            get { return this.gridControlSystemControls; }
        }

        public XtraTabControl TabControl
        {
            get { return this.tabControlURM; }
        }

        public bool TrustedOwnershipCheck { get; set; }

        public HyperlinkLabelControl UninstallMessageSettingsLink
        {
            get
            {
                return this.hyperlinkLabelUninstallRestrictionMessage;
            }
        }

        public RepositoryItemImageComboBox URMPolicyCombo
        {
            get { return this.PolicyComboEdit; }
        }

        public void SetACEventDragDropHandler(AMConsole.Helper_Classes.IACEventDragDropHandler acEventDragDropHandler)
        {
            this._acEventDragDropHandler = acEventDragDropHandler;
        }

        private void gridControlSystemControls_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.OnSystemControlGridControlMouseDown != null)
            {
                this.OnSystemControlGridControlMouseDown(sender, e);
            }
        }

        private void gridControlSystemControls_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.OnSystemControlGridControlMouseMove != null)
            {
                this.OnSystemControlGridControlMouseMove(sender, e);
            }
        }

        private void PolicyComboEdit_Closed(object sender, ClosedEventArgs e)
        {
            this.mainView.CloseEditor();
        }

        private void selfElevationGridControl_DragDrop(object sender, DragEventArgs e)
        {
            if (HandleACEventDataModelDragDrop(e))
            {
                return;
            }
            string[] data = e.Data.GetData(DataFormats.FileDrop) as string[];
            if (data != null)
            {
                var files = new System.Collections.Generic.List<string>();
                foreach (var file in data)
                {
                    files.Add(file);
                }

                this.OnFileDropped?.Invoke(this, new FileDroppedEventArgs(files, e.X, e.Y));
            }
        }

        private void selfElevationGridControl_DragEnter(object sender, DragEventArgs e)
        {
            if (HandleACEventDataModelDragEnter(e))
            {
                return;
            }

            string[] data = e.Data.GetData(DataFormats.FileDrop) as string[];
            if (data != null)
            {
                e.Effect = Control.ModifierKeys == Keys.Control ? DragDropEffects.Copy : DragDropEffects.Move;
                this.m_dragMouseButton = Control.MouseButtons;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private bool HandleACEventDataModelDragEnter(DragEventArgs e)
        {
            var eventData = (AMConsole.Models.ACEventDataModelSelection)e.Data.GetData(typeof(AMConsole.Models.ACEventDataModelSelection).ToString());
            if (eventData != null)
            {
                e.Effect = _acEventDragDropHandler != null && _acEventDragDropHandler.ACEventDataDropAllowed()
                    ? DragDropEffects.Copy
                    : DragDropEffects.None;
                return true;
            }
            return false;
        }

        bool HandleACEventDataModelDragDrop(DragEventArgs e)
        {
            var data = (AMConsole.Models.ACEventDataModelSelection)e.Data.GetData(typeof(AMConsole.Models.ACEventDataModelSelection).ToString());
            if (data != null)
            {
                this.BeginInvoke((MethodInvoker)delegate { DoACEventDataModelDragDrop(data); });
                return true;
            }
            return false;
        }

        private void DoACEventDataModelDragDrop(AMConsole.Models.ACEventDataModelSelection eventData)
        {
            FindForm()?.Activate();

            _acEventDragDropHandler?.ACEventDataDropped(eventData);
        }

        private void selfElevationGridControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.OnSelfElevationGridControlMouseDown != null)
            {
                this.OnSelfElevationGridControlMouseDown(sender, e);
            }
        }

        private void selfElevationGridControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.OnSelfElevationGridControlMouseMove != null)
            {
                this.OnSelfElevationGridControlMouseMove(sender, e);
            }
        }

        private void selfElevationTurnonCB_CheckedChanged(object sender, EventArgs e)
        {
            selfElevationGridControl.Enabled = this.selfElevationTurnonCB.Checked;
            this.cbOnlyApplyToList.Enabled = this.selfElevationTurnonCB.Checked;
            this.cbApplyToAllExcept.Enabled = this.selfElevationTurnonCB.Checked;
        }

        private void SystemControlBuiltinPolicyCombo_Closed(object sender, ClosedEventArgs e)
        {
            this.gridViewSystemControls.CloseEditor();
        }

        private void tabControlURM_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            if (OnTabPageChanged != null)
                OnTabPageChanged(sender, e);
        }

        private void treeListComponents_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.OnComponentTreeControlMouseDown != null)
            {
                this.OnComponentTreeControlMouseDown(sender, e);
            }
        }

        private void treeListComponents_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.OnComponentTreeControlMouseMove != null)
            {
                this.OnComponentTreeControlMouseMove(sender, e);
            }
        }

        private void urmItemsGridControl_DragDrop(object sender, DragEventArgs e)
        {
            if (HandleACEventDataModelDragDrop(e))
            {
                return;
            }
            string[] data = e.Data.GetData(DataFormats.FileDrop) as string[];
            if (data != null)
            {
                var files = new System.Collections.Generic.List<string>();
                foreach (var file in data)
                {
                    files.Add(file);
                }

                this.OnFileDropped?.Invoke(this, new FileDroppedEventArgs(files, e.X, e.Y));
            }
        }

        private void urmItemsGridControl_DragEnter(object sender, DragEventArgs e)
        {
            if (HandleACEventDataModelDragEnter(e))
            {
                return;
            }

            string[] data = e.Data.GetData(DataFormats.FileDrop) as string[];
            if (data != null)
            {
                e.Effect = Control.ModifierKeys == Keys.Control ? DragDropEffects.Copy : DragDropEffects.Move;
                this.m_dragMouseButton = Control.MouseButtons;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void treeListComponents_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            if (e.Column == treeListPolicyColumn)
            {
                AppletTreeItem node = e.Node["Itself"] as AppletTreeItem;
                if (node != null && node.ChildrenApplets.Count > 0)
                {
                    e.RepositoryItem = new RepositoryItem();
                }
            }
        }

        private void gridControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.OnGridControlMouseDown != null)
            {
                this.OnGridControlMouseDown(sender, e);
            }
        }

        private void gridControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.OnGridControlMouseMove != null)
            {
                this.OnGridControlMouseMove(sender, e);
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AMURMDataView));
            this.urmApplicationItemsGridControl = new AMConsole.Views.RuleItemGridControl();
            this.mainView = new AMConsole.Views.GridViewCustomized();
            this.itemGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.signatureGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.urmPolicyGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.recursiveGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PolicyComboEdit = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.tabControlURM = new DevExpress.XtraTab.XtraTabControl();
            this.tabURMApplications = new DevExpress.XtraTab.XtraTabPage();
            this.tabURMComponents = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControlUrmComponents = new DevExpress.XtraLayout.LayoutControl();
            this.treeListComponents = new DevExpress.XtraTreeList.TreeList();
            this.treeListComponentColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListPolicyColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.urmBuiltinComponentsComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.treeListItselfColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcTreeListComponents = new DevExpress.XtraLayout.LayoutControlItem();
            this.tabSelfElevation = new DevExpress.XtraTab.XtraTabPage();
            this.tabSelfElevationlayoutControl2ConvertedLayout = new DevExpress.XtraLayout.LayoutControl();
            this.buttonOptions = new DevExpress.XtraEditors.SimpleButton();
            this.cbApplyToAllExcept = new DevExpress.XtraEditors.CheckEdit();
            this.cbOnlyApplyToList = new DevExpress.XtraEditors.CheckEdit();
            this.selfElevationGridControl = new AMConsole.Views.RuleItemGridControl();
            this.selfElevationGrid = new AMConsole.Views.GridViewCustomized();
            this.selfElevationNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.selfElevationGroupingCol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.selfElevationIncludeSubdirectoriesColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.selfElevationSignatureColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.selfElevationDescriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.selfElevationTurnonCB = new DevExpress.XtraEditors.CheckEdit();
            this.lcGroupSETab = new DevExpress.XtraLayout.LayoutControlGroup();
            this.cbApplyToAllExceptitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.cbOnlyApplyToListitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.selfElevationGridControlitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.selfElevationTurnonCBitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcItemOptionsButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.tabSystemControls = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.gridControlSystemControls = new AMConsole.Views.RuleItemGridControl();
            this.gridViewSystemControls = new AMConsole.Views.GridViewCustomized();
            this.gridColumnSystemControl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnPolicy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.systemControlBuiltinPolicyCombo = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.processTerminationComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.buttonValroTroComponents = new DevExpress.XtraEditors.SimpleButton();
            this.hyperlinkLabelUninstallRestrictionMessage = new DevExpress.XtraEditors.HyperlinkLabelControl();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemHyperlink = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAddQuameniaBtn = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.viewBanner = new UIFramework.ViewBanner.Views.V10ViewBanner();
            this.panelControl = new DevExpress.XtraEditors.PanelControl();
            this.AMURMDataViewlayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.lcGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.panelControlitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.V10ViewBanneritem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.urmApplicationItemsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolicyComboEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlURM)).BeginInit();
            this.tabControlURM.SuspendLayout();
            this.tabURMApplications.SuspendLayout();
            this.tabURMComponents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlUrmComponents)).BeginInit();
            this.layoutControlUrmComponents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListComponents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.urmBuiltinComponentsComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTreeListComponents)).BeginInit();
            this.tabSelfElevation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabSelfElevationlayoutControl2ConvertedLayout)).BeginInit();
            this.tabSelfElevationlayoutControl2ConvertedLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbApplyToAllExcept.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOnlyApplyToList.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selfElevationGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selfElevationGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selfElevationTurnonCB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGroupSETab)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbApplyToAllExceptitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOnlyApplyToListitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selfElevationGridControlitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selfElevationTurnonCBitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcItemOptionsButton)).BeginInit();
            this.tabSystemControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSystemControls)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSystemControls)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.systemControlBuiltinPolicyCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.processTerminationComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemHyperlink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAddQuameniaBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).BeginInit();
            this.panelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AMURMDataViewlayoutControl)).BeginInit();
            this.AMURMDataViewlayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lcGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.V10ViewBanneritem)).BeginInit();
            this.SuspendLayout();
            this.urmApplicationItemsGridControl.AllowDrop = true;
            resources.ApplyResources(this.urmApplicationItemsGridControl, "urmApplicationItemsGridControl");
            this.urmApplicationItemsGridControl.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("urmApplicationItemsGridControl.EmbeddedNavigator.Margin")));
            this.urmApplicationItemsGridControl.MainView = this.mainView;
            this.urmApplicationItemsGridControl.Name = "urmApplicationItemsGridControl";
            this.urmApplicationItemsGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.PolicyComboEdit});
            this.urmApplicationItemsGridControl.ToolTipController = this.toolTipController;
            this.urmApplicationItemsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mainView});
            this.urmApplicationItemsGridControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.urmItemsGridControl_DragDrop);
            this.urmApplicationItemsGridControl.DragEnter += new System.Windows.Forms.DragEventHandler(this.urmItemsGridControl_DragEnter);
            this.urmApplicationItemsGridControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridControl_MouseDown);
            this.urmApplicationItemsGridControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridControl_MouseMove);
            this.mainView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.mainView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mainView.Appearance.HeaderPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.mainView.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.mainView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.itemGridColumn,
            this.signatureGridColumn,
            this.urmPolicyGridColumn,
            this.recursiveGridColumn});
            this.mainView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.mainView.GridControl = this.urmApplicationItemsGridControl;
            this.mainView.Name = "mainView";
            this.mainView.OptionsBehavior.AutoExpandAllGroups = true;
            this.mainView.OptionsCustomization.AllowGroup = false;
            this.mainView.OptionsNavigation.AutoFocusNewRow = true;
            this.mainView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.mainView.OptionsSelection.MultiSelect = true;
            this.mainView.OptionsView.ShowGroupPanel = false;
            this.mainView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.mainView.OptionsView.ShowIndicator = false;
            this.mainView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(this.itemGridColumn, "itemGridColumn");
            this.itemGridColumn.Name = "itemGridColumn";
            resources.ApplyResources(this.signatureGridColumn, "signatureGridColumn");
            this.signatureGridColumn.Name = "signatureGridColumn";
            resources.ApplyResources(this.urmPolicyGridColumn, "urmPolicyGridColumn");
            this.urmPolicyGridColumn.Name = "urmPolicyGridColumn";
            resources.ApplyResources(this.recursiveGridColumn, "recursiveGridColumn");
            this.recursiveGridColumn.Name = "recursiveGridColumn";
            resources.ApplyResources(this.PolicyComboEdit, "PolicyComboEdit");
            this.PolicyComboEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("PolicyComboEdit.Buttons"))))});
            this.PolicyComboEdit.Name = "PolicyComboEdit";
            this.toolTipController.AutoPopDelay = 30000;
            this.toolTipController.InitialDelay = 1000;
            resources.ApplyResources(this.tabControlURM, "tabControlURM");
            this.tabControlURM.Name = "tabControlURM";
            this.tabControlURM.SelectedTabPage = this.tabURMApplications;
            this.tabControlURM.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabURMApplications,
            this.tabURMComponents,
            this.tabSelfElevation,
            this.tabSystemControls});
            this.tabControlURM.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabControlURM_SelectedPageChanged);
            this.tabURMApplications.Controls.Add(this.urmApplicationItemsGridControl);
            resources.ApplyResources(this.tabURMApplications, "tabURMApplications");
            this.tabURMApplications.Name = "tabURMApplications";
            this.tabURMComponents.Controls.Add(this.layoutControlUrmComponents);
            resources.ApplyResources(this.tabURMComponents, "tabURMComponents");
            this.tabURMComponents.Name = "tabURMComponents";
            this.layoutControlUrmComponents.AllowCustomization = false;
            this.layoutControlUrmComponents.Controls.Add(this.treeListComponents);
            resources.ApplyResources(this.layoutControlUrmComponents, "layoutControlUrmComponents");
            this.layoutControlUrmComponents.Name = "layoutControlUrmComponents";
            this.layoutControlUrmComponents.Root = this.layoutControlGroup3;
            this.treeListComponents.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListComponentColumn,
            this.treeListPolicyColumn,
            this.treeListItselfColumn});
            this.treeListComponents.KeyFieldName = "Applet";
            resources.ApplyResources(this.treeListComponents, "treeListComponents");
            this.treeListComponents.Name = "treeListComponents";
            this.treeListComponents.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
            this.treeListComponents.OptionsLayout.AddNewColumns = false;
            this.treeListComponents.OptionsMenu.EnableFooterMenu = false;
            this.treeListComponents.OptionsMenu.ShowAutoFilterRowItem = false;
            this.treeListComponents.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeListComponents.OptionsSelection.MultiSelect = true;
            this.treeListComponents.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFocus;
            this.treeListComponents.OptionsView.ShowFilterPanelMode = DevExpress.XtraTreeList.ShowFilterPanelMode.Never;
            this.treeListComponents.OptionsView.ShowHorzLines = false;
            this.treeListComponents.OptionsView.ShowIndicator = false;
            this.treeListComponents.OptionsView.ShowVertLines = false;
            this.treeListComponents.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.urmBuiltinComponentsComboBox});
            this.treeListComponents.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.treeListComponents_CustomNodeCellEdit);
            this.treeListComponents.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeListComponents_MouseDown);
            this.treeListComponents.MouseMove += new System.Windows.Forms.MouseEventHandler(this.treeListComponents_MouseMove);
            resources.ApplyResources(this.treeListComponentColumn, "treeListComponentColumn");
            this.treeListComponentColumn.FieldName = "Element";
            this.treeListComponentColumn.Name = "treeListComponentColumn";
            this.treeListComponentColumn.OptionsColumn.AllowEdit = false;
            this.treeListComponentColumn.OptionsColumn.AllowMove = false;
            this.treeListComponentColumn.OptionsColumn.ReadOnly = true;
            this.treeListComponentColumn.OptionsFilter.AllowFilter = false;
            resources.ApplyResources(this.treeListPolicyColumn, "treeListPolicyColumn");
            this.treeListPolicyColumn.ColumnEdit = this.urmBuiltinComponentsComboBox;
            this.treeListPolicyColumn.FieldName = "Policy";
            this.treeListPolicyColumn.Name = "treeListPolicyColumn";
            this.treeListPolicyColumn.OptionsColumn.AllowMove = false;
            this.treeListPolicyColumn.OptionsFilter.AllowFilter = false;
            resources.ApplyResources(this.urmBuiltinComponentsComboBox, "urmBuiltinComponentsComboBox");
            this.urmBuiltinComponentsComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("urmBuiltinComponentsComboBox.Buttons"))))});
            this.urmBuiltinComponentsComboBox.Name = "urmBuiltinComponentsComboBox";
            resources.ApplyResources(this.treeListItselfColumn, "treeListItselfColumn");
            this.treeListItselfColumn.FieldName = "Itself";
            this.treeListItselfColumn.Name = "treeListItselfColumn";
            this.layoutControlGroup3.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup3.GroupBordersVisible = false;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcTreeListComponents});
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup3.Size = new System.Drawing.Size(466, 385);
            this.layoutControlGroup3.TextVisible = false;
            this.lcTreeListComponents.Control = this.treeListComponents;
            this.lcTreeListComponents.Location = new System.Drawing.Point(0, 0);
            this.lcTreeListComponents.Name = "lcTreeListComponents";
            this.lcTreeListComponents.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcTreeListComponents.Size = new System.Drawing.Size(466, 385);
            this.lcTreeListComponents.TextSize = new System.Drawing.Size(0, 0);
            this.lcTreeListComponents.TextVisible = false;
            this.tabSelfElevation.Controls.Add(this.tabSelfElevationlayoutControl2ConvertedLayout);
            resources.ApplyResources(this.tabSelfElevation, "tabSelfElevation");
            this.tabSelfElevation.Name = "tabSelfElevation";
            this.tabSelfElevationlayoutControl2ConvertedLayout.AllowCustomization = false;
            this.tabSelfElevationlayoutControl2ConvertedLayout.Controls.Add(this.buttonOptions);
            this.tabSelfElevationlayoutControl2ConvertedLayout.Controls.Add(this.cbApplyToAllExcept);
            this.tabSelfElevationlayoutControl2ConvertedLayout.Controls.Add(this.cbOnlyApplyToList);
            this.tabSelfElevationlayoutControl2ConvertedLayout.Controls.Add(this.selfElevationGridControl);
            this.tabSelfElevationlayoutControl2ConvertedLayout.Controls.Add(this.selfElevationTurnonCB);
            resources.ApplyResources(this.tabSelfElevationlayoutControl2ConvertedLayout, "tabSelfElevationlayoutControl2ConvertedLayout");
            this.tabSelfElevationlayoutControl2ConvertedLayout.Name = "tabSelfElevationlayoutControl2ConvertedLayout";
            this.tabSelfElevationlayoutControl2ConvertedLayout.Root = this.lcGroupSETab;
            this.buttonOptions.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.buttonOptions, "buttonOptions");
            this.buttonOptions.Name = "buttonOptions";
            this.buttonOptions.StyleController = this.tabSelfElevationlayoutControl2ConvertedLayout;
            resources.ApplyResources(this.cbApplyToAllExcept, "cbApplyToAllExcept");
            this.cbApplyToAllExcept.Name = "cbApplyToAllExcept";
            this.cbApplyToAllExcept.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.cbApplyToAllExcept.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("cbApplyToAllExcept.Properties.Appearance.Font")));
            this.cbApplyToAllExcept.Properties.Appearance.Options.UseFont = true;
            this.cbApplyToAllExcept.Properties.Caption = resources.GetString("cbApplyToAllExcept.Properties.Caption");
            this.cbApplyToAllExcept.Properties.CheckStyle = (DevExpress.XtraEditors.Controls.CheckStyles)(-1);
            this.cbApplyToAllExcept.Properties.RadioGroupIndex = 1;
            this.cbApplyToAllExcept.StyleController = this.tabSelfElevationlayoutControl2ConvertedLayout;
            this.cbApplyToAllExcept.TabStop = false;
            this.cbApplyToAllExcept.Tag = "0";
            resources.ApplyResources(this.cbOnlyApplyToList, "cbOnlyApplyToList");
            this.cbOnlyApplyToList.Name = "cbOnlyApplyToList";
            this.cbOnlyApplyToList.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.cbOnlyApplyToList.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("cbOnlyApplyToList.Properties.Appearance.Font")));
            this.cbOnlyApplyToList.Properties.Appearance.Options.UseFont = true;
            this.cbOnlyApplyToList.Properties.Caption = resources.GetString("cbOnlyApplyToList.Properties.Caption");
            this.cbOnlyApplyToList.Properties.CheckStyle = (DevExpress.XtraEditors.Controls.CheckStyles)(-1);
            this.cbOnlyApplyToList.Properties.RadioGroupIndex = 1;
            this.cbOnlyApplyToList.StyleController = this.tabSelfElevationlayoutControl2ConvertedLayout;
            this.cbOnlyApplyToList.TabStop = false;
            this.cbOnlyApplyToList.Tag = "0";
            this.selfElevationGridControl.AllowDrop = true;
            resources.ApplyResources(this.selfElevationGridControl, "selfElevationGridControl");
            this.selfElevationGridControl.MainView = this.selfElevationGrid;
            this.selfElevationGridControl.Name = "selfElevationGridControl";
            this.selfElevationGridControl.ToolTipController = this.toolTipController;
            this.selfElevationGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.selfElevationGrid});
            this.selfElevationGridControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.selfElevationGridControl_DragDrop);
            this.selfElevationGridControl.DragEnter += new System.Windows.Forms.DragEventHandler(this.selfElevationGridControl_DragEnter);
            this.selfElevationGridControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.selfElevationGridControl_MouseDown);
            this.selfElevationGridControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.selfElevationGridControl_MouseMove);
            this.selfElevationGrid.Appearance.GroupRow.Font = ((System.Drawing.Font)(resources.GetObject("selfElevationGrid.Appearance.GroupRow.Font")));
            this.selfElevationGrid.Appearance.GroupRow.Options.UseFont = true;
            this.selfElevationGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.selfElevationGrid.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.selfElevationNameColumn,
            this.selfElevationGroupingCol,
            this.selfElevationIncludeSubdirectoriesColumn,
            this.selfElevationSignatureColumn,
            this.selfElevationDescriptionColumn});
            this.selfElevationGrid.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.selfElevationGrid.GridControl = this.selfElevationGridControl;
            this.selfElevationGrid.GroupCount = 1;
            this.selfElevationGrid.Name = "selfElevationGrid";
            this.selfElevationGrid.OptionsBehavior.AutoExpandAllGroups = true;
            this.selfElevationGrid.OptionsCustomization.AllowGroup = false;
            this.selfElevationGrid.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.selfElevationGrid.OptionsSelection.EnableAppearanceHideSelection = false;
            this.selfElevationGrid.OptionsSelection.MultiSelect = true;
            this.selfElevationGrid.OptionsView.ShowDetailButtons = false;
            this.selfElevationGrid.OptionsView.ShowGroupPanel = false;
            this.selfElevationGrid.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.selfElevationGrid.OptionsView.ShowIndicator = false;
            this.selfElevationGrid.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.selfElevationGrid.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.selfElevationGroupingCol, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.selfElevationNameColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            resources.ApplyResources(this.selfElevationNameColumn, "selfElevationNameColumn");
            this.selfElevationNameColumn.FieldName = "selfElevationNameColumn";
            this.selfElevationNameColumn.Name = "selfElevationNameColumn";
            this.selfElevationNameColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            resources.ApplyResources(this.selfElevationGroupingCol, "selfElevationGroupingCol");
            this.selfElevationGroupingCol.FieldName = "selfElevationGroupingCol";
            this.selfElevationGroupingCol.Name = "selfElevationGroupingCol";
            this.selfElevationGroupingCol.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            resources.ApplyResources(this.selfElevationIncludeSubdirectoriesColumn, "selfElevationIncludeSubdirectoriesColumn");
            this.selfElevationIncludeSubdirectoriesColumn.FieldName = "selfElevationIncludeSubdirectoriesColumn";
            this.selfElevationIncludeSubdirectoriesColumn.Name = "selfElevationIncludeSubdirectoriesColumn";
            resources.ApplyResources(this.selfElevationSignatureColumn, "selfElevationSignatureColumn");
            this.selfElevationSignatureColumn.FieldName = "SHA1Hash";
            this.selfElevationSignatureColumn.Name = "selfElevationSignatureColumn";
            this.selfElevationSignatureColumn.OptionsColumn.AllowEdit = false;
            this.selfElevationSignatureColumn.OptionsColumn.ReadOnly = true;
            this.selfElevationSignatureColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            resources.ApplyResources(this.selfElevationDescriptionColumn, "selfElevationDescriptionColumn");
            this.selfElevationDescriptionColumn.FieldName = "Description";
            this.selfElevationDescriptionColumn.Name = "selfElevationDescriptionColumn";
            this.selfElevationDescriptionColumn.OptionsColumn.AllowEdit = false;
            this.selfElevationDescriptionColumn.OptionsColumn.ReadOnly = true;
            this.selfElevationDescriptionColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            resources.ApplyResources(this.selfElevationTurnonCB, "selfElevationTurnonCB");
            this.selfElevationTurnonCB.Name = "selfElevationTurnonCB";
            this.selfElevationTurnonCB.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.selfElevationTurnonCB.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("selfElevationTurnonCB.Properties.Appearance.Font")));
            this.selfElevationTurnonCB.Properties.Appearance.Options.UseFont = true;
            this.selfElevationTurnonCB.Properties.Caption = resources.GetString("selfElevationTurnonCB.Properties.Caption");
            this.selfElevationTurnonCB.StyleController = this.tabSelfElevationlayoutControl2ConvertedLayout;
            this.selfElevationTurnonCB.CheckedChanged += new System.EventHandler(this.selfElevationTurnonCB_CheckedChanged);
            this.lcGroupSETab.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.lcGroupSETab.GroupBordersVisible = false;
            this.lcGroupSETab.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.cbApplyToAllExceptitem,
            this.cbOnlyApplyToListitem,
            this.selfElevationGridControlitem,
            this.selfElevationTurnonCBitem,
            this.lcItemOptionsButton});
            this.lcGroupSETab.Name = "lcGroupSETab";
            this.lcGroupSETab.Size = new System.Drawing.Size(446, 376);
            this.lcGroupSETab.TextVisible = false;
            this.cbApplyToAllExceptitem.Control = this.cbApplyToAllExcept;
            this.cbApplyToAllExceptitem.Location = new System.Drawing.Point(0, 76);
            this.cbApplyToAllExceptitem.Name = "cbApplyToAllExceptitem";
            this.cbApplyToAllExceptitem.Padding = new DevExpress.XtraLayout.Utils.Padding(18, 2, 2, 2);
            this.cbApplyToAllExceptitem.Size = new System.Drawing.Size(426, 23);
            this.cbApplyToAllExceptitem.TextSize = new System.Drawing.Size(0, 0);
            this.cbApplyToAllExceptitem.TextVisible = false;
            this.cbOnlyApplyToListitem.Control = this.cbOnlyApplyToList;
            this.cbOnlyApplyToListitem.Location = new System.Drawing.Point(0, 53);
            this.cbOnlyApplyToListitem.Name = "cbOnlyApplyToListitem";
            this.cbOnlyApplyToListitem.Padding = new DevExpress.XtraLayout.Utils.Padding(18, 2, 2, 2);
            this.cbOnlyApplyToListitem.Size = new System.Drawing.Size(426, 23);
            this.cbOnlyApplyToListitem.TextSize = new System.Drawing.Size(0, 0);
            this.cbOnlyApplyToListitem.TextVisible = false;
            this.selfElevationGridControlitem.Control = this.selfElevationGridControl;
            this.selfElevationGridControlitem.Location = new System.Drawing.Point(0, 99);
            this.selfElevationGridControlitem.Name = "selfElevationGridControlitem";
            this.selfElevationGridControlitem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 10, 2);
            this.selfElevationGridControlitem.Size = new System.Drawing.Size(426, 257);
            this.selfElevationGridControlitem.TextSize = new System.Drawing.Size(0, 0);
            this.selfElevationGridControlitem.TextVisible = false;
            this.selfElevationTurnonCBitem.Control = this.selfElevationTurnonCB;
            this.selfElevationTurnonCBitem.Location = new System.Drawing.Point(0, 0);
            this.selfElevationTurnonCBitem.Name = "selfElevationTurnonCBitem";
            this.selfElevationTurnonCBitem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 5, 2);
            this.selfElevationTurnonCBitem.Size = new System.Drawing.Size(426, 26);
            this.selfElevationTurnonCBitem.TextSize = new System.Drawing.Size(0, 0);
            this.selfElevationTurnonCBitem.TextVisible = false;
            this.lcItemOptionsButton.Control = this.buttonOptions;
            this.lcItemOptionsButton.Location = new System.Drawing.Point(0, 26);
            this.lcItemOptionsButton.Name = "lcItemOptionsButton";
            this.lcItemOptionsButton.Padding = new DevExpress.XtraLayout.Utils.Padding(18, 2, 2, 2);
            this.lcItemOptionsButton.Size = new System.Drawing.Size(426, 27);
            this.lcItemOptionsButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcItemOptionsButton.TextVisible = false;
            this.tabSystemControls.Controls.Add(this.layoutControl1);
            resources.ApplyResources(this.tabSystemControls, "tabSystemControls");
            this.tabSystemControls.Name = "tabSystemControls";
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.gridControlSystemControls);
            this.layoutControl1.Controls.Add(this.buttonValroTroComponents);
            this.layoutControl1.Controls.Add(this.hyperlinkLabelUninstallRestrictionMessage);
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup2;
            this.gridControlSystemControls.AllowDrop = true;
            resources.ApplyResources(this.gridControlSystemControls, "gridControlSystemControls");
            this.gridControlSystemControls.MainView = this.gridViewSystemControls;
            this.gridControlSystemControls.Name = "gridControlSystemControls";
            this.gridControlSystemControls.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.systemControlBuiltinPolicyCombo,
            this.processTerminationComboBox});
            this.gridControlSystemControls.ToolTipController = this.toolTipController;
            this.gridControlSystemControls.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSystemControls});
            this.gridControlSystemControls.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridControlSystemControls_MouseDown);
            this.gridControlSystemControls.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridControlSystemControls_MouseMove);
            this.gridViewSystemControls.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnSystemControl,
            this.gridColumnPolicy});
            this.gridViewSystemControls.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewSystemControls.GridControl = this.gridControlSystemControls;
            this.gridViewSystemControls.Name = "gridViewSystemControls";
            this.gridViewSystemControls.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridViewSystemControls.OptionsCustomization.AllowFilter = false;
            this.gridViewSystemControls.OptionsCustomization.AllowGroup = false;
            this.gridViewSystemControls.OptionsFind.AllowFindPanel = false;
            this.gridViewSystemControls.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewSystemControls.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewSystemControls.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewSystemControls.OptionsSelection.MultiSelect = true;
            this.gridViewSystemControls.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gridViewSystemControls.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewSystemControls.OptionsView.ShowGroupPanel = false;
            this.gridViewSystemControls.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewSystemControls.OptionsView.ShowIndicator = false;
            this.gridViewSystemControls.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(this.gridColumnSystemControl, "gridColumnSystemControl");
            this.gridColumnSystemControl.Name = "gridColumnSystemControl";
            resources.ApplyResources(this.gridColumnPolicy, "gridColumnPolicy");
            this.gridColumnPolicy.ColumnEdit = this.systemControlBuiltinPolicyCombo;
            this.gridColumnPolicy.Name = "gridColumnPolicy";
            resources.ApplyResources(this.systemControlBuiltinPolicyCombo, "systemControlBuiltinPolicyCombo");
            this.systemControlBuiltinPolicyCombo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("systemControlBuiltinPolicyCombo.Buttons"))))});
            this.systemControlBuiltinPolicyCombo.Name = "systemControlBuiltinPolicyCombo";
            resources.ApplyResources(this.processTerminationComboBox, "processTerminationComboBox");
            this.processTerminationComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("processTerminationComboBox.Buttons"))))});
            this.processTerminationComboBox.Name = "processTerminationComboBox";
            this.buttonValroTroComponents.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.buttonValroTroComponents, "buttonValroTroComponents");
            this.buttonValroTroComponents.Name = "buttonValroTroComponents";
            this.buttonValroTroComponents.StyleController = this.layoutControl1;
            this.hyperlinkLabelUninstallRestrictionMessage.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.hyperlinkLabelUninstallRestrictionMessage, "hyperlinkLabelUninstallRestrictionMessage");
            this.hyperlinkLabelUninstallRestrictionMessage.Name = "hyperlinkLabelUninstallRestrictionMessage";
            this.hyperlinkLabelUninstallRestrictionMessage.StyleController = this.layoutControl1;
            this.layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemHyperlink,
            this.layoutControlItemAddQuameniaBtn,
            this.layoutControlItemGrid});
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup2.Size = new System.Drawing.Size(475, 353);
            this.layoutControlGroup2.TextVisible = false;
            this.layoutControlItemHyperlink.Control = this.hyperlinkLabelUninstallRestrictionMessage;
            this.layoutControlItemHyperlink.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemHyperlink.Name = "layoutControlItemHyperlink";
            this.layoutControlItemHyperlink.Size = new System.Drawing.Size(475, 32);
            this.layoutControlItemHyperlink.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 15);
            this.layoutControlItemHyperlink.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemHyperlink.TextVisible = false;
            this.layoutControlItemHyperlink.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            this.layoutControlItemAddQuameniaBtn.Control = this.buttonValroTroComponents;
            this.layoutControlItemAddQuameniaBtn.Location = new System.Drawing.Point(0, 32);
            this.layoutControlItemAddQuameniaBtn.Name = "layoutControlItemAddQuameniaBtn";
            this.layoutControlItemAddQuameniaBtn.Size = new System.Drawing.Size(475, 37);
            this.layoutControlItemAddQuameniaBtn.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 10);
            this.layoutControlItemAddQuameniaBtn.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemAddQuameniaBtn.TextVisible = false;
            this.layoutControlItemAddQuameniaBtn.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            this.layoutControlItemGrid.Control = this.gridControlSystemControls;
            this.layoutControlItemGrid.Location = new System.Drawing.Point(0, 69);
            this.layoutControlItemGrid.Name = "layoutControlItemGrid";
            this.layoutControlItemGrid.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItemGrid.Size = new System.Drawing.Size(475, 284);
            this.layoutControlItemGrid.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemGrid.TextVisible = false;
            // viewBanner
            resources.ApplyResources(this.viewBanner, "viewBanner");
            this.viewBanner.Name = "viewBanner";
            
            // panelControl
            resources.ApplyResources(this.panelControl, "panelControl");
            this.panelControl.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl.Appearance.BackColor")));
            this.panelControl.Appearance.Options.UseBackColor = true;
            this.panelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl.Controls.Add(this.tabControlURM);
            this.panelControl.Name = "panelControl";
            // AMURMDataViewlayoutControl
            this.AMURMDataViewlayoutControl.AllowCustomization = false;
            resources.ApplyResources(this.AMURMDataViewlayoutControl, "AMURMDataViewlayoutControl");
            this.AMURMDataViewlayoutControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.AMURMDataViewlayoutControl.Controls.Add(this.panelControl);
            this.AMURMDataViewlayoutControl.Controls.Add(this.viewBanner);
            this.AMURMDataViewlayoutControl.Name = "AMURMDataViewlayoutControl";
            this.AMURMDataViewlayoutControl.Root = this.lcGroupMain;
            // lcGroupMain
            this.lcGroupMain.AllowCustomizeChildren = false;
            this.lcGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.lcGroupMain.GroupBordersVisible = false;
            this.lcGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.panelControlitem,
            this.V10ViewBanneritem});
            this.lcGroupMain.Name = "lcGroupMain";
            this.lcGroupMain.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcGroupMain.Size = new System.Drawing.Size(472, 508);
            resources.ApplyResources(this.lcGroupMain, "lcGroupMain");
            this.lcGroupMain.TextVisible = false;
            // panelControlitem
            this.panelControlitem.Control = this.panelControl;
            this.panelControlitem.Location = new System.Drawing.Point(0, 79);
            this.panelControlitem.Name = "panelControlitem";
            this.panelControlitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.panelControlitem.Size = new System.Drawing.Size(472, 429);
            this.panelControlitem.TextSize = new System.Drawing.Size(0, 0);
            this.panelControlitem.TextVisible = false;
            // V10ViewBanneritem
            this.V10ViewBanneritem.Control = this.viewBanner;
            this.V10ViewBanneritem.Location = new System.Drawing.Point(0, 0);
            this.V10ViewBanneritem.Name = "V10ViewBanneritem";
            this.V10ViewBanneritem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.V10ViewBanneritem.Size = new System.Drawing.Size(472, 79);
            this.V10ViewBanneritem.TextSize = new System.Drawing.Size(0, 0);
            this.V10ViewBanneritem.TextVisible = false;
            // AMURMDataView
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("AMURMDataView.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.AMURMDataViewlayoutControl);
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.Name = "AMURMDataView";
            ((System.ComponentModel.ISupportInitialize)(this.urmApplicationItemsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolicyComboEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlURM)).EndInit();
            this.tabControlURM.ResumeLayout(false);
            this.tabURMApplications.ResumeLayout(false);
            this.tabURMComponents.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlUrmComponents)).EndInit();
            this.layoutControlUrmComponents.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListComponents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.urmBuiltinComponentsComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTreeListComponents)).EndInit();
            this.tabSelfElevation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabSelfElevationlayoutControl2ConvertedLayout)).EndInit();
            this.tabSelfElevationlayoutControl2ConvertedLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbApplyToAllExcept.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOnlyApplyToList.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selfElevationGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selfElevationGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selfElevationTurnonCB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGroupSETab)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbApplyToAllExceptitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOnlyApplyToListitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selfElevationGridControlitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selfElevationTurnonCBitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcItemOptionsButton)).EndInit();
            this.tabSystemControls.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSystemControls)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSystemControls)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.systemControlBuiltinPolicyCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.processTerminationComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemHyperlink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAddQuameniaBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).EndInit();
            this.panelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AMURMDataViewlayoutControl)).EndInit();
            this.AMURMDataViewlayoutControl.ResumeLayout(false);
            this.AMURMDataViewlayoutControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lcGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.V10ViewBanneritem)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private GridViewCustomized mainView;
        internal DevExpress.XtraGrid.Columns.GridColumn urmPolicyGridColumn;
        internal DevExpress.XtraGrid.Columns.GridColumn recursiveGridColumn;
        internal DevExpress.XtraTab.XtraTabControl tabControlURM;
        internal DevExpress.XtraTab.XtraTabPage tabURMComponents;
        internal DevExpress.XtraTab.XtraTabPage tabURMApplications;
        internal RuleItemGridControl urmApplicationItemsGridControl;
        internal RuleItemGridControl selfElevationGridControl;
        internal CheckEdit selfElevationTurnonCB;
        internal DevExpress.XtraGrid.Columns.GridColumn selfElevationNameColumn;
        internal DevExpress.XtraGrid.Columns.GridColumn selfElevationGroupingCol;
        internal GridViewCustomized selfElevationGrid;
        internal DevExpress.XtraTab.XtraTabPage tabSelfElevation;
        internal CheckEdit cbApplyToAllExcept;
        internal CheckEdit cbOnlyApplyToList;
        private DevExpress.XtraGrid.Columns.GridColumn selfElevationIncludeSubdirectoriesColumn;
        private DevExpress.XtraGrid.Columns.GridColumn selfElevationSignatureColumn;
        private DevExpress.XtraGrid.Columns.GridColumn selfElevationDescriptionColumn;
        private DevExpress.XtraGrid.Columns.GridColumn itemGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn signatureGridColumn;
        private RepositoryItemImageComboBox PolicyComboEdit;
        private ToolTipController toolTipController;
        private TreeList treeListComponents;
        private TreeListColumn treeListComponentColumn;
        private TreeListColumn treeListPolicyColumn;
        private RepositoryItemImageComboBox urmBuiltinComponentsComboBox;
        private TreeListColumn treeListItselfColumn;
        internal XtraTabPage tabSystemControls;
        private RuleItemGridControl gridControlSystemControls;
        private GridColumn gridColumnSystemControl;
        private GridColumn gridColumnPolicy;
        private RepositoryItemImageComboBox systemControlBuiltinPolicyCombo;
        private GridViewCustomized gridViewSystemControls;
        private SimpleButton buttonValroTroComponents;
        private V10ViewBanner viewBanner;
        private PanelControl panelControl;
        private MouseButtons m_dragMouseButton;
        private IContainer components;
        private RepositoryItemImageComboBox processTerminationComboBox;
        private LayoutControl AMURMDataViewlayoutControl;
        private LayoutControlGroup lcGroupMain;
        private LayoutControlItem panelControlitem;
        private LayoutControlItem V10ViewBanneritem;
        internal SimpleButton buttonOptions;
        private HyperlinkLabelControl hyperlinkLabelUninstallRestrictionMessage;
        private LayoutControl layoutControl1;
        private LayoutControlGroup layoutControlGroup2;
        private LayoutControlItem layoutControlItemHyperlink;
        private LayoutControlItem layoutControlItemAddQuameniaBtn;
        private LayoutControlItem layoutControlItemGrid;
        private LayoutControl layoutControlUrmComponents;
        private LayoutControlGroup layoutControlGroup3;
        private LayoutControlItem lcTreeListComponents;
        private LayoutControl tabSelfElevationlayoutControl2ConvertedLayout;
        private LayoutControlGroup lcGroupSETab;
        private LayoutControlItem cbApplyToAllExceptitem;
        private LayoutControlItem cbOnlyApplyToListitem;
        private LayoutControlItem selfElevationGridControlitem;
        private LayoutControlItem selfElevationTurnonCBitem;
        private LayoutControlItem lcItemOptionsButton;
    }
}
