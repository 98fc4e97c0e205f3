using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.SummaryViews
{
    partial class NixDeploymentHistoryView
    {
        private IContainer components;

        private STLayoutControl pnlNixDeploymentHistory;
        private STLayoutControlGroup grpRoot;
        private STDateTimePicker dtpStartTime;
        private STDateTimePicker dtpFinishTime;
        private NixDeploymentHistoryGrid gdDeploymentHistoryItems;
        private STGridView gvDeploymentHistoryItems;
        private LayoutControlItem lcGdDeploymentHistoryItems;
        private LayoutControlItem lcDtpFinishTime;
        private LayoutControlItem lcDtpStartTime;
        private STGridColumn colMachineName;
        private STGridColumn colStartTime;
        private STGridColumn colFinishTime;
        private STGridColumn colPatchName;
        private STGridColumn colState;
        private STGridColumn colErrorCode;
        private STGridColumn colErrorNote;
        private STGridColumn colErrorStep;
        private RepositoryItemHyperLinkEdit linkEdit;
        private EmptySpaceItem emptySpaceItem;

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            SetCanceled();

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NixDeploymentHistoryView));
            pnlNixDeploymentHistory = new STLayoutControl();
            dtpStartTime = new STDateTimePicker();
            dtpFinishTime = new STDateTimePicker();
            gdDeploymentHistoryItems = new NixDeploymentHistoryGrid();
            gvDeploymentHistoryItems = new STGridView();
            colMachineName = new STGridColumn();
            colStartTime = new STGridColumn();
            colFinishTime = new STGridColumn();
            colPatchName = new STGridColumn();
            colState = new STGridColumn();
            colErrorCode = new STGridColumn();
            colErrorNote = new STGridColumn();
            colErrorStep = new STGridColumn();
            linkEdit = new RepositoryItemHyperLinkEdit();
            grpRoot = new STLayoutControlGroup();
            lcGdDeploymentHistoryItems = new LayoutControlItem();
            lcDtpFinishTime = new LayoutControlItem();
            lcDtpStartTime = new LayoutControlItem();
            emptySpaceItem = new EmptySpaceItem();
            ((ISupportInitialize)pnlNixDeploymentHistory).BeginInit();
            pnlNixDeploymentHistory.SuspendLayout();
            ((ISupportInitialize)dtpStartTime.Properties.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)dtpStartTime.Properties).BeginInit();
            ((ISupportInitialize)dtpFinishTime.Properties.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)dtpFinishTime.Properties).BeginInit();
            ((ISupportInitialize)gdDeploymentHistoryItems).BeginInit();
            ((ISupportInitialize)gvDeploymentHistoryItems).BeginInit();
            ((ISupportInitialize)linkEdit).BeginInit();
            ((ISupportInitialize)grpRoot).BeginInit();
            ((ISupportInitialize)lcGdDeploymentHistoryItems).BeginInit();
            ((ISupportInitialize)lcDtpFinishTime).BeginInit();
            ((ISupportInitialize)lcDtpStartTime).BeginInit();
            ((ISupportInitialize)emptySpaceItem).BeginInit();
            SuspendLayout();
            // 
            // pnlNixDeploymentHistory
            // 
            pnlNixDeploymentHistory.AllowCustomization = false;
            resources.ApplyResources(pnlNixDeploymentHistory, "pnlNixDeploymentHistory");
            pnlNixDeploymentHistory.Controls.Add(dtpStartTime);
            pnlNixDeploymentHistory.Controls.Add(dtpFinishTime);
            pnlNixDeploymentHistory.Controls.Add(gdDeploymentHistoryItems);
            pnlNixDeploymentHistory.Name = "pnlNixDeploymentHistory";
            pnlNixDeploymentHistory.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1000, 102, 650, 400);
            pnlNixDeploymentHistory.Root = grpRoot;
            // 
            // dtpStartTime
            // 
            resources.ApplyResources(dtpStartTime, "dtpStartTime");
            dtpStartTime.Name = "dtpStartTime";
            dtpStartTime.Properties.Buttons.AddRange(new[] {
            new EditorButton((ButtonPredefines)resources.GetObject("dtpStartTime.Properties.Buttons"))});
            dtpStartTime.Properties.CalendarTimeProperties.Buttons.AddRange(new[] {
            new EditorButton((ButtonPredefines)resources.GetObject("dtpStartTime.Properties.CalendarTimeProperties.Buttons"))});
            dtpStartTime.StyleController = pnlNixDeploymentHistory;
            // 
            // dtpFinishTime
            // 
            resources.ApplyResources(dtpFinishTime, "dtpFinishTime");
            dtpFinishTime.Name = "dtpFinishTime";
            dtpFinishTime.Properties.Buttons.AddRange(new[] {
            new EditorButton((ButtonPredefines)resources.GetObject("dtpFinishTime.Properties.Buttons"))});
            dtpFinishTime.Properties.CalendarTimeProperties.Buttons.AddRange(new[] {
            new EditorButton((ButtonPredefines)resources.GetObject("dtpFinishTime.Properties.CalendarTimeProperties.Buttons"))});
            dtpFinishTime.StyleController = pnlNixDeploymentHistory;
            // 
            // gdDeploymentHistoryItems
            // 
            resources.ApplyResources(gdDeploymentHistoryItems, "gdDeploymentHistoryItems");
            gdDeploymentHistoryItems.MainView = gvDeploymentHistoryItems;
            gdDeploymentHistoryItems.Name = "gdDeploymentHistoryItems";
            gdDeploymentHistoryItems.RepositoryItems.AddRange(new RepositoryItem[] {
            linkEdit});
            gdDeploymentHistoryItems.ViewCollection.AddRange(new BaseView[] {
                gvDeploymentHistoryItems});
            // 
            // gvDeploymentHistoryItems
            // 
            gvDeploymentHistoryItems.Columns.AddRange(new GridColumn[] {
                colMachineName,
                colStartTime,
                colFinishTime,
                colPatchName,
                colState,
                colErrorCode,
                colErrorNote,
                colErrorStep});
            gvDeploymentHistoryItems.GridControl = gdDeploymentHistoryItems;
            gvDeploymentHistoryItems.Name = "gvDeploymentHistoryItems";
            gvDeploymentHistoryItems.OptionsView.ColumnAutoWidth = false;
            gvDeploymentHistoryItems.OptionsView.GroupDrawMode = GroupDrawMode.Default;
            gvDeploymentHistoryItems.OptionsView.ShowGroupPanel = false;
            gvDeploymentHistoryItems.CustomDrawCell += GvNixDeploymentHistoryItemsCustomDrawCell;
            gvDeploymentHistoryItems.CustomDrawGroupRow += GvNixDeploymentHistoryItemsCustomDrawGroupRow;
            gvDeploymentHistoryItems.CustomRowCellEdit += GvNixDeploymentHistoryItemsCustomRowCellEdit;
            gvDeploymentHistoryItems.MouseUp += GdDeploymentHistoryGridMouseUp;
            // 
            // colMachineName
            // 
            resources.ApplyResources(colMachineName, "colMachineName");
            colMachineName.GroupInterval = ColumnGroupInterval.DisplayText;
            colMachineName.Name = "colMachineName";
            colMachineName.SortMode = ColumnSortMode.Custom;
            // 
            // colStartTime
            // 
            resources.ApplyResources(colStartTime, "colStartTime");
            colStartTime.DisplayFormat.FormatString = "G";
            colStartTime.DisplayFormat.FormatType = FormatType.DateTime;
            colStartTime.GroupInterval = ColumnGroupInterval.DisplayText;
            colStartTime.Name = "colStartTime";
            colStartTime.SortMode = ColumnSortMode.Custom;
            // 
            // colFinishTime
            // 
            resources.ApplyResources(colFinishTime, "colFinishTime");
            colFinishTime.DisplayFormat.FormatString = "G";
            colFinishTime.DisplayFormat.FormatType = FormatType.DateTime;
            colFinishTime.GroupInterval = ColumnGroupInterval.DisplayText;
            colFinishTime.Name = "colFinishTime";
            colFinishTime.SortMode = ColumnSortMode.Custom;
            // 
            // colPatchName
            // 
            resources.ApplyResources(colPatchName, "colPatchName");
            colPatchName.GroupInterval = ColumnGroupInterval.DisplayText;
            colPatchName.Name = "colPatchName";
            colPatchName.SortMode = ColumnSortMode.Custom;
            // 
            // colState
            // 
            resources.ApplyResources(colState, "colState");
            colState.GroupInterval = ColumnGroupInterval.DisplayText;
            colState.Name = "colState";
            colState.SortMode = ColumnSortMode.Custom;
            // 
            // colErrorCode
            // 
            resources.ApplyResources(colErrorCode, "colErrorCode");
            colErrorCode.GroupInterval = ColumnGroupInterval.DisplayText;
            colErrorCode.Name = "colErrorCode";
            colErrorCode.SortMode = ColumnSortMode.Custom;
            // 
            // colErrorNote
            // 
            resources.ApplyResources(colErrorNote, "colErrorNote");
            colErrorNote.GroupInterval = ColumnGroupInterval.DisplayText;
            colErrorNote.Name = "colErrorNote";
            colErrorNote.SortMode = ColumnSortMode.Custom;
            // 
            // colErrorStep
            // 
            resources.ApplyResources(colErrorStep, "colErrorStep");
            colErrorStep.GroupInterval = ColumnGroupInterval.DisplayText;
            colErrorStep.Name = "colErrorStep";
            colErrorStep.SortMode = ColumnSortMode.Custom;
            // 
            // linkEdit
            // 
            resources.ApplyResources(linkEdit, "linkEdit");
            linkEdit.Name = "linkEdit";
            linkEdit.ReadOnly = true;
            linkEdit.SingleClick = true;
            linkEdit.UseReadOnlyAppearance = false;
            // 
            // grpRoot
            // 
            resources.ApplyResources(grpRoot, "grpRoot");
            grpRoot.EnableIndentsWithoutBorders = DefaultBoolean.True;
            grpRoot.GroupBordersVisible = false;
            grpRoot.Items.AddRange(new BaseLayoutItem[] {
            lcGdDeploymentHistoryItems,
            lcDtpFinishTime,
            lcDtpStartTime,
            emptySpaceItem});
            grpRoot.Name = "Root";
            grpRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            grpRoot.Size = new System.Drawing.Size(665, 271);
            grpRoot.TextVisible = false;
            // 
            // lcGdDeploymentHistoryItems
            // 
            lcGdDeploymentHistoryItems.Control = gdDeploymentHistoryItems;
            lcGdDeploymentHistoryItems.Location = new System.Drawing.Point(0, 24);
            lcGdDeploymentHistoryItems.Name = "lcGdDeploymentHistoryItems";
            lcGdDeploymentHistoryItems.Size = new System.Drawing.Size(665, 247);
            lcGdDeploymentHistoryItems.TextSize = new System.Drawing.Size(0, 0);
            lcGdDeploymentHistoryItems.TextVisible = false;
            // 
            // lcDtpFinishTime
            // 
            lcDtpFinishTime.Control = dtpFinishTime;
            lcDtpFinishTime.Location = new System.Drawing.Point(188, 0);
            lcDtpFinishTime.Name = "lcDtpFinishTime";
            lcDtpFinishTime.Size = new System.Drawing.Size(188, 24);
            resources.ApplyResources(lcDtpFinishTime, "lcDtpFinishTime");
            lcDtpFinishTime.TextSize = new System.Drawing.Size(56, 13);
            // 
            // lcDtpStartTime
            // 
            lcDtpStartTime.Control = dtpStartTime;
            lcDtpStartTime.Location = new System.Drawing.Point(0, 0);
            lcDtpStartTime.Name = "lcDtpStartTime";
            lcDtpStartTime.Size = new System.Drawing.Size(188, 24);
            resources.ApplyResources(lcDtpStartTime, "lcDtpStartTime");
            lcDtpStartTime.TextSize = new System.Drawing.Size(56, 13);
            // 
            // emptySpaceItem
            // 
            emptySpaceItem.AllowHotTrack = false;
            emptySpaceItem.Location = new System.Drawing.Point(376, 0);
            emptySpaceItem.Name = "emptySpaceItem";
            emptySpaceItem.Size = new System.Drawing.Size(289, 24);
            emptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // NixDeploymentHistoryView
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(pnlNixDeploymentHistory);
            Name = "NixDeploymentHistoryView";
            ((ISupportInitialize)pnlNixDeploymentHistory).EndInit();
            pnlNixDeploymentHistory.ResumeLayout(false);
            ((ISupportInitialize)dtpStartTime.Properties.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)dtpStartTime.Properties).EndInit();
            ((ISupportInitialize)dtpFinishTime.Properties.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)dtpFinishTime.Properties).EndInit();
            ((ISupportInitialize)gdDeploymentHistoryItems).EndInit();
            ((ISupportInitialize)gvDeploymentHistoryItems).EndInit();
            ((ISupportInitialize)linkEdit).EndInit();
            ((ISupportInitialize)grpRoot).EndInit();
            ((ISupportInitialize)lcGdDeploymentHistoryItems).EndInit();
            ((ISupportInitialize)lcDtpFinishTime).EndInit();
            ((ISupportInitialize)lcDtpStartTime).EndInit();
            ((ISupportInitialize)emptySpaceItem).EndInit();
            ResumeLayout(false);
        }
    }
}
