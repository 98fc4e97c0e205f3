using System;
using System.Collections.Generic;
using System.Text;

namespace MELRERO.Protect.Forms.AgentPolicy.Nix
{
    partial class EditNixPatchDeploymentConfiguration
    {
        private PolicyPartChooser ppcDeploymentConfiguration;
        private System.ComponentModel.IContainer components;
        private global::MELRERO.UI.UserControls.STLayoutControl root;
        private global::MELRERO.UI.UserControls.STCheckBox chkDeployment;
        private global::MELRERO.UI.UserControls.STLayoutControlGroup stLayoutControlGroup1;
        private global::DevExpress.XtraLayout.LayoutControlItem lcDeploymentConfiguration;
        private global::DevExpress.XtraLayout.LayoutControlItem lcDeploymentEnabled;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditNixPatchDeploymentConfiguration));
            this.ppcDeploymentConfiguration = new PolicyPartChooser();
            this.root = new MELRERO.UI.UserControls.STLayoutControl();
            this.chkDeployment = new MELRERO.UI.UserControls.STCheckBox();
            this.stLayoutControlGroup1 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcDeploymentConfiguration = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcDeploymentEnabled = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
            this.root.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDeployment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stLayoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDeploymentConfiguration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDeploymentEnabled)).BeginInit();
            this.SuspendLayout();
            // 
            // ppcDeploymentConfiguration
            // 
            resources.ApplyResources(this.ppcDeploymentConfiguration, "ppcDeploymentConfiguration");
            this.ppcDeploymentConfiguration.Name = "ppcDeploymentConfiguration";
            // 
            // root
            // 
            this.root.AllowCustomization = false;
            this.root.Controls.Add(this.chkDeployment);
            this.root.Controls.Add(this.ppcDeploymentConfiguration);
            resources.ApplyResources(this.root, "root");
            this.root.Name = "root";
            this.root.Root = this.stLayoutControlGroup1;
            // 
            // chkDeployment
            // 
            this.chkDeployment.AutoSizeInLayoutControl = true;
            // 
            // chkDeployment
            // 
            this.chkDeployment.CausesValidation = false;
            resources.ApplyResources(this.chkDeployment, "chkDeployment");
            this.chkDeployment.Name = "chkDeployment";
            this.chkDeployment.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkDeployment.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkDeployment.Properties.Appearance.BackColor")));
            this.chkDeployment.Properties.Appearance.Options.UseBackColor = true;
            this.chkDeployment.Properties.Caption = resources.GetString("chkDeployment.Properties.Caption");
            this.chkDeployment.StyleController = this.root;
            this.chkDeployment.CheckedChanged += new System.EventHandler(this.chkDeploymentCheckedChanged);
            // 
            // stLayoutControlGroup1
            // 
            resources.ApplyResources(this.stLayoutControlGroup1, "stLayoutControlGroup1");
            this.stLayoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.stLayoutControlGroup1.GroupBordersVisible = false;
            this.stLayoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcDeploymentConfiguration,
            this.lcDeploymentEnabled});
            this.stLayoutControlGroup1.Name = "stLayoutControlGroup1";
            this.stLayoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.stLayoutControlGroup1.Size = new System.Drawing.Size(430, 81);
            this.stLayoutControlGroup1.TextVisible = false;
            // 
            // lcDeploymentConfiguration
            // 
            this.lcDeploymentConfiguration.Control = this.ppcDeploymentConfiguration;
            this.lcDeploymentConfiguration.Location = new System.Drawing.Point(0, 19);
            this.lcDeploymentConfiguration.Name = "lcDeploymentConfiguration";
            this.lcDeploymentConfiguration.Size = new System.Drawing.Size(430, 62);
            this.lcDeploymentConfiguration.TextSize = new System.Drawing.Size(0, 0);
            this.lcDeploymentConfiguration.TextVisible = false;
            // 
            // lcDeploymentEnabled
            // 
            this.lcDeploymentEnabled.Control = this.chkDeployment;
            this.lcDeploymentEnabled.Location = new System.Drawing.Point(0, 0);
            this.lcDeploymentEnabled.Name = "lcDeploymentEnabled";
            this.lcDeploymentEnabled.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcDeploymentEnabled.Size = new System.Drawing.Size(430, 19);
            this.lcDeploymentEnabled.TextSize = new System.Drawing.Size(0, 0);
            this.lcDeploymentEnabled.TextVisible = false;
            // 
            // EditNixPatchDeploymentConfiguration
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.root);
            this.Name = "EditNixPatchDeploymentConfiguration";
            ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
            this.root.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkDeployment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stLayoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDeploymentConfiguration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDeploymentEnabled)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
