namespace AMConsole.Views
{
    partial class AMConfigAccessibleItemsDataView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private RuleItemGridControl gridControl;
        private GridViewCustomized mainView;
        private AMConsole.Helper_Classes.IACEventDragDropHandler _acEventDragDropHandler;
        private DevExpress.XtraEditors.Repository.RepositoryItem EmptyEditor;

        /// <summary>
        /// Gets the grid control view
        /// </summary>
        public DevExpress.XtraGrid.Views.Grid.GridView GridView
        {
            get { return this.mainView; }
        }

        /// <summary>
        /// Gets the grid control
        /// </summary>
        public DevExpress.XtraGrid.GridControl GridViewControl
        {
            get { return this.gridControl; }
        }

        /// <summary>
        /// Sets the AC Event Drag Drop handler for this view
        /// </summary>
        /// <param name="acEventDragDropHandler"></param>
        public void SetACEventDragDropHandler(AMConsole.Helper_Classes.IACEventDragDropHandler acEventDragDropHandler)
        {
            this._acEventDragDropHandler = acEventDragDropHandler;
        }

        /// <summary>
        /// File dropped event
        /// </summary>
        public event System.EventHandler<FileDroppedEventArgs> OnFileDropped;

        /// <summary>
        /// Enable to override tooltip as event arguments can be modified to enable for your own 
        /// use.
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

        /// <summary>
        /// Handler for when a file is dragged and dropped into the grid control
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void gridControl1_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Copy DataModel if there is any.
            var eventData = (AMConsole.Models.ACEventDataModelSelection)e.Data.GetData(typeof(AMConsole.Models.ACEventDataModelSelection).ToString());

            if (eventData != null)
            {
                // Handle data model
                this.BeginInvoke((System.Windows.Forms.MethodInvoker)(() =>
                {
                    this.HandleACEventDataModelDrop(eventData);
                }));
            }
            else
            {
                string[] filedata = e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop) as string[];

                if (filedata != null)
                {
                    System.Collections.Generic.List<string> filelist = new System.Collections.Generic.List<string>();
                    foreach (string s in filedata)
                    {
                        filelist.Add(s);
                    }
                    if (OnFileDropped != null)
                    {
                        OnFileDropped(this, new FileDroppedEventArgs(filelist, e.X, e.Y));
                    }
                }
            }
        }

        /// <summary>
        /// Handler for when a file is dragged into the grid control
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void gridControl1_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            var eventData = (AMConsole.Models.ACEventDataModelSelection)e.Data.GetData(typeof(AMConsole.Models.ACEventDataModelSelection).ToString());

            if (eventData != null)
            {
                // Handle data model
                e.Effect = this._acEventDragDropHandler != null && this._acEventDragDropHandler.ACEventDataDropAllowed() ?
                    System.Windows.Forms.DragDropEffects.Copy : System.Windows.Forms.DragDropEffects.None;
            }
            else
            {
                if (e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop) is string[] filedata)
                {
                    // Handle files
                    if (System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Control)
                    {
                        e.Effect = System.Windows.Forms.DragDropEffects.Copy;
                    }
                    else
                    {
                        e.Effect = System.Windows.Forms.DragDropEffects.Move;
                    }
                }
                else
                {
                    e.Effect = System.Windows.Forms.DragDropEffects.None;
                }
            }
        }

        private void HandleACEventDataModelDrop(AMConsole.Models.ACEventDataModelSelection eventData)
        {
            // Bring AC Console to front to enhance UX
            var mainWindow = this.FindForm();
            mainWindow?.Activate();

            this._acEventDragDropHandler?.ACEventDataDropped(eventData);
        }

        private void mainView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (null != OnFocusedRowChanged)
            {
                OnFocusedRowChanged(sender, e);
            }
        }

        public event DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler OnFocusedRowChanged;

        public event System.Windows.Forms.MouseEventHandler OnGridControlMouseDown;
        private void gridControl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (null != OnGridControlMouseDown)
            {
                OnGridControlMouseDown(sender, e);
            }
        }

        public event System.Windows.Forms.MouseEventHandler OnGridControlMouseMove;
        private void gridControl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (null != OnGridControlMouseMove)
            {
                OnGridControlMouseMove(sender, e);
            }
        }

        public event System.Windows.Forms.MouseEventHandler OnGridControlMouseUp;
        private void gridControl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (null != OnGridControlMouseUp)
            {
                OnGridControlMouseUp(sender, e);
            }
        }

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AMConfigAccessibleItemsDataView));
            this.gridControl = new AMConsole.Views.RuleItemGridControl();
            this.mainView = new AMConsole.Views.GridViewCustomized();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.pnlRootLayout = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcGridControl = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRootLayout)).BeginInit();
            this.pnlRootLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGridControl)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.AllowDrop = true;
            this.gridControl.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gridControl.EmbeddedNavigator.Margin")));
            resources.ApplyResources(this.gridControl, "gridControl");
            this.gridControl.MainView = this.mainView;
            this.gridControl.Name = "gridControl";
            this.gridControl.ToolTipController = this.toolTipController;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mainView});
            this.gridControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.gridControl1_DragDrop);
            this.gridControl.DragEnter += new System.Windows.Forms.DragEventHandler(this.gridControl1_DragEnter);
            this.gridControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridControl_MouseDown);
            this.gridControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridControl_MouseMove);
            this.gridControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridControl_MouseUp);
            // 
            // mainView
            // 
            this.mainView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.mainView.GridControl = this.gridControl;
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
            this.mainView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.mainView_FocusedRowChanged);
            // 
            // toolTipController
            // 
            this.toolTipController.AutoPopDelay = 30000;
            this.toolTipController.InitialDelay = 1000;
            // 
            // pnlRootLayout
            // 
            this.pnlRootLayout.AllowCustomization = false;
            resources.ApplyResources(this.pnlRootLayout, "pnlRootLayout");
            this.pnlRootLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlRootLayout.Controls.Add(this.gridControl);
            this.pnlRootLayout.Name = "pnlRootLayout";
            this.pnlRootLayout.Root = this.layoutControlGroup1;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcGridControl});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(379, 238);
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcGridControl
            // 
            this.lcGridControl.Control = this.gridControl;
            this.lcGridControl.Location = new System.Drawing.Point(0, 0);
            this.lcGridControl.Name = "lcGridControl";
            this.lcGridControl.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcGridControl.Size = new System.Drawing.Size(379, 238);
            resources.ApplyResources(this.lcGridControl, "lcGridControl");
            this.lcGridControl.TextSize = new System.Drawing.Size(0, 0);
            this.lcGridControl.TextVisible = false;
            // 
            // AMConfigAccessibleItemsDataView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlRootLayout);
            this.Name = "AMConfigAccessibleItemsDataView";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRootLayout)).EndInit();
            this.pnlRootLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGridControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private DevExpress.Utils.ToolTipController toolTipController;
        private DevExpress.XtraLayout.LayoutControl pnlRootLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lcGridControl;
    }
}
