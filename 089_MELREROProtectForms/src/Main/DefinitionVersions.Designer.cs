namespace MELRERO.Protect.Forms.Main
{
    partial class DefinitionVersions
    {
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefinitionVersions));
            this.grpVersions = new MELRERO.UI.UserControls.STLayoutControl();
            this.lblCentOSValue = new MELRERO.UI.UserControls.STLabel();
            this.lblCentOs = new MELRERO.UI.UserControls.STLabel();
            this.lblCentOSDbValue = new MELRERO.UI.UserControls.STLabel();
            this.lblCentOsDb = new MELRERO.UI.UserControls.STLabel();
            this.lblRedHatPatchDataDbValue = new MELRERO.UI.UserControls.STLabel();
            this.lblRedHatPatchDataDb = new MELRERO.UI.UserControls.STLabel();
            this.lblRedHatPatchDataValue = new MELRERO.UI.UserControls.STLabel();
            this.lblRedHatPatchData = new MELRERO.UI.UserControls.STLabel();
            this.lblCalmeRiosValue = new MELRERO.UI.UserControls.STLabel();
            this.lblCalmeRios = new MELRERO.UI.UserControls.STLabel();
            this.lblAssetManagementValue = new MELRERO.UI.UserControls.STLabel();
            this.lblAssetManagement = new MELRERO.UI.UserControls.STLabel();
            this.lblWindowsPatchDataDbValue = new MELRERO.UI.UserControls.STLabel();
            this.lblWindowsPatchDataDb = new MELRERO.UI.UserControls.STLabel();
            this.lblWindowsPatchDataValue = new MELRERO.UI.UserControls.STLabel();
            this.lblWindowsPatchData = new MELRERO.UI.UserControls.STLabel();
            this.lblEndOfLifeValue = new MELRERO.UI.UserControls.STLabel();
            this.lblEndOfLife = new MELRERO.UI.UserControls.STLabel();
            this.grpRoot = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcEndOfLife = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcEndOfLifeValue = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcPatch = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcPatchValue = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcPatchDb = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcPatchDbValue = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcAsset = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcAssetValue = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCalmeRios = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCalmeRiosValue = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcRedHatPatch = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRedHatPatchValue = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRedHatPatchDb = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRedHatPatchDbValue = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCentOSDbValue = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCentOSDb = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCentOS = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCentOSValue = new DevExpress.XtraLayout.LayoutControlItem();
            this.spinner = new MELRERO.UI.UserControls.WhiteoutSpinner();
            ((System.ComponentModel.ISupportInitialize)(this.grpVersions)).BeginInit();
            this.grpVersions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEndOfLife)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEndOfLifeValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPatchValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPatchDb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPatchDbValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcAsset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcAssetValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCalmeRios)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCalmeRiosValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRedHatPatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRedHatPatchValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRedHatPatchDb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRedHatPatchDbValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCentOSDbValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCentOSDb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCentOS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCentOSValue)).BeginInit();
            this.SuspendLayout();
            // 
            // grpVersions
            // 
            this.grpVersions.AllowCustomization = false;
            this.grpVersions.BackColor = System.Drawing.Color.Transparent;
            this.grpVersions.Controls.Add(this.lblCentOSValue);
            this.grpVersions.Controls.Add(this.lblCentOs);
            this.grpVersions.Controls.Add(this.lblCentOSDbValue);
            this.grpVersions.Controls.Add(this.lblCentOsDb);
            this.grpVersions.Controls.Add(this.lblRedHatPatchDataDbValue);
            this.grpVersions.Controls.Add(this.lblRedHatPatchDataDb);
            this.grpVersions.Controls.Add(this.lblRedHatPatchDataValue);
            this.grpVersions.Controls.Add(this.lblRedHatPatchData);
            this.grpVersions.Controls.Add(this.lblCalmeRiosValue);
            this.grpVersions.Controls.Add(this.lblCalmeRios);
            this.grpVersions.Controls.Add(this.lblAssetManagementValue);
            this.grpVersions.Controls.Add(this.lblAssetManagement);
            this.grpVersions.Controls.Add(this.lblWindowsPatchDataDbValue);
            this.grpVersions.Controls.Add(this.lblWindowsPatchDataDb);
            this.grpVersions.Controls.Add(this.lblWindowsPatchDataValue);
            this.grpVersions.Controls.Add(this.lblWindowsPatchData);
            this.grpVersions.Controls.Add(this.lblEndOfLifeValue);
            this.grpVersions.Controls.Add(this.lblEndOfLife);
            resources.ApplyResources(this.grpVersions, "grpVersions");
            this.grpVersions.Name = "grpVersions";
            this.grpVersions.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(569, 103, 1219, 706);
            this.grpVersions.Root = this.grpRoot;
            // 
            // lblCentOSValue
            // 
            resources.ApplyResources(this.lblCentOSValue, "lblCentOSValue");
            this.lblCentOSValue.Name = "lblCentOSValue";
            this.lblCentOSValue.StyleController = this.grpVersions;
            // 
            // lblCentOs
            // 
            resources.ApplyResources(this.lblCentOs, "lblCentOs");
            this.lblCentOs.Name = "lblCentOs";
            this.lblCentOs.StyleController = this.grpVersions;
            // 
            // lblCentOSDbValue
            // 
            resources.ApplyResources(this.lblCentOSDbValue, "lblCentOSDbValue");
            this.lblCentOSDbValue.Name = "lblCentOSDbValue";
            this.lblCentOSDbValue.StyleController = this.grpVersions;
            // 
            // lblCentOsDb
            // 
            resources.ApplyResources(this.lblCentOsDb, "lblCentOsDb");
            this.lblCentOsDb.Name = "lblCentOsDb";
            this.lblCentOsDb.StyleController = this.grpVersions;
            // 
            // lblRedHatPatchDataDbValue
            // 
            resources.ApplyResources(this.lblRedHatPatchDataDbValue, "lblRedHatPatchDataDbValue");
            this.lblRedHatPatchDataDbValue.Name = "lblRedHatPatchDataDbValue";
            this.lblRedHatPatchDataDbValue.StyleController = this.grpVersions;
            // 
            // lblRedHatPatchDataDb
            // 
            resources.ApplyResources(this.lblRedHatPatchDataDb, "lblRedHatPatchDataDb");
            this.lblRedHatPatchDataDb.Name = "lblRedHatPatchDataDb";
            this.lblRedHatPatchDataDb.StyleController = this.grpVersions;
            // 
            // lblRedHatPatchDataValue
            // 
            resources.ApplyResources(this.lblRedHatPatchDataValue, "lblRedHatPatchDataValue");
            this.lblRedHatPatchDataValue.Name = "lblRedHatPatchDataValue";
            this.lblRedHatPatchDataValue.StyleController = this.grpVersions;
            // 
            // lblRedHatPatchData
            // 
            resources.ApplyResources(this.lblRedHatPatchData, "lblRedHatPatchData");
            this.lblRedHatPatchData.Name = "lblRedHatPatchData";
            this.lblRedHatPatchData.StyleController = this.grpVersions;
            // 
            // lblCalmeRiosValue
            // 
            resources.ApplyResources(this.lblCalmeRiosValue, "lblCalmeRiosValue");
            this.lblCalmeRiosValue.Name = "lblCalmeRiosValue";
            this.lblCalmeRiosValue.StyleController = this.grpVersions;
            // 
            // lblCalmeRios
            // 
            resources.ApplyResources(this.lblCalmeRios, "lblCalmeRios");
            this.lblCalmeRios.Name = "lblCalmeRios";
            this.lblCalmeRios.StyleController = this.grpVersions;
            // 
            // lblAssetManagementValue
            // 
            resources.ApplyResources(this.lblAssetManagementValue, "lblAssetManagementValue");
            this.lblAssetManagementValue.Name = "lblAssetManagementValue";
            this.lblAssetManagementValue.StyleController = this.grpVersions;
            // 
            // lblAssetManagement
            // 
            resources.ApplyResources(this.lblAssetManagement, "lblAssetManagement");
            this.lblAssetManagement.Name = "lblAssetManagement";
            this.lblAssetManagement.StyleController = this.grpVersions;
            // 
            // lblWindowsPatchDataDbValue
            // 
            resources.ApplyResources(this.lblWindowsPatchDataDbValue, "lblWindowsPatchDataDbValue");
            this.lblWindowsPatchDataDbValue.Name = "lblWindowsPatchDataDbValue";
            this.lblWindowsPatchDataDbValue.StyleController = this.grpVersions;
            // 
            // lblWindowsPatchDataDb
            // 
            resources.ApplyResources(this.lblWindowsPatchDataDb, "lblWindowsPatchDataDb");
            this.lblWindowsPatchDataDb.Name = "lblWindowsPatchDataDb";
            this.lblWindowsPatchDataDb.StyleController = this.grpVersions;
            // 
            // lblWindowsPatchDataValue
            // 
            resources.ApplyResources(this.lblWindowsPatchDataValue, "lblWindowsPatchDataValue");
            this.lblWindowsPatchDataValue.Name = "lblWindowsPatchDataValue";
            this.lblWindowsPatchDataValue.StyleController = this.grpVersions;
            // 
            // lblWindowsPatchData
            // 
            resources.ApplyResources(this.lblWindowsPatchData, "lblWindowsPatchData");
            this.lblWindowsPatchData.Name = "lblWindowsPatchData";
            this.lblWindowsPatchData.StyleController = this.grpVersions;
            // 
            // lblEndOfLifeValue
            // 
            resources.ApplyResources(this.lblEndOfLifeValue, "lblEndOfLifeValue");
            this.lblEndOfLifeValue.Name = "lblEndOfLifeValue";
            this.lblEndOfLifeValue.StyleController = this.grpVersions;
            // 
            // lblEndOfLife
            // 
            resources.ApplyResources(this.lblEndOfLife, "lblEndOfLife");
            this.lblEndOfLife.Name = "lblEndOfLife";
            this.lblEndOfLife.StyleController = this.grpVersions;
            // 
            // grpRoot
            // 
            this.grpRoot.AppearanceGroup.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("grpRoot.AppearanceGroup.FontStyleDelta")));
            this.grpRoot.AppearanceGroup.Options.UseFont = true;
            resources.ApplyResources(this.grpRoot, "grpRoot");
            this.grpRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.grpRoot.GroupBordersVisible = false;
            this.grpRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcEndOfLife,
            this.lcEndOfLifeValue,
            this.lcPatch,
            this.lcPatchValue,
            this.lcPatchDb,
            this.lcPatchDbValue,
            this.lcAsset,
            this.lcAssetValue,
            this.lcCalmeRios,
            this.lcCalmeRiosValue,
            this.emptySpaceItem1,
            this.lcRedHatPatch,
            this.lcRedHatPatchValue,
            this.lcRedHatPatchDb,
            this.lcRedHatPatchDbValue,
            this.lcCentOSDbValue,
            this.lcCentOSDb,
            this.lcCentOS,
            this.lcCentOSValue});
            this.grpRoot.Name = "grpRoot";
            this.grpRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.grpRoot.Size = new System.Drawing.Size(352, 423);
            // 
            // lcEndOfLife
            // 
            this.lcEndOfLife.Control = this.lblEndOfLife;
            this.lcEndOfLife.Location = new System.Drawing.Point(0, 0);
            this.lcEndOfLife.Name = "lcEndOfLife";
            this.lcEndOfLife.Size = new System.Drawing.Size(352, 17);
            this.lcEndOfLife.StartNewLine = true;
            this.lcEndOfLife.TextSize = new System.Drawing.Size(0, 0);
            this.lcEndOfLife.TextVisible = false;
            this.lcEndOfLife.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcEndOfLifeValue
            // 
            this.lcEndOfLifeValue.Control = this.lblEndOfLifeValue;
            this.lcEndOfLifeValue.Location = new System.Drawing.Point(0, 17);
            this.lcEndOfLifeValue.Name = "lcEndOfLifeValue";
            this.lcEndOfLifeValue.Size = new System.Drawing.Size(352, 17);
            this.lcEndOfLifeValue.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcEndOfLifeValue.StartNewLine = true;
            this.lcEndOfLifeValue.TextSize = new System.Drawing.Size(0, 0);
            this.lcEndOfLifeValue.TextVisible = false;
            this.lcEndOfLifeValue.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcPatch
            // 
            this.lcPatch.Control = this.lblWindowsPatchData;
            this.lcPatch.Location = new System.Drawing.Point(0, 34);
            this.lcPatch.Name = "lcPatch";
            this.lcPatch.Size = new System.Drawing.Size(352, 17);
            this.lcPatch.StartNewLine = true;
            this.lcPatch.TextSize = new System.Drawing.Size(0, 0);
            this.lcPatch.TextVisible = false;
            this.lcPatch.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcPatchValue
            // 
            this.lcPatchValue.Control = this.lblWindowsPatchDataValue;
            this.lcPatchValue.Location = new System.Drawing.Point(0, 51);
            this.lcPatchValue.Name = "lcPatchValue";
            this.lcPatchValue.Size = new System.Drawing.Size(352, 17);
            this.lcPatchValue.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcPatchValue.StartNewLine = true;
            this.lcPatchValue.TextSize = new System.Drawing.Size(0, 0);
            this.lcPatchValue.TextVisible = false;
            this.lcPatchValue.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcPatchDb
            // 
            this.lcPatchDb.Control = this.lblWindowsPatchDataDb;
            this.lcPatchDb.Location = new System.Drawing.Point(0, 68);
            this.lcPatchDb.Name = "lcPatchDb";
            this.lcPatchDb.Size = new System.Drawing.Size(352, 17);
            this.lcPatchDb.StartNewLine = true;
            this.lcPatchDb.TextSize = new System.Drawing.Size(0, 0);
            this.lcPatchDb.TextVisible = false;
            this.lcPatchDb.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcPatchDbValue
            // 
            this.lcPatchDbValue.Control = this.lblWindowsPatchDataDbValue;
            this.lcPatchDbValue.Location = new System.Drawing.Point(0, 85);
            this.lcPatchDbValue.Name = "lcPatchDbValue";
            this.lcPatchDbValue.Size = new System.Drawing.Size(352, 17);
            this.lcPatchDbValue.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcPatchDbValue.StartNewLine = true;
            this.lcPatchDbValue.TextSize = new System.Drawing.Size(0, 0);
            this.lcPatchDbValue.TextVisible = false;
            this.lcPatchDbValue.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcAsset
            // 
            this.lcAsset.Control = this.lblAssetManagement;
            this.lcAsset.Location = new System.Drawing.Point(0, 238);
            this.lcAsset.Name = "lcAsset";
            this.lcAsset.Size = new System.Drawing.Size(352, 17);
            this.lcAsset.StartNewLine = true;
            this.lcAsset.TextSize = new System.Drawing.Size(0, 0);
            this.lcAsset.TextVisible = false;
            this.lcAsset.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcAssetValue
            // 
            this.lcAssetValue.Control = this.lblAssetManagementValue;
            this.lcAssetValue.Location = new System.Drawing.Point(0, 255);
            this.lcAssetValue.Name = "lcAssetValue";
            this.lcAssetValue.Size = new System.Drawing.Size(352, 17);
            this.lcAssetValue.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcAssetValue.StartNewLine = true;
            this.lcAssetValue.TextSize = new System.Drawing.Size(0, 0);
            this.lcAssetValue.TextVisible = false;
            this.lcAssetValue.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcCalmeRios
            // 
            this.lcCalmeRios.Control = this.lblCalmeRios;
            this.lcCalmeRios.Location = new System.Drawing.Point(0, 272);
            this.lcCalmeRios.Name = "lcCalmeRios";
            this.lcCalmeRios.Size = new System.Drawing.Size(352, 17);
            this.lcCalmeRios.StartNewLine = true;
            this.lcCalmeRios.TextSize = new System.Drawing.Size(0, 0);
            this.lcCalmeRios.TextVisible = false;
            this.lcCalmeRios.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcCalmeRiosValue
            // 
            this.lcCalmeRiosValue.Control = this.lblCalmeRiosValue;
            this.lcCalmeRiosValue.Location = new System.Drawing.Point(0, 289);
            this.lcCalmeRiosValue.Name = "lcCalmeRiosValue";
            this.lcCalmeRiosValue.Size = new System.Drawing.Size(352, 17);
            this.lcCalmeRiosValue.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcCalmeRiosValue.StartNewLine = true;
            this.lcCalmeRiosValue.TextSize = new System.Drawing.Size(0, 0);
            this.lcCalmeRiosValue.TextVisible = false;
            this.lcCalmeRiosValue.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 306);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(352, 117);
            this.emptySpaceItem1.StartNewLine = true;
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcRedHatPatch
            // 
            this.lcRedHatPatch.Control = this.lblRedHatPatchData;
            this.lcRedHatPatch.Location = new System.Drawing.Point(0, 102);
            this.lcRedHatPatch.Name = "lcRedHatPatch";
            this.lcRedHatPatch.Size = new System.Drawing.Size(352, 17);
            this.lcRedHatPatch.StartNewLine = true;
            this.lcRedHatPatch.TextSize = new System.Drawing.Size(0, 0);
            this.lcRedHatPatch.TextVisible = false;
            this.lcRedHatPatch.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcRedHatPatchValue
            // 
            this.lcRedHatPatchValue.Control = this.lblRedHatPatchDataValue;
            this.lcRedHatPatchValue.Location = new System.Drawing.Point(0, 119);
            this.lcRedHatPatchValue.Name = "lcRedHatPatchValue";
            this.lcRedHatPatchValue.Size = new System.Drawing.Size(352, 17);
            this.lcRedHatPatchValue.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcRedHatPatchValue.StartNewLine = true;
            this.lcRedHatPatchValue.TextSize = new System.Drawing.Size(0, 0);
            this.lcRedHatPatchValue.TextVisible = false;
            this.lcRedHatPatchValue.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcRedHatPatchDb
            // 
            this.lcRedHatPatchDb.Control = this.lblRedHatPatchDataDb;
            this.lcRedHatPatchDb.Location = new System.Drawing.Point(0, 136);
            this.lcRedHatPatchDb.Name = "lcRedHatPatchDb";
            this.lcRedHatPatchDb.Size = new System.Drawing.Size(352, 17);
            this.lcRedHatPatchDb.TextSize = new System.Drawing.Size(0, 0);
            this.lcRedHatPatchDb.TextVisible = false;
            this.lcRedHatPatchDb.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcRedHatPatchDbValue
            // 
            this.lcRedHatPatchDbValue.Control = this.lblRedHatPatchDataDbValue;
            this.lcRedHatPatchDbValue.Location = new System.Drawing.Point(0, 153);
            this.lcRedHatPatchDbValue.Name = "lcRedHatPatchDbValue";
            this.lcRedHatPatchDbValue.Size = new System.Drawing.Size(352, 17);
            this.lcRedHatPatchDbValue.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcRedHatPatchDbValue.TextSize = new System.Drawing.Size(0, 0);
            this.lcRedHatPatchDbValue.TextVisible = false;
            this.lcRedHatPatchDbValue.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcCentOSDbValue
            // 
            this.lcCentOSDbValue.Control = this.lblCentOSDbValue;
            this.lcCentOSDbValue.Location = new System.Drawing.Point(0, 221);
            this.lcCentOSDbValue.Name = "lcCentOSDbValue";
            this.lcCentOSDbValue.Size = new System.Drawing.Size(352, 17);
            this.lcCentOSDbValue.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcCentOSDbValue.StartNewLine = true;
            this.lcCentOSDbValue.TextSize = new System.Drawing.Size(0, 0);
            this.lcCentOSDbValue.TextVisible = false;
            this.lcCentOSDbValue.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcCentOSDb
            // 
            this.lcCentOSDb.Control = this.lblCentOsDb;
            this.lcCentOSDb.Location = new System.Drawing.Point(0, 204);
            this.lcCentOSDb.Name = "lcCentOSDb";
            this.lcCentOSDb.Size = new System.Drawing.Size(352, 17);
            this.lcCentOSDb.StartNewLine = true;
            this.lcCentOSDb.TextSize = new System.Drawing.Size(0, 0);
            this.lcCentOSDb.TextVisible = false;
            this.lcCentOSDb.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcCentOS
            // 
            this.lcCentOS.Control = this.lblCentOs;
            this.lcCentOS.Location = new System.Drawing.Point(0, 170);
            this.lcCentOS.Name = "lcCentOS";
            this.lcCentOS.Size = new System.Drawing.Size(352, 17);
            this.lcCentOS.StartNewLine = true;
            this.lcCentOS.TextSize = new System.Drawing.Size(0, 0);
            this.lcCentOS.TextVisible = false;
            this.lcCentOS.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcCentOSValue
            // 
            this.lcCentOSValue.Control = this.lblCentOSValue;
            this.lcCentOSValue.Location = new System.Drawing.Point(0, 187);
            this.lcCentOSValue.Name = "lcCentOSValue";
            this.lcCentOSValue.Size = new System.Drawing.Size(352, 17);
            this.lcCentOSValue.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcCentOSValue.StartNewLine = true;
            this.lcCentOSValue.TextSize = new System.Drawing.Size(0, 0);
            this.lcCentOSValue.TextVisible = false;
            this.lcCentOSValue.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // spinner
            // 
            resources.ApplyResources(this.spinner, "spinner");
            this.spinner.Name = "spinner";
            // 
            // DefinitionVersions
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpVersions);
            this.Controls.Add(this.spinner);
            this.Name = "DefinitionVersions";
            ((System.ComponentModel.ISupportInitialize)(this.grpVersions)).EndInit();
            this.grpVersions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEndOfLife)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEndOfLifeValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPatchValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPatchDb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPatchDbValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcAsset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcAssetValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCalmeRios)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCalmeRiosValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRedHatPatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRedHatPatchValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRedHatPatchDb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRedHatPatchDbValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCentOSDbValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCentOSDb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCentOS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCentOSValue)).EndInit();
            this.ResumeLayout(false);
        }

        private MELRERO.UI.UserControls.STLabel lblAssetManagement;
        private MELRERO.UI.UserControls.STLabel lblCalmeRios;
        private MELRERO.UI.UserControls.STLabel lblAssetManagementValue;
        private MELRERO.UI.UserControls.STLabel lblCalmeRiosValue;
        private MELRERO.UI.UserControls.STLabel lblWindowsPatchData;
        private MELRERO.UI.UserControls.STLabel lblWindowsPatchDataValue;
        private MELRERO.UI.UserControls.STLabel lblEndOfLifeValue;
        private MELRERO.UI.UserControls.STLabel lblWindowsPatchDataDb;
        private MELRERO.UI.UserControls.STLabel lblWindowsPatchDataDbValue;
        private MELRERO.UI.UserControls.STLayoutControl grpVersions;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpRoot;
        private DevExpress.XtraLayout.LayoutControlItem lcEndOfLifeValue;
        private DevExpress.XtraLayout.LayoutControlItem lcPatch;
        private DevExpress.XtraLayout.LayoutControlItem lcPatchValue;
        private DevExpress.XtraLayout.LayoutControlItem lcPatchDb;
        private DevExpress.XtraLayout.LayoutControlItem lcPatchDbValue;
        private DevExpress.XtraLayout.LayoutControlItem lcAsset;
        private DevExpress.XtraLayout.LayoutControlItem lcAssetValue;
        private DevExpress.XtraLayout.LayoutControlItem lcCalmeRios;
        private DevExpress.XtraLayout.LayoutControlItem lcCalmeRiosValue;
        private MELRERO.UI.UserControls.STLabel lblRedHatPatchDataValue;
        private MELRERO.UI.UserControls.STLabel lblRedHatPatchData;
        private DevExpress.XtraLayout.LayoutControlItem lcRedHatPatch;
        private DevExpress.XtraLayout.LayoutControlItem lcRedHatPatchValue;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private MELRERO.UI.UserControls.WhiteoutSpinner spinner;
        private MELRERO.UI.UserControls.STLabel lblRedHatPatchDataDbValue;
        private MELRERO.UI.UserControls.STLabel lblRedHatPatchDataDb;
        private DevExpress.XtraLayout.LayoutControlItem lcRedHatPatchDb;
        private DevExpress.XtraLayout.LayoutControlItem lcRedHatPatchDbValue;
        private MELRERO.UI.UserControls.STLabel lblEndOfLife;
        private DevExpress.XtraLayout.LayoutControlItem lcEndOfLife;
        private MELRERO.UI.UserControls.STLabel lblCentOSDbValue;
        private MELRERO.UI.UserControls.STLabel lblCentOsDb;
        private DevExpress.XtraLayout.LayoutControlItem lcCentOSDbValue;
        private DevExpress.XtraLayout.LayoutControlItem lcCentOSDb;
        private MELRERO.UI.UserControls.STLabel lblCentOSValue;
        private MELRERO.UI.UserControls.STLabel lblCentOs;
        private DevExpress.XtraLayout.LayoutControlItem lcCentOS;
        private DevExpress.XtraLayout.LayoutControlItem lcCentOSValue;
    }
}
