namespace AMConsole.MessageBoxSettings.Views
{
    sealed partial class CommonMessageBoxSettingsControl
    {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl pnlRootLayout;
        private DevExpress.XtraEditors.TextEdit txtCaption;
        private DevExpress.XtraEditors.MemoEdit memoEditMessageBody;
        private DevExpress.XtraEditors.TextEdit txtWidth;
        private DevExpress.XtraEditors.TextEdit txtHeight;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lciTxtCaption;
        private DevExpress.XtraLayout.LayoutControlItem lciMemoEditMessageBody;
        private DevExpress.XtraLayout.LayoutControlItem lciTxtWidth;
        private DevExpress.XtraLayout.LayoutControlItem lciTxtHeight;
        private DevExpress.XtraLayout.SimpleLabelItem lblTitle;
        private DevExpress.XtraEditors.SimpleButton btnPreview;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnPreview;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.SimpleButton btnRestoreDefaults;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnRestoreDefaults;
        private DevExpress.XtraEditors.TextEdit txtBanner;
        private DevExpress.XtraLayout.LayoutControlItem lciTextBanner;
        private DevExpress.XtraEditors.LabelControl labelResizeEffect;
        private DevExpress.XtraLayout.LayoutControlItem lciLabelResizeEffect;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommonMessageBoxSettingsControl));
            this.pnlRootLayout = new DevExpress.XtraLayout.LayoutControl();
            this.txtBanner = new DevExpress.XtraEditors.TextEdit();
            this.btnRestoreDefaults = new DevExpress.XtraEditors.SimpleButton();
            this.txtCaption = new DevExpress.XtraEditors.TextEdit();
            this.memoEditMessageBody = new DevExpress.XtraEditors.MemoEdit();
            this.txtWidth = new DevExpress.XtraEditors.TextEdit();
            this.txtHeight = new DevExpress.XtraEditors.TextEdit();
            this.btnPreview = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciTxtCaption = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciMemoEditMessageBody = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciTxtWidth = new DevExpress.XtraLayout.LayoutControlItem();
            this.lblTitle = new DevExpress.XtraLayout.SimpleLabelItem();
            this.lciTxtHeight = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBtnPreview = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciBtnRestoreDefaults = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciTextBanner = new DevExpress.XtraLayout.LayoutControlItem();
            this.labelResizeEffect = new DevExpress.XtraEditors.LabelControl();
            this.lciLabelResizeEffect = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRootLayout)).BeginInit();
            this.pnlRootLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBanner.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCaption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditMessageBody.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTxtCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMemoEditMessageBody)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTxtWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTxtHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnRestoreDefaults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTextBanner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLabelResizeEffect)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlRootLayout
            // 
            this.pnlRootLayout.AllowCustomization = false;
            resources.ApplyResources(this.pnlRootLayout, "pnlRootLayout");
            this.pnlRootLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlRootLayout.Controls.Add(this.labelResizeEffect);
            this.pnlRootLayout.Controls.Add(this.txtBanner);
            this.pnlRootLayout.Controls.Add(this.btnRestoreDefaults);
            this.pnlRootLayout.Controls.Add(this.txtCaption);
            this.pnlRootLayout.Controls.Add(this.memoEditMessageBody);
            this.pnlRootLayout.Controls.Add(this.txtWidth);
            this.pnlRootLayout.Controls.Add(this.txtHeight);
            this.pnlRootLayout.Controls.Add(this.btnPreview);
            this.pnlRootLayout.Name = "pnlRootLayout";
            this.pnlRootLayout.Root = this.layoutControlGroup1;
            // 
            // txtBanner
            // 
            resources.ApplyResources(this.txtBanner, "txtBanner");
            this.txtBanner.Name = "txtBanner";
            this.txtBanner.StyleController = this.pnlRootLayout;
            // 
            // btnRestoreDefaults
            // 
            this.btnRestoreDefaults.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnRestoreDefaults, "btnRestoreDefaults");
            this.btnRestoreDefaults.Name = "btnRestoreDefaults";
            this.btnRestoreDefaults.StyleController = this.pnlRootLayout;
            this.btnRestoreDefaults.Click += new System.EventHandler(this.btnRestoreDefaults_Click);
            // 
            // txtCaption
            // 
            resources.ApplyResources(this.txtCaption, "txtCaption");
            this.txtCaption.Name = "txtCaption";
            this.txtCaption.StyleController = this.pnlRootLayout;
            this.txtCaption.Validating += new System.ComponentModel.CancelEventHandler(this.txtCaption_Validating);
            // 
            // memoEditMessageBody
            // 
            resources.ApplyResources(this.memoEditMessageBody, "memoEditMessageBody");
            this.memoEditMessageBody.Name = "memoEditMessageBody";
            this.memoEditMessageBody.StyleController = this.pnlRootLayout;
            this.memoEditMessageBody.Validating += new System.ComponentModel.CancelEventHandler(this.memoEditMessageBody_Validating);
            // 
            // txtWidth
            // 
            resources.ApplyResources(this.txtWidth, "txtWidth");
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.Properties.Mask.EditMask = resources.GetString("txtWidth.Properties.Mask.EditMask");
            this.txtWidth.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtWidth.Properties.Mask.MaskType")));
            this.txtWidth.StyleController = this.pnlRootLayout;
            // 
            // txtHeight
            // 
            resources.ApplyResources(this.txtHeight, "txtHeight");
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Properties.Mask.EditMask = resources.GetString("txtHeight.Properties.Mask.EditMask");
            this.txtHeight.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtHeight.Properties.Mask.MaskType")));
            this.txtHeight.StyleController = this.pnlRootLayout;
            // 
            // btnPreview
            // 
            this.btnPreview.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnPreview, "btnPreview");
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.StyleController = this.pnlRootLayout;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciTxtCaption,
            this.lciMemoEditMessageBody,
            this.lciTxtWidth,
            this.lblTitle,
            this.lciTxtHeight,
            this.lciBtnPreview,
            this.emptySpaceItem2,
            this.lciBtnRestoreDefaults,
            this.lciTextBanner,
            this.lciLabelResizeEffect});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(464, 389);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lciTxtCaption
            // 
            this.lciTxtCaption.Control = this.txtCaption;
            this.lciTxtCaption.Location = new System.Drawing.Point(0, 13);
            this.lciTxtCaption.Name = "lciTxtCaption";
            this.lciTxtCaption.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lciTxtCaption.Size = new System.Drawing.Size(444, 46);
            this.lciTxtCaption.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 10, 0);
            resources.ApplyResources(this.lciTxtCaption, "lciTxtCaption");
            this.lciTxtCaption.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciTxtCaption.TextSize = new System.Drawing.Size(37, 13);
            // 
            // lciMemoEditMessageBody
            // 
            this.lciMemoEditMessageBody.Control = this.memoEditMessageBody;
            this.lciMemoEditMessageBody.Location = new System.Drawing.Point(0, 109);
            this.lciMemoEditMessageBody.Name = "lciMemoEditMessageBody";
            this.lciMemoEditMessageBody.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lciMemoEditMessageBody.Size = new System.Drawing.Size(444, 177);
            this.lciMemoEditMessageBody.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 10, 10);
            resources.ApplyResources(this.lciMemoEditMessageBody, "lciMemoEditMessageBody");
            this.lciMemoEditMessageBody.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciMemoEditMessageBody.TextSize = new System.Drawing.Size(37, 13);
            // 
            // lciTxtWidth
            // 
            this.lciTxtWidth.Control = this.txtWidth;
            this.lciTxtWidth.Location = new System.Drawing.Point(0, 286);
            this.lciTxtWidth.MaxSize = new System.Drawing.Size(50, 36);
            this.lciTxtWidth.MinSize = new System.Drawing.Size(50, 36);
            this.lciTxtWidth.Name = "lciTxtWidth";
            this.lciTxtWidth.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lciTxtWidth.Size = new System.Drawing.Size(50, 36);
            this.lciTxtWidth.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            resources.ApplyResources(this.lciTxtWidth, "lciTxtWidth");
            this.lciTxtWidth.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciTxtWidth.TextSize = new System.Drawing.Size(37, 13);
            // 
            // lblTitle
            // 
            this.lblTitle.AllowHotTrack = false;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lblTitle.Size = new System.Drawing.Size(444, 13);
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.TextSize = new System.Drawing.Size(37, 13);
            // 
            // lciTxtHeight
            // 
            this.lciTxtHeight.Control = this.txtHeight;
            this.lciTxtHeight.Location = new System.Drawing.Point(50, 286);
            this.lciTxtHeight.MaxSize = new System.Drawing.Size(60, 36);
            this.lciTxtHeight.MinSize = new System.Drawing.Size(50, 36);
            this.lciTxtHeight.Name = "lciTxtHeight";
            this.lciTxtHeight.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lciTxtHeight.Size = new System.Drawing.Size(60, 36);
            this.lciTxtHeight.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciTxtHeight.Spacing = new DevExpress.XtraLayout.Utils.Padding(10, 0, 0, 0);
            resources.ApplyResources(this.lciTxtHeight, "lciTxtHeight");
            this.lciTxtHeight.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciTxtHeight.TextSize = new System.Drawing.Size(37, 13);
            // 
            // lciBtnPreview
            // 
            this.lciBtnPreview.Control = this.btnPreview;
            this.lciBtnPreview.Location = new System.Drawing.Point(0, 322);
            this.lciBtnPreview.Name = "lciBtnPreview";
            this.lciBtnPreview.Size = new System.Drawing.Size(79, 47);
            this.lciBtnPreview.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 20, 0);
            resources.ApplyResources(this.lciBtnPreview, "lciBtnPreview");
            this.lciBtnPreview.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnPreview.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(173, 322);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(271, 47);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciBtnRestoreDefaults
            // 
            this.lciBtnRestoreDefaults.Control = this.btnRestoreDefaults;
            this.lciBtnRestoreDefaults.Location = new System.Drawing.Point(79, 322);
            this.lciBtnRestoreDefaults.Name = "lciBtnRestoreDefaults";
            this.lciBtnRestoreDefaults.Size = new System.Drawing.Size(94, 47);
            this.lciBtnRestoreDefaults.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 20, 0);
            resources.ApplyResources(this.lciBtnRestoreDefaults, "lciBtnRestoreDefaults");
            this.lciBtnRestoreDefaults.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnRestoreDefaults.TextVisible = false;
            // 
            // lciTextBanner
            // 
            this.lciTextBanner.Control = this.txtBanner;
            resources.ApplyResources(this.lciTextBanner, "lciTextBanner");
            this.lciTextBanner.Location = new System.Drawing.Point(0, 59);
            this.lciTextBanner.Name = "lciTextBanner";
            this.lciTextBanner.Size = new System.Drawing.Size(444, 50);
            this.lciTextBanner.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 10, 0);
            this.lciTextBanner.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciTextBanner.TextSize = new System.Drawing.Size(37, 13);
            // 
            // labelResizeEffect
            // 
            resources.ApplyResources(this.labelResizeEffect, "labelResizeEffect");
            this.labelResizeEffect.Name = "labelResizeEffect";
            this.labelResizeEffect.StyleController = this.pnlRootLayout;
            // 
            // lciLabelResizeEffect
            // 
            this.lciLabelResizeEffect.Control = this.labelResizeEffect;
            this.lciLabelResizeEffect.Location = new System.Drawing.Point(110, 286);
            this.lciLabelResizeEffect.Name = "lciLabelResizeEffect";
            this.lciLabelResizeEffect.Size = new System.Drawing.Size(334, 36);
            this.lciLabelResizeEffect.Spacing = new DevExpress.XtraLayout.Utils.Padding(10, 0, 18, 0);
            resources.ApplyResources(this.lciLabelResizeEffect, "lciLabelResizeEffect");
            this.lciLabelResizeEffect.TextSize = new System.Drawing.Size(0, 0);
            this.lciLabelResizeEffect.TextVisible = false;
            // 
            // CommonMessageBoxSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlRootLayout);
            this.Name = "CommonMessageBoxSettingsControl";
            ((System.ComponentModel.ISupportInitialize)(this.pnlRootLayout)).EndInit();
            this.pnlRootLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtBanner.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCaption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditMessageBody.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTxtCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMemoEditMessageBody)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTxtWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTxtHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnRestoreDefaults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTextBanner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLabelResizeEffect)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
