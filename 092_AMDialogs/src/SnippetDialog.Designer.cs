namespace AM.Dialogs
{
    partial class SnippetDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SnippetDialog));
            this.webInstallTemplatesCancel = new DevExpress.XtraEditors.SimpleButton();
            this.webInstallTemplatesOK = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.gridFileList = new DevExpress.XtraGrid.GridControl();
            this.gridViewImportWebInstallation = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnTemplate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.linkMyValroTroSnippets = new System.Windows.Forms.LinkLabel();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridFileList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewImportWebInstallation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // webInstallTemplatesCancel
            // 
            resources.ApplyResources(this.webInstallTemplatesCancel, "webInstallTemplatesCancel");
            this.webInstallTemplatesCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.webInstallTemplatesCancel.Name = "webInstallTemplatesCancel";
            // 
            // webInstallTemplatesOK
            // 
            resources.ApplyResources(this.webInstallTemplatesOK, "webInstallTemplatesOK");
            this.webInstallTemplatesOK.Name = "webInstallTemplatesOK";
            this.webInstallTemplatesOK.Click += new System.EventHandler(this.webInstallTemplatesOK_Click);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Name = "labelControl1";
            // 
            // gridFileList
            // 
            resources.ApplyResources(this.gridFileList, "gridFileList");
            this.gridFileList.MainView = this.gridViewImportWebInstallation;
            this.gridFileList.Name = "gridFileList";
            this.gridFileList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewImportWebInstallation,
            this.gridView2});
            this.gridFileList.DoubleClick += new System.EventHandler(this.gridFileList_DoubleClick);
            // 
            // gridViewImportWebInstallation
            // 
            this.gridViewImportWebInstallation.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnTemplate});
            this.gridViewImportWebInstallation.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridViewImportWebInstallation.GridControl = this.gridFileList;
            this.gridViewImportWebInstallation.Name = "gridViewImportWebInstallation";
            this.gridViewImportWebInstallation.OptionsBehavior.Editable = false;
            this.gridViewImportWebInstallation.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewImportWebInstallation.OptionsCustomization.AllowFilter = false;
            this.gridViewImportWebInstallation.OptionsCustomization.AllowGroup = false;
            this.gridViewImportWebInstallation.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridViewImportWebInstallation.OptionsFilter.AllowFilterEditor = false;
            this.gridViewImportWebInstallation.OptionsFilter.AllowMRUFilterList = false;
            this.gridViewImportWebInstallation.OptionsSelection.MultiSelect = true;
            this.gridViewImportWebInstallation.OptionsSelection.UseIndicatorForSelection = false;
            this.gridViewImportWebInstallation.OptionsView.ShowGroupPanel = false;
            this.gridViewImportWebInstallation.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewImportWebInstallation.OptionsView.ShowIndicator = false;
            this.gridViewImportWebInstallation.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gridColumnTemplate
            // 
            resources.ApplyResources(this.gridColumnTemplate, "gridColumnTemplate");
            this.gridColumnTemplate.FieldName = "Name";
            this.gridColumnTemplate.Name = "gridColumnTemplate";
            this.gridColumnTemplate.OptionsColumn.AllowEdit = false;
            this.gridColumnTemplate.OptionsColumn.AllowFocus = false;
            this.gridColumnTemplate.OptionsColumn.ReadOnly = true;
            this.gridColumnTemplate.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gridFileList;
            this.gridView2.Name = "gridView2";
            // 
            // labelControl4
            // 
            this.labelControl4.AllowHtmlString = true;
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl4.Appearance.Font")));
            this.labelControl4.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControl4.Appearance.ForeColor")));
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Appearance.Options.UseForeColor = true;
            this.labelControl4.Name = "labelControl4";
            // 
            // simpleButton1
            // 
            resources.ApplyResources(this.simpleButton1, "simpleButton1");
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // linkMyValroTroSnippets
            // 
            resources.ApplyResources(this.linkMyValroTroSnippets, "linkMyValroTroSnippets");
            this.linkMyValroTroSnippets.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.linkMyValroTroSnippets.LinkColor = System.Drawing.Color.SteelBlue;
            this.linkMyValroTroSnippets.Name = "linkMyValroTroSnippets";
            this.linkMyValroTroSnippets.TabStop = true;
            this.linkMyValroTroSnippets.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkMyValroTroSnippets_LinkClicked);
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Name = "labelControl2";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 5000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // SnippetDialog
            // 
            this.AcceptButton = this.webInstallTemplatesOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.webInstallTemplatesCancel;
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.linkMyValroTroSnippets);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.gridFileList);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.webInstallTemplatesOK);
            this.Controls.Add(this.webInstallTemplatesCancel);
            this.Icon = global::AM.Dialogs.DialogResources.Active_ImportSnippet_16;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SnippetDialog";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.WebInstallationTemplateDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridFileList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewImportWebInstallation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton webInstallTemplatesCancel;
        private DevExpress.XtraEditors.SimpleButton webInstallTemplatesOK;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraGrid.GridControl gridFileList;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewImportWebInstallation;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTemplate;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private System.Windows.Forms.LinkLabel linkMyValroTroSnippets;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.Windows.Forms.Timer timer1;
    }
}
