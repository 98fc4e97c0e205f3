/*
 * A WinForms user control that shows a banner above a tab control with two pages, each holding a
 * grid inside its own layout control. The constructor builds the designer layout, sets the banner
 * image and shows or hides each page from two feature flags. Outside code fills and reads the
 * grids through the public properties, which return the designer-created controls themselves. The
 * control passes on tab changes and mouse events from both grids through its own public events.
 * Closing the policy combo's dropdown ends editing in the web install grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

namespace AMConsole.Views
{
    public class AMBrowserControlDataView : DevExpress.XtraEditors.XtraUserControl
    {
        #region Fields...
        /// <summary>
        /// Backing value for BannerCaption; it starts empty, and the banner title is left unchanged
        /// until the property is first assigned.
        /// </summary>
        private string _bannerCaption = String.Empty;
        #endregion

        #region Constructor...
        /// <summary>
        /// Initializes a new instance of the <see cref="AMBrowserControlDataView"/> class.
        /// </summary>
        public AMBrowserControlDataView()
        {
            // Must run first: every following line dereferences fields that InitializeComponent
            // creates, and they are null before it runs.
            this.InitializeComponent();
            this.viewBanner.LeftImage = AMConsole.Properties.Resources.Active_BrowserControl_48;
            // Each flag is read once here, so a later change to either flag has no effect on a
            // view that already exists.
            this.tabPageUrlRedirection.PageVisible = AM.Utilities.FeatureVisibility.BrowserControlUrlRedirectionEnabled;
            this.tabPageWebInstallations.PageVisible = AM.Utilities.FeatureVisibility.BrowserControlWebInstallationEnabled;
            // Subscribes to the shared repository item, so the handler runs for any in-place combo
            // editor created from it.
            WebInstallBuiltinPolicyCombo.Closed += WebInstallBuiltinPolicyCombo_Closed;
        }
        #endregion

        #region Events...
        /// <summary>
        /// Subscribers get the tab control as sender and the library's event arguments unchanged.
        /// </summary>
        public event EventHandler<TabPageChangedEventArgs> OnTabPageChangedEventHandler;
        /// <summary>
        /// These three events pass on the web install grid's mouse events, with the grid control as
        /// sender.
        /// </summary>
        public event MouseEventHandler OnWebInstallGridControlMouseDown;
        public event MouseEventHandler OnWebInstallGridControlMouseMove;
        public event MouseEventHandler OnWebInstallGridControlMouseUp;
        #endregion

        #region Properties...
        public string BannerCaption
        {
            get { return _bannerCaption; }
            // Each assignment stores the value and pushes it to the banner title; the getter
            // returns the stored value and does not read the banner.
            set
            {
                _bannerCaption = value;
                this.viewBanner.Title = _bannerCaption;
            }
        }

        public XtraTabPage TabPageUrlRedirection
        {
            get
            {
                return this.tabPageUrlRedirection;
            }
        }

        public XtraTabPage TabPageWebInstallations
        {
            get
            {
                return this.tabPageWebInstallations;
            }
        }

        /// <summary>
        /// SelectedPageChanged on this control is what raises OnTabPageChangedEventHandler.
        /// </summary>
        public XtraTabControl TabControlFeatures
        {
            get
            {
                return this.tabControlFeatures;
            }
        }

        public DevExpress.XtraGrid.GridControl UrlRedirectionGridControl
        {
            get
            {
                return this.urlRedirectionGridControl;
            }
        }

        /// <summary>
        /// Returns mainView, which is a GridViewCustomized exposed under its GridView base type.
        /// </summary>
        public DevExpress.XtraGrid.Views.Grid.GridView UrlRedirectionGridView
        {
            get
            {
                return this.mainView;
            }
        }
        
        /// <summary>
        /// Returns the same instance as UrlRedirectionGridControl.
        /// </summary>
        public DevExpress.XtraGrid.GridControl UrlRedirectionGridViewControl
        {
            get { return this.urlRedirectionGridControl; }
        }

        /// <summary>
        /// The designer adds this item to the web install grid's RepositoryItems but assigns it to
        /// no column.
        /// </summary>
        public DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox WebInstallBuiltinPolicyCombo
        {
            get { return this.webInstallBuiltinPolicyComboBox; }
        }

        /// <summary>
        /// The live Items collection of the combo, so entries added here appear in its dropdown.
        /// </summary>
        public DevExpress.XtraEditors.Controls.ImageComboBoxItemCollection WebInstallBuiltinPolicyItems
        {
            get { return this.webInstallBuiltinPolicyComboBox.Items; }
        }

        public DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit WebInstallChangeOwnershipCheckEdit
        {
            get { return this.webInstallChangeOwnershipCheckEdit; }
        }

        public DevExpress.XtraGrid.Views.Grid.GridView WebInstallGridView
        {
            get
            {
                return this.webInstallGridView;
            }
        }

        public DevExpress.XtraGrid.GridControl WebInstallGridViewControl
        {
            get { return this.webInstallGridControl; }
        }

        #endregion

        #region EventHandlers...
        /// <summary>
        /// Handles the SelectedPageChanged event of the tabControlFeatures control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraTab.TabPageChangedEventArgs"/> instance containing the event data.</param>
        private void tabControlURLRedirection_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // With no subscribers, the delegate is null and the change is dropped.
            if (OnTabPageChangedEventHandler != null)
            {
                OnTabPageChangedEventHandler(sender, e);
            }
        }

        private void WebInstallBuiltinPolicyCombo_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            // CloseEditor validates and posts the active cell editor's value, so the chosen policy
            // reaches the row as soon as the dropdown closes instead of when focus leaves the
            // cell.
            this.webInstallGridView.CloseEditor();
        }

        private void webInstallGridControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (OnWebInstallGridControlMouseDown != null)
            {
                OnWebInstallGridControlMouseDown(sender, e);
            }
        }

        private void webInstallGridControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (OnWebInstallGridControlMouseMove != null)
            {
                OnWebInstallGridControlMouseMove(sender, e);
            }
        }

        private void webInstallGridControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (OnWebInstallGridControlMouseUp != null)
            {
                OnWebInstallGridControlMouseUp(sender, e);
            }
        }

        #endregion

        /// <summary>
        /// These three events pass on mouse events from the URL redirection grid, which is wired to
        /// the gridControl_ handlers below.
        /// </summary>
        public event MouseEventHandler OnGridControlMouseDown;
        public event MouseEventHandler OnGridControlMouseMove;
        public event MouseEventHandler OnGridControlMouseUp;

        /// <summary>
        /// Handles the MouseDown event of the gridControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void gridControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (OnGridControlMouseDown != null)
            {
                OnGridControlMouseDown(sender, e);
            }
        }

        /// <summary>
        /// Handles the MouseUp event of the gridControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void gridControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (OnGridControlMouseUp != null)
            {
                OnGridControlMouseUp(sender, e);
            }
        }

        /// <summary>
        /// Handles the MouseMove event of the gridControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void gridControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (OnGridControlMouseMove != null)
            {
                OnGridControlMouseMove(sender, e);
            }
        }

        /// <summary>
        /// Releases the unmanaged resources used by the System.Windows.Forms.UserControl and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds only the tooltip controller; child controls are disposed by the
            // base class through the Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AMBrowserControlDataView));
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPageUrlRedirection = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControlUrlRedirection = new DevExpress.XtraLayout.LayoutControl();
            this.urlRedirectionGridControl = new DevExpress.XtraGrid.GridControl();
            this.mainView = new GridViewCustomized();
            this.itemGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.urlActionGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.redirectionURLGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PolicyComboEdit = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.lcGroupUrlRedirection = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcUrlRedirectionGridControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.tabControlFeatures = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageWebInstallations = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControlWebInstallations = new DevExpress.XtraLayout.LayoutControl();
            this.webInstallGridControl = new DevExpress.XtraGrid.GridControl();
            this.webInstallGridView = new GridViewCustomized();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.webInstallBuiltinPolicyComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.webInstallChangeOwnershipCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.lcGroupWebInstallation = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcWebInstallGridControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.viewBanner = new UIFramework.ViewBanner.Views.V10ViewBanner();
            this.pnlRootLayout = new DevExpress.XtraLayout.LayoutControl();
            this.lcRootLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcTabControlFeatures = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcViewBanner = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.tabPageUrlRedirection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlUrlRedirection)).BeginInit();
            this.layoutControlUrlRedirection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.urlRedirectionGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolicyComboEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGroupUrlRedirection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUrlRedirectionGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlFeatures)).BeginInit();
            this.tabControlFeatures.SuspendLayout();
            this.tabPageWebInstallations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlWebInstallations)).BeginInit();
            this.layoutControlWebInstallations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.webInstallGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.webInstallGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.webInstallBuiltinPolicyComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.webInstallChangeOwnershipCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGroupWebInstallation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcWebInstallGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRootLayout)).BeginInit();
            this.pnlRootLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lcRootLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabControlFeatures)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcViewBanner)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTipController
            // 
            this.toolTipController.AutoPopDelay = 30000;
            this.toolTipController.InitialDelay = 1000;
            // 
            // gridView1
            // 
            this.gridView1.Name = "gridView1";
            // 
            // tabPageUrlRedirection
            // 
            this.tabPageUrlRedirection.Controls.Add(this.layoutControlUrlRedirection);
            resources.ApplyResources(this.tabPageUrlRedirection, "tabPageUrlRedirection");
            this.tabPageUrlRedirection.Name = "tabPageUrlRedirection";
            // 
            // layoutControlUrlRedirection
            // 
            this.layoutControlUrlRedirection.AllowCustomization = false;
            this.layoutControlUrlRedirection.Controls.Add(this.urlRedirectionGridControl);
            resources.ApplyResources(this.layoutControlUrlRedirection, "layoutControlUrlRedirection");
            this.layoutControlUrlRedirection.Name = "layoutControlUrlRedirection";
            this.layoutControlUrlRedirection.Root = this.lcGroupUrlRedirection;
            // 
            // urlRedirectionGridControl
            // 
            this.urlRedirectionGridControl.AllowDrop = true;
            this.urlRedirectionGridControl.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("urlRedirectionGridControl.EmbeddedNavigator.Margin")));
            resources.ApplyResources(this.urlRedirectionGridControl, "urlRedirectionGridControl");
            this.urlRedirectionGridControl.MainView = this.mainView;
            this.urlRedirectionGridControl.Name = "urlRedirectionGridControl";
            this.urlRedirectionGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.PolicyComboEdit});
            this.urlRedirectionGridControl.ToolTipController = this.toolTipController;
            this.urlRedirectionGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mainView});
            this.urlRedirectionGridControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridControl_MouseDown);
            this.urlRedirectionGridControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridControl_MouseMove);
            this.urlRedirectionGridControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridControl_MouseUp);
            // 
            // mainView
            // 
            this.mainView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.mainView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mainView.Appearance.HeaderPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.mainView.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.mainView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.itemGridColumn,
            this.urlActionGridColumn,
            this.redirectionURLGridColumn,
            this.gridColumnDescription});
            this.mainView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
            this.mainView.GridControl = this.urlRedirectionGridControl;
            this.mainView.Name = "mainView";
            this.mainView.OptionsBehavior.AutoExpandAllGroups = true;
            this.mainView.OptionsCustomization.AllowGroup = false;
            this.mainView.OptionsMenu.EnableColumnMenu = false;
            this.mainView.OptionsNavigation.AutoFocusNewRow = true;
            this.mainView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.mainView.OptionsSelection.MultiSelect = true;
            this.mainView.OptionsView.ShowGroupPanel = false;
            this.mainView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.mainView.OptionsView.ShowIndicator = false;
            this.mainView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // itemGridColumn
            // 
            this.itemGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.itemGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.itemGridColumn, "itemGridColumn");
            this.itemGridColumn.FieldName = "Path";
            this.itemGridColumn.Name = "itemGridColumn";
            this.itemGridColumn.OptionsColumn.AllowEdit = false;
            this.itemGridColumn.OptionsColumn.ReadOnly = true;
            this.itemGridColumn.OptionsFilter.AllowFilter = false;
            // 
            // urlActionGridColumn
            // 
            this.urlActionGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.urlActionGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.urlActionGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.urlActionGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.urlActionGridColumn, "urlActionGridColumn");
            this.urlActionGridColumn.FieldName = "ActionNoMapping";
            this.urlActionGridColumn.Name = "urlActionGridColumn";
            this.urlActionGridColumn.OptionsColumn.AllowEdit = false;
            this.urlActionGridColumn.OptionsColumn.ReadOnly = true;
            this.urlActionGridColumn.OptionsFilter.AllowFilter = false;
            this.urlActionGridColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // redirectionURLGridColumn
            // 
            this.redirectionURLGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.redirectionURLGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.redirectionURLGridColumn, "redirectionURLGridColumn");
            this.redirectionURLGridColumn.FieldName = "NoMapping";
            this.redirectionURLGridColumn.Name = "redirectionURLGridColumn";
            this.redirectionURLGridColumn.OptionsColumn.AllowEdit = false;
            this.redirectionURLGridColumn.OptionsColumn.ReadOnly = true;
            this.redirectionURLGridColumn.OptionsFilter.AllowFilter = false;
            this.redirectionURLGridColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // gridColumnDescription
            // 
            this.gridColumnDescription.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnDescription.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.gridColumnDescription, "gridColumnDescription");
            this.gridColumnDescription.FieldName = "Description";
            this.gridColumnDescription.Name = "gridColumnDescription";
            this.gridColumnDescription.OptionsColumn.AllowEdit = false;
            this.gridColumnDescription.OptionsColumn.ReadOnly = true;
            this.gridColumnDescription.OptionsFilter.AllowFilter = false;
            // 
            // PolicyComboEdit
            // 
            resources.ApplyResources(this.PolicyComboEdit, "PolicyComboEdit");
            this.PolicyComboEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("PolicyComboEdit.Buttons")))),});
            this.PolicyComboEdit.Name = "PolicyComboEdit";
            // 
            // lcGroupUrlRedirection
            // 
            this.lcGroupUrlRedirection.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.lcGroupUrlRedirection.GroupBordersVisible = false;
            this.lcGroupUrlRedirection.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcUrlRedirectionGridControl});
            this.lcGroupUrlRedirection.Name = "lcGroupUrlRedirection";
            this.lcGroupUrlRedirection.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcGroupUrlRedirection.Size = new System.Drawing.Size(634, 379);
            resources.ApplyResources(this.lcGroupUrlRedirection, "lcGroupUrlRedirection");
            this.lcGroupUrlRedirection.TextVisible = false;
            // 
            // lcUrlRedirectionGridControl
            // 
            this.lcUrlRedirectionGridControl.Control = this.urlRedirectionGridControl;
            this.lcUrlRedirectionGridControl.Location = new System.Drawing.Point(0, 0);
            this.lcUrlRedirectionGridControl.Name = "lcUrlRedirectionGridControl";
            this.lcUrlRedirectionGridControl.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcUrlRedirectionGridControl.Size = new System.Drawing.Size(634, 379);
            resources.ApplyResources(this.lcUrlRedirectionGridControl, "lcUrlRedirectionGridControl");
            this.lcUrlRedirectionGridControl.TextSize = new System.Drawing.Size(0, 0);
            this.lcUrlRedirectionGridControl.TextVisible = false;
            // 
            // tabControlFeatures
            // 
            resources.ApplyResources(this.tabControlFeatures, "tabControlFeatures");
            this.tabControlFeatures.Name = "tabControlFeatures";
            this.tabControlFeatures.SelectedTabPage = this.tabPageUrlRedirection;
            this.tabControlFeatures.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageUrlRedirection,
            this.tabPageWebInstallations});
            this.tabControlFeatures.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabControlURLRedirection_SelectedPageChanged);
            // 
            // tabPageWebInstallations
            // 
            this.tabPageWebInstallations.Controls.Add(this.layoutControlWebInstallations);
            resources.ApplyResources(this.tabPageWebInstallations, "tabPageWebInstallations");
            this.tabPageWebInstallations.Name = "tabPageWebInstallations";
            // 
            // layoutControlWebInstallations
            // 
            this.layoutControlWebInstallations.AllowCustomization = false;
            this.layoutControlWebInstallations.Controls.Add(this.webInstallGridControl);
            resources.ApplyResources(this.layoutControlWebInstallations, "layoutControlWebInstallations");
            this.layoutControlWebInstallations.Name = "layoutControlWebInstallations";
            this.layoutControlWebInstallations.Root = this.lcGroupWebInstallation;
            // 
            // webInstallGridControl
            // 
            this.webInstallGridControl.AllowDrop = true;
            this.webInstallGridControl.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("webInstallGridControl.EmbeddedNavigator.Margin")));
            resources.ApplyResources(this.webInstallGridControl, "webInstallGridControl");
            this.webInstallGridControl.MainView = this.webInstallGridView;
            this.webInstallGridControl.Name = "webInstallGridControl";
            this.webInstallGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.webInstallBuiltinPolicyComboBox,
            this.webInstallChangeOwnershipCheckEdit});
            this.webInstallGridControl.ToolTipController = this.toolTipController;
            this.webInstallGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.webInstallGridView});
            this.webInstallGridControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.webInstallGridControl_MouseDown);
            this.webInstallGridControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.webInstallGridControl_MouseMove);
            this.webInstallGridControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.webInstallGridControl_MouseUp);
            // 
            // webInstallGridView
            // 
            this.webInstallGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.webInstallGridView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.webInstallGridView.Appearance.HeaderPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.webInstallGridView.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.webInstallGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3});
            this.webInstallGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
            this.webInstallGridView.GridControl = this.webInstallGridControl;
            this.webInstallGridView.Name = "webInstallGridView";
            this.webInstallGridView.OptionsBehavior.AutoExpandAllGroups = true;
            this.webInstallGridView.OptionsCustomization.AllowGroup = false;
            this.webInstallGridView.OptionsMenu.EnableColumnMenu = false;
            this.webInstallGridView.OptionsNavigation.AutoFocusNewRow = true;
            this.webInstallGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.webInstallGridView.OptionsSelection.MultiSelect = true;
            this.webInstallGridView.OptionsView.ShowGroupPanel = false;
            this.webInstallGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.webInstallGridView.OptionsView.ShowIndicator = false;
            this.webInstallGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gridColumn1
            // 
            this.gridColumn1.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.FieldName = "Path";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.OptionsColumn.ReadOnly = true;
            this.gridColumn1.OptionsFilter.AllowFilter = false;
            // 
            // gridColumn2
            // 
            this.gridColumn2.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.gridColumn2, "gridColumn2");
            this.gridColumn2.FieldName = "NoMapping";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            this.gridColumn2.OptionsColumn.ReadOnly = true;
            this.gridColumn2.OptionsFilter.AllowFilter = false;
            this.gridColumn2.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // gridColumn3
            // 
            this.gridColumn3.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.gridColumn3, "gridColumn3");
            this.gridColumn3.FieldName = "Description";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowEdit = false;
            this.gridColumn3.OptionsColumn.ReadOnly = true;
            this.gridColumn3.OptionsFilter.AllowFilter = false;
            // 
            // webInstallBuiltinPolicyComboBox
            // 
            resources.ApplyResources(this.webInstallBuiltinPolicyComboBox, "webInstallBuiltinPolicyComboBox");
            this.webInstallBuiltinPolicyComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("webInstallBuiltinPolicyComboBox.Buttons")))),});
            this.webInstallBuiltinPolicyComboBox.Name = "webInstallBuiltinPolicyComboBox";
            // 
            // webInstallChangeOwnershipCheckEdit
            // 
            resources.ApplyResources(this.webInstallChangeOwnershipCheckEdit, "webInstallChangeOwnershipCheckEdit");
            this.webInstallChangeOwnershipCheckEdit.Name = "webInstallChangeOwnershipCheckEdit";
            // 
            // lcGroupWebInstallation
            // 
            this.lcGroupWebInstallation.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.lcGroupWebInstallation.GroupBordersVisible = false;
            this.lcGroupWebInstallation.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcWebInstallGridControl});
            this.lcGroupWebInstallation.Name = "lcGroupWebInstallation";
            this.lcGroupWebInstallation.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcGroupWebInstallation.Size = new System.Drawing.Size(634, 379);
            resources.ApplyResources(this.lcGroupWebInstallation, "lcGroupWebInstallation");
            this.lcGroupWebInstallation.TextVisible = false;
            // 
            // lcWebInstallGridControl
            // 
            this.lcWebInstallGridControl.Control = this.webInstallGridControl;
            this.lcWebInstallGridControl.Location = new System.Drawing.Point(0, 0);
            this.lcWebInstallGridControl.Name = "lcWebInstallGridControl";
            this.lcWebInstallGridControl.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcWebInstallGridControl.Size = new System.Drawing.Size(634, 379);
            resources.ApplyResources(this.lcWebInstallGridControl, "lcWebInstallGridControl");
            this.lcWebInstallGridControl.TextSize = new System.Drawing.Size(0, 0);
            this.lcWebInstallGridControl.TextVisible = false;
            // 
            // viewBanner
            // 
            resources.ApplyResources(this.viewBanner, "viewBanner");
            this.viewBanner.Name = "viewBanner";
            // 
            // pnlRootLayout
            // 
            this.pnlRootLayout.AllowCustomization = false;
            this.pnlRootLayout.Controls.Add(this.viewBanner);
            this.pnlRootLayout.Controls.Add(this.tabControlFeatures);
            resources.ApplyResources(this.pnlRootLayout, "pnlRootLayout");
            this.pnlRootLayout.Name = "pnlRootLayout";
            this.pnlRootLayout.Root = this.lcRootLayoutGroup;
            // 
            // lcRootLayoutGroup
            // 
            this.lcRootLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.lcRootLayoutGroup.GroupBordersVisible = false;
            this.lcRootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcTabControlFeatures,
            this.lcViewBanner});
            this.lcRootLayoutGroup.Name = "lcRootLayoutGroup";
            this.lcRootLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcRootLayoutGroup.Size = new System.Drawing.Size(640, 502);
            resources.ApplyResources(this.lcRootLayoutGroup, "lcRootLayoutGroup");
            this.lcRootLayoutGroup.TextVisible = false;
            // 
            // lcTabControlFeatures
            // 
            this.lcTabControlFeatures.Control = this.tabControlFeatures;
            this.lcTabControlFeatures.Location = new System.Drawing.Point(0, 79);
            this.lcTabControlFeatures.Name = "lcTabControlFeatures";
            this.lcTabControlFeatures.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 8, 0);
            this.lcTabControlFeatures.Size = new System.Drawing.Size(640, 423);
            resources.ApplyResources(this.lcTabControlFeatures, "lcTabControlFeatures");
            this.lcTabControlFeatures.TextSize = new System.Drawing.Size(0, 0);
            this.lcTabControlFeatures.TextVisible = false;
            // 
            // lcViewBanner
            // 
            this.lcViewBanner.Control = this.viewBanner;
            this.lcViewBanner.Location = new System.Drawing.Point(0, 0);
            this.lcViewBanner.Name = "lcViewBanner";
            this.lcViewBanner.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcViewBanner.Size = new System.Drawing.Size(640, 79);
            resources.ApplyResources(this.lcViewBanner, "lcViewBanner");
            this.lcViewBanner.TextSize = new System.Drawing.Size(0, 0);
            this.lcViewBanner.TextVisible = false;
            // 
            // AMBrowserControlDataView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlRootLayout);
            this.Name = "AMBrowserControlDataView";
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.tabPageUrlRedirection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlUrlRedirection)).EndInit();
            this.layoutControlUrlRedirection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.urlRedirectionGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolicyComboEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGroupUrlRedirection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUrlRedirectionGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlFeatures)).EndInit();
            this.tabControlFeatures.ResumeLayout(false);
            this.tabPageWebInstallations.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlWebInstallations)).EndInit();
            this.layoutControlWebInstallations.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.webInstallGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.webInstallGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.webInstallBuiltinPolicyComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.webInstallChangeOwnershipCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGroupWebInstallation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcWebInstallGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRootLayout)).EndInit();
            this.pnlRootLayout.ResumeLayout(false);
            this.pnlRootLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lcRootLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabControlFeatures)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcViewBanner)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Container created in InitializeComponent; toolTipController is registered with it, so it
        /// is disposed along with it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Shared by both grids; tooltips stay up for 30000 ms after a 1000 ms delay.
        /// </summary>
        private DevExpress.Utils.ToolTipController toolTipController;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.GridControl urlRedirectionGridControl;
        /// <summary>
        /// Main view of the URL redirection grid: multi-select, no grouping, no column menu, and a
        /// focus rectangle around the full row.
        /// </summary>
        private GridViewCustomized mainView;
        /// <summary>
        /// Bound to the Path field, read-only and not filterable.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn itemGridColumn;
        /// <summary>
        /// FieldName ActionNoMapping with UnboundType String makes the grid get the values through
        /// its unbound-data mechanism rather than from a bound property.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn urlActionGridColumn;
        /// <summary>
        /// Unbound string column on the field name NoMapping, filled the same way as
        /// urlActionGridColumn.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn redirectionURLGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox PolicyComboEdit;
        private DevExpress.XtraTab.XtraTabControl tabControlFeatures;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDescription;
        private DevExpress.XtraGrid.GridControl webInstallGridControl;
        private GridViewCustomized webInstallGridView;
        /// <summary>
        /// gridColumn1 to gridColumn3 mirror the URL grid's Path, NoMapping (unbound string) and
        /// Description columns for the web install grid, all read-only.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox webInstallBuiltinPolicyComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit webInstallChangeOwnershipCheckEdit;
        /// <summary>
        /// Its Title is set only through BannerCaption, and its left image is set in the
        /// constructor.
        /// </summary>
        private UIFramework.ViewBanner.Views.V10ViewBanner viewBanner;
        private DevExpress.XtraLayout.LayoutControl layoutControlUrlRedirection;
        private DevExpress.XtraLayout.LayoutControlGroup lcGroupUrlRedirection;
        private DevExpress.XtraLayout.LayoutControlItem lcUrlRedirectionGridControl;
        /// <summary>
        /// Root layout of 640 by 502: the banner takes rows 0 to 79, and the tab control starts at
        /// 79 with height 423 (79 + 423 = 502), including 8 px of top padding.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControl pnlRootLayout;
        private DevExpress.XtraLayout.LayoutControlGroup lcRootLayoutGroup;
        private DevExpress.XtraLayout.LayoutControl layoutControlWebInstallations;
        private DevExpress.XtraLayout.LayoutControlGroup lcGroupWebInstallation;
        private DevExpress.XtraLayout.LayoutControlItem lcWebInstallGridControl;
        private DevExpress.XtraLayout.LayoutControlItem lcTabControlFeatures;
        private DevExpress.XtraLayout.LayoutControlItem lcViewBanner;
        private DevExpress.XtraTab.XtraTabPage tabPageUrlRedirection;
        /// <summary>
        /// Both pages start in the tab control with the URL redirection page selected; the
        /// constructor then applies the feature flags to PageVisible.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage tabPageWebInstallations;
        #endregion
    }
}
