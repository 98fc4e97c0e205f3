using System.ComponentModel;

namespace MELRERO.Protect.Forms.Workflow
{
    partial class ScriptSettingsEditor
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            base.SetCanceled();
            StopListening();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScriptSettingsEditor));
            this.lblApprovedOnly = new MELRERO.UI.UserControls.STLabel();
            this.pnlScript = new MELRERO.UI.UserControls.STLayoutControl();
            this.gdParameters = new MELRERO.Protect.Forms.CalmeRios.ScriptParameterGrid();
            this.gvParameters = new MELRERO.UI.UserControls.STGridView();
            this.colParameter = new MELRERO.UI.UserControls.STGridColumn();
            this.colDefaultValue = new MELRERO.UI.UserControls.STGridColumn();
            this.colValue = new MELRERO.UI.UserControls.STGridColumn();
            this.bm = new MELRERO.UI.UserControls.STBarManager(this.components);
            this.bar4 = new DevExpress.XtraBars.Bar();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.btnEdit = new DevExpress.XtraBars.BarButtonItem();
            this.btnUseDefault = new DevExpress.XtraBars.BarButtonItem();
            this.tsParameters = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.cmbScript = new MELRERO.UI.UserControls.STComboBox();
            this.layoutControlGroup1 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcScript = new DevExpress.XtraLayout.LayoutControlItem();
            this.lctsParameters = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcParameters = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcApprovedOnly = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlScript)).BeginInit();
            this.pnlScript.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdParameters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvParameters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbScript.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcScript)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lctsParameters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcParameters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcApprovedOnly)).BeginInit();
            this.SuspendLayout();
            // 
            // lblApprovedOnly
            // 
            resources.ApplyResources(this.lblApprovedOnly, "lblApprovedOnly");
            this.lblApprovedOnly.Name = "lblApprovedOnly";
            this.lblApprovedOnly.StyleController = this.pnlScript;
            // 
            // pnlScript
            // 
            this.pnlScript.AllowCustomization = false;
            this.pnlScript.Controls.Add(this.gdParameters);
            this.pnlScript.Controls.Add(this.tsParameters);
            this.pnlScript.Controls.Add(this.cmbScript);
            this.pnlScript.Controls.Add(this.lblApprovedOnly);
            resources.ApplyResources(this.pnlScript, "pnlScript");
            this.pnlScript.Name = "pnlScript";
            this.pnlScript.Root = this.layoutControlGroup1;
            // 
            // gdParameters
            // 
            resources.ApplyResources(this.gdParameters, "gdParameters");
            this.gdParameters.MainView = this.gvParameters;
            this.gdParameters.MenuManager = this.bm;
            this.gdParameters.Name = "gdParameters";
            this.gdParameters.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvParameters});
            // 
            // gvParameters
            // 
            this.gvParameters.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.gvParameters.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colParameter,
            this.colDefaultValue,
            this.colValue});
            this.gvParameters.GridControl = this.gdParameters;
            this.gvParameters.Name = "gvParameters";
            this.gvParameters.OptionsView.ShowGroupPanel = false;
            this.gvParameters.OptionsView.ShowIndicator = false;
            this.gvParameters.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colParameter, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colParameter
            // 
            resources.ApplyResources(this.colParameter, "colParameter");
            this.colParameter.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colParameter.ImagePadding = 3;
            this.colParameter.Name = "colParameter";
            this.colParameter.OptionsColumn.AllowEdit = false;
            this.colParameter.OptionsColumn.AllowFocus = false;
            this.colParameter.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colParameter.OptionsColumn.AllowIncrementalSearch = false;
            this.colParameter.OptionsColumn.ReadOnly = true;
            this.colParameter.OptionsColumn.ShowInCustomizationForm = false;
            this.colParameter.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colDefaultValue
            // 
            resources.ApplyResources(this.colDefaultValue, "colDefaultValue");
            this.colDefaultValue.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colDefaultValue.ImagePadding = 3;
            this.colDefaultValue.Name = "colDefaultValue";
            this.colDefaultValue.OptionsColumn.AllowEdit = false;
            this.colDefaultValue.OptionsColumn.AllowFocus = false;
            this.colDefaultValue.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDefaultValue.OptionsColumn.AllowIncrementalSearch = false;
            this.colDefaultValue.OptionsColumn.ReadOnly = true;
            this.colDefaultValue.OptionsColumn.ShowInCustomizationForm = false;
            this.colDefaultValue.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colValue
            // 
            resources.ApplyResources(this.colValue, "colValue");
            this.colValue.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colValue.ImagePadding = 3;
            this.colValue.Name = "colValue";
            this.colValue.OptionsColumn.AllowEdit = false;
            this.colValue.OptionsColumn.AllowFocus = false;
            this.colValue.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colValue.OptionsColumn.AllowIncrementalSearch = false;
            this.colValue.OptionsColumn.ReadOnly = true;
            this.colValue.OptionsColumn.ShowInCustomizationForm = false;
            this.colValue.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // bm
            // 
            this.bm.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar4});
            this.bm.DockControls.Add(this.barDockControlTop);
            this.bm.DockControls.Add(this.barDockControlBottom);
            this.bm.DockControls.Add(this.barDockControlLeft);
            this.bm.DockControls.Add(this.barDockControlRight);
            this.bm.DockControls.Add(this.tsParameters);
            this.bm.Form = this;
            this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barStaticItem1,
            this.btnEdit,
            this.btnUseDefault});
            this.bm.MaxItemId = 3;
            // 
            // bar4
            // 
            this.bar4.BarName = "Custom 5";
            this.bar4.DockCol = 0;
            this.bar4.DockRow = 0;
            this.bar4.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnUseDefault)});
            this.bar4.OptionsBar.AllowQuickCustomization = false;
            this.bar4.OptionsBar.DisableClose = true;
            this.bar4.OptionsBar.DisableCustomization = true;
            this.bar4.OptionsBar.DrawDragBorder = false;
            this.bar4.OptionsBar.UseWholeRow = true;
            this.bar4.StandaloneBarDockControl = this.tsParameters;
            resources.ApplyResources(this.bar4, "bar4");
            // 
            // barStaticItem1
            // 
            resources.ApplyResources(this.barStaticItem1, "barStaticItem1");
            this.barStaticItem1.Id = 0;
            this.barStaticItem1.ItemAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("barStaticItem1.ItemAppearance.Normal.FontStyleDelta")));
            this.barStaticItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.barStaticItem1.Name = "barStaticItem1";
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Id = 1;
            this.btnEdit.Name = "btnEdit";
            // 
            // btnUseDefault
            // 
            resources.ApplyResources(this.btnUseDefault, "btnUseDefault");
            this.btnUseDefault.Id = 2;
            this.btnUseDefault.Name = "btnUseDefault";
            // 
            // tsParameters
            // 
            this.tsParameters.CausesValidation = false;
            resources.ApplyResources(this.tsParameters, "tsParameters");
            this.tsParameters.Manager = this.bm;
            this.tsParameters.Name = "tsParameters";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Manager = this.bm;
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Manager = this.bm;
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Manager = this.bm;
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Manager = this.bm;
            // 
            // cmbScript
            // 
            resources.ApplyResources(this.cmbScript, "cmbScript");
            this.cmbScript.Name = "cmbScript";
            this.cmbScript.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbScript.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbScript.Properties.Buttons"))))});
            this.cmbScript.Properties.DropDownRows = 15;
            this.cmbScript.Properties.PopupFormMinSize = new System.Drawing.Size(295, 40);
            this.cmbScript.Properties.PopupSizeable = true;
            this.cmbScript.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbScript.StyleController = this.pnlScript;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcScript,
            this.lctsParameters,
            this.lcParameters,
            this.lcApprovedOnly});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(413, 207);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcScript
            // 
            this.lcScript.Control = this.cmbScript;
            this.lcScript.Location = new System.Drawing.Point(0, 30);
            this.lcScript.Name = "lcScript";
            this.lcScript.Size = new System.Drawing.Size(413, 24);
            resources.ApplyResources(this.lcScript, "lcScript");
            this.lcScript.TextSize = new System.Drawing.Size(31, 13);
            // 
            // lctsParameters
            // 
            this.lctsParameters.Control = this.tsParameters;
            this.lctsParameters.Location = new System.Drawing.Point(0, 54);
            this.lctsParameters.Name = "lctsParameters";
            this.lctsParameters.Size = new System.Drawing.Size(413, 24);
            this.lctsParameters.TextSize = new System.Drawing.Size(0, 0);
            this.lctsParameters.TextVisible = false;
            // 
            // lcParameters
            // 
            this.lcParameters.Control = this.gdParameters;
            this.lcParameters.Location = new System.Drawing.Point(0, 78);
            this.lcParameters.Name = "lcParameters";
            this.lcParameters.Size = new System.Drawing.Size(413, 129);
            this.lcParameters.TextSize = new System.Drawing.Size(0, 0);
            this.lcParameters.TextVisible = false;
            // 
            // lcApprovedOnly
            // 
            this.lcApprovedOnly.Control = this.lblApprovedOnly;
            this.lcApprovedOnly.Location = new System.Drawing.Point(0, 0);
            this.lcApprovedOnly.Name = "lcApprovedOnly";
            this.lcApprovedOnly.Size = new System.Drawing.Size(413, 30);
            this.lcApprovedOnly.TextSize = new System.Drawing.Size(0, 0);
            this.lcApprovedOnly.TextVisible = false;
            // 
            // ScriptSettingsEditor
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlScript);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ScriptSettingsEditor";
            ((System.ComponentModel.ISupportInitialize)(this.pnlScript)).EndInit();
            this.pnlScript.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gdParameters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvParameters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbScript.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcScript)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lctsParameters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcParameters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcApprovedOnly)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private MELRERO.UI.UserControls.STLabel lblApprovedOnly;
        private MELRERO.UI.UserControls.STComboBox cmbScript;
        private MELRERO.UI.UserControls.STLayoutControl pnlScript;
        private MELRERO.UI.UserControls.STLayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lcScript;
        private DevExpress.XtraLayout.LayoutControlItem lcApprovedOnly;
        private MELRERO.UI.UserControls.STGridColumn colParameter;
        private MELRERO.UI.UserControls.STGridColumn colDefaultValue;
        private MELRERO.UI.UserControls.STGridColumn colValue;
        private DevExpress.XtraLayout.LayoutControlItem lcParameters;
        private DevExpress.XtraBars.Bar bar4;
        private MELRERO.UI.UserControls.STBarManager bm;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarButtonItem btnEdit;
        private DevExpress.XtraBars.BarButtonItem btnUseDefault;
        private DevExpress.XtraBars.StandaloneBarDockControl tsParameters;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraLayout.LayoutControlItem lctsParameters;
        private MELRERO.Protect.Forms.CalmeRios.ScriptParameterGrid gdParameters;
        private MELRERO.UI.UserControls.STGridView gvParameters;
    }
}
