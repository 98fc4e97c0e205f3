namespace AM.Dialogs.Wizards
{
   partial class SignatureGroupWizardCompletePage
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SignatureGroupWizardCompletePage));
         this.wizardCompleteLabel = new DevExpress.XtraEditors.LabelControl();
         this.pnlRootLayout = new DevExpress.XtraLayout.LayoutControl();
         this.lcRootLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
         this.lcWizardCompleteLabel = new DevExpress.XtraLayout.LayoutControlItem();
         ((System.ComponentModel.ISupportInitialize)(this.pnlRootLayout)).BeginInit();
         this.pnlRootLayout.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.lcRootLayoutGroup)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcWizardCompleteLabel)).BeginInit();
         this.SuspendLayout();
         // 
         // wizardCompleteLabel
         // 
         resources.ApplyResources(this.wizardCompleteLabel, "wizardCompleteLabel");
         this.wizardCompleteLabel.Name = "wizardCompleteLabel";
         this.wizardCompleteLabel.StyleController = this.pnlRootLayout;
         // 
         // pnlRootLayout
         // 
         this.pnlRootLayout.AllowCustomization = false;
         this.pnlRootLayout.Controls.Add(this.wizardCompleteLabel);
         resources.ApplyResources(this.pnlRootLayout, "pnlRootLayout");
         this.pnlRootLayout.Name = "pnlRootLayout";
         this.pnlRootLayout.Root = this.lcRootLayoutGroup;
         // 
         // lcRootLayoutGroup
         // 
         this.lcRootLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
         this.lcRootLayoutGroup.GroupBordersVisible = false;
         this.lcRootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcWizardCompleteLabel});
         this.lcRootLayoutGroup.Name = "lcRootLayoutGroup";
         this.lcRootLayoutGroup.Size = new System.Drawing.Size(480, 275);
         resources.ApplyResources(this.lcRootLayoutGroup, "lcRootLayoutGroup");
         this.lcRootLayoutGroup.TextVisible = false;
         // 
         // lcWizardCompleteLabel
         // 
         this.lcWizardCompleteLabel.Control = this.wizardCompleteLabel;
         this.lcWizardCompleteLabel.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.lcWizardCompleteLabel.Location = new System.Drawing.Point(0, 0);
         this.lcWizardCompleteLabel.Name = "lcWizardCompleteLabel";
         this.lcWizardCompleteLabel.Size = new System.Drawing.Size(460, 255);
         resources.ApplyResources(this.lcWizardCompleteLabel, "lcWizardCompleteLabel");
         this.lcWizardCompleteLabel.TextSize = new System.Drawing.Size(0, 0);
         this.lcWizardCompleteLabel.TextVisible = false;
         this.lcWizardCompleteLabel.TrimClientAreaToControl = false;
         // 
         // SignatureGroupWizardCompletePage
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.pnlRootLayout);
         this.Name = "SignatureGroupWizardCompletePage";
         ((System.ComponentModel.ISupportInitialize)(this.pnlRootLayout)).EndInit();
         this.pnlRootLayout.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.lcRootLayoutGroup)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcWizardCompleteLabel)).EndInit();
         this.ResumeLayout(false);
      }

      #endregion

      private DevExpress.XtraEditors.LabelControl wizardCompleteLabel;
      private DevExpress.XtraLayout.LayoutControl pnlRootLayout;
      private DevExpress.XtraLayout.LayoutControlGroup lcRootLayoutGroup;
      private DevExpress.XtraLayout.LayoutControlItem lcWizardCompleteLabel;
   }
}
