namespace AMConsole.NavBars
{
    partial class AMNavBar
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private CustomTreeList configNavTree;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colObject;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colEditable;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colEnabled;
        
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AMNavBar));
            this.configNavTree = new AMConsole.NavBars.CustomTreeList();
            this.colName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colObject = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colEditable = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colEnabled = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this.configNavTree)).BeginInit();
            this.SuspendLayout();
            // 
            // configNavTree
            // 
            this.configNavTree.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("configNavTree.Appearance.FocusedCell.BackColor")));
            this.configNavTree.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("configNavTree.Appearance.FocusedCell.ForeColor")));
            this.configNavTree.Appearance.FocusedCell.Options.UseBackColor = true;
            this.configNavTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colName,
            this.colObject,
            this.colEditable,
            this.colEnabled});
            this.configNavTree.DataSource = null;
            resources.ApplyResources(this.configNavTree, "configNavTree");
            this.configNavTree.Name = "configNavTree";
            this.configNavTree.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
            this.configNavTree.OptionsView.AutoWidth = false;
            this.configNavTree.OptionsView.BestFitNodes = DevExpress.XtraTreeList.TreeListBestFitNodes.All;
            this.configNavTree.OptionsView.ShowColumns = false;
            this.configNavTree.OptionsView.ShowHorzLines = false;
            this.configNavTree.OptionsView.ShowIndicator = false;
            this.configNavTree.OptionsView.ShowVertLines = false;
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            // 
            // colObject
            // 
            resources.ApplyResources(this.colObject, "colObject");
            this.colObject.FieldName = "Object";
            this.colObject.Name = "colObject";
            // 
            // colEditable
            // 
            resources.ApplyResources(this.colEditable, "colEditable");
            this.colEditable.FieldName = "Editable";
            this.colEditable.Name = "colEditable";
            this.colEditable.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Boolean;
            // 
            // colEnabled
            // 
            this.colEnabled.FieldName = "Enabled";
            this.colEnabled.Name = "colEnabled";
            this.colEnabled.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Boolean;
            // 
            // AMNavBar
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.configNavTree);
            this.Name = "AMNavBar";
            ((System.ComponentModel.ISupportInitialize)(this.configNavTree)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
