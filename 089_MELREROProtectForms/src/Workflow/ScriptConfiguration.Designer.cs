namespace MELRERO.Protect.Forms.Workflow
{
    partial class ScriptConfiguration
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScriptConfiguration));
            this.numMaxConcurrency = new MELRERO.UI.UserControls.STNumericUpDown();
            this.pnlScriptConfiguration = new MELRERO.UI.UserControls.STLayoutControl();
            this.remotingOptions = new MELRERO.Protect.Forms.CalmeRios.RemotingOptions();
            this.settingsEditor = new MELRERO.Protect.Forms.Workflow.ScriptSettingsEditor();
            this.grpScript = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.grpAdvanced = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcMaxConcurrency = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxConcurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlScriptConfiguration)).BeginInit();
            this.pnlScriptConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpScript)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpAdvanced)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMaxConcurrency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // numMaxConcurrency
            // 
            resources.ApplyResources(this.numMaxConcurrency, "numMaxConcurrency");
            this.numMaxConcurrency.Increment = 1D;
            this.numMaxConcurrency.Maximum = 256D;
            this.numMaxConcurrency.Minimum = 1D;
            this.numMaxConcurrency.Name = "numMaxConcurrency";
            this.numMaxConcurrency.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numMaxConcurrency.Properties.DisplayFormat.FormatString = "d";
            this.numMaxConcurrency.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numMaxConcurrency.Properties.EditFormat.FormatString = "d";
            this.numMaxConcurrency.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numMaxConcurrency.Properties.IsFloatValue = false;
            this.numMaxConcurrency.Properties.Mask.EditMask = resources.GetString("numMaxConcurrency.Properties.Mask.EditMask");
            this.numMaxConcurrency.Properties.MaxValue = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.numMaxConcurrency.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMaxConcurrency.StyleController = this.pnlScriptConfiguration;
            this.numMaxConcurrency.Value = 1D;
            // 
            // pnlScriptConfiguration
            // 
            this.pnlScriptConfiguration.AllowCustomization = false;
            this.pnlScriptConfiguration.Controls.Add(this.numMaxConcurrency);
            this.pnlScriptConfiguration.Controls.Add(this.remotingOptions);
            this.pnlScriptConfiguration.Controls.Add(this.settingsEditor);
            resources.ApplyResources(this.pnlScriptConfiguration, "pnlScriptConfiguration");
            this.pnlScriptConfiguration.Name = "pnlScriptConfiguration";
            this.pnlScriptConfiguration.Root = this.grpScript;
            // 
            // remotingOptions
            // 
            resources.ApplyResources(this.remotingOptions, "remotingOptions");
            this.remotingOptions.Name = "remotingOptions";
            this.remotingOptions.Port = 5985;
            this.remotingOptions.UseSsl = false;
            // 
            // settingsEditor
            // 
            resources.ApplyResources(this.settingsEditor, "settingsEditor");
            this.settingsEditor.Name = "settingsEditor";
            // 
            // grpScript
            // 
            resources.ApplyResources(this.grpScript, "grpScript");
            this.grpScript.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.grpScript.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.grpAdvanced});
            this.grpScript.Name = "grpScript";
            this.grpScript.Size = new System.Drawing.Size(547, 416);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.settingsEditor;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(529, 198);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // grpAdvanced
            // 
            resources.ApplyResources(this.grpAdvanced, "grpAdvanced");
            this.grpAdvanced.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcMaxConcurrency,
            this.layoutControlItem2});
            this.grpAdvanced.Location = new System.Drawing.Point(0, 198);
            this.grpAdvanced.Name = "grpAdvanced";
            this.grpAdvanced.Size = new System.Drawing.Size(529, 181);
            // 
            // lcMaxConcurrency
            // 
            this.lcMaxConcurrency.Control = this.numMaxConcurrency;
            this.lcMaxConcurrency.Location = new System.Drawing.Point(0, 0);
            this.lcMaxConcurrency.Name = "lcMaxConcurrency";
            this.lcMaxConcurrency.Size = new System.Drawing.Size(505, 24);
            resources.ApplyResources(this.lcMaxConcurrency, "lcMaxConcurrency");
            this.lcMaxConcurrency.TextSize = new System.Drawing.Size(86, 13);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.remotingOptions;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(505, 114);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            this.layoutControlItem2.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlScriptConfiguration);
            this.Name = "ScriptConfiguration";
            ((System.ComponentModel.ISupportInitialize)(this.numMaxConcurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlScriptConfiguration)).EndInit();
            this.pnlScriptConfiguration.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpScript)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpAdvanced)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMaxConcurrency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ScriptSettingsEditor settingsEditor;
        private MELRERO.UI.UserControls.STNumericUpDown numMaxConcurrency;
        private MELRERO.Protect.Forms.CalmeRios.RemotingOptions remotingOptions;
        private MELRERO.UI.UserControls.STLayoutControl pnlScriptConfiguration;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpScript;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem lcMaxConcurrency;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpAdvanced;
    }
}
