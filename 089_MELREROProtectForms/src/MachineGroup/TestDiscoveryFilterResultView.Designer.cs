using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.MachineGroup
{
    partial class TestDiscoveryFilterResultView
    {
        private STSimpleButton btnCancel;
        private STLayoutControl pnlBackground;
        private STLayoutControlGroup root;
        private DevExpress.XtraLayout.LayoutControlItem lcCancel;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private ResolutionResultView uxResults;
        private DevExpress.XtraLayout.LayoutControlItem lcResults;
        private STSimpleButton btnExport;
        private DevExpress.XtraLayout.LayoutControlItem lcExport;
        private NoItemsMessageContainer lblNoneSelected;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestDiscoveryFilterResultView));
            this.pnlBackground = new MELRERO.UI.UserControls.STLayoutControl();
            this.btnExport = new MELRERO.UI.UserControls.STSimpleButton();
            this.uxResults = new MELRERO.Protect.Forms.ResolutionResultView();
            this.btnCancel = new MELRERO.UI.UserControls.STSimpleButton();
            this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcResults = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcExport = new DevExpress.XtraLayout.LayoutControlItem();
            this.lblNoneSelected = new MELRERO.UI.UserControls.NoItemsMessageContainer();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcExport)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBackground
            // 
            this.pnlBackground.AllowCustomization = false;
            this.pnlBackground.Controls.Add(this.btnExport);
            this.pnlBackground.Controls.Add(this.uxResults);
            this.pnlBackground.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.pnlBackground, "pnlBackground");
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1102, 208, 250, 350);
            this.pnlBackground.Root = this.root;
            // 
            // btnExport
            // 
            this.btnExport.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Name = "btnExport";
            this.btnExport.StyleController = this.pnlBackground;
            this.btnExport.Click += new System.EventHandler(this.BtnExportClick);
            // 
            // uxResults
            // 
            resources.ApplyResources(this.uxResults, "uxResults");
            this.uxResults.Name = "uxResults";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlBackground;
            // 
            // root
            // 
            resources.ApplyResources(this.root, "root");
            this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.root.GroupBordersVisible = false;
            this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcCancel,
            this.emptySpaceItem2,
            this.lcResults,
            this.lcExport});
            this.root.Name = "root";
            this.root.Size = new System.Drawing.Size(684, 361);
            this.root.TextVisible = false;
            // 
            // lcCancel
            // 
            this.lcCancel.Control = this.btnCancel;
            this.lcCancel.Location = new System.Drawing.Point(585, 314);
            this.lcCancel.Name = "lcCancel";
            this.lcCancel.Size = new System.Drawing.Size(79, 27);
            this.lcCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lcCancel.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 314);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(506, 27);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcResults
            // 
            this.lcResults.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lcResults.AppearanceItemCaption.FontStyleDelta")));
            this.lcResults.AppearanceItemCaption.Options.UseFont = true;
            this.lcResults.Control = this.uxResults;
            this.lcResults.Location = new System.Drawing.Point(0, 0);
            this.lcResults.Name = "lcResults";
            this.lcResults.Size = new System.Drawing.Size(664, 314);
            resources.ApplyResources(this.lcResults, "lcResults");
            this.lcResults.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcResults.TextSize = new System.Drawing.Size(305, 13);
            // 
            // lcExport
            // 
            this.lcExport.Control = this.btnExport;
            this.lcExport.Location = new System.Drawing.Point(506, 314);
            this.lcExport.Name = "lcExport";
            this.lcExport.Size = new System.Drawing.Size(79, 27);
            this.lcExport.TextSize = new System.Drawing.Size(0, 0);
            this.lcExport.TextVisible = false;
            // 
            // lblNoneSelected
            // 
            resources.ApplyResources(this.lblNoneSelected, "lblNoneSelected");
            this.lblNoneSelected.Name = "lblNoneSelected";
            // 
            // TestDiscoveryFilterResultView
            // 
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlBackground);
            this.Controls.Add(this.lblNoneSelected);
            this.MinimizeBox = false;
            this.Name = "TestDiscoveryFilterResultView";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
            this.pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcExport)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
