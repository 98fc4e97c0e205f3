namespace MELRERO.Protect.Forms
{
    partial class NixPatchScanConfigurationEditor
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                SetCanceled();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NixPatchScanConfigurationEditor));
            this.pnlNixPatchScanConfiguration = new MELRERO.UI.UserControls.STLayoutControl();
            this.navPatchScanConfiguration = new MELRERO.UI.UserControls.STTabControl();
            this.tpFiltering = new DevExpress.XtraTab.XtraTabPage();
            this.pnlFiltering = new MELRERO.UI.UserControls.STLayoutControl();
            this.chkScanByPatchGroup = new MELRERO.UI.UserControls.STCheckBox();
            this.chkScanByPatchType = new MELRERO.UI.UserControls.STCheckBox();
            this.clbPatchTypeFilter = new MELRERO.UI.UserControls.STCheckedListBox();
            this.ucPatchGroupSelection = new MELRERO.Protect.Forms.PatchGroups.NixPatchGroupSelectionUserControl();
            this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcPatchGroupSelection = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcPatchTypeFilter = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcScanByPatchType = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcScanByPatchGroup = new DevExpress.XtraLayout.LayoutControlItem();
            this.tpUsedBy = new DevExpress.XtraTab.XtraTabPage();
            this.gpPolicies = new MELRERO.UI.UserControls.STGroupControl();
            this.txtPolicies = new MELRERO.UI.UserControls.STMemoEdit();
            this.uxPath = new MELRERO.UI.UserControls.STMRUEdit();
            this.btnHelp = new MELRERO.UI.UserControls.STHelpButton();
            this.btnSave = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnCancel = new MELRERO.UI.UserControls.STSimpleButton();
            this.txtName = new MELRERO.UI.UserControls.STTextBox();
            this.txtDescription = new MELRERO.UI.UserControls.STTextBox();
            this.layoutControlGroup1 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcDescription = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcHelp = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcPath = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcNavPatchScanConfiguration = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcSaveButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCancelButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNixPatchScanConfiguration)).BeginInit();
            this.pnlNixPatchScanConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navPatchScanConfiguration)).BeginInit();
            this.navPatchScanConfiguration.SuspendLayout();
            this.tpFiltering.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFiltering)).BeginInit();
            this.pnlFiltering.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkScanByPatchGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkScanByPatchType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbPatchTypeFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPatchGroupSelection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPatchTypeFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcScanByPatchType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcScanByPatchGroup)).BeginInit();
            this.tpUsedBy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gpPolicies)).BeginInit();
            this.gpPolicies.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPolicies.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNavPatchScanConfiguration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSaveButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlNixPatchScanConfiguration
            // 
            this.pnlNixPatchScanConfiguration.AllowCustomization = false;
            this.pnlNixPatchScanConfiguration.Controls.Add(this.navPatchScanConfiguration);
            this.pnlNixPatchScanConfiguration.Controls.Add(this.uxPath);
            this.pnlNixPatchScanConfiguration.Controls.Add(this.btnHelp);
            this.pnlNixPatchScanConfiguration.Controls.Add(this.btnSave);
            this.pnlNixPatchScanConfiguration.Controls.Add(this.btnCancel);
            this.pnlNixPatchScanConfiguration.Controls.Add(this.txtName);
            this.pnlNixPatchScanConfiguration.Controls.Add(this.txtDescription);
            resources.ApplyResources(this.pnlNixPatchScanConfiguration, "pnlNixPatchScanConfiguration");
            this.pnlNixPatchScanConfiguration.Name = "pnlNixPatchScanConfiguration";
            this.pnlNixPatchScanConfiguration.Root = this.layoutControlGroup1;
            // 
            // navPatchScanConfiguration
            // 
            resources.ApplyResources(this.navPatchScanConfiguration, "navPatchScanConfiguration");
            this.navPatchScanConfiguration.Name = "navPatchScanConfiguration";
            this.navPatchScanConfiguration.SelectedTabPage = this.tpFiltering;
            this.navPatchScanConfiguration.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpFiltering,
            this.tpUsedBy});
            // 
            // tpFiltering
            // 
            this.tpFiltering.Controls.Add(this.pnlFiltering);
            this.tpFiltering.Name = "tpFiltering";
            resources.ApplyResources(this.tpFiltering, "tpFiltering");
            // 
            // pnlFiltering
            // 
            this.pnlFiltering.AllowCustomization = false;
            this.pnlFiltering.Controls.Add(this.chkScanByPatchGroup);
            this.pnlFiltering.Controls.Add(this.chkScanByPatchType);
            this.pnlFiltering.Controls.Add(this.clbPatchTypeFilter);
            this.pnlFiltering.Controls.Add(this.ucPatchGroupSelection);
            resources.ApplyResources(this.pnlFiltering, "pnlFiltering");
            this.pnlFiltering.Name = "pnlFiltering";
            this.pnlFiltering.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(633, 390, 837, 403);
            this.pnlFiltering.Root = this.root;
            // 
            // chkScanByPatchGroup
            // 
            this.chkScanByPatchGroup.AutoSizeInLayoutControl = true;
            this.chkScanByPatchGroup.CausesValidation = false;
            resources.ApplyResources(this.chkScanByPatchGroup, "chkScanByPatchGroup");
            this.chkScanByPatchGroup.Name = "chkScanByPatchGroup";
            this.chkScanByPatchGroup.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkScanByPatchGroup.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.chkScanByPatchGroup.Properties.Appearance.Options.UseBackColor = true;
            this.chkScanByPatchGroup.Properties.Caption = resources.GetString("chkScanByPatchGroup.Properties.Caption");
            this.chkScanByPatchGroup.StyleController = this.pnlFiltering;
            // 
            // chkScanByPatchType
            // 
            this.chkScanByPatchType.AutoSizeInLayoutControl = true;
            this.chkScanByPatchType.CausesValidation = false;
            resources.ApplyResources(this.chkScanByPatchType, "chkScanByPatchType");
            this.chkScanByPatchType.Name = "chkScanByPatchType";
            this.chkScanByPatchType.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkScanByPatchType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.chkScanByPatchType.Properties.Appearance.Options.UseBackColor = true;
            this.chkScanByPatchType.Properties.Caption = resources.GetString("chkScanByPatchType.Properties.Caption");
            this.chkScanByPatchType.StyleController = this.pnlFiltering;
            // 
            // clbPatchTypeFilter
            // 
            this.clbPatchTypeFilter.CheckOnClick = true;
            resources.ApplyResources(this.clbPatchTypeFilter, "clbPatchTypeFilter");
            this.clbPatchTypeFilter.Name = "clbPatchTypeFilter";
            this.clbPatchTypeFilter.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.clbPatchTypeFilter.StyleController = this.pnlFiltering;
            // 
            // ucPatchGroupSelection
            // 
            resources.ApplyResources(this.ucPatchGroupSelection, "ucPatchGroupSelection");
            this.ucPatchGroupSelection.Name = "ucPatchGroupSelection";
            // 
            // root
            // 
            resources.ApplyResources(this.root, "root");
            this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.root.GroupBordersVisible = false;
            this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcPatchGroupSelection,
            this.lcPatchTypeFilter,
            this.lcScanByPatchType,
            this.lcScanByPatchGroup});
            this.root.Name = "Root";
            this.root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.root.Size = new System.Drawing.Size(618, 413);
            // 
            // lcPatchGroupSelection
            // 
            this.lcPatchGroupSelection.Control = this.ucPatchGroupSelection;
            this.lcPatchGroupSelection.Location = new System.Drawing.Point(0, 208);
            this.lcPatchGroupSelection.Name = "lcPatchGroupSelection";
            this.lcPatchGroupSelection.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcPatchGroupSelection.Size = new System.Drawing.Size(618, 205);
            this.lcPatchGroupSelection.TextSize = new System.Drawing.Size(0, 0);
            this.lcPatchGroupSelection.TextVisible = false;
            // 
            // lcPatchTypeFilter
            // 
            this.lcPatchTypeFilter.Control = this.clbPatchTypeFilter;
            this.lcPatchTypeFilter.Location = new System.Drawing.Point(0, 24);
            this.lcPatchTypeFilter.Name = "lcPatchTypeFilter";
            this.lcPatchTypeFilter.Size = new System.Drawing.Size(618, 160);
            this.lcPatchTypeFilter.TextSize = new System.Drawing.Size(0, 0);
            this.lcPatchTypeFilter.TextVisible = false;
            // 
            // lcScanByPatchType
            // 
            this.lcScanByPatchType.Control = this.chkScanByPatchType;
            this.lcScanByPatchType.Location = new System.Drawing.Point(0, 0);
            this.lcScanByPatchType.Name = "lcScanByPatchType";
            this.lcScanByPatchType.Size = new System.Drawing.Size(618, 24);
            this.lcScanByPatchType.TextSize = new System.Drawing.Size(0, 0);
            this.lcScanByPatchType.TextVisible = false;
            // 
            // lcScanByPatchGroup
            // 
            this.lcScanByPatchGroup.Control = this.chkScanByPatchGroup;
            this.lcScanByPatchGroup.Location = new System.Drawing.Point(0, 184);
            this.lcScanByPatchGroup.Name = "lcScanByPatchGroup";
            this.lcScanByPatchGroup.Size = new System.Drawing.Size(618, 24);
            this.lcScanByPatchGroup.TextSize = new System.Drawing.Size(0, 0);
            this.lcScanByPatchGroup.TextVisible = false;
            // 
            // tpUsedBy
            // 
            this.tpUsedBy.Controls.Add(this.gpPolicies);
            this.tpUsedBy.Name = "tpUsedBy";
            resources.ApplyResources(this.tpUsedBy, "tpUsedBy");
            // 
            // gpPolicies
            // 
            this.gpPolicies.Controls.Add(this.txtPolicies);
            resources.ApplyResources(this.gpPolicies, "gpPolicies");
            this.gpPolicies.Name = "gpPolicies";
            // 
            // txtPolicies
            // 
            resources.ApplyResources(this.txtPolicies, "txtPolicies");
            this.txtPolicies.Name = "txtPolicies";
            this.txtPolicies.Properties.AcceptsReturn = false;
            this.txtPolicies.Properties.ReadOnly = true;
            // 
            // uxPath
            // 
            resources.ApplyResources(this.uxPath, "uxPath");
            this.uxPath.Name = "uxPath";
            this.uxPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("uxPath.Properties.Buttons"))))});
            this.uxPath.Properties.DropDownRows = 15;
            this.uxPath.Properties.MaxLength = 500;
            this.uxPath.StyleController = this.pnlNixPatchScanConfiguration;
            // 
            // btnHelp
            // 
            this.btnHelp.AllowFocus = false;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.StyleController = this.pnlNixPatchScanConfiguration;
            this.btnHelp.Click += new System.EventHandler(this.BtnHelpClick);
            // 
            // btnSave
            // 
            this.btnSave.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.StyleController = this.pnlNixPatchScanConfiguration;
            this.btnSave.Click += new System.EventHandler(this.BtnSaveClick);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlNixPatchScanConfiguration;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.MaxLength = 200;
            this.txtName.Name = "txtName";
            this.txtName.Properties.MaxLength = 200;
            this.txtName.StyleController = this.pnlNixPatchScanConfiguration;
            this.txtName.UseSystemPasswordChar = false;
            // 
            // txtDescription
            // 
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.MaxLength = 0;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.StyleController = this.pnlNixPatchScanConfiguration;
            this.txtDescription.UseSystemPasswordChar = false;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcName,
            this.lcDescription,
            this.lcHelp,
            this.lcPath,
            this.lcNavPatchScanConfiguration,
            this.lcSaveButton,
            this.lcCancelButton,
            this.emptySpaceItem1});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(644, 537);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcName
            // 
            this.lcName.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcName.Control = this.txtName;
            resources.ApplyResources(this.lcName, "lcName");
            this.lcName.Location = new System.Drawing.Point(0, 0);
            this.lcName.Name = "lcName";
            this.lcName.Size = new System.Drawing.Size(596, 24);
            this.lcName.TextSize = new System.Drawing.Size(57, 13);
            // 
            // lcDescription
            // 
            this.lcDescription.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcDescription.Control = this.txtDescription;
            this.lcDescription.Location = new System.Drawing.Point(203, 24);
            this.lcDescription.Name = "lcDescription";
            this.lcDescription.Size = new System.Drawing.Size(393, 24);
            resources.ApplyResources(this.lcDescription, "lcDescription");
            this.lcDescription.TextSize = new System.Drawing.Size(57, 13);
            // 
            // lcHelp
            // 
            this.lcHelp.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lcHelp.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lcHelp.Control = this.btnHelp;
            resources.ApplyResources(this.lcHelp, "lcHelp");
            this.lcHelp.Location = new System.Drawing.Point(596, 0);
            this.lcHelp.Name = "lcHelp";
            this.lcHelp.Size = new System.Drawing.Size(28, 48);
            this.lcHelp.TextSize = new System.Drawing.Size(0, 0);
            this.lcHelp.TextVisible = false;
            // 
            // lcPath
            // 
            this.lcPath.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcPath.Control = this.uxPath;
            this.lcPath.Location = new System.Drawing.Point(0, 24);
            this.lcPath.Name = "lcPath";
            this.lcPath.Size = new System.Drawing.Size(203, 24);
            resources.ApplyResources(this.lcPath, "lcPath");
            this.lcPath.TextSize = new System.Drawing.Size(57, 13);
            // 
            // lcNavPatchScanConfiguration
            // 
            this.lcNavPatchScanConfiguration.Control = this.navPatchScanConfiguration;
            this.lcNavPatchScanConfiguration.Location = new System.Drawing.Point(0, 48);
            this.lcNavPatchScanConfiguration.Name = "lcNavPatchScanConfiguration";
            this.lcNavPatchScanConfiguration.Size = new System.Drawing.Size(624, 442);
            this.lcNavPatchScanConfiguration.TextSize = new System.Drawing.Size(0, 0);
            this.lcNavPatchScanConfiguration.TextVisible = false;
            // 
            // lcSaveButton
            // 
            this.lcSaveButton.Control = this.btnSave;
            this.lcSaveButton.Location = new System.Drawing.Point(466, 490);
            this.lcSaveButton.Name = "lcSaveButton";
            this.lcSaveButton.Size = new System.Drawing.Size(79, 27);
            this.lcSaveButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcSaveButton.TextVisible = false;
            // 
            // lcCancelButton
            // 
            this.lcCancelButton.Control = this.btnCancel;
            this.lcCancelButton.Location = new System.Drawing.Point(545, 490);
            this.lcCancelButton.Name = "lcCancelButton";
            this.lcCancelButton.Size = new System.Drawing.Size(79, 27);
            this.lcCancelButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcCancelButton.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 490);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(466, 27);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 429);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(854, 25);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(50, 20);
            // 
            // NixPatchScanConfigurationEditor
            // 
            this.AcceptButton = this.btnSave;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlNixPatchScanConfiguration);
            this.IconOptions.ShowIcon = false;
            this.MinimizeBox = false;
            this.Name = "NixPatchScanConfigurationEditor";
            this.ShowInTaskbar = false;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ScanTemplateEditorKeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pnlNixPatchScanConfiguration)).EndInit();
            this.pnlNixPatchScanConfiguration.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navPatchScanConfiguration)).EndInit();
            this.navPatchScanConfiguration.ResumeLayout(false);
            this.tpFiltering.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlFiltering)).EndInit();
            this.pnlFiltering.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkScanByPatchGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkScanByPatchType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbPatchTypeFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPatchGroupSelection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPatchTypeFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcScanByPatchType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcScanByPatchGroup)).EndInit();
            this.tpUsedBy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gpPolicies)).EndInit();
            this.gpPolicies.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPolicies.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNavPatchScanConfiguration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSaveButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MELRERO.UI.UserControls.STTextBox txtName;
        private MELRERO.UI.UserControls.STTextBox txtDescription;
        private MELRERO.UI.UserControls.STLayoutControl pnlNixPatchScanConfiguration;
        private MELRERO.UI.UserControls.STLayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lcName;
        private DevExpress.XtraLayout.LayoutControlItem lcDescription;
        private MELRERO.UI.UserControls.STHelpButton btnHelp;
        private DevExpress.XtraLayout.LayoutControlItem lcHelp;
        private MELRERO.UI.UserControls.STMRUEdit uxPath;
        private DevExpress.XtraLayout.LayoutControlItem lcPath;
        private MELRERO.UI.UserControls.STTabControl navPatchScanConfiguration;
        private DevExpress.XtraTab.XtraTabPage tpFiltering;
        private MELRERO.UI.UserControls.STLayoutControl pnlFiltering;
        private MELRERO.UI.UserControls.STLayoutControlGroup root;
        private DevExpress.XtraTab.XtraTabPage tpUsedBy;
        private MELRERO.UI.UserControls.STGroupControl gpPolicies;
        private MELRERO.UI.UserControls.STMemoEdit txtPolicies;
        private DevExpress.XtraLayout.LayoutControlItem lcNavPatchScanConfiguration;
        private MELRERO.UI.UserControls.STSimpleButton btnSave;
        private MELRERO.UI.UserControls.STSimpleButton btnCancel;
        private DevExpress.XtraLayout.LayoutControlItem lcSaveButton;
        private DevExpress.XtraLayout.LayoutControlItem lcCancelButton;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private MELRERO.Protect.Forms.PatchGroups.NixPatchGroupSelectionUserControl ucPatchGroupSelection;
        private DevExpress.XtraLayout.LayoutControlItem lcPatchGroupSelection;
        private MELRERO.UI.UserControls.STCheckedListBox clbPatchTypeFilter;
        private DevExpress.XtraLayout.LayoutControlItem lcPatchTypeFilter;
        private MELRERO.UI.UserControls.STCheckBox chkScanByPatchGroup;
        private MELRERO.UI.UserControls.STCheckBox chkScanByPatchType;
        private DevExpress.XtraLayout.LayoutControlItem lcScanByPatchType;
        private DevExpress.XtraLayout.LayoutControlItem lcScanByPatchGroup;
    }
}
