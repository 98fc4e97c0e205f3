using DevExpress.XtraLayout;

using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Email
{
    partial class ReportConfiguration
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        System.ComponentModel.IContainer components = null;
        STLabel description;
        ContactList recipients;
        STLayoutControl pnlReportConfiguration;
        STLayoutControlGroup grpReportConfiguration;
        LayoutControlItem lcRecipients;
        LayoutControlItem lcDescription;
        private SplitterItem splitter;
        private ReportGrid gdReports;
        private STGridView gvReports;
        private STGridColumn colReports;
        private STGridColumn colRecipients;
        private LayoutControlItem lcReports;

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

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportConfiguration));
            this.description = new STLabel();
            this.pnlReportConfiguration = new STLayoutControl();
            this.gdReports = new MELRERO.Protect.Forms.Email.ReportGrid();
            this.gvReports = new STGridView();
            this.colReports = new STGridColumn();
            this.colRecipients = new STGridColumn();
            this.recipients = new ContactList();
            this.grpReportConfiguration = new STLayoutControlGroup();
            this.lcRecipients = new LayoutControlItem();
            this.lcDescription = new LayoutControlItem();
            this.splitter = new SplitterItem();
            this.lcReports = new LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlReportConfiguration)).BeginInit();
            this.pnlReportConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdReports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvReports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpReportConfiguration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRecipients)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcReports)).BeginInit();
            this.SuspendLayout();
            // 
            // description
            // 
            this.description.Appearance.Options.UseTextOptions = true;
            this.description.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(this.description, "description");
            this.description.Name = "description";
            this.description.StyleController = this.pnlReportConfiguration;
            // 
            // pnlReportConfiguration
            // 
            this.pnlReportConfiguration.AllowCustomization = false;
            this.pnlReportConfiguration.Controls.Add(this.gdReports);
            this.pnlReportConfiguration.Controls.Add(this.description);
            this.pnlReportConfiguration.Controls.Add(this.recipients);
            resources.ApplyResources(this.pnlReportConfiguration, "pnlReportConfiguration");
            this.pnlReportConfiguration.Name = "pnlReportConfiguration";
            this.pnlReportConfiguration.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1096, 244, 530, 686);
            this.pnlReportConfiguration.Root = this.grpReportConfiguration;
            // 
            // gdReports
            // 
            resources.ApplyResources(this.gdReports, "gdReports");
            this.gdReports.MainView = this.gvReports;
            this.gdReports.Name = "gdReports";
            this.gdReports.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvReports});
            // 
            // gvReports
            // 
            this.gvReports.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colReports,
            this.colRecipients});
            this.gvReports.GridControl = this.gdReports;
            this.gvReports.Name = "gvReports";
            this.gvReports.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colReports, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvReports.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.GvReportsCustomDrawCell);
            this.gvReports.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.GvReportsCustomDrawGroupRow);
            // 
            // colReports
            // 
            resources.ApplyResources(this.colReports, "colReports");
            this.colReports.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colReports.Name = "colReports";
            this.colReports.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colRecipients
            // 
            resources.ApplyResources(this.colRecipients, "colRecipients");
            this.colRecipients.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colRecipients.Name = "colRecipients";
            this.colRecipients.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // recipients
            // 
            resources.ApplyResources(this.recipients, "recipients");
            this.recipients.Name = "recipients";
            this.recipients.NewGroupVisible = false;
            this.recipients.SimpleContactListMode = false;
            this.recipients.SelectAllClick += new System.EventHandler(this.RecipientsSelectAllClick);
            this.recipients.UncheckAllClick += new System.EventHandler(this.RecipientsUncheckAllClick);
            // 
            // grpReportConfiguration
            // 
            resources.ApplyResources(this.grpReportConfiguration, "grpReportConfiguration");
            this.grpReportConfiguration.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.grpReportConfiguration.GroupBordersVisible = false;
            this.grpReportConfiguration.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcRecipients,
            this.lcDescription,
            this.splitter,
            this.lcReports});
            this.grpReportConfiguration.Name = "Root";
            this.grpReportConfiguration.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.grpReportConfiguration.Size = new System.Drawing.Size(887, 496);
            this.grpReportConfiguration.TextVisible = false;
            // 
            // lcRecipients
            // 
            this.lcRecipients.Control = this.recipients;
            this.lcRecipients.Location = new System.Drawing.Point(0, 280);
            this.lcRecipients.Name = "lcRecipients";
            this.lcRecipients.Size = new System.Drawing.Size(887, 216);
            this.lcRecipients.TextSize = new System.Drawing.Size(0, 0);
            this.lcRecipients.TextVisible = false;
            // 
            // lcDescription
            // 
            this.lcDescription.Control = this.description;
            this.lcDescription.Location = new System.Drawing.Point(0, 253);
            this.lcDescription.Name = "lcDescription";
            this.lcDescription.Size = new System.Drawing.Size(887, 27);
            this.lcDescription.TextSize = new System.Drawing.Size(0, 0);
            this.lcDescription.TextVisible = false;
            // 
            // splitter
            // 
            this.splitter.AllowHotTrack = true;
            this.splitter.Location = new System.Drawing.Point(0, 248);
            this.splitter.Name = "splitter";
            this.splitter.ShowSplitGlyph = DevExpress.Utils.DefaultBoolean.True;
            this.splitter.Size = new System.Drawing.Size(887, 5);
            // 
            // lcReports
            // 
            this.lcReports.Control = this.gdReports;
            this.lcReports.Location = new System.Drawing.Point(0, 0);
            this.lcReports.Name = "lcReports";
            this.lcReports.Size = new System.Drawing.Size(887, 248);
            resources.ApplyResources(this.lcReports, "lcReports");
            this.lcReports.TextLocation = DevExpress.Utils.Locations.Right;
            this.lcReports.TextSize = new System.Drawing.Size(179, 13);
            // 
            // ReportConfiguration
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlReportConfiguration);
            this.Name = "ReportConfiguration";
            ((System.ComponentModel.ISupportInitialize)(this.pnlReportConfiguration)).EndInit();
            this.pnlReportConfiguration.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gdReports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvReports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpReportConfiguration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRecipients)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcReports)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
