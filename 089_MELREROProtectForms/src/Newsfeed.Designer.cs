namespace MELRERO.Protect.Forms
{
    partial class Newsfeed
    {
        private MELRERO.UI.UserControls.STLinkLabel lnkHeader;
        private MELRERO.UI.UserControls.STRichTextBox txtDescription;
        private MELRERO.UI.UserControls.STLayoutControl pnlBackground;
        private MELRERO.UI.UserControls.STLayoutControlGroup root;
        private DevExpress.XtraLayout.LayoutControlItem lcHeader;
        private DevExpress.XtraLayout.LayoutControlItem lcDescription;
        private MELRERO.UI.UserControls.STSimpleButton btnNewer;
        private MELRERO.UI.UserControls.STSimpleButton btnOlder;
        private DevExpress.XtraLayout.LayoutControlItem lcOlder;
        private DevExpress.XtraLayout.LayoutControlItem lcNewer;
        private MELRERO.UI.UserControls.STLabel lblTimestamp;
        private DevExpress.XtraLayout.LayoutControlItem lcTimestamp;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Newsfeed));
            this.lnkHeader = new MELRERO.UI.UserControls.STLinkLabel();
            this.pnlBackground = new MELRERO.UI.UserControls.STLayoutControl();
            this.lblTimestamp = new MELRERO.UI.UserControls.STLabel();
            this.btnNewer = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnOlder = new MELRERO.UI.UserControls.STSimpleButton();
            this.txtDescription = new MELRERO.UI.UserControls.STRichTextBox();
            this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcHeader = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcDescription = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcOlder = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcNewer = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTimestamp = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.lnkHeader.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOlder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNewer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTimestamp)).BeginInit();
            this.SuspendLayout();
            // 
            // lnkHeader
            // 
            this.lnkHeader.CausesValidation = false;
            this.lnkHeader.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lnkHeader, "lnkHeader");
            this.lnkHeader.Name = "lnkHeader";
            this.lnkHeader.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("lnkHeader.Properties.Appearance.FontSizeDelta")));
            this.lnkHeader.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lnkHeader.Properties.Appearance.FontStyleDelta")));
            this.lnkHeader.Properties.Appearance.Options.UseFont = true;
            this.lnkHeader.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lnkHeader.Properties.ReadOnly = true;
            this.lnkHeader.StyleController = this.pnlBackground;
            this.lnkHeader.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.LnkHeaderLinkClicked);
            // 
            // pnlBackground
            // 
            this.pnlBackground.AllowCustomization = false;
            this.pnlBackground.Controls.Add(this.lblTimestamp);
            this.pnlBackground.Controls.Add(this.btnNewer);
            this.pnlBackground.Controls.Add(this.btnOlder);
            this.pnlBackground.Controls.Add(this.txtDescription);
            this.pnlBackground.Controls.Add(this.lnkHeader);
            resources.ApplyResources(this.pnlBackground, "pnlBackground");
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1588, 327, 250, 350);
            this.pnlBackground.Root = this.root;
            // 
            // lblTimestamp
            // 
            resources.ApplyResources(this.lblTimestamp, "lblTimestamp");
            this.lblTimestamp.Name = "lblTimestamp";
            this.lblTimestamp.StyleController = this.pnlBackground;
            // 
            // btnNewer
            // 
            this.btnNewer.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnNewer, "btnNewer");
            this.btnNewer.Name = "btnNewer";
            this.btnNewer.StyleController = this.pnlBackground;
            this.btnNewer.Click += new System.EventHandler(this.NewerClicked);
            // 
            // btnOlder
            // 
            this.btnOlder.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnOlder, "btnOlder");
            this.btnOlder.Name = "btnOlder";
            this.btnOlder.StyleController = this.pnlBackground;
            this.btnOlder.Click += new System.EventHandler(this.OlderClicked);
            // 
            // txtDescription
            // 
            this.txtDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ReadOnly = true;
            this.txtDescription.ShowSelectionMargin = true;
            // 
            // root
            // 
            resources.ApplyResources(this.root, "root");
            this.root.GroupBordersVisible = false;
            this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcHeader,
            this.lcDescription,
            this.lcOlder,
            this.lcNewer,
            this.lcTimestamp});
            this.root.Name = "Root";
            this.root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.root.Size = new System.Drawing.Size(683, 539);
            this.root.TextVisible = false;
            // 
            // lcHeader
            // 
            this.lcHeader.Control = this.lnkHeader;
            this.lcHeader.Location = new System.Drawing.Point(0, 0);
            this.lcHeader.Name = "lcHeader";
            this.lcHeader.Size = new System.Drawing.Size(683, 28);
            this.lcHeader.TextSize = new System.Drawing.Size(0, 0);
            this.lcHeader.TextVisible = false;
            // 
            // lcDescription
            // 
            this.lcDescription.BestFitWeight = 10000000;
            this.lcDescription.Control = this.txtDescription;
            this.lcDescription.Location = new System.Drawing.Point(0, 55);
            this.lcDescription.MinSize = new System.Drawing.Size(644, 484);
            this.lcDescription.Name = "lcDescription";
            this.lcDescription.Size = new System.Drawing.Size(683, 484);
            this.lcDescription.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lcDescription.TextSize = new System.Drawing.Size(0, 0);
            this.lcDescription.TextVisible = false;
            // 
            // lcOlder
            // 
            this.lcOlder.Control = this.btnOlder;
            this.lcOlder.Location = new System.Drawing.Point(0, 28);
            this.lcOlder.Name = "lcOlder";
            this.lcOlder.Size = new System.Drawing.Size(79, 27);
            this.lcOlder.TextSize = new System.Drawing.Size(0, 0);
            this.lcOlder.TextVisible = false;
            // 
            // lcNewer
            // 
            this.lcNewer.Control = this.btnNewer;
            this.lcNewer.Location = new System.Drawing.Point(79, 28);
            this.lcNewer.Name = "lcNewer";
            this.lcNewer.Size = new System.Drawing.Size(79, 27);
            this.lcNewer.TextSize = new System.Drawing.Size(0, 0);
            this.lcNewer.TextVisible = false;
            // 
            // lcTimestamp
            // 
            this.lcTimestamp.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcTimestamp.Control = this.lblTimestamp;
            resources.ApplyResources(this.lcTimestamp, "lcTimestamp");
            this.lcTimestamp.Location = new System.Drawing.Point(158, 28);
            this.lcTimestamp.Name = "lcTimestamp";
            this.lcTimestamp.Size = new System.Drawing.Size(525, 27);
            this.lcTimestamp.TextSize = new System.Drawing.Size(0, 0);
            this.lcTimestamp.TextVisible = false;
            // 
            // Newsfeed
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlBackground);
            this.Name = "Newsfeed";
            ((System.ComponentModel.ISupportInitialize)(this.lnkHeader.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
            this.pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOlder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNewer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTimestamp)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
