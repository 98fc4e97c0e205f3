namespace AMConsole.Views
{
    partial class CustomSettingsView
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomSettingsView));
            this.pnlRootLayout = new DevExpress.XtraLayout.LayoutControl();
            this.settingDescriptionTextBox = new DevExpress.XtraEditors.MemoEdit();
            this.customSettingsGrid = new DevExpress.XtraGrid.GridControl();
            this.customSettingsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.nameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.valueColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lcRootLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciCustomSettingsGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciSettingDescriptionTextBox = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRootLayout)).BeginInit();
            this.pnlRootLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.settingDescriptionTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customSettingsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customSettingsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRootLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCustomSettingsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSettingDescriptionTextBox)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlRootLayout
            // 
            this.pnlRootLayout.AllowCustomization = false;
            resources.ApplyResources(this.pnlRootLayout, "pnlRootLayout");
            this.pnlRootLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlRootLayout.Controls.Add(this.settingDescriptionTextBox);
            this.pnlRootLayout.Controls.Add(this.customSettingsGrid);
            this.pnlRootLayout.Name = "pnlRootLayout";
            this.pnlRootLayout.Root = this.lcRootLayoutGroup;
            // 
            // settingDescriptionTextBox
            // 
            resources.ApplyResources(this.settingDescriptionTextBox, "settingDescriptionTextBox");
            this.settingDescriptionTextBox.Name = "settingDescriptionTextBox";
            this.settingDescriptionTextBox.Properties.ReadOnly = true;
            this.settingDescriptionTextBox.StyleController = this.pnlRootLayout;
            this.settingDescriptionTextBox.TabStop = false;
            // 
            // customSettingsGrid
            // 
            resources.ApplyResources(this.customSettingsGrid, "customSettingsGrid");
            this.customSettingsGrid.MainView = this.customSettingsGridView;
            this.customSettingsGrid.Name = "customSettingsGrid";
            this.customSettingsGrid.TabStop = false;
            this.customSettingsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.customSettingsGridView});
            this.customSettingsGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CustomSettingsGridControlKeyDown);
            this.customSettingsGrid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CustomSettingsGridControlKeyUp);
            this.customSettingsGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CustomSettingsGridControlMouseUp);
            // 
            // customSettingsGridView
            // 
            this.customSettingsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.nameColumn,
            this.valueColumn});
            this.customSettingsGridView.GridControl = this.customSettingsGrid;
            this.customSettingsGridView.Name = "customSettingsGridView";
            this.customSettingsGridView.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.customSettingsGridView.OptionsCustomization.AllowColumnMoving = false;
            this.customSettingsGridView.OptionsCustomization.AllowFilter = false;
            this.customSettingsGridView.OptionsCustomization.AllowGroup = false;
            this.customSettingsGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.customSettingsGridView.OptionsFilter.AllowColumnMRUFilterList = false;
            this.customSettingsGridView.OptionsFind.AllowFindPanel = false;
            this.customSettingsGridView.OptionsMenu.EnableColumnMenu = false;
            this.customSettingsGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.customSettingsGridView.OptionsNavigation.AutoFocusNewRow = true;
            this.customSettingsGridView.OptionsSelection.MultiSelect = true;
            this.customSettingsGridView.OptionsSelection.UseIndicatorForSelection = false;
            this.customSettingsGridView.OptionsView.ShowGroupPanel = false;
            this.customSettingsGridView.OptionsView.ShowIndicator = false;
            this.customSettingsGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.nameColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.customSettingsGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.CustomSettingsGridViewSelectionChanged);
            // 
            // nameColumn
            // 
            resources.ApplyResources(this.nameColumn, "nameColumn");
            this.nameColumn.FieldName = "Name";
            this.nameColumn.Name = "nameColumn";
            this.nameColumn.OptionsColumn.AllowEdit = false;
            this.nameColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // valueColumn
            // 
            resources.ApplyResources(this.valueColumn, "valueColumn");
            this.valueColumn.FieldName = "Value";
            this.valueColumn.Name = "valueColumn";
            this.valueColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // lcRootLayoutGroup
            // 
            this.lcRootLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.lcRootLayoutGroup.GroupBordersVisible = false;
            this.lcRootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciCustomSettingsGrid,
            this.lciSettingDescriptionTextBox});
            this.lcRootLayoutGroup.Name = "lcRootLayoutGroup";
            this.lcRootLayoutGroup.Size = new System.Drawing.Size(646, 393);
            resources.ApplyResources(this.lcRootLayoutGroup, "lcRootLayoutGroup");
            this.lcRootLayoutGroup.TextVisible = false;
            // 
            // lciCustomSettingsGrid
            // 
            this.lciCustomSettingsGrid.Control = this.customSettingsGrid;
            this.lciCustomSettingsGrid.Location = new System.Drawing.Point(0, 0);
            this.lciCustomSettingsGrid.Name = "lciCustomSettingsGrid";
            this.lciCustomSettingsGrid.Size = new System.Drawing.Size(626, 296);
            resources.ApplyResources(this.lciCustomSettingsGrid, "lciCustomSettingsGrid");
            this.lciCustomSettingsGrid.TextSize = new System.Drawing.Size(0, 0);
            this.lciCustomSettingsGrid.TextVisible = false;
            // 
            // lciSettingDescriptionTextBox
            // 
            this.lciSettingDescriptionTextBox.Control = this.settingDescriptionTextBox;
            this.lciSettingDescriptionTextBox.Location = new System.Drawing.Point(0, 296);
            this.lciSettingDescriptionTextBox.Name = "lciSettingDescriptionTextBox";
            this.lciSettingDescriptionTextBox.Size = new System.Drawing.Size(626, 77);
            resources.ApplyResources(this.lciSettingDescriptionTextBox, "lciSettingDescriptionTextBox");
            this.lciSettingDescriptionTextBox.TextSize = new System.Drawing.Size(0, 0);
            this.lciSettingDescriptionTextBox.TextVisible = false;
            // 
            // CustomSettingsView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlRootLayout);
            this.Name = "CustomSettingsView";
            this.Load += new System.EventHandler(this.ViewLoad);
            ((System.ComponentModel.ISupportInitialize)(this.pnlRootLayout)).EndInit();
            this.pnlRootLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.settingDescriptionTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customSettingsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customSettingsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRootLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCustomSettingsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSettingDescriptionTextBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl pnlRootLayout;
        private DevExpress.XtraLayout.LayoutControlGroup lcRootLayoutGroup;
        private DevExpress.XtraGrid.GridControl customSettingsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView customSettingsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn nameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn valueColumn;
        private DevExpress.XtraLayout.LayoutControlItem lciCustomSettingsGrid;
        private DevExpress.XtraEditors.MemoEdit settingDescriptionTextBox;
        private DevExpress.XtraLayout.LayoutControlItem lciSettingDescriptionTextBox;
    }
}
