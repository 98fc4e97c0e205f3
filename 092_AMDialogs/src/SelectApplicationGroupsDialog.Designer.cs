namespace AM.Dialogs
{
    partial class SelectApplicationGroupsDialog
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.Views.Grid.GridView mainView;
        private DevExpress.XtraGrid.Columns.GridColumn nameColumn;
        private DevExpress.XtraGrid.GridControl groupsGrid;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraGrid.Columns.GridColumn addToRuleColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit checkBoxAddToRule;
        private DevExpress.XtraGrid.Columns.GridColumn allowUntrustedOwnerColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit checkBoxAllowUntrustedOwner;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox comboBoxUrmPolicy;
        private DevExpress.XtraGrid.Columns.GridColumn urmPolicyColumn;
        private DevExpress.XtraGrid.Columns.GridColumn makeAccessibleColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit checkBoxMakeAccessible;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnChildProcesses;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit checkBoxChildProcesses;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCommonDialogs;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit checkBoxCommonDialogs;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnInstallAsTrusted;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit checkBoxInstallAsTrustedOwner;
        private DevExpress.XtraLayout.LayoutControl lcSelectApplicationGroupsDialog;
        private DevExpress.XtraLayout.LayoutControlGroup lcGroupMain;
        private DevExpress.XtraLayout.LayoutControlItem groupsGriditem;
        private DevExpress.XtraLayout.LayoutControlItem cancelButtonitem;
        private DevExpress.XtraLayout.LayoutControlItem okButtonitem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem1;
        private AM.Controls.HelpButton helpButton;
        private DevExpress.XtraLayout.LayoutControlItem lcItemHelpButton;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSilentDeny;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit checkBoxSilentDeny;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnIgnoreEventFiltering;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit checkBoxIgnoreEventFiltering;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectApplicationGroupsDialog));
            this.mainView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.nameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.addToRuleColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.checkBoxAddToRule = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.urmPolicyColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.comboBoxUrmPolicy = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.makeAccessibleColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.checkBoxMakeAccessible = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.allowUntrustedOwnerColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.checkBoxAllowUntrustedOwner = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnChildProcesses = new DevExpress.XtraGrid.Columns.GridColumn();
            this.checkBoxChildProcesses = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnCommonDialogs = new DevExpress.XtraGrid.Columns.GridColumn();
            this.checkBoxCommonDialogs = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnInstallAsTrusted = new DevExpress.XtraGrid.Columns.GridColumn();
            this.checkBoxInstallAsTrustedOwner = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnSilentDeny = new DevExpress.XtraGrid.Columns.GridColumn();
            this.checkBoxSilentDeny = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.groupsGrid = new DevExpress.XtraGrid.GridControl();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.lcSelectApplicationGroupsDialog = new DevExpress.XtraLayout.LayoutControl();
            this.helpButton = new AM.Controls.HelpButton();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.lcGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.groupsGriditem = new DevExpress.XtraLayout.LayoutControlItem();
            this.cancelButtonitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.okButtonitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleLabelItem1 = new DevExpress.XtraLayout.SimpleLabelItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcItemHelpButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.gridColumnIgnoreEventFiltering = new DevExpress.XtraGrid.Columns.GridColumn();
            this.checkBoxIgnoreEventFiltering = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.mainView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxAddToRule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxUrmPolicy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxMakeAccessible)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxAllowUntrustedOwner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxChildProcesses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxCommonDialogs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxInstallAsTrustedOwner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxSilentDeny)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxIgnoreEventFiltering)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSelectApplicationGroupsDialog)).BeginInit();
            this.lcSelectApplicationGroupsDialog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lcGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupsGriditem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButtonitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButtonitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcItemHelpButton)).BeginInit();
            this.SuspendLayout();
            // 
            // mainView
            // 
            this.mainView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.mainView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mainView.Appearance.HeaderPanel.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.mainView.Appearance.HeaderPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.mainView.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.mainView.ColumnPanelRowHeight = 50;
            this.mainView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.nameColumn,
            this.addToRuleColumn,
            this.urmPolicyColumn,
            this.makeAccessibleColumn,
            this.allowUntrustedOwnerColumn,
            this.gridColumnChildProcesses,
            this.gridColumnCommonDialogs,
            this.gridColumnInstallAsTrusted,
            this.gridColumnSilentDeny,
            this.gridColumnIgnoreEventFiltering});
            this.mainView.GridControl = this.groupsGrid;
            this.mainView.Name = "mainView";
            this.mainView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.mainView.OptionsSelection.MultiSelect = true;
            this.mainView.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this.mainView.OptionsView.ShowGroupPanel = false;
            this.mainView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.mainView.OptionsView.ShowIndicator = false;
            this.mainView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.mainView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.mainView_RowCellStyle);
            this.mainView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.mainView_CustomRowCellEdit);
            this.mainView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainView_MouseDown);
            // 
            // nameColumn
            // 
            resources.ApplyResources(this.nameColumn, "nameColumn");
            this.nameColumn.FieldName = "Group";
            this.nameColumn.MinWidth = 120;
            this.nameColumn.Name = "nameColumn";
            this.nameColumn.OptionsColumn.AllowEdit = false;
            this.nameColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // addToRuleColumn
            // 
            resources.ApplyResources(this.addToRuleColumn, "addToRuleColumn");
            this.addToRuleColumn.ColumnEdit = this.checkBoxAddToRule;
            this.addToRuleColumn.FieldName = "AddToRule";
            this.addToRuleColumn.Name = "addToRuleColumn";
            this.addToRuleColumn.OptionsFilter.AllowFilter = false;
            this.addToRuleColumn.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            // 
            // checkBoxAddToRule
            // 
            resources.ApplyResources(this.checkBoxAddToRule, "checkBoxAddToRule");
            this.checkBoxAddToRule.Name = "checkBoxAddToRule";
            this.checkBoxAddToRule.EditValueChanged += new System.EventHandler(this.checkBoxAddToRule_EditValueChanged);
            // 
            // urmPolicyColumn
            // 
            resources.ApplyResources(this.urmPolicyColumn, "urmPolicyColumn");
            this.urmPolicyColumn.ColumnEdit = this.comboBoxUrmPolicy;
            this.urmPolicyColumn.FieldName = "UrmPolicy";
            this.urmPolicyColumn.MinWidth = 120;
            this.urmPolicyColumn.Name = "urmPolicyColumn";
            this.urmPolicyColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            // 
            // comboBoxUrmPolicy
            // 
            resources.ApplyResources(this.comboBoxUrmPolicy, "comboBoxUrmPolicy");
            this.comboBoxUrmPolicy.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxUrmPolicy.Buttons"))))});
            this.comboBoxUrmPolicy.Name = "comboBoxUrmPolicy";
            this.comboBoxUrmPolicy.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // makeAccessibleColumn
            // 
            resources.ApplyResources(this.makeAccessibleColumn, "makeAccessibleColumn");
            this.makeAccessibleColumn.ColumnEdit = this.checkBoxMakeAccessible;
            this.makeAccessibleColumn.FieldName = "MakeAccessible";
            this.makeAccessibleColumn.Name = "makeAccessibleColumn";
            // 
            // checkBoxMakeAccessible
            // 
            resources.ApplyResources(this.checkBoxMakeAccessible, "checkBoxMakeAccessible");
            this.checkBoxMakeAccessible.Name = "checkBoxMakeAccessible";
            this.checkBoxMakeAccessible.EditValueChanged += new System.EventHandler(this.checkBoxMakeAccessible_EditValueChanged);
            // 
            // allowUntrustedOwnerColumn
            // 
            resources.ApplyResources(this.allowUntrustedOwnerColumn, "allowUntrustedOwnerColumn");
            this.allowUntrustedOwnerColumn.ColumnEdit = this.checkBoxAllowUntrustedOwner;
            this.allowUntrustedOwnerColumn.FieldName = "AllowUntrustedOwner";
            this.allowUntrustedOwnerColumn.Name = "allowUntrustedOwnerColumn";
            this.allowUntrustedOwnerColumn.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            // 
            // checkBoxAllowUntrustedOwner
            // 
            resources.ApplyResources(this.checkBoxAllowUntrustedOwner, "checkBoxAllowUntrustedOwner");
            this.checkBoxAllowUntrustedOwner.Name = "checkBoxAllowUntrustedOwner";
            // 
            // gridColumnChildProcesses
            // 
            this.gridColumnChildProcesses.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnChildProcesses.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.gridColumnChildProcesses, "gridColumnChildProcesses");
            this.gridColumnChildProcesses.ColumnEdit = this.checkBoxChildProcesses;
            this.gridColumnChildProcesses.FieldName = "ApplyToChildProcesses";
            this.gridColumnChildProcesses.Name = "gridColumnChildProcesses";
            // 
            // checkBoxChildProcesses
            // 
            resources.ApplyResources(this.checkBoxChildProcesses, "checkBoxChildProcesses");
            this.checkBoxChildProcesses.Name = "checkBoxChildProcesses";
            this.checkBoxChildProcesses.EditValueChanged += new System.EventHandler(this.checkBoxChildProcesses_EditValueChanged);
            // 
            // gridColumnCommonDialogs
            // 
            this.gridColumnCommonDialogs.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnCommonDialogs.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.gridColumnCommonDialogs, "gridColumnCommonDialogs");
            this.gridColumnCommonDialogs.ColumnEdit = this.checkBoxCommonDialogs;
            this.gridColumnCommonDialogs.FieldName = "ApplyToCommonDialogs";
            this.gridColumnCommonDialogs.Name = "gridColumnCommonDialogs";
            // 
            // checkBoxCommonDialogs
            // 
            resources.ApplyResources(this.checkBoxCommonDialogs, "checkBoxCommonDialogs");
            this.checkBoxCommonDialogs.Name = "checkBoxCommonDialogs";
            this.checkBoxCommonDialogs.EditValueChanged += new System.EventHandler(this.checkBoxCommonDialogs_EditValueChanged);
            // 
            // gridColumnInstallAsTrusted
            // 
            this.gridColumnInstallAsTrusted.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnInstallAsTrusted.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.gridColumnInstallAsTrusted, "gridColumnInstallAsTrusted");
            this.gridColumnInstallAsTrusted.ColumnEdit = this.checkBoxInstallAsTrustedOwner;
            this.gridColumnInstallAsTrusted.FieldName = "InstallAsTrustedOwner";
            this.gridColumnInstallAsTrusted.Name = "gridColumnInstallAsTrusted";
            // 
            // checkBoxInstallAsTrustedOwner
            // 
            resources.ApplyResources(this.checkBoxInstallAsTrustedOwner, "checkBoxInstallAsTrustedOwner");
            this.checkBoxInstallAsTrustedOwner.Name = "checkBoxInstallAsTrustedOwner";
            this.checkBoxInstallAsTrustedOwner.EditValueChanged += new System.EventHandler(this.checkBoxInstallAsTrustedOwner_EditValueChanged);
            // 
            // gridColumnSilentDeny
            // 
            resources.ApplyResources(this.gridColumnSilentDeny, "gridColumnSilentDeny");
            this.gridColumnSilentDeny.ColumnEdit = this.checkBoxSilentDeny;
            this.gridColumnSilentDeny.FieldName = "GroupSilentDeny";
            this.gridColumnSilentDeny.Name = "gridColumnSilentDeny";
            this.gridColumnSilentDeny.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            // 
            // checkBoxSilentDeny
            // 
            resources.ApplyResources(this.checkBoxSilentDeny, "checkBoxSilentDeny");
            this.checkBoxSilentDeny.Name = "checkBoxSilentDeny";
            // 
            // gridColumnIgnoreEventFiltering
            // 
            resources.ApplyResources(this.gridColumnIgnoreEventFiltering, "gridColumnIgnoreEventFiltering");
            this.gridColumnIgnoreEventFiltering.ColumnEdit = this.checkBoxIgnoreEventFiltering;
            this.gridColumnIgnoreEventFiltering.FieldName = "IgnoreAuditEventFiltering";
            this.gridColumnIgnoreEventFiltering.Name = "gridColumnIgnoreEventFiltering";
            this.gridColumnIgnoreEventFiltering.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            // 
            // checkBoxIgnoreEventFiltering
            // 
            resources.ApplyResources(this.checkBoxIgnoreEventFiltering, "checkBoxIgnoreEventFiltering");
            this.checkBoxIgnoreEventFiltering.Name = "checkBoxIgnoreEventFiltering";
            // 
            // groupsGrid
            // 
            resources.ApplyResources(this.groupsGrid, "groupsGrid");
            this.groupsGrid.MainView = this.mainView;
            this.groupsGrid.Name = "groupsGrid";
            this.groupsGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.checkBoxAddToRule,
            this.checkBoxAllowUntrustedOwner,
            this.comboBoxUrmPolicy,
            this.checkBoxMakeAccessible,
            this.checkBoxChildProcesses,
            this.checkBoxCommonDialogs,
            this.checkBoxInstallAsTrustedOwner,
            this.checkBoxSilentDeny,
            this.checkBoxIgnoreEventFiltering});
            this.groupsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mainView});
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.AutoWidthInLayoutControl = true;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.StyleController = this.lcSelectApplicationGroupsDialog;
            // 
            // lcSelectApplicationGroupsDialog
            // 
            this.lcSelectApplicationGroupsDialog.AllowCustomization = false;
            this.lcSelectApplicationGroupsDialog.Controls.Add(this.helpButton);
            this.lcSelectApplicationGroupsDialog.Controls.Add(this.groupsGrid);
            this.lcSelectApplicationGroupsDialog.Controls.Add(this.cancelButton);
            this.lcSelectApplicationGroupsDialog.Controls.Add(this.okButton);
            resources.ApplyResources(this.lcSelectApplicationGroupsDialog, "lcSelectApplicationGroupsDialog");
            this.lcSelectApplicationGroupsDialog.Name = "lcSelectApplicationGroupsDialog";
            this.lcSelectApplicationGroupsDialog.Root = this.lcGroupMain;
            // 
            // helpButton
            // 
            this.helpButton.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.StyleController = this.lcSelectApplicationGroupsDialog;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.AutoWidthInLayoutControl = true;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.StyleController = this.lcSelectApplicationGroupsDialog;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // lcGroupMain
            // 
            this.lcGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.lcGroupMain.GroupBordersVisible = false;
            this.lcGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.groupsGriditem,
            this.cancelButtonitem,
            this.okButtonitem,
            this.simpleLabelItem1,
            this.emptySpaceItem1,
            this.lcItemHelpButton});
            this.lcGroupMain.Name = "lcGroupMain";
            this.lcGroupMain.Size = new System.Drawing.Size(984, 355);
            resources.ApplyResources(this.lcGroupMain, "lcGroupMain");
            this.lcGroupMain.TextVisible = false;
            // 
            // groupsGriditem
            // 
            this.groupsGriditem.Control = this.groupsGrid;
            resources.ApplyResources(this.groupsGriditem, "groupsGriditem");
            this.groupsGriditem.Location = new System.Drawing.Point(0, 30);
            this.groupsGriditem.Name = "groupsGriditem";
            this.groupsGriditem.Size = new System.Drawing.Size(964, 278);
            this.groupsGriditem.TextLocation = DevExpress.Utils.Locations.Right;
            this.groupsGriditem.TextSize = new System.Drawing.Size(0, 0);
            this.groupsGriditem.TextVisible = false;
            // 
            // cancelButtonitem
            // 
            this.cancelButtonitem.Control = this.cancelButton;
            this.cancelButtonitem.Location = new System.Drawing.Point(885, 308);
            this.cancelButtonitem.Name = "cancelButtonitem";
            this.cancelButtonitem.Size = new System.Drawing.Size(79, 27);
            this.cancelButtonitem.TextSize = new System.Drawing.Size(0, 0);
            this.cancelButtonitem.TextVisible = false;
            // 
            // okButtonitem
            // 
            this.okButtonitem.Control = this.okButton;
            this.okButtonitem.Location = new System.Drawing.Point(806, 308);
            this.okButtonitem.Name = "okButtonitem";
            this.okButtonitem.Size = new System.Drawing.Size(79, 27);
            this.okButtonitem.TextSize = new System.Drawing.Size(0, 0);
            this.okButtonitem.TextVisible = false;
            // 
            // simpleLabelItem1
            // 
            this.simpleLabelItem1.AllowHotTrack = false;
            this.simpleLabelItem1.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("simpleLabelItem1.AppearanceItemCaption.Font")));
            this.simpleLabelItem1.AppearanceItemCaption.Options.UseFont = true;
            this.simpleLabelItem1.Location = new System.Drawing.Point(0, 0);
            this.simpleLabelItem1.Name = "simpleLabelItem1";
            this.simpleLabelItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 8, 8, 8);
            this.simpleLabelItem1.Size = new System.Drawing.Size(936, 30);
            resources.ApplyResources(this.simpleLabelItem1, "simpleLabelItem1");
            this.simpleLabelItem1.TextSize = new System.Drawing.Size(264, 14);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 308);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(806, 27);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcItemHelpButton
            // 
            this.lcItemHelpButton.Control = this.helpButton;
            this.lcItemHelpButton.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
            this.lcItemHelpButton.Location = new System.Drawing.Point(936, 0);
            this.lcItemHelpButton.Name = "lcItemHelpButton";
            this.lcItemHelpButton.Size = new System.Drawing.Size(28, 30);
            resources.ApplyResources(this.lcItemHelpButton, "lcItemHelpButton");
            this.lcItemHelpButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcItemHelpButton.TextVisible = false;
            // 
            // SelectApplicationGroupsDialog
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.lcSelectApplicationGroupsDialog);
            this.Icon = DialogResources.Active_AppGroup_16;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectApplicationGroupsDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Load += new System.EventHandler(this.SelectApplicationGroupsDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.mainView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxAddToRule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxUrmPolicy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxMakeAccessible)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxAllowUntrustedOwner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxChildProcesses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxCommonDialogs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxInstallAsTrustedOwner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxSilentDeny)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxIgnoreEventFiltering)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSelectApplicationGroupsDialog)).EndInit();
            this.lcSelectApplicationGroupsDialog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lcGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupsGriditem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButtonitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButtonitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcItemHelpButton)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
