#pragma warning disable CA1001, NDA0036, NDA0038, NDA0069, SA1306
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace MELRERO.Protect.Forms.Options
{
   public sealed partial class SnapshotMaintenance
   {
      private IContainer components;
      private MELRERO.UI.UserControls.STLabel stLabel21;
      private MELRERO.Protect.Forms.Options.SnapshotMaintenanceTaskItemGrid gdSnapshotMaintenance;
      private MELRERO.UI.UserControls.STGridView gvSnapshotMaintenance;
      private MELRERO.UI.UserControls.STGridColumn colAuthor;
      private MELRERO.UI.UserControls.STGridColumn colServer;
      private MELRERO.UI.UserControls.STGridColumn colNextRunTime;
      private MELRERO.UI.UserControls.STGridColumn colRecurrence;
      private MELRERO.UI.UserControls.STLayoutControl pnlSnapshotMaintenance;
      private MELRERO.UI.UserControls.STLayoutControlGroup root;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
      private MELRERO.UI.UserControls.STBarManager bm;
      private DevExpress.XtraBars.BarDockControl barDockControlTop;
      private DevExpress.XtraBars.BarDockControl barDockControlBottom;
      private DevExpress.XtraBars.BarDockControl barDockControlLeft;
      private DevExpress.XtraBars.BarDockControl barDockControlRight;
      private DevExpress.Utils.ToolTipController tt;
      private DevExpress.XtraBars.StandaloneBarDockControl tsSnapshotMaintenance;
      private DevExpress.XtraBars.Bar bar;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
      private DevExpress.XtraBars.BarButtonItem btnAdd;
      private DevExpress.XtraBars.BarButtonItem btnEdit;
      private DevExpress.XtraBars.BarButtonItem btnDelete;
      private DevExpress.XtraBars.BarButtonItem btnRunNow;
      private MELRERO.UI.UserControls.STGridColumn colLastRuntime;
      private DevExpress.XtraBars.BarButtonItem btnHelp;
      private MELRERO.UI.UserControls.STGridColumn colMaxSnapshots;
      private MELRERO.UI.UserControls.STGridColumn colMaxSnapshotAge;
      private MELRERO.UI.UserControls.STLabel lblInstruction;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::MELRERO.Protect.Forms.Options.SnapshotMaintenance));
         this.stLabel21 = new MELRERO.UI.UserControls.STLabel();
         this.gdSnapshotMaintenance = new MELRERO.Protect.Forms.Options.SnapshotMaintenanceTaskItemGrid();
         this.gvSnapshotMaintenance = new MELRERO.UI.UserControls.STGridView();
         this.colAuthor = new MELRERO.UI.UserControls.STGridColumn();
         this.colServer = new MELRERO.UI.UserControls.STGridColumn();
         this.colRecurrence = new MELRERO.UI.UserControls.STGridColumn();
         this.colNextRunTime = new MELRERO.UI.UserControls.STGridColumn();
         this.colLastRuntime = new MELRERO.UI.UserControls.STGridColumn();
         this.colMaxSnapshots = new MELRERO.UI.UserControls.STGridColumn();
         this.colMaxSnapshotAge = new MELRERO.UI.UserControls.STGridColumn();
         this.pnlSnapshotMaintenance = new MELRERO.UI.UserControls.STLayoutControl();
         this.lblInstruction = new MELRERO.UI.UserControls.STLabel();
         this.tsSnapshotMaintenance = new DevExpress.XtraBars.StandaloneBarDockControl();
         this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
         this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
         this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
         this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
         this.bm = new MELRERO.UI.UserControls.STBarManager(this.components);
         this.bar = new DevExpress.XtraBars.Bar();
         this.btnAdd = new DevExpress.XtraBars.BarButtonItem();
         this.btnEdit = new DevExpress.XtraBars.BarButtonItem();
         this.btnDelete = new DevExpress.XtraBars.BarButtonItem();
         this.btnRunNow = new DevExpress.XtraBars.BarButtonItem();
         this.btnHelp = new DevExpress.XtraBars.BarButtonItem();
         this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
         this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
         this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
         this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
         this.tt = new DevExpress.Utils.ToolTipController(this.components);
         ((global::System.ComponentModel.ISupportInitialize)(this.gdSnapshotMaintenance)).BeginInit();
         ((global::System.ComponentModel.ISupportInitialize)(this.gvSnapshotMaintenance)).BeginInit();
         ((global::System.ComponentModel.ISupportInitialize)(this.pnlSnapshotMaintenance)).BeginInit();
         this.pnlSnapshotMaintenance.SuspendLayout();
         ((global::System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
         ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
         ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
         ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
         ((global::System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
         this.SuspendLayout();
         // 
         // stLabel21
         // 
         resources.ApplyResources(this.stLabel21, "stLabel21");
         this.stLabel21.Name = "stLabel21";
         // 
         // gdSnapshotMaintenance
         // 
         resources.ApplyResources(this.gdSnapshotMaintenance, "gdSnapshotMaintenance");
         this.gdSnapshotMaintenance.MainView = this.gvSnapshotMaintenance;
         this.gdSnapshotMaintenance.Name = "gdSnapshotMaintenance";
         this.gdSnapshotMaintenance.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSnapshotMaintenance});
         // 
         // gvSnapshotMaintenance
         // 
         this.gvSnapshotMaintenance.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAuthor,
            this.colServer,
            this.colRecurrence,
            this.colNextRunTime,
            this.colLastRuntime,
            this.colMaxSnapshots,
            this.colMaxSnapshotAge});
         this.gvSnapshotMaintenance.GridControl = this.gdSnapshotMaintenance;
         this.gvSnapshotMaintenance.Name = "gvSnapshotMaintenance";
         // 
         // colAuthor
         // 
         resources.ApplyResources(this.colAuthor, "colAuthor");
         this.colAuthor.Name = "colAuthor";
         // 
         // colServer
         // 
         resources.ApplyResources(this.colServer, "colServer");
         this.colServer.Name = "colServer";
         // 
         // colRecurrence
         // 
         resources.ApplyResources(this.colRecurrence, "colRecurrence");
         this.colRecurrence.Name = "colRecurrence";
         // 
         // colNextRunTime
         // 
         resources.ApplyResources(this.colNextRunTime, "colNextRunTime");
         this.colNextRunTime.DisplayFormat.FormatString = "G";
         this.colNextRunTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
         this.colNextRunTime.Name = "colNextRunTime";
         // 
         // colLastRuntime
         // 
         resources.ApplyResources(this.colLastRuntime, "colLastRuntime");
         this.colLastRuntime.DisplayFormat.FormatString = "G";
         this.colLastRuntime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
         this.colLastRuntime.Name = "colLastRuntime";
         // 
         // colMaxSnapshots
         // 
         resources.ApplyResources(this.colMaxSnapshots, "colMaxSnapshots");
         this.colMaxSnapshots.Name = "colMaxSnapshots";
         // 
         // colMaxSnapshotAge
         // 
         resources.ApplyResources(this.colMaxSnapshotAge, "colMaxSnapshotAge");
         this.colMaxSnapshotAge.Name = "colMaxSnapshotAge";
         // 
         // pnlSnapshotMaintenance
         // 
         this.pnlSnapshotMaintenance.AllowCustomization = false;
         this.pnlSnapshotMaintenance.Controls.Add(this.lblInstruction);
         this.pnlSnapshotMaintenance.Controls.Add(this.tsSnapshotMaintenance);
         this.pnlSnapshotMaintenance.Controls.Add(this.gdSnapshotMaintenance);
         resources.ApplyResources(this.pnlSnapshotMaintenance, "pnlSnapshotMaintenance");
         this.pnlSnapshotMaintenance.Name = "pnlSnapshotMaintenance";
         this.pnlSnapshotMaintenance.Root = this.root;
         // 
         // lblInstruction
         // 
         resources.ApplyResources(this.lblInstruction, "lblInstruction");
         this.lblInstruction.Name = "lblInstruction";
         this.lblInstruction.StyleController = this.pnlSnapshotMaintenance;
         // 
         // tsSnapshotMaintenance
         // 
         this.tsSnapshotMaintenance.CausesValidation = false;
         resources.ApplyResources(this.tsSnapshotMaintenance, "tsSnapshotMaintenance");
         this.tsSnapshotMaintenance.Manager = this.bm;
         this.tsSnapshotMaintenance.Name = "tsSnapshotMaintenance";
         // 
         // root
         // 
         this.root.AppearanceGroup.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("root.AppearanceGroup.FontStyleDelta")));
         this.root.AppearanceGroup.Options.UseFont = true;
         resources.ApplyResources(this.root, "root");
         this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
         this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem3});
         this.root.Name = "root";
         this.root.Size = new System.Drawing.Size(920, 581);
         // 
         // layoutControlItem1
         // 
         this.layoutControlItem1.Control = this.gdSnapshotMaintenance;
         this.layoutControlItem1.Location = new System.Drawing.Point(0, 50);
         this.layoutControlItem1.Name = "layoutControlItem1";
         this.layoutControlItem1.Size = new System.Drawing.Size(900, 493);
         this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
         this.layoutControlItem1.TextVisible = false;
         // 
         // layoutControlItem2
         // 
         this.layoutControlItem2.Control = this.tsSnapshotMaintenance;
         this.layoutControlItem2.Location = new System.Drawing.Point(0, 17);
         this.layoutControlItem2.Name = "layoutControlItem2";
         this.layoutControlItem2.Size = new System.Drawing.Size(900, 33);
         this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
         this.layoutControlItem2.TextVisible = false;
         // 
         // layoutControlItem3
         // 
         this.layoutControlItem3.Control = this.lblInstruction;
         this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
         this.layoutControlItem3.Name = "layoutControlItem3";
         this.layoutControlItem3.Size = new System.Drawing.Size(900, 17);
         this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
         this.layoutControlItem3.TextVisible = false;
         // 
         // bm
         // 
         this.bm.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar});
         this.bm.DockControls.Add(this.barDockControlTop);
         this.bm.DockControls.Add(this.barDockControlBottom);
         this.bm.DockControls.Add(this.barDockControlLeft);
         this.bm.DockControls.Add(this.barDockControlRight);
         this.bm.DockControls.Add(this.tsSnapshotMaintenance);
         this.bm.Form = this;
         this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnAdd,
            this.btnEdit,
            this.btnDelete,
            this.btnRunNow,
            this.btnHelp});
         this.bm.MaxItemId = 5;
         // 
         // bar
         // 
         this.bar.BarName = " ";
         this.bar.DockCol = 0;
         this.bar.DockRow = 0;
         this.bar.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
         this.bar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRunNow, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnHelp)});
         this.bar.OptionsBar.AllowQuickCustomization = false;
         this.bar.OptionsBar.DisableClose = true;
         this.bar.OptionsBar.DisableCustomization = true;
         this.bar.OptionsBar.DrawDragBorder = false;
         this.bar.OptionsBar.UseWholeRow = true;
         this.bar.StandaloneBarDockControl = this.tsSnapshotMaintenance;
         resources.ApplyResources(this.bar, "bar");
         // 
         // btnAdd
         // 
         resources.ApplyResources(this.btnAdd, "btnAdd");
         this.btnAdd.Id = 0;
         this.btnAdd.Name = "btnAdd";
         // 
         // btnEdit
         // 
         resources.ApplyResources(this.btnEdit, "btnEdit");
         this.btnEdit.Id = 1;
         this.btnEdit.Name = "btnEdit";
         // 
         // btnDelete
         // 
         resources.ApplyResources(this.btnDelete, "btnDelete");
         this.btnDelete.Id = 2;
         this.btnDelete.Name = "btnDelete";
         // 
         // btnRunNow
         // 
         resources.ApplyResources(this.btnRunNow, "btnRunNow");
         this.btnRunNow.Id = 3;
         this.btnRunNow.Name = "btnRunNow";
         // 
         // btnHelp
         // 
         this.btnHelp.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
         this.btnHelp.Id = 4;
         this.btnHelp.Name = "btnHelp";
         // 
         // barDockControlTop
         // 
         this.barDockControlTop.CausesValidation = false;
         resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
         this.barDockControlTop.Manager = this.bm;
         // 
         // barDockControlBottom
         // 
         this.barDockControlBottom.CausesValidation = false;
         resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
         this.barDockControlBottom.Manager = this.bm;
         // 
         // barDockControlLeft
         // 
         this.barDockControlLeft.CausesValidation = false;
         resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
         this.barDockControlLeft.Manager = this.bm;
         // 
         // barDockControlRight
         // 
         this.barDockControlRight.CausesValidation = false;
         resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
         this.barDockControlRight.Manager = this.bm;
         // 
         // tt
         // 
         this.tt.ToolTipStyle = DevExpress.Utils.ToolTipStyle.Windows7;
         this.tt.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
         // 
         // $this
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.pnlSnapshotMaintenance);
         this.Controls.Add(this.stLabel21);
         this.Controls.Add(this.barDockControlLeft);
         this.Controls.Add(this.barDockControlRight);
         this.Controls.Add(this.barDockControlBottom);
         this.Controls.Add(this.barDockControlTop);
         this.Name = "SnapshotMaintenance";
         ((global::System.ComponentModel.ISupportInitialize)(this.gdSnapshotMaintenance)).EndInit();
         ((global::System.ComponentModel.ISupportInitialize)(this.gvSnapshotMaintenance)).EndInit();
         ((global::System.ComponentModel.ISupportInitialize)(this.pnlSnapshotMaintenance)).EndInit();
         this.pnlSnapshotMaintenance.ResumeLayout(false);
         ((global::System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
         ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
         ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
         ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
         ((global::System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();
      }
   }
}
