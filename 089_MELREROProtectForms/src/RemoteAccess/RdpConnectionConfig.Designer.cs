using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using MELRERO.Protect.Forms.Credentials;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.RemoteAccess
{
	partial class RdpConnectionConfig
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		#region Windows Control Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RdpConnectionConfig));
			this.btnCancel = new STSimpleButton();
			this.pnlRdpConfig = new STLayoutControl();
			this.uxAssignCredentials = new AssignCredential();
			this.numRetryDelaySeconds = new STNumericUpDown();
			this.numRetries = new STNumericUpDown();
			this.btnConnect = new STSimpleButton();
			this.chkRdpAdminSession = new STCheckBox();
			this.rbManagedCredential = new STRadioButton();
			this.rbMachineCredential = new STRadioButton();
			this.rbPromptForCredential = new STRadioButton();
			this.rbMachineIP = new STRadioButton();
			this.lblUseCredential = new STLabel();
			this.rbMachineName = new STRadioButton();
			this.lblConnectBy = new STLabel();
			this.layoutControlGroup1 = new STLayoutControlGroup();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcRbMachineName = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcRbMachineIP = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcRbPromptForCredential = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcRbMachineCredential = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcRbManagedCredential = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.lcNumRetries = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcUxAssignCredentials = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
			((System.ComponentModel.ISupportInitialize)(this.pnlRdpConfig)).BeginInit();
			this.pnlRdpConfig.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numRetryDelaySeconds.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numRetries.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkRdpAdminSession.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rbManagedCredential.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rbMachineCredential.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rbPromptForCredential.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rbMachineIP.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rbMachineName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcRbMachineName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcRbMachineIP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcRbPromptForCredential)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcRbMachineCredential)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcRbManagedCredential)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcNumRetries)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcUxAssignCredentials)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
			this.SuspendLayout();
			//
			//btnCancel
			//
			this.btnCancel.AutoWidthInLayoutControl = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.StyleController = this.pnlRdpConfig;
			this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
			//
			//pnlRdpConfig
			//
			this.pnlRdpConfig.AllowCustomization = false;
			this.pnlRdpConfig.Controls.Add(this.uxAssignCredentials);
			this.pnlRdpConfig.Controls.Add(this.numRetryDelaySeconds);
			this.pnlRdpConfig.Controls.Add(this.numRetries);
			this.pnlRdpConfig.Controls.Add(this.btnConnect);
			this.pnlRdpConfig.Controls.Add(this.btnCancel);
			this.pnlRdpConfig.Controls.Add(this.chkRdpAdminSession);
			this.pnlRdpConfig.Controls.Add(this.rbManagedCredential);
			this.pnlRdpConfig.Controls.Add(this.rbMachineCredential);
			this.pnlRdpConfig.Controls.Add(this.rbPromptForCredential);
			this.pnlRdpConfig.Controls.Add(this.rbMachineIP);
			this.pnlRdpConfig.Controls.Add(this.lblUseCredential);
			this.pnlRdpConfig.Controls.Add(this.rbMachineName);
			this.pnlRdpConfig.Controls.Add(this.lblConnectBy);
			resources.ApplyResources(this.pnlRdpConfig, "pnlRdpConfig");
			this.pnlRdpConfig.Name = "pnlRdpConfig";
			this.pnlRdpConfig.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1153, 166, 250, 350);
			this.pnlRdpConfig.Root = this.layoutControlGroup1;
			//
			//uxAssignCredentials
			//
			this.uxAssignCredentials.AccessibleCredentialsOnly = true;
			this.uxAssignCredentials.Appearance.BackColor = Color.Transparent;
			this.uxAssignCredentials.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.uxAssignCredentials, "uxAssignCredentials");
			this.uxAssignCredentials.Name = "uxAssignCredentials";
			this.uxAssignCredentials.ShowEmptyCredentialItem = false;
			//
			//numRetryDelaySeconds
			//
			resources.ApplyResources(this.numRetryDelaySeconds, "numRetryDelaySeconds");
			this.numRetryDelaySeconds.Name = "numRetryDelaySeconds";
			this.numRetryDelaySeconds.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.numRetryDelaySeconds.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines)resources.GetObject("numRetryDelaySeconds.Properties.Buttons"))});
			this.numRetryDelaySeconds.Properties.EditFormat.FormatString = "d";
			this.numRetryDelaySeconds.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.numRetryDelaySeconds.Properties.Mask.EditMask = resources.GetString("numRetryDelaySeconds.Properties.Mask.EditMask");
			this.numRetryDelaySeconds.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("numRetryDelaySeconds.Properties.Mask.UseMaskAsDisplayFormat");
			this.numRetryDelaySeconds.Properties.MaxValue = new decimal(new int[] { 60, 0, 0, 0});
			this.numRetryDelaySeconds.Properties.MinValue = new decimal(new int[] { 5, 0, 0, 0});
			this.numRetryDelaySeconds.StyleController = this.pnlRdpConfig;
			this.numRetryDelaySeconds.Value = 5D;
			//
			//numRetries
			//
			resources.ApplyResources(this.numRetries, "numRetries");
			this.numRetries.Name = "numRetries";
			this.numRetries.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.numRetries.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines)resources.GetObject("numRetries.Properties.Buttons"))});
			this.numRetries.Properties.EditFormat.FormatString = "d";
			this.numRetries.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.numRetries.Properties.Mask.EditMask = resources.GetString("numRetries.Properties.Mask.EditMask");
			this.numRetries.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("numRetries.Properties.Mask.UseMaskAsDisplayFormat");
			this.numRetries.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0});
			this.numRetries.Properties.MinValue = new decimal(new int[] { 3, 0, 0, 0});
			this.numRetries.StyleController = this.pnlRdpConfig;
			this.numRetries.Value = 3D;
			//
			//btnConnect
			//
			this.btnConnect.AutoWidthInLayoutControl = true;
			resources.ApplyResources(this.btnConnect, "btnConnect");
			this.btnConnect.Name = "btnConnect";
			this.btnConnect.StyleController = this.pnlRdpConfig;
			this.btnConnect.Click += new System.EventHandler(this.BtnConnectClick);
			//
			//chkRdpAdminSession
			//
			this.chkRdpAdminSession.AutoSizeInLayoutControl = true;
			resources.ApplyResources(this.chkRdpAdminSession, "chkRdpAdminSession");
			this.chkRdpAdminSession.Name = "chkRdpAdminSession";
			this.chkRdpAdminSession.Properties.Caption = resources.GetString("chkRdpAdminSession.Properties.Caption");
			this.chkRdpAdminSession.StyleController = this.pnlRdpConfig;
			//
			//rbManagedCredential
			//
			this.rbManagedCredential.AutoSizeInLayoutControl = true;
			resources.ApplyResources(this.rbManagedCredential, "rbManagedCredential");
			this.rbManagedCredential.Name = "rbManagedCredential";
			this.rbManagedCredential.Properties.AccessibleRole = AccessibleRole.RadioButton;
			this.rbManagedCredential.Properties.Caption = resources.GetString("rbManagedCredential.Properties.Caption");
			this.rbManagedCredential.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
			this.rbManagedCredential.Properties.RadioGroupIndex = 1;
			this.rbManagedCredential.StyleController = this.pnlRdpConfig;
			this.rbManagedCredential.CheckedChanged += new System.EventHandler(this.UseCredentialChanged);
			//
			//rbMachineCredential
			//
			this.rbMachineCredential.AutoSizeInLayoutControl = true;
			resources.ApplyResources(this.rbMachineCredential, "rbMachineCredential");
			this.rbMachineCredential.Name = "rbMachineCredential";
			this.rbMachineCredential.Properties.AccessibleRole = AccessibleRole.RadioButton;
			this.rbMachineCredential.Properties.Caption = resources.GetString("rbMachineCredential.Properties.Caption");
			this.rbMachineCredential.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
			this.rbMachineCredential.Properties.RadioGroupIndex = 1;
			this.rbMachineCredential.StyleController = this.pnlRdpConfig;
			this.rbMachineCredential.TabStop = false;
			//
			//rbPromptForCredential
			//
			this.rbPromptForCredential.AutoSizeInLayoutControl = true;
			resources.ApplyResources(this.rbPromptForCredential, "rbPromptForCredential");
			this.rbPromptForCredential.Name = "rbPromptForCredential";
			this.rbPromptForCredential.Properties.AccessibleRole = AccessibleRole.RadioButton;
			this.rbPromptForCredential.Properties.Caption = resources.GetString("rbPromptForCredential.Properties.Caption");
			this.rbPromptForCredential.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
			this.rbPromptForCredential.Properties.RadioGroupIndex = 1;
			this.rbPromptForCredential.StyleController = this.pnlRdpConfig;
			this.rbPromptForCredential.TabStop = false;
			//
			//rbMachineIP
			//
			this.rbMachineIP.AutoSizeInLayoutControl = true;
			resources.ApplyResources(this.rbMachineIP, "rbMachineIP");
			this.rbMachineIP.Name = "rbMachineIP";
			this.rbMachineIP.Properties.AccessibleRole = AccessibleRole.RadioButton;
			this.rbMachineIP.Properties.Caption = resources.GetString("rbMachineIP.Properties.Caption");
			this.rbMachineIP.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
			this.rbMachineIP.Properties.RadioGroupIndex = 0;
			this.rbMachineIP.StyleController = this.pnlRdpConfig;
			this.rbMachineIP.TabStop = false;
			//
			//lblUseCredential
			//
			this.lblUseCredential.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblUseCredential.Appearance.FontStyleDelta")));
			this.lblUseCredential.Appearance.Options.UseFont = true;
			resources.ApplyResources(this.lblUseCredential, "lblUseCredential");
			this.lblUseCredential.Name = "lblUseCredential";
			this.lblUseCredential.StyleController = this.pnlRdpConfig;
			//
			//rbMachineName
			//
			this.rbMachineName.AutoSizeInLayoutControl = true;
			resources.ApplyResources(this.rbMachineName, "rbMachineName");
			this.rbMachineName.Name = "rbMachineName";
			this.rbMachineName.Properties.AccessibleRole = AccessibleRole.RadioButton;
			this.rbMachineName.Properties.AutoWidth = true;
			this.rbMachineName.Properties.Caption = resources.GetString("rbMachineName.Properties.Caption");
			this.rbMachineName.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
			this.rbMachineName.Properties.RadioGroupIndex = 0;
			this.rbMachineName.StyleController = this.pnlRdpConfig;
			//
			//lblConnectBy
			//
			this.lblConnectBy.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblConnectBy.Appearance.FontStyleDelta")));
			this.lblConnectBy.Appearance.Options.UseFont = true;
			resources.ApplyResources(this.lblConnectBy, "lblConnectBy");
			this.lblConnectBy.Name = "lblConnectBy";
			this.lblConnectBy.StyleController = this.pnlRdpConfig;
			//
			//layoutControlGroup1
			//
			resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.layoutControlItem1, this.lcRbMachineName, this.lcRbMachineIP, this.layoutControlItem4, this.lcRbPromptForCredential, this.lcRbMachineCredential, this.lcRbManagedCredential, this.layoutControlItem9, this.layoutControlItem8, this.layoutControlItem10, this.emptySpaceItem1, this.emptySpaceItem2, this.lcNumRetries, this.layoutControlItem11, this.lcUxAssignCredentials, this.emptySpaceItem3, this.emptySpaceItem4, this.emptySpaceItem5});
			this.layoutControlGroup1.Name = "Root";
			this.layoutControlGroup1.Size = new System.Drawing.Size(798, 368);
			this.layoutControlGroup1.TextVisible = false;
			//
			//layoutControlItem1
			//
			this.layoutControlItem1.Control = this.lblConnectBy;
			this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new System.Drawing.Size(778, 17);
			this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem1.TextVisible = false;
			//
			//lcRbMachineName
			//
			this.lcRbMachineName.Control = this.rbMachineName;
			this.lcRbMachineName.Location = new System.Drawing.Point(0, 17);
			this.lcRbMachineName.Name = "lcRbMachineName";
			this.lcRbMachineName.Size = new System.Drawing.Size(778, 24);
			this.lcRbMachineName.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
			this.lcRbMachineName.TextSize = new System.Drawing.Size(0, 0);
			this.lcRbMachineName.TextVisible = false;
			//
			//lcRbMachineIP
			//
			this.lcRbMachineIP.Control = this.rbMachineIP;
			this.lcRbMachineIP.Location = new System.Drawing.Point(0, 41);
			this.lcRbMachineIP.Name = "lcRbMachineIP";
			this.lcRbMachineIP.Size = new System.Drawing.Size(778, 24);
			this.lcRbMachineIP.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
			this.lcRbMachineIP.TextSize = new System.Drawing.Size(0, 0);
			this.lcRbMachineIP.TextVisible = false;
			//
			//layoutControlItem4
			//
			this.layoutControlItem4.Control = this.lblUseCredential;
			this.layoutControlItem4.Location = new System.Drawing.Point(0, 65);
			this.layoutControlItem4.Name = "layoutControlItem4";
			this.layoutControlItem4.Size = new System.Drawing.Size(778, 17);
			this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem4.TextVisible = false;
			//
			//lcRbPromptForCredential
			//
			this.lcRbPromptForCredential.Control = this.rbPromptForCredential;
			this.lcRbPromptForCredential.Location = new System.Drawing.Point(0, 82);
			this.lcRbPromptForCredential.Name = "lcRbPromptForCredential";
			this.lcRbPromptForCredential.Size = new System.Drawing.Size(778, 24);
			this.lcRbPromptForCredential.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
			this.lcRbPromptForCredential.TextSize = new System.Drawing.Size(0, 0);
			this.lcRbPromptForCredential.TextVisible = false;
			//
			//lcRbMachineCredential
			//
			this.lcRbMachineCredential.Control = this.rbMachineCredential;
			this.lcRbMachineCredential.Location = new System.Drawing.Point(0, 106);
			this.lcRbMachineCredential.Name = "lcRbMachineCredential";
			this.lcRbMachineCredential.Size = new System.Drawing.Size(778, 24);
			this.lcRbMachineCredential.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
			this.lcRbMachineCredential.TextSize = new System.Drawing.Size(0, 0);
			this.lcRbMachineCredential.TextVisible = false;
			//
			//lcRbManagedCredential
			//
			this.lcRbManagedCredential.Control = this.rbManagedCredential;
			this.lcRbManagedCredential.Location = new System.Drawing.Point(0, 130);
			this.lcRbManagedCredential.Name = "lcRbManagedCredential";
			this.lcRbManagedCredential.Size = new System.Drawing.Size(778, 24);
			this.lcRbManagedCredential.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
			this.lcRbManagedCredential.TextSize = new System.Drawing.Size(0, 0);
			this.lcRbManagedCredential.TextVisible = false;
			//
			//layoutControlItem9
			//
			this.layoutControlItem9.Control = this.chkRdpAdminSession;
			this.layoutControlItem9.Location = new System.Drawing.Point(0, 222);
			this.layoutControlItem9.Name = "layoutControlItem9";
			this.layoutControlItem9.Size = new System.Drawing.Size(778, 24);
			this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem9.TextVisible = false;
			//
			//layoutControlItem8
			//
			this.layoutControlItem8.Control = this.btnCancel;
			this.layoutControlItem8.Location = new System.Drawing.Point(699, 321);
			this.layoutControlItem8.Name = "layoutControlItem8";
			this.layoutControlItem8.Size = new System.Drawing.Size(79, 27);
			this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem8.TextVisible = false;
			//
			//layoutControlItem10
			//
			this.layoutControlItem10.Control = this.btnConnect;
			this.layoutControlItem10.Location = new System.Drawing.Point(620, 321);
			this.layoutControlItem10.Name = "layoutControlItem10";
			this.layoutControlItem10.Size = new System.Drawing.Size(79, 27);
			this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem10.TextVisible = false;
			//
			//emptySpaceItem1
			//
			this.emptySpaceItem1.AllowHotTrack = false;
			this.emptySpaceItem1.Location = new System.Drawing.Point(0, 321);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new System.Drawing.Size(620, 27);
			this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			//
			//emptySpaceItem2
			//
			this.emptySpaceItem2.AllowHotTrack = false;
			this.emptySpaceItem2.Location = new System.Drawing.Point(0, 294);
			this.emptySpaceItem2.Name = "emptySpaceItem2";
			this.emptySpaceItem2.Size = new System.Drawing.Size(778, 27);
			this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
			//
			//lcNumRetries
			//
			this.lcNumRetries.Control = this.numRetries;
			this.lcNumRetries.Location = new System.Drawing.Point(0, 246);
			this.lcNumRetries.Name = "lcNumRetries";
			this.lcNumRetries.Size = new System.Drawing.Size(395, 24);
			resources.ApplyResources(this.lcNumRetries, "lcNumRetries");
			this.lcNumRetries.TextSize = new System.Drawing.Size(160, 13);
			//
			//layoutControlItem11
			//
			this.layoutControlItem11.Control = this.numRetryDelaySeconds;
			this.layoutControlItem11.Location = new System.Drawing.Point(0, 270);
			this.layoutControlItem11.Name = "layoutControlItem11";
			this.layoutControlItem11.Size = new System.Drawing.Size(395, 24);
			resources.ApplyResources(this.layoutControlItem11, "layoutControlItem11");
			this.layoutControlItem11.TextSize = new System.Drawing.Size(160, 13);
			//
			//lcUxAssignCredentials
			//
			this.lcUxAssignCredentials.Control = this.uxAssignCredentials;
			this.lcUxAssignCredentials.Location = new System.Drawing.Point(13, 154);
			this.lcUxAssignCredentials.Name = "lcUxAssignCredentials";
			this.lcUxAssignCredentials.Size = new System.Drawing.Size(765, 68);
			this.lcUxAssignCredentials.TextSize = new System.Drawing.Size(0, 0);
			this.lcUxAssignCredentials.TextVisible = false;
			//
			//emptySpaceItem3
			//
			this.emptySpaceItem3.AllowHotTrack = false;
			this.emptySpaceItem3.Location = new System.Drawing.Point(395, 246);
			this.emptySpaceItem3.Name = "emptySpaceItem3";
			this.emptySpaceItem3.Size = new System.Drawing.Size(383, 24);
			this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
			//
			//emptySpaceItem4
			//
			this.emptySpaceItem4.AllowHotTrack = false;
			this.emptySpaceItem4.Location = new System.Drawing.Point(395, 270);
			this.emptySpaceItem4.Name = "emptySpaceItem4";
			this.emptySpaceItem4.Size = new System.Drawing.Size(383, 24);
			this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
			//
			//emptySpaceItem5
			//
			this.emptySpaceItem5.AllowHotTrack = false;
			this.emptySpaceItem5.Location = new System.Drawing.Point(0, 154);
			this.emptySpaceItem5.Name = "emptySpaceItem5";
			this.emptySpaceItem5.Size = new System.Drawing.Size(13, 68);
			this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
			//
			//RdpConnectionConfig
			//
			this.AcceptButton = this.btnConnect;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.pnlRdpConfig);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.IconOptions.ShowIcon = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RdpConnectionConfig";
			((System.ComponentModel.ISupportInitialize)(this.pnlRdpConfig)).EndInit();
			this.pnlRdpConfig.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numRetryDelaySeconds.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numRetries.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkRdpAdminSession.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rbManagedCredential.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rbMachineCredential.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rbPromptForCredential.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rbMachineIP.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rbMachineName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcRbMachineName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcRbMachineIP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcRbPromptForCredential)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcRbMachineCredential)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcRbManagedCredential)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcNumRetries)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcUxAssignCredentials)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
