using System.ComponentModel;

namespace MELRERO.Protect.Forms.OperationsMonitor
{
    internal partial class HypervisorPatchScanRunTaskView
    {
        private IContainer components = null;

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HypervisorPatchScanRunTaskView));
            this.lblSteps = new MELRERO.UI.UserControls.STLabel();
            this.pnlSummary = new MELRERO.UI.UserControls.STLayoutControl();
            this.circle = new MELRERO.UI.UserControls.CircleProgressIndicator();
            this.lblStatus = new MELRERO.UI.UserControls.STLabel();
            this.uxStatus = new MELRERO.Protect.Forms.OperationsMonitor.HypervisorPatchScanRunStatusView();
            this.lblRunComplete = new MELRERO.UI.UserControls.STLabel();
            this.btnCancel = new MELRERO.UI.UserControls.STSimpleButton();
            this.lblRunHypervisorPatchScan = new MELRERO.UI.UserControls.STLabel();
            this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcSteps = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRunScan = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcMachineStatus = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcSpinner = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRunComplete = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcStatus = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSummary)).BeginInit();
            this.pnlSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSteps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRunScan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMachineStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSpinner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRunComplete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSteps
            // 
            resources.ApplyResources(this.lblSteps, "lblSteps");
            this.lblSteps.Name = "lblSteps";
            this.lblSteps.StyleController = this.pnlSummary;
            // 
            // pnlSummary
            // 
            this.pnlSummary.AllowCustomization = false;
            this.pnlSummary.Controls.Add(this.circle);
            this.pnlSummary.Controls.Add(this.lblStatus);
            this.pnlSummary.Controls.Add(this.uxStatus);
            this.pnlSummary.Controls.Add(this.lblRunComplete);
            this.pnlSummary.Controls.Add(this.btnCancel);
            this.pnlSummary.Controls.Add(this.lblRunHypervisorPatchScan);
            this.pnlSummary.Controls.Add(this.lblSteps);
            resources.ApplyResources(this.pnlSummary, "pnlSummary");
            this.pnlSummary.Name = "pnlSummary";
            this.pnlSummary.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1062, 198, 250, 350);
            this.pnlSummary.Root = this.root;
            // 
            // circle
            // 
            resources.ApplyResources(this.circle, "circle");
            this.circle.BarAnimationElementThickness = 2;
            this.circle.Name = "circle";
            this.circle.RingAnimationDiameter = 22;
            this.circle.ShowCaption = false;
            this.circle.ShowDescription = false;
            this.circle.ShowToolTips = false;
            this.circle.StyleController = this.pnlSummary;
            this.circle.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Ring;
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.StyleController = this.pnlSummary;
            // 
            // uxStatus
            // 
            resources.ApplyResources(this.uxStatus, "uxStatus");
            this.uxStatus.Name = "uxStatus";
            // 
            // lblRunComplete
            // 
            resources.ApplyResources(this.lblRunComplete, "lblRunComplete");
            this.lblRunComplete.Name = "lblRunComplete";
            this.lblRunComplete.StyleController = this.pnlSummary;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlSummary;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // lblRunHypervisorPatchScan
            // 
            resources.ApplyResources(this.lblRunHypervisorPatchScan, "lblRunHypervisorPatchScan");
            this.lblRunHypervisorPatchScan.Name = "lblRunHypervisorPatchScan";
            this.lblRunHypervisorPatchScan.StyleController = this.pnlSummary;
            // 
            // root
            // 
            resources.ApplyResources(this.root, "root");
            this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.root.GroupBordersVisible = false;
            this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcSteps,
            this.lcRunScan,
            this.lcMachineStatus,
            this.lcSpinner,
            this.lcRunComplete,
            this.lcCancel,
            this.emptySpaceItem1,
            this.lcStatus});
            this.root.Name = "Root";
            this.root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.root.Size = new System.Drawing.Size(845, 427);
            this.root.TextVisible = false;
            // 
            // lcSteps
            // 
            this.lcSteps.Control = this.lblSteps;
            this.lcSteps.Location = new System.Drawing.Point(0, 0);
            this.lcSteps.Name = "lcSteps";
            this.lcSteps.Size = new System.Drawing.Size(35, 61);
            this.lcSteps.TextSize = new System.Drawing.Size(0, 0);
            this.lcSteps.TextVisible = false;
            // 
            // lcRunScan
            // 
            this.lcRunScan.Control = this.lblRunHypervisorPatchScan;
            this.lcRunScan.Location = new System.Drawing.Point(35, 0);
            this.lcRunScan.Name = "lcRunScan";
            this.lcRunScan.Size = new System.Drawing.Size(152, 17);
            this.lcRunScan.TextSize = new System.Drawing.Size(0, 0);
            this.lcRunScan.TextVisible = false;
            // 
            // lcMachineStatus
            // 
            this.lcMachineStatus.Control = this.uxStatus;
            this.lcMachineStatus.Location = new System.Drawing.Point(0, 61);
            this.lcMachineStatus.Name = "lcMachineStatus";
            this.lcMachineStatus.Size = new System.Drawing.Size(845, 366);
            this.lcMachineStatus.TextSize = new System.Drawing.Size(0, 0);
            this.lcMachineStatus.TextVisible = false;
            // 
            // lcSpinner
            // 
            this.lcSpinner.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lcSpinner.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lcSpinner.Control = this.circle;
            resources.ApplyResources(this.lcSpinner, "lcSpinner");
            this.lcSpinner.Location = new System.Drawing.Point(791, 0);
            this.lcSpinner.Name = "lcSpinner";
            this.lcSpinner.Size = new System.Drawing.Size(54, 61);
            this.lcSpinner.TextSize = new System.Drawing.Size(0, 0);
            this.lcSpinner.TextVisible = false;
            // 
            // lcRunComplete
            // 
            this.lcRunComplete.Control = this.lblRunComplete;
            this.lcRunComplete.Location = new System.Drawing.Point(35, 17);
            this.lcRunComplete.Name = "lcRunComplete";
            this.lcRunComplete.Size = new System.Drawing.Size(165, 17);
            this.lcRunComplete.TextSize = new System.Drawing.Size(0, 0);
            this.lcRunComplete.TextVisible = false;
            // 
            // lcCancel
            // 
            this.lcCancel.Control = this.btnCancel;
            this.lcCancel.Location = new System.Drawing.Point(35, 34);
            this.lcCancel.Name = "lcCancel";
            this.lcCancel.Size = new System.Drawing.Size(165, 27);
            this.lcCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lcCancel.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(200, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(591, 61);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcStatus
            // 
            this.lcStatus.Control = this.lblStatus;
            resources.ApplyResources(this.lcStatus, "lcStatus");
            this.lcStatus.Location = new System.Drawing.Point(187, 0);
            this.lcStatus.Name = "lcStatus";
            this.lcStatus.Padding = new DevExpress.XtraLayout.Utils.Padding(11, 2, 2, 2);
            this.lcStatus.Size = new System.Drawing.Size(13, 17);
            this.lcStatus.TextSize = new System.Drawing.Size(0, 0);
            this.lcStatus.TextVisible = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlSummary);
            this.Name = "HypervisorPatchScanRunTaskView";
            ((System.ComponentModel.ISupportInitialize)(this.pnlSummary)).EndInit();
            this.pnlSummary.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSteps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRunScan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMachineStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSpinner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRunComplete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcStatus)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private UI.UserControls.STLabel lblSteps;
        private UI.UserControls.STLabel lblRunHypervisorPatchScan;
        private UI.UserControls.STLabel lblRunComplete;
        private UI.UserControls.CircleProgressIndicator circle;
        private UI.UserControls.STSimpleButton btnCancel;
        private UI.UserControls.STLabel lblStatus;
        private UI.UserControls.STLayoutControl pnlSummary;
        private UI.UserControls.STLayoutControlGroup root;
        private DevExpress.XtraLayout.LayoutControlItem lcSteps;
        private DevExpress.XtraLayout.LayoutControlItem lcRunScan;
        private DevExpress.XtraLayout.LayoutControlItem lcRunComplete;
        private DevExpress.XtraLayout.LayoutControlItem lcCancel;
        private HypervisorPatchScanRunStatusView uxStatus;
        private DevExpress.XtraLayout.LayoutControlItem lcMachineStatus;
        private DevExpress.XtraLayout.LayoutControlItem lcSpinner;
        private DevExpress.XtraLayout.LayoutControlItem lcStatus;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    }
}
