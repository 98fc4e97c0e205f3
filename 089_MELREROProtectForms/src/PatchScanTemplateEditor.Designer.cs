#pragma warning disable SA1600,SA1601,SA1602 // Maintainable code
namespace MELRERO.Protect.Forms
{
    partial class PatchScanTemplateEditor
    {
        private MELRERO.UI.UserControls.STSimpleButton btnSave;
        private MELRERO.UI.UserControls.STSimpleButton btnCancel;
        private MELRERO.UI.UserControls.STLayoutControl pnlPatchScanTemplate;
        private MELRERO.UI.UserControls.STLayoutControlGroup root;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpVendorsAndFamilies;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpPatchProperties;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpPatchGroups;
        private MELRERO.UI.UserControls.STTextBox txtName;
        private MELRERO.UI.UserControls.STTextBox txtDescription;
        private DevExpress.XtraLayout.LayoutControlItem lcName;
        private DevExpress.XtraLayout.LayoutControlItem lcDescription;
        private MELRERO.UI.UserControls.STLayoutControlGroup layoutControlGroup6;
        private Email.ReportConfiguration emailOptions;
        private MELRERO.UI.UserControls.STMRUEdit uxPath;
        private MELRERO.UI.UserControls.STCheckBox chkIncludeEffectivelyInstalledPatches;
        private MELRERO.UI.UserControls.STRadioButton rbMissingAndInstalled;
        private MELRERO.UI.UserControls.STRadioButton rbMissingPatchesOnly;
        private MELRERO.UI.UserControls.STTextBox txtFile;
        private MELRERO.UI.UserControls.STRadioButton rbPatchGroupDoNotUse;
        private MELRERO.UI.UserControls.STRadioButton rbPatchGroupBaseline;
        private MELRERO.UI.UserControls.STRadioButton rbPatchGroupExceptions;
        private MELRERO.UI.UserControls.STSimpleButton btnFileBrowse;
        private MELRERO.UI.UserControls.STSimpleButton btnNewFile;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
        private MELRERO.UI.UserControls.STCheckedListBox clbPatchGroups;
        private MELRERO.UI.UserControls.STCheckBox chkSoftwareDistribution;
        private MELRERO.UI.UserControls.STLabel lblSoftwareDistroWarning;
        private MELRERO.UI.UserControls.STMemoEdit txtSupportedProducts;
        private ProductVendorAndFamilyTree uxProductVendorWhitelist;
        private ProductVendorAndFamilyTree uxProductVendorBlacklist;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private MELRERO.UI.UserControls.STHelpButton btnHelp;
        private DevExpress.XtraLayout.LayoutControlItem lcHelp;
        private MELRERO.UI.UserControls.STLayoutControl pnlSoftwareDistro;
        private MELRERO.UI.UserControls.STLayoutControlGroup layoutControlGroup5;

        private MELRERO.UI.UserControls.STLayoutControl pnlFiltering;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpScanFor;
        private STTreeView tvPatchTypeFilter;
        private MELRERO.UI.UserControls.STLabel lblPatchFilterSettings;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem lcProductBlacklist;
        private DevExpress.XtraLayout.LayoutControlItem lcProductWhitelist;
        private DevExpress.XtraLayout.LayoutControlItem lcPatchTypeFilter;
        private DevExpress.XtraLayout.LayoutControlItem lcPatchFilterSettings;
        private DevExpress.XtraLayout.LayoutControlItem lcPatchGroupDoNotUse;
        private DevExpress.XtraLayout.LayoutControlItem lcPatchGroupBaseline;
        private DevExpress.XtraLayout.LayoutControlItem lcPatchGroupExceptions;
        private DevExpress.XtraLayout.LayoutControlItem lcFile;
        private DevExpress.XtraLayout.LayoutControlItem lcPatchGroups;
        private DevExpress.XtraLayout.LayoutControlItem lcFileBrowse;
        private DevExpress.XtraLayout.LayoutControlItem lcNewFile;
        private DevExpress.XtraLayout.LayoutControlItem lcChkSoftwareDistribution;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private MELRERO.UI.UserControls.STNumericUpDown numThreads;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpThread;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private MELRERO.UI.UserControls.STLabel lblThreadWarning;
        private DevExpress.XtraLayout.LayoutControlItem lcThreadInfo;
        private DevExpress.XtraLayout.LayoutControlItem lcThreadsToDefault;
        private DevExpress.XtraLayout.LayoutControlItem lcRbMissingAndInstalled;
        private DevExpress.XtraLayout.LayoutControlItem lcPath;
        private MELRERO.UI.UserControls.STLabel lblThreadsToDefault;
        private MELRERO.UI.UserControls.STLayoutControl pnlGeneral;
        private MELRERO.UI.UserControls.STLayoutControlGroup layoutControlGroup7;
        private MELRERO.UI.UserControls.STGroupControl gpFavorites;
        private MELRERO.UI.UserControls.STMemoEdit lbFavorites;
        private MELRERO.UI.UserControls.STGroupControl gpPolicies;
        private MELRERO.UI.UserControls.STMemoEdit lbPolicies;
        private MELRERO.UI.UserControls.STTabControl navPatchScanTemplate;
        private DevExpress.XtraTab.XtraTabPage tpGeneral;
        private DevExpress.XtraTab.XtraTabPage tpSoftwareDistro;
        private DevExpress.XtraTab.XtraTabPage tpEmail;
        private DevExpress.XtraTab.XtraTabPage tpUsedBy;
        private DevExpress.XtraTab.XtraTabPage tpFiltering;

        /// <summary>
        /// Cancels pending work and releases the resources used by the form.
        /// </summary>
        /// <param name="disposing">true to release managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                base.SetCanceled();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PatchScanTemplateEditor));
            this.btnSave = new MELRERO.UI.UserControls.STSimpleButton();
            this.pnlPatchScanTemplate = new MELRERO.UI.UserControls.STLayoutControl();
            this.uxPath = new MELRERO.UI.UserControls.STMRUEdit();
            this.btnHelp = new MELRERO.UI.UserControls.STHelpButton();
            this.btnCancel = new MELRERO.UI.UserControls.STSimpleButton();
            this.navPatchScanTemplate = new MELRERO.UI.UserControls.STTabControl();
            this.tpFiltering = new DevExpress.XtraTab.XtraTabPage();
            this.pnlFiltering = new MELRERO.UI.UserControls.STLayoutControl();
            this.btnNewFile = new MELRERO.UI.UserControls.STSimpleButton();
            this.clbPatchGroups = new MELRERO.UI.UserControls.STCheckedListBox();
            this.btnFileBrowse = new MELRERO.UI.UserControls.STSimpleButton();
            this.txtFile = new MELRERO.UI.UserControls.STTextBox();
            this.rbPatchGroupExceptions = new MELRERO.UI.UserControls.STRadioButton();
            this.rbPatchGroupDoNotUse = new MELRERO.UI.UserControls.STRadioButton();
            this.rbPatchGroupBaseline = new MELRERO.UI.UserControls.STRadioButton();
            this.tvPatchTypeFilter = new STTreeView();
            this.uxProductVendorBlacklist = new ProductVendorAndFamilyTree();
            this.uxProductVendorWhitelist = new ProductVendorAndFamilyTree();
            this.lblPatchFilterSettings = new MELRERO.UI.UserControls.STLabel();
            this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.grpVendorsAndFamilies = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcProductBlacklist = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcProductWhitelist = new DevExpress.XtraLayout.LayoutControlItem();
            this.grpPatchGroups = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcPatchFilterSettings = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcPatchGroupBaseline = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcFile = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcPatchGroups = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcFileBrowse = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcNewFile = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcPatchGroupDoNotUse = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcPatchGroupExceptions = new DevExpress.XtraLayout.LayoutControlItem();
            this.grpPatchProperties = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcPatchTypeFilter = new DevExpress.XtraLayout.LayoutControlItem();
            this.tpGeneral = new DevExpress.XtraTab.XtraTabPage();
            this.pnlGeneral = new MELRERO.UI.UserControls.STLayoutControl();
            this.lblThreadsToDefault = new MELRERO.UI.UserControls.STLabel();
            this.lblThreadWarning = new MELRERO.UI.UserControls.STLabel();
            this.numThreads = new MELRERO.UI.UserControls.STNumericUpDown();
            this.chkIncludeEffectivelyInstalledPatches = new MELRERO.UI.UserControls.STCheckBox();
            this.rbMissingPatchesOnly = new MELRERO.UI.UserControls.STRadioButton();
            this.rbMissingAndInstalled = new MELRERO.UI.UserControls.STRadioButton();
            this.layoutControlGroup7 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.grpScanFor = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcRbMissingAndInstalled = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.grpThread = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcThreadInfo = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcThreadsToDefault = new DevExpress.XtraLayout.LayoutControlItem();
            this.tpSoftwareDistro = new DevExpress.XtraTab.XtraTabPage();
            this.pnlSoftwareDistro = new MELRERO.UI.UserControls.STLayoutControl();
            this.txtSupportedProducts = new MELRERO.UI.UserControls.STMemoEdit();
            this.lblSoftwareDistroWarning = new MELRERO.UI.UserControls.STLabel();
            this.chkSoftwareDistribution = new MELRERO.UI.UserControls.STCheckBox();
            this.layoutControlGroup5 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcChkSoftwareDistribution = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.tpEmail = new DevExpress.XtraTab.XtraTabPage();
            this.emailOptions = new Email.ReportConfiguration();
            this.tpUsedBy = new DevExpress.XtraTab.XtraTabPage();
            this.gpPolicies = new MELRERO.UI.UserControls.STGroupControl();
            this.lbPolicies = new MELRERO.UI.UserControls.STMemoEdit();
            this.gpFavorites = new MELRERO.UI.UserControls.STGroupControl();
            this.lbFavorites = new MELRERO.UI.UserControls.STMemoEdit();
            this.txtName = new MELRERO.UI.UserControls.STTextBox();
            this.txtDescription = new MELRERO.UI.UserControls.STTextBox();
            this.layoutControlGroup6 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcDescription = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcHelp = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcPath = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPatchScanTemplate)).BeginInit();
            this.pnlPatchScanTemplate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navPatchScanTemplate)).BeginInit();
            this.navPatchScanTemplate.SuspendLayout();
            this.tpFiltering.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFiltering)).BeginInit();
            this.pnlFiltering.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clbPatchGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPatchGroupExceptions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPatchGroupDoNotUse.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPatchGroupBaseline.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpVendorsAndFamilies)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcProductBlacklist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcProductWhitelist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPatchGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPatchFilterSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPatchGroupBaseline)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPatchGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFileBrowse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNewFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPatchGroupDoNotUse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPatchGroupExceptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPatchProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPatchTypeFilter)).BeginInit();
            this.tpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlGeneral)).BeginInit();
            this.pnlGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numThreads.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeEffectivelyInstalledPatches.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbMissingPatchesOnly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbMissingAndInstalled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpScanFor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbMissingAndInstalled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpThread)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcThreadInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcThreadsToDefault)).BeginInit();
            this.tpSoftwareDistro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSoftwareDistro)).BeginInit();
            this.pnlSoftwareDistro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSupportedProducts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSoftwareDistribution.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkSoftwareDistribution)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
            this.tpEmail.SuspendLayout();
            this.tpUsedBy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gpPolicies)).BeginInit();
            this.gpPolicies.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbPolicies.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpFavorites)).BeginInit();
            this.gpFavorites.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbFavorites.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.StyleController = this.pnlPatchScanTemplate;
            this.btnSave.Click += new System.EventHandler(this.BtnSaveClick);
            // 
            // pnlPatchScanTemplate
            // 
            this.pnlPatchScanTemplate.AllowCustomization = false;
            this.pnlPatchScanTemplate.Controls.Add(this.uxPath);
            this.pnlPatchScanTemplate.Controls.Add(this.btnHelp);
            this.pnlPatchScanTemplate.Controls.Add(this.btnSave);
            this.pnlPatchScanTemplate.Controls.Add(this.btnCancel);
            this.pnlPatchScanTemplate.Controls.Add(this.navPatchScanTemplate);
            this.pnlPatchScanTemplate.Controls.Add(this.txtName);
            this.pnlPatchScanTemplate.Controls.Add(this.txtDescription);
            resources.ApplyResources(this.pnlPatchScanTemplate, "pnlPatchScanTemplate");
            this.pnlPatchScanTemplate.Name = "pnlPatchScanTemplate";
            this.pnlPatchScanTemplate.Root = this.layoutControlGroup6;
            // 
            // uxPath
            // 
            resources.ApplyResources(this.uxPath, "uxPath");
            this.uxPath.Name = "uxPath";
            this.uxPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("uxPath.Properties.Buttons"))))});
            this.uxPath.Properties.DropDownRows = 15;
            this.uxPath.Properties.MaxLength = 500;
            this.uxPath.StyleController = this.pnlPatchScanTemplate;
            // 
            // btnHelp
            // 
            this.btnHelp.AllowFocus = false;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.StyleController = this.pnlPatchScanTemplate;
            this.btnHelp.Click += new System.EventHandler(this.BtnHelpClick);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlPatchScanTemplate;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // navPatchScanTemplate
            // 
            resources.ApplyResources(this.navPatchScanTemplate, "navPatchScanTemplate");
            this.navPatchScanTemplate.Name = "navPatchScanTemplate";
            this.navPatchScanTemplate.SelectedTabPage = this.tpFiltering;
            this.navPatchScanTemplate.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpFiltering,
            this.tpGeneral,
            this.tpSoftwareDistro,
            this.tpEmail,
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
            this.pnlFiltering.Controls.Add(this.btnNewFile);
            this.pnlFiltering.Controls.Add(this.clbPatchGroups);
            this.pnlFiltering.Controls.Add(this.btnFileBrowse);
            this.pnlFiltering.Controls.Add(this.txtFile);
            this.pnlFiltering.Controls.Add(this.rbPatchGroupExceptions);
            this.pnlFiltering.Controls.Add(this.rbPatchGroupDoNotUse);
            this.pnlFiltering.Controls.Add(this.rbPatchGroupBaseline);
            this.pnlFiltering.Controls.Add(this.tvPatchTypeFilter);
            this.pnlFiltering.Controls.Add(this.uxProductVendorBlacklist);
            this.pnlFiltering.Controls.Add(this.uxProductVendorWhitelist);
            this.pnlFiltering.Controls.Add(this.lblPatchFilterSettings);
            resources.ApplyResources(this.pnlFiltering, "pnlFiltering");
            this.pnlFiltering.Name = "pnlFiltering";
            this.pnlFiltering.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(885, 476, 250, 350);
            this.pnlFiltering.Root = this.root;
            // 
            // btnNewFile
            // 
            this.btnNewFile.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnNewFile, "btnNewFile");
            this.btnNewFile.Name = "btnNewFile";
            this.btnNewFile.StyleController = this.pnlFiltering;
            this.btnNewFile.Click += new System.EventHandler(this.BtnNewFileClick);
            // 
            // clbPatchGroups
            // 
            this.clbPatchGroups.CheckOnClick = true;
            this.clbPatchGroups.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.clbPatchGroups, "clbPatchGroups");
            this.clbPatchGroups.Name = "clbPatchGroups";
            this.clbPatchGroups.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.clbPatchGroups.StyleController = this.pnlFiltering;
            // 
            // btnFileBrowse
            // 
            this.btnFileBrowse.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnFileBrowse, "btnFileBrowse");
            this.btnFileBrowse.Name = "btnFileBrowse";
            this.btnFileBrowse.StyleController = this.pnlFiltering;
            this.btnFileBrowse.Click += new System.EventHandler(this.BtnFqFileClick);
            // 
            // txtFile
            // 
            resources.ApplyResources(this.txtFile, "txtFile");
            this.txtFile.MaxLength = 1000;
            this.txtFile.Name = "txtFile";
            this.txtFile.Properties.MaxLength = 1000;
            this.txtFile.StyleController = this.pnlFiltering;
            this.txtFile.UseSystemPasswordChar = false;
            // 
            // rbPatchGroupExceptions
            // 
            this.rbPatchGroupExceptions.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbPatchGroupExceptions, "rbPatchGroupExceptions");
            this.rbPatchGroupExceptions.Name = "rbPatchGroupExceptions";
            this.rbPatchGroupExceptions.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbPatchGroupExceptions.Properties.Caption = resources.GetString("rbPatchGroupExceptions.Properties.Caption");
            this.rbPatchGroupExceptions.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbPatchGroupExceptions.StyleController = this.pnlFiltering;
            // 
            // rbPatchGroupDoNotUse
            // 
            this.rbPatchGroupDoNotUse.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbPatchGroupDoNotUse, "rbPatchGroupDoNotUse");
            this.rbPatchGroupDoNotUse.Name = "rbPatchGroupDoNotUse";
            this.rbPatchGroupDoNotUse.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbPatchGroupDoNotUse.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rbPatchGroupDoNotUse.Properties.Appearance.Options.UseBackColor = true;
            this.rbPatchGroupDoNotUse.Properties.AutoWidth = true;
            this.rbPatchGroupDoNotUse.Properties.Caption = resources.GetString("rbPatchGroupDoNotUse.Properties.Caption");
            this.rbPatchGroupDoNotUse.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbPatchGroupDoNotUse.Properties.RadioGroupIndex = 1;
            this.rbPatchGroupDoNotUse.StyleController = this.pnlFiltering;
            // 
            // rbPatchGroupBaseline
            // 
            this.rbPatchGroupBaseline.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbPatchGroupBaseline, "rbPatchGroupBaseline");
            this.rbPatchGroupBaseline.Name = "rbPatchGroupBaseline";
            this.rbPatchGroupBaseline.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbPatchGroupBaseline.Properties.Caption = resources.GetString("rbPatchGroupBaseline.Properties.Caption");
            this.rbPatchGroupBaseline.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbPatchGroupBaseline.StyleController = this.pnlFiltering;
            // 
            // tvPatchTypeFilter
            // 
            this.tvPatchTypeFilter.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvPatchTypeFilter.CheckBoxes = true;
            this.tvPatchTypeFilter.DidRightClick = false;
            this.tvPatchTypeFilter.FullRowSelect = true;
            this.tvPatchTypeFilter.HideSelection = false;
            resources.ApplyResources(this.tvPatchTypeFilter, "tvPatchTypeFilter");
            this.tvPatchTypeFilter.Name = "tvPatchTypeFilter";
            this.tvPatchTypeFilter.ShowLines = false;
            // 
            // uxProductVendorBlacklist
            // 
            this.uxProductVendorBlacklist.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.uxProductVendorBlacklist.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.uxProductVendorBlacklist, "uxProductVendorBlacklist");
            this.uxProductVendorBlacklist.Name = "uxProductVendorBlacklist";
            this.uxProductVendorBlacklist.ShowAllParentNode = false;
            // 
            // uxProductVendorWhitelist
            // 
            this.uxProductVendorWhitelist.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.uxProductVendorWhitelist.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.uxProductVendorWhitelist, "uxProductVendorWhitelist");
            this.uxProductVendorWhitelist.Name = "uxProductVendorWhitelist";
            this.uxProductVendorWhitelist.ShowAllParentNode = false;
            // 
            // lblPatchFilterSettings
            // 
            resources.ApplyResources(this.lblPatchFilterSettings, "lblPatchFilterSettings");
            this.lblPatchFilterSettings.Name = "lblPatchFilterSettings";
            this.lblPatchFilterSettings.StyleController = this.pnlFiltering;
            // 
            // root
            // 
            resources.ApplyResources(this.root, "root");
            this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.root.GroupBordersVisible = false;
            this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.grpVendorsAndFamilies,
            this.grpPatchGroups,
            this.grpPatchProperties});
            this.root.Name = "Root";
            this.root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.root.Size = new System.Drawing.Size(872, 466);
            // 
            // grpVendorsAndFamilies
            // 
            this.grpVendorsAndFamilies.AppearanceGroup.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("grpVendorsAndFamilies.AppearanceGroup.FontStyleDelta")));
            this.grpVendorsAndFamilies.AppearanceGroup.Options.UseFont = true;
            resources.ApplyResources(this.grpVendorsAndFamilies, "grpVendorsAndFamilies");
            this.grpVendorsAndFamilies.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcProductBlacklist,
            this.lcProductWhitelist});
            this.grpVendorsAndFamilies.Location = new System.Drawing.Point(0, 0);
            this.grpVendorsAndFamilies.Name = "grpVendorsAndFamilies";
            this.grpVendorsAndFamilies.Size = new System.Drawing.Size(506, 466);
            // 
            // lcProductBlacklist
            // 
            this.lcProductBlacklist.Control = this.uxProductVendorBlacklist;
            this.lcProductBlacklist.Location = new System.Drawing.Point(241, 0);
            this.lcProductBlacklist.Name = "lcProductBlacklist";
            this.lcProductBlacklist.Size = new System.Drawing.Size(241, 420);
            resources.ApplyResources(this.lcProductBlacklist, "lcProductBlacklist");
            this.lcProductBlacklist.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcProductBlacklist.TextSize = new System.Drawing.Size(211, 13);
            // 
            // lcProductWhitelist
            // 
            this.lcProductWhitelist.Control = this.uxProductVendorWhitelist;
            this.lcProductWhitelist.Location = new System.Drawing.Point(0, 0);
            this.lcProductWhitelist.Name = "lcProductWhitelist";
            this.lcProductWhitelist.Size = new System.Drawing.Size(241, 420);
            resources.ApplyResources(this.lcProductWhitelist, "lcProductWhitelist");
            this.lcProductWhitelist.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcProductWhitelist.TextSize = new System.Drawing.Size(211, 13);
            // 
            // grpPatchGroups
            // 
            this.grpPatchGroups.AppearanceGroup.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("grpPatchGroups.AppearanceGroup.FontStyleDelta")));
            this.grpPatchGroups.AppearanceGroup.Options.UseFont = true;
            resources.ApplyResources(this.grpPatchGroups, "grpPatchGroups");
            this.grpPatchGroups.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcPatchFilterSettings,
            this.lcPatchGroupBaseline,
            this.lcFile,
            this.lcPatchGroups,
            this.lcFileBrowse,
            this.lcNewFile,
            this.lcPatchGroupDoNotUse,
            this.lcPatchGroupExceptions});
            this.grpPatchGroups.Location = new System.Drawing.Point(506, 237);
            this.grpPatchGroups.Name = "grpPatchGroups";
            this.grpPatchGroups.Size = new System.Drawing.Size(366, 229);
            // 
            // lcPatchFilterSettings
            // 
            this.lcPatchFilterSettings.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcPatchFilterSettings.Control = this.lblPatchFilterSettings;
            resources.ApplyResources(this.lcPatchFilterSettings, "lcPatchFilterSettings");
            this.lcPatchFilterSettings.Location = new System.Drawing.Point(0, 0);
            this.lcPatchFilterSettings.Name = "lcPatchFilterSettings";
            this.lcPatchFilterSettings.Size = new System.Drawing.Size(73, 24);
            this.lcPatchFilterSettings.TextSize = new System.Drawing.Size(0, 0);
            this.lcPatchFilterSettings.TextVisible = false;
            // 
            // lcPatchGroupBaseline
            // 
            this.lcPatchGroupBaseline.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcPatchGroupBaseline.Control = this.rbPatchGroupBaseline;
            this.lcPatchGroupBaseline.Location = new System.Drawing.Point(73, 0);
            this.lcPatchGroupBaseline.Name = "lcPatchGroupBaseline";
            this.lcPatchGroupBaseline.Size = new System.Drawing.Size(66, 24);
            this.lcPatchGroupBaseline.TextSize = new System.Drawing.Size(0, 0);
            this.lcPatchGroupBaseline.TextVisible = false;
            // 
            // lcFile
            // 
            this.lcFile.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcFile.Control = this.txtFile;
            resources.ApplyResources(this.lcFile, "lcFile");
            this.lcFile.Location = new System.Drawing.Point(0, 24);
            this.lcFile.Name = "lcFile";
            this.lcFile.Size = new System.Drawing.Size(240, 27);
            this.lcFile.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.lcFile.TextSize = new System.Drawing.Size(20, 13);
            this.lcFile.TextToControlDistance = 5;
            // 
            // lcPatchGroups
            // 
            this.lcPatchGroups.Control = this.clbPatchGroups;
            this.lcPatchGroups.Location = new System.Drawing.Point(0, 51);
            this.lcPatchGroups.Name = "lcPatchGroups";
            this.lcPatchGroups.Size = new System.Drawing.Size(342, 132);
            resources.ApplyResources(this.lcPatchGroups, "lcPatchGroups");
            this.lcPatchGroups.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcPatchGroups.TextSize = new System.Drawing.Size(211, 13);
            // 
            // lcFileBrowse
            // 
            this.lcFileBrowse.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcFileBrowse.Control = this.btnFileBrowse;
            resources.ApplyResources(this.lcFileBrowse, "lcFileBrowse");
            this.lcFileBrowse.Location = new System.Drawing.Point(240, 24);
            this.lcFileBrowse.Name = "lcFileBrowse";
            this.lcFileBrowse.Size = new System.Drawing.Size(23, 27);
            this.lcFileBrowse.TextSize = new System.Drawing.Size(0, 0);
            this.lcFileBrowse.TextVisible = false;
            // 
            // lcNewFile
            // 
            this.lcNewFile.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcNewFile.Control = this.btnNewFile;
            resources.ApplyResources(this.lcNewFile, "lcNewFile");
            this.lcNewFile.Location = new System.Drawing.Point(263, 24);
            this.lcNewFile.Name = "lcNewFile";
            this.lcNewFile.Size = new System.Drawing.Size(79, 27);
            this.lcNewFile.TextSize = new System.Drawing.Size(0, 0);
            this.lcNewFile.TextVisible = false;
            // 
            // lcPatchGroupDoNotUse
            // 
            this.lcPatchGroupDoNotUse.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcPatchGroupDoNotUse.Control = this.rbPatchGroupDoNotUse;
            this.lcPatchGroupDoNotUse.Location = new System.Drawing.Point(218, 0);
            this.lcPatchGroupDoNotUse.Name = "lcPatchGroupDoNotUse";
            this.lcPatchGroupDoNotUse.Size = new System.Drawing.Size(124, 24);
            this.lcPatchGroupDoNotUse.TextSize = new System.Drawing.Size(0, 0);
            this.lcPatchGroupDoNotUse.TextVisible = false;
            // 
            // lcPatchGroupExceptions
            // 
            this.lcPatchGroupExceptions.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcPatchGroupExceptions.Control = this.rbPatchGroupExceptions;
            this.lcPatchGroupExceptions.Location = new System.Drawing.Point(139, 0);
            this.lcPatchGroupExceptions.Name = "lcPatchGroupExceptions";
            this.lcPatchGroupExceptions.Size = new System.Drawing.Size(79, 24);
            this.lcPatchGroupExceptions.TextSize = new System.Drawing.Size(0, 0);
            this.lcPatchGroupExceptions.TextVisible = false;
            // 
            // grpPatchProperties
            // 
            this.grpPatchProperties.AppearanceGroup.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("grpPatchProperties.AppearanceGroup.FontStyleDelta")));
            this.grpPatchProperties.AppearanceGroup.Options.UseFont = true;
            resources.ApplyResources(this.grpPatchProperties, "grpPatchProperties");
            this.grpPatchProperties.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcPatchTypeFilter});
            this.grpPatchProperties.Location = new System.Drawing.Point(506, 0);
            this.grpPatchProperties.Name = "grpPatchProperties";
            this.grpPatchProperties.Size = new System.Drawing.Size(366, 237);
            // 
            // lcPatchTypeFilter
            // 
            this.lcPatchTypeFilter.Control = this.tvPatchTypeFilter;
            this.lcPatchTypeFilter.Location = new System.Drawing.Point(0, 0);
            this.lcPatchTypeFilter.Name = "lcPatchTypeFilter";
            this.lcPatchTypeFilter.Size = new System.Drawing.Size(342, 191);
            resources.ApplyResources(this.lcPatchTypeFilter, "lcPatchTypeFilter");
            this.lcPatchTypeFilter.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcPatchTypeFilter.TextSize = new System.Drawing.Size(211, 13);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.pnlGeneral);
            this.tpGeneral.Name = "tpGeneral";
            resources.ApplyResources(this.tpGeneral, "tpGeneral");
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.AllowCustomization = false;
            this.pnlGeneral.Controls.Add(this.lblThreadsToDefault);
            this.pnlGeneral.Controls.Add(this.lblThreadWarning);
            this.pnlGeneral.Controls.Add(this.numThreads);
            this.pnlGeneral.Controls.Add(this.chkIncludeEffectivelyInstalledPatches);
            this.pnlGeneral.Controls.Add(this.rbMissingPatchesOnly);
            this.pnlGeneral.Controls.Add(this.rbMissingAndInstalled);
            resources.ApplyResources(this.pnlGeneral, "pnlGeneral");
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1443, 325, 250, 350);
            this.pnlGeneral.Root = this.layoutControlGroup7;
            // 
            // lblThreadsToDefault
            // 
            resources.ApplyResources(this.lblThreadsToDefault, "lblThreadsToDefault");
            this.lblThreadsToDefault.Name = "lblThreadsToDefault";
            this.lblThreadsToDefault.StyleController = this.pnlGeneral;
            // 
            // lblThreadWarning
            // 
            resources.ApplyResources(this.lblThreadWarning, "lblThreadWarning");
            this.lblThreadWarning.Name = "lblThreadWarning";
            this.lblThreadWarning.StyleController = this.pnlGeneral;
            // 
            // numThreads
            // 
            resources.ApplyResources(this.numThreads, "numThreads");
            this.numThreads.Name = "numThreads";
            this.numThreads.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.numThreads.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("numThreads.Properties.Buttons"))))});
            this.numThreads.Properties.MaxValue = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.numThreads.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numThreads.StyleController = this.pnlGeneral;
            this.numThreads.Value = 1D;
            // 
            // chkIncludeEffectivelyInstalledPatches
            // 
            this.chkIncludeEffectivelyInstalledPatches.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkIncludeEffectivelyInstalledPatches, "chkIncludeEffectivelyInstalledPatches");
            this.chkIncludeEffectivelyInstalledPatches.Name = "chkIncludeEffectivelyInstalledPatches";
            this.chkIncludeEffectivelyInstalledPatches.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkIncludeEffectivelyInstalledPatches.Properties.AutoWidth = true;
            this.chkIncludeEffectivelyInstalledPatches.Properties.Caption = resources.GetString("chkIncludeEffectivelyInstalledPatches.Properties.Caption");
            this.chkIncludeEffectivelyInstalledPatches.StyleController = this.pnlGeneral;
            // 
            // rbMissingPatchesOnly
            // 
            this.rbMissingPatchesOnly.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbMissingPatchesOnly, "rbMissingPatchesOnly");
            this.rbMissingPatchesOnly.Name = "rbMissingPatchesOnly";
            this.rbMissingPatchesOnly.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbMissingPatchesOnly.Properties.Caption = resources.GetString("rbMissingPatchesOnly.Properties.Caption");
            this.rbMissingPatchesOnly.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbMissingPatchesOnly.StyleController = this.pnlGeneral;
            // 
            // rbMissingAndInstalled
            // 
            this.rbMissingAndInstalled.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbMissingAndInstalled, "rbMissingAndInstalled");
            this.rbMissingAndInstalled.Name = "rbMissingAndInstalled";
            this.rbMissingAndInstalled.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbMissingAndInstalled.Properties.Caption = resources.GetString("rbMissingAndInstalled.Properties.Caption");
            this.rbMissingAndInstalled.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbMissingAndInstalled.StyleController = this.pnlGeneral;
            // 
            // layoutControlGroup7
            // 
            resources.ApplyResources(this.layoutControlGroup7, "layoutControlGroup7");
            this.layoutControlGroup7.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup7.GroupBordersVisible = false;
            this.layoutControlGroup7.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.grpScanFor,
            this.grpThread});
            this.layoutControlGroup7.Name = "Root";
            this.layoutControlGroup7.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup7.Size = new System.Drawing.Size(872, 466);
            this.layoutControlGroup7.TextVisible = false;
            // 
            // grpScanFor
            // 
            this.grpScanFor.AppearanceGroup.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("grpScanFor.AppearanceGroup.FontStyleDelta")));
            this.grpScanFor.AppearanceGroup.Options.UseFont = true;
            resources.ApplyResources(this.grpScanFor, "grpScanFor");
            this.grpScanFor.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcRbMissingAndInstalled,
            this.layoutControlItem1,
            this.layoutControlItem3});
            this.grpScanFor.Location = new System.Drawing.Point(0, 0);
            this.grpScanFor.Name = "grpScanFor";
            this.grpScanFor.Size = new System.Drawing.Size(872, 118);
            // 
            // lcRbMissingAndInstalled
            // 
            this.lcRbMissingAndInstalled.Control = this.rbMissingAndInstalled;
            this.lcRbMissingAndInstalled.Location = new System.Drawing.Point(0, 24);
            this.lcRbMissingAndInstalled.Name = "layoutControlItem2";
            this.lcRbMissingAndInstalled.Size = new System.Drawing.Size(848, 24);
            this.lcRbMissingAndInstalled.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbMissingAndInstalled.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.rbMissingPatchesOnly;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(848, 24);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.chkIncludeEffectivelyInstalledPatches;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(848, 24);
            this.layoutControlItem3.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // grpThread
            // 
            this.grpThread.AppearanceGroup.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("grpThread.AppearanceGroup.FontStyleDelta")));
            this.grpThread.AppearanceGroup.Options.UseFont = true;
            resources.ApplyResources(this.grpThread, "grpThread");
            this.grpThread.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4,
            this.lcThreadInfo,
            this.lcThreadsToDefault});
            this.grpThread.Location = new System.Drawing.Point(0, 118);
            this.grpThread.Name = "grpThread";
            this.grpThread.Size = new System.Drawing.Size(872, 348);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.numThreads;
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 17);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(848, 40);
            resources.ApplyResources(this.layoutControlItem4, "layoutControlItem4");
            this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(218, 13);
            // 
            // lcThreadInfo
            // 
            this.lcThreadInfo.Control = this.lblThreadWarning;
            this.lcThreadInfo.Location = new System.Drawing.Point(0, 0);
            this.lcThreadInfo.Name = "lcThreadInfo";
            this.lcThreadInfo.Size = new System.Drawing.Size(848, 17);
            this.lcThreadInfo.TextSize = new System.Drawing.Size(0, 0);
            this.lcThreadInfo.TextVisible = false;
            // 
            // lcThreadsToDefault
            // 
            this.lcThreadsToDefault.Control = this.lblThreadsToDefault;
            this.lcThreadsToDefault.Location = new System.Drawing.Point(0, 57);
            this.lcThreadsToDefault.Name = "lcThreadsToDefault";
            this.lcThreadsToDefault.Padding = new DevExpress.XtraLayout.Utils.Padding(11, 2, 2, 2);
            this.lcThreadsToDefault.Size = new System.Drawing.Size(848, 245);
            this.lcThreadsToDefault.TextSize = new System.Drawing.Size(0, 0);
            this.lcThreadsToDefault.TextVisible = false;
            // 
            // tpSoftwareDistro
            // 
            this.tpSoftwareDistro.Controls.Add(this.pnlSoftwareDistro);
            this.tpSoftwareDistro.Name = "tpSoftwareDistro";
            resources.ApplyResources(this.tpSoftwareDistro, "tpSoftwareDistro");
            // 
            // pnlSoftwareDistro
            // 
            this.pnlSoftwareDistro.AllowCustomization = false;
            this.pnlSoftwareDistro.Controls.Add(this.txtSupportedProducts);
            this.pnlSoftwareDistro.Controls.Add(this.lblSoftwareDistroWarning);
            this.pnlSoftwareDistro.Controls.Add(this.chkSoftwareDistribution);
            resources.ApplyResources(this.pnlSoftwareDistro, "pnlSoftwareDistro");
            this.pnlSoftwareDistro.Name = "pnlSoftwareDistro";
            this.pnlSoftwareDistro.Root = this.layoutControlGroup5;
            // 
            // txtSupportedProducts
            // 
            resources.ApplyResources(this.txtSupportedProducts, "txtSupportedProducts");
            this.txtSupportedProducts.Name = "txtSupportedProducts";
            this.txtSupportedProducts.Properties.ReadOnly = true;
            this.txtSupportedProducts.StyleController = this.pnlSoftwareDistro;
            // 
            // lblSoftwareDistroWarning
            // 
            resources.ApplyResources(this.lblSoftwareDistroWarning, "lblSoftwareDistroWarning");
            this.lblSoftwareDistroWarning.Name = "lblSoftwareDistroWarning";
            this.lblSoftwareDistroWarning.StyleController = this.pnlSoftwareDistro;
            // 
            // chkSoftwareDistribution
            // 
            resources.ApplyResources(this.chkSoftwareDistribution, "chkSoftwareDistribution");
            this.chkSoftwareDistribution.AutoSizeInLayoutControl = true;
            this.chkSoftwareDistribution.Name = "chkSoftwareDistribution";
            this.chkSoftwareDistribution.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkSoftwareDistribution.Properties.AutoWidth = true;
            this.chkSoftwareDistribution.Properties.Caption = resources.GetString("chkSoftwareDistribution.Properties.Caption");
            this.chkSoftwareDistribution.StyleController = this.pnlSoftwareDistro;
            this.chkSoftwareDistribution.CheckedChanged += new System.EventHandler(this.ChkSoftwareDistributionCheckedChanged);
            // 
            // layoutControlGroup5
            // 
            resources.ApplyResources(this.layoutControlGroup5, "layoutControlGroup5");
            this.layoutControlGroup5.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup5.GroupBordersVisible = false;
            this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcChkSoftwareDistribution,
            this.layoutControlItem18,
            this.layoutControlItem20});
            this.layoutControlGroup5.Name = "layoutControlGroup5";
            this.layoutControlGroup5.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup5.Size = new System.Drawing.Size(872, 466);
            this.layoutControlGroup5.TextVisible = false;
            // 
            // lcChkSoftwareDistribution
            // 
            this.lcChkSoftwareDistribution.Control = this.chkSoftwareDistribution;
            this.lcChkSoftwareDistribution.Location = new System.Drawing.Point(0, 0);
            this.lcChkSoftwareDistribution.Name = "lcChkSoftwareDistribution";
            this.lcChkSoftwareDistribution.Size = new System.Drawing.Size(872, 24);
            this.lcChkSoftwareDistribution.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcChkSoftwareDistribution.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkSoftwareDistribution.TextVisible = false;
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.lblSoftwareDistroWarning;
            this.layoutControlItem18.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(872, 17);
            this.layoutControlItem18.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem18.TextVisible = false;
            // 
            // layoutControlItem20
            // 
            this.layoutControlItem20.Control = this.txtSupportedProducts;
            this.layoutControlItem20.Location = new System.Drawing.Point(0, 41);
            this.layoutControlItem20.Name = "layoutControlItem20";
            this.layoutControlItem20.Size = new System.Drawing.Size(872, 425);
            this.layoutControlItem20.Spacing = new DevExpress.XtraLayout.Utils.Padding(22, 0, 0, 0);
            resources.ApplyResources(this.layoutControlItem20, "layoutControlItem20");
            this.layoutControlItem20.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem20.TextSize = new System.Drawing.Size(99, 13);
            // 
            // tpEmail
            // 
            this.tpEmail.Controls.Add(this.emailOptions);
            this.tpEmail.Name = "tpEmail";
            resources.ApplyResources(this.tpEmail, "tpEmail");
            // 
            // emailOptions
            // 
            resources.ApplyResources(this.emailOptions, "emailOptions");
            this.emailOptions.Name = "emailOptions";
            // 
            // tpUsedBy
            // 
            this.tpUsedBy.Controls.Add(this.gpPolicies);
            this.tpUsedBy.Controls.Add(this.gpFavorites);
            this.tpUsedBy.Name = "tpUsedBy";
            resources.ApplyResources(this.tpUsedBy, "tpUsedBy");
            // 
            // gpPolicies
            // 
            this.gpPolicies.Controls.Add(this.lbPolicies);
            resources.ApplyResources(this.gpPolicies, "gpPolicies");
            this.gpPolicies.Name = "gpPolicies";
            // 
            // lbPolicies
            // 
            resources.ApplyResources(this.lbPolicies, "lbPolicies");
            this.lbPolicies.Name = "lbPolicies";
            this.lbPolicies.Properties.AcceptsReturn = false;
            this.lbPolicies.Properties.ReadOnly = true;
            // 
            // gpFavorites
            // 
            this.gpFavorites.Controls.Add(this.lbFavorites);
            resources.ApplyResources(this.gpFavorites, "gpFavorites");
            this.gpFavorites.Name = "gpFavorites";
            // 
            // lbFavorites
            // 
            resources.ApplyResources(this.lbFavorites, "lbFavorites");
            this.lbFavorites.Name = "lbFavorites";
            this.lbFavorites.Properties.AcceptsReturn = false;
            this.lbFavorites.Properties.ReadOnly = true;
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.MaxLength = 200;
            this.txtName.Name = "txtName";
            this.txtName.Properties.MaxLength = 200;
            this.txtName.StyleController = this.pnlPatchScanTemplate;
            this.txtName.UseSystemPasswordChar = false;
            // 
            // txtDescription
            // 
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.MaxLength = 0;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.StyleController = this.pnlPatchScanTemplate;
            this.txtDescription.UseSystemPasswordChar = false;
            // 
            // layoutControlGroup6
            // 
            resources.ApplyResources(this.layoutControlGroup6, "layoutControlGroup6");
            this.layoutControlGroup6.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup6.GroupBordersVisible = false;
            this.layoutControlGroup6.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcName,
            this.lcDescription,
            this.layoutControlItem21,
            this.layoutControlItem22,
            this.layoutControlItem23,
            this.emptySpaceItem2,
            this.lcHelp,
            this.lcPath});
            this.layoutControlGroup6.Name = "Root";
            this.layoutControlGroup6.Size = new System.Drawing.Size(898, 590);
            this.layoutControlGroup6.TextVisible = false;
            // 
            // lcName
            // 
            this.lcName.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcName.Control = this.txtName;
            resources.ApplyResources(this.lcName, "lcName");
            this.lcName.Location = new System.Drawing.Point(0, 0);
            this.lcName.Name = "lcName";
            this.lcName.Size = new System.Drawing.Size(850, 24);
            this.lcName.TextSize = new System.Drawing.Size(57, 13);
            // 
            // lcDescription
            // 
            this.lcDescription.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcDescription.Control = this.txtDescription;
            this.lcDescription.Location = new System.Drawing.Point(310, 24);
            this.lcDescription.Name = "lcDescription";
            this.lcDescription.Size = new System.Drawing.Size(540, 24);
            resources.ApplyResources(this.lcDescription, "lcDescription");
            this.lcDescription.TextSize = new System.Drawing.Size(57, 13);
            // 
            // layoutControlItem21
            // 
            this.layoutControlItem21.Control = this.navPatchScanTemplate;
            this.layoutControlItem21.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem21.Name = "layoutControlItem21";
            this.layoutControlItem21.Size = new System.Drawing.Size(878, 495);
            this.layoutControlItem21.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem21.TextVisible = false;
            // 
            // layoutControlItem22
            // 
            this.layoutControlItem22.Control = this.btnCancel;
            this.layoutControlItem22.Location = new System.Drawing.Point(799, 543);
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.Size = new System.Drawing.Size(79, 27);
            this.layoutControlItem22.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem22.TextVisible = false;
            // 
            // layoutControlItem23
            // 
            this.layoutControlItem23.Control = this.btnSave;
            this.layoutControlItem23.Location = new System.Drawing.Point(720, 543);
            this.layoutControlItem23.Name = "layoutControlItem23";
            this.layoutControlItem23.Size = new System.Drawing.Size(79, 27);
            this.layoutControlItem23.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem23.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 543);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(720, 27);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcHelp
            // 
            this.lcHelp.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lcHelp.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lcHelp.Control = this.btnHelp;
            resources.ApplyResources(this.lcHelp, "lcHelp");
            this.lcHelp.Location = new System.Drawing.Point(850, 0);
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
            this.lcPath.Size = new System.Drawing.Size(310, 24);
            resources.ApplyResources(this.lcPath, "lcPath");
            this.lcPath.TextSize = new System.Drawing.Size(57, 13);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.rbMissingAndInstalled;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 23);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(844, 23);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // PatchScanTemplateEditor
            // 
            this.AcceptButton = this.btnSave;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlPatchScanTemplate);
            this.IconOptions.ShowIcon = false;
            this.MinimizeBox = false;
            this.Name = "PatchScanTemplateEditor";
            this.ShowInTaskbar = false;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ScanTemplateEditorKeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pnlPatchScanTemplate)).EndInit();
            this.pnlPatchScanTemplate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uxPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navPatchScanTemplate)).EndInit();
            this.navPatchScanTemplate.ResumeLayout(false);
            this.tpFiltering.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlFiltering)).EndInit();
            this.pnlFiltering.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.clbPatchGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPatchGroupExceptions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPatchGroupDoNotUse.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPatchGroupBaseline.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpVendorsAndFamilies)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcProductBlacklist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcProductWhitelist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPatchGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPatchFilterSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPatchGroupBaseline)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPatchGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFileBrowse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNewFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPatchGroupDoNotUse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPatchGroupExceptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPatchProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPatchTypeFilter)).EndInit();
            this.tpGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlGeneral)).EndInit();
            this.pnlGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numThreads.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeEffectivelyInstalledPatches.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbMissingPatchesOnly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbMissingAndInstalled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpScanFor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbMissingAndInstalled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpThread)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcThreadInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcThreadsToDefault)).EndInit();
            this.tpSoftwareDistro.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlSoftwareDistro)).EndInit();
            this.pnlSoftwareDistro.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtSupportedProducts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSoftwareDistribution.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkSoftwareDistribution)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
            this.tpEmail.ResumeLayout(false);
            this.tpUsedBy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gpPolicies)).EndInit();
            this.gpPolicies.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lbPolicies.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpFavorites)).EndInit();
            this.gpFavorites.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lbFavorites.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
#pragma warning restore SA1600,SA1601,SA1602 // Maintainable code
