namespace AM.Controls
{
    partial class MetaDataEditor
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MetaDataEditor));
            this.labelFileVersion = new DevExpress.XtraEditors.LabelControl();
            this.pnlMetadataEditor = new DevExpress.XtraLayout.LayoutControl();
            this.buttonPopulateMetadata = new DevExpress.XtraEditors.SimpleButton();
            this.checkDescRegExpr = new DevExpress.XtraEditors.CheckEdit();
            this.editProductMaximum = new DevExpress.XtraEditors.TextEdit();
            this.buttonVerifyTest = new DevExpress.XtraEditors.SimpleButton();
            this.checkProductMaximum = new DevExpress.XtraEditors.CheckEdit();
            this.editProductMinimum = new DevExpress.XtraEditors.TextEdit();
            this.editFileMaximum = new DevExpress.XtraEditors.TextEdit();
            this.editFileMinimum = new DevExpress.XtraEditors.TextEdit();
            this.checkProductMinimum = new DevExpress.XtraEditors.CheckEdit();
            this.editFileDescription = new DevExpress.XtraEditors.TextEdit();
            this.labelProductVersion = new DevExpress.XtraEditors.LabelControl();
            this.checkCompanyNameRegExpr = new DevExpress.XtraEditors.CheckEdit();
            this.checkFileDescription = new DevExpress.XtraEditors.CheckEdit();
            this.checkFileMaximum = new DevExpress.XtraEditors.CheckEdit();
            this.checkVerify = new DevExpress.XtraEditors.CheckEdit();
            this.checkFileMinimum = new DevExpress.XtraEditors.CheckEdit();
            this.editCompanyName = new DevExpress.XtraEditors.TextEdit();
            this.checkVendorRegExpr = new DevExpress.XtraEditors.CheckEdit();
            this.checkProductNameRegExpr = new DevExpress.XtraEditors.CheckEdit();
            this.checkProductName = new DevExpress.XtraEditors.CheckEdit();
            this.editProductName = new DevExpress.XtraEditors.TextEdit();
            this.checkCompanyName = new DevExpress.XtraEditors.CheckEdit();
            this.checkVendor = new DevExpress.XtraEditors.CheckEdit();
            this.editVendor = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcPopulateButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.metadataTabsGroup = new DevExpress.XtraLayout.TabbedControlGroup();
            this.generalTabGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcProductNameCheck = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcProductNameEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcProductNameRegExCheck = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcVendorCheck = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcVendorEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcVendorRegExCheck = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcVendorVerifyCheck = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcVendorVerifyButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCompanyNameCheck = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCompanyNameEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCompanyNameRegExCheck = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcFileDescriptionCheck = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcFileDescriptionEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcFileDescriptionRegExCheck = new DevExpress.XtraLayout.LayoutControlItem();
            this.versionTabGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcFileVersionLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcFileMinCheck = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcFileMinEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcFileMaxCheck = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcFileMaxEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcProductVersionLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcProductMinCheck = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcProductMinEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcProductMaxCheck = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcProductMaxEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMetadataEditor)).BeginInit();
            this.pnlMetadataEditor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkDescRegExpr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editProductMaximum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkProductMaximum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editProductMinimum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editFileMaximum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editFileMinimum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkProductMinimum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editFileDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkCompanyNameRegExpr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkFileDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkFileMaximum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkVerify.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkFileMinimum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkVendorRegExpr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkProductNameRegExpr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkProductName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editProductName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkVendor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editVendor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPopulateButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.metadataTabsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.generalTabGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcProductNameCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcProductNameEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcProductNameRegExCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcVendorCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcVendorEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcVendorRegExCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcVendorVerifyCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcVendorVerifyButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCompanyNameCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCompanyNameEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCompanyNameRegExCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFileDescriptionCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFileDescriptionEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFileDescriptionRegExCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.versionTabGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFileVersionLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFileMinCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFileMinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFileMaxCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFileMaxEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcProductVersionLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcProductMinCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcProductMinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcProductMaxCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcProductMaxEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // labelFileVersion
            // 
            this.labelFileVersion.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelFileVersion.Appearance.Font")));
            this.labelFileVersion.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelFileVersion, "labelFileVersion");
            this.labelFileVersion.Name = "labelFileVersion";
            this.labelFileVersion.StyleController = this.pnlMetadataEditor;
            // 
            // pnlMetadataEditor
            // 
            this.pnlMetadataEditor.AllowCustomization = false;
            this.pnlMetadataEditor.Controls.Add(this.buttonPopulateMetadata);
            this.pnlMetadataEditor.Controls.Add(this.checkDescRegExpr);
            this.pnlMetadataEditor.Controls.Add(this.editProductMaximum);
            this.pnlMetadataEditor.Controls.Add(this.buttonVerifyTest);
            this.pnlMetadataEditor.Controls.Add(this.checkProductMaximum);
            this.pnlMetadataEditor.Controls.Add(this.editProductMinimum);
            this.pnlMetadataEditor.Controls.Add(this.editFileMaximum);
            this.pnlMetadataEditor.Controls.Add(this.editFileMinimum);
            this.pnlMetadataEditor.Controls.Add(this.checkProductMinimum);
            this.pnlMetadataEditor.Controls.Add(this.editFileDescription);
            this.pnlMetadataEditor.Controls.Add(this.labelProductVersion);
            this.pnlMetadataEditor.Controls.Add(this.checkCompanyNameRegExpr);
            this.pnlMetadataEditor.Controls.Add(this.checkFileDescription);
            this.pnlMetadataEditor.Controls.Add(this.checkFileMaximum);
            this.pnlMetadataEditor.Controls.Add(this.checkVerify);
            this.pnlMetadataEditor.Controls.Add(this.checkFileMinimum);
            this.pnlMetadataEditor.Controls.Add(this.editCompanyName);
            this.pnlMetadataEditor.Controls.Add(this.labelFileVersion);
            this.pnlMetadataEditor.Controls.Add(this.checkVendorRegExpr);
            this.pnlMetadataEditor.Controls.Add(this.checkProductNameRegExpr);
            this.pnlMetadataEditor.Controls.Add(this.checkProductName);
            this.pnlMetadataEditor.Controls.Add(this.editProductName);
            this.pnlMetadataEditor.Controls.Add(this.checkCompanyName);
            this.pnlMetadataEditor.Controls.Add(this.checkVendor);
            this.pnlMetadataEditor.Controls.Add(this.editVendor);
            resources.ApplyResources(this.pnlMetadataEditor, "pnlMetadataEditor");
            this.pnlMetadataEditor.Name = "pnlMetadataEditor";
            this.pnlMetadataEditor.Root = this.layoutControlGroup1;
            // 
            // buttonPopulateMetadata
            // 
            this.buttonPopulateMetadata.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.buttonPopulateMetadata, "buttonPopulateMetadata");
            this.buttonPopulateMetadata.Name = "buttonPopulateMetadata";
            this.buttonPopulateMetadata.StyleController = this.pnlMetadataEditor;
            this.buttonPopulateMetadata.Click += new System.EventHandler(this.buttonPopulateMetadata_Click);
            // 
            // checkDescRegExpr
            // 
            resources.ApplyResources(this.checkDescRegExpr, "checkDescRegExpr");
            this.checkDescRegExpr.Name = "checkDescRegExpr";
            this.checkDescRegExpr.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.checkDescRegExpr.Properties.Caption = resources.GetString("checkDescRegExpr.Properties.Caption");
            this.checkDescRegExpr.StyleController = this.pnlMetadataEditor;
            // 
            // editProductMaximum
            // 
            resources.ApplyResources(this.editProductMaximum, "editProductMaximum");
            this.editProductMaximum.Name = "editProductMaximum";
            this.editProductMaximum.Properties.Mask.EditMask = resources.GetString("editProductMaximum.Properties.Mask.EditMask");
            this.editProductMaximum.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("editProductMaximum.Properties.Mask.MaskType")));
            this.editProductMaximum.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("editProductMaximum.Properties.Mask.ShowPlaceHolders")));
            this.editProductMaximum.Properties.NullValuePrompt = resources.GetString("editProductMaximum.Properties.NullValuePrompt");
            this.editProductMaximum.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("editProductMaximum.Properties.NullValuePromptShowForEmptyValue")));
            this.editProductMaximum.StyleController = this.pnlMetadataEditor;
            // 
            // buttonVerifyTest
            // 
            this.buttonVerifyTest.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.buttonVerifyTest, "buttonVerifyTest");
            this.buttonVerifyTest.Name = "buttonVerifyTest";
            this.buttonVerifyTest.StyleController = this.pnlMetadataEditor;
            this.buttonVerifyTest.Click += new System.EventHandler(this.buttonVerifyTest_Click);
            // 
            // checkProductMaximum
            // 
            resources.ApplyResources(this.checkProductMaximum, "checkProductMaximum");
            this.checkProductMaximum.Name = "checkProductMaximum";
            this.checkProductMaximum.Properties.Caption = resources.GetString("checkProductMaximum.Properties.Caption");
            this.checkProductMaximum.StyleController = this.pnlMetadataEditor;
            this.checkProductMaximum.CheckedChanged += new System.EventHandler(this.check_CheckedChanged);
            // 
            // editProductMinimum
            // 
            resources.ApplyResources(this.editProductMinimum, "editProductMinimum");
            this.editProductMinimum.Name = "editProductMinimum";
            this.editProductMinimum.Properties.Mask.EditMask = resources.GetString("editProductMinimum.Properties.Mask.EditMask");
            this.editProductMinimum.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("editProductMinimum.Properties.Mask.MaskType")));
            this.editProductMinimum.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("editProductMinimum.Properties.Mask.ShowPlaceHolders")));
            this.editProductMinimum.Properties.NullValuePrompt = resources.GetString("editProductMinimum.Properties.NullValuePrompt");
            this.editProductMinimum.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("editProductMinimum.Properties.NullValuePromptShowForEmptyValue")));
            this.editProductMinimum.StyleController = this.pnlMetadataEditor;
            // 
            // editFileMaximum
            // 
            resources.ApplyResources(this.editFileMaximum, "editFileMaximum");
            this.editFileMaximum.Name = "editFileMaximum";
            this.editFileMaximum.Properties.Mask.EditMask = resources.GetString("editFileMaximum.Properties.Mask.EditMask");
            this.editFileMaximum.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("editFileMaximum.Properties.Mask.MaskType")));
            this.editFileMaximum.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("editFileMaximum.Properties.Mask.ShowPlaceHolders")));
            this.editFileMaximum.Properties.NullValuePrompt = resources.GetString("editFileMaximum.Properties.NullValuePrompt");
            this.editFileMaximum.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("editFileMaximum.Properties.NullValuePromptShowForEmptyValue")));
            this.editFileMaximum.StyleController = this.pnlMetadataEditor;
            // 
            // editFileMinimum
            // 
            resources.ApplyResources(this.editFileMinimum, "editFileMinimum");
            this.editFileMinimum.Name = "editFileMinimum";
            this.editFileMinimum.Properties.Mask.EditMask = resources.GetString("editFileMinimum.Properties.Mask.EditMask");
            this.editFileMinimum.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("editFileMinimum.Properties.Mask.MaskType")));
            this.editFileMinimum.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("editFileMinimum.Properties.Mask.ShowPlaceHolders")));
            this.editFileMinimum.Properties.NullValuePrompt = resources.GetString("editFileMinimum.Properties.NullValuePrompt");
            this.editFileMinimum.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("editFileMinimum.Properties.NullValuePromptShowForEmptyValue")));
            this.editFileMinimum.StyleController = this.pnlMetadataEditor;
            // 
            // checkProductMinimum
            // 
            resources.ApplyResources(this.checkProductMinimum, "checkProductMinimum");
            this.checkProductMinimum.Name = "checkProductMinimum";
            this.checkProductMinimum.Properties.Caption = resources.GetString("checkProductMinimum.Properties.Caption");
            this.checkProductMinimum.StyleController = this.pnlMetadataEditor;
            this.checkProductMinimum.CheckedChanged += new System.EventHandler(this.check_CheckedChanged);
            // 
            // editFileDescription
            // 
            resources.ApplyResources(this.editFileDescription, "editFileDescription");
            this.editFileDescription.Name = "editFileDescription";
            this.editFileDescription.Properties.NullValuePrompt = resources.GetString("editFileDescription.Properties.NullValuePrompt");
            this.editFileDescription.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("editFileDescription.Properties.NullValuePromptShowForEmptyValue")));
            this.editFileDescription.StyleController = this.pnlMetadataEditor;
            // 
            // labelProductVersion
            // 
            this.labelProductVersion.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelProductVersion.Appearance.Font")));
            this.labelProductVersion.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelProductVersion, "labelProductVersion");
            this.labelProductVersion.Name = "labelProductVersion";
            this.labelProductVersion.StyleController = this.pnlMetadataEditor;
            // 
            // checkCompanyNameRegExpr
            // 
            resources.ApplyResources(this.checkCompanyNameRegExpr, "checkCompanyNameRegExpr");
            this.checkCompanyNameRegExpr.Name = "checkCompanyNameRegExpr";
            this.checkCompanyNameRegExpr.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.checkCompanyNameRegExpr.Properties.Caption = resources.GetString("checkCompanyNameRegExpr.Properties.Caption");
            this.checkCompanyNameRegExpr.StyleController = this.pnlMetadataEditor;
            // 
            // checkFileDescription
            // 
            resources.ApplyResources(this.checkFileDescription, "checkFileDescription");
            this.checkFileDescription.Name = "checkFileDescription";
            this.checkFileDescription.Properties.Caption = resources.GetString("checkFileDescription.Properties.Caption");
            this.checkFileDescription.StyleController = this.pnlMetadataEditor;
            this.checkFileDescription.CheckedChanged += new System.EventHandler(this.check_CheckedChanged);
            // 
            // checkFileMaximum
            // 
            resources.ApplyResources(this.checkFileMaximum, "checkFileMaximum");
            this.checkFileMaximum.Name = "checkFileMaximum";
            this.checkFileMaximum.Properties.Caption = resources.GetString("checkFileMaximum.Properties.Caption");
            this.checkFileMaximum.StyleController = this.pnlMetadataEditor;
            this.checkFileMaximum.CheckedChanged += new System.EventHandler(this.check_CheckedChanged);
            // 
            // checkVerify
            // 
            resources.ApplyResources(this.checkVerify, "checkVerify");
            this.checkVerify.Name = "checkVerify";
            this.checkVerify.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.checkVerify.Properties.Caption = resources.GetString("checkVerify.Properties.Caption");
            this.checkVerify.StyleController = this.pnlMetadataEditor;
            this.checkVerify.CheckedChanged += new System.EventHandler(this.check_CheckedChanged);
            // 
            // checkFileMinimum
            // 
            resources.ApplyResources(this.checkFileMinimum, "checkFileMinimum");
            this.checkFileMinimum.Name = "checkFileMinimum";
            this.checkFileMinimum.Properties.Caption = resources.GetString("checkFileMinimum.Properties.Caption");
            this.checkFileMinimum.StyleController = this.pnlMetadataEditor;
            this.checkFileMinimum.CheckedChanged += new System.EventHandler(this.check_CheckedChanged);
            // 
            // editCompanyName
            // 
            resources.ApplyResources(this.editCompanyName, "editCompanyName");
            this.editCompanyName.Name = "editCompanyName";
            this.editCompanyName.Properties.NullValuePrompt = resources.GetString("editCompanyName.Properties.NullValuePrompt");
            this.editCompanyName.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("editCompanyName.Properties.NullValuePromptShowForEmptyValue")));
            this.editCompanyName.StyleController = this.pnlMetadataEditor;
            // 
            // checkVendorRegExpr
            // 
            resources.ApplyResources(this.checkVendorRegExpr, "checkVendorRegExpr");
            this.checkVendorRegExpr.Name = "checkVendorRegExpr";
            this.checkVendorRegExpr.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.checkVendorRegExpr.Properties.Caption = resources.GetString("checkVendorRegExpr.Properties.Caption");
            this.checkVendorRegExpr.StyleController = this.pnlMetadataEditor;
            // 
            // checkProductNameRegExpr
            // 
            resources.ApplyResources(this.checkProductNameRegExpr, "checkProductNameRegExpr");
            this.checkProductNameRegExpr.Name = "checkProductNameRegExpr";
            this.checkProductNameRegExpr.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.checkProductNameRegExpr.Properties.Caption = resources.GetString("checkProductNameRegExpr.Properties.Caption");
            this.checkProductNameRegExpr.StyleController = this.pnlMetadataEditor;
            // 
            // checkProductName
            // 
            resources.ApplyResources(this.checkProductName, "checkProductName");
            this.checkProductName.Name = "checkProductName";
            this.checkProductName.Properties.Caption = resources.GetString("checkProductName.Properties.Caption");
            this.checkProductName.StyleController = this.pnlMetadataEditor;
            this.checkProductName.CheckedChanged += new System.EventHandler(this.check_CheckedChanged);
            // 
            // editProductName
            // 
            resources.ApplyResources(this.editProductName, "editProductName");
            this.editProductName.Name = "editProductName";
            this.editProductName.Properties.NullValuePrompt = resources.GetString("editProductName.Properties.NullValuePrompt");
            this.editProductName.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("editProductName.Properties.NullValuePromptShowForEmptyValue")));
            this.editProductName.StyleController = this.pnlMetadataEditor;
            // 
            // checkCompanyName
            // 
            resources.ApplyResources(this.checkCompanyName, "checkCompanyName");
            this.checkCompanyName.Name = "checkCompanyName";
            this.checkCompanyName.Properties.Caption = resources.GetString("checkCompanyName.Properties.Caption");
            this.checkCompanyName.StyleController = this.pnlMetadataEditor;
            this.checkCompanyName.CheckedChanged += new System.EventHandler(this.check_CheckedChanged);
            // 
            // checkVendor
            // 
            resources.ApplyResources(this.checkVendor, "checkVendor");
            this.checkVendor.Name = "checkVendor";
            this.checkVendor.Properties.Caption = resources.GetString("checkVendor.Properties.Caption");
            this.checkVendor.StyleController = this.pnlMetadataEditor;
            this.checkVendor.CheckedChanged += new System.EventHandler(this.check_CheckedChanged);
            // 
            // editVendor
            // 
            resources.ApplyResources(this.editVendor, "editVendor");
            this.editVendor.Name = "editVendor";
            this.editVendor.Properties.NullValuePrompt = resources.GetString("editVendor.Properties.NullValuePrompt");
            this.editVendor.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("editVendor.Properties.NullValuePromptShowForEmptyValue")));
            this.editVendor.StyleController = this.pnlMetadataEditor;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcPopulateButton,
            this.emptySpaceItem1,
            this.metadataTabsGroup});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(612, 448);
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcPopulateButton
            // 
            this.lcPopulateButton.Control = this.buttonPopulateMetadata;
            this.lcPopulateButton.Location = new System.Drawing.Point(446, 391);
            this.lcPopulateButton.Name = "lcPopulateButton";
            this.lcPopulateButton.Size = new System.Drawing.Size(146, 37);
            this.lcPopulateButton.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcPopulateButton, "lcPopulateButton");
            this.lcPopulateButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcPopulateButton.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 391);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(446, 37);
            resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // metadataTabsGroup
            // 
            this.metadataTabsGroup.Location = new System.Drawing.Point(0, 0);
            this.metadataTabsGroup.Name = "metadataTabsGroup";
            this.metadataTabsGroup.SelectedTabPage = this.generalTabGroup;
            this.metadataTabsGroup.SelectedTabPageIndex = 0;
            this.metadataTabsGroup.Size = new System.Drawing.Size(592, 391);
            this.metadataTabsGroup.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.generalTabGroup,
            this.versionTabGroup});
            // 
            // generalTabGroup
            // 
            this.generalTabGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcProductNameCheck,
            this.lcProductNameEdit,
            this.lcProductNameRegExCheck,
            this.lcVendorCheck,
            this.lcVendorEdit,
            this.lcVendorRegExCheck,
            this.lcVendorVerifyCheck,
            this.lcVendorVerifyButton,
            this.lcCompanyNameCheck,
            this.lcCompanyNameEdit,
            this.lcCompanyNameRegExCheck,
            this.lcFileDescriptionCheck,
            this.lcFileDescriptionEdit,
            this.lcFileDescriptionRegExCheck});
            this.generalTabGroup.Location = new System.Drawing.Point(0, 0);
            this.generalTabGroup.Name = "generalTabGroup";
            this.generalTabGroup.Size = new System.Drawing.Size(568, 345);
            resources.ApplyResources(this.generalTabGroup, "generalTabGroup");
            // 
            // lcProductNameCheck
            // 
            this.lcProductNameCheck.Control = this.checkProductName;
            this.lcProductNameCheck.Location = new System.Drawing.Point(0, 0);
            this.lcProductNameCheck.Name = "lcProductNameCheck";
            this.lcProductNameCheck.Size = new System.Drawing.Size(568, 23);
            resources.ApplyResources(this.lcProductNameCheck, "lcProductNameCheck");
            this.lcProductNameCheck.TextSize = new System.Drawing.Size(0, 0);
            this.lcProductNameCheck.TextVisible = false;
            // 
            // lcProductNameEdit
            // 
            this.lcProductNameEdit.Control = this.editProductName;
            this.lcProductNameEdit.Location = new System.Drawing.Point(0, 23);
            this.lcProductNameEdit.Name = "lcProductNameEdit";
            this.lcProductNameEdit.Size = new System.Drawing.Size(568, 24);
            this.lcProductNameEdit.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcProductNameEdit, "lcProductNameEdit");
            this.lcProductNameEdit.TextSize = new System.Drawing.Size(0, 0);
            this.lcProductNameEdit.TextVisible = false;
            // 
            // lcProductNameRegExCheck
            // 
            this.lcProductNameRegExCheck.Control = this.checkProductNameRegExpr;
            this.lcProductNameRegExCheck.Location = new System.Drawing.Point(0, 47);
            this.lcProductNameRegExCheck.Name = "lcProductNameRegExCheck";
            this.lcProductNameRegExCheck.Size = new System.Drawing.Size(568, 23);
            this.lcProductNameRegExCheck.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcProductNameRegExCheck, "lcProductNameRegExCheck");
            this.lcProductNameRegExCheck.TextSize = new System.Drawing.Size(0, 0);
            this.lcProductNameRegExCheck.TextVisible = false;
            // 
            // lcVendorCheck
            // 
            this.lcVendorCheck.Control = this.checkVendor;
            this.lcVendorCheck.Location = new System.Drawing.Point(0, 70);
            this.lcVendorCheck.Name = "lcVendorCheck";
            this.lcVendorCheck.Size = new System.Drawing.Size(568, 28);
            this.lcVendorCheck.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcVendorCheck, "lcVendorCheck");
            this.lcVendorCheck.TextSize = new System.Drawing.Size(0, 0);
            this.lcVendorCheck.TextVisible = false;
            // 
            // lcVendorEdit
            // 
            this.lcVendorEdit.Control = this.editVendor;
            this.lcVendorEdit.Location = new System.Drawing.Point(0, 98);
            this.lcVendorEdit.Name = "lcVendorEdit";
            this.lcVendorEdit.Size = new System.Drawing.Size(568, 24);
            this.lcVendorEdit.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcVendorEdit, "lcVendorEdit");
            this.lcVendorEdit.TextSize = new System.Drawing.Size(0, 0);
            this.lcVendorEdit.TextVisible = false;
            // 
            // lcVendorRegExCheck
            // 
            this.lcVendorRegExCheck.Control = this.checkVendorRegExpr;
            this.lcVendorRegExCheck.Location = new System.Drawing.Point(0, 122);
            this.lcVendorRegExCheck.Name = "lcVendorRegExCheck";
            this.lcVendorRegExCheck.Size = new System.Drawing.Size(568, 23);
            this.lcVendorRegExCheck.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcVendorRegExCheck, "lcVendorRegExCheck");
            this.lcVendorRegExCheck.TextSize = new System.Drawing.Size(0, 0);
            this.lcVendorRegExCheck.TextVisible = false;
            // 
            // lcVendorVerifyCheck
            // 
            this.lcVendorVerifyCheck.Control = this.checkVerify;
            this.lcVendorVerifyCheck.Location = new System.Drawing.Point(0, 145);
            this.lcVendorVerifyCheck.Name = "lcVendorVerifyCheck";
            this.lcVendorVerifyCheck.Size = new System.Drawing.Size(568, 23);
            this.lcVendorVerifyCheck.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcVendorVerifyCheck, "lcVendorVerifyCheck");
            this.lcVendorVerifyCheck.TextSize = new System.Drawing.Size(0, 0);
            this.lcVendorVerifyCheck.TextVisible = false;
            // 
            // lcVendorVerifyButton
            // 
            this.lcVendorVerifyButton.Control = this.buttonVerifyTest;
            this.lcVendorVerifyButton.Location = new System.Drawing.Point(0, 168);
            this.lcVendorVerifyButton.Name = "lcVendorVerifyButton";
            this.lcVendorVerifyButton.Size = new System.Drawing.Size(568, 27);
            this.lcVendorVerifyButton.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcVendorVerifyButton, "lcVendorVerifyButton");
            this.lcVendorVerifyButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcVendorVerifyButton.TextVisible = false;
            // 
            // lcCompanyNameCheck
            // 
            this.lcCompanyNameCheck.Control = this.checkCompanyName;
            this.lcCompanyNameCheck.Location = new System.Drawing.Point(0, 195);
            this.lcCompanyNameCheck.Name = "lcCompanyNameCheck";
            this.lcCompanyNameCheck.Size = new System.Drawing.Size(568, 28);
            this.lcCompanyNameCheck.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcCompanyNameCheck, "lcCompanyNameCheck");
            this.lcCompanyNameCheck.TextSize = new System.Drawing.Size(0, 0);
            this.lcCompanyNameCheck.TextVisible = false;
            // 
            // lcCompanyNameEdit
            // 
            this.lcCompanyNameEdit.Control = this.editCompanyName;
            this.lcCompanyNameEdit.Location = new System.Drawing.Point(0, 223);
            this.lcCompanyNameEdit.Name = "lcCompanyNameEdit";
            this.lcCompanyNameEdit.Size = new System.Drawing.Size(568, 24);
            this.lcCompanyNameEdit.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcCompanyNameEdit, "lcCompanyNameEdit");
            this.lcCompanyNameEdit.TextSize = new System.Drawing.Size(0, 0);
            this.lcCompanyNameEdit.TextVisible = false;
            // 
            // lcCompanyNameRegExCheck
            // 
            this.lcCompanyNameRegExCheck.Control = this.checkCompanyNameRegExpr;
            this.lcCompanyNameRegExCheck.Location = new System.Drawing.Point(0, 247);
            this.lcCompanyNameRegExCheck.Name = "lcCompanyNameRegExCheck";
            this.lcCompanyNameRegExCheck.Size = new System.Drawing.Size(568, 23);
            this.lcCompanyNameRegExCheck.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcCompanyNameRegExCheck, "lcCompanyNameRegExCheck");
            this.lcCompanyNameRegExCheck.TextSize = new System.Drawing.Size(0, 0);
            this.lcCompanyNameRegExCheck.TextVisible = false;
            // 
            // lcFileDescriptionCheck
            // 
            this.lcFileDescriptionCheck.Control = this.checkFileDescription;
            this.lcFileDescriptionCheck.Location = new System.Drawing.Point(0, 270);
            this.lcFileDescriptionCheck.Name = "lcFileDescriptionCheck";
            this.lcFileDescriptionCheck.Size = new System.Drawing.Size(568, 28);
            this.lcFileDescriptionCheck.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcFileDescriptionCheck, "lcFileDescriptionCheck");
            this.lcFileDescriptionCheck.TextSize = new System.Drawing.Size(0, 0);
            this.lcFileDescriptionCheck.TextVisible = false;
            // 
            // lcFileDescriptionEdit
            // 
            this.lcFileDescriptionEdit.Control = this.editFileDescription;
            this.lcFileDescriptionEdit.Location = new System.Drawing.Point(0, 298);
            this.lcFileDescriptionEdit.Name = "lcFileDescriptionEdit";
            this.lcFileDescriptionEdit.Size = new System.Drawing.Size(568, 24);
            this.lcFileDescriptionEdit.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcFileDescriptionEdit, "lcFileDescriptionEdit");
            this.lcFileDescriptionEdit.TextSize = new System.Drawing.Size(0, 0);
            this.lcFileDescriptionEdit.TextVisible = false;
            // 
            // lcFileDescriptionRegExCheck
            // 
            this.lcFileDescriptionRegExCheck.Control = this.checkDescRegExpr;
            this.lcFileDescriptionRegExCheck.Location = new System.Drawing.Point(0, 322);
            this.lcFileDescriptionRegExCheck.Name = "lcFileDescriptionRegExCheck";
            this.lcFileDescriptionRegExCheck.Size = new System.Drawing.Size(568, 23);
            this.lcFileDescriptionRegExCheck.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcFileDescriptionRegExCheck, "lcFileDescriptionRegExCheck");
            this.lcFileDescriptionRegExCheck.TextSize = new System.Drawing.Size(0, 0);
            this.lcFileDescriptionRegExCheck.TextVisible = false;
            // 
            // versionTabGroup
            // 
            this.versionTabGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcFileVersionLabel,
            this.lcFileMinCheck,
            this.lcFileMinEdit,
            this.lcFileMaxCheck,
            this.lcFileMaxEdit,
            this.lcProductVersionLabel,
            this.lcProductMinCheck,
            this.lcProductMinEdit,
            this.lcProductMaxCheck,
            this.lcProductMaxEdit});
            this.versionTabGroup.Location = new System.Drawing.Point(0, 0);
            this.versionTabGroup.Name = "versionTabGroup";
            this.versionTabGroup.Size = new System.Drawing.Size(568, 345);
            resources.ApplyResources(this.versionTabGroup, "versionTabGroup");
            // 
            // lcFileVersionLabel
            // 
            this.lcFileVersionLabel.Control = this.labelFileVersion;
            this.lcFileVersionLabel.Location = new System.Drawing.Point(0, 0);
            this.lcFileVersionLabel.Name = "lcFileVersionLabel";
            this.lcFileVersionLabel.Size = new System.Drawing.Size(568, 24);
            this.lcFileVersionLabel.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcFileVersionLabel, "lcFileVersionLabel");
            this.lcFileVersionLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lcFileVersionLabel.TextVisible = false;
            // 
            // lcFileMinCheck
            // 
            this.lcFileMinCheck.Control = this.checkFileMinimum;
            this.lcFileMinCheck.Location = new System.Drawing.Point(0, 24);
            this.lcFileMinCheck.Name = "lcFileMinCheck";
            this.lcFileMinCheck.Size = new System.Drawing.Size(568, 23);
            this.lcFileMinCheck.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcFileMinCheck, "lcFileMinCheck");
            this.lcFileMinCheck.TextSize = new System.Drawing.Size(0, 0);
            this.lcFileMinCheck.TextVisible = false;
            // 
            // lcFileMinEdit
            // 
            this.lcFileMinEdit.Control = this.editFileMinimum;
            this.lcFileMinEdit.Location = new System.Drawing.Point(0, 47);
            this.lcFileMinEdit.Name = "lcFileMinEdit";
            this.lcFileMinEdit.Size = new System.Drawing.Size(568, 24);
            this.lcFileMinEdit.Spacing = new DevExpress.XtraLayout.Utils.Padding(22, 0, 0, 0);
            resources.ApplyResources(this.lcFileMinEdit, "lcFileMinEdit");
            this.lcFileMinEdit.TextSize = new System.Drawing.Size(0, 0);
            this.lcFileMinEdit.TextVisible = false;
            // 
            // lcFileMaxCheck
            // 
            this.lcFileMaxCheck.Control = this.checkFileMaximum;
            this.lcFileMaxCheck.Location = new System.Drawing.Point(0, 71);
            this.lcFileMaxCheck.Name = "lcFileMaxCheck";
            this.lcFileMaxCheck.Size = new System.Drawing.Size(568, 23);
            this.lcFileMaxCheck.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcFileMaxCheck, "lcFileMaxCheck");
            this.lcFileMaxCheck.TextSize = new System.Drawing.Size(0, 0);
            this.lcFileMaxCheck.TextVisible = false;
            // 
            // lcFileMaxEdit
            // 
            this.lcFileMaxEdit.Control = this.editFileMaximum;
            this.lcFileMaxEdit.Location = new System.Drawing.Point(0, 94);
            this.lcFileMaxEdit.Name = "lcFileMaxEdit";
            this.lcFileMaxEdit.Size = new System.Drawing.Size(568, 24);
            this.lcFileMaxEdit.Spacing = new DevExpress.XtraLayout.Utils.Padding(22, 0, 0, 0);
            resources.ApplyResources(this.lcFileMaxEdit, "lcFileMaxEdit");
            this.lcFileMaxEdit.TextSize = new System.Drawing.Size(0, 0);
            this.lcFileMaxEdit.TextVisible = false;
            // 
            // lcProductVersionLabel
            // 
            this.lcProductVersionLabel.Control = this.labelProductVersion;
            this.lcProductVersionLabel.Location = new System.Drawing.Point(0, 118);
            this.lcProductVersionLabel.Name = "lcProductVersionLabel";
            this.lcProductVersionLabel.Size = new System.Drawing.Size(568, 24);
            this.lcProductVersionLabel.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcProductVersionLabel, "lcProductVersionLabel");
            this.lcProductVersionLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lcProductVersionLabel.TextVisible = false;
            // 
            // lcProductMinCheck
            // 
            this.lcProductMinCheck.Control = this.checkProductMinimum;
            this.lcProductMinCheck.Location = new System.Drawing.Point(0, 142);
            this.lcProductMinCheck.Name = "lcProductMinCheck";
            this.lcProductMinCheck.Size = new System.Drawing.Size(568, 23);
            this.lcProductMinCheck.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcProductMinCheck, "lcProductMinCheck");
            this.lcProductMinCheck.TextSize = new System.Drawing.Size(0, 0);
            this.lcProductMinCheck.TextVisible = false;
            // 
            // lcProductMinEdit
            // 
            this.lcProductMinEdit.Control = this.editProductMinimum;
            this.lcProductMinEdit.Location = new System.Drawing.Point(0, 165);
            this.lcProductMinEdit.Name = "lcProductMinEdit";
            this.lcProductMinEdit.Size = new System.Drawing.Size(568, 24);
            this.lcProductMinEdit.Spacing = new DevExpress.XtraLayout.Utils.Padding(20, 0, 0, 0);
            resources.ApplyResources(this.lcProductMinEdit, "lcProductMinEdit");
            this.lcProductMinEdit.TextSize = new System.Drawing.Size(0, 0);
            this.lcProductMinEdit.TextVisible = false;
            // 
            // lcProductMaxCheck
            // 
            this.lcProductMaxCheck.Control = this.checkProductMaximum;
            this.lcProductMaxCheck.Location = new System.Drawing.Point(0, 189);
            this.lcProductMaxCheck.Name = "lcProductMaxCheck";
            this.lcProductMaxCheck.Size = new System.Drawing.Size(568, 23);
            this.lcProductMaxCheck.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcProductMaxCheck, "lcProductMaxCheck");
            this.lcProductMaxCheck.TextSize = new System.Drawing.Size(0, 0);
            this.lcProductMaxCheck.TextVisible = false;
            // 
            // lcProductMaxEdit
            // 
            this.lcProductMaxEdit.Control = this.editProductMaximum;
            this.lcProductMaxEdit.Location = new System.Drawing.Point(0, 212);
            this.lcProductMaxEdit.Name = "lcProductMaxEdit";
            this.lcProductMaxEdit.Size = new System.Drawing.Size(568, 133);
            this.lcProductMaxEdit.Spacing = new DevExpress.XtraLayout.Utils.Padding(22, 0, 0, 0);
            resources.ApplyResources(this.lcProductMaxEdit, "lcProductMaxEdit");
            this.lcProductMaxEdit.TextSize = new System.Drawing.Size(0, 0);
            this.lcProductMaxEdit.TextVisible = false;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // MetaDataEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMetadataEditor);
            this.Name = "MetaDataEditor";
            ((System.ComponentModel.ISupportInitialize)(this.pnlMetadataEditor)).EndInit();
            this.pnlMetadataEditor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkDescRegExpr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editProductMaximum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkProductMaximum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editProductMinimum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editFileMaximum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editFileMinimum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkProductMinimum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editFileDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkCompanyNameRegExpr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkFileDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkFileMaximum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkVerify.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkFileMinimum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkVendorRegExpr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkProductNameRegExpr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkProductName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editProductName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkVendor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editVendor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPopulateButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.metadataTabsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.generalTabGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcProductNameCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcProductNameEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcProductNameRegExCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcVendorCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcVendorEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcVendorRegExCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcVendorVerifyCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcVendorVerifyButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCompanyNameCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCompanyNameEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCompanyNameRegExCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFileDescriptionCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFileDescriptionEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFileDescriptionRegExCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.versionTabGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFileVersionLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFileMinCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFileMinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFileMaxCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFileMaxEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcProductVersionLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcProductMinCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcProductMinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcProductMaxCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcProductMaxEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.LabelControl labelFileVersion;
        private DevExpress.XtraEditors.CheckEdit checkFileMinimum;
        private DevExpress.XtraEditors.CheckEdit checkFileMaximum;
        private DevExpress.XtraEditors.LabelControl labelProductVersion;
        private DevExpress.XtraEditors.CheckEdit checkProductMinimum;
        private DevExpress.XtraEditors.CheckEdit checkProductMaximum;
        private DevExpress.XtraEditors.CheckEdit checkProductName;
        private DevExpress.XtraEditors.CheckEdit checkVendor;
        private DevExpress.XtraEditors.CheckEdit checkCompanyName;
        private DevExpress.XtraEditors.TextEdit editProductName;
        private DevExpress.XtraEditors.TextEdit editVendor;
        private DevExpress.XtraEditors.TextEdit editCompanyName;
        private DevExpress.XtraEditors.TextEdit editProductMinimum;
        private DevExpress.XtraEditors.TextEdit editProductMaximum;
        private DevExpress.XtraEditors.TextEdit editFileMaximum;
        private DevExpress.XtraEditors.TextEdit editFileMinimum;
        private DevExpress.XtraEditors.SimpleButton buttonPopulateMetadata;
        private DevExpress.XtraEditors.TextEdit editFileDescription;
        private DevExpress.XtraEditors.CheckEdit checkFileDescription;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
        private DevExpress.XtraEditors.CheckEdit checkVendorRegExpr;
        private DevExpress.XtraEditors.CheckEdit checkProductNameRegExpr;
        private DevExpress.XtraEditors.CheckEdit checkDescRegExpr;
        private DevExpress.XtraEditors.CheckEdit checkCompanyNameRegExpr;
        private DevExpress.XtraEditors.CheckEdit checkVerify;
        private DevExpress.XtraEditors.SimpleButton buttonVerifyTest;
        private DevExpress.XtraLayout.LayoutControl pnlMetadataEditor;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lcFileVersionLabel;
        private DevExpress.XtraLayout.LayoutControlItem lcFileMaxCheck;
        private DevExpress.XtraLayout.LayoutControlItem lcFileMaxEdit;
        private DevExpress.XtraLayout.LayoutControlItem lcProductVersionLabel;
        private DevExpress.XtraLayout.LayoutControlItem lcProductMinCheck;
        private DevExpress.XtraLayout.LayoutControlItem lcProductMinEdit;
        private DevExpress.XtraLayout.LayoutControlItem lcProductMaxCheck;
        private DevExpress.XtraLayout.LayoutControlItem lcProductMaxEdit;
        private DevExpress.XtraLayout.LayoutControlItem lcPopulateButton;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.TabbedControlGroup metadataTabsGroup;
        private DevExpress.XtraLayout.LayoutControlGroup generalTabGroup;
        private DevExpress.XtraLayout.LayoutControlItem lcProductNameCheck;
        private DevExpress.XtraLayout.LayoutControlItem lcProductNameEdit;
        private DevExpress.XtraLayout.LayoutControlItem lcProductNameRegExCheck;
        private DevExpress.XtraLayout.LayoutControlItem lcVendorCheck;
        private DevExpress.XtraLayout.LayoutControlItem lcVendorEdit;
        private DevExpress.XtraLayout.LayoutControlItem lcVendorRegExCheck;
        private DevExpress.XtraLayout.LayoutControlItem lcVendorVerifyCheck;
        private DevExpress.XtraLayout.LayoutControlItem lcVendorVerifyButton;
        private DevExpress.XtraLayout.LayoutControlItem lcCompanyNameCheck;
        private DevExpress.XtraLayout.LayoutControlItem lcCompanyNameEdit;
        private DevExpress.XtraLayout.LayoutControlItem lcCompanyNameRegExCheck;
        private DevExpress.XtraLayout.LayoutControlItem lcFileDescriptionCheck;
        private DevExpress.XtraLayout.LayoutControlItem lcFileDescriptionEdit;
        private DevExpress.XtraLayout.LayoutControlItem lcFileDescriptionRegExCheck;
        private DevExpress.XtraLayout.LayoutControlGroup versionTabGroup;
        private DevExpress.XtraLayout.LayoutControlItem lcFileMinCheck;
        private DevExpress.XtraLayout.LayoutControlItem lcFileMinEdit;
    }
}
