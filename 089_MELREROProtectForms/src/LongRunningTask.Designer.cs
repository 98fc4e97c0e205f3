using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms
{
  partial class LongRunningTask
  {
    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LongRunningTask));
      this.lblInformation = new STLabel();
      this.pnlLongRunningTask = new STLayoutControl();
      this.btnCancel = new STSimpleButton();
      this.mpb = new DevExpress.XtraEditors.MarqueeProgressBarControl();
      this.pb = new STProgressBar();
      this.lblMessage = new STLabel();
      this.throbber = new CircleProgressIndicator();
      this.layoutControlGroup1 = new STLayoutControlGroup();
      this.lcLblInformation = new DevExpress.XtraLayout.LayoutControlItem();
      this.lcThrobber = new DevExpress.XtraLayout.LayoutControlItem();
      this.lcLblMessage = new DevExpress.XtraLayout.LayoutControlItem();
      this.lcPb = new DevExpress.XtraLayout.LayoutControlItem();
      this.lcMpb = new DevExpress.XtraLayout.LayoutControlItem();
      this.lcBtnCancel = new DevExpress.XtraLayout.LayoutControlItem();
      this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
      this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
      ((System.ComponentModel.ISupportInitialize)(this.pnlLongRunningTask)).BeginInit();
      this.pnlLongRunningTask.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mpb.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pb.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lcLblInformation)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lcThrobber)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lcLblMessage)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lcPb)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lcMpb)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
      this.SuspendLayout();
      // 
      // lblInformation
      // 
      resources.ApplyResources(this.lblInformation, "lblInformation");
      this.lblInformation.Name = "lblInformation";
      this.lblInformation.StyleController = this.pnlLongRunningTask;
      // 
      // pnlLongRunningTask
      // 
      this.pnlLongRunningTask.AllowCustomization = false;
      resources.ApplyResources(this.pnlLongRunningTask, "pnlLongRunningTask");
      this.pnlLongRunningTask.Controls.Add(this.btnCancel);
      this.pnlLongRunningTask.Controls.Add(this.mpb);
      this.pnlLongRunningTask.Controls.Add(this.pb);
      this.pnlLongRunningTask.Controls.Add(this.lblMessage);
      this.pnlLongRunningTask.Controls.Add(this.throbber);
      this.pnlLongRunningTask.Controls.Add(this.lblInformation);
      this.pnlLongRunningTask.Name = "pnlLongRunningTask";
      this.pnlLongRunningTask.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1069, 273, 250, 350);
      this.pnlLongRunningTask.Root = this.layoutControlGroup1;
      // 
      // btnCancel
      // 
      this.btnCancel.AutoWidthInLayoutControl = true;
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.StyleController = this.pnlLongRunningTask;
      this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
      // 
      // mpb
      // 
      resources.ApplyResources(this.mpb, "mpb");
      this.mpb.Name = "mpb";
      this.mpb.StyleController = this.pnlLongRunningTask;
      // 
      // pb
      // 
      resources.ApplyResources(this.pb, "pb");
      this.pb.Maximum = 100;
      this.pb.Minimum = 0;
      this.pb.Name = "pb";
      this.pb.Properties.Step = 1;
      this.pb.Step = 1;
      this.pb.StyleController = this.pnlLongRunningTask;
      this.pb.Value = 0;
      // 
      // lblMessage
      // 
      resources.ApplyResources(this.lblMessage, "lblMessage");
      this.lblMessage.Name = "lblMessage";
      this.lblMessage.StyleController = this.pnlLongRunningTask;
      // 
      // throbber
      // 
      this.throbber.BarAnimationElementThickness = 2;
      resources.ApplyResources(this.throbber, "throbber");
      this.throbber.Name = "throbber";
      this.throbber.RingAnimationDiameter = 22;
      this.throbber.ShowCaption = false;
      this.throbber.ShowDescription = false;
      this.throbber.ShowToolTips = false;
      this.throbber.StyleController = this.pnlLongRunningTask;
      this.throbber.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Bar;
      // 
      // layoutControlGroup1
      // 
      resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
      this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
      this.layoutControlGroup1.GroupBordersVisible = false;
      this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLblInformation,
            this.lcThrobber,
            this.lcLblMessage,
            this.lcPb,
            this.lcMpb,
            this.lcBtnCancel,
            this.emptySpaceItem1,
            this.emptySpaceItem2});
      this.layoutControlGroup1.Name = "Root";
      this.layoutControlGroup1.Size = new System.Drawing.Size(524, 174);
      this.layoutControlGroup1.TextVisible = false;
      // 
      // lcLblInformation
      // 
      this.lcLblInformation.Control = this.lblInformation;
      this.lcLblInformation.Location = new System.Drawing.Point(0, 0);
      this.lcLblInformation.Name = "lcLblInformation";
      this.lcLblInformation.Size = new System.Drawing.Size(504, 17);
      this.lcLblInformation.TextSize = new System.Drawing.Size(0, 0);
      this.lcLblInformation.TextVisible = false;
      // 
      // lcThrobber
      // 
      this.lcThrobber.Control = this.throbber;
      this.lcThrobber.Location = new System.Drawing.Point(0, 17);
      this.lcThrobber.Name = "lcThrobber";
      this.lcThrobber.Size = new System.Drawing.Size(54, 36);
      resources.ApplyResources(this.lcThrobber, "lcThrobber");
      this.lcThrobber.TextSize = new System.Drawing.Size(0, 0);
      this.lcThrobber.TextVisible = false;
      // 
      // lcLblMessage
      // 
      this.lcLblMessage.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
      this.lcLblMessage.Control = this.lblMessage;
      this.lcLblMessage.Location = new System.Drawing.Point(54, 17);
      this.lcLblMessage.Name = "lcLblMessage";
      this.lcLblMessage.Size = new System.Drawing.Size(450, 36);
      this.lcLblMessage.TextSize = new System.Drawing.Size(0, 0);
      this.lcLblMessage.TextVisible = false;
      // 
      // lcPb
      // 
      this.lcPb.Control = this.pb;
      this.lcPb.Location = new System.Drawing.Point(0, 53);
      this.lcPb.Name = "lcPb";
      this.lcPb.Size = new System.Drawing.Size(504, 32);
      this.lcPb.TextSize = new System.Drawing.Size(0, 0);
      this.lcPb.TextVisible = false;
      // 
      // lcMpb
      // 
      this.lcMpb.Control = this.mpb;
      this.lcMpb.Location = new System.Drawing.Point(0, 85);
      this.lcMpb.Name = "lcMpb";
      this.lcMpb.Size = new System.Drawing.Size(504, 32);
      this.lcMpb.TextSize = new System.Drawing.Size(0, 0);
      this.lcMpb.TextVisible = false;
      // 
      // lcBtnCancel
      // 
      this.lcBtnCancel.Control = this.btnCancel;
      this.lcBtnCancel.Location = new System.Drawing.Point(425, 127);
      this.lcBtnCancel.Name = "lcBtnCancel";
      this.lcBtnCancel.Size = new System.Drawing.Size(79, 27);
      this.lcBtnCancel.TextSize = new System.Drawing.Size(0, 0);
      this.lcBtnCancel.TextVisible = false;
      // 
      // emptySpaceItem1
      // 
      this.emptySpaceItem1.AllowHotTrack = false;
      this.emptySpaceItem1.Location = new System.Drawing.Point(0, 127);
      this.emptySpaceItem1.Name = "emptySpaceItem1";
      this.emptySpaceItem1.Size = new System.Drawing.Size(425, 27);
      this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
      // 
      // emptySpaceItem2
      // 
      this.emptySpaceItem2.AllowHotTrack = false;
      this.emptySpaceItem2.Location = new System.Drawing.Point(0, 117);
      this.emptySpaceItem2.Name = "emptySpaceItem2";
      this.emptySpaceItem2.Size = new System.Drawing.Size(504, 10);
      this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
      // 
      // LongRunningTask
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ControlBox = false;
      this.Controls.Add(this.pnlLongRunningTask);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.IconOptions.ShowIcon = false;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "LongRunningTask";
      ((System.ComponentModel.ISupportInitialize)(this.pnlLongRunningTask)).EndInit();
      this.pnlLongRunningTask.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.mpb.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pb.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lcLblInformation)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lcThrobber)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lcLblMessage)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lcPb)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lcMpb)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private STLabel lblMessage;
    private CircleProgressIndicator throbber;
    private STSimpleButton btnCancel;
    private STLabel lblInformation;
    private STProgressBar pb;
    private DevExpress.XtraEditors.MarqueeProgressBarControl mpb;
    private STLayoutControl pnlLongRunningTask;
    private STLayoutControlGroup layoutControlGroup1;
    private DevExpress.XtraLayout.LayoutControlItem lcLblInformation;
    private DevExpress.XtraLayout.LayoutControlItem lcThrobber;
    private DevExpress.XtraLayout.LayoutControlItem lcLblMessage;
    private DevExpress.XtraLayout.LayoutControlItem lcPb;
    private DevExpress.XtraLayout.LayoutControlItem lcMpb;
    private DevExpress.XtraLayout.LayoutControlItem lcBtnCancel;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
  }
}
