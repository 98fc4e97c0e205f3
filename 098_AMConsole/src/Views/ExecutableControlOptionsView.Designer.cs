using DevExpress.XtraLayout;

namespace AMConsole.Views
{
    partial class ExecutableControlOptionsView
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
            if (disposing && (components != null)) {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExecutableControlOptionsView));
            DevExpress.XtraLayout.ColumnDefinition columnDefinition1 = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.ColumnDefinition columnDefinition2 = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.RowDefinition rowDefinition1 = new DevExpress.XtraLayout.RowDefinition();
            DevExpress.XtraLayout.RowDefinition rowDefinition2 = new DevExpress.XtraLayout.RowDefinition();
            DevExpress.XtraLayout.RowDefinition rowDefinition3 = new DevExpress.XtraLayout.RowDefinition();
            DevExpress.XtraLayout.RowDefinition rowDefinition4 = new DevExpress.XtraLayout.RowDefinition();
            this.rootLayout = new DevExpress.XtraLayout.LayoutControl();
            this.prohibitFilesOnNetworkShares = new DevExpress.XtraEditors.CheckEdit();
            this.prohibitFilesOnRemovableMedia = new DevExpress.XtraEditors.CheckEdit();
            this.ignoreForActiveSetupCheck = new DevExpress.XtraEditors.CheckEdit();
            this.extractZipsCheck = new DevExpress.XtraEditors.CheckEdit();
            this.ignoreForLogOnCheck = new DevExpress.XtraEditors.CheckEdit();
            this.allowCmdForBatchFilesCheck = new DevExpress.XtraEditors.CheckEdit();
            this.localDrivesAccessibleCheck = new DevExpress.XtraEditors.CheckEdit();
            this.rootLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcLocalDrivesAccessibleCheck = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcAllowCmdForBatchFilesCheck = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcIgnoreForActiveSetupCheck = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcIgnoreForLogonCheck = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcExtractZipsCheck = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcProhibitFilesOnRemovableMedia = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcProhibitFilesOnNetworkShares = new DevExpress.XtraLayout.LayoutControlItem();
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();
            ((System.ComponentModel.ISupportInitialize)(this.rootLayout)).BeginInit();
            this.rootLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.prohibitFilesOnNetworkShares.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prohibitFilesOnRemovableMedia.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ignoreForActiveSetupCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extractZipsCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ignoreForLogOnCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.allowCmdForBatchFilesCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.localDrivesAccessibleCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLocalDrivesAccessibleCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcAllowCmdForBatchFilesCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcIgnoreForActiveSetupCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcIgnoreForLogonCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcExtractZipsCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcProhibitFilesOnRemovableMedia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcProhibitFilesOnNetworkShares)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // rootLayout
            // 
            this.rootLayout.AllowCustomization = false;
            resources.ApplyResources(this.rootLayout, "rootLayout");
            this.rootLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.rootLayout.Controls.Add(this.prohibitFilesOnNetworkShares);
            this.rootLayout.Controls.Add(this.prohibitFilesOnRemovableMedia);
            this.rootLayout.Controls.Add(this.ignoreForActiveSetupCheck);
            this.rootLayout.Controls.Add(this.extractZipsCheck);
            this.rootLayout.Controls.Add(this.ignoreForLogOnCheck);
            this.rootLayout.Controls.Add(this.allowCmdForBatchFilesCheck);
            this.rootLayout.Controls.Add(this.localDrivesAccessibleCheck);
            this.rootLayout.Name = "rootLayout";
            this.rootLayout.Root = this.rootLayoutControlGroup;
            // 
            // prohibitFilesOnNetworkShares
            // 
            this.prohibitFilesOnNetworkShares.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.prohibitFilesOnNetworkShares, "prohibitFilesOnNetworkShares");
            this.prohibitFilesOnNetworkShares.Name = "prohibitFilesOnNetworkShares";
            this.prohibitFilesOnNetworkShares.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.prohibitFilesOnNetworkShares.Properties.Caption = resources.GetString("prohibitFilesOnNetworkShares.Properties.Caption");
            this.prohibitFilesOnNetworkShares.StyleController = this.rootLayout;
            this.prohibitFilesOnNetworkShares.CheckedChanged += new System.EventHandler(this.ProhibitFilesOnNetworkShares_CheckedChanged);
            // 
            // prohibitFilesOnRemovableMedia
            // 
            this.prohibitFilesOnRemovableMedia.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.prohibitFilesOnRemovableMedia, "prohibitFilesOnRemovableMedia");
            this.prohibitFilesOnRemovableMedia.Name = "prohibitFilesOnRemovableMedia";
            this.prohibitFilesOnRemovableMedia.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.prohibitFilesOnRemovableMedia.Properties.Caption = resources.GetString("prohibitFilesOnRemovableMedia.Properties.Caption");
            this.prohibitFilesOnRemovableMedia.StyleController = this.rootLayout;
            this.prohibitFilesOnRemovableMedia.CheckedChanged += new System.EventHandler(this.ProhibitFilesOnRemovableMedia_CheckedChanged);
            // 
            // ignoreForActiveSetupCheck
            // 
            this.ignoreForActiveSetupCheck.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.ignoreForActiveSetupCheck, "ignoreForActiveSetupCheck");
            this.ignoreForActiveSetupCheck.Name = "ignoreForActiveSetupCheck";
            this.ignoreForActiveSetupCheck.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.ignoreForActiveSetupCheck.Properties.Caption = resources.GetString("ignoreForActiveSetupCheck.Properties.Caption");
            this.ignoreForActiveSetupCheck.StyleController = this.rootLayout;
            this.ignoreForActiveSetupCheck.CheckedChanged += new System.EventHandler(this.IgnoreForActiveSetupCheck_CheckedChanged);
            // 
            // extractZipsCheck
            // 
            this.extractZipsCheck.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.extractZipsCheck, "extractZipsCheck");
            this.extractZipsCheck.Name = "extractZipsCheck";
            this.extractZipsCheck.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.extractZipsCheck.Properties.Caption = resources.GetString("extractZipsCheck.Properties.Caption");
            this.extractZipsCheck.StyleController = this.rootLayout;
            this.extractZipsCheck.CheckedChanged += new System.EventHandler(this.ExtractZipsCheck_CheckedChanged);
            // 
            // ignoreForLogOnCheck
            // 
            this.ignoreForLogOnCheck.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.ignoreForLogOnCheck, "ignoreForLogOnCheck");
            this.ignoreForLogOnCheck.Name = "ignoreForLogOnCheck";
            this.ignoreForLogOnCheck.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.ignoreForLogOnCheck.Properties.Caption = resources.GetString("ignoreForLogOnCheck.Properties.Caption");
            this.ignoreForLogOnCheck.StyleController = this.rootLayout;
            this.ignoreForLogOnCheck.CheckedChanged += new System.EventHandler(this.IgnoreForLogonCheck_CheckedChanged);
            // 
            // allowCmdForBatchFilesCheck
            // 
            this.allowCmdForBatchFilesCheck.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.allowCmdForBatchFilesCheck, "allowCmdForBatchFilesCheck");
            this.allowCmdForBatchFilesCheck.Name = "allowCmdForBatchFilesCheck";
            this.allowCmdForBatchFilesCheck.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.allowCmdForBatchFilesCheck.Properties.Caption = resources.GetString("allowCmdForBatchFilesCheck.Properties.Caption");
            this.allowCmdForBatchFilesCheck.StyleController = this.rootLayout;
            this.allowCmdForBatchFilesCheck.CheckedChanged += new System.EventHandler(this.AllowCmdForBatchFilesCheck_CheckedChanged);
            // 
            // localDrivesAccessibleCheck
            // 
            this.localDrivesAccessibleCheck.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.localDrivesAccessibleCheck, "localDrivesAccessibleCheck");
            this.localDrivesAccessibleCheck.Name = "localDrivesAccessibleCheck";
            this.localDrivesAccessibleCheck.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.localDrivesAccessibleCheck.Properties.Caption = resources.GetString("localDrivesAccessibleCheck.Properties.Caption");
            this.localDrivesAccessibleCheck.StyleController = this.rootLayout;
            this.localDrivesAccessibleCheck.CheckedChanged += new System.EventHandler(this.LocalDrivesAccessibleCheck_CheckedChanged);
            // 
            // rootLayoutControlGroup
            // 
            this.rootLayoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.rootLayoutControlGroup.GroupBordersVisible = false;
            this.rootLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLocalDrivesAccessibleCheck,
            this.lcAllowCmdForBatchFilesCheck,
            this.lcIgnoreForActiveSetupCheck,
            this.lcIgnoreForLogonCheck,
            this.lcExtractZipsCheck,
            this.lcProhibitFilesOnRemovableMedia,
            this.lcProhibitFilesOnNetworkShares});
            this.rootLayoutControlGroup.LayoutMode = DevExpress.XtraLayout.Utils.LayoutMode.Table;
            this.rootLayoutControlGroup.Name = "rootLayoutControlGroup";
            columnDefinition1.SizeType = System.Windows.Forms.SizeType.AutoSize;
            columnDefinition1.Width = 241D;
            columnDefinition2.SizeType = System.Windows.Forms.SizeType.AutoSize;
            columnDefinition2.Width = 252D;
            this.rootLayoutControlGroup.OptionsTableLayoutGroup.ColumnDefinitions.AddRange(new DevExpress.XtraLayout.ColumnDefinition[] {
            columnDefinition1,
            columnDefinition2});
            rowDefinition1.Height = 53D;
            rowDefinition1.SizeType = System.Windows.Forms.SizeType.AutoSize;
            rowDefinition2.Height = 53D;
            rowDefinition2.SizeType = System.Windows.Forms.SizeType.AutoSize;
            rowDefinition3.Height = 53D;
            rowDefinition3.SizeType = System.Windows.Forms.SizeType.AutoSize;
            rowDefinition4.Height = 60D;
            rowDefinition4.SizeType = System.Windows.Forms.SizeType.AutoSize;
            this.rootLayoutControlGroup.OptionsTableLayoutGroup.RowDefinitions.AddRange(new DevExpress.XtraLayout.RowDefinition[] {
            rowDefinition1,
            rowDefinition2,
            rowDefinition3,
            rowDefinition4});
            this.rootLayoutControlGroup.OptionsTableLayoutGroup.ShrinkEmptyAutoSizeDefinition = DevExpress.Utils.DefaultBoolean.True;
            this.rootLayoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.rootLayoutControlGroup.Size = new System.Drawing.Size(493, 219);
            resources.ApplyResources(this.rootLayoutControlGroup, "rootLayoutControlGroup");
            this.rootLayoutControlGroup.TextVisible = false;
            // 
            // lcLocalDrivesAccessibleCheck
            // 
            this.lcLocalDrivesAccessibleCheck.Control = this.localDrivesAccessibleCheck;
            this.lcLocalDrivesAccessibleCheck.Location = new System.Drawing.Point(0, 0);
            this.lcLocalDrivesAccessibleCheck.Name = "lcLocalDrivesAccessibleCheck";
            this.lcLocalDrivesAccessibleCheck.Size = new System.Drawing.Size(241, 53);
            this.lcLocalDrivesAccessibleCheck.Spacing = new DevExpress.XtraLayout.Utils.Padding(15, 15, 15, 15);
            resources.ApplyResources(this.lcLocalDrivesAccessibleCheck, "lcLocalDrivesAccessibleCheck");
            this.lcLocalDrivesAccessibleCheck.TextSize = new System.Drawing.Size(0, 0);
            this.lcLocalDrivesAccessibleCheck.TextVisible = false;
            // 
            // lcAllowCmdForBatchFilesCheck
            // 
            this.lcAllowCmdForBatchFilesCheck.Control = this.allowCmdForBatchFilesCheck;
            this.lcAllowCmdForBatchFilesCheck.Location = new System.Drawing.Point(241, 0);
            this.lcAllowCmdForBatchFilesCheck.Name = "lcAllowCmdForBatchFilesCheck";
            this.lcAllowCmdForBatchFilesCheck.OptionsTableLayoutItem.ColumnIndex = 1;
            this.lcAllowCmdForBatchFilesCheck.Size = new System.Drawing.Size(252, 53);
            this.lcAllowCmdForBatchFilesCheck.Spacing = new DevExpress.XtraLayout.Utils.Padding(15, 15, 15, 15);
            resources.ApplyResources(this.lcAllowCmdForBatchFilesCheck, "lcAllowCmdForBatchFilesCheck");
            this.lcAllowCmdForBatchFilesCheck.TextSize = new System.Drawing.Size(0, 0);
            this.lcAllowCmdForBatchFilesCheck.TextVisible = false;
            // 
            // lcIgnoreForActiveSetupCheck
            // 
            this.lcIgnoreForActiveSetupCheck.Control = this.ignoreForActiveSetupCheck;
            this.lcIgnoreForActiveSetupCheck.Location = new System.Drawing.Point(0, 106);
            this.lcIgnoreForActiveSetupCheck.Name = "lcIgnoreForActiveSetupCheck";
            this.lcIgnoreForActiveSetupCheck.OptionsTableLayoutItem.RowIndex = 2;
            this.lcIgnoreForActiveSetupCheck.Size = new System.Drawing.Size(241, 53);
            this.lcIgnoreForActiveSetupCheck.Spacing = new DevExpress.XtraLayout.Utils.Padding(15, 15, 15, 15);
            resources.ApplyResources(this.lcIgnoreForActiveSetupCheck, "lcIgnoreForActiveSetupCheck");
            this.lcIgnoreForActiveSetupCheck.TextSize = new System.Drawing.Size(0, 0);
            this.lcIgnoreForActiveSetupCheck.TextVisible = false;
            // 
            // lcIgnoreForLogonCheck
            // 
            this.lcIgnoreForLogonCheck.Control = this.ignoreForLogOnCheck;
            this.lcIgnoreForLogonCheck.Location = new System.Drawing.Point(0, 53);
            this.lcIgnoreForLogonCheck.Name = "lcIgnoreForLogonCheck";
            this.lcIgnoreForLogonCheck.OptionsTableLayoutItem.RowIndex = 1;
            this.lcIgnoreForLogonCheck.Size = new System.Drawing.Size(241, 53);
            this.lcIgnoreForLogonCheck.Spacing = new DevExpress.XtraLayout.Utils.Padding(15, 15, 15, 15);
            resources.ApplyResources(this.lcIgnoreForLogonCheck, "lcIgnoreForLogonCheck");
            this.lcIgnoreForLogonCheck.TextSize = new System.Drawing.Size(0, 0);
            this.lcIgnoreForLogonCheck.TextVisible = false;
            // 
            // lcExtractZipsCheck
            // 
            this.lcExtractZipsCheck.Control = this.extractZipsCheck;
            this.lcExtractZipsCheck.Location = new System.Drawing.Point(241, 53);
            this.lcExtractZipsCheck.Name = "lcExtractZipsCheck";
            this.lcExtractZipsCheck.OptionsTableLayoutItem.ColumnIndex = 1;
            this.lcExtractZipsCheck.OptionsTableLayoutItem.RowIndex = 1;
            this.lcExtractZipsCheck.Size = new System.Drawing.Size(252, 53);
            this.lcExtractZipsCheck.Spacing = new DevExpress.XtraLayout.Utils.Padding(15, 15, 15, 15);
            resources.ApplyResources(this.lcExtractZipsCheck, "lcExtractZipsCheck");
            this.lcExtractZipsCheck.TextSize = new System.Drawing.Size(0, 0);
            this.lcExtractZipsCheck.TextVisible = false;
            // 
            // lcProhibitFilesOnRemovableMedia
            // 
            this.lcProhibitFilesOnRemovableMedia.Control = this.prohibitFilesOnRemovableMedia;
            this.lcProhibitFilesOnRemovableMedia.Location = new System.Drawing.Point(241, 106);
            this.lcProhibitFilesOnRemovableMedia.Name = "lcProhibitFilesOnRemovableMedia";
            this.lcProhibitFilesOnRemovableMedia.OptionsTableLayoutItem.ColumnIndex = 1;
            this.lcProhibitFilesOnRemovableMedia.OptionsTableLayoutItem.RowIndex = 2;
            this.lcProhibitFilesOnRemovableMedia.Size = new System.Drawing.Size(252, 53);
            this.lcProhibitFilesOnRemovableMedia.Spacing = new DevExpress.XtraLayout.Utils.Padding(15, 15, 15, 15);
            resources.ApplyResources(this.lcProhibitFilesOnRemovableMedia, "lcProhibitFilesOnRemovableMedia");
            this.lcProhibitFilesOnRemovableMedia.TextSize = new System.Drawing.Size(0, 0);
            this.lcProhibitFilesOnRemovableMedia.TextVisible = false;
            // 
            // lcProhibitFilesOnNetworkShares
            // 
            this.lcProhibitFilesOnNetworkShares.Control = this.prohibitFilesOnNetworkShares;
            this.lcProhibitFilesOnNetworkShares.Location = new System.Drawing.Point(241, 159);
            this.lcProhibitFilesOnNetworkShares.Name = "lcProhibitFilesOnNetworkShares";
            this.lcProhibitFilesOnNetworkShares.OptionsTableLayoutItem.ColumnIndex = 1;
            this.lcProhibitFilesOnNetworkShares.OptionsTableLayoutItem.RowIndex = 3;
            this.lcProhibitFilesOnNetworkShares.Size = new System.Drawing.Size(252, 60);
            this.lcProhibitFilesOnNetworkShares.Spacing = new DevExpress.XtraLayout.Utils.Padding(15, 15, 15, 15);
            resources.ApplyResources(this.lcProhibitFilesOnNetworkShares, "lcProhibitFilesOnNetworkShares");
            this.lcProhibitFilesOnNetworkShares.TextSize = new System.Drawing.Size(0, 0);
            this.lcProhibitFilesOnNetworkShares.TextVisible = false;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // ExecutableControlOptionsView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rootLayout);
            this.Name = "ExecutableControlOptionsView";
            this.Load += new System.EventHandler(this.ViewLoad);
            ((System.ComponentModel.ISupportInitialize)(this.rootLayout)).EndInit();
            this.rootLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.prohibitFilesOnNetworkShares.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prohibitFilesOnRemovableMedia.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ignoreForActiveSetupCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extractZipsCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ignoreForLogOnCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.allowCmdForBatchFilesCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.localDrivesAccessibleCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLocalDrivesAccessibleCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcAllowCmdForBatchFilesCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcIgnoreForActiveSetupCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcIgnoreForLogonCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcExtractZipsCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcProhibitFilesOnRemovableMedia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcProhibitFilesOnNetworkShares)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl rootLayout;
        private DevExpress.XtraLayout.LayoutControlGroup rootLayoutControlGroup;
        private DevExpress.XtraEditors.CheckEdit prohibitFilesOnRemovableMedia;
        private DevExpress.XtraEditors.CheckEdit ignoreForActiveSetupCheck;
        private DevExpress.XtraEditors.CheckEdit extractZipsCheck;
        private DevExpress.XtraEditors.CheckEdit ignoreForLogOnCheck;
        private DevExpress.XtraEditors.CheckEdit allowCmdForBatchFilesCheck;
        private LayoutControlItem lcAllowCmdForBatchFilesCheck;
        private LayoutControlItem lcIgnoreForActiveSetupCheck;
        private LayoutControlItem lcIgnoreForLogonCheck;
        private LayoutControlItem lcExtractZipsCheck;
        private LayoutControlItem lcProhibitFilesOnRemovableMedia;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
        private DevExpress.XtraEditors.CheckEdit localDrivesAccessibleCheck;
        private LayoutControlItem lcLocalDrivesAccessibleCheck;
        private DevExpress.XtraEditors.CheckEdit prohibitFilesOnNetworkShares;
        private LayoutControlItem lcProhibitFilesOnNetworkShares;


    }
}
