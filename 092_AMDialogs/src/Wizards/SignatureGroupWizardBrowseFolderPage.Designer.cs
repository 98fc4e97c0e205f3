namespace AM.Dialogs.Wizards
{
   partial class SignatureGroupWizardBrowseFolderPage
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

      #region Component Designer generated code

      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SignatureGroupWizardBrowseFolderPage));
         this.pnlRootLayout = new DevExpress.XtraLayout.LayoutControl();
         this.promptSelectFolderLabel = new DevExpress.XtraEditors.LabelControl();
         this.beginSearchLabel = new DevExpress.XtraEditors.LabelControl();
         this.marqueeProgressBar = new DevExpress.XtraEditors.MarqueeProgressBarControl();
         this.includeSubfoldersCheck = new DevExpress.XtraEditors.CheckEdit();
         this.lcRootLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
         this.lcIncludeSubfoldersCheck = new DevExpress.XtraLayout.LayoutControlItem();
         this.lcBeginSearchLabel = new DevExpress.XtraLayout.LayoutControlItem();
         this.lcMarqueeProgressBar = new DevExpress.XtraLayout.LayoutControlItem();
         this.lcPromptSelectFolderLabel = new DevExpress.XtraLayout.LayoutControlItem();
         this.folderNameEdit = new DevExpress.XtraEditors.ButtonEdit();
         this.lcFolderNameEdit = new DevExpress.XtraLayout.LayoutControlItem();
         ((System.ComponentModel.ISupportInitialize)(this.pnlRootLayout)).BeginInit();
         this.pnlRootLayout.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBar.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.includeSubfoldersCheck.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcRootLayoutGroup)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcIncludeSubfoldersCheck)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcBeginSearchLabel)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcMarqueeProgressBar)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcPromptSelectFolderLabel)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.folderNameEdit.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcFolderNameEdit)).BeginInit();
         this.SuspendLayout();
         // 
         // pnlRootLayout
         // 
         this.pnlRootLayout.AllowCustomization = false;
         this.pnlRootLayout.Controls.Add(this.folderNameEdit);
         this.pnlRootLayout.Controls.Add(this.promptSelectFolderLabel);
         this.pnlRootLayout.Controls.Add(this.beginSearchLabel);
         this.pnlRootLayout.Controls.Add(this.marqueeProgressBar);
         this.pnlRootLayout.Controls.Add(this.includeSubfoldersCheck);
         resources.ApplyResources(this.pnlRootLayout, "pnlRootLayout");
         this.pnlRootLayout.Name = "pnlRootLayout";
         this.pnlRootLayout.Root = this.lcRootLayoutGroup;
         // 
         // promptSelectFolderLabel
         // 
         resources.ApplyResources(this.promptSelectFolderLabel, "promptSelectFolderLabel");
         this.promptSelectFolderLabel.Name = "promptSelectFolderLabel";
         this.promptSelectFolderLabel.StyleController = this.pnlRootLayout;
         // 
         // beginSearchLabel
         // 
         resources.ApplyResources(this.beginSearchLabel, "beginSearchLabel");
         this.beginSearchLabel.Name = "beginSearchLabel";
         this.beginSearchLabel.StyleController = this.pnlRootLayout;
         // 
         // marqueeProgressBar
         // 
         resources.ApplyResources(this.marqueeProgressBar, "marqueeProgressBar");
         this.marqueeProgressBar.Name = "marqueeProgressBar";
         this.marqueeProgressBar.StyleController = this.pnlRootLayout;
         // 
         // includeSubfoldersCheck
         // 
         this.includeSubfoldersCheck.AutoSizeInLayoutControl = true;
         resources.ApplyResources(this.includeSubfoldersCheck, "includeSubfoldersCheck");
         this.includeSubfoldersCheck.Name = "includeSubfoldersCheck";
         this.includeSubfoldersCheck.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("includeSubfoldersCheck.Properties.Appearance.BackColor")));
         this.includeSubfoldersCheck.Properties.Appearance.Options.UseBackColor = true;
         this.includeSubfoldersCheck.Properties.Caption = resources.GetString("includeSubfoldersCheck.Properties.Caption");
         this.includeSubfoldersCheck.StyleController = this.pnlRootLayout;
         // 
         // lcRootLayoutGroup
         // 
         this.lcRootLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
         this.lcRootLayoutGroup.GroupBordersVisible = false;
         this.lcRootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcIncludeSubfoldersCheck,
            this.lcBeginSearchLabel,
            this.lcMarqueeProgressBar,
            this.lcPromptSelectFolderLabel,
            this.lcFolderNameEdit});
         this.lcRootLayoutGroup.Name = "lcRootLayoutGroup";
         this.lcRootLayoutGroup.Size = new System.Drawing.Size(456, 252);
         resources.ApplyResources(this.lcRootLayoutGroup, "lcRootLayoutGroup");
         this.lcRootLayoutGroup.TextVisible = false;
         // 
         // lcIncludeSubfoldersCheck
         // 
         this.lcIncludeSubfoldersCheck.Control = this.includeSubfoldersCheck;
         this.lcIncludeSubfoldersCheck.Location = new System.Drawing.Point(0, 41);
         this.lcIncludeSubfoldersCheck.Name = "lcIncludeSubfoldersCheck";
         this.lcIncludeSubfoldersCheck.Size = new System.Drawing.Size(436, 28);
         this.lcIncludeSubfoldersCheck.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
         resources.ApplyResources(this.lcIncludeSubfoldersCheck, "lcIncludeSubfoldersCheck");
         this.lcIncludeSubfoldersCheck.TextLocation = DevExpress.Utils.Locations.Top;
         this.lcIncludeSubfoldersCheck.TextSize = new System.Drawing.Size(0, 0);
         this.lcIncludeSubfoldersCheck.TextVisible = false;
         // 
         // lcBeginSearchLabel
         // 
         this.lcBeginSearchLabel.Control = this.beginSearchLabel;
         this.lcBeginSearchLabel.Location = new System.Drawing.Point(0, 69);
         this.lcBeginSearchLabel.Name = "lcBeginSearchLabel";
         this.lcBeginSearchLabel.Size = new System.Drawing.Size(436, 22);
         this.lcBeginSearchLabel.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
         resources.ApplyResources(this.lcBeginSearchLabel, "lcBeginSearchLabel");
         this.lcBeginSearchLabel.TextSize = new System.Drawing.Size(0, 0);
         this.lcBeginSearchLabel.TextVisible = false;
         // 
         // lcMarqueeProgressBar
         // 
         this.lcMarqueeProgressBar.Control = this.marqueeProgressBar;
         this.lcMarqueeProgressBar.Location = new System.Drawing.Point(0, 91);
         this.lcMarqueeProgressBar.Name = "lcMarqueeProgressBar";
         this.lcMarqueeProgressBar.Size = new System.Drawing.Size(436, 141);
         this.lcMarqueeProgressBar.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
         resources.ApplyResources(this.lcMarqueeProgressBar, "lcMarqueeProgressBar");
         this.lcMarqueeProgressBar.TextSize = new System.Drawing.Size(0, 0);
         this.lcMarqueeProgressBar.TextVisible = false;
         this.lcMarqueeProgressBar.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
         // 
         // lcPromptSelectFolderLabel
         // 
         this.lcPromptSelectFolderLabel.Control = this.promptSelectFolderLabel;
         this.lcPromptSelectFolderLabel.Location = new System.Drawing.Point(0, 0);
         this.lcPromptSelectFolderLabel.Name = "lcPromptSelectFolderLabel";
         this.lcPromptSelectFolderLabel.Size = new System.Drawing.Size(436, 17);
         resources.ApplyResources(this.lcPromptSelectFolderLabel, "lcPromptSelectFolderLabel");
         this.lcPromptSelectFolderLabel.TextSize = new System.Drawing.Size(0, 0);
         this.lcPromptSelectFolderLabel.TextVisible = false;
         // 
         // folderNameEdit
         // 
         resources.ApplyResources(this.folderNameEdit, "folderNameEdit");
         this.folderNameEdit.Name = "folderNameEdit";
         this.folderNameEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
         this.folderNameEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
         this.folderNameEdit.StyleController = this.pnlRootLayout;
         this.folderNameEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.FolderNameEditButtonPressed);
         this.folderNameEdit.EditValueChanged += new System.EventHandler(this.FolderNameEditEditValueChanged);
         // 
         // lcFolderNameEdit
         // 
         this.lcFolderNameEdit.Control = this.folderNameEdit;
         this.lcFolderNameEdit.Location = new System.Drawing.Point(0, 17);
         this.lcFolderNameEdit.Name = "lcFolderNameEdit";
         this.lcFolderNameEdit.Size = new System.Drawing.Size(436, 24);
         resources.ApplyResources(this.lcFolderNameEdit, "lcFolderNameEdit");
         this.lcFolderNameEdit.TextSize = new System.Drawing.Size(0, 0);
         this.lcFolderNameEdit.TextVisible = false;
         // 
         // SignatureGroupWizardBrowseFolderPage
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.pnlRootLayout);
         this.Name = "SignatureGroupWizardBrowseFolderPage";
         ((System.ComponentModel.ISupportInitialize)(this.pnlRootLayout)).EndInit();
         this.pnlRootLayout.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBar.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.includeSubfoldersCheck.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcRootLayoutGroup)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcIncludeSubfoldersCheck)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcBeginSearchLabel)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcMarqueeProgressBar)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcPromptSelectFolderLabel)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.folderNameEdit.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcFolderNameEdit)).EndInit();
         this.ResumeLayout(false);
      }

      #endregion

      private DevExpress.XtraEditors.CheckEdit includeSubfoldersCheck;
      private DevExpress.XtraEditors.MarqueeProgressBarControl marqueeProgressBar;
      private DevExpress.XtraLayout.LayoutControl pnlRootLayout;
      private DevExpress.XtraLayout.LayoutControlGroup lcRootLayoutGroup;
      private DevExpress.XtraLayout.LayoutControlItem lcMarqueeProgressBar;
      private DevExpress.XtraLayout.LayoutControlItem lcIncludeSubfoldersCheck;
      private DevExpress.XtraEditors.LabelControl beginSearchLabel;
      private DevExpress.XtraLayout.LayoutControlItem lcBeginSearchLabel;
      private DevExpress.XtraEditors.LabelControl promptSelectFolderLabel;
      private DevExpress.XtraLayout.LayoutControlItem lcPromptSelectFolderLabel;
      private DevExpress.XtraEditors.ButtonEdit folderNameEdit;
      private DevExpress.XtraLayout.LayoutControlItem lcFolderNameEdit;
   }
}
