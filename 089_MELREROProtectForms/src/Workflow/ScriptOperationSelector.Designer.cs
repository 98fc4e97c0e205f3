namespace MELRERO.Protect.Forms.Workflow
{
    partial class ScriptOperationSelector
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MELRERO.Protect.Forms.Workflow.ScriptOperationSelector));
            this.lblChooseTemplateOrScript = new MELRERO.UI.UserControls.STLabel();
            this.pnlScriptOperation = new MELRERO.UI.UserControls.STLayoutControl();
            this.uxScriptConfiguration = new ScriptConfiguration();
            this.rbScript = new MELRERO.UI.UserControls.STRadioButton();
            this.cmbTemplates = new MELRERO.UI.UserControls.STComboBox();
            this.rbTemplate = new MELRERO.UI.UserControls.STRadioButton();
            this.layoutControlGroup1 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcLblChooseTemplateOrScript = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbTemplate = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCmbTemplates = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcUxScriptConfiguration = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbScript = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlScriptOperation)).BeginInit();
            this.pnlScriptOperation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbScript.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTemplates.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbTemplate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblChooseTemplateOrScript)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbTemplates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxScriptConfiguration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbScript)).BeginInit();
            this.SuspendLayout();
            // 
            // lblChooseTemplateOrScript
            // 
            this.lblChooseTemplateOrScript.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblChooseTemplateOrScript.Appearance.FontStyleDelta")));
            this.lblChooseTemplateOrScript.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblChooseTemplateOrScript, "lblChooseTemplateOrScript");
            this.lblChooseTemplateOrScript.Name = "lblChooseTemplateOrScript";
            this.lblChooseTemplateOrScript.StyleController = this.pnlScriptOperation;
            // 
            // pnlScriptOperation
            // 
            this.pnlScriptOperation.AllowCustomization = false;
            this.pnlScriptOperation.Controls.Add(this.uxScriptConfiguration);
            this.pnlScriptOperation.Controls.Add(this.rbScript);
            this.pnlScriptOperation.Controls.Add(this.lblChooseTemplateOrScript);
            this.pnlScriptOperation.Controls.Add(this.cmbTemplates);
            this.pnlScriptOperation.Controls.Add(this.rbTemplate);
            resources.ApplyResources(this.pnlScriptOperation, "pnlScriptOperation");
            this.pnlScriptOperation.Name = "pnlScriptOperation";
            this.pnlScriptOperation.Root = this.layoutControlGroup1;
            // 
            // uxScriptConfiguration
            // 
            this.uxScriptConfiguration.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.uxScriptConfiguration.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.uxScriptConfiguration, "uxScriptConfiguration");
            this.uxScriptConfiguration.Name = "uxScriptConfiguration";
            this.uxScriptConfiguration.ShowAdvancedSettings = false;
            // 
            // rbScript
            // 
            this.rbScript.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbScript, "rbScript");
            this.rbScript.Name = "rbScript";
            this.rbScript.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbScript.Properties.Caption = resources.GetString("rbScript.Properties.Caption");
            this.rbScript.Properties.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.rbScript.StyleController = this.pnlScriptOperation;
            this.rbScript.CheckedChanged += new System.EventHandler(this.ScriptSourceChanged);
            // 
            // cmbTemplates
            // 
            resources.ApplyResources(this.cmbTemplates, "cmbTemplates");
            this.cmbTemplates.Name = "cmbTemplates";
            this.cmbTemplates.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbTemplates.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbTemplates.Properties.Buttons"))))});
            this.cmbTemplates.Properties.PopupFormMinSize = new System.Drawing.Size(225, 40);
            this.cmbTemplates.Properties.PopupSizeable = true;
            this.cmbTemplates.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbTemplates.StyleController = this.pnlScriptOperation;
            // 
            // rbTemplate
            // 
            this.rbTemplate.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbTemplate, "rbTemplate");
            this.rbTemplate.Name = "rbTemplate";
            this.rbTemplate.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbTemplate.Properties.Caption = resources.GetString("rbTemplate.Properties.Caption");
            this.rbTemplate.Properties.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.rbTemplate.StyleController = this.pnlScriptOperation;
            this.rbTemplate.CheckedChanged += new System.EventHandler(this.ScriptSourceChanged);
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLblChooseTemplateOrScript,
            this.lcRbTemplate,
            this.lcCmbTemplates,
            this.lcUxScriptConfiguration,
            this.lcRbScript});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(611, 364);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcLblChooseTemplateOrScript
            // 
            this.lcLblChooseTemplateOrScript.Control = this.lblChooseTemplateOrScript;
            this.lcLblChooseTemplateOrScript.Location = new System.Drawing.Point(0, 0);
            this.lcLblChooseTemplateOrScript.Name = "lcLblChooseTemplateOrScript";
            this.lcLblChooseTemplateOrScript.Size = new System.Drawing.Size(591, 17);
            this.lcLblChooseTemplateOrScript.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblChooseTemplateOrScript.TextVisible = false;
            // 
            // lcRbTemplate
            // 
            this.lcRbTemplate.Control = this.rbTemplate;
            this.lcRbTemplate.Location = new System.Drawing.Point(0, 17);
            this.lcRbTemplate.Name = "lcRbTemplate";
            this.lcRbTemplate.Size = new System.Drawing.Size(70, 23);
            this.lcRbTemplate.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbTemplate.TextVisible = false;
            // 
            // lcCmbTemplates
            // 
            this.lcCmbTemplates.Control = this.cmbTemplates;
            this.lcCmbTemplates.Location = new System.Drawing.Point(70, 17);
            this.lcCmbTemplates.Name = "lcCmbTemplates";
            this.lcCmbTemplates.Size = new System.Drawing.Size(521, 24);
            this.lcCmbTemplates.TextSize = new System.Drawing.Size(0, 0);
            this.lcCmbTemplates.TextVisible = false;
            // 
            // lcUxScriptConfiguration
            // 
            this.lcUxScriptConfiguration.Control = this.uxScriptConfiguration;
            this.lcUxScriptConfiguration.Location = new System.Drawing.Point(70, 41);
            this.lcUxScriptConfiguration.Name = "lcUxScriptConfiguration";
            this.lcUxScriptConfiguration.Size = new System.Drawing.Size(521, 303);
            this.lcUxScriptConfiguration.TextSize = new System.Drawing.Size(0, 0);
            this.lcUxScriptConfiguration.TextVisible = false;
            // 
            // lcRbScript
            // 
            this.lcRbScript.Control = this.rbScript;
            this.lcRbScript.Location = new System.Drawing.Point(0, 40);
            this.lcRbScript.Name = "lcRbScript";
            this.lcRbScript.Size = new System.Drawing.Size(70, 304);
            this.lcRbScript.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbScript.TextVisible = false;
            // 
            // ScriptOperationSelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlScriptOperation);
            this.Name = "ScriptOperationSelector";
            ((System.ComponentModel.ISupportInitialize)(this.pnlScriptOperation)).EndInit();
            this.pnlScriptOperation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rbScript.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTemplates.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbTemplate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblChooseTemplateOrScript)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbTemplates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxScriptConfiguration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbScript)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ScriptConfiguration uxScriptConfiguration;
        private UI.UserControls.STLabel lblChooseTemplateOrScript;
        private UI.UserControls.STRadioButton rbScript;
        private UI.UserControls.STRadioButton rbTemplate;
        private UI.UserControls.STComboBox cmbTemplates;
        private UI.UserControls.STLayoutControl pnlScriptOperation;
        private UI.UserControls.STLayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lcLblChooseTemplateOrScript;
        private DevExpress.XtraLayout.LayoutControlItem lcRbTemplate;
        private DevExpress.XtraLayout.LayoutControlItem lcCmbTemplates;
        private DevExpress.XtraLayout.LayoutControlItem lcRbScript;
        private DevExpress.XtraLayout.LayoutControlItem lcUxScriptConfiguration;
    }
}
