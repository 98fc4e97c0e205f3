using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.CalmeRios
{
   partial class RemotingOptions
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemotingOptions));
         this.numPort = new MELRERO.UI.UserControls.STNumericUpDown();
         this.pnlRemotingOptions = new MELRERO.UI.UserControls.STLayoutControl();
         this.chkUseSSL = new MELRERO.UI.UserControls.STCheckBox();
         this.lblDefault = new MELRERO.UI.UserControls.STLabel();
         this.lblDescription = new MELRERO.UI.UserControls.STLabel();
         this.layoutControlGroup1 = new MELRERO.UI.UserControls.STLayoutControlGroup();
         this.lcLblDescription = new DevExpress.XtraLayout.LayoutControlItem();
         this.lcChkUseSSL = new DevExpress.XtraLayout.LayoutControlItem();
         this.lcNumPort = new DevExpress.XtraLayout.LayoutControlItem();
         this.lcLblDefault = new DevExpress.XtraLayout.LayoutControlItem();
         this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
         ((System.ComponentModel.ISupportInitialize)(this.numPort.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.pnlRemotingOptions)).BeginInit();
         this.pnlRemotingOptions.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.chkUseSSL.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcLblDescription)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcChkUseSSL)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcNumPort)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcLblDefault)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
         this.SuspendLayout();
         // 
         // numPort
         // 
         resources.ApplyResources(this.numPort, "numPort");
         this.numPort.Name = "numPort";
         this.numPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
         this.numPort.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
         this.numPort.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
         this.numPort.Properties.IsFloatValue = false;
         this.numPort.Properties.Mask.EditMask = resources.GetString("numPort.Properties.Mask.EditMask");
         this.numPort.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
         this.numPort.StyleController = this.pnlRemotingOptions;
         this.numPort.Value = 5985D;
         // 
         // pnlRemotingOptions
         // 
         this.pnlRemotingOptions.AllowCustomization = false;
         resources.ApplyResources(this.pnlRemotingOptions, "pnlRemotingOptions");
         this.pnlRemotingOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
         this.pnlRemotingOptions.Controls.Add(this.chkUseSSL);
         this.pnlRemotingOptions.Controls.Add(this.lblDefault);
         this.pnlRemotingOptions.Controls.Add(this.numPort);
         this.pnlRemotingOptions.Controls.Add(this.lblDescription);
         this.pnlRemotingOptions.Name = "pnlRemotingOptions";
         this.pnlRemotingOptions.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1036, 131, 250, 350);
         this.pnlRemotingOptions.Root = this.layoutControlGroup1;
         // 
         // chkUseSSL
         // 
         resources.ApplyResources(this.chkUseSSL, "chkUseSSL");
         this.chkUseSSL.AutoSizeInLayoutControl = true;
         this.chkUseSSL.CausesValidation = false;
         this.chkUseSSL.Name = "chkUseSSL";
         this.chkUseSSL.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
         this.chkUseSSL.Properties.Caption = resources.GetString("chkUseSSL.Properties.Caption");
         this.chkUseSSL.StyleController = this.pnlRemotingOptions;
         this.chkUseSSL.CheckedChanged += this.OnUseSslCheckedChanged;
         // 
         // lblDefault
         // 
         resources.ApplyResources(this.lblDefault, "lblDefault");
         this.lblDefault.Name = "lblDefault";
         this.lblDefault.StyleController = this.pnlRemotingOptions;
         // 
         // lblDescription
         // 
         resources.ApplyResources(this.lblDescription, "lblDescription");
         this.lblDescription.Appearance.Options.UseTextOptions = true;
         this.lblDescription.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
         this.lblDescription.Name = "lblDescription";
         this.lblDescription.StyleController = this.pnlRemotingOptions;
         // 
         // layoutControlGroup1
         // 
         resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
         this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
         this.layoutControlGroup1.GroupBordersVisible = false;
         this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLblDescription,
            this.lcChkUseSSL,
            this.lcNumPort,
            this.lcLblDefault,
            this.emptySpaceItem1});
         this.layoutControlGroup1.Name = "Root";
         this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
         this.layoutControlGroup1.Size = new System.Drawing.Size(497, 75);
         this.layoutControlGroup1.TextVisible = false;
         // 
         // lcLblDescription
         // 
         this.lcLblDescription.Control = this.lblDescription;
         this.lcLblDescription.Location = new System.Drawing.Point(0, 0);
         this.lcLblDescription.Name = "lcLblDescription";
         this.lcLblDescription.Size = new System.Drawing.Size(497, 17);
         this.lcLblDescription.TextSize = new System.Drawing.Size(0, 0);
         this.lcLblDescription.TextVisible = false;
         // 
         // lcChkUseSSL
         // 
         this.lcChkUseSSL.Control = this.chkUseSSL;
         this.lcChkUseSSL.Location = new System.Drawing.Point(0, 17);
         this.lcChkUseSSL.Name = "lcChkUseSSL";
         this.lcChkUseSSL.Size = new System.Drawing.Size(497, 24);
         this.lcChkUseSSL.TextSize = new System.Drawing.Size(0, 0);
         this.lcChkUseSSL.TextVisible = false;
         // 
         // lcNumPort
         // 
         this.lcNumPort.Control = this.numPort;
         this.lcNumPort.Location = new System.Drawing.Point(0, 41);
         this.lcNumPort.Name = "lcNumPort";
         this.lcNumPort.Size = new System.Drawing.Size(131, 24);
         resources.ApplyResources(this.lcNumPort, "lcNumPort");
         this.lcNumPort.TextSize = new System.Drawing.Size(24, 13);
         // 
         // lcLblDefault
         // 
         this.lcLblDefault.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
         this.lcLblDefault.Control = this.lblDefault;
         resources.ApplyResources(this.lcLblDefault, "lcLblDefault");
         this.lcLblDefault.Location = new System.Drawing.Point(131, 41);
         this.lcLblDefault.Name = "lcLblDefault";
         this.lcLblDefault.Size = new System.Drawing.Size(366, 24);
         this.lcLblDefault.TextSize = new System.Drawing.Size(0, 0);
         this.lcLblDefault.TextVisible = false;
         // 
         // emptySpaceItem1
         // 
         this.emptySpaceItem1.AllowHotTrack = false;
         this.emptySpaceItem1.Location = new System.Drawing.Point(0, 65);
         this.emptySpaceItem1.Name = "emptySpaceItem1";
         this.emptySpaceItem1.Size = new System.Drawing.Size(497, 10);
         this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
         // 
         // RemotingOptions
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.pnlRemotingOptions);
         this.Name = "RemotingOptions";
         ((System.ComponentModel.ISupportInitialize)(this.numPort.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.pnlRemotingOptions)).EndInit();
         this.pnlRemotingOptions.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.chkUseSSL.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcLblDescription)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcChkUseSSL)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcNumPort)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcLblDefault)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      #endregion
      private STLayoutControl pnlRemotingOptions;
      private STNumericUpDown numPort;
      private STLabel lblDefault;
      private STLayoutControlGroup layoutControlGroup1;
      private DevExpress.XtraLayout.LayoutControlItem lcNumPort;
      private DevExpress.XtraLayout.LayoutControlItem lcLblDefault;
      private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
      private DevExpress.XtraLayout.LayoutControlItem lcLblDescription;
      private STLabel lblDescription;
      private STCheckBox chkUseSSL;
      private DevExpress.XtraLayout.LayoutControlItem lcChkUseSSL;
   }
}
