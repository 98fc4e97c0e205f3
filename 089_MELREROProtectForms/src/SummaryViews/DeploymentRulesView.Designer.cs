namespace MELRERO.Protect.Forms.SummaryViews
{
    internal sealed partial class DeploymentRulesView
    {
        private System.ComponentModel.IContainer components;
        private MELRERO.UI.UserControls.STLayoutControl pnlTable;
        private MELRERO.UI.UserControls.STLayoutControlGroup root;
        private MELRERO.UI.UserControls.STLayoutControlGroup pnlStackRight;
        private MELRERO.UI.UserControls.STLayoutControlGroup pnlStackLeft;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeploymentRulesView));
            this.pnlTable = new MELRERO.UI.UserControls.STLayoutControl();
            this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.pnlStackRight = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.pnlStackLeft = new MELRERO.UI.UserControls.STLayoutControlGroup();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlStackRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlStackLeft)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTable
            // 
            this.pnlTable.AllowCustomization = false;
            resources.ApplyResources(this.pnlTable, "pnlTable");
            this.pnlTable.Name = "pnlTable";
            this.pnlTable.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(813, 221, 702, 598);
            this.pnlTable.Root = this.root;
            // 
            // root
            // 
            this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.root.GroupBordersVisible = false;
            this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.pnlStackRight,
            this.pnlStackLeft});
            this.root.Location = new System.Drawing.Point(0, 0);
            this.root.Name = "root";
            this.root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.root.Size = new System.Drawing.Size(814, 430);
            this.root.TextVisible = false;
            // 
            // pnlStackRight
            // 
            this.pnlStackRight.Location = new System.Drawing.Point(388, 0);
            this.pnlStackRight.Name = "pnlStackRight";
            this.pnlStackRight.Size = new System.Drawing.Size(426, 430);
            this.pnlStackRight.TextVisible = false;
            // 
            // pnlStackLeft
            // 
            this.pnlStackLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlStackLeft.Name = "pnlStackLeft";
            this.pnlStackLeft.Size = new System.Drawing.Size(388, 430);
            this.pnlStackLeft.TextVisible = false;
            // 
            // DeploymentRulesView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlTable);
            this.Name = "DeploymentRulesView";
            ((System.ComponentModel.ISupportInitialize)(this.pnlTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlStackRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlStackLeft)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
