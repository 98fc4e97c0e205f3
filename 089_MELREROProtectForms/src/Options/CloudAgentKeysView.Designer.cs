using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Options
{
    public sealed partial class CloudAgentKeysView : STUserControl
    {
        private System.ComponentModel.IContainer components;

        private CloudAgentKeyItemGrid gdKeys;
        private STGridView gvKeys;
        private STGridColumn colConsoleName;
        private STGridColumn colAgentKey;
        private STGridColumn colConsoleVersion;
        private STGridColumn colPolicy;
        private STGridColumn colStatus;
        private STGridColumn colCreatedBy;

        private STLayoutControl pnlCloudEnrollmentView;
        private STLayoutControlGroup grpKeys;
        private DevExpress.XtraLayout.LayoutControlItem lcKeys;

        private STLabel lblTitle;
        private DevExpress.XtraLayout.LayoutControlItem lcTitle;

        private STLabel lblInstruction;
        private DevExpress.XtraLayout.LayoutControlItem lcInstruction;
        private STSimpleButton btnDelete;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnDelete;
        private DevExpress.Utils.DefaultToolTipController ttc;
        private WhiteoutSpinner spinner;
        private STGridColumn colExpirationDate;
        private STSimpleButton btnNewKey;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnNewKey;
        private STSimpleButton btnCopyKey;
        private DevExpress.XtraLayout.LayoutControlItem lcCopyKey;
        private STGridColumn colAssignedGroup;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CloudAgentKeysView));
            this.gdKeys = new MELRERO.Protect.Forms.Options.CloudAgentKeyItemGrid();
            this.gvKeys = new MELRERO.UI.UserControls.STGridView();
            this.colAgentKey = new MELRERO.UI.UserControls.STGridColumn();
            this.colConsoleName = new MELRERO.UI.UserControls.STGridColumn();
            this.colConsoleVersion = new MELRERO.UI.UserControls.STGridColumn();
            this.colPolicy = new MELRERO.UI.UserControls.STGridColumn();
            this.colStatus = new MELRERO.UI.UserControls.STGridColumn();
            this.colCreatedBy = new MELRERO.UI.UserControls.STGridColumn();
            this.colExpirationDate = new MELRERO.UI.UserControls.STGridColumn();
            this.pnlCloudEnrollmentView = new MELRERO.UI.UserControls.STLayoutControl();
            this.btnCopyKey = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnNewKey = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnDelete = new MELRERO.UI.UserControls.STSimpleButton();
            this.lblInstruction = new MELRERO.UI.UserControls.STLabel();
            this.lblTitle = new MELRERO.UI.UserControls.STLabel();
            this.grpKeys = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcKeys = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTitle = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcInstruction = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnDelete = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnNewKey = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCopyKey = new DevExpress.XtraLayout.LayoutControlItem();
            this.ttc = new DevExpress.Utils.DefaultToolTipController(this.components);
            this.spinner = new MELRERO.UI.UserControls.WhiteoutSpinner();
            this.colAssignedGroup = new MELRERO.UI.UserControls.STGridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gdKeys)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvKeys)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCloudEnrollmentView)).BeginInit();
            this.pnlCloudEnrollmentView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpKeys)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcKeys)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcInstruction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnNewKey)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCopyKey)).BeginInit();
            this.SuspendLayout();
            // 
            // gdKeys
            // 
            resources.ApplyResources(this.gdKeys, "gdKeys");
            this.gdKeys.MainView = this.gvKeys;
            this.gdKeys.Name = "gdKeys";
            this.gdKeys.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvKeys});
            // 
            // gvKeys
            // 
            this.gvKeys.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAgentKey,
            this.colConsoleName,
            this.colConsoleVersion,
            this.colPolicy,
            this.colStatus,
            this.colAssignedGroup,
            this.colCreatedBy,
            this.colExpirationDate});
            this.gvKeys.GridControl = this.gdKeys;
            this.gvKeys.Name = "gvKeys";
            this.gvKeys.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colAgentKey, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvKeys.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.GvConsolesSelectionChanged);
            // 
            // colAgentKey
            // 
            resources.ApplyResources(this.colAgentKey, "colAgentKey");
            this.colAgentKey.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Default;
            this.colAgentKey.ImagePadding = 3;
            this.colAgentKey.Name = "colAgentKey";
            this.colAgentKey.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colAgentKey.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAgentKey.OptionsColumn.ShowInCustomizationForm = false;
            this.colAgentKey.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            // 
            // colConsoleName
            // 
            resources.ApplyResources(this.colConsoleName, "colConsoleName");
            this.colConsoleName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Default;
            this.colConsoleName.ImagePadding = 3;
            this.colConsoleName.Name = "colConsoleName";
            this.colConsoleName.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            // 
            // colConsoleVersion
            // 
            resources.ApplyResources(this.colConsoleVersion, "colConsoleVersion");
            this.colConsoleVersion.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Default;
            this.colConsoleVersion.ImagePadding = 3;
            this.colConsoleVersion.Name = "colConsoleVersion";
            this.colConsoleVersion.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            // 
            // colPolicy
            // 
            resources.ApplyResources(this.colPolicy, "colPolicy");
            this.colPolicy.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Default;
            this.colPolicy.ImagePadding = 3;
            this.colPolicy.Name = "colPolicy";
            this.colPolicy.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            // 
            // colStatus
            // 
            resources.ApplyResources(this.colStatus, "colStatus");
            this.colStatus.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Default;
            this.colStatus.ImagePadding = 3;
            this.colStatus.Name = "colStatus";
            this.colStatus.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            // 
            // colCreatedBy
            // 
            resources.ApplyResources(this.colCreatedBy, "colCreatedBy");
            this.colCreatedBy.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Default;
            this.colCreatedBy.ImagePadding = 3;
            this.colCreatedBy.Name = "colCreatedBy";
            this.colCreatedBy.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            // 
            // colExpirationDate
            // 
            resources.ApplyResources(this.colExpirationDate, "colExpirationDate");
            this.colExpirationDate.DisplayFormat.FormatString = "d";
            this.colExpirationDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colExpirationDate.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Default;
            this.colExpirationDate.ImagePadding = 3;
            this.colExpirationDate.Name = "colExpirationDate";
            this.colExpirationDate.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            // 
            // pnlCloudEnrollmentView
            // 
            this.pnlCloudEnrollmentView.AllowCustomization = false;
            this.pnlCloudEnrollmentView.Controls.Add(this.btnCopyKey);
            this.pnlCloudEnrollmentView.Controls.Add(this.btnNewKey);
            this.pnlCloudEnrollmentView.Controls.Add(this.btnDelete);
            this.pnlCloudEnrollmentView.Controls.Add(this.lblInstruction);
            this.pnlCloudEnrollmentView.Controls.Add(this.lblTitle);
            this.pnlCloudEnrollmentView.Controls.Add(this.gdKeys);
            resources.ApplyResources(this.pnlCloudEnrollmentView, "pnlCloudEnrollmentView");
            this.pnlCloudEnrollmentView.Name = "pnlCloudEnrollmentView";
            this.pnlCloudEnrollmentView.Root = this.grpKeys;
            // 
            // btnCopyKey
            // 
            this.btnCopyKey.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnCopyKey, "btnCopyKey");
            this.btnCopyKey.Name = "btnCopyKey";
            this.btnCopyKey.StyleController = this.pnlCloudEnrollmentView;
            this.btnCopyKey.Click += new System.EventHandler(this.BtnCopyKeyClick);
            // 
            // btnNewKey
            // 
            this.btnNewKey.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnNewKey, "btnNewKey");
            this.btnNewKey.Name = "btnNewKey";
            this.btnNewKey.StyleController = this.pnlCloudEnrollmentView;
            this.btnNewKey.Click += new System.EventHandler(this.BtnNewKeyClick);
            // 
            // btnDelete
            // 
            this.btnDelete.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.StyleController = this.pnlCloudEnrollmentView;
            this.btnDelete.Click += new System.EventHandler(this.BtnDeleteClick);
            // 
            // lblInstruction
            // 
            resources.ApplyResources(this.lblInstruction, "lblInstruction");
            this.lblInstruction.Name = "lblInstruction";
            this.lblInstruction.StyleController = this.pnlCloudEnrollmentView;
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblTitle.Appearance.FontStyleDelta")));
            this.lblTitle.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.StyleController = this.pnlCloudEnrollmentView;
            // 
            // grpKeys
            // 
            resources.ApplyResources(this.grpKeys, "grpKeys");
            this.grpKeys.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.grpKeys.GroupBordersVisible = false;
            this.grpKeys.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcKeys,
            this.lcTitle,
            this.lcInstruction,
            this.lcBtnDelete,
            this.lcBtnNewKey,
            this.lcCopyKey});
            this.grpKeys.Name = "grpKeys";
            this.grpKeys.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.grpKeys.Size = new System.Drawing.Size(850, 518);
            this.grpKeys.TextVisible = false;
            // 
            // lcKeys
            // 
            this.lcKeys.Control = this.gdKeys;
            this.lcKeys.Location = new System.Drawing.Point(0, 60);
            this.lcKeys.Name = "lcKeys";
            this.lcKeys.Size = new System.Drawing.Size(850, 458);
            resources.ApplyResources(this.lcKeys, "lcKeys");
            this.lcKeys.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcKeys.TextSize = new System.Drawing.Size(0, 0);
            this.lcKeys.TextVisible = false;
            // 
            // lcTitle
            // 
            this.lcTitle.Control = this.lblTitle;
            this.lcTitle.Location = new System.Drawing.Point(0, 0);
            this.lcTitle.Name = "lcTitle";
            this.lcTitle.Size = new System.Drawing.Size(850, 17);
            this.lcTitle.TextSize = new System.Drawing.Size(0, 0);
            this.lcTitle.TextVisible = false;
            // 
            // lcInstruction
            // 
            this.lcInstruction.Control = this.lblInstruction;
            this.lcInstruction.Location = new System.Drawing.Point(0, 17);
            this.lcInstruction.Name = "lcInstruction";
            this.lcInstruction.Size = new System.Drawing.Size(519, 43);
            this.lcInstruction.TextSize = new System.Drawing.Size(0, 0);
            this.lcInstruction.TextVisible = false;
            // 
            // lcBtnDelete
            // 
            this.lcBtnDelete.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lcBtnDelete.Control = this.btnDelete;
            resources.ApplyResources(this.lcBtnDelete, "lcBtnDelete");
            this.lcBtnDelete.Location = new System.Drawing.Point(713, 17);
            this.lcBtnDelete.Name = "lcBtnDelete";
            this.lcBtnDelete.Size = new System.Drawing.Size(137, 43);
            this.lcBtnDelete.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnDelete.TextVisible = false;
            // 
            // lcBtnNewKey
            // 
            this.lcBtnNewKey.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lcBtnNewKey.Control = this.btnNewKey;
            resources.ApplyResources(this.lcBtnNewKey, "lcBtnNewKey");
            this.lcBtnNewKey.Location = new System.Drawing.Point(519, 17);
            this.lcBtnNewKey.Name = "lcBtnNewKey";
            this.lcBtnNewKey.Size = new System.Drawing.Size(79, 43);
            this.lcBtnNewKey.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnNewKey.TextVisible = false;
            // 
            // lcCopyKey
            // 
            this.lcCopyKey.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lcCopyKey.Control = this.btnCopyKey;
            resources.ApplyResources(this.lcCopyKey, "lcCopyKey");
            this.lcCopyKey.Location = new System.Drawing.Point(598, 17);
            this.lcCopyKey.Name = "lcCopyKey";
            this.lcCopyKey.Size = new System.Drawing.Size(115, 43);
            this.lcCopyKey.TextSize = new System.Drawing.Size(0, 0);
            this.lcCopyKey.TextVisible = false;
            // 
            // ttc
            // 
            this.ttc.SetAllowHtmlText(this.spinner, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("spinner.AllowHtmlText"))));
            // 
            // spinner
            // 
            resources.ApplyResources(this.spinner, "spinner");
            this.spinner.Name = "spinner";
            // 
            // colAssignedGroup
            // 
            resources.ApplyResources(this.colAssignedGroup, "colAssignedGroup");
            this.colAssignedGroup.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Default;
            this.colAssignedGroup.ImagePadding = 3;
            this.colAssignedGroup.Name = "colAssignedGroup";
            this.colAssignedGroup.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            // 
            // CloudAgentKeysView
            // 
            this.ttc.SetAllowHtmlText(this, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("$this.AllowHtmlText"))));
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlCloudEnrollmentView);
            this.Controls.Add(this.spinner);
            this.Name = "CloudAgentKeysView";
            ((System.ComponentModel.ISupportInitialize)(this.gdKeys)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvKeys)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCloudEnrollmentView)).EndInit();
            this.pnlCloudEnrollmentView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpKeys)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcKeys)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcInstruction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnNewKey)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCopyKey)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
