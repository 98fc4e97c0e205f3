using MELRERO.DatabaseConfiguration.Properties;
using MELRERO.UI.UserControls;
namespace MELRERO.DatabaseConfiguration
{
    partial class DatabaseSetupProgressForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> if managed resources should be disposed; otherwise, <c>false</c>.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatabaseSetupProgressForm));
            this.pnlBackground = new STLayoutControl();
            this.btnClose = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnCancel = new MELRERO.UI.UserControls.STSimpleButton();
            this.grpProgress = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcBtnCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcBtnClose = new DevExpress.XtraLayout.LayoutControlItem();
            this.uxInstaller = new InstallerControl();
            this.lcUxInstaller = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxInstaller)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBackground
            // 
            this.pnlBackground.AllowCustomization = false;
            this.pnlBackground.Controls.Add(this.uxInstaller);
            this.pnlBackground.Controls.Add(this.btnClose);
            this.pnlBackground.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.pnlBackground, "pnlBackground");
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(990, 136, 250, 350);
            this.pnlBackground.Root = this.grpProgress;
            // 
            // btnClose
            // 
            this.btnClose.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.StyleController = this.pnlBackground;
            this.btnClose.Click += new System.EventHandler(this.BtnCloseClick);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlBackground;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // grpProgress
            // 
            resources.ApplyResources(this.grpProgress, "grpProgress");
            this.grpProgress.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.grpProgress.GroupBordersVisible = false;
            this.grpProgress.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.emptySpaceItem1,
            this.lcBtnCancel,
            this.lcBtnClose});
            this.grpProgress.Name = "grpProgress";
            this.grpProgress.Size = new System.Drawing.Size(530, 154);
            this.grpProgress.TextVisible = false;
            // 
            // lcBtnCancel
            // 
            this.lcBtnCancel.Control = this.btnCancel;
            this.lcBtnCancel.Location = new System.Drawing.Point(431, 107);
            this.lcBtnCancel.Name = "lcBtnCancel";
            this.lcBtnCancel.Size = new System.Drawing.Size(79, 27);
            this.lcBtnCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnCancel.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 107);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(352, 27);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcBtnClose
            // 
            this.lcBtnClose.Control = this.btnClose;
            this.lcBtnClose.Location = new System.Drawing.Point(352, 107);
            this.lcBtnClose.Name = "lcBtnClose";
            this.lcBtnClose.Size = new System.Drawing.Size(79, 27);
            this.lcBtnClose.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnClose.TextVisible = false;
            // 
            // uxInstaller
            // 
            resources.ApplyResources(this.uxInstaller, "uxInstaller");
            this.uxInstaller.Name = "uxInstaller";
            resources.ApplyResources(this.uxInstaller, "uxInstaller");
            this.uxInstaller.Name = "uxInstaller";
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.uxInstaller;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(510, 107);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // DatabaseSetupProgressForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlBackground);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DatabaseSetupProgressForm";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
            this.pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxInstaller)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private STSimpleButton btnCancel;
        private STLayoutControl pnlBackground;
        private STLayoutControlGroup grpProgress;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnCancel;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private InstallerControl uxInstaller;
        private DevExpress.XtraLayout.LayoutControlItem lcUxInstaller;
        private STSimpleButton btnClose;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnClose;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
    }
}
