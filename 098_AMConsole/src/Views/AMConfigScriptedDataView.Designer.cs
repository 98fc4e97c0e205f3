namespace AMConsole.Views
{
    /// <summary>
    /// User control for putting ACLog Scripted view onto a panel
    /// </summary>
    partial class AMConfigScriptedDataView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Gets the ScriptedRules grid view
		/// </summary>
		public DevExpress.XtraGrid.Views.Grid.GridView GridView
		{
			get { return mainGridView; }
		}

		/// <summary>
		/// Gets the ScriptedRules grid control
		/// </summary>
		public DevExpress.XtraGrid.GridControl GridViewControl
		{
			get { return scriptedRulesGridControl; }
		}

		/// <summary>
		/// Event to be raised if a script name has changed
		/// </summary>
		public event System.EventHandler<GroupNameEditorValidateEventArgs> ScriptedRuleNameChanged;

		/// <summary>
		/// Event handler for the gridview editor being validated
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Event arguments</param>
		private void GridView_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
		{
			if (ScriptedRuleNameChanged != null)
			{
				DevExpress.XtraGrid.Views.Base.ColumnView cv = GridViewControl.MainView as DevExpress.XtraGrid.Views.Base.ColumnView;
				if ((cv != null) && (cv.FocusedColumn == columnScriptedRuleName))
				{
					int[] handles = cv.GetSelectedRows();
					if (handles.Length > 0)
					{
						ScriptedRuleNameChanged(sender, new GroupNameEditorValidateEventArgs(cv.FocusedRowHandle, e));
					}
				}
			}
		}

		/// <summary>
		/// Gets the securitylevel image collection.
		/// </summary>
		public DevExpress.XtraEditors.Controls.ImageComboBoxItemCollection SecurityItems
		{
			get { return SecurityLevelImageComboBox.Items; }
		}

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

        /// <summary>
        /// Method to perform on Closed event to close edit control after you have clicked on it ready to edit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SecurityLevelImageComboBox_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            this.mainGridView.CloseEditor();
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AMConfigScriptedDataView));
            this.scriptedRulesGridControl = new DevExpress.XtraGrid.GridControl();
            this.mainGridView = new AMConsole.Views.GridViewCustomized();
            this.columnScriptedRuleName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnRunScript = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnScriptedSecurityLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SecurityLevelImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.viewBanner = new UIFramework.ViewBanner.Views.V10ViewBanner();
            this.AMConfigScriptedDataViewlayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroupView = new DevExpress.XtraLayout.LayoutControlGroup();
            this.scriptedRulesGridControlitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.V10ViewBanneritem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.scriptedRulesGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SecurityLevelImageComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AMConfigScriptedDataViewlayoutControl)).BeginInit();
            this.AMConfigScriptedDataViewlayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scriptedRulesGridControlitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.V10ViewBanneritem)).BeginInit();
            this.SuspendLayout();
            // 
            // scriptedRulesGridControl
            // 
            resources.ApplyResources(this.scriptedRulesGridControl, "scriptedRulesGridControl");
            this.scriptedRulesGridControl.MainView = this.mainGridView;
            this.scriptedRulesGridControl.Name = "scriptedRulesGridControl";
            this.scriptedRulesGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.SecurityLevelImageComboBox,
            this.repositoryItemCheckEdit1});
            this.scriptedRulesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mainGridView});
            // 
            // mainGridView
            // 
            this.mainGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.columnScriptedRuleName,
            this.columnRunScript,
            this.columnScriptedSecurityLevel});
            this.mainGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.mainGridView.GridControl = this.scriptedRulesGridControl;
            this.mainGridView.Name = "mainGridView";
            this.mainGridView.OptionsCustomization.AllowGroup = false;
            this.mainGridView.OptionsNavigation.AutoFocusNewRow = true;
            this.mainGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.mainGridView.OptionsSelection.MultiSelect = true;
            this.mainGridView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.mainGridView.OptionsView.ShowGroupPanel = false;
            this.mainGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.mainGridView.OptionsView.ShowIndicator = false;
            this.mainGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // columnScriptedRuleName
            // 
            resources.ApplyResources(this.columnScriptedRuleName, "columnScriptedRuleName");
            this.columnScriptedRuleName.FieldName = "Name";
            this.columnScriptedRuleName.Name = "columnScriptedRuleName";
            // 
            // columnRunScript
            // 
            resources.ApplyResources(this.columnRunScript, "columnRunScript");
            this.columnRunScript.FieldName = "columnRunScript";
            this.columnRunScript.Name = "columnRunScript";
            this.columnRunScript.OptionsColumn.AllowEdit = false;
            this.columnRunScript.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // columnScriptedSecurityLevel
            // 
            resources.ApplyResources(this.columnScriptedSecurityLevel, "columnScriptedSecurityLevel");
            this.columnScriptedSecurityLevel.ColumnEdit = this.SecurityLevelImageComboBox;
            this.columnScriptedSecurityLevel.FieldName = "Temp7";
            this.columnScriptedSecurityLevel.Name = "columnScriptedSecurityLevel";
            this.columnScriptedSecurityLevel.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // SecurityLevelImageComboBox
            // 
            resources.ApplyResources(this.SecurityLevelImageComboBox, "SecurityLevelImageComboBox");
            this.SecurityLevelImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("SecurityLevelImageComboBox.Buttons"))))});
            this.SecurityLevelImageComboBox.Name = "SecurityLevelImageComboBox";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // viewBanner
            // 
            resources.ApplyResources(this.viewBanner, "viewBanner");
            this.viewBanner.Name = "viewBanner";
            // 
            // AMConfigScriptedDataViewlayoutControl
            // 
            this.AMConfigScriptedDataViewlayoutControl.AllowCustomization = false;
            resources.ApplyResources(this.AMConfigScriptedDataViewlayoutControl, "AMConfigScriptedDataViewlayoutControl");
            this.AMConfigScriptedDataViewlayoutControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.AMConfigScriptedDataViewlayoutControl.Controls.Add(this.scriptedRulesGridControl);
            this.AMConfigScriptedDataViewlayoutControl.Controls.Add(this.viewBanner);
            this.AMConfigScriptedDataViewlayoutControl.Name = "AMConfigScriptedDataViewlayoutControl";
            this.AMConfigScriptedDataViewlayoutControl.Root = this.layoutControlGroupView;
            // 
            // layoutControlGroupView
            // 
            this.layoutControlGroupView.AllowCustomizeChildren = false;
            this.layoutControlGroupView.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupView.GroupBordersVisible = false;
            this.layoutControlGroupView.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.scriptedRulesGridControlitem,
            this.V10ViewBanneritem});
            this.layoutControlGroupView.Name = "layoutControlGroupView";
            this.layoutControlGroupView.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupView.ShowInCustomizationForm = false;
            this.layoutControlGroupView.Size = new System.Drawing.Size(380, 372);
            resources.ApplyResources(this.layoutControlGroupView, "layoutControlGroupView");
            this.layoutControlGroupView.TextVisible = false;
            // 
            // scriptedRulesGridControlitem
            // 
            this.scriptedRulesGridControlitem.Control = this.scriptedRulesGridControl;
            this.scriptedRulesGridControlitem.Location = new System.Drawing.Point(0, 79);
            this.scriptedRulesGridControlitem.Name = "scriptedRulesGridControlitem";
            this.scriptedRulesGridControlitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.scriptedRulesGridControlitem.ShowInCustomizationForm = false;
            this.scriptedRulesGridControlitem.Size = new System.Drawing.Size(380, 293);
            resources.ApplyResources(this.scriptedRulesGridControlitem, "scriptedRulesGridControlitem");
            this.scriptedRulesGridControlitem.TextSize = new System.Drawing.Size(0, 0);
            this.scriptedRulesGridControlitem.TextVisible = false;
            // 
            // V10ViewBanneritem
            // 
            this.V10ViewBanneritem.Control = this.viewBanner;
            this.V10ViewBanneritem.Location = new System.Drawing.Point(0, 0);
            this.V10ViewBanneritem.Name = "V10ViewBanneritem";
            this.V10ViewBanneritem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.V10ViewBanneritem.ShowInCustomizationForm = false;
            this.V10ViewBanneritem.Size = new System.Drawing.Size(380, 79);
            this.V10ViewBanneritem.TextSize = new System.Drawing.Size(0, 0);
            this.V10ViewBanneritem.TextVisible = false;
            this.V10ViewBanneritem.TrimClientAreaToControl = false;
            // 
            // AMConfigScriptedDataView
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("AMConfigScriptedDataView.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.AMConfigScriptedDataViewlayoutControl);
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.Name = "AMConfigScriptedDataView";
            ((System.ComponentModel.ISupportInitialize)(this.scriptedRulesGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SecurityLevelImageComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AMConfigScriptedDataViewlayoutControl)).EndInit();
            this.AMConfigScriptedDataViewlayoutControl.ResumeLayout(false);
            this.AMConfigScriptedDataViewlayoutControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scriptedRulesGridControlitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.V10ViewBanneritem)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraGrid.GridControl scriptedRulesGridControl;
        private DevExpress.XtraGrid.Columns.GridColumn columnScriptedRuleName;
        private DevExpress.XtraGrid.Columns.GridColumn columnScriptedSecurityLevel;
        DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox SecurityLevelImageComboBox;
        private GridViewCustomized mainGridView;
		private DevExpress.XtraGrid.Columns.GridColumn columnRunScript;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private UIFramework.ViewBanner.Views.V10ViewBanner viewBanner;
        private DevExpress.XtraLayout.LayoutControl AMConfigScriptedDataViewlayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupView;
        private DevExpress.XtraLayout.LayoutControlItem scriptedRulesGridControlitem;
        private DevExpress.XtraLayout.LayoutControlItem V10ViewBanneritem;
    }
}
