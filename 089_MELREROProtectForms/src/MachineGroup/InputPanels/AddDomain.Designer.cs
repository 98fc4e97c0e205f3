using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.MachineGroup.InputPanels
{
    sealed partial class AddDomain
    {
        IContainer components = null;
        private STSimpleButton btnImportFromFile;
        private STSimpleButton btnLinkFile;
        private STSimpleButton btnBrowseNetwork;
        private STSimpleButton btnAdd;
        private STTextBox txtDomainName;
        private STLabel lblImport;
        private STCheckBox chkExclude;
        private MELRERO.UI.UserControls.STLayoutControl pnlAddDomain;
        private MELRERO.UI.UserControls.STLayoutControlGroup layoutControlGroup1;
        private LayoutControlItem lcTxtDomainName;
        private LayoutControlItem lcChkExclude;
        private LayoutControlItem lcBtnAdd;
        private LayoutControlItem lcLblImport;
        private LayoutControlItem lcBtnBrowseNetwork;
        private LayoutControlItem lcBtnImportFromFile;
        private LayoutControlItem lcBtnLinkFile;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
        private STSimpleButton btnCancel;
        private LayoutControlItem lcBtnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddDomain));
            this.btnBrowseNetwork = new MELRERO.UI.UserControls.STSimpleButton();
            this.pnlAddDomain = new MELRERO.UI.UserControls.STLayoutControl();
            this.btnCancel = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnLinkFile = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnImportFromFile = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnAdd = new MELRERO.UI.UserControls.STSimpleButton();
            this.chkExclude = new MELRERO.UI.UserControls.STCheckBox();
            this.txtDomainName = new MELRERO.UI.UserControls.STTextBox();
            this.lblImport = new MELRERO.UI.UserControls.STLabel();
            this.layoutControlGroup1 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcTxtDomainName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkExclude = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnAdd = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblImport = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnBrowseNetwork = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnImportFromFile = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnLinkFile = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pnlAddDomain)).BeginInit();
            this.pnlAddDomain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkExclude.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDomainName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtDomainName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkExclude)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblImport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnBrowseNetwork)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnImportFromFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnLinkFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.btnBrowseNetwork, "btnBrowseNetwork");
            this.btnBrowseNetwork.AutoWidthInLayoutControl = true;
            this.btnBrowseNetwork.Name = "btnBrowseNetwork";
            this.btnBrowseNetwork.StyleController = this.pnlAddDomain;
            this.btnBrowseNetwork.Click += new System.EventHandler(this.BtnBrowseNetworkClick);
            // 
            // pnlAddDomain
            // 
            this.pnlAddDomain.AllowCustomization = false;
            this.pnlAddDomain.Controls.Add(this.btnCancel);
            this.pnlAddDomain.Controls.Add(this.btnLinkFile);
            this.pnlAddDomain.Controls.Add(this.btnImportFromFile);
            this.pnlAddDomain.Controls.Add(this.btnBrowseNetwork);
            this.pnlAddDomain.Controls.Add(this.btnAdd);
            this.pnlAddDomain.Controls.Add(this.chkExclude);
            this.pnlAddDomain.Controls.Add(this.txtDomainName);
            this.pnlAddDomain.Controls.Add(this.lblImport);
            resources.ApplyResources(this.pnlAddDomain, "pnlAddDomain");
            this.pnlAddDomain.Name = "pnlAddDomain";
            this.pnlAddDomain.Root = this.layoutControlGroup1;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlAddDomain;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // btnLinkFile
            // 
            resources.ApplyResources(this.btnLinkFile, "btnLinkFile");
            this.btnLinkFile.AutoWidthInLayoutControl = true;
            this.btnLinkFile.Name = "btnLinkFile";
            this.btnLinkFile.StyleController = this.pnlAddDomain;
            this.btnLinkFile.Click += new System.EventHandler(this.BtnLinkFileClick);
            // 
            // btnImportFromFile
            // 
            resources.ApplyResources(this.btnImportFromFile, "btnImportFromFile");
            this.btnImportFromFile.AutoWidthInLayoutControl = true;
            this.btnImportFromFile.Name = "btnImportFromFile";
            this.btnImportFromFile.StyleController = this.pnlAddDomain;
            this.btnImportFromFile.Click += new System.EventHandler(this.BtnImportFromFileClick);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.AutoWidthInLayoutControl = true;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.StyleController = this.pnlAddDomain;
            this.btnAdd.Click += new System.EventHandler(this.BtnAddClick);
            // 
            // chkExclude
            // 
            resources.ApplyResources(this.chkExclude, "chkExclude");
            this.chkExclude.AutoSizeInLayoutControl = true;
            this.chkExclude.CausesValidation = false;
            this.chkExclude.Name = "chkExclude";
            this.chkExclude.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkExclude.Properties.Caption = resources.GetString("chkExclude.Properties.Caption");
            this.chkExclude.StyleController = this.pnlAddDomain;
            // 
            // txtDomainName
            // 
            resources.ApplyResources(this.txtDomainName, "txtDomainName");
            this.txtDomainName.MaxLength = 0;
            this.txtDomainName.Name = "txtDomainName";
            this.txtDomainName.StyleController = this.pnlAddDomain;
            this.txtDomainName.UseSystemPasswordChar = false;
            this.txtDomainName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtDomainNameKeyDown);
            // 
            // lblImport
            // 
            resources.ApplyResources(this.lblImport, "lblImport");
            this.lblImport.Name = "lblImport";
            this.lblImport.StyleController = this.pnlAddDomain;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcTxtDomainName,
            this.lcChkExclude,
            this.lcBtnAdd,
            this.lcLblImport,
            this.lcBtnBrowseNetwork,
            this.lcBtnImportFromFile,
            this.lcBtnLinkFile,
            this.lcBtnCancel});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(650, 152);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcTxtDomainName
            // 
            this.lcTxtDomainName.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcTxtDomainName.Control = this.txtDomainName;
            this.lcTxtDomainName.Location = new System.Drawing.Point(0, 0);
            this.lcTxtDomainName.Name = "lcTxtDomainName";
            this.lcTxtDomainName.Size = new System.Drawing.Size(404, 40);
            resources.ApplyResources(this.lcTxtDomainName, "lcTxtDomainName");
            this.lcTxtDomainName.TextLocation = DevExpress.Utils.Locations.Left;
            this.lcTxtDomainName.TextSize = new System.Drawing.Size(105, 13);
            // 
            // lcChkExclude
            // 
            this.lcChkExclude.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcChkExclude.Control = this.chkExclude;
            resources.ApplyResources(this.lcChkExclude, "lcChkExclude");
            this.lcChkExclude.Location = new System.Drawing.Point(404, 0);
            this.lcChkExclude.Name = "lcChkExclude";
            this.lcChkExclude.Size = new System.Drawing.Size(64, 40);
            this.lcChkExclude.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkExclude.TextVisible = false;
            // 
            // lcBtnAdd
            // 
            this.lcBtnAdd.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcBtnAdd.Control = this.btnAdd;
            resources.ApplyResources(this.lcBtnAdd, "lcBtnAdd");
            this.lcBtnAdd.Location = new System.Drawing.Point(468, 0);
            this.lcBtnAdd.Name = "lcBtnAdd";
            this.lcBtnAdd.Size = new System.Drawing.Size(79, 40);
            this.lcBtnAdd.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnAdd.TextVisible = false;
            // 
            // lcLblImport
            // 
            this.lcLblImport.Control = this.lblImport;
            this.lcLblImport.Location = new System.Drawing.Point(0, 40);
            this.lcLblImport.Name = "lcLblImport";
            this.lcLblImport.Size = new System.Drawing.Size(630, 17);
            this.lcLblImport.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblImport.TextVisible = false;
            // 
            // lcBtnBrowseNetwork
            // 
            this.lcBtnBrowseNetwork.Control = this.btnBrowseNetwork;
            this.lcBtnBrowseNetwork.Location = new System.Drawing.Point(0, 57);
            this.lcBtnBrowseNetwork.Name = "lcBtnBrowseNetwork";
            this.lcBtnBrowseNetwork.Size = new System.Drawing.Size(88, 75);
            this.lcBtnBrowseNetwork.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnBrowseNetwork.TextVisible = false;
            // 
            // lcBtnImportFromFile
            // 
            this.lcBtnImportFromFile.Control = this.btnImportFromFile;
            this.lcBtnImportFromFile.Location = new System.Drawing.Point(88, 57);
            this.lcBtnImportFromFile.Name = "lcBtnImportFromFile";
            this.lcBtnImportFromFile.Size = new System.Drawing.Size(85, 75);
            this.lcBtnImportFromFile.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnImportFromFile.TextVisible = false;
            // 
            // lcBtnLinkFile
            // 
            this.lcBtnLinkFile.Control = this.btnLinkFile;
            this.lcBtnLinkFile.Location = new System.Drawing.Point(173, 57);
            this.lcBtnLinkFile.Name = "lcBtnLinkFile";
            this.lcBtnLinkFile.Size = new System.Drawing.Size(457, 75);
            this.lcBtnLinkFile.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnLinkFile.TextVisible = false;
            // 
            // lcBtnCancel
            // 
            this.lcBtnCancel.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcBtnCancel.Control = this.btnCancel;
            resources.ApplyResources(this.lcBtnCancel, "lcBtnCancel");
            this.lcBtnCancel.Location = new System.Drawing.Point(547, 0);
            this.lcBtnCancel.Name = "lcBtnCancel";
            this.lcBtnCancel.Size = new System.Drawing.Size(83, 40);
            this.lcBtnCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnCancel.TextVisible = false;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // AddDomain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlAddDomain);
            this.Name = "AddDomain";
            ((System.ComponentModel.ISupportInitialize)(this.pnlAddDomain)).EndInit();
            this.pnlAddDomain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkExclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDomainName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtDomainName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkExclude)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblImport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnBrowseNetwork)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnImportFromFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnLinkFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
