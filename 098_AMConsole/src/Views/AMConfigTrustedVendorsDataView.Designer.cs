using AM.Controls;

namespace AMConsole.Views
{
    partial class AMConfigTrustedVendorsDataView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AMConfigTrustedVendorsDataView));
            this.trustedVendorsGridControl = new DevExpress.XtraGrid.GridControl();
            this.mainView = new GridViewCustomized();
            this.issuedToColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.expiryDateColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.enforceExpiryDateColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.enforceExpiryCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.descriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.viewBanner = new UIFramework.ViewBanner.Views.V10ViewBanner();
            ((System.ComponentModel.ISupportInitialize)(this.trustedVendorsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enforceExpiryCheckEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // trustedVendorsGridControl
            // 
            this.trustedVendorsGridControl.AllowDrop = true;
            resources.ApplyResources(this.trustedVendorsGridControl, "trustedVendorsGridControl");
            this.trustedVendorsGridControl.MainView = this.mainView;
            this.trustedVendorsGridControl.Name = "trustedVendorsGridControl";
            this.trustedVendorsGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.enforceExpiryCheckEdit});
            this.trustedVendorsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mainView});
            this.trustedVendorsGridControl.DragEnter += new System.Windows.Forms.DragEventHandler(this.trustedVendorsGridControl_DragEnter);
            // 
            // mainView
            // 
            this.mainView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.issuedToColumn,
            this.expiryDateColumn,
            this.enforceExpiryDateColumn,
            this.descriptionColumn});
            this.mainView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.mainView.GridControl = this.trustedVendorsGridControl;
            this.mainView.Name = "mainView";
            this.mainView.OptionsCustomization.AllowGroup = false;
            this.mainView.OptionsNavigation.AutoFocusNewRow = true;
            this.mainView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.mainView.OptionsSelection.MultiSelect = true;
            this.mainView.OptionsView.ColumnAutoWidth = false;
            this.mainView.OptionsView.ShowGroupPanel = false;
            this.mainView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.mainView.OptionsView.ShowIndicator = false;
            this.mainView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.mainView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainView_MouseDown);
            this.mainView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mainView_MouseUp);
            this.mainView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mainView_MouseMove);
            this.mainView.DoubleClick += new System.EventHandler(this.mainView_DoubleClick);
            // 
            // issuedToColumn
            // 
            resources.ApplyResources(this.issuedToColumn, "issuedToColumn");
            this.issuedToColumn.FieldName = "IssuedTo";
            this.issuedToColumn.Name = "issuedToColumn";
            this.issuedToColumn.OptionsColumn.AllowEdit = false;
            this.issuedToColumn.OptionsColumn.ReadOnly = true;
            // 
            // expiryDateColumn
            // 
            resources.ApplyResources(this.expiryDateColumn, "expiryDateColumn");
            this.expiryDateColumn.FieldName = "ExpiryDate";
            this.expiryDateColumn.Name = "expiryDateColumn";
            this.expiryDateColumn.OptionsColumn.AllowEdit = false;
            this.expiryDateColumn.OptionsColumn.ReadOnly = true;
            // 
            // enforceExpiryDateColumn
            // 
            resources.ApplyResources(this.enforceExpiryDateColumn, "enforceExpiryDateColumn");
            this.enforceExpiryDateColumn.ColumnEdit = this.enforceExpiryCheckEdit;
            this.enforceExpiryDateColumn.FieldName = "EnforceExpiryDate";
            this.enforceExpiryDateColumn.Name = "enforceExpiryDateColumn";
            this.enforceExpiryDateColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // enforceExpiryCheckEdit
            // 
            resources.ApplyResources(this.enforceExpiryCheckEdit, "enforceExpiryCheckEdit");
            this.enforceExpiryCheckEdit.Name = "enforceExpiryCheckEdit";
            // 
            // descriptionColumn
            // 
            resources.ApplyResources(this.descriptionColumn, "descriptionColumn");
            this.descriptionColumn.FieldName = "Description";
            this.descriptionColumn.Name = "descriptionColumn";
            // 
            // viewBanner
            // 
            this.viewBanner.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("viewBanner.Appearance.BackColor")));
            this.viewBanner.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("viewBanner.Appearance.ForeColor")));
            this.viewBanner.Appearance.Options.UseBackColor = true;
            this.viewBanner.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.viewBanner, "viewBanner");
            this.viewBanner.Name = "viewBanner";
            // 
            // AMConfigTrustedVendorsDataView
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("AMConfigTrustedVendorsDataView.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.trustedVendorsGridControl);
            this.Controls.Add(this.viewBanner);
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.Name = "AMConfigTrustedVendorsDataView";
            ((System.ComponentModel.ISupportInitialize)(this.trustedVendorsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enforceExpiryCheckEdit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraGrid.GridControl trustedVendorsGridControl;
        private DevExpress.XtraGrid.Columns.GridColumn issuedToColumn;
        private DevExpress.XtraGrid.Columns.GridColumn expiryDateColumn;
        private DevExpress.XtraGrid.Columns.GridColumn enforceExpiryDateColumn;
        private DevExpress.XtraGrid.Columns.GridColumn descriptionColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit enforceExpiryCheckEdit;
        private GridViewCustomized mainView;
        private UIFramework.ViewBanner.Views.V10ViewBanner viewBanner;
    }
}
