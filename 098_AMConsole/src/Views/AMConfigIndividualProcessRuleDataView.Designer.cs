namespace AMConsole.Views
{

    using System;
    using DevExpress.XtraEditors;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Collections.Generic;

    /// <summary>
    /// View class for AMConfigIndividualProcessRuleDataView.
    /// </summary>
    public class AMConfigIndividualProcessRuleDataView : XtraUserControl
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public AMConfigIndividualProcessRuleDataView()
        {
            this.InitializeComponent();
            this.viewBanner.LeftImage = Properties.Resources.Active_process_rule_48;
            this.viewBanner.Title = AM.Language.Phrase.IndividualProcessRuleTitle;
        }

        #endregion

        #region Private methods         

        /// <summary>
        /// DeviceTypeRadioGroup EditValueChanged event to close the editor.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event params</param>
        private void DeviceTypeRadioGroup_EditValueChanged(object sender, EventArgs e)
        {
            this.processesMainView.CloseEditor();
        }

        /// <summary>
        /// GridControl MouseDown event.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event params</param>
        private void gridControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.OnGridControlMouseDown != null)
            {
                this.OnGridControlMouseDown.Invoke(sender, e);
            }
        }

        /// <summary>
        /// GridControl MouseMove event.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event params</param>
        private void gridControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.OnGridControlMouseMove != null)
            {
                this.OnGridControlMouseMove.Invoke(sender, e);
            }
        }

        /// <summary>
        /// GridControl MouseUp event.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event params</param>
        private void gridControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.OnGridControlMouseUp != null)
            {
                this.OnGridControlMouseUp.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Method to for file droping.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event params</param>
        private void gridControl1_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetData(DataFormats.FileDrop) is string[] paths)
            {
                List<string> filePaths = new List<string>();

                foreach (string path in paths)
                {
                    filePaths.Add(path);
                }

                // notify this dropping
                if (this.OnFileDropped != null)
                {
                    this.OnFileDropped.Invoke(this, new FileDroppedEventArgs(filePaths, e.X, e.Y));
                }
            }
        }

        /// <summary>
        /// Event call to determine if files are being dragged over this view.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event params</param>
        private void gridControl1_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetData(DataFormats.FileDrop) is string[] paths)
            {
                if (Control.ModifierKeys == Keys.Control)
                {
                    e.Effect = DragDropEffects.Copy;
                }
                else
                {
                    e.Effect = DragDropEffects.Move;
                }

                this.m_dragMouseButton = Control.MouseButtons;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        #endregion

        #region Auto Generated Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the components.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AMConfigIndividualProcessRuleDataView));
            this.processesGridControl = new DevExpress.XtraGrid.GridControl();
            this.processesMainView = new GridViewCustomized();
            this.toolTipController = new DevExpress.Utils.ToolTipController();
            this.viewBanner = new UIFramework.ViewBanner.Views.V10ViewBanner();
            this.AMConfigIndividualProcessRuleDataViewLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroupView = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupGrid = new DevExpress.XtraLayout.LayoutControlGroup();
            this.processesGridControlitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupBanner = new DevExpress.XtraLayout.LayoutControlGroup();
            this.V10ViewBanneritem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.processesGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.processesMainView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AMConfigIndividualProcessRuleDataViewLayoutControl)).BeginInit();
            this.AMConfigIndividualProcessRuleDataViewLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.processesGridControlitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupBanner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.V10ViewBanneritem)).BeginInit();
            this.SuspendLayout();
            // 
            // processesGridControl
            // 
            this.processesGridControl.AllowDrop = true;
            this.processesGridControl.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("processesGridControl.EmbeddedNavigator.Margin")));
            resources.ApplyResources(this.processesGridControl, "processesGridControl");
            this.processesGridControl.MainView = this.processesMainView;
            this.processesGridControl.Name = "processesGridControl";
            this.processesGridControl.ToolTipController = this.toolTipController;
            this.processesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.processesMainView});
            this.processesGridControl.DragDrop += new DragEventHandler(this.gridControl1_DragDrop);
            this.processesGridControl.DragEnter += new DragEventHandler(this.gridControl1_DragEnter);
            // 
            // processesMainView
            // 
            this.processesMainView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.processesMainView.GridControl = this.processesGridControl;
            this.processesMainView.Name = "processesMainView";
            this.processesMainView.OptionsBehavior.AutoExpandAllGroups = true;
            this.processesMainView.OptionsCustomization.AllowGroup = false;
            this.processesMainView.OptionsNavigation.AutoFocusNewRow = true;
            this.processesMainView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.processesMainView.OptionsSelection.MultiSelect = true;
            this.processesMainView.OptionsView.ShowGroupPanel = false;
            this.processesMainView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.processesMainView.OptionsView.ShowIndicator = false;
            this.processesMainView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.processesMainView.MouseDown += new MouseEventHandler(this.gridControl_MouseDown);
            this.processesMainView.MouseUp += new MouseEventHandler(this.gridControl_MouseUp);
            this.processesMainView.MouseMove += new MouseEventHandler(this.gridControl_MouseMove);
            // 
            // toolTipController
            // 
            this.toolTipController.AutoPopDelay = 30000;
            this.toolTipController.InitialDelay = 1000;
            // 
            // viewBanner
            // 
            resources.ApplyResources(this.viewBanner, "viewBanner");
            this.viewBanner.Name = "viewBanner";
            // 
            // AMConfigIndividualProcessRuleDataViewLayoutControl
            // 
            resources.ApplyResources(this.AMConfigIndividualProcessRuleDataViewLayoutControl, "AMConfigIndividualProcessRuleDataViewLayoutControl");
            this.AMConfigIndividualProcessRuleDataViewLayoutControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.AMConfigIndividualProcessRuleDataViewLayoutControl.Controls.Add(this.processesGridControl);
            this.AMConfigIndividualProcessRuleDataViewLayoutControl.Controls.Add(this.viewBanner);
            this.AMConfigIndividualProcessRuleDataViewLayoutControl.Name = "AMConfigIndividualProcessRuleDataViewLayoutControl";
            this.AMConfigIndividualProcessRuleDataViewLayoutControl.Root = this.layoutControlGroupView;
            // 
            // layoutControlGroupView
            // 
            this.layoutControlGroupView.AllowCustomizeChildren = false;
            this.layoutControlGroupView.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupView.GroupBordersVisible = false;
            this.layoutControlGroupView.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupGrid,
            this.layoutControlGroupBanner});
            this.layoutControlGroupView.Name = "layoutControlGroupView";
            this.layoutControlGroupView.OptionsItemText.TextToControlDistance = 4;
            this.layoutControlGroupView.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupView.ShowInCustomizationForm = false;
            this.layoutControlGroupView.Size = new System.Drawing.Size(445, 370);
            resources.ApplyResources(this.layoutControlGroupView, "layoutControlGroupView");
            this.layoutControlGroupView.TextVisible = false;
            // 
            // layoutControlGroupGrid
            // 
            this.layoutControlGroupGrid.AllowCustomizeChildren = false;
            this.layoutControlGroupGrid.GroupBordersVisible = false;
            this.layoutControlGroupGrid.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.processesGridControlitem});
            this.layoutControlGroupGrid.Location = new System.Drawing.Point(0, 79);
            this.layoutControlGroupGrid.Name = "layoutControlGroupGrid";
            this.layoutControlGroupGrid.OptionsItemText.TextToControlDistance = 4;
            this.layoutControlGroupGrid.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupGrid.ShowInCustomizationForm = false;
            this.layoutControlGroupGrid.Size = new System.Drawing.Size(445, 291);
            this.layoutControlGroupGrid.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupGrid.TextVisible = false;
            // 
            // processesGridControlitem
            // 
            this.processesGridControlitem.Control = this.processesGridControl;
            this.processesGridControlitem.Location = new System.Drawing.Point(0, 0);
            this.processesGridControlitem.Name = "processesGridControlitem";
            this.processesGridControlitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.processesGridControlitem.ShowInCustomizationForm = false;
            this.processesGridControlitem.Size = new System.Drawing.Size(445, 291);
            this.processesGridControlitem.TextSize = new System.Drawing.Size(0, 0);
            this.processesGridControlitem.TextVisible = false;
            // 
            // layoutControlGroupBanner
            // 
            this.layoutControlGroupBanner.AllowCustomizeChildren = false;
            resources.ApplyResources(this.layoutControlGroupBanner, "layoutControlGroupBanner");
            this.layoutControlGroupBanner.GroupBordersVisible = false;
            this.layoutControlGroupBanner.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.V10ViewBanneritem});
            this.layoutControlGroupBanner.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupBanner.Name = "layoutControlGroupBanner";
            this.layoutControlGroupBanner.OptionsItemText.TextToControlDistance = 4;
            this.layoutControlGroupBanner.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupBanner.ShowInCustomizationForm = false;
            this.layoutControlGroupBanner.Size = new System.Drawing.Size(445, 79);
            this.layoutControlGroupBanner.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupBanner.TextVisible = false;
            // 
            // V10ViewBanneritem
            // 
            this.V10ViewBanneritem.Control = this.viewBanner;
            this.V10ViewBanneritem.Location = new System.Drawing.Point(0, 0);
            this.V10ViewBanneritem.Name = "V10ViewBanneritem";
            this.V10ViewBanneritem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.V10ViewBanneritem.ShowInCustomizationForm = false;
            this.V10ViewBanneritem.Size = new System.Drawing.Size(445, 79);
            this.V10ViewBanneritem.TextSize = new System.Drawing.Size(0, 0);
            this.V10ViewBanneritem.TextVisible = false;
            // 
            // AMConfigIndividualProcessRuleDataView
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("AMConfigIndividualProcessRuleDataView.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.AMConfigIndividualProcessRuleDataViewLayoutControl);
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.Name = "AMConfigIndividualProcessRuleDataView";
            ((System.ComponentModel.ISupportInitialize)(this.processesGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.processesMainView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AMConfigIndividualProcessRuleDataViewLayoutControl)).EndInit();
            this.AMConfigIndividualProcessRuleDataViewLayoutControl.ResumeLayout(false);
            this.AMConfigIndividualProcessRuleDataViewLayoutControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.processesGridControlitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupBanner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.V10ViewBanneritem)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Public fields

        /// <summary>
        /// Drag drop event, triggered when files are dropped onto the view.
        /// </summary>
        public event EventHandler<FileDroppedEventArgs> OnFileDropped;

        /// <summary>
        /// GridControl MouseDown event.
        /// </summary>
        public event MouseEventHandler OnGridControlMouseDown;

        /// <summary>
        /// GridControl MouseMove event.
        /// </summary>
        public event MouseEventHandler OnGridControlMouseMove;

        /// <summary>
        /// GridControl MouseUp event.
        /// </summary>
        public event MouseEventHandler OnGridControlMouseUp;

        /// <summary>
        /// GetActiveObjectInfo.
        /// </summary>
        public event DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler TooltipGetActiveObject
        {
            add
            {
                this.toolTipController.GetActiveObjectInfo += value;
            }
            remove
            {
                this.toolTipController.GetActiveObjectInfo -= value;
            }
        }

        #endregion

        #region Private fields

        DevExpress.XtraGrid.GridControl processesGridControl;
        GridViewCustomized processesMainView;
        private System.ComponentModel.IContainer components;
        DevExpress.Utils.ToolTipController toolTipController;
        String bannerCaption = string.Empty;
        UIFramework.ViewBanner.Views.V10ViewBanner viewBanner;

        private DevExpress.XtraLayout.LayoutControl AMConfigIndividualProcessRuleDataViewLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupView;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupGrid;
        private DevExpress.XtraLayout.LayoutControlItem processesGridControlitem;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupBanner;
        private DevExpress.XtraLayout.LayoutControlItem V10ViewBanneritem;
        private MouseButtons m_dragMouseButton = MouseButtons.Left;
        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the banner caption.
        /// </summary>
        /// <value>The banner caption.</value>
        public String BannerCaption
        {
            get
            {
                return this.bannerCaption;
            }

            set
            {
                this.bannerCaption = value;
                this.viewBanner.Title = this.bannerCaption;
            }
        }

        /// <summary>
        /// Gets the drag mouse button (Left or Right)
        /// </summary>
        public MouseButtons DragMouseButton
        {
            get
            {
                return m_dragMouseButton;
            }
        }

        /// <summary>
        /// Gets the grid view.
        /// </summary>
        /// <value>The grid view.</value>
        public DevExpress.XtraGrid.Views.Grid.GridView GridView
        {
            get
            {
                return this.processesMainView;
            }
        }

        /// <summary>
        /// Gets the grid control.
        /// </summary>
        /// <value>The grid control.</value>
        public DevExpress.XtraGrid.GridControl GridViewControl
        {
            get
            {
                return this.processesGridControl;
            }
        }

        #endregion
    }
}
