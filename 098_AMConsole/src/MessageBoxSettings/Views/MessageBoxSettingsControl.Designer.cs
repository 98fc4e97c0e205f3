using AM;

namespace AMConsole.MessageBoxSettings.Views
{
    sealed partial class MessageBoxSettingsControl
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
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageBoxSettingsControl));
            this.pnlRootLayout = new DevExpress.XtraLayout.LayoutControl();
            this.pnlSettings = new DevExpress.XtraEditors.PanelControl();
            this.cmbMessageBoxType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciPnlSettings = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciCmbMessageBoxType = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRootLayout)).BeginInit();
            this.pnlRootLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMessageBoxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPnlSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCmbMessageBoxType)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlRootLayout
            // 
            resources.ApplyResources(this.pnlRootLayout, "pnlRootLayout");
            this.pnlRootLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlRootLayout.Controls.Add(this.pnlSettings);
            this.pnlRootLayout.Controls.Add(this.cmbMessageBoxType);
            this.pnlRootLayout.Name = "pnlRootLayout";
            this.pnlRootLayout.Root = this.layoutControlGroup1;
            // 
            // pnlSettings
            // 
            resources.ApplyResources(this.pnlSettings, "pnlSettings");
            this.pnlSettings.Name = "pnlSettings";
            // 
            // cmbMessageBoxType
            // 
            resources.ApplyResources(this.cmbMessageBoxType, "cmbMessageBoxType");
            this.cmbMessageBoxType.Name = "cmbMessageBoxType";
            this.cmbMessageBoxType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbMessageBoxType.Properties.Buttons"))))});
            this.cmbMessageBoxType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbMessageBoxType.StyleController = this.pnlRootLayout;
            this.cmbMessageBoxType.SelectedIndexChanged += new System.EventHandler(this.cmbMessageBoxType_SelectedIndexChanged);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciPnlSettings,
            this.lciCmbMessageBoxType});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(525, 250);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lciPnlSettings
            // 
            this.lciPnlSettings.Control = this.pnlSettings;
            this.lciPnlSettings.Location = new System.Drawing.Point(0, 40);
            this.lciPnlSettings.Name = "lciPnlSettings";
            this.lciPnlSettings.Size = new System.Drawing.Size(505, 190);
            this.lciPnlSettings.TextSize = new System.Drawing.Size(0, 0);
            this.lciPnlSettings.TextVisible = false;
            // 
            // lciCmbMessageBoxType
            // 
            this.lciCmbMessageBoxType.Control = this.cmbMessageBoxType;
            this.lciCmbMessageBoxType.Location = new System.Drawing.Point(0, 0);
            this.lciCmbMessageBoxType.Name = "lciCmbMessageBoxType";
            this.lciCmbMessageBoxType.Size = new System.Drawing.Size(505, 40);
            resources.ApplyResources(this.lciCmbMessageBoxType, "lciCmbMessageBoxType");
            this.lciCmbMessageBoxType.TextLocation = DevExpress.Utils.Locations.Left;
            this.lciCmbMessageBoxType.TextSize = new System.Drawing.Size(42, 13);
            // 
            // MessageBoxSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlRootLayout);
            this.Name = "MessageBoxSettingsControl";
            ((System.ComponentModel.ISupportInitialize)(this.pnlRootLayout)).EndInit();
            this.pnlRootLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMessageBoxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPnlSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCmbMessageBoxType)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevExpress.XtraLayout.LayoutControl pnlRootLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lciPnlSettings;
        private DevExpress.XtraEditors.PanelControl pnlSettings;
        private DevExpress.XtraLayout.LayoutControlItem lciCmbMessageBoxType;
        private DevExpress.XtraEditors.ComboBoxEdit cmbMessageBoxType;
    }
}
