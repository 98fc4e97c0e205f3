namespace MELRERO.Protect.Forms.SmartFilter
{
    using System.ComponentModel;
    using DevExpress.XtraEditors;
    using DevExpress.XtraLayout;
    using MELRERO.UI.UserControls;

    internal sealed partial class FilterBuilder
    {
        private IContainer components;

        private STSimpleButton btnCancel;

        private STSimpleButton btnSave;

        private FilterPickerGroup filterPickers;

        private STSimpleButton btnAddRule;

        private STTextBox txtFilterName;

        private STSimpleButton btnSaveCopy;

        private STLabel lblRules;

        private STComboBox cmbMatch;

        private STLayoutControl pnlFilterBuilder;

        private STLayoutControlGroup layoutControlGroup1;

        private LayoutControlItem lcCmbMatch;

        private LayoutControlItem lcLblRules;

        private LayoutControlItem lcBtnAddRule;

        private LayoutControlItem lcFilterPickers;

        private LayoutControlItem lcTxtFilterName;

        private LayoutControlItem lcBtnCancel;

        private LayoutControlItem lcBtnSave;

        private LayoutControlItem lcBtnSaveCopy;

        private EmptySpaceItem emptySpaceItem1;

        private EmptySpaceItem emptySpaceItem2;

        protected override void Dispose(bool disposing)
        {
            if(disposing && (this.components != null))
            {
                this.filterPickers.Dispose();
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterBuilder));
            this.lblRules = new MELRERO.UI.UserControls.STLabel();
            this.pnlFilterBuilder = new MELRERO.UI.UserControls.STLayoutControl();
            this.btnSaveCopy = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnSave = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnCancel = new MELRERO.UI.UserControls.STSimpleButton();
            this.txtFilterName = new MELRERO.UI.UserControls.STTextBox();
            this.btnAddRule = new MELRERO.UI.UserControls.STSimpleButton();
            this.cmbMatch = new MELRERO.UI.UserControls.STComboBox();
            this.layoutControlGroup1 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcCmbMatch = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblRules = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnAddRule = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTxtFilterName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnSave = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnSaveCopy = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.filterPickers = new MELRERO.Protect.Forms.SmartFilter.FilterPickerGroup();
            this.lcFilterPickers = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFilterBuilder)).BeginInit();
            this.pnlFilterBuilder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilterName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMatch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbMatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblRules)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnAddRule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtFilterName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnSaveCopy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFilterPickers)).BeginInit();
            this.SuspendLayout();
            // 
            // lblRules
            // 
            resources.ApplyResources(this.lblRules, "lblRules");
            this.lblRules.Name = "lblRules";
            this.lblRules.StyleController = this.pnlFilterBuilder;
            // 
            // pnlFilterBuilder
            // 
            this.pnlFilterBuilder.AllowCustomization = false;
            this.pnlFilterBuilder.Controls.Add(this.btnSaveCopy);
            this.pnlFilterBuilder.Controls.Add(this.btnSave);
            this.pnlFilterBuilder.Controls.Add(this.btnCancel);
            this.pnlFilterBuilder.Controls.Add(this.txtFilterName);
            this.pnlFilterBuilder.Controls.Add(this.btnAddRule);
            this.pnlFilterBuilder.Controls.Add(this.filterPickers);
            this.pnlFilterBuilder.Controls.Add(this.lblRules);
            this.pnlFilterBuilder.Controls.Add(this.cmbMatch);
            resources.ApplyResources(this.pnlFilterBuilder, "pnlFilterBuilder");
            this.pnlFilterBuilder.Name = "pnlFilterBuilder";
            this.pnlFilterBuilder.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1239, 211, 250, 350);
            this.pnlFilterBuilder.Root = this.layoutControlGroup1;
            // 
            // btnSaveCopy
            // 
            this.btnSaveCopy.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnSaveCopy, "btnSaveCopy");
            this.btnSaveCopy.Name = "btnSaveCopy";
            this.btnSaveCopy.StyleController = this.pnlFilterBuilder;
            this.btnSaveCopy.Click += new System.EventHandler(this.BtnSaveCopyClick);
            // 
            // btnSave
            // 
            this.btnSave.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.StyleController = this.pnlFilterBuilder;
            this.btnSave.Click += new System.EventHandler(this.BtnSaveClick);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlFilterBuilder;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // txtFilterName
            // 
            resources.ApplyResources(this.txtFilterName, "txtFilterName");
            this.txtFilterName.MaxLength = 50;
            this.txtFilterName.Name = "txtFilterName";
            this.txtFilterName.Properties.MaxLength = 50;
            this.txtFilterName.StyleController = this.pnlFilterBuilder;
            this.txtFilterName.UseSystemPasswordChar = false;
            this.txtFilterName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FilterNameKeyDown);
            // 
            // btnAddRule
            // 
            resources.ApplyResources(this.btnAddRule, "btnAddRule");
            this.btnAddRule.AutoWidthInLayoutControl = true;
            this.btnAddRule.Name = "btnAddRule";
            this.btnAddRule.StyleController = this.pnlFilterBuilder;
            this.btnAddRule.Click += new System.EventHandler(this.BtnAddClick);
            // 
            // cmbMatch
            // 
            resources.ApplyResources(this.cmbMatch, "cmbMatch");
            this.cmbMatch.Name = "cmbMatch";
            this.cmbMatch.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbMatch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbMatch.Properties.PopupSizeable = true;
            this.cmbMatch.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbMatch.StyleController = this.pnlFilterBuilder;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcCmbMatch,
            this.lcLblRules,
            this.lcBtnAddRule,
            this.lcFilterPickers,
            this.lcTxtFilterName,
            this.lcBtnCancel,
            this.lcBtnSave,
            this.lcBtnSaveCopy,
            this.emptySpaceItem2,
            this.emptySpaceItem1});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(840, 443);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcCmbMatch
            // 
            this.lcCmbMatch.Control = this.cmbMatch;
            this.lcCmbMatch.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lcCmbMatch, "lcCmbMatch");
            this.lcCmbMatch.Location = new System.Drawing.Point(0, 0);
            this.lcCmbMatch.Name = "lcCmbMatch";
            this.lcCmbMatch.Size = new System.Drawing.Size(138, 27);
            this.lcCmbMatch.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.lcCmbMatch.TextSize = new System.Drawing.Size(29, 13);
            this.lcCmbMatch.TextToControlDistance = 5;
            // 
            // lcLblRules
            // 
            this.lcLblRules.Control = this.lblRules;
            this.lcLblRules.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lcLblRules, "lcLblRules");
            this.lcLblRules.Location = new System.Drawing.Point(138, 0);
            this.lcLblRules.Name = "lcLblRules";
            this.lcLblRules.Size = new System.Drawing.Size(108, 27);
            this.lcLblRules.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblRules.TextVisible = false;
            // 
            // lcBtnAddRule
            // 
            this.lcBtnAddRule.Control = this.btnAddRule;
            this.lcBtnAddRule.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcBtnAddRule.Location = new System.Drawing.Point(741, 0);
            this.lcBtnAddRule.Name = "lcBtnAddRule";
            this.lcBtnAddRule.Size = new System.Drawing.Size(79, 27);
            this.lcBtnAddRule.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnAddRule.TextVisible = false;
            // 
            // lcTxtFilterName
            // 
            this.lcTxtFilterName.Control = this.txtFilterName;
            this.lcTxtFilterName.Location = new System.Drawing.Point(0, 372);
            this.lcTxtFilterName.Name = "lcTxtFilterName";
            this.lcTxtFilterName.Size = new System.Drawing.Size(820, 24);
            resources.ApplyResources(this.lcTxtFilterName, "lcTxtFilterName");
            this.lcTxtFilterName.TextSize = new System.Drawing.Size(57, 13);
            // 
            // lcBtnCancel
            // 
            this.lcBtnCancel.Control = this.btnCancel;
            this.lcBtnCancel.Location = new System.Drawing.Point(741, 396);
            this.lcBtnCancel.Name = "lcBtnCancel";
            this.lcBtnCancel.Size = new System.Drawing.Size(79, 27);
            this.lcBtnCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnCancel.TextVisible = false;
            // 
            // lcBtnSave
            // 
            this.lcBtnSave.Control = this.btnSave;
            this.lcBtnSave.Location = new System.Drawing.Point(662, 396);
            this.lcBtnSave.Name = "lcBtnSave";
            this.lcBtnSave.Size = new System.Drawing.Size(79, 27);
            this.lcBtnSave.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnSave.TextVisible = false;
            // 
            // lcBtnSaveCopy
            // 
            this.lcBtnSaveCopy.Control = this.btnSaveCopy;
            this.lcBtnSaveCopy.Location = new System.Drawing.Point(583, 396);
            this.lcBtnSaveCopy.Name = "lcBtnSaveCopy";
            this.lcBtnSaveCopy.Size = new System.Drawing.Size(79, 27);
            this.lcBtnSaveCopy.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnSaveCopy.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(246, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(495, 27);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 396);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(583, 27);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // filterPickers
            // 
            resources.ApplyResources(this.filterPickers, "filterPickers");
            this.filterPickers.Name = "filterPickers";
            // 
            // lcFilterPickers
            // 
            this.lcFilterPickers.Control = this.filterPickers;
            this.lcFilterPickers.Location = new System.Drawing.Point(0, 27);
            this.lcFilterPickers.Name = "lcFilterPickers";
            this.lcFilterPickers.Size = new System.Drawing.Size(820, 345);
            this.lcFilterPickers.TextSize = new System.Drawing.Size(0, 0);
            this.lcFilterPickers.TextVisible = false;
            // 
            // FilterBuilder
            // 
            this.AcceptButton = this.btnSave;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlFilterBuilder);
            this.IconOptions.ShowIcon = false;
            this.MinimizeBox = false;
            this.Name = "FilterBuilder";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pnlFilterBuilder)).EndInit();
            this.pnlFilterBuilder.ResumeLayout(false);
            this.pnlFilterBuilder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilterName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMatch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbMatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblRules)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnAddRule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtFilterName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnSaveCopy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFilterPickers)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
