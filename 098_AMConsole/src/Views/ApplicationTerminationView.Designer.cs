namespace AMConsole.Views
{
	partial class ApplicationTerminationView
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Disposes resources used by this control
		/// </summary>
		/// <param name="disposing">True to dispose of managed resources</param>
		protected override void Dispose(bool disposing)
		{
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AMConsole.Views.ApplicationTerminationView));
			this.checkEnableAppTermination = new DevExpress.XtraEditors.CheckEdit();
			this.pnlRootLayout = new DevExpress.XtraLayout.LayoutControl();
			this.checkConfigAppliedTrigger = new DevExpress.XtraEditors.CheckEdit();
			this.checkIpAddressChangedTrigger = new DevExpress.XtraEditors.CheckEdit();
			this.checkConnectiongDeviceChangedTrigger = new DevExpress.XtraEditors.CheckEdit();
			this.checkDisplayInitialMessage = new DevExpress.XtraEditors.CheckEdit();
			this.checkCloseApplication = new DevExpress.XtraEditors.CheckEdit();
			this.checkTerminateApplication = new DevExpress.XtraEditors.CheckEdit();
			this.spinEditWaitTime = new DevExpress.XtraEditors.SpinEdit();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.lcCheckEnableAppTermination = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcCheckConfigAppledTrigger = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcCheckIpAddressChangedTrigger = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcCheckConnectingDeviceChangedTrigger = new DevExpress.XtraLayout.LayoutControlItem();
			this.labelTriggerSelection = new DevExpress.XtraLayout.SimpleLabelItem();
			this.labelActions = new DevExpress.XtraLayout.SimpleLabelItem();
			this.lcCheckDisplayInitialMessage = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcCheckCloseApplication = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcSpinEditWaitTime = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcCheckTerminateApplication = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.checkEnableAppTermination.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlRootLayout)).BeginInit();
			this.pnlRootLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkConfigAppliedTrigger.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkIpAddressChangedTrigger.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkConnectiongDeviceChangedTrigger.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkDisplayInitialMessage.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkCloseApplication.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkTerminateApplication.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditWaitTime.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcCheckEnableAppTermination)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcCheckConfigAppledTrigger)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcCheckIpAddressChangedTrigger)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcCheckConnectingDeviceChangedTrigger)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelTriggerSelection)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelActions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcCheckDisplayInitialMessage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcCheckCloseApplication)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcSpinEditWaitTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcCheckTerminateApplication)).BeginInit();
			this.SuspendLayout();
			// 
			// checkEnableAppTermination
			// 
			this.checkEnableAppTermination.AutoSizeInLayoutControl = true;
			resources.ApplyResources(this.checkEnableAppTermination, "checkEnableAppTermination");
			this.checkEnableAppTermination.Name = "checkEnableAppTermination";
			this.checkEnableAppTermination.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
			this.checkEnableAppTermination.Properties.Caption = resources.GetString("checkEnableAppTermination.Properties.Caption");
			this.checkEnableAppTermination.StyleController = this.pnlRootLayout;
			this.checkEnableAppTermination.CheckedChanged += new System.EventHandler(this.checkEnableAppTermination_CheckedChanged);
			// 
			// pnlRootLayout
			// 
			this.pnlRootLayout.AllowCustomization = false;
			resources.ApplyResources(this.pnlRootLayout, "pnlRootLayout");
			this.pnlRootLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
			this.pnlRootLayout.Controls.Add(this.checkEnableAppTermination);
			this.pnlRootLayout.Controls.Add(this.checkConfigAppliedTrigger);
			this.pnlRootLayout.Controls.Add(this.checkIpAddressChangedTrigger);
			this.pnlRootLayout.Controls.Add(this.checkConnectiongDeviceChangedTrigger);
			this.pnlRootLayout.Controls.Add(this.checkDisplayInitialMessage);
			this.pnlRootLayout.Controls.Add(this.checkCloseApplication);
			this.pnlRootLayout.Controls.Add(this.checkTerminateApplication);
			this.pnlRootLayout.Controls.Add(this.spinEditWaitTime);
			this.pnlRootLayout.Name = "pnlRootLayout";
			this.pnlRootLayout.Root = this.layoutControlGroup1;
			// 
			// checkConfigAppliedTrigger
			// 
			resources.ApplyResources(this.checkConfigAppliedTrigger, "checkConfigAppliedTrigger");
			this.checkConfigAppliedTrigger.Name = "checkConfigAppliedTrigger";
			this.checkConfigAppliedTrigger.Properties.Caption = resources.GetString("checkConfigAppliedTrigger.Properties.Caption");
			this.checkConfigAppliedTrigger.StyleController = this.pnlRootLayout;
			this.checkConfigAppliedTrigger.CheckedChanged += new System.EventHandler(this.checkConfigAppliedTrigger_CheckedChanged);
			// 
			// checkIpAddressChangedTrigger
			// 
			resources.ApplyResources(this.checkIpAddressChangedTrigger, "checkIpAddressChangedTrigger");
			this.checkIpAddressChangedTrigger.Name = "checkIpAddressChangedTrigger";
			this.checkIpAddressChangedTrigger.Properties.Caption = resources.GetString("checkIpAddressChangedTrigger.Properties.Caption");
			this.checkIpAddressChangedTrigger.StyleController = this.pnlRootLayout;
			this.checkIpAddressChangedTrigger.CheckedChanged += new System.EventHandler(this.checkIpAddressChangedTrigger_CheckedChanged);
			// 
			// checkConnectiongDeviceChangedTrigger
			// 
			resources.ApplyResources(this.checkConnectiongDeviceChangedTrigger, "checkConnectiongDeviceChangedTrigger");
			this.checkConnectiongDeviceChangedTrigger.Name = "checkConnectiongDeviceChangedTrigger";
			this.checkConnectiongDeviceChangedTrigger.Properties.Caption = resources.GetString("checkConnectiongDeviceChangedTrigger.Properties.Caption");
			this.checkConnectiongDeviceChangedTrigger.StyleController = this.pnlRootLayout;
			this.checkConnectiongDeviceChangedTrigger.CheckedChanged += new System.EventHandler(this.checkConnectiongDeviceChangedTrigger_CheckedChanged);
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
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spinEditTimeout.Properties.Buttons")))) });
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
			this.lcCheckEnableAppTermination,
			this.lcCheckConfigAppledTrigger,
			this.lcCheckIpAddressChangedTrigger,
			this.lcCheckConnectingDeviceChangedTrigger,
			this.labelTriggerSelection,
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
			// lcCheckEnableAppTermination
			// 
			this.lcCheckEnableAppTermination.Control = this.checkEnableAppTermination;
			this.lcCheckEnableAppTermination.Location = new System.Drawing.Point(0, 0);
			this.lcCheckEnableAppTermination.Name = "lcCheckEnableAppTermination";
			this.lcCheckEnableAppTermination.Size = new System.Drawing.Size(681, 23);
			resources.ApplyResources(this.lcCheckEnableAppTermination, "lcCheckEnableAppTermination");
			this.lcCheckEnableAppTermination.TextSize = new System.Drawing.Size(0, 0);
			this.lcCheckEnableAppTermination.TextVisible = false;
			// 
			// lcCheckConfigAppledTrigger
			// 
			this.lcCheckConfigAppledTrigger.Control = this.checkConfigAppliedTrigger;
			this.lcCheckConfigAppledTrigger.Location = new System.Drawing.Point(0, 55);
			this.lcCheckConfigAppledTrigger.Name = "lcCheckConfigAppledTrigger";
			this.lcCheckConfigAppledTrigger.Size = new System.Drawing.Size(681, 23);
			this.lcCheckConfigAppledTrigger.TextSize = new System.Drawing.Size(0, 0);
			this.lcCheckConfigAppledTrigger.TextVisible = false;
			// 
			// lcCheckIpAddressChangedTrigger
			// 
			this.lcCheckIpAddressChangedTrigger.Control = this.checkIpAddressChangedTrigger;
			this.lcCheckIpAddressChangedTrigger.Location = new System.Drawing.Point(0, 78);
			this.lcCheckIpAddressChangedTrigger.Name = "lcCheckIpAddressChangedTrigger";
			this.lcCheckIpAddressChangedTrigger.Size = new System.Drawing.Size(681, 23);
			this.lcCheckIpAddressChangedTrigger.TextSize = new System.Drawing.Size(0, 0);
			this.lcCheckIpAddressChangedTrigger.TextVisible = false;
			// 
			// lcCheckConnectingDeviceChangedTrigger
			// 
			this.lcCheckConnectingDeviceChangedTrigger.Control = this.checkConnectiongDeviceChangedTrigger;
			this.lcCheckConnectingDeviceChangedTrigger.Location = new System.Drawing.Point(0, 101);
			this.lcCheckConnectingDeviceChangedTrigger.Name = "lcCheckConnectingDeviceChangedTrigger";
			this.lcCheckConnectingDeviceChangedTrigger.Size = new System.Drawing.Size(681, 23);
			this.lcCheckConnectingDeviceChangedTrigger.TextSize = new System.Drawing.Size(0, 0);
			this.lcCheckConnectingDeviceChangedTrigger.TextVisible = false;
			// 
			// labelTriggerSelection
			// 
			this.labelTriggerSelection.AllowHotTrack = false;
			this.labelTriggerSelection.Location = new System.Drawing.Point(0, 23);
			this.labelTriggerSelection.Name = "labelTriggerSelection";
			this.labelTriggerSelection.Size = new System.Drawing.Size(681, 32);
			this.labelTriggerSelection.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 15, 0);
			resources.ApplyResources(this.labelTriggerSelection, "labelTriggerSelection");
			this.labelTriggerSelection.TextSize = new System.Drawing.Size(296, 13);
			// 
			// labelActions
			// 
			this.labelActions.AllowHotTrack = false;
			this.labelActions.Location = new System.Drawing.Point(0, 124);
			this.labelActions.Name = "labelActions";
			this.labelActions.Size = new System.Drawing.Size(681, 32);
			this.labelActions.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 15, 0);
			resources.ApplyResources(this.labelActions, "labelActions");
			this.labelActions.TextSize = new System.Drawing.Size(296, 13);
			// 
			// lcCheckDisplayInitialMessage
			// 
			this.lcCheckDisplayInitialMessage.Control = this.checkDisplayInitialMessage;
			this.lcCheckDisplayInitialMessage.Location = new System.Drawing.Point(0, 156);
			this.lcCheckDisplayInitialMessage.Name = "lcCheckDisplayInitialMessage";
			this.lcCheckDisplayInitialMessage.Size = new System.Drawing.Size(681, 23);
			this.lcCheckDisplayInitialMessage.TextSize = new System.Drawing.Size(0, 0);
			this.lcCheckDisplayInitialMessage.TextVisible = false;
			// 
			// lcCheckCloseApplication
			// 
			this.lcCheckCloseApplication.Control = this.checkCloseApplication;
			this.lcCheckCloseApplication.Location = new System.Drawing.Point(0, 179);
			this.lcCheckCloseApplication.Name = "lcCheckCloseApplication";
			this.lcCheckCloseApplication.Size = new System.Drawing.Size(681, 23);
			this.lcCheckCloseApplication.TextSize = new System.Drawing.Size(0, 0);
			this.lcCheckCloseApplication.TextVisible = false;
			// 
			// lcSpinEditWaitTime
			// 
			this.lcSpinEditWaitTime.Control = this.spinEditWaitTime;
			this.lcSpinEditWaitTime.Location = new System.Drawing.Point(0, 225);
			this.lcSpinEditWaitTime.Name = "lcSpinEditWaitTime";
			this.lcSpinEditWaitTime.Size = new System.Drawing.Size(681, 24);
			resources.ApplyResources(this.lcSpinEditWaitTime, "lcSpinEditWaitTime");
			this.lcSpinEditWaitTime.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.lcSpinEditWaitTime.TextSize = new System.Drawing.Size(179, 13);
			this.lcSpinEditWaitTime.TextToControlDistance = 10;
			// 
			// lcCheckTerminateApplication
			// 
			this.lcCheckTerminateApplication.Control = this.checkTerminateApplication;
			this.lcCheckTerminateApplication.Location = new System.Drawing.Point(0, 202);
			this.lcCheckTerminateApplication.Name = "lcCheckTerminateApplication";
			this.lcCheckTerminateApplication.Size = new System.Drawing.Size(681, 23);
			this.lcCheckTerminateApplication.TextSize = new System.Drawing.Size(0, 0);
			this.lcCheckTerminateApplication.TextVisible = false;
			// 
			// ApplicationTerminationView
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlRootLayout);
			this.Name = "ApplicationTerminationView";
			this.Load += new System.EventHandler(this.ApplicationTerminationView_Load);
			((System.ComponentModel.ISupportInitialize)(this.checkEnableAppTermination.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlRootLayout)).EndInit();
			this.pnlRootLayout.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.checkConfigAppliedTrigger.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkIpAddressChangedTrigger.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkConnectiongDeviceChangedTrigger.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkDisplayInitialMessage.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkCloseApplication.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkTerminateApplication.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditWaitTime.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcCheckEnableAppTermination)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcCheckConfigAppledTrigger)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcCheckIpAddressChangedTrigger)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcCheckConnectingDeviceChangedTrigger)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelTriggerSelection)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelActions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcCheckDisplayInitialMessage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcCheckCloseApplication)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcSpinEditWaitTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcCheckTerminateApplication)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

        private DevExpress.XtraEditors.CheckEdit checkEnableAppTermination;
        private DevExpress.XtraLayout.LayoutControl pnlRootLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckEnableAppTermination;
        private DevExpress.XtraEditors.CheckEdit checkConfigAppliedTrigger;
        private DevExpress.XtraEditors.CheckEdit checkIpAddressChangedTrigger;
        private DevExpress.XtraEditors.CheckEdit checkConnectiongDeviceChangedTrigger;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckConfigAppledTrigger;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckIpAddressChangedTrigger;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckConnectingDeviceChangedTrigger;
        private DevExpress.XtraLayout.SimpleLabelItem labelTriggerSelection;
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
