namespace MELRERO.Protect.Forms.AgentPolicy.ApplicationControl
{
    using System.ComponentModel;
    using MELRERO.UI.UserControls;

    /// <content>
    /// This content class implements InitializeComponent.
    /// </content>
    public partial class ACConfigurationEditor
    {
        private STTextBox txtDescription;
        private STSimpleButton btnCancel;
        private STSimpleButton btnSave;
        private STLayoutControl pnlBackground;
        private STLayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lcDescription;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnSave;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private STHelpButton btnHelp;
        private DevExpress.XtraLayout.LayoutControlItem lcHelp;
        private DevExpress.Utils.DefaultToolTipController ttc;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private STPanel stPanelForAC;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private STSimpleButton btnSaveAs;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private STSimpleButton btnLaunchAcEventViewer;
        private DevExpress.XtraLayout.LayoutControlItem lcBbtnLaunchAcEventViewer;
        private STSimpleButton btnSearchConfig;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnSearchConfig;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            this.SetCanceled();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - Do not modify.
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ACConfigurationEditor));
            this.txtDescription = new STTextBox();
            this.pnlBackground = new STLayoutControl();
            this.btnSearchConfig = new STSimpleButton();
            this.btnLaunchAcEventViewer = new STSimpleButton();
            this.btnSaveAs = new STSimpleButton();
            this.stPanelForAC = new STPanel();
            this.btnSave = new STSimpleButton();
            this.btnCancel = new STSimpleButton();
            this.btnHelp = new STHelpButton();
            this.layoutControlGroup1 = new STLayoutControlGroup();
            this.lcDescription = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnSave = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcHelp = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBbtnLaunchAcEventViewer = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnSearchConfig = new DevExpress.XtraLayout.LayoutControlItem();
            this.ttc = new DevExpress.Utils.DefaultToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stPanelForAC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBbtnLaunchAcEventViewer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnSearchConfig)).BeginInit();
            this.SuspendLayout();
            //
            // txtDescription
            //
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.MaxLength = 255;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Properties.AccessibleName = resources.GetString("txtDescription.Properties.AccessibleName");
            this.txtDescription.Properties.MaxLength = 255;
            this.txtDescription.StyleController = this.pnlBackground;
            this.txtDescription.UseSystemPasswordChar = false;
            //
            // pnlBackground
            //
            this.pnlBackground.AllowCustomization = false;
            this.pnlBackground.Controls.Add(this.btnSearchConfig);
            this.pnlBackground.Controls.Add(this.btnLaunchAcEventViewer);
            this.pnlBackground.Controls.Add(this.btnSaveAs);
            this.pnlBackground.Controls.Add(this.stPanelForAC);
            this.pnlBackground.Controls.Add(this.btnSave);
            this.pnlBackground.Controls.Add(this.btnCancel);
            this.pnlBackground.Controls.Add(this.txtDescription);
            this.pnlBackground.Controls.Add(this.btnHelp);
            resources.ApplyResources(this.pnlBackground, "pnlBackground");
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize =
                new System.Drawing.Rectangle(3074, 587, 650, 558);
            this.pnlBackground.Root = this.layoutControlGroup1;
            //
            // btnSearchConfig
            //
            this.btnSearchConfig.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnSearchConfig, "btnSearchConfig");
            this.btnSearchConfig.Name = "btnSearchConfig";
            this.btnSearchConfig.StyleController = this.pnlBackground;
            //
            // btnLaunchAcEventViewer
            //
            this.btnLaunchAcEventViewer.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnLaunchAcEventViewer, "btnLaunchAcEventViewer");
            this.btnLaunchAcEventViewer.Name = "btnLaunchAcEventViewer";
            this.btnLaunchAcEventViewer.StyleController = this.pnlBackground;
            //
            // btnSaveAs
            //
            this.btnSaveAs.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnSaveAs, "btnSaveAs");
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.StyleController = this.pnlBackground;
            //
            // stPanelForAC
            //
            this.ttc.SetAllowHtmlText(this.stPanelForAC, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("stPanelForAC.AllowHtmlText"))));
            this.stPanelForAC.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.stPanelForAC, "stPanelForAC");
            this.stPanelForAC.Name = "stPanelForAC";
            //
            // btnSave
            //
            this.btnSave.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.StyleController = this.pnlBackground;
            //
            // btnCancel
            //
            this.btnCancel.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlBackground;
            //
            // btnHelp
            //
            this.btnHelp.AllowFocus = false;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.StyleController = this.pnlBackground;
            this.btnHelp.Click += new System.EventHandler(this.BtnHelpClick);
            //
            // layoutControlGroup1
            //
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(
            new DevExpress.XtraLayout.BaseLayoutItem[] {
                this.lcDescription,
                this.layoutControlItem3,
                this.lcBtnSave,
                this.emptySpaceItem2,
                this.lcHelp,
                this.layoutControlItem1,
                this.layoutControlItem2,
                this.lcBbtnLaunchAcEventViewer,
                this.lcBtnSearchConfig});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(1105, 774);
            this.layoutControlGroup1.TextVisible = false;
            //
            // lcDescription
            //
            this.lcDescription.Control = this.txtDescription;
            this.lcDescription.Location = new System.Drawing.Point(0, 0);
            this.lcDescription.Name = "lcDescription";
            this.lcDescription.Size = new System.Drawing.Size(1057, 28);
            resources.ApplyResources(this.lcDescription, "lcDescription");
            this.lcDescription.TextSize = new System.Drawing.Size(57, 13);
            //
            // layoutControlItem3
            //
            this.layoutControlItem3.Control = this.btnCancel;
            this.layoutControlItem3.Location = new System.Drawing.Point(1006, 727);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(79, 27);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            //
            // lcBtnSave
            //
            this.lcBtnSave.Control = this.btnSave;
            this.lcBtnSave.Location = new System.Drawing.Point(848, 727);
            this.lcBtnSave.Name = "lcBtnSave";
            this.lcBtnSave.Size = new System.Drawing.Size(79, 27);
            this.lcBtnSave.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnSave.TextVisible = false;
            //
            // emptySpaceItem2
            //
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(201, 727);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(647, 27);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            //
            // lcHelp
            //
            this.lcHelp.Control = this.btnHelp;
            this.lcHelp.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
            this.lcHelp.Location = new System.Drawing.Point(1057, 0);
            this.lcHelp.Name = "lcHelp";
            this.lcHelp.Size = new System.Drawing.Size(28, 28);
            this.lcHelp.TextSize = new System.Drawing.Size(0, 0);
            this.lcHelp.TextVisible = false;
            //
            // layoutControlItem1
            //
            this.layoutControlItem1.Control = this.stPanelForAC;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 28);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(1085, 699);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            //
            // layoutControlItem2
            //
            this.layoutControlItem2.Control = this.btnSaveAs;
            this.layoutControlItem2.Location = new System.Drawing.Point(927, 727);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(79, 27);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            //
            // lcBbtnLaunchAcEventViewer
            //
            this.lcBbtnLaunchAcEventViewer.Control = this.btnLaunchAcEventViewer;
            this.lcBbtnLaunchAcEventViewer.Location = new System.Drawing.Point(0, 727);
            this.lcBbtnLaunchAcEventViewer.Name = "lcBbtnLaunchAcEventViewer";
            this.lcBbtnLaunchAcEventViewer.Size = new System.Drawing.Size(79, 27);
            this.lcBbtnLaunchAcEventViewer.TextSize = new System.Drawing.Size(0, 0);
            this.lcBbtnLaunchAcEventViewer.TextVisible = false;
            //
            // lcBtnSearchConfig
            //
            this.lcBtnSearchConfig.Control = this.btnSearchConfig;
            this.lcBtnSearchConfig.Location = new System.Drawing.Point(79, 727);
            this.lcBtnSearchConfig.Name = "lcBtnSearchConfig";
            this.lcBtnSearchConfig.Size = new System.Drawing.Size(122, 27);
            this.lcBtnSearchConfig.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnSearchConfig.TextVisible = false;
            //
            // ACConfigurationEditor
            //
            this.ttc.SetAllowHtmlText(this, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("$this.AllowHtmlText"))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlBackground);
            this.MinimizeBox = false;
            this.Name = "ACConfigurationEditor";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
            this.pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.stPanelForAC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBbtnLaunchAcEventViewer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnSearchConfig)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
