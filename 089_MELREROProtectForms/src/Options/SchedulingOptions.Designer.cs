namespace MELRERO.Protect.Forms.Options
{
    public sealed partial class SchedulingOptions
    {
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SchedulingOptions));
            this.btnHelp = new MELRERO.UI.UserControls.STHelpButton();
            this.grpScheduling = new MELRERO.UI.UserControls.STLayoutControl();
            this.lblSchedulerType = new MELRERO.UI.UserControls.STLabel();
            this.cmbSchedulerLifetime = new MELRERO.UI.UserControls.STComboBox();
            this.rbSchedulerMicrosoft = new MELRERO.UI.UserControls.STRadioButton();
            this.numSchedulerPort = new MELRERO.UI.UserControls.STNumericUpDown();
            this.rbSchedulerProtect = new MELRERO.UI.UserControls.STRadioButton();
            this.layoutControlGroup1 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcSchedulerMicrosoft = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcSchedulerProtect = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcDefaultSchedulerPort = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcSchedulerLifetime = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.grpScheduling)).BeginInit();
            this.grpScheduling.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSchedulerLifetime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbSchedulerMicrosoft.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSchedulerPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbSchedulerProtect.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSchedulerMicrosoft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSchedulerProtect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDefaultSchedulerPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSchedulerLifetime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            this.SuspendLayout();
            // 
            // btnHelp
            // 
            this.btnHelp.AllowFocus = false;
			resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.StyleController = this.grpScheduling;
            this.btnHelp.Click += BtnHelpSchedulingClick;

            // 
			// grpScheduling
            // 
            this.grpScheduling.AllowCustomization = false;
            this.grpScheduling.Controls.Add(this.btnHelp);
            this.grpScheduling.Controls.Add(this.lblSchedulerType);
            this.grpScheduling.Controls.Add(this.cmbSchedulerLifetime);
            this.grpScheduling.Controls.Add(this.rbSchedulerMicrosoft);
            this.grpScheduling.Controls.Add(this.numSchedulerPort);
            this.grpScheduling.Controls.Add(this.rbSchedulerProtect);
			resources.ApplyResources(this.grpScheduling, "grpScheduling");
            this.grpScheduling.Name = "grpScheduling";
            this.grpScheduling.Root = this.layoutControlGroup1;
            // 
            // lblSchedulerType
            // 
			resources.ApplyResources(this.lblSchedulerType, "lblSchedulerType");
            this.lblSchedulerType.Name = "lblSchedulerType";
            this.lblSchedulerType.StyleController = this.grpScheduling;
            // 
            // cmbSchedulerLifetime
            // 
			resources.ApplyResources(this.cmbSchedulerLifetime, "cmbSchedulerLifetime");
            this.cmbSchedulerLifetime.Name = "cmbSchedulerLifetime";
            this.cmbSchedulerLifetime.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbSchedulerLifetime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbSchedulerLifetime.Properties.Buttons")))),
            });
            this.cmbSchedulerLifetime.Properties.PopupFormMinSize = new System.Drawing.Size(220, 40);
            this.cmbSchedulerLifetime.Properties.PopupSizeable = true;
            this.cmbSchedulerLifetime.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbSchedulerLifetime.StyleController = this.grpScheduling;
            // 
            // rbSchedulerMicrosoft
            // 
            this.rbSchedulerMicrosoft.AutoSizeInLayoutControl = true;
            this.rbSchedulerMicrosoft.CausesValidation = true;
			resources.ApplyResources(this.rbSchedulerMicrosoft, "rbSchedulerMicrosoft");
            this.rbSchedulerMicrosoft.Name = "rbSchedulerMicrosoft";
            this.rbSchedulerMicrosoft.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbSchedulerMicrosoft.Properties.Caption = resources.GetString("rbSchedulerMicrosoft.Properties.Caption");
            this.rbSchedulerMicrosoft.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Standard;
            this.rbSchedulerMicrosoft.StyleController = this.grpScheduling;

            // 
            // numSchedulerPort
            // 
			resources.ApplyResources(this.numSchedulerPort, "numSchedulerPort");
			this.numSchedulerPort.Increment = 1D;
            this.numSchedulerPort.Maximum = 65535;
            this.numSchedulerPort.Minimum = 1;
            this.numSchedulerPort.Name = "numSchedulerPort";
            this.numSchedulerPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numSchedulerPort.Properties.IsFloatValue = false;
            this.numSchedulerPort.Properties.Mask.EditMask = resources.GetString("numSchedulerPort.Properties.Mask.EditMask");
            this.numSchedulerPort.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numSchedulerPort.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSchedulerPort.StyleController = this.grpScheduling;
            this.numSchedulerPort.Value = 5120;
            // 
            // rbSchedulerProtect
            // 
            this.rbSchedulerProtect.AutoSizeInLayoutControl = true;
            this.rbSchedulerProtect.CausesValidation = true;
			resources.ApplyResources(this.rbSchedulerProtect, "rbSchedulerProtect");
            this.rbSchedulerProtect.Name = "rbSchedulerProtect";
            this.rbSchedulerProtect.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbSchedulerProtect.Properties.Caption = resources.GetString("rbSchedulerProtect.Properties.Caption");
            this.rbSchedulerProtect.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Standard;
            this.rbSchedulerProtect.StyleController = this.grpScheduling;

			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.AppearanceGroup.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("layoutControlGroup1.AppearanceGroup.FontStyleDelta")));
            this.layoutControlGroup1.AppearanceGroup.Options.UseFont = true;
			resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.lcSchedulerMicrosoft,
            this.lcSchedulerProtect,
            this.lcDefaultSchedulerPort,
            this.lcSchedulerLifetime,
            this.layoutControlItem4});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(419, 271);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.lblSchedulerType;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(250, 17);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // lcSchedulerMicrosoft
            // 
            this.lcSchedulerMicrosoft.Control = this.rbSchedulerMicrosoft;
            this.lcSchedulerMicrosoft.Location = new System.Drawing.Point(0, 17);
            this.lcSchedulerMicrosoft.Name = "lcSchedulerMicrosoft";
            this.lcSchedulerMicrosoft.Size = new System.Drawing.Size(250, 23);
            this.lcSchedulerMicrosoft.TextSize = new System.Drawing.Size(0, 0);
            this.lcSchedulerMicrosoft.TextVisible = false;
            // 
            // lcSchedulerProtect
            // 
            this.lcSchedulerProtect.Control = this.rbSchedulerProtect;
            this.lcSchedulerProtect.Location = new System.Drawing.Point(0, 40);
            this.lcSchedulerProtect.Name = "lcSchedulerProtect";
            this.lcSchedulerProtect.Size = new System.Drawing.Size(250, 23);
            this.lcSchedulerProtect.TextSize = new System.Drawing.Size(0, 0);
            this.lcSchedulerProtect.TextVisible = false;
            // 
            // lcDefaultSchedulerPort
            // 
            this.lcDefaultSchedulerPort.Control = this.numSchedulerPort;
            this.lcDefaultSchedulerPort.Location = new System.Drawing.Point(0, 63);
            this.lcDefaultSchedulerPort.Name = "lcDefaultSchedulerPort";
            this.lcDefaultSchedulerPort.Size = new System.Drawing.Size(250, 24);
            this.lcDefaultSchedulerPort.Spacing = new DevExpress.XtraLayout.Utils.Padding(22, 0, 0, 0);
			resources.ApplyResources(this.lcDefaultSchedulerPort, "lcDefaultSchedulerPort");
            this.lcDefaultSchedulerPort.TextSize = new System.Drawing.Size(107, 13);
            // 
            // lcSchedulerLifetime
            // 
            this.lcSchedulerLifetime.Control = this.cmbSchedulerLifetime;
            this.lcSchedulerLifetime.Location = new System.Drawing.Point(0, 87);
            this.lcSchedulerLifetime.Name = "lcSchedulerLifetime";
            this.lcSchedulerLifetime.Size = new System.Drawing.Size(399, 146);
            this.lcSchedulerLifetime.Spacing = new DevExpress.XtraLayout.Utils.Padding(22, 0, 0, 0);
			resources.ApplyResources(this.lcSchedulerLifetime, "lcSchedulerLifetime");
            this.lcSchedulerLifetime.TextSize = new System.Drawing.Size(107, 13);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.btnHelp;
            this.layoutControlItem4.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
            this.layoutControlItem4.Location = new System.Drawing.Point(250, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(149, 87);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // SchedulingOptions
            // 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpScheduling);
            this.Name = "SchedulingOptions";
            ((System.ComponentModel.ISupportInitialize)(this.grpScheduling)).EndInit();
            this.grpScheduling.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbSchedulerLifetime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbSchedulerMicrosoft.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSchedulerPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbSchedulerProtect.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSchedulerMicrosoft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSchedulerProtect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDefaultSchedulerPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSchedulerLifetime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            this.ResumeLayout(false);

        }

		private MELRERO.UI.UserControls.STLabel lblSchedulerType;
        private MELRERO.UI.UserControls.STNumericUpDown numSchedulerPort;
        private MELRERO.UI.UserControls.STRadioButton rbSchedulerMicrosoft;
        private MELRERO.UI.UserControls.STRadioButton rbSchedulerProtect;
        private MELRERO.UI.UserControls.STComboBox cmbSchedulerLifetime;
        private UI.UserControls.STHelpButton btnHelp;
        private UI.UserControls.STLayoutControl grpScheduling;
        private UI.UserControls.STLayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem lcSchedulerMicrosoft;
        private DevExpress.XtraLayout.LayoutControlItem lcSchedulerProtect;
        private DevExpress.XtraLayout.LayoutControlItem lcDefaultSchedulerPort;
        private DevExpress.XtraLayout.LayoutControlItem lcSchedulerLifetime;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
    }
}
