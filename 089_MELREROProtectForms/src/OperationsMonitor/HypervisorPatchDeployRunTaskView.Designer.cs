namespace MELRERO.Protect.Forms.OperationsMonitor
{
    using System;
    using System.Collections.Concurrent;
    using UI.UserControls;

    partial class HypervisorPatchDeployRunTaskView
    {
        private System.ComponentModel.IContainer components;
        private STLabel lblSteps;
        private STLabel lblRunHypervisorPatchDeploy;
        private STLabel lblRunComplete;
        private CircleProgressIndicator circle;
        private STSimpleButton btnCancel;
        private STLabel lblStatus;
        private HypervisorPatchScanRunStatusView uxStatus;
        private STLinkLabel lnkViewResults;
        private STLayoutControl pnlSummary;
        private STLayoutControlGroup stLayoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lcLblSteps;
        private DevExpress.XtraLayout.LayoutControlItem lcLblRunHypervisorPatchDeploy;
        private DevExpress.XtraLayout.LayoutControlItem lcLblRunComplete;
        private DevExpress.XtraLayout.LayoutControlItem lcLnkViewResults;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnCancel;
        private DevExpress.XtraLayout.LayoutControlItem lcLblStatus;
        private DevExpress.XtraLayout.LayoutControlItem lcUxStatus;
        private DevExpress.XtraLayout.LayoutControlItem lcCircle;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private readonly ConcurrentDictionary<string, HypervisorStatusItem> _accumulatedResults = new ConcurrentDictionary<string, HypervisorStatusItem>(StringComparer.OrdinalIgnoreCase);

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                SetCanceled();
                StopListening();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HypervisorPatchDeployRunTaskView));
            lblSteps = new STLabel();
            pnlSummary = new STLayoutControl();
            circle = new CircleProgressIndicator();
            uxStatus = new HypervisorPatchScanRunStatusView();
            lblStatus = new STLabel();
            btnCancel = new STSimpleButton();
            lblRunComplete = new STLabel();
            lblRunHypervisorPatchDeploy = new STLabel();
            lnkViewResults = new STLinkLabel();
            stLayoutControlGroup1 = new STLayoutControlGroup();
            lcLblSteps = new DevExpress.XtraLayout.LayoutControlItem();
            lcLblRunHypervisorPatchDeploy = new DevExpress.XtraLayout.LayoutControlItem();
            lcUxStatus = new DevExpress.XtraLayout.LayoutControlItem();
            lcCircle = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            lcLblRunComplete = new DevExpress.XtraLayout.LayoutControlItem();
            lcBtnCancel = new DevExpress.XtraLayout.LayoutControlItem();
            lcLblStatus = new DevExpress.XtraLayout.LayoutControlItem();
            lcLnkViewResults = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(pnlSummary)).BeginInit();
            pnlSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(lnkViewResults.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stLayoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcLblSteps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcLblRunHypervisorPatchDeploy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcUxStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcCircle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcLblRunComplete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcBtnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcLblStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcLnkViewResults)).BeginInit();
            SuspendLayout();
            resources.ApplyResources(lblSteps, "lblSteps");
            lblSteps.Name = "lblSteps";
            lblSteps.StyleController = pnlSummary;
            pnlSummary.AllowCustomization = false;
            pnlSummary.Controls.Add(circle);
            pnlSummary.Controls.Add(uxStatus);
            pnlSummary.Controls.Add(lblStatus);
            pnlSummary.Controls.Add(btnCancel);
            pnlSummary.Controls.Add(lblRunComplete);
            pnlSummary.Controls.Add(lblRunHypervisorPatchDeploy);
            pnlSummary.Controls.Add(lblSteps);
            pnlSummary.Controls.Add(lnkViewResults);
            resources.ApplyResources(pnlSummary, "pnlSummary");
            pnlSummary.Name = "pnlSummary";
            pnlSummary.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1318, 181, 250, 350);
            pnlSummary.Root = stLayoutControlGroup1;
            resources.ApplyResources(circle, "circle");
            circle.BarAnimationElementThickness = 2;
            circle.Name = "circle";
            circle.RingAnimationDiameter = 22;
            circle.ShowCaption = false;
            circle.ShowDescription = false;
            circle.ShowToolTips = false;
            circle.StyleController = pnlSummary;
            circle.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Helix;
            resources.ApplyResources(uxStatus, "uxStatus");
            uxStatus.Name = "uxStatus";
            resources.ApplyResources(lblStatus, "lblStatus");
            lblStatus.Name = "lblStatus";
            lblStatus.StyleController = pnlSummary;
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.AutoWidthInLayoutControl = true;
            btnCancel.Name = "btnCancel";
            btnCancel.StyleController = pnlSummary;
            btnCancel.Click += BtnCancelClick;
            resources.ApplyResources(lblRunComplete, "lblRunComplete");
            lblRunComplete.Name = "lblRunComplete";
            lblRunComplete.StyleController = pnlSummary;
            resources.ApplyResources(lblRunHypervisorPatchDeploy, "lblRunHypervisorPatchDeploy");
            lblRunHypervisorPatchDeploy.Name = "lblRunHypervisorPatchDeploy";
            lblRunHypervisorPatchDeploy.StyleController = pnlSummary;
            lnkViewResults.CausesValidation = false;
            resources.ApplyResources(lnkViewResults, "lnkViewResults");
            lnkViewResults.Name = "lnkViewResults";
            lnkViewResults.Properties.ReadOnly = true;
            lnkViewResults.StyleController = pnlSummary;
            lnkViewResults.OpenLink += LnkViewResultsLinkClicked;
            resources.ApplyResources(stLayoutControlGroup1, "stLayoutControlGroup1");
            stLayoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            stLayoutControlGroup1.GroupBordersVisible = false;
            stLayoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            lcLblSteps,
            lcLblRunHypervisorPatchDeploy,
            lcUxStatus,
            lcCircle,
            emptySpaceItem1,
            lcLblRunComplete,
            lcBtnCancel,
            lcLblStatus,
            lcLnkViewResults});
            stLayoutControlGroup1.Name = "Root";
            stLayoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            stLayoutControlGroup1.Size = new System.Drawing.Size(691, 382);
            stLayoutControlGroup1.TextVisible = false;
            lcLblSteps.Control = lblSteps;
            lcLblSteps.Location = new System.Drawing.Point(0, 0);
            lcLblSteps.Name = "lcLblSteps";
            lcLblSteps.Size = new System.Drawing.Size(35, 61);
            lcLblSteps.TextSize = new System.Drawing.Size(0, 0);
            lcLblSteps.TextVisible = false;
            lcLblRunHypervisorPatchDeploy.Control = lblRunHypervisorPatchDeploy;
            lcLblRunHypervisorPatchDeploy.Location = new System.Drawing.Point(35, 0);
            lcLblRunHypervisorPatchDeploy.Name = "lcLblRunHypervisorPatchDeploy";
            lcLblRunHypervisorPatchDeploy.Size = new System.Drawing.Size(186, 17);
            lcLblRunHypervisorPatchDeploy.TextSize = new System.Drawing.Size(0, 0);
            lcLblRunHypervisorPatchDeploy.TextVisible = false;
            lcUxStatus.Control = uxStatus;
            lcUxStatus.Location = new System.Drawing.Point(0, 61);
            lcUxStatus.Name = "lcUxStatus";
            lcUxStatus.Size = new System.Drawing.Size(691, 321);
            lcUxStatus.TextSize = new System.Drawing.Size(0, 0);
            lcUxStatus.TextVisible = false;
            lcCircle.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            lcCircle.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
            lcCircle.Control = circle;
            resources.ApplyResources(lcCircle, "lcCircle");
            lcCircle.Location = new System.Drawing.Point(637, 0);
            lcCircle.Name = "lcCircle";
            lcCircle.Size = new System.Drawing.Size(54, 61);
            lcCircle.TextSize = new System.Drawing.Size(0, 0);
            lcCircle.TextVisible = false;
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new System.Drawing.Point(241, 0);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(396, 61);
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            lcLblRunComplete.Control = lblRunComplete;
            lcLblRunComplete.Location = new System.Drawing.Point(35, 17);
            lcLblRunComplete.Name = "lcLblRunComplete";
            lcLblRunComplete.Size = new System.Drawing.Size(206, 17);
            lcLblRunComplete.TextSize = new System.Drawing.Size(0, 0);
            lcLblRunComplete.TextVisible = false;
            lcBtnCancel.Control = btnCancel;
            lcBtnCancel.Location = new System.Drawing.Point(35, 34);
            lcBtnCancel.Name = "lcBtnCancel";
            lcBtnCancel.Size = new System.Drawing.Size(79, 27);
            lcBtnCancel.TextSize = new System.Drawing.Size(0, 0);
            lcBtnCancel.TextVisible = false;
            lcLblStatus.Control = lblStatus;
            resources.ApplyResources(lcLblStatus, "lcLblStatus");
            lcLblStatus.Location = new System.Drawing.Point(221, 0);
            lcLblStatus.Name = "lcLblStatus";
            lcLblStatus.Padding = new DevExpress.XtraLayout.Utils.Padding(11, 2, 2, 2);
            lcLblStatus.Size = new System.Drawing.Size(20, 17);
            lcLblStatus.TextSize = new System.Drawing.Size(0, 0);
            lcLblStatus.TextVisible = false;
            lcLnkViewResults.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            lcLnkViewResults.Control = lnkViewResults;
            resources.ApplyResources(lcLnkViewResults, "lcLnkViewResults");
            lcLnkViewResults.Location = new System.Drawing.Point(114, 34);
            lcLnkViewResults.Name = "lcLnkViewResults";
            lcLnkViewResults.Size = new System.Drawing.Size(127, 27);
            lcLnkViewResults.TextSize = new System.Drawing.Size(0, 0);
            lcLnkViewResults.TextVisible = false;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(pnlSummary);
            Name = "HypervisorPatchDeployRunTaskView";
            ((System.ComponentModel.ISupportInitialize)(pnlSummary)).EndInit();
            pnlSummary.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(lnkViewResults.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(stLayoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcLblSteps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcLblRunHypervisorPatchDeploy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcUxStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcCircle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcLblRunComplete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcBtnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcLblStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcLnkViewResults)).EndInit();
            ResumeLayout(false);
        }
    }
}
