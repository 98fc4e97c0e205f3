namespace MELRERO.Protect.Forms.MachineGroup.InputPanels
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Resources;
    using System.Windows.Forms;
    using DevExpress.XtraEditors.DXErrorProvider;
    using DevExpress.XtraLayout;
    using DevExpress.XtraLayout.Utils;
    using MELRERO.Data.Protect.Machines;
    using MELRERO.UI.UserControls;

    internal sealed class AddOfflineImages : STUserControl
    {
        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AddOfflineImages"/> class.
        /// </summary>
        public AddOfflineImages()
        {
            this.InitializeComponent();
        }

        #endregion

        #region public events

        internal event System.EventHandler<DiscoveryFilterType> CancelDirectoryClick;
        internal event System.EventHandler<DiscoveryFilterType> CancelVMClick;
        internal event System.EventHandler<ImportFromFileEventArgs> ImportDirectoriesFromFileClick;
        internal event System.EventHandler<ImportFromFileEventArgs> ImportImagesFromFileClick;
        internal event System.EventHandler<LinkFileEventArgs> LinkDirectoriesClick;
        internal event System.EventHandler<LinkFileEventArgs> LinkImagesClick;
        internal event System.EventHandler<NewDiscoveryFilterEventArgs> NewItemAdded;

        #endregion

        #region public methods

        /// <summary>
        /// Clears the folder and image fields in the control
        /// </summary>
        public void Clear()
        {
            this.ClearImage();
            this.ClearDirectory();
        }

        /// <summary>
        /// Clear the fields associated with the Linked Directory.
        /// </summary>
        public void ClearDirectory()
        {
            this.errorProvider.SetError(this.txtDirectory, string.Empty);
            this.txtDirectory.Text = string.Empty;
            this.chkIncludeSubdirectories.Checked = false;
        }

        /// <summary>
        /// Clear the fields associated with the Linked Image.
        /// </summary>
        public void ClearImage()
        {
            this.errorProvider.SetError(this.txtImage, string.Empty);
            this.txtImage.Text = string.Empty;
        }

        public void SetAddDirectoryButtonText(string text)
        {
            this.btnAddDirectory.Text = text;
        }

        public void SetAddImageButtonText(string text)
        {
            this.btnAddImage.Text = text;
        }

        public void SetCancelDirectoryBtnVisibility(bool makeVisible)
        {
            this.lcBtnCancelDirectory.SetVisibility(makeVisible);
        }

        public void SetCancelVMBtnVisibility(bool makeVisible)
        {
            this.lcBtnCancelVM.SetVisibility(makeVisible);
        }

        /// <summary>
        /// Sets the text of the Linked Directory box and checks the
        /// Include Subdirectories checkbox.
        /// </summary>
        /// <param name="path">The path of the directory.</param>
        /// <param name="includeSubdirectories">Indicates whether or not to include subdirectories.</param>
        public void SetOfflineDirectory(string path, bool includeSubdirectories)
        {
            this.errorProvider.SetError(this.txtDirectory, string.Empty);
            this.txtDirectory.Text = path;
            this.txtDirectory.Focus();
            this.txtDirectory.SelectAll();
            this.chkIncludeSubdirectories.Checked = includeSubdirectories;
        }

        /// <summary>
        /// Sets the text of the Offline Path box.
        /// </summary>
        /// <param name="path">The offline path to a VMX file.</param>
        public void SetOfflinePath(string path)
        {
            this.errorProvider.SetError(this.txtImage, string.Empty);
            this.txtImage.Text = path;
            this.txtImage.Focus();
            this.txtImage.SelectAll();
        }

        #endregion

        #region private methods

        private void BtnAddDirectoryClick(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtDirectory.Text))
            {
                this.errorProvider.SetIconAlignment(this.txtDirectory, ErrorIconAlignment.MiddleLeft);
                this.errorProvider.SetError(this.txtDirectory, string.Format(CultureInfo.CurrentCulture, FormResources.AddBlankPriortoClickingAddButton_1, FormResources.OfflineDirectoryPath));
                this.txtDirectory.Focus();
            }
            else
            {
                var discoveryFilter = new TemporaryDiscoveryFilter(
                    txtDirectory.Text,
                    DiscoveryFilterType.OfflineImageDirecotry,
                    false,
                    null,
                    chkIncludeSubdirectories.Checked);
                this.NewItemAdded?.Invoke(this, new NewDiscoveryFilterEventArgs(discoveryFilter));
                this.Clear();
                this.txtDirectory.Text = string.Empty;
                this.txtDirectory.Focus();
            }
        }

        private void BtnAddImageClick(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtImage.Text))
            {
                this.errorProvider.SetIconAlignment(this.txtImage, ErrorIconAlignment.MiddleLeft);
                this.errorProvider.SetError(this.txtImage, string.Format(CultureInfo.CurrentCulture, FormResources.AddBlankPriortoClickingAddButton_1, FormResources.OfflineImagePath));
                this.txtImage.Focus();
            }
            else
            {
                var discoveryFilter = new TemporaryDiscoveryFilter(
                    txtImage.Text,
                    DiscoveryFilterType.OfflineImage,
                    false);
                this.NewItemAdded?.Invoke(this, new NewDiscoveryFilterEventArgs(discoveryFilter));
                this.Clear();
                this.txtImage.Text = string.Empty;
                this.txtImage.Focus();
            }
        }

        private void BtnBrowseDirectoryClick(object sender, EventArgs e)
        {
            this.txtDirectory.Focus();
            string directory = FileDialogExtensions.BrowseForFolder(FormResources.BrowseForDirectoryContainingVirtualSystemImages, false, string.Empty);
            if (!string.IsNullOrEmpty(directory))
            {
                this.txtDirectory.Text = directory;
            }
        }

        private void BtnBrowseImageClick(object sender, EventArgs e)
        {
            this.txtImage.Focus();
            string filename = FileDialogExtensions.OpenFile(true, FormResources.VmxFileBrowserFilter, 0, FormResources.SelectVirtualSystemImageFile, string.Empty, string.Empty);
            if (!string.IsNullOrEmpty(filename))
            {
                this.txtImage.Text = filename;
            }
        }

        private void BtnCancelDirectoryClick(object sender, EventArgs e)
        {
            this.CancelDirectoryClick?.Invoke(this, DiscoveryFilterType.OfflineImageDirecotry);
        }

        private void BtnCancelVMClick(object sender, EventArgs e)
        {
            this.CancelVMClick?.Invoke(this, DiscoveryFilterType.OfflineImage);
        }

        private void ImportFileFoldersClick(object sender, EventArgs e)
        {
            this.ImportDirectoriesFromFileClick?.Invoke(this, new ImportFromFileEventArgs(
                DiscoveryFilterType.OfflineImageDirecotry, false));
            this.Clear();
        }

        private void ImportFileImagesClick(object sender, EventArgs e)
        {
            this.ImportImagesFromFileClick?.Invoke(this, new ImportFromFileEventArgs(
                DiscoveryFilterType.OfflineImage, false));
            this.Clear();
        }

        private void LinkFileFoldersClick(object sender, EventArgs e)
        {
            this.LinkDirectoriesClick?.Invoke(this, new LinkFileEventArgs(
                DiscoveryFilterType.LinkedOfflineImageDirecotry, false));
            this.Clear();
        }

        private void LinkFileImagesClick(object sender, EventArgs e)
        {
            this.LinkImagesClick?.Invoke(this, new LinkFileEventArgs(
                DiscoveryFilterType.LinkedOfflineImage, false));
            this.Clear();
        }

        private void TxtDirectoryKeyDown(object sender, KeyEventArgs e)
        {
            this.errorProvider.SetError(this.txtDirectory, string.Empty);
            if (e.KeyCode == Keys.Return)
            {
                this.btnAddDirectory.PerformClick();
            }
        }

        private void TxtImageKeyDown(object sender, KeyEventArgs e)
        {
            this.errorProvider.SetError(this.txtImage, string.Empty);
            if (e.KeyCode == Keys.Return)
            {
                this.btnAddImage.PerformClick();
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddOfflineImages));
            this.lblImport = new MELRERO.UI.UserControls.STLabel();
            this.pnlAddOfflineImages = new MELRERO.UI.UserControls.STLayoutControl();
            this.btnCancelDirectory = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnCancelVM = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnLinkDirectory = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnImportDirectory = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnImportIndividual = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnLinkInvidual = new MELRERO.UI.UserControls.STSimpleButton();
            this.chkIncludeSubdirectories = new MELRERO.UI.UserControls.STCheckBox();
            this.btnAddDirectory = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnBrowseDirectory = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnAddImage = new MELRERO.UI.UserControls.STSimpleButton();
            this.txtImage = new MELRERO.UI.UserControls.STTextBox();
            this.txtDirectory = new MELRERO.UI.UserControls.STTextBox();
            this.btnBrowseImage = new MELRERO.UI.UserControls.STSimpleButton();
            this.layoutControlGroup1 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcTxtImage = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTxtDirectory = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnBrowseImage = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnBrowseDirectory = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnAddImage = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnAddDirectory = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkIncludeSubdirectories = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblImport = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnImportIndividual = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnLinkInvidual = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnImportDirectory = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnLinkDirectory = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnCancelVM = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnCancelDirectory = new DevExpress.XtraLayout.LayoutControlItem();
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pnlAddOfflineImages)).BeginInit();
            this.pnlAddOfflineImages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeSubdirectories.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDirectory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtDirectory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnBrowseImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnBrowseDirectory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnAddImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnAddDirectory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkIncludeSubdirectories)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblImport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnImportIndividual)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnLinkInvidual)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnImportDirectory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnLinkDirectory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancelVM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancelDirectory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // lblImport
            // 
            resources.ApplyResources(this.lblImport, "lblImport");
            this.lblImport.Name = "lblImport";
            this.lblImport.StyleController = this.pnlAddOfflineImages;
            // 
            // pnlAddOfflineImages
            // 
            this.pnlAddOfflineImages.AllowCustomization = false;
            this.pnlAddOfflineImages.Controls.Add(this.btnCancelDirectory);
            this.pnlAddOfflineImages.Controls.Add(this.btnCancelVM);
            this.pnlAddOfflineImages.Controls.Add(this.btnLinkDirectory);
            this.pnlAddOfflineImages.Controls.Add(this.btnImportDirectory);
            this.pnlAddOfflineImages.Controls.Add(this.btnImportIndividual);
            this.pnlAddOfflineImages.Controls.Add(this.btnLinkInvidual);
            this.pnlAddOfflineImages.Controls.Add(this.lblImport);
            this.pnlAddOfflineImages.Controls.Add(this.chkIncludeSubdirectories);
            this.pnlAddOfflineImages.Controls.Add(this.btnAddDirectory);
            this.pnlAddOfflineImages.Controls.Add(this.btnBrowseDirectory);
            this.pnlAddOfflineImages.Controls.Add(this.btnAddImage);
            this.pnlAddOfflineImages.Controls.Add(this.txtImage);
            this.pnlAddOfflineImages.Controls.Add(this.txtDirectory);
            this.pnlAddOfflineImages.Controls.Add(this.btnBrowseImage);
            resources.ApplyResources(this.pnlAddOfflineImages, "pnlAddOfflineImages");
            this.pnlAddOfflineImages.Name = "pnlAddOfflineImages";
            this.pnlAddOfflineImages.Root = this.layoutControlGroup1;
            // 
            // btnCancelDirectory
            // 
            resources.ApplyResources(this.btnCancelDirectory, "btnCancelDirectory");
            this.btnCancelDirectory.AutoWidthInLayoutControl = true;
            this.btnCancelDirectory.Name = "btnCancelDirectory";
            this.btnCancelDirectory.StyleController = this.pnlAddOfflineImages;
            this.btnCancelDirectory.Click += new System.EventHandler(this.BtnCancelDirectoryClick);
            // 
            // btnCancelVM
            // 
            resources.ApplyResources(this.btnCancelVM, "btnCancelVM");
            this.btnCancelVM.AutoWidthInLayoutControl = true;
            this.btnCancelVM.Name = "btnCancelVM";
            this.btnCancelVM.StyleController = this.pnlAddOfflineImages;
            this.btnCancelVM.Click += new System.EventHandler(this.BtnCancelVMClick);
            // 
            // btnLinkDirectory
            // 
            this.btnLinkDirectory.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnLinkDirectory, "btnLinkDirectory");
            this.btnLinkDirectory.Name = "btnLinkDirectory";
            this.btnLinkDirectory.StyleController = this.pnlAddOfflineImages;
            this.btnLinkDirectory.Click += new System.EventHandler(this.LinkFileFoldersClick);
            // 
            // btnImportDirectory
            // 
            this.btnImportDirectory.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnImportDirectory, "btnImportDirectory");
            this.btnImportDirectory.Name = "btnImportDirectory";
            this.btnImportDirectory.StyleController = this.pnlAddOfflineImages;
            this.btnImportDirectory.Click += new System.EventHandler(this.ImportFileFoldersClick);
            // 
            // btnImportIndividual
            // 
            this.btnImportIndividual.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnImportIndividual, "btnImportIndividual");
            this.btnImportIndividual.Name = "btnImportIndividual";
            this.btnImportIndividual.StyleController = this.pnlAddOfflineImages;
            this.btnImportIndividual.Click += new System.EventHandler(this.ImportFileImagesClick);
            // 
            // btnLinkInvidual
            // 
            this.btnLinkInvidual.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnLinkInvidual, "btnLinkInvidual");
            this.btnLinkInvidual.Name = "btnLinkInvidual";
            this.btnLinkInvidual.StyleController = this.pnlAddOfflineImages;
            this.btnLinkInvidual.Click += new System.EventHandler(this.LinkFileImagesClick);
            // 
            // chkIncludeSubdirectories
            // 
            resources.ApplyResources(this.chkIncludeSubdirectories, "chkIncludeSubdirectories");
            this.chkIncludeSubdirectories.AutoSizeInLayoutControl = true;
            this.chkIncludeSubdirectories.CausesValidation = false;
            this.chkIncludeSubdirectories.Name = "chkIncludeSubdirectories";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.chkIncludeSubdirectories.Properties)).AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            ((DevExpress.XtraEditors.Repository.BaseRepositoryItemCheckEdit)(this.chkIncludeSubdirectories.Properties)).Caption = resources.GetString("chkIncludeSubdirectories.Properties.Caption");
            this.chkIncludeSubdirectories.StyleController = this.pnlAddOfflineImages;
            // 
            // btnAddDirectory
            // 
            resources.ApplyResources(this.btnAddDirectory, "btnAddDirectory");
            this.btnAddDirectory.AutoWidthInLayoutControl = true;
            this.btnAddDirectory.Name = "btnAddDirectory";
            this.btnAddDirectory.StyleController = this.pnlAddOfflineImages;
            this.btnAddDirectory.Click += new System.EventHandler(this.BtnAddDirectoryClick);
            // 
            // btnBrowseDirectory
            // 
            resources.ApplyResources(this.btnBrowseDirectory, "btnBrowseDirectory");
            this.btnBrowseDirectory.AutoWidthInLayoutControl = true;
            this.btnBrowseDirectory.Name = "btnBrowseDirectory";
            this.btnBrowseDirectory.StyleController = this.pnlAddOfflineImages;
            this.btnBrowseDirectory.Click += new System.EventHandler(this.BtnBrowseDirectoryClick);
            // 
            // btnAddImage
            // 
            resources.ApplyResources(this.btnAddImage, "btnAddImage");
            this.btnAddImage.AutoWidthInLayoutControl = true;
            this.btnAddImage.Name = "btnAddImage";
            this.btnAddImage.StyleController = this.pnlAddOfflineImages;
            this.btnAddImage.Click += new System.EventHandler(this.BtnAddImageClick);
            // 
            // txtImage
            // 
            resources.ApplyResources(this.txtImage, "txtImage");
            this.txtImage.MaxLength = 0;
            this.txtImage.Name = "txtImage";
            this.txtImage.StyleController = this.pnlAddOfflineImages;
            this.txtImage.UseSystemPasswordChar = false;
            this.txtImage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtImageKeyDown);
            // 
            // txtDirectory
            // 
            resources.ApplyResources(this.txtDirectory, "txtDirectory");
            this.txtDirectory.MaxLength = 0;
            this.txtDirectory.Name = "txtDirectory";
            this.txtDirectory.StyleController = this.pnlAddOfflineImages;
            this.txtDirectory.UseSystemPasswordChar = false;
            this.txtDirectory.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtDirectoryKeyDown);
            // 
            // btnBrowseImage
            // 
            resources.ApplyResources(this.btnBrowseImage, "btnBrowseImage");
            this.btnBrowseImage.AutoWidthInLayoutControl = true;
            this.btnBrowseImage.Name = "btnBrowseImage";
            this.btnBrowseImage.StyleController = this.pnlAddOfflineImages;
            this.btnBrowseImage.Click += new System.EventHandler(this.BtnBrowseImageClick);
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcTxtImage,
            this.lcTxtDirectory,
            this.lcBtnBrowseImage,
            this.lcBtnBrowseDirectory,
            this.lcBtnAddImage,
            this.lcBtnAddDirectory,
            this.lcChkIncludeSubdirectories,
            this.lcLblImport,
            this.lcBtnImportIndividual,
            this.lcBtnLinkInvidual,
            this.lcBtnImportDirectory,
            this.lcBtnLinkDirectory,
            this.lcBtnCancelVM,
            this.lcBtnCancelDirectory});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(632, 232);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcTxtImage
            // 
            this.lcTxtImage.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lcTxtImage.Control = this.txtImage;
            this.lcTxtImage.Location = new System.Drawing.Point(0, 0);
            this.lcTxtImage.Name = "lcTxtImage";
            this.lcTxtImage.Size = new System.Drawing.Size(431, 40);
            resources.ApplyResources(this.lcTxtImage, "lcTxtImage");
            this.lcTxtImage.TextLocation = DevExpress.Utils.Locations.Left;
            this.lcTxtImage.TextSize = new System.Drawing.Size(177, 13);
            // 
            // lcTxtDirectory
            // 
            this.lcTxtDirectory.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lcTxtDirectory.Control = this.txtDirectory;
            this.lcTxtDirectory.Location = new System.Drawing.Point(0, 40);
            this.lcTxtDirectory.Name = "lcTxtDirectory";
            this.lcTxtDirectory.Size = new System.Drawing.Size(431, 40);
            resources.ApplyResources(this.lcTxtDirectory, "lcTxtDirectory");
            this.lcTxtDirectory.TextLocation = DevExpress.Utils.Locations.Left;
            this.lcTxtDirectory.TextSize = new System.Drawing.Size(177, 13);
            // 
            // lcBtnBrowseImage
            // 
            this.lcBtnBrowseImage.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lcBtnBrowseImage.Control = this.btnBrowseImage;
            resources.ApplyResources(this.lcBtnBrowseImage, "lcBtnBrowseImage");
            this.lcBtnBrowseImage.Location = new System.Drawing.Point(431, 0);
            this.lcBtnBrowseImage.Name = "lcBtnBrowseImage";
            this.lcBtnBrowseImage.Size = new System.Drawing.Size(23, 40);
            this.lcBtnBrowseImage.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnBrowseImage.TextVisible = false;
            // 
            // lcBtnBrowseDirectory
            // 
            this.lcBtnBrowseDirectory.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lcBtnBrowseDirectory.Control = this.btnBrowseDirectory;
            resources.ApplyResources(this.lcBtnBrowseDirectory, "lcBtnBrowseDirectory");
            this.lcBtnBrowseDirectory.Location = new System.Drawing.Point(431, 40);
            this.lcBtnBrowseDirectory.Name = "lcBtnBrowseDirectory";
            this.lcBtnBrowseDirectory.Size = new System.Drawing.Size(23, 40);
            this.lcBtnBrowseDirectory.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnBrowseDirectory.TextVisible = false;
            // 
            // lcBtnAddImage
            // 
            this.lcBtnAddImage.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lcBtnAddImage.Control = this.btnAddImage;
            resources.ApplyResources(this.lcBtnAddImage, "lcBtnAddImage");
            this.lcBtnAddImage.Location = new System.Drawing.Point(454, 0);
            this.lcBtnAddImage.Name = "lcBtnAddImage";
            this.lcBtnAddImage.Size = new System.Drawing.Size(79, 40);
            this.lcBtnAddImage.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnAddImage.TextVisible = false;
            // 
            // lcBtnAddDirectory
            // 
            this.lcBtnAddDirectory.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lcBtnAddDirectory.Control = this.btnAddDirectory;
            resources.ApplyResources(this.lcBtnAddDirectory, "lcBtnAddDirectory");
            this.lcBtnAddDirectory.Location = new System.Drawing.Point(454, 40);
            this.lcBtnAddDirectory.Name = "lcBtnAddDirectory";
            this.lcBtnAddDirectory.Size = new System.Drawing.Size(79, 40);
            this.lcBtnAddDirectory.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnAddDirectory.TextVisible = false;
            // 
            // lcChkIncludeSubdirectories
            // 
            this.lcChkIncludeSubdirectories.Control = this.chkIncludeSubdirectories;
            this.lcChkIncludeSubdirectories.Location = new System.Drawing.Point(0, 80);
            this.lcChkIncludeSubdirectories.Name = "lcChkIncludeSubdirectories";
            this.lcChkIncludeSubdirectories.Size = new System.Drawing.Size(612, 24);
            this.lcChkIncludeSubdirectories.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkIncludeSubdirectories.TextVisible = false;
            // 
            // lcLblImport
            // 
            this.lcLblImport.Control = this.lblImport;
            this.lcLblImport.Location = new System.Drawing.Point(0, 104);
            this.lcLblImport.Name = "lcLblImport";
            this.lcLblImport.Size = new System.Drawing.Size(612, 17);
            this.lcLblImport.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblImport.TextVisible = false;
            // 
            // lcBtnImportIndividual
            // 
            this.lcBtnImportIndividual.Control = this.btnImportIndividual;
            this.lcBtnImportIndividual.Location = new System.Drawing.Point(0, 121);
            this.lcBtnImportIndividual.Name = "lcBtnImportIndividual";
            this.lcBtnImportIndividual.Size = new System.Drawing.Size(148, 27);
            this.lcBtnImportIndividual.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnImportIndividual.TextVisible = false;
            // 
            // lcBtnLinkInvidual
            // 
            this.lcBtnLinkInvidual.Control = this.btnLinkInvidual;
            this.lcBtnLinkInvidual.Location = new System.Drawing.Point(0, 148);
            this.lcBtnLinkInvidual.Name = "lcBtnLinkInvidual";
            this.lcBtnLinkInvidual.Size = new System.Drawing.Size(148, 64);
            this.lcBtnLinkInvidual.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnLinkInvidual.TextVisible = false;
            // 
            // lcBtnImportDirectory
            // 
            this.lcBtnImportDirectory.Control = this.btnImportDirectory;
            this.lcBtnImportDirectory.Location = new System.Drawing.Point(148, 121);
            this.lcBtnImportDirectory.Name = "lcBtnImportDirectory";
            this.lcBtnImportDirectory.Size = new System.Drawing.Size(464, 27);
            this.lcBtnImportDirectory.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnImportDirectory.TextVisible = false;
            // 
            // lcBtnLinkDirectory
            // 
            this.lcBtnLinkDirectory.Control = this.btnLinkDirectory;
            this.lcBtnLinkDirectory.Location = new System.Drawing.Point(148, 148);
            this.lcBtnLinkDirectory.Name = "lcBtnLinkDirectory";
            this.lcBtnLinkDirectory.Size = new System.Drawing.Size(464, 64);
            this.lcBtnLinkDirectory.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnLinkDirectory.TextVisible = false;
            // 
            // lcBtnCancelVM
            // 
            this.lcBtnCancelVM.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lcBtnCancelVM.Control = this.btnCancelVM;
            resources.ApplyResources(this.lcBtnCancelVM, "lcBtnCancelVM");
            this.lcBtnCancelVM.Location = new System.Drawing.Point(533, 0);
            this.lcBtnCancelVM.Name = "lcBtnCancelVM";
            this.lcBtnCancelVM.Size = new System.Drawing.Size(79, 40);
            this.lcBtnCancelVM.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnCancelVM.TextVisible = false;
            // 
            // lcBtnCancelDirectory
            // 
            this.lcBtnCancelDirectory.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lcBtnCancelDirectory.Control = this.btnCancelDirectory;
            resources.ApplyResources(this.lcBtnCancelDirectory, "lcBtnCancelDirectory");
            this.lcBtnCancelDirectory.Location = new System.Drawing.Point(533, 40);
            this.lcBtnCancelDirectory.Name = "lcBtnCancelDirectory";
            this.lcBtnCancelDirectory.Size = new System.Drawing.Size(79, 40);
            this.lcBtnCancelDirectory.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnCancelDirectory.TextVisible = false;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // AddOfflineImages
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlAddOfflineImages);
            this.Name = "AddOfflineImages";
            ((System.ComponentModel.ISupportInitialize)(this.pnlAddOfflineImages)).EndInit();
            this.pnlAddOfflineImages.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeSubdirectories.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDirectory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtDirectory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnBrowseImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnBrowseDirectory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnAddImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnAddDirectory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkIncludeSubdirectories)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblImport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnImportIndividual)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnLinkInvidual)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnImportDirectory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnLinkDirectory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancelVM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancelDirectory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private MELRERO.UI.UserControls.STLabel lblImport;
        private MELRERO.UI.UserControls.STSimpleButton btnAddImage;
        private MELRERO.UI.UserControls.STTextBox txtImage;
        private MELRERO.UI.UserControls.STSimpleButton btnBrowseImage;
        private MELRERO.UI.UserControls.STSimpleButton btnBrowseDirectory;
        private MELRERO.UI.UserControls.STSimpleButton btnAddDirectory;
        private MELRERO.UI.UserControls.STTextBox txtDirectory;
        private MELRERO.UI.UserControls.STCheckBox chkIncludeSubdirectories;
        private MELRERO.UI.UserControls.STSimpleButton btnImportIndividual;
        private MELRERO.UI.UserControls.STSimpleButton btnImportDirectory;
        private MELRERO.UI.UserControls.STSimpleButton btnLinkDirectory;
        private MELRERO.UI.UserControls.STSimpleButton btnLinkInvidual;
        private MELRERO.UI.UserControls.STLayoutControl pnlAddOfflineImages;
        private MELRERO.UI.UserControls.STLayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtImage;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtDirectory;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnBrowseImage;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnBrowseDirectory;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnAddImage;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnAddDirectory;
        private DevExpress.XtraLayout.LayoutControlItem lcChkIncludeSubdirectories;
        private DevExpress.XtraLayout.LayoutControlItem lcLblImport;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnImportIndividual;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnLinkInvidual;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnImportDirectory;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnLinkDirectory;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
        private MELRERO.UI.UserControls.STSimpleButton btnCancelDirectory;
        private MELRERO.UI.UserControls.STSimpleButton btnCancelVM;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnCancelVM;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnCancelDirectory;
    }
}
