namespace MELRERO.Protect.Forms.SummaryViews
{
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    using MELRERO.UI.UserControls;

    partial class NixPatchCompositeDetails
    {
        private System.ComponentModel.IContainer components;

        private STLayoutControl pnlPatchDetails;
        private STLayoutControlGroup root;

        private CveGridView uxCves;

        private DevExpress.XtraLayout.LayoutControlItem lcCves;

        private NixPatchTraceGrid gdPatchTrace;
        private STGridView gvPatchTrace;
        private DevExpress.XtraEditors.PictureEdit pbImage;
        private STMemoEdit txtEvidence;
        private DevExpress.XtraLayout.LayoutControlItem lcPatchTrace;
        private STGridColumn colPackageName;
        private STGridColumn colExpectedVersion;
        private STGridColumn colVersionFound;
        private STGridColumn colExpectedRelease;
        private STGridColumn colReleaseFound;

        private NixNotificationDetails uxNotificationDetails;

        private DevExpress.XtraLayout.LayoutControlItem lcNotificationDetails;

        private STLabel lblConclusion;
        private DevExpress.XtraLayout.LayoutControlItem lcImage;

        private DevExpress.XtraLayout.LayoutControlItem lcEvidenceText;

        private DevExpress.XtraLayout.LayoutControlItem lcConclusion;
        private STTextBox txtPatchName;

        private DevExpress.XtraLayout.LayoutControlItem lcPatchName;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NixPatchCompositeDetails));
            this.uxCves = new CveGridView();
            this.pnlPatchDetails = new MELRERO.UI.UserControls.STLayoutControl();
            this.txtPatchName = new MELRERO.UI.UserControls.STTextBox();
            this.lblConclusion = new MELRERO.UI.UserControls.STLabel();
            this.uxNotificationDetails = new NixNotificationDetails();
            this.gdPatchTrace = new NixPatchTraceGrid();
            this.gvPatchTrace = new MELRERO.UI.UserControls.STGridView();
            this.colPackageName = new MELRERO.UI.UserControls.STGridColumn();
            this.colExpectedVersion = new MELRERO.UI.UserControls.STGridColumn();
            this.colVersionFound = new MELRERO.UI.UserControls.STGridColumn();
            this.colExpectedRelease = new MELRERO.UI.UserControls.STGridColumn();
            this.colReleaseFound = new MELRERO.UI.UserControls.STGridColumn();
            this.pbImage = new DevExpress.XtraEditors.PictureEdit();
            this.txtEvidence = new MELRERO.UI.UserControls.STMemoEdit();
            this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcNotificationDetails = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcPatchTrace = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcImage = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcEvidenceText = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCves = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcConclusion = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcPatchName = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPatchDetails)).BeginInit();
            this.pnlPatchDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdPatchTrace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPatchTrace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEvidence.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNotificationDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPatchTrace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEvidenceText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCves)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcConclusion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPatchName)).BeginInit();
            this.SuspendLayout();
            // 
            // uxCves
            // 
            resources.ApplyResources(this.uxCves, "uxCves");
            this.uxCves.Name = "uxCves";
            // 
            // pnlPatchDetails
            // 
            this.pnlPatchDetails.AllowCustomization = false;
            this.pnlPatchDetails.Controls.Add(this.txtPatchName);
            this.pnlPatchDetails.Controls.Add(this.lblConclusion);
            this.pnlPatchDetails.Controls.Add(this.uxNotificationDetails);
            this.pnlPatchDetails.Controls.Add(this.gdPatchTrace);
            this.pnlPatchDetails.Controls.Add(this.pbImage);
            this.pnlPatchDetails.Controls.Add(this.txtEvidence);
            this.pnlPatchDetails.Controls.Add(this.uxCves);
            resources.ApplyResources(this.pnlPatchDetails, "pnlPatchDetails");
            this.pnlPatchDetails.Name = "pnlPatchDetails";
            this.pnlPatchDetails.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2304, 252, 661, 798);
            this.pnlPatchDetails.Root = this.root;
            // 
            // txtPatchName
            // 
            resources.ApplyResources(this.txtPatchName, "txtPatchName");
            this.txtPatchName.MaxLength = 0;
            this.txtPatchName.Name = "txtPatchName";
            this.txtPatchName.StyleController = this.pnlPatchDetails;
            this.txtPatchName.UseSystemPasswordChar = false;
            // 
            // lblConclusion
            // 
            this.lblConclusion.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblConclusion.Appearance.FontStyleDelta")));
            this.lblConclusion.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblConclusion, "lblConclusion");
            this.lblConclusion.Name = "lblConclusion";
            this.lblConclusion.StyleController = this.pnlPatchDetails;
            // 
            // uxNotificationDetails
            // 
            resources.ApplyResources(this.uxNotificationDetails, "uxNotificationDetails");
            this.uxNotificationDetails.Name = "uxNotificationDetails";
            // 
            // gdPatchTrace
            // 
            resources.ApplyResources(this.gdPatchTrace, "gdPatchTrace");
            this.gdPatchTrace.MainView = this.gvPatchTrace;
            this.gdPatchTrace.Name = "gdPatchTrace";
            this.gdPatchTrace.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPatchTrace});
            // 
            // gvPatchTrace
            // 
            this.gvPatchTrace.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPackageName,
            this.colExpectedVersion,
            this.colVersionFound,
            this.colExpectedRelease,
            this.colReleaseFound});
            this.gvPatchTrace.GridControl = this.gdPatchTrace;
            this.gvPatchTrace.Name = "gvPatchTrace";
            this.gvPatchTrace.OptionsView.ColumnAutoWidth = false;
            this.gvPatchTrace.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Standard;
            this.gvPatchTrace.OptionsView.ShowGroupPanel = false;
            this.gvPatchTrace.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvPatchTrace.OptionsView.ShowIndicator = false;
            // 
            // colPackageName
            // 
            resources.ApplyResources(this.colPackageName, "colPackageName");
            this.colPackageName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colPackageName.Name = "colPackageName";
            this.colPackageName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // colExpectedVersion
            // 
            resources.ApplyResources(this.colExpectedVersion, "colExpectedVersion");
            this.colExpectedVersion.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colExpectedVersion.Name = "colExpectedVersion";
            this.colExpectedVersion.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // colVersionFound
            // 
            resources.ApplyResources(this.colVersionFound, "colVersionFound");
            this.colVersionFound.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colVersionFound.Name = "colVersionFound";
            this.colVersionFound.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // colExpectedRelease
            // 
            resources.ApplyResources(this.colExpectedRelease, "colExpectedRelease");
            this.colExpectedRelease.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colExpectedRelease.Name = "colExpectedRelease";
            this.colExpectedRelease.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // colReleaseFound
            // 
            resources.ApplyResources(this.colReleaseFound, "colReleaseFound");
            this.colReleaseFound.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colReleaseFound.Name = "colReleaseFound";
            this.colReleaseFound.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // pbImage
            // 
            resources.ApplyResources(this.pbImage, "pbImage");
            this.pbImage.Name = "pbImage";
            this.pbImage.Properties.AllowFocused = false;
            this.pbImage.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pbImage.Properties.Appearance.Options.UseBackColor = true;
            this.pbImage.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pbImage.Properties.PictureAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.pbImage.Properties.ShowMenu = false;
            this.pbImage.StyleController = this.pnlPatchDetails;
            // 
            // txtEvidence
            // 
            resources.ApplyResources(this.txtEvidence, "txtEvidence");
            this.txtEvidence.Name = "txtEvidence";
            this.txtEvidence.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtEvidence.Properties.ReadOnly = true;
            this.txtEvidence.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtEvidence.StyleController = this.pnlPatchDetails;
            // 
            // root
            // 
            resources.ApplyResources(this.root, "root");
            this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.root.GroupBordersVisible = false;
            this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcNotificationDetails,
            this.lcPatchTrace,
            this.lcImage,
            this.lcEvidenceText,
            this.lcCves,
            this.lcConclusion,
            this.lcPatchName});
            this.root.Name = "Root";
            this.root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.root.Size = new System.Drawing.Size(1011, 629);
            // 
            // lcNotificationDetails
            // 
            this.lcNotificationDetails.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lcNotificationDetails.AppearanceItemCaption.FontStyleDelta")));
            this.lcNotificationDetails.AppearanceItemCaption.Options.UseFont = true;
            this.lcNotificationDetails.Control = this.uxNotificationDetails;
            this.lcNotificationDetails.Location = new System.Drawing.Point(0, 0);
            this.lcNotificationDetails.Name = "lcNotificationDetails";
            this.lcNotificationDetails.Size = new System.Drawing.Size(481, 104);
            resources.ApplyResources(this.lcNotificationDetails, "lcNotificationDetails");
            this.lcNotificationDetails.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcNotificationDetails.TextSize = new System.Drawing.Size(0, 0);
            this.lcNotificationDetails.TextVisible = false;
            // 
            // lcPatchTrace
            // 
            this.lcPatchTrace.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lcPatchTrace.AppearanceItemCaption.FontStyleDelta")));
            this.lcPatchTrace.AppearanceItemCaption.Options.UseFont = true;
            this.lcPatchTrace.Control = this.gdPatchTrace;
            this.lcPatchTrace.Location = new System.Drawing.Point(0, 220);
            this.lcPatchTrace.Name = "lcPatchTrace";
            this.lcPatchTrace.Size = new System.Drawing.Size(1011, 409);
            resources.ApplyResources(this.lcPatchTrace, "lcPatchTrace");
            this.lcPatchTrace.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcPatchTrace.TextSize = new System.Drawing.Size(80, 13);
            // 
            // lcImage
            // 
            this.lcImage.Control = this.pbImage;
            this.lcImage.Location = new System.Drawing.Point(0, 170);
            this.lcImage.Name = "lcImage";
            this.lcImage.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 0, 0, 0);
            this.lcImage.Size = new System.Drawing.Size(58, 50);
            resources.ApplyResources(this.lcImage, "lcImage");
            this.lcImage.TextSize = new System.Drawing.Size(0, 0);
            this.lcImage.TextVisible = false;
            // 
            // lcEvidenceText
            // 
            this.lcEvidenceText.Control = this.txtEvidence;
            this.lcEvidenceText.Location = new System.Drawing.Point(58, 170);
            this.lcEvidenceText.Name = "lcEvidenceText";
            this.lcEvidenceText.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 10, 0, 0);
            this.lcEvidenceText.Size = new System.Drawing.Size(953, 50);
            this.lcEvidenceText.TextSize = new System.Drawing.Size(0, 0);
            this.lcEvidenceText.TextVisible = false;
            // 
            // lcCves
            // 
            this.lcCves.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lcCves.AppearanceItemCaption.FontStyleDelta")));
            this.lcCves.AppearanceItemCaption.Options.UseFont = true;
            this.lcCves.Control = this.uxCves;
            this.lcCves.Location = new System.Drawing.Point(481, 0);
            this.lcCves.Name = "lcCves";
            this.lcCves.Size = new System.Drawing.Size(530, 144);
            resources.ApplyResources(this.lcCves, "lcCves");
            this.lcCves.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcCves.TextSize = new System.Drawing.Size(0, 0);
            this.lcCves.TextVisible = false;
            // 
            // lcConclusion
            // 
            this.lcConclusion.Control = this.lblConclusion;
            this.lcConclusion.Location = new System.Drawing.Point(0, 144);
            this.lcConclusion.Name = "lcConclusion";
            this.lcConclusion.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 11, 2);
            this.lcConclusion.Size = new System.Drawing.Size(1011, 26);
            this.lcConclusion.TextSize = new System.Drawing.Size(0, 0);
            this.lcConclusion.TextVisible = false;
            // 
            // lcPatchName
            // 
            this.lcPatchName.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lcPatchName.AppearanceItemCaption.FontStyleDelta")));
            this.lcPatchName.AppearanceItemCaption.Options.UseFont = true;
            this.lcPatchName.Control = this.txtPatchName;
            this.lcPatchName.Location = new System.Drawing.Point(0, 104);
            this.lcPatchName.Name = "lcPatchName";
            this.lcPatchName.Size = new System.Drawing.Size(481, 40);
            resources.ApplyResources(this.lcPatchName, "lcPatchName");
            this.lcPatchName.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcPatchName.TextSize = new System.Drawing.Size(80, 13);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlPatchDetails);
            this.Name = "NixPatchCompositeDetails";
            ((System.ComponentModel.ISupportInitialize)(this.pnlPatchDetails)).EndInit();
            this.pnlPatchDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdPatchTrace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPatchTrace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEvidence.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNotificationDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPatchTrace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEvidenceText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCves)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcConclusion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPatchName)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
