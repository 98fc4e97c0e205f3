using MELRERO.UI.UserControls;

namespace MELRERO.AC.EventViewer
{
	partial class EventQueryEditor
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventQueryEditor));
			this.pnlEventQueryEditor = new STLayoutControl();
			this.btnManage = new STSimpleButton();
			this.lblIncluded = new STLabel();
			this.cmbTimeRange = new STComboBox();
			this.chkSummaryOnly = new STCheckBox();
			this.btnSaveAs = new STSimpleButton();
			this.gdEventTypesList = new STGrid();
			this.gvEventTypesList = new STGridView();
			this.stGridColumnEventName = new STGridColumn();
			this.stGridColumnEventID = new STGridColumn();
			this.btnChangeEventIDs = new STSimpleButton();
			this.btnSave = new STSimpleButton();
			this.cmbView = new STComboBox();
			this.btnFindMachine = new STSimpleButton();
			this.btnFindUser = new STSimpleButton();
			this.txtMachine = new STTextBox();
			this.txtUser = new STTextBox();
			this.btnRunQuery = new STSimpleButton();
			this.lcRootLayoutGroup = new STLayoutControlGroup();
			this.stLayoutControlGroup3 = new STLayoutControlGroup();
			this.lciCmbView = new DevExpress.XtraLayout.LayoutControlItem();
			this.lciBtnSave = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.lciBtnSaveAs = new DevExpress.XtraLayout.LayoutControlItem();
			this.lciBtnManage = new DevExpress.XtraLayout.LayoutControlItem();
			this.lciBtnRunQuery = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcgQueryParameters = new STLayoutControlGroup();
			this.lciTxtUser = new DevExpress.XtraLayout.LayoutControlItem();
			this.lciBtnFindUser = new DevExpress.XtraLayout.LayoutControlItem();
			this.lciTxtMachine = new DevExpress.XtraLayout.LayoutControlItem();
			this.lciBtnFindMachine = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcgEventTypes = new STLayoutControlGroup();
			this.lciGdEventTypesList = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.lciBtnChangeEventIDs = new DevExpress.XtraLayout.LayoutControlItem();
			this.lciLblIncluded = new DevExpress.XtraLayout.LayoutControlItem();
			this.lciCmbTimeRange = new DevExpress.XtraLayout.LayoutControlItem();
			this.lciChkSummaryOnly = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.pnlEventQueryEditor)).BeginInit();
			this.pnlEventQueryEditor.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbTimeRange.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSummaryOnly.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gdEventTypesList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvEventTypesList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbView.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMachine.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtUser.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcRootLayoutGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stLayoutControlGroup3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciCmbView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciBtnSave)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciBtnSaveAs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciBtnManage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciBtnRunQuery)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcgQueryParameters)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciTxtUser)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciBtnFindUser)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciTxtMachine)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciBtnFindMachine)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcgEventTypes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciGdEventTypesList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciBtnChangeEventIDs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciLblIncluded)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciCmbTimeRange)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciChkSummaryOnly)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlEventQueryEditor
			// 
			this.pnlEventQueryEditor.AllowCustomization = false;
			resources.ApplyResources(this.pnlEventQueryEditor, "pnlEventQueryEditor");
			this.pnlEventQueryEditor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
			this.pnlEventQueryEditor.Controls.Add(this.btnManage);
			this.pnlEventQueryEditor.Controls.Add(this.lblIncluded);
			this.pnlEventQueryEditor.Controls.Add(this.cmbTimeRange);
			this.pnlEventQueryEditor.Controls.Add(this.chkSummaryOnly);
			this.pnlEventQueryEditor.Controls.Add(this.btnSaveAs);
			this.pnlEventQueryEditor.Controls.Add(this.gdEventTypesList);
			this.pnlEventQueryEditor.Controls.Add(this.btnChangeEventIDs);
			this.pnlEventQueryEditor.Controls.Add(this.btnSave);
			this.pnlEventQueryEditor.Controls.Add(this.cmbView);
			this.pnlEventQueryEditor.Controls.Add(this.btnFindMachine);
			this.pnlEventQueryEditor.Controls.Add(this.btnFindUser);
			this.pnlEventQueryEditor.Controls.Add(this.txtMachine);
			this.pnlEventQueryEditor.Controls.Add(this.txtUser);
			this.pnlEventQueryEditor.Controls.Add(this.btnRunQuery);
			this.pnlEventQueryEditor.Name = "pnlEventQueryEditor";
			this.pnlEventQueryEditor.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1130, 522, 650, 400);
			this.pnlEventQueryEditor.OptionsView.AutoSizeInLayoutControl = DevExpress.XtraLayout.AutoSizeModes.ResizeToMinSize;
			this.pnlEventQueryEditor.OptionsView.FitControlsToDisplayAreaHeight = false;
			this.pnlEventQueryEditor.Root = this.lcRootLayoutGroup;
			// 
			// btnManage
			// 
			this.btnManage.AutoWidthInLayoutControl = true;
			resources.ApplyResources(this.btnManage, "btnManage");
			this.btnManage.Name = "btnManage";
			this.btnManage.StyleController = this.pnlEventQueryEditor;
			// 
			// lblIncluded
			// 
			resources.ApplyResources(this.lblIncluded, "lblIncluded");
			this.lblIncluded.Name = "lblIncluded";
			this.lblIncluded.StyleController = this.pnlEventQueryEditor;
			// 
			// cmbTimeRange
			// 
			resources.ApplyResources(this.cmbTimeRange, "cmbTimeRange");
			this.cmbTimeRange.Name = "cmbTimeRange";
			this.cmbTimeRange.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.cmbTimeRange.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbTimeRange.Properties.Buttons"))))});
			this.cmbTimeRange.Properties.DropDownRows = 9;
			this.cmbTimeRange.Properties.PopupSizeable = true;
			this.cmbTimeRange.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.cmbTimeRange.StyleController = this.pnlEventQueryEditor;
			this.cmbTimeRange.SelectedIndexChanged += new System.EventHandler(this.cmbTimeRange_SelectedIndexChanged);
			// 
			// chkSummaryOnly
			// 
			this.chkSummaryOnly.AutoSizeInLayoutControl = true;
			resources.ApplyResources(this.chkSummaryOnly, "chkSummaryOnly");
			this.chkSummaryOnly.Name = "chkSummaryOnly";
			this.chkSummaryOnly.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
			this.chkSummaryOnly.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.chkSummaryOnly.Properties.Appearance.Options.UseBackColor = true;
			this.chkSummaryOnly.Properties.Caption = resources.GetString("chkSummaryOnly.Properties.Caption");
			this.chkSummaryOnly.StyleController = this.pnlEventQueryEditor;
			// 
			// btnSaveAs
			// 
			this.btnSaveAs.AutoWidthInLayoutControl = true;
			resources.ApplyResources(this.btnSaveAs, "btnSaveAs");
			this.btnSaveAs.Name = "btnSaveAs";
			this.btnSaveAs.StyleController = this.pnlEventQueryEditor;
			// 
			// gdEventTypesList
			// 
			resources.ApplyResources(this.gdEventTypesList, "gdEventTypesList");
			this.gdEventTypesList.MainView = this.gvEventTypesList;
			this.gdEventTypesList.Name = "gdEventTypesList";
			this.gdEventTypesList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvEventTypesList});
			// 
			// gvEventTypesList
			// 
			this.gvEventTypesList.ActiveFilterEnabled = false;
			this.gvEventTypesList.AutoFillColumn = this.stGridColumnEventName;
			this.gvEventTypesList.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.stGridColumnEventID,
            this.stGridColumnEventName});
			this.gvEventTypesList.GridControl = this.gdEventTypesList;
			this.gvEventTypesList.Name = "gvEventTypesList";
			this.gvEventTypesList.OptionsBehavior.Editable = false;
			this.gvEventTypesList.OptionsBehavior.ReadOnly = true;
			this.gvEventTypesList.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gvEventTypesList.OptionsSelection.EnableAppearanceFocusedRow = false;
			this.gvEventTypesList.OptionsView.ColumnAutoWidth = false;
			this.gvEventTypesList.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Default;
			this.gvEventTypesList.OptionsView.ShowColumnHeaders = false;
			this.gvEventTypesList.OptionsView.ShowDetailButtons = false;
			this.gvEventTypesList.OptionsView.ShowGroupExpandCollapseButtons = false;
			this.gvEventTypesList.OptionsView.ShowGroupPanel = false;
			this.gvEventTypesList.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gvEventTypesList.OptionsView.ShowIndicator = false;
			this.gvEventTypesList.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			// 
			// stGridColumnEventName
			// 
			resources.ApplyResources(this.stGridColumnEventName, "stGridColumnEventName");
			this.stGridColumnEventName.FieldName = "EventName";
			this.stGridColumnEventName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
			this.stGridColumnEventName.Name = "stGridColumnEventName";
			this.stGridColumnEventName.OptionsColumn.AllowEdit = false;
			this.stGridColumnEventName.OptionsColumn.AllowFocus = false;
			this.stGridColumnEventName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.stGridColumnEventName.OptionsColumn.AllowIncrementalSearch = false;
			this.stGridColumnEventName.OptionsColumn.AllowMove = false;
			this.stGridColumnEventName.OptionsColumn.AllowShowHide = false;
			this.stGridColumnEventName.OptionsColumn.ReadOnly = true;
			this.stGridColumnEventName.OptionsColumn.ShowInCustomizationForm = false;
			this.stGridColumnEventName.OptionsColumn.ShowInExpressionEditor = false;
			this.stGridColumnEventName.OptionsColumn.TabStop = false;
			this.stGridColumnEventName.OptionsFilter.AllowFilter = false;
			this.stGridColumnEventName.OptionsFilter.ImmediateUpdateAutoFilter = false;
			this.stGridColumnEventName.OptionsFilter.ShowEmptyDateFilter = false;
			this.stGridColumnEventName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// stGridColumnEventID
			// 
			resources.ApplyResources(this.stGridColumnEventID, "stGridColumnEventID");
			this.stGridColumnEventID.FieldName = "EventId";
			this.stGridColumnEventID.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
			this.stGridColumnEventID.Name = "stGridColumnEventID";
			this.stGridColumnEventID.OptionsColumn.AllowEdit = false;
			this.stGridColumnEventID.OptionsColumn.AllowFocus = false;
			this.stGridColumnEventID.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.stGridColumnEventID.OptionsColumn.AllowIncrementalSearch = false;
			this.stGridColumnEventID.OptionsColumn.AllowMove = false;
			this.stGridColumnEventID.OptionsColumn.AllowShowHide = false;
			this.stGridColumnEventID.OptionsColumn.ReadOnly = true;
			this.stGridColumnEventID.OptionsColumn.ShowInCustomizationForm = false;
			this.stGridColumnEventID.OptionsColumn.ShowInExpressionEditor = false;
			this.stGridColumnEventID.OptionsColumn.TabStop = false;
			this.stGridColumnEventID.OptionsFilter.AllowAutoFilter = false;
			this.stGridColumnEventID.OptionsFilter.AllowFilter = false;
			this.stGridColumnEventID.OptionsFilter.ImmediateUpdateAutoFilter = false;
			this.stGridColumnEventID.OptionsFilter.ShowEmptyDateFilter = false;
			this.stGridColumnEventID.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// btnChangeEventIDs
			// 
			this.btnChangeEventIDs.AutoWidthInLayoutControl = true;
			resources.ApplyResources(this.btnChangeEventIDs, "btnChangeEventIDs");
			this.btnChangeEventIDs.Name = "btnChangeEventIDs";
			this.btnChangeEventIDs.StyleController = this.pnlEventQueryEditor;
			// 
			// btnSave
			// 
			this.btnSave.AutoWidthInLayoutControl = true;
			resources.ApplyResources(this.btnSave, "btnSave");
			this.btnSave.Name = "btnSave";
			this.btnSave.StyleController = this.pnlEventQueryEditor;
			// 
			// cmbView
			// 
			resources.ApplyResources(this.cmbView, "cmbView");
			this.cmbView.Name = "cmbView";
			this.cmbView.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.cmbView.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbView.Properties.Buttons"))))});
			this.cmbView.Properties.DropDownRows = 10;
			this.cmbView.Properties.PopupSizeable = true;
			this.cmbView.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.cmbView.StyleController = this.pnlEventQueryEditor;
			// 
			// btnFindMachine
			// 
			this.btnFindMachine.AutoWidthInLayoutControl = true;
			resources.ApplyResources(this.btnFindMachine, "btnFindMachine");
			this.btnFindMachine.Name = "btnFindMachine";
			this.btnFindMachine.StyleController = this.pnlEventQueryEditor;
			// 
			// btnFindUser
			// 
			this.btnFindUser.AutoWidthInLayoutControl = true;
			resources.ApplyResources(this.btnFindUser, "btnFindUser");
			this.btnFindUser.Name = "btnFindUser";
			this.btnFindUser.StyleController = this.pnlEventQueryEditor;
			// 
			// txtMachine
			// 
			resources.ApplyResources(this.txtMachine, "txtMachine");
			this.txtMachine.MaxLength = 0;
			this.txtMachine.Name = "txtMachine";
			this.txtMachine.Properties.Mask.EditMask = resources.GetString("txtMachine.Properties.Mask.EditMask");
			this.txtMachine.Properties.NullValuePrompt = resources.GetString("txtMachine.Properties.NullValuePrompt");
			this.txtMachine.StyleController = this.pnlEventQueryEditor;
			this.txtMachine.UseSystemPasswordChar = false;
			// 
			// txtUser
			// 
			resources.ApplyResources(this.txtUser, "txtUser");
			this.txtUser.MaxLength = 0;
			this.txtUser.Name = "txtUser";
			this.txtUser.Properties.Mask.EditMask = resources.GetString("txtUser.Properties.Mask.EditMask");
			this.txtUser.Properties.NullValuePrompt = resources.GetString("txtUser.Properties.NullValuePrompt");
			this.txtUser.StyleController = this.pnlEventQueryEditor;
			this.txtUser.UseSystemPasswordChar = false;
			// 
			// btnRunQuery
			// 
			this.btnRunQuery.AutoWidthInLayoutControl = true;
			resources.ApplyResources(this.btnRunQuery, "btnRunQuery");
			this.btnRunQuery.Name = "btnRunQuery";
			this.btnRunQuery.StyleController = this.pnlEventQueryEditor;
			// 
			// lcRootLayoutGroup
			// 
			resources.ApplyResources(this.lcRootLayoutGroup, "lcRootLayoutGroup");
			this.lcRootLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.lcRootLayoutGroup.GroupBordersVisible = false;
			this.lcRootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.stLayoutControlGroup3,
            this.lcgQueryParameters});
			this.lcRootLayoutGroup.Name = "Root";
			this.lcRootLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.lcRootLayoutGroup.Size = new System.Drawing.Size(834, 142);
			this.lcRootLayoutGroup.TextVisible = false;
			// 
			// stLayoutControlGroup3
			// 
			resources.ApplyResources(this.stLayoutControlGroup3, "stLayoutControlGroup3");
			this.stLayoutControlGroup3.GroupBordersVisible = false;
			this.stLayoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciCmbView,
            this.lciBtnSave,
            this.emptySpaceItem2,
            this.lciBtnSaveAs,
            this.lciBtnManage,
            this.lciBtnRunQuery});
			this.stLayoutControlGroup3.Location = new System.Drawing.Point(0, 0);
			this.stLayoutControlGroup3.Name = "stLayoutControlGroup3";
			this.stLayoutControlGroup3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.stLayoutControlGroup3.Size = new System.Drawing.Size(834, 27);
			// 
			// lciCmbView
			// 
			this.lciCmbView.Control = this.cmbView;
			this.lciCmbView.Location = new System.Drawing.Point(0, 0);
			this.lciCmbView.Name = "lciCmbView";
			this.lciCmbView.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 2, 2, 2);
			this.lciCmbView.Size = new System.Drawing.Size(228, 27);
			resources.ApplyResources(this.lciCmbView, "lciCmbView");
			this.lciCmbView.TextSize = new System.Drawing.Size(60, 13);
			// 
			// lciBtnSave
			// 
			this.lciBtnSave.Control = this.btnSave;
			resources.ApplyResources(this.lciBtnSave, "lciBtnSave");
			this.lciBtnSave.Location = new System.Drawing.Point(307, 0);
			this.lciBtnSave.Name = "lciBtnSave";
			this.lciBtnSave.Size = new System.Drawing.Size(79, 27);
			this.lciBtnSave.TextSize = new System.Drawing.Size(0, 0);
			this.lciBtnSave.TextVisible = false;
			// 
			// emptySpaceItem2
			// 
			this.emptySpaceItem2.AllowHotTrack = false;
			this.emptySpaceItem2.Location = new System.Drawing.Point(544, 0);
			this.emptySpaceItem2.Name = "emptySpaceItem2";
			this.emptySpaceItem2.Size = new System.Drawing.Size(290, 27);
			this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
			// 
			// lciBtnSaveAs
			// 
			this.lciBtnSaveAs.Control = this.btnSaveAs;
			this.lciBtnSaveAs.Location = new System.Drawing.Point(386, 0);
			this.lciBtnSaveAs.Name = "lciBtnSaveAs";
			this.lciBtnSaveAs.Size = new System.Drawing.Size(79, 27);
			this.lciBtnSaveAs.TextSize = new System.Drawing.Size(0, 0);
			this.lciBtnSaveAs.TextVisible = false;
			// 
			// lciBtnManage
			// 
			this.lciBtnManage.Control = this.btnManage;
			this.lciBtnManage.Location = new System.Drawing.Point(465, 0);
			this.lciBtnManage.Name = "lciBtnManage";
			this.lciBtnManage.Size = new System.Drawing.Size(79, 27);
			this.lciBtnManage.TextSize = new System.Drawing.Size(0, 0);
			this.lciBtnManage.TextVisible = false;
			// 
			// lciBtnRunQuery
			// 
			this.lciBtnRunQuery.Control = this.btnRunQuery;
			this.lciBtnRunQuery.Location = new System.Drawing.Point(228, 0);
			this.lciBtnRunQuery.Name = "lciBtnRunQuery";
			this.lciBtnRunQuery.Size = new System.Drawing.Size(79, 27);
			resources.ApplyResources(this.lciBtnRunQuery, "lciBtnRunQuery");
			this.lciBtnRunQuery.TextSize = new System.Drawing.Size(0, 0);
			this.lciBtnRunQuery.TextVisible = false;
			// 
			// lcgQueryParameters
			// 
			resources.ApplyResources(this.lcgQueryParameters, "lcgQueryParameters");
			this.lcgQueryParameters.GroupBordersVisible = false;
			this.lcgQueryParameters.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciTxtUser,
            this.lciBtnFindUser,
            this.lciTxtMachine,
            this.lciBtnFindMachine,
            this.lcgEventTypes,
            this.lciCmbTimeRange,
            this.lciChkSummaryOnly});
			this.lcgQueryParameters.Location = new System.Drawing.Point(0, 27);
			this.lcgQueryParameters.Name = "lcgQueryParameters";
			this.lcgQueryParameters.Size = new System.Drawing.Size(834, 115);
			this.lcgQueryParameters.TextVisible = false;
			// 
			// lciTxtUser
			// 
			this.lciTxtUser.Control = this.txtUser;
			this.lciTxtUser.Location = new System.Drawing.Point(0, 28);
			this.lciTxtUser.Name = "lciTxtUser";
			this.lciTxtUser.Size = new System.Drawing.Size(271, 30);
			this.lciTxtUser.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
			resources.ApplyResources(this.lciTxtUser, "lciTxtUser");
			this.lciTxtUser.TextSize = new System.Drawing.Size(60, 13);
			// 
			// lciBtnFindUser
			// 
			this.lciBtnFindUser.Control = this.btnFindUser;
			this.lciBtnFindUser.Location = new System.Drawing.Point(271, 28);
			this.lciBtnFindUser.Name = "lciBtnFindUser";
			this.lciBtnFindUser.Size = new System.Drawing.Size(30, 30);
			this.lciBtnFindUser.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
			this.lciBtnFindUser.TextSize = new System.Drawing.Size(0, 0);
			this.lciBtnFindUser.TextVisible = false;
			// 
			// lciTxtMachine
			// 
			this.lciTxtMachine.Control = this.txtMachine;
			this.lciTxtMachine.Location = new System.Drawing.Point(0, 58);
			this.lciTxtMachine.Name = "lciTxtMachine";
			this.lciTxtMachine.Size = new System.Drawing.Size(271, 30);
			this.lciTxtMachine.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
			resources.ApplyResources(this.lciTxtMachine, "lciTxtMachine");
			this.lciTxtMachine.TextSize = new System.Drawing.Size(60, 13);
			// 
			// lciBtnFindMachine
			// 
			this.lciBtnFindMachine.Control = this.btnFindMachine;
			this.lciBtnFindMachine.Location = new System.Drawing.Point(271, 58);
			this.lciBtnFindMachine.Name = "lciBtnFindMachine";
			this.lciBtnFindMachine.Size = new System.Drawing.Size(30, 30);
			this.lciBtnFindMachine.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
			this.lciBtnFindMachine.TextSize = new System.Drawing.Size(0, 0);
			this.lciBtnFindMachine.TextVisible = false;
			// 
			// lcgEventTypes
			// 
			resources.ApplyResources(this.lcgEventTypes, "lcgEventTypes");
			this.lcgEventTypes.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.lcgEventTypes.GroupBordersVisible = false;
			this.lcgEventTypes.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciGdEventTypesList,
            this.emptySpaceItem4,
            this.lciBtnChangeEventIDs,
            this.lciLblIncluded});
			this.lcgEventTypes.Location = new System.Drawing.Point(301, 0);
			this.lcgEventTypes.Name = "lcgEventTypes";
			this.lcgEventTypes.Padding = new DevExpress.XtraLayout.Utils.Padding(25, 0, 0, 0);
			this.lcgEventTypes.Size = new System.Drawing.Size(533, 115);
			this.lcgEventTypes.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.lcgEventTypes.TextVisible = false;
			// 
			// lciGdEventTypesList
			// 
			this.lciGdEventTypesList.Control = this.gdEventTypesList;
			this.lciGdEventTypesList.Location = new System.Drawing.Point(0, 26);
			this.lciGdEventTypesList.Name = "lciGdEventTypesList";
			this.lciGdEventTypesList.Size = new System.Drawing.Size(434, 89);
			this.lciGdEventTypesList.TextSize = new System.Drawing.Size(0, 0);
			this.lciGdEventTypesList.TextVisible = false;
			// 
			// emptySpaceItem4
			// 
			this.emptySpaceItem4.AllowHotTrack = false;
			this.emptySpaceItem4.Location = new System.Drawing.Point(434, 0);
			this.emptySpaceItem4.Name = "emptySpaceItem4";
			this.emptySpaceItem4.Size = new System.Drawing.Size(74, 115);
			this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
			// 
			// lciBtnChangeEventIDs
			// 
			this.lciBtnChangeEventIDs.Control = this.btnChangeEventIDs;
			this.lciBtnChangeEventIDs.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
			this.lciBtnChangeEventIDs.Location = new System.Drawing.Point(108, 0);
			this.lciBtnChangeEventIDs.Name = "lciBtnChangeEventIDs";
			this.lciBtnChangeEventIDs.Size = new System.Drawing.Size(326, 26);
			resources.ApplyResources(this.lciBtnChangeEventIDs, "lciBtnChangeEventIDs");
			this.lciBtnChangeEventIDs.TextSize = new System.Drawing.Size(0, 0);
			this.lciBtnChangeEventIDs.TextVisible = false;
			// 
			// lciLblIncluded
			// 
			this.lciLblIncluded.Control = this.lblIncluded;
			this.lciLblIncluded.Location = new System.Drawing.Point(0, 0);
			this.lciLblIncluded.Name = "lciLblIncluded";
			this.lciLblIncluded.Size = new System.Drawing.Size(108, 26);
			resources.ApplyResources(this.lciLblIncluded, "lciLblIncluded");
			this.lciLblIncluded.TextSize = new System.Drawing.Size(0, 0);
			this.lciLblIncluded.TextVisible = false;
			// 
			// lciCmbTimeRange
			// 
			this.lciCmbTimeRange.Control = this.cmbTimeRange;
			this.lciCmbTimeRange.Location = new System.Drawing.Point(0, 0);
			this.lciCmbTimeRange.Name = "lciCmbTimeRange";
			this.lciCmbTimeRange.Size = new System.Drawing.Size(301, 28);
			this.lciCmbTimeRange.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
			resources.ApplyResources(this.lciCmbTimeRange, "lciCmbTimeRange");
			this.lciCmbTimeRange.TextSize = new System.Drawing.Size(60, 13);
			// 
			// lciChkSummaryOnly
			// 
			this.lciChkSummaryOnly.Control = this.chkSummaryOnly;
			this.lciChkSummaryOnly.Location = new System.Drawing.Point(0, 88);
			this.lciChkSummaryOnly.Name = "lciChkSummaryOnly";
			this.lciChkSummaryOnly.Size = new System.Drawing.Size(301, 27);
			this.lciChkSummaryOnly.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
			resources.ApplyResources(this.lciChkSummaryOnly, "lciChkSummaryOnly");
			this.lciChkSummaryOnly.TextSize = new System.Drawing.Size(0, 0);
			this.lciChkSummaryOnly.TextVisible = false;
			// 
			// EventQueryEditor
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlEventQueryEditor);
			this.Name = "EventQueryEditor";
			((System.ComponentModel.ISupportInitialize)(this.pnlEventQueryEditor)).EndInit();
			this.pnlEventQueryEditor.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cmbTimeRange.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSummaryOnly.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gdEventTypesList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvEventTypesList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbView.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMachine.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtUser.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcRootLayoutGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stLayoutControlGroup3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciCmbView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciBtnSave)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciBtnSaveAs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciBtnManage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciBtnRunQuery)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcgQueryParameters)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciTxtUser)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciBtnFindUser)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciTxtMachine)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciBtnFindMachine)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcgEventTypes)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciGdEventTypesList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciBtnChangeEventIDs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciLblIncluded)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciCmbTimeRange)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciChkSummaryOnly)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		#region Field controls

		private STLayoutControl pnlEventQueryEditor;
		private STLayoutControlGroup lcRootLayoutGroup;
		private STSimpleButton btnRunQuery;
		private DevExpress.XtraLayout.LayoutControlItem lciBtnRunQuery;
		private STTextBox txtMachine;
		private STTextBox txtUser;
		private STLayoutControlGroup lcgEventTypes;
		private DevExpress.XtraLayout.LayoutControlItem lciTxtUser;
		private DevExpress.XtraLayout.LayoutControlItem lciTxtMachine;
		private STSimpleButton btnFindUser;
		private DevExpress.XtraLayout.LayoutControlItem lciBtnFindUser;
		private STSimpleButton btnFindMachine;
		private DevExpress.XtraLayout.LayoutControlItem lciBtnFindMachine;
		private STSimpleButton btnChangeEventIDs;
		private STSimpleButton btnSave;
		private STComboBox cmbView;
		private DevExpress.XtraLayout.LayoutControlItem lciBtnChangeEventIDs;
		private STLayoutControlGroup stLayoutControlGroup3;
		private DevExpress.XtraLayout.LayoutControlItem lciCmbView;
		private DevExpress.XtraLayout.LayoutControlItem lciBtnSave;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
		private STGrid gdEventTypesList;
		private STGridView gvEventTypesList;
		private DevExpress.XtraLayout.LayoutControlItem lciGdEventTypesList;
		private STGridColumn stGridColumnEventID;
		private STGridColumn stGridColumnEventName;
		private STSimpleButton btnSaveAs;
		private DevExpress.XtraLayout.LayoutControlItem lciBtnSaveAs;
		private STCheckBox chkSummaryOnly;
		private DevExpress.XtraLayout.LayoutControlItem lciChkSummaryOnly;
		private STLayoutControlGroup lcgQueryParameters;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
		private STComboBox cmbTimeRange;
		private DevExpress.XtraLayout.LayoutControlItem lciCmbTimeRange;
		private STLabel lblIncluded;
		private DevExpress.XtraLayout.LayoutControlItem lciLblIncluded;
		private STSimpleButton btnManage;
		private DevExpress.XtraLayout.LayoutControlItem lciBtnManage;
		#endregion
	}
}
