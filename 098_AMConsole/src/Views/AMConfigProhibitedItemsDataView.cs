/*
 * A user control that shows a grid of prohibited items and accepts two kinds of drop: an
 * ACEventDataModelSelection, passed to an injected IACEventDragDropHandler, or a file list from
 * the shell, re-raised as OnFileDropped with the drop point. Focus-row, mouse and tooltip events
 * of the nested grid are re-exposed as public events, and GridView and GridViewControl hand out
 * the inner view and grid, so a parent form never touches the nested controls directly.
 * SetACEventDragDropHandler must be called before event-selection drags can succeed; until then
 * DragEnter refuses them.
 */
using AM.Controls;
using AMConsole.Helper_Classes;
using AMConsole.Models;
using AMConsole.Properties;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace AMConsole.Views
{
    public class AMConfigProhibitedItemsDataView : XtraUserControl
    {
        /// <summary>
        /// Null until SetACEventDragDropHandler is called; DragEnter treats null as "not allowed"
        /// and HandleACEventDataModelDrop then skips the call.
        /// </summary>
        private IACEventDragDropHandler _acEventDragDropHandler;
        private DevExpress.XtraEditors.Repository.RepositoryItem EmptyEditor;

        #region Constructor
        /// <summary>
        /// Default constructor
        /// </summary>
        public AMConfigProhibitedItemsDataView()
        {
            InitializeComponent();
            // Created here rather than in InitializeComponent, and registered only after that
            // call, because prohibitedItemsGrid is null until InitializeComponent has run.
            EmptyEditor = new DevExpress.XtraEditors.Repository.RepositoryItem();
            this.prohibitedItemsGrid.RepositoryItems.Add(EmptyEditor);

        }

        public event EventHandler<FileDroppedEventArgs> OnFileDropped;
        #endregion

        #region Fake EventHandlers
        /// <summary>
        /// Fake public MainViewFocusedRowChanged eventHandler for forwarding events defined in nested optionsGrid
        /// </summary>
        public event FocusedRowChangedEventHandler OnFocusedRowChanged;

        /// <summary>
        /// Fake public TooltipGetActiveObject eventHandler for forwarding events defined in nested groupControl
        /// </summary>
        public event ToolTipControllerGetActiveObjectInfoEventHandler TooltipGetActiveObject
        {
            add
            {
                // No handler list is kept in this control; subscribers are attached to the tooltip
                // controller itself, so removing must pass the same delegate that was added.
                this.toolTipController.GetActiveObjectInfo += value;
            }
            remove
            {
                this.toolTipController.GetActiveObjectInfo -= value;
            }
        }
        #endregion

        #region Fake Properties
        /// <summary>
        /// Fake public property, used to retrieve nested optionsGrid while retrieve file items to delete
        /// </summary>
        public GridView GridView
        {
            get { return this.mainView; }
        }

        /// <summary>
        /// Fake public property, used to list count in form label while retrieve datasource to be save
        /// </summary>
        public GridControl GridViewControl
        {
            get { return this.prohibitedItemsGrid; }
        }
        #endregion

        #region Helper methods

        /// <summary>  
        /// Sets the EventHandler that will be used to handle events raised by dragging  
        /// Default events into the grid.   
        /// </summary>  
        /// <param name="acEventDragDropHandler"></param>  
        public void SetACEventDragDropHandler(IACEventDragDropHandler acEventDragDropHandler)
        {
            _acEventDragDropHandler = acEventDragDropHandler;
        }

        /// <summary>
        /// Carries forward MainViewFocusedRowChanged eventHandler
        /// </summary>
        /// <param name="sender">Event Source Details</param>
        /// <param name="e">Argument in parameter</param>
        private void mainView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            //Look Out for NULL
            if (OnFocusedRowChanged != null)
            {
                // Forwarded unchanged, so the sender subscribers get is the inner view, not this
                // control.
                OnFocusedRowChanged(sender, e);
            }
        }

        /// <summary>
        /// Handles a file or fileGroup being dropped on the grid
        /// </summary>
        /// <param name="sender">Event Source Details</param>
        /// <param name="e">Argument in parameter</param>
        private void prohibitedItemsGrid_DragDrop(object sender, DragEventArgs e)
        {
            // The data is looked up by the full type name string; a null result means the drag
            // carries no event selection, and the file-drop branch is tried instead.
            ACEventDataModelSelection eventData =
                (ACEventDataModelSelection)e.Data.GetData(typeof(ACEventDataModelSelection).ToString());

            if (eventData != null)
            {

                // BeginInvoke posts the work to the message queue, so it runs only after this
                // DragDrop handler and the drag source's DoDragDrop have returned.
                BeginInvoke(new MethodInvoker(() => HandleACEventDataModelDrop(eventData)));
            }
            else
            {
                string[] filenames = e.Data.GetData(DataFormats.FileDrop) as string[];

                if (filenames != null)
                {
                    // An empty file array still produces an empty list and still raises
                    // OnFileDropped.
                    List<string> fileList = new List<string>();

                    foreach (string file in filenames)
                    {
                        fileList.Add(file);
                    }
                    // DragEventArgs X and Y are screen coordinates; a subscriber must convert them
                    // with PointToClient before hit-testing grid rows.
                    var args = new FileDroppedEventArgs(fileList, e.X, e.Y);
                    // Raise the event so the parent can pick it up.
                    OnFileDropped?.Invoke(this, args);
                }
            }
        }

        /// <summary>
        /// Handles drag enter event and identifies whether the data
        /// can be dropped in the grid.
        /// </summary>
        /// <param name="sender">Event Source Details</param>
        /// <param name="e">Argument in parameter</param>
        private void prohibitedItemsGrid_DragEnter(object sender, DragEventArgs e)
        {
            // Prioritize the custom event data model drag-drop above the file drop.  
            if (e.Data.GetData(typeof(ACEventDataModelSelection).ToString()) is ACEventDataModelSelection eventData)
            {
                // An event selection shows Copy only when a handler is set and reports the drop as
                // allowed; otherwise None, and the drop is refused.
                e.Effect = (_acEventDragDropHandler != null && _acEventDragDropHandler.ACEventDataDropAllowed())
                        ? DragDropEffects.Copy
                        : DragDropEffects.None;
            }
            else if (e.Data.GetData(DataFormats.FileDrop) is string[] filenames)
            {
                // Exact equality means Ctrl alone gives Copy, while Ctrl+Shift or no modifier
                // gives Move; DragDrop treats both effects the same.
                if (Control.ModifierKeys == Keys.Control)
                    e.Effect = DragDropEffects.Copy;
                else
                    e.Effect = DragDropEffects.Move;
            }
            else
            {
                // Any other data format is refused, so DragDrop is never raised for it.
                e.Effect = DragDropEffects.None;
            }
        }

        private void HandleACEventDataModelDrop(ACEventDataModelSelection eventData)
        {
            // FindForm returns null while the control is not parented to a form; the
            // null-conditional then skips activation but still passes the data on.
            FindForm()?.Activate();
            // If the handler was cleared between DragEnter and this deferred call, the dropped
            // selection is silently ignored.
            _acEventDragDropHandler?.ACEventDataDropped(eventData);
        }
        #endregion

        #region Events and EventHandlers
        /// <summary>
        /// Raised with the inner grid as sender, so MouseEventArgs coordinates are relative to the
        /// grid, not to this control.
        /// </summary>
        public new event MouseEventHandler OnGridControlMouseDown;
        public new event MouseEventHandler OnGridControlMouseMove;
        public new event MouseEventHandler OnGridControlMouseUp;

        private void prohibitedItemsGrid_MouseDown(object sender, MouseEventArgs e)
        {
            if (OnGridControlMouseDown != null)
            {
                OnGridControlMouseDown(sender, e);
            }
        }

        /// <summary>
        /// Handles the MouseMove event of the gridControl control.
        /// </summary>
        /// <param name="sender">Event Source Details</param>
        /// <param name="e">Argument in parameter</param>
        private void prohibitedItemsGrid_MouseMove(object sender, MouseEventArgs e)
        {
            if (OnGridControlMouseMove != null)
            {
                OnGridControlMouseMove(sender, e);
            }
        }

        /// <summary>
        /// Handles the MouseUp event of the gridControl control.
        /// </summary>
        /// <param name="sender">Event Source Details</param>
        /// <param name="e">Argument in parameter</param>
        private void prohibitedItemsGrid_MouseUp(object sender, MouseEventArgs e)
        {
            if (OnGridControlMouseUp != null)
            {
                OnGridControlMouseUp(sender, e);
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only components registered in the designer container are disposed here; child
            // controls are disposed through base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AMConfigProhibitedItemsDataView));
            this.prohibitedItemsGrid = new RuleItemGridControl();
            this.mainView = new GridViewCustomized();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.pnlRootLayout = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcProhibitedItemsGrid = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.prohibitedItemsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRootLayout)).BeginInit();
            this.pnlRootLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcProhibitedItemsGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // prohibitedItemsGrid
            // 
            this.prohibitedItemsGrid.AllowDrop = true;
            resources.ApplyResources(this.prohibitedItemsGrid, "prohibitedItemsGrid");
            this.prohibitedItemsGrid.MainView = this.mainView;
            this.prohibitedItemsGrid.Name = "prohibitedItemsGrid";
            this.prohibitedItemsGrid.ToolTipController = this.toolTipController;
            this.prohibitedItemsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mainView});
            this.prohibitedItemsGrid.DragDrop += new System.Windows.Forms.DragEventHandler(this.prohibitedItemsGrid_DragDrop);
            this.prohibitedItemsGrid.DragEnter += new System.Windows.Forms.DragEventHandler(this.prohibitedItemsGrid_DragEnter);
            this.prohibitedItemsGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.prohibitedItemsGrid_MouseDown);
            this.prohibitedItemsGrid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.prohibitedItemsGrid_MouseMove);
            this.prohibitedItemsGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.prohibitedItemsGrid_MouseUp);
            // 
            // mainView
            // 
            this.mainView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.mainView.GridControl = this.prohibitedItemsGrid;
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
            this.pnlRootLayout.Controls.Add(this.prohibitedItemsGrid);
            this.pnlRootLayout.Name = "pnlRootLayout";
            this.pnlRootLayout.Root = this.layoutControlGroup1;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcProhibitedItemsGrid});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(403, 282);
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcProhibitedItemsGrid
            // 
            this.lcProhibitedItemsGrid.Control = this.prohibitedItemsGrid;
            this.lcProhibitedItemsGrid.Location = new System.Drawing.Point(0, 0);
            this.lcProhibitedItemsGrid.Name = "lcProhibitedItemsGrid";
            this.lcProhibitedItemsGrid.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcProhibitedItemsGrid.Size = new System.Drawing.Size(403, 282);
            resources.ApplyResources(this.lcProhibitedItemsGrid, "lcProhibitedItemsGrid");
            this.lcProhibitedItemsGrid.TextSize = new System.Drawing.Size(0, 0);
            this.lcProhibitedItemsGrid.TextVisible = false;
            // 
            // AMConfigProhibitedItemsDataView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlRootLayout);
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.Name = "AMConfigProhibitedItemsDataView";
            ((System.ComponentModel.ISupportInitialize)(this.prohibitedItemsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRootLayout)).EndInit();
            this.pnlRootLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcProhibitedItemsGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// All six fields are assigned in InitializeComponent and are null before it runs, so the
        /// constructor must call it first.
        /// </summary>
        private RuleItemGridControl prohibitedItemsGrid;
        private GridViewCustomized mainView;
        private DevExpress.Utils.ToolTipController toolTipController;
        private DevExpress.XtraLayout.LayoutControl pnlRootLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lcProhibitedItemsGrid;
        #endregion
    }
}
