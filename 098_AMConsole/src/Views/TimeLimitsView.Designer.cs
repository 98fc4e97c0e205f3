namespace AMConsole.Views
{
    partial class TimeLimitsView
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Views.TimeLimitsView));
            this.pnlRootLayout = new DevExpress.XtraLayout.LayoutControl();
            this.checkDisplayInitialMessage = new DevExpress.XtraEditors.CheckEdit();
            this.checkCloseApplication = new DevExpress.XtraEditors.CheckEdit();
            this.checkTerminateApplication = new DevExpress.XtraEditors.CheckEdit();
            this.spinEditWaitTime = new DevExpress.XtraEditors.SpinEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.labelActions = new DevExpress.XtraLayout.SimpleLabelItem();
            this.lcCheckDisplayInitialMessage = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCheckCloseApplication = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcSpinEditWaitTime = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCheckTerminateApplication = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRootLayout)).BeginInit();
            this.pnlRootLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkDisplayInitialMessage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkCloseApplication.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkTerminateApplication.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditWaitTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelActions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckDisplayInitialMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckCloseApplication)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSpinEditWaitTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckTerminateApplication)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlRootLayout
            // 
            this.pnlRootLayout.AllowCustomization = false;
            resources.ApplyResources(this.pnlRootLayout, "pnlRootLayout");
            this.pnlRootLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlRootLayout.Controls.Add(this.checkDisplayInitialMessage);
            this.pnlRootLayout.Controls.Add(this.checkCloseApplication);
            this.pnlRootLayout.Controls.Add(this.checkTerminateApplication);
            this.pnlRootLayout.Controls.Add(this.spinEditWaitTime);
            this.pnlRootLayout.Name = "pnlRootLayout";
            this.pnlRootLayout.Root = this.layoutControlGroup1;
            // 
            // checkDisplayInitialMessage
            // 
            resources.ApplyResources(this.checkDisplayInitialMessage, "checkDisplayInitialMessage");
            this.checkDisplayInitialMessage.Name = "checkDisplayInitialMessage";
            this.checkDisplayInitialMessage.Properties.Caption = resources.GetString("checkDisplayInitialMessage.Properties.Caption");
            this.checkDisplayInitialMessage.StyleController = this.pnlRootLayout;
            this.checkDisplayInitialMessage.CheckedChanged += new System.EventHandler(this.checkDisplayInitialMessage_CheckedChanged);
            // 
            // checkCloseApplication
            // 
            resources.ApplyResources(this.checkCloseApplication, "checkCloseApplication");
            this.checkCloseApplication.Name = "checkCloseApplication";
            this.checkCloseApplication.Properties.Caption = resources.GetString("checkCloseApplication.Properties.Caption");
            this.checkCloseApplication.StyleController = this.pnlRootLayout;
            this.checkCloseApplication.CheckedChanged += new System.EventHandler(this.checkCloseApplication_CheckedChanged);
            // 
            // checkTerminateApplication
            // 
            resources.ApplyResources(this.checkTerminateApplication, "checkTerminateApplication");
            this.checkTerminateApplication.Name = "checkTerminateApplication";
            this.checkTerminateApplication.Properties.Caption = resources.GetString("checkTerminateApplication.Properties.Caption");
            this.checkTerminateApplication.StyleController = this.pnlRootLayout;
            this.checkTerminateApplication.CheckedChanged += new System.EventHandler(this.checkTerminateApplication_CheckedChanged);
            // 
            // spinEditWaitTime
            // 
            resources.ApplyResources(this.spinEditWaitTime, "spinEditWaitTime");
            this.spinEditWaitTime.Name = "spinEditWaitTime";
            this.spinEditWaitTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spinEditWaitTime.Properties.Buttons"))))});
            this.spinEditWaitTime.Properties.MaxValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.spinEditWaitTime.Properties.MinValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.spinEditWaitTime.StyleController = this.pnlRootLayout;
            this.spinEditWaitTime.EditValueChanged += new System.EventHandler(this.spinEditWaitTime_EditValueChanged);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.labelActions,
            this.lcCheckDisplayInitialMessage,
            this.lcCheckCloseApplication,
            this.lcSpinEditWaitTime,
            this.lcCheckTerminateApplication});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(701, 269);
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.TextVisible = false;
            // 
            // labelActions
            // 
            this.labelActions.AllowHotTrack = false;
            this.labelActions.Location = new System.Drawing.Point(0, 0);
            this.labelActions.Name = "labelActions";
            this.labelActions.Size = new System.Drawing.Size(681, 17);
            resources.ApplyResources(this.labelActions, "labelActions");
            this.labelActions.TextSize = new System.Drawing.Size(297, 13);
            // 
            // lcCheckDisplayInitialMessage
            // 
            this.lcCheckDisplayInitialMessage.Control = this.checkDisplayInitialMessage;
            this.lcCheckDisplayInitialMessage.Location = new System.Drawing.Point(0, 17);
            this.lcCheckDisplayInitialMessage.Name = "lcCheckDisplayInitialMessage";
            this.lcCheckDisplayInitialMessage.Size = new System.Drawing.Size(681, 23);
            this.lcCheckDisplayInitialMessage.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckDisplayInitialMessage.TextVisible = false;
            // 
            // lcCheckCloseApplication
            // 
            this.lcCheckCloseApplication.Control = this.checkCloseApplication;
            this.lcCheckCloseApplication.Location = new System.Drawing.Point(0, 40);
            this.lcCheckCloseApplication.Name = "lcCheckCloseApplication";
            this.lcCheckCloseApplication.Size = new System.Drawing.Size(681, 23);
            this.lcCheckCloseApplication.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckCloseApplication.TextVisible = false;
            // 
            // lcSpinEditWaitTime
            // 
            this.lcSpinEditWaitTime.Control = this.spinEditWaitTime;
            this.lcSpinEditWaitTime.Location = new System.Drawing.Point(0, 86);
            this.lcSpinEditWaitTime.Name = "lcSpinEditWaitTime";
            this.lcSpinEditWaitTime.Size = new System.Drawing.Size(681, 163);
            resources.ApplyResources(this.lcSpinEditWaitTime, "lcSpinEditWaitTime");
            this.lcSpinEditWaitTime.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.lcSpinEditWaitTime.TextSize = new System.Drawing.Size(179, 13);
            this.lcSpinEditWaitTime.TextToControlDistance = 10;
            // 
            // lcCheckTerminateApplication
            // 
            this.lcCheckTerminateApplication.Control = this.checkTerminateApplication;
            this.lcCheckTerminateApplication.Location = new System.Drawing.Point(0, 63);
            this.lcCheckTerminateApplication.Name = "lcCheckTerminateApplication";
            this.lcCheckTerminateApplication.Size = new System.Drawing.Size(681, 23);
            this.lcCheckTerminateApplication.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckTerminateApplication.TextVisible = false;
            // 
            // TimeLimitsView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlRootLayout);
            this.Name = "TimeLimitsView";
            this.Load += new System.EventHandler(this.TimeLimitsView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pnlRootLayout)).EndInit();
            this.pnlRootLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkDisplayInitialMessage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkCloseApplication.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkTerminateApplication.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditWaitTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelActions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckDisplayInitialMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckCloseApplication)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSpinEditWaitTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckTerminateApplication)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl pnlRootLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.CheckEdit checkDisplayInitialMessage;
        private DevExpress.XtraLayout.SimpleLabelItem labelActions;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckDisplayInitialMessage;
        private DevExpress.XtraEditors.CheckEdit checkCloseApplication;
        private DevExpress.XtraEditors.CheckEdit checkTerminateApplication;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckCloseApplication;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckTerminateApplication;
        private DevExpress.XtraEditors.SpinEdit spinEditWaitTime;
        private DevExpress.XtraLayout.LayoutControlItem lcSpinEditWaitTime;
    }
}
