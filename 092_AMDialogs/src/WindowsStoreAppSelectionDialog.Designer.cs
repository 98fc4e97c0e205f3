namespace AM.Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using AM.Dialogs.NativeInterop;
    using AM.Language;
    using AM.Utilities;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;

    internal class WindowsStoreAppSelectionDialog : XtraForm
    {
        private const int helpId = 600;
        private List<LogoWindowsStoreApp> _logoAppList = new List<LogoWindowsStoreApp>();
        private IContainer components = null;
        private SimpleButton cancelButton;
        private GridControl gridControlAvailableApps;
        private GridView gridViewAvailableApps;
        private GridColumn gridColumnImage;
        private GridColumn gridColumnDisplayName;
        private GridColumn gridColumnPublisher;
        private SimpleButton buttonOK;
        private RepositoryItemPictureEdit pictureEditLogo;
        private LabelControl labelSelectFromList;
        private RepositoryItemCheckEdit repositoryItemCheckEditSelected;
        private RepositoryItemComboBox repositoryItemComboBoxVersionMatch;
        private RepositoryItemImageComboBox repositoryItemImageComboBoxVersionMatch;
        private SimpleButton buttonImportTemplate;
        private LinkLabel linkLabelMyValroTro;
        private RepositoryItemMemoEdit repositoryItemMemoEditPublisher;

        // ------------------------------------------------------ Instance methods

        public WindowsStoreAppSelectionDialog()
        {
            this.InitializeComponent();

            this.HelpRequested += this.WindowsStoreAppSelectionDialog_HelpRequested;
        }

        public LogoWindowsStoreApp SelectedStoreApp { get; private set; }

        // Protected methods

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        // Private methods

        private void ApplySelectedItem()
        {
            var selectedItems = this.GetSelectedItems();

            if (selectedItems.Count == 0)
            {
                return;
            }

            this.SelectedStoreApp = selectedItems[0];
            this.DialogResult = DialogResult.OK;
        }

        private void ButtonImportTemplate_Click(object sender, EventArgs e)
        {
            if (WinStoreAppSnippetImport.PromptForAndImportSnippet(this._logoAppList, this))
            {
                this.gridViewAvailableApps.RefreshData();
            }
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            this.ApplySelectedItem();
        }

        // ReSharper disable once ReturnTypeCanBeEnumerable.Local
        private List<LogoWindowsStoreApp> GetSelectedItems()
        {
            var selectedItems = new List<LogoWindowsStoreApp>();

            foreach (var rowIndex in this.gridViewAvailableApps.GetSelectedRows())
            {
                var item = this.gridViewAvailableApps.GetRow(rowIndex) as LogoWindowsStoreApp;
                selectedItems.Add(item);
            }

            return selectedItems;
        }

        private void GridControlAvailableApps_DoubleClick(object sender, EventArgs e)
        {
            var hitInfo = this.gridViewAvailableApps.CalcHitInfo(this.gridControlAvailableApps.PointToClient(Control.MousePosition));

            if (!hitInfo.InRow && !hitInfo.InRowCell)
            {
                return;
            }

            this.ApplySelectedItem();
        }

        private void GridViewAvailableApps_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName.Equals("Logo", StringComparison.Ordinal))
            {
                WinStoreAppHelpers.RenderLogoBackground(this.gridViewAvailableApps, e);
            }
        }

        private void GridViewAvailableApps_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column == this.gridColumnPublisher)
            {
                var item = e.Row as LogoWindowsStoreApp;
                e.Value = item.PublisherDisplayName + Environment.NewLine + item.Publisher;
            }
        }

        private void LinkLabelMyValroTro_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.linkLabelMyValroTro.Links[this.linkLabelMyValroTro.Links.IndexOf(e.Link)].Visited = true;
            var uri = e.Link.LinkData as string;

            if (uri != null && uri.StartsWith("myA", StringComparison.Ordinal))
            {
                try
                {
                    Process.Start(DialogResources.SupportPortalLink_AMConfigs);
                }
                catch (System.ComponentModel.Win32Exception)
                {
                    XtraMessageBox.Show(this, Phrase.UnableToLaunchLink, Phrase.ProductNameShort, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void WindowsStoreAppSelectionDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpController.ShowHelp(helpId);
            hlpevent.Handled = true;
        }

        private void WindowsStoreAppSelectionDialog_Load(object sender, EventArgs e)
        {
            this.linkLabelMyValroTro.Links[0].LinkData = "myAccount.example";
            var oldCursor = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                this._logoAppList = PackagedAppInterop.GetLocalWindowsStoreApps(false);
            }
            catch (DllNotFoundException)
            {
                XtraMessageBox.Show(this, Phrase.NotWindows8ErrorText, Phrase.PackagedAppsErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                Cursor.Current = oldCursor;
                this.gridControlAvailableApps.DataSource = this._logoAppList;
            }
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(WindowsStoreAppSelectionDialog));
            this.cancelButton = new SimpleButton();
            this.gridControlAvailableApps = new GridControl();
            this.gridViewAvailableApps = new GridView();
            this.gridColumnImage = new GridColumn();
            this.pictureEditLogo = new RepositoryItemPictureEdit();
            this.gridColumnDisplayName = new GridColumn();
            this.gridColumnPublisher = new GridColumn();
            this.repositoryItemMemoEditPublisher = new RepositoryItemMemoEdit();
            this.repositoryItemCheckEditSelected = new RepositoryItemCheckEdit();
            this.repositoryItemComboBoxVersionMatch = new RepositoryItemComboBox();
            this.repositoryItemImageComboBoxVersionMatch = new RepositoryItemImageComboBox();
            this.buttonOK = new SimpleButton();
            this.labelSelectFromList = new LabelControl();
            this.buttonImportTemplate = new SimpleButton();
            this.linkLabelMyValroTro = new LinkLabel();
            ((ISupportInitialize)this.gridControlAvailableApps).BeginInit();
            ((ISupportInitialize)this.gridViewAvailableApps).BeginInit();
            ((ISupportInitialize)this.pictureEditLogo).BeginInit();
            ((ISupportInitialize)this.repositoryItemMemoEditPublisher).BeginInit();
            ((ISupportInitialize)this.repositoryItemCheckEditSelected).BeginInit();
            ((ISupportInitialize)this.repositoryItemComboBoxVersionMatch).BeginInit();
            ((ISupportInitialize)this.repositoryItemImageComboBoxVersionMatch).BeginInit();
            this.SuspendLayout();

            // cancelButton
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.CausesValidation = false;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";

            // gridControlAvailableApps
            resources.ApplyResources(this.gridControlAvailableApps, "gridControlAvailableApps");
            this.gridControlAvailableApps.MainView = this.gridViewAvailableApps;
            this.gridControlAvailableApps.Name = "gridControlAvailableApps";
            this.gridControlAvailableApps.RepositoryItems.AddRange(new RepositoryItem[]
            {
                this.pictureEditLogo,
                this.repositoryItemCheckEditSelected,
                this.repositoryItemComboBoxVersionMatch,
                this.repositoryItemImageComboBoxVersionMatch,
                this.repositoryItemMemoEditPublisher
            });
            this.gridControlAvailableApps.ViewCollection.AddRange(new BaseView[] { this.gridViewAvailableApps });
            this.gridControlAvailableApps.DoubleClick += this.GridControlAvailableApps_DoubleClick;

            // gridViewAvailableApps
            this.gridViewAvailableApps.Columns.AddRange(new GridColumn[]
            {
                this.gridColumnImage,
                this.gridColumnDisplayName,
                this.gridColumnPublisher
            });
            this.gridViewAvailableApps.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            this.gridViewAvailableApps.GridControl = this.gridControlAvailableApps;
            this.gridViewAvailableApps.Name = "gridViewAvailableApps";
            this.gridViewAvailableApps.OptionsBehavior.Editable = false;
            this.gridViewAvailableApps.OptionsCustomization.AllowFilter = false;
            this.gridViewAvailableApps.OptionsCustomization.AllowGroup = false;
            this.gridViewAvailableApps.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridViewAvailableApps.OptionsFilter.AllowFilterEditor = false;
            this.gridViewAvailableApps.OptionsFilter.AllowMRUFilterList = false;
            this.gridViewAvailableApps.OptionsFilter.FilterEditorUseMenuForOperandsAndOperators = false;
            this.gridViewAvailableApps.OptionsFind.AllowFindPanel = false;
            this.gridViewAvailableApps.OptionsMenu.EnableColumnMenu = false;
            this.gridViewAvailableApps.OptionsMenu.EnableFooterMenu = false;
            this.gridViewAvailableApps.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewAvailableApps.OptionsNavigation.UseTabKey = false;
            this.gridViewAvailableApps.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewAvailableApps.OptionsView.ShowDetailButtons = false;
            this.gridViewAvailableApps.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            this.gridViewAvailableApps.OptionsView.ShowGroupPanel = false;
            this.gridViewAvailableApps.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            this.gridViewAvailableApps.OptionsView.ShowIndicator = false;
            this.gridViewAvailableApps.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            this.gridViewAvailableApps.RowHeight = 40;
            this.gridViewAvailableApps.SortInfo.AddRange(new GridColumnSortInfo[]
            {
                new GridColumnSortInfo(this.gridColumnDisplayName, ColumnSortOrder.Ascending)
            });
            this.gridViewAvailableApps.CustomDrawCell += this.GridViewAvailableApps_CustomDrawCell;
            this.gridViewAvailableApps.CustomUnboundColumnData += this.GridViewAvailableApps_CustomUnboundColumnData;

            // gridColumnImage
            this.gridColumnImage.AppearanceCell.BackColor = (Color)resources.GetObject("gridColumnImage.AppearanceCell.BackColor");
            this.gridColumnImage.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.gridColumnImage, "gridColumnImage");
            this.gridColumnImage.ColumnEdit = this.pictureEditLogo;
            this.gridColumnImage.FieldName = "Logo";
            this.gridColumnImage.Name = "gridColumnImage";
            this.gridColumnImage.OptionsColumn.AllowEdit = false;
            this.gridColumnImage.OptionsColumn.AllowFocus = false;
            this.gridColumnImage.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.gridColumnImage.OptionsColumn.AllowIncrementalSearch = false;
            this.gridColumnImage.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.gridColumnImage.OptionsColumn.AllowMove = false;
            this.gridColumnImage.OptionsColumn.AllowShowHide = false;
            this.gridColumnImage.OptionsColumn.AllowSize = false;
            this.gridColumnImage.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.gridColumnImage.OptionsColumn.FixedWidth = true;
            this.gridColumnImage.OptionsColumn.ReadOnly = true;
            this.gridColumnImage.OptionsColumn.ShowCaption = false;
            this.gridColumnImage.OptionsColumn.TabStop = false;
            this.gridColumnImage.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnImage.OptionsFilter.AllowFilter = false;

            // pictureEditLogo
            this.pictureEditLogo.AllowFocused = false;
            this.pictureEditLogo.Appearance.BackColor = (Color)resources.GetObject("pictureEditLogo.Appearance.BackColor");
            this.pictureEditLogo.Appearance.Options.UseBackColor = true;
            this.pictureEditLogo.InitialImageOptions.Image = (Image)resources.GetObject("pictureEditLogo.InitialImageOptions.Image");
            this.pictureEditLogo.Name = "pictureEditLogo";
            this.pictureEditLogo.ReadOnly = true;
            this.pictureEditLogo.SizeMode = PictureSizeMode.Squeeze;

            // gridColumnDisplayName
            resources.ApplyResources(this.gridColumnDisplayName, "gridColumnDisplayName");
            this.gridColumnDisplayName.FieldName = "DisplayName";
            this.gridColumnDisplayName.Name = "gridColumnDisplayName";
            this.gridColumnDisplayName.OptionsColumn.AllowEdit = false;
            this.gridColumnDisplayName.OptionsColumn.ReadOnly = true;
            this.gridColumnDisplayName.OptionsColumn.TabStop = false;

            // gridColumnPublisher
            resources.ApplyResources(this.gridColumnPublisher, "gridColumnPublisher");
            this.gridColumnPublisher.ColumnEdit = this.repositoryItemMemoEditPublisher;
            this.gridColumnPublisher.FieldName = "gridColumnPublisher";
            this.gridColumnPublisher.Name = "gridColumnPublisher";
            this.gridColumnPublisher.OptionsColumn.AllowEdit = false;
            this.gridColumnPublisher.OptionsColumn.ReadOnly = true;
            this.gridColumnPublisher.OptionsColumn.TabStop = false;
            this.gridColumnPublisher.UnboundType = UnboundColumnType.String;

            // repositoryItemMemoEditPublisher
            this.repositoryItemMemoEditPublisher.LinesCount = 2;
            this.repositoryItemMemoEditPublisher.Name = "repositoryItemMemoEditPublisher";
            this.repositoryItemMemoEditPublisher.WordWrap = false;

            // repositoryItemCheckEditSelected
            resources.ApplyResources(this.repositoryItemCheckEditSelected, "repositoryItemCheckEditSelected");
            this.repositoryItemCheckEditSelected.Name = "repositoryItemCheckEditSelected";

            // repositoryItemComboBoxVersionMatch
            resources.ApplyResources(this.repositoryItemComboBoxVersionMatch, "repositoryItemComboBoxVersionMatch");
            this.repositoryItemComboBoxVersionMatch.Buttons.AddRange(new EditorButton[]
            {
                new EditorButton((ButtonPredefines)resources.GetObject("repositoryItemComboBoxVersionMatch.Buttons"))
            });
            this.repositoryItemComboBoxVersionMatch.Name = "repositoryItemComboBoxVersionMatch";
            this.repositoryItemComboBoxVersionMatch.TextEditStyle = TextEditStyles.HideTextEditor;

            // repositoryItemImageComboBoxVersionMatch
            resources.ApplyResources(this.repositoryItemImageComboBoxVersionMatch, "repositoryItemImageComboBoxVersionMatch");
            this.repositoryItemImageComboBoxVersionMatch.Buttons.AddRange(new EditorButton[]
            {
                new EditorButton((ButtonPredefines)resources.GetObject("repositoryItemImageComboBoxVersionMatch.Buttons"))
            });
            this.repositoryItemImageComboBoxVersionMatch.Name = "repositoryItemImageComboBoxVersionMatch";

            // buttonOK
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Click += this.ButtonOK_Click;

            // labelSelectFromList
            resources.ApplyResources(this.labelSelectFromList, "labelSelectFromList");
            this.labelSelectFromList.Appearance.Font = (Font)resources.GetObject("labelSelectFromList.Appearance.Font");
            this.labelSelectFromList.Appearance.Options.UseFont = true;
            this.labelSelectFromList.Name = "labelSelectFromList";

            // buttonImportTemplate
            resources.ApplyResources(this.buttonImportTemplate, "buttonImportTemplate");
            this.buttonImportTemplate.Name = "buttonImportTemplate";
            this.buttonImportTemplate.Click += this.ButtonImportTemplate_Click;

            // linkLabelMyValroTro
            resources.ApplyResources(this.linkLabelMyValroTro, "linkLabelMyValroTro");
            this.linkLabelMyValroTro.Name = "linkLabelMyValroTro";
            this.linkLabelMyValroTro.TabStop = true;
            this.linkLabelMyValroTro.LinkClicked += this.LinkLabelMyValroTro_LinkClicked;

            // WindowsStoreAppSelectionDialog
            this.AcceptButton = this.buttonOK;
            this.Appearance.BackColor = (Color)resources.GetObject("WindowsStoreAppSelectionDialog.Appearance.BackColor");
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.linkLabelMyValroTro);
            this.Controls.Add(this.buttonImportTemplate);
            this.Controls.Add(this.labelSelectFromList);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.gridControlAvailableApps);
            this.Controls.Add(this.cancelButton);
            this.Icon = DialogResources.Active_WindowsApps_16;
            this.MinimizeBox = false;
            this.Name = "WindowsStoreAppSelectionDialog";
            this.ShowInTaskbar = false;
            this.Load += this.WindowsStoreAppSelectionDialog_Load;
            ((ISupportInitialize)this.gridControlAvailableApps).EndInit();
            ((ISupportInitialize)this.gridViewAvailableApps).EndInit();
            ((ISupportInitialize)this.pictureEditLogo).EndInit();
            ((ISupportInitialize)this.repositoryItemMemoEditPublisher).EndInit();
            ((ISupportInitialize)this.repositoryItemCheckEditSelected).EndInit();
            ((ISupportInitialize)this.repositoryItemComboBoxVersionMatch).EndInit();
            ((ISupportInitialize)this.repositoryItemImageComboBoxVersionMatch).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
