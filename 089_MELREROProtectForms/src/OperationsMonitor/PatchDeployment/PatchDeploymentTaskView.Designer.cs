namespace MELRERO.Protect.Forms.OperationsMonitor.PatchDeployment
{
    public sealed partial class PatchDeploymentTaskView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private MELRERO.UI.UserControls.STSimpleButton btnCancel;
        private MELRERO.UI.UserControls.STLabel lblSteps;
        private MELRERO.UI.UserControls.CircleProgressIndicator circle;
        private MELRERO.UI.UserControls.STLabel lblStatus;
        private DeploymentTrackingView tlTracker;
        private MELRERO.UI.UserControls.STProgressBar pbDownload;
        private MELRERO.UI.UserControls.STProgressBar pbPackageAndDeploy;
        private MELRERO.UI.UserControls.STLayoutControl pnlDeployment;
        private MELRERO.UI.UserControls.STLayoutControlGroup stLayoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lcLblSteps;
        private DevExpress.XtraLayout.LayoutControlItem lcPbDownload;
        private DevExpress.XtraLayout.LayoutControlItem lcPbPackageAndDeploy;
        private DevExpress.XtraLayout.LayoutControlItem lcTlTracker;
        private DevExpress.XtraLayout.LayoutControlItem lcCircle;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnCancel;
        private DevExpress.XtraLayout.LayoutControlItem lcLblStatus;
        private MELRERO.UI.UserControls.STSimpleButton btnViewSummary;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnViewSummary;
        private MELRERO.UI.UserControls.STSimpleButton btnViewInTracker;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnViewInTracker;
        private MELRERO.UI.UserControls.STSimpleButton btnViewErrors;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnViewErrors;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PatchDeploymentTaskView));
            this.lblStatus = new MELRERO.UI.UserControls.STLabel();
            this.pnlDeployment = new MELRERO.UI.UserControls.STLayoutControl();
            this.btnViewErrors = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnViewInTracker = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnViewSummary = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnCancel = new MELRERO.UI.UserControls.STSimpleButton();
            this.circle = new MELRERO.UI.UserControls.CircleProgressIndicator();
            this.tlTracker = new DeploymentTrackingView();
            this.pbPackageAndDeploy = new MELRERO.UI.UserControls.STProgressBar();
            this.pbDownload = new MELRERO.UI.UserControls.STProgressBar();
            this.lblSteps = new MELRERO.UI.UserControls.STLabel();
            this.stLayoutControlGroup1 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcLblSteps = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTlTracker = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCircle = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcPbDownload = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcPbPackageAndDeploy = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblStatus = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnViewSummary = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnViewInTracker = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnViewErrors = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDeployment)).BeginInit();
            this.pnlDeployment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPackageAndDeploy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDownload.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stLayoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblSteps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTlTracker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCircle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPbDownload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPbPackageAndDeploy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnViewSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnViewInTracker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnViewErrors)).BeginInit();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.StyleController = this.pnlDeployment;
            // 
            // pnlDeployment
            // 
            this.pnlDeployment.AllowCustomization = false;
            this.pnlDeployment.Controls.Add(this.btnViewErrors);
            this.pnlDeployment.Controls.Add(this.btnViewInTracker);
            this.pnlDeployment.Controls.Add(this.btnViewSummary);
            this.pnlDeployment.Controls.Add(this.lblStatus);
            this.pnlDeployment.Controls.Add(this.btnCancel);
            this.pnlDeployment.Controls.Add(this.circle);
            this.pnlDeployment.Controls.Add(this.tlTracker);
            this.pnlDeployment.Controls.Add(this.pbPackageAndDeploy);
            this.pnlDeployment.Controls.Add(this.pbDownload);
            this.pnlDeployment.Controls.Add(this.lblSteps);
            resources.ApplyResources(this.pnlDeployment, "pnlDeployment");
            this.pnlDeployment.Name = "pnlDeployment";
            this.pnlDeployment.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1459, 643, 250, 350);
            this.pnlDeployment.Root = this.stLayoutControlGroup1;
            // 
            // btnViewErrors
            // 
            this.btnViewErrors.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnViewErrors, "btnViewErrors");
            this.btnViewErrors.Name = "btnViewErrors";
            this.btnViewErrors.StyleController = this.pnlDeployment;
            this.btnViewErrors.Click += new System.EventHandler(this.BtnViewErrorsClicked);
            // 
            // btnViewInTracker
            // 
            this.btnViewInTracker.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnViewInTracker, "btnViewInTracker");
            this.btnViewInTracker.Name = "btnViewInTracker";
            this.btnViewInTracker.StyleController = this.pnlDeployment;
            this.btnViewInTracker.Click += new System.EventHandler(this.BtnViewInTrackerLinkClicked);
            // 
            // btnViewSummary
            // 
            this.btnViewSummary.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnViewSummary, "btnViewSummary");
            this.btnViewSummary.Name = "btnViewSummary";
            this.btnViewSummary.StyleController = this.pnlDeployment;
            this.btnViewSummary.Click += new System.EventHandler(this.BtnViewDeploymentSummaryClicked);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlDeployment;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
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
            this.circle.StyleController = this.pnlDeployment;
            this.circle.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Ring;
            // 
            // tlTracker
            // 
            resources.ApplyResources(this.tlTracker, "tlTracker");
            this.tlTracker.Name = "tlTracker";
            // 
            // pbPackageAndDeploy
            // 
            resources.ApplyResources(this.pbPackageAndDeploy, "pbPackageAndDeploy");
            this.pbPackageAndDeploy.Maximum = 100;
            this.pbPackageAndDeploy.Minimum = 0;
            this.pbPackageAndDeploy.Name = "pbPackageAndDeploy";
            this.pbPackageAndDeploy.Properties.Step = 1;
            this.pbPackageAndDeploy.Step = 1;
            this.pbPackageAndDeploy.StyleController = this.pnlDeployment;
            this.pbPackageAndDeploy.Value = 0;
            // 
            // pbDownload
            // 
            resources.ApplyResources(this.pbDownload, "pbDownload");
            this.pbDownload.Maximum = 100;
            this.pbDownload.Minimum = 0;
            this.pbDownload.Name = "pbDownload";
            this.pbDownload.Properties.Step = 1;
            this.pbDownload.Step = 1;
            this.pbDownload.StyleController = this.pnlDeployment;
            this.pbDownload.Value = 0;
            // 
            // lblSteps
            // 
            resources.ApplyResources(this.lblSteps, "lblSteps");
            this.lblSteps.Name = "lblSteps";
            this.lblSteps.StyleController = this.pnlDeployment;
            // 
            // stLayoutControlGroup1
            // 
            resources.ApplyResources(this.stLayoutControlGroup1, "stLayoutControlGroup1");
            this.stLayoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.stLayoutControlGroup1.GroupBordersVisible = false;
            this.stLayoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLblSteps,
            this.lcTlTracker,
            this.lcCircle,
            this.emptySpaceItem1,
            this.lcPbDownload,
            this.lcPbPackageAndDeploy,
            this.lcLblStatus,
            this.lcBtnCancel,
            this.lcBtnViewSummary,
            this.lcBtnViewInTracker,
            this.lcBtnViewErrors});
            this.stLayoutControlGroup1.Name = "Root";
            this.stLayoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.stLayoutControlGroup1.Size = new System.Drawing.Size(1047, 543);
            this.stLayoutControlGroup1.TextVisible = false;
            // 
            // lcLblSteps
            // 
            this.lcLblSteps.Control = this.lblSteps;
            this.lcLblSteps.Location = new System.Drawing.Point(0, 0);
            this.lcLblSteps.Name = "lcLblSteps";
            this.lcLblSteps.Size = new System.Drawing.Size(35, 71);
            this.lcLblSteps.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblSteps.TextVisible = false;
            // 
            // lcTlTracker
            // 
            this.lcTlTracker.Control = this.tlTracker;
            this.lcTlTracker.Location = new System.Drawing.Point(0, 71);
            this.lcTlTracker.Name = "lcTlTracker";
            this.lcTlTracker.Size = new System.Drawing.Size(1047, 472);
            this.lcTlTracker.TextSize = new System.Drawing.Size(0, 0);
            this.lcTlTracker.TextVisible = false;
            // 
            // lcCircle
            // 
            this.lcCircle.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lcCircle.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lcCircle.Control = this.circle;
            this.lcCircle.Location = new System.Drawing.Point(993, 0);
            this.lcCircle.Name = "lcCircle";
            this.lcCircle.Size = new System.Drawing.Size(54, 71);
            this.lcCircle.TextSize = new System.Drawing.Size(0, 0);
            this.lcCircle.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(402, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(591, 71);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcPbDownload
            // 
            this.lcPbDownload.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcPbDownload.Control = this.pbDownload;
            this.lcPbDownload.Location = new System.Drawing.Point(35, 0);
            this.lcPbDownload.Name = "lcPbDownload";
            this.lcPbDownload.Size = new System.Drawing.Size(316, 22);
            resources.ApplyResources(this.lcPbDownload, "lcPbDownload");
            this.lcPbDownload.TextSize = new System.Drawing.Size(109, 13);
            // 
            // lcPbPackageAndDeploy
            // 
            this.lcPbPackageAndDeploy.Control = this.pbPackageAndDeploy;
            this.lcPbPackageAndDeploy.Location = new System.Drawing.Point(35, 22);
            this.lcPbPackageAndDeploy.Name = "lcPbPackageAndDeploy";
            this.lcPbPackageAndDeploy.Size = new System.Drawing.Size(367, 22);
            resources.ApplyResources(this.lcPbPackageAndDeploy, "lcPbPackageAndDeploy");
            this.lcPbPackageAndDeploy.TextSize = new System.Drawing.Size(109, 13);
            // 
            // lcLblStatus
            // 
            this.lcLblStatus.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblStatus.Control = this.lblStatus;
            resources.ApplyResources(this.lcLblStatus, "lcLblStatus");
            this.lcLblStatus.Location = new System.Drawing.Point(351, 0);
            this.lcLblStatus.Name = "lcLblStatus";
            this.lcLblStatus.Padding = new DevExpress.XtraLayout.Utils.Padding(11, 2, 2, 2);
            this.lcLblStatus.Size = new System.Drawing.Size(51, 22);
            this.lcLblStatus.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblStatus.TextVisible = false;
            // 
            // lcBtnCancel
            // 
            this.lcBtnCancel.Control = this.btnCancel;
            resources.ApplyResources(this.lcBtnCancel, "lcBtnCancel");
            this.lcBtnCancel.Location = new System.Drawing.Point(35, 44);
            this.lcBtnCancel.Name = "lcBtnCancel";
            this.lcBtnCancel.Size = new System.Drawing.Size(99, 27);
            this.lcBtnCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnCancel.TextVisible = false;
            // 
            // lcBtnViewSummary
            // 
            this.lcBtnViewSummary.Control = this.btnViewSummary;
            this.lcBtnViewSummary.Location = new System.Drawing.Point(134, 44);
            this.lcBtnViewSummary.Name = "lcBtnViewSummary";
            this.lcBtnViewSummary.Padding = new DevExpress.XtraLayout.Utils.Padding(11, 2, 2, 2);
            this.lcBtnViewSummary.Size = new System.Drawing.Size(88, 27);
            resources.ApplyResources(this.lcBtnViewSummary, "lcBtnViewSummary");
            this.lcBtnViewSummary.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnViewSummary.TextVisible = false;
            // 
            // lcBtnViewInTracker
            // 
            this.lcBtnViewInTracker.Control = this.btnViewInTracker;
            this.lcBtnViewInTracker.Location = new System.Drawing.Point(222, 44);
            this.lcBtnViewInTracker.Name = "lcBtnViewInTracker";
            this.lcBtnViewInTracker.Padding = new DevExpress.XtraLayout.Utils.Padding(11, 2, 2, 2);
            this.lcBtnViewInTracker.Size = new System.Drawing.Size(92, 27);
            this.lcBtnViewInTracker.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnViewInTracker.TextVisible = false;
            // 
            // lcBtnViewErrors
            // 
            this.lcBtnViewErrors.Control = this.btnViewErrors;
            this.lcBtnViewErrors.Location = new System.Drawing.Point(314, 44);
            this.lcBtnViewErrors.Name = "lcBtnViewErrors";
            this.lcBtnViewErrors.Padding = new DevExpress.XtraLayout.Utils.Padding(11, 2, 2, 2);
            this.lcBtnViewErrors.Size = new System.Drawing.Size(88, 27);
            this.lcBtnViewErrors.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnViewErrors.TextVisible = false;
            this.lcBtnViewErrors.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // PatchDeploymentTaskView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlDeployment);
            this.Name = "PatchDeploymentTaskView";
            ((System.ComponentModel.ISupportInitialize)(this.pnlDeployment)).EndInit();
            this.pnlDeployment.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbPackageAndDeploy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDownload.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stLayoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblSteps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTlTracker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCircle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPbDownload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPbPackageAndDeploy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnViewSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnViewInTracker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnViewErrors)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
