/*
 * A modal form lists packaged apps found on the local machine in a grid and lets the user tick the
 * ones to add to a rule, each with a version-matching criterion. On load, the local apps are
 * fetched into logoAppList, apps already in SelectedList are ticked, and any that are not
 * installed are appended. The list then becomes the grid's data source. Double-click, checkbox
 * clicks and snippet import all edit the same LogoWindowsStoreApp objects that the grid shows. On
 * OK, each ticked row is rebuilt from its XML into SelectedList, which the caller reads after the
 * dialog closes.
 */
namespace AM.Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using AM.Dialogs.NativeInterop;
    using AM.Language;
    using AM.ObjectModel;
    using ValroTro.Aom;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    /// <summary>
    /// Browse Windows Store Apps form that allows selection from the currently installed windows store 
    /// apps
    /// </summary>
    public class BrowseWindowsStoreApps : XtraForm
    {
        #region  Class Variables

        /// <summary>
        /// When true, the load handler shows no message if the native library for listing local
        /// apps cannot be found.
        /// </summary>
        private bool _editMode;
        /// <summary>
        /// Serves as both input and output: callers fill it with a rule's existing apps before the
        /// form loads, and ProcessSelection clears and refills this same list object on OK.
        /// </summary>
        private List<WindowsStoreApp> _selectedList = new List<WindowsStoreApp>();

        /// <summary>
        /// Backing list for the grid; ticks, version choices and imports all change these objects
        /// in place, and view row handles are mapped back into it through GetDataSourceRowIndex.
        /// </summary>
        private List<LogoWindowsStoreApp> logoAppList = new List<LogoWindowsStoreApp>();

        #endregion

        #region  Designer Variables

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraGrid.GridControl gridControlAvailableApps;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewAvailableApps;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnImage;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDisplayName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPublisher;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnVersion;
        private DevExpress.XtraEditors.SimpleButton buttonOK;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit pictureEditLogo;
        private DevExpress.XtraEditors.LabelControl labelSelectFromList;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSelected;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditSelected;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxVersionMatch;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxVersionMatch;
        private DevExpress.XtraEditors.SimpleButton buttonImportTemplate;
        private System.Windows.Forms.LinkLabel linkLabelMyValroTro;

        #endregion

        #region  .ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="BrowseWindowsStoreApps"/> class. 
        /// Constructor
        /// </summary>
        public BrowseWindowsStoreApps()
        {
            InitializeComponent();
        }

        #endregion

        #region  Properties

        /// <summary>
        /// Gets or sets a value indicating whether the window will use edit mode
        /// </summary>
        public bool EditMode
        {
            get
            {
                return this._editMode;
            }

            set
            {
                this._editMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the List of selected windows store apps
        /// </summary>
        public List<WindowsStoreApp> SelectedList
        {
            get
            {
                return this._selectedList;
            }

            set
            {
                this._selectedList = value;
            }
        }

        #endregion

        #region  Event Methods

        /// <summary>
        /// User interface form load event handler 
        /// </summary>
        /// <param name="sender">user interface control sender</param>
        /// <param name="e">event parameters</param>
        private void BrowseWindowsStoreApps_Load(object sender, EventArgs e)
        {
            // Overrides the designer's MultiSelect = true, so the user can highlight only one row
            // at a time from here on.
            gridViewAvailableApps.OptionsSelection.MultiSelect = false;
            linkLabelMyValroTro.Links[0].LinkData = "myAdminPortal.example";

            // The current cursor is saved so that the finally block can restore it after the wait
            // cursor, whether or not the lookup threw.
            var cursor = Cursor.Current;
            // The version combo is filled before any data is bound, so every row's VersionMatch
            // editor has its four choices ready.
            SetupCombo();

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // A DllNotFoundException is handled as the platform lacking packaged-app support;
                // the list then keeps its prior contents, and the grid is still set up in finally.
                logoAppList = PackagedAppInterop.GetLocalWindowsStoreApps(true);
            }
            catch (DllNotFoundException)
            {
                if (!_editMode)
                {
                    XtraMessageBox.Show(this, Phrase.NotWindows8ErrorText, Phrase.PackagedAppsErrorCaption, MessageBoxButtons.OK, 
                        MessageBoxIcon.Asterisk);
                }
            }
            finally
            {
                var gridView = this.gridControlAvailableApps.MainView as ColumnView; 
                // Columns[2] is gridColumnDisplayName, given the column order set in
                // InitializeComponent (Selected, Image, DisplayName, Publisher, Version), so rows
                // are sorted by display name ascending.
                gridViewAvailableApps.SortInfo.AddRange(new[] { new GridColumnSortInfo(gridView.Columns[2], DevExpress.Data.ColumnSortOrder.Ascending) });

                // The list is replaced with an empty one when the lookup yields null, so that
                // InitialiseSelectedItems, binding and ProcessSelection always work on a list.
                if (logoAppList == null) 
                {
                    logoAppList = new List<LogoWindowsStoreApp>();  
                }

                // This runs before binding because it can append rows for apps that are not
                // installed, so these rows appear without a later refresh.
                InitialiseSelectedItems();                
                this.gridControlAvailableApps.DataSource = logoAppList;
                Cursor.Current = cursor;

                // The first row in sorted order starts out highlighted and focused.
                gridViewAvailableApps.ClearSelection();
                gridViewAvailableApps.SelectRow(0);
                gridViewAvailableApps.FocusedRowHandle = 0;
            }
        }

        /// <summary>
        /// Import from snippet button click event handler
        /// </summary>
        /// <param name="sender">control sender</param>
        /// <param name="e">event parameters</param>
        private void buttonImportTemplate_Click(object sender, EventArgs e)
        {
            // The import edits logoAppList in place; the grid is refreshed only on success, so
            // that it redraws the changed or added rows.
            var isImportGood = WinStoreAppSnippetImport.PromptForAndImportSnippet(logoAppList, this);
            if (isImportGood) 
            {
                gridViewAvailableApps.RefreshData();
            }
        }

        /// <summary>
        /// OK button click event handler
        /// </summary>
        /// <param name="sender">user interface control sender</param>
        /// <param name="e">event parameters</param>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // ProcessSelection as written always returns true, so OK always closes the dialog with
            // DialogResult.OK.
            if (this.ProcessSelection())
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Get Selected Items from table (Highlighted only)
        /// </summary>
        /// <param name="selectedList">List of currently selected windows store apps</param>
        private void GetSelectedItems(out List<LogoWindowsStoreApp> selectedList)
        {
            // The out list is always created, and it stays empty when there is no column view, no
            // rows or no highlight.
            selectedList = new List<LogoWindowsStoreApp>();
            var gridView = this.gridControlAvailableApps.MainView as ColumnView;
            if (gridView != null && logoAppList != null && logoAppList.Count > 0)
            {
                var rowSelected = gridView.GetSelectedRows();
                foreach (var s in rowSelected)
                {
                    // Negative row handles do not refer to data rows, so they are skipped.
                    if (s > -1)
                    {
                        // View handles follow the sorted order, not list order, so they are mapped
                        // back. For example, if logoAppList holds [Zed, Alpha], then Alpha is view
                        // handle 0 but list index 1.
                        selectedList.Add(logoAppList[gridView.GetDataSourceRowIndex(s)]);    
                    }
                }
            }                
        }

        /// <summary>
        /// Double clicked event handler
        /// </summary>
        /// <param name="sender">user interface control sender</param>
        /// <param name="e">event parameters</param>
        private void gridControlAvailableApps_DoubleClick(object sender, EventArgs e)
        {
            // MousePosition is in screen coordinates and is converted to grid coordinates for the
            // hit test.
            var hitInfo = gridViewAvailableApps.CalcHitInfo(this.gridControlAvailableApps.PointToClient(MousePosition));

            // Double-clicks on headers or empty space do not toggle anything.
            if (!hitInfo.InRow && !hitInfo.InRowCell) return;

            var selected = new List<LogoWindowsStoreApp>();
            GetSelectedItems(out selected);

            // The tick is flipped only when exactly one row is highlighted; UpdateCurrentRow makes
            // the grid show the new value.
            if (selected.Count == 1)
            {
                selected[0].AddToRule = selected[0].AddToRule ? false : true;                
                gridViewAvailableApps.UpdateCurrentRow();
            }
        }

        private void gridViewAvailableApps_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Field names are compared ordinally against the FieldName values set in
            // InitializeComponent.
            if (e.Column.FieldName.Equals("Logo", StringComparison.Ordinal))
            {
                WinStoreAppHelpers.RenderLogoBackground(gridViewAvailableApps, e);                
            }

            if (e.Column.FieldName.Equals("VersionMatch", StringComparison.Ordinal))
            {
                var currow = gridViewAvailableApps.GetRow(e.RowHandle) as LogoWindowsStoreApp;
                if (currow != null)
                {
                    // This default covers AllVersions and any value that the switch below does not
                    // list.
                    string dispValue = Phrase.VersionMatchingAllVersions;                                    
                    switch (currow.VersionMatch)
                    {
                        case VersionMatchingCriteria.AndAbove:
                            dispValue = string.Format(CultureInfo.CurrentCulture, "{0}: {1}", currow.PackageVersion, Phrase.VersionMatchingAndAbove);
                            break;
                        case VersionMatchingCriteria.AndBelow:
                            dispValue = string.Format(CultureInfo.CurrentCulture, "{0}: {1}", currow.PackageVersion, Phrase.VersionMatchingAndBelow);
                            break;
                        case VersionMatchingCriteria.Exactly:
                            dispValue = string.Format(CultureInfo.CurrentCulture, "{0}: {1}", currow.PackageVersion, Phrase.VersionMatchingExactly);
                            break;
                        default:
                            break;
                    }                

                    e.DisplayText = dispValue;
                }
            }
        }

        /// <summary>
        /// Moves VersionMatch values between the grid and the row object: a get reads the row's
        /// criterion, and a set stores the edited value back on the same object in logoAppList.
        /// </summary>
        private void gridViewAvailableApps_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column.FieldName.Equals("VersionMatch", StringComparison.Ordinal))
            {
                var row = e.Row as LogoWindowsStoreApp;
                if (e.IsGetData)
                {
                    e.Value = row.VersionMatch;
                }
                else
                {
                    // The combo items carry VersionMatchingCriteria values (see SetupCombo), so
                    // the edited value is cast back to that enum.
                    var value = (VersionMatchingCriteria)e.Value;
                    row.VersionMatch = value;
                }                
            }      
        }

        /// <summary>
        /// Lets one checkbox click set the tick on all highlighted rows. A Ctrl-click is passed
        /// through untouched. The handler also returns early when exactly one row is highlighted or
        /// when the click lands on a row that is not highlighted.
        /// </summary>
        private void gridViewAvailableApps_MouseDown(object sender, MouseEventArgs e)
        {
            if ((Control.ModifierKeys & Keys.Control) != Keys.Control)
            {
                var grid = sender as DevExpress.XtraGrid.Views.Grid.GridView;
                var hitInfo = grid.CalcHitInfo(e.Location);
                var selections = grid.GetSelectedRows();

                if (selections.Length == 1)
                {
                    return;
                }
                else if (!grid.IsRowSelected(hitInfo.RowHandle))
                {
                    return;
                }

                // The exact type check limits this to cells whose editor is a plain check edit,
                // which in this grid is only the AddToRule column.
                if (hitInfo.InRowCell && hitInfo.Column.RealColumnEdit.GetType() == typeof(RepositoryItemCheckEdit))
                {                         
                    // The clicked cell is focused and its editor opened, so that Toggle acts on
                    // the checkbox under the pointer.
                    grid.FocusedRowHandle = hitInfo.RowHandle;
                    grid.FocusedColumn = hitInfo.Column;
                    grid.ShowEditor();

                    var checkEdit = grid.ActiveEditor as CheckEdit;
                    checkEdit.Toggle();
                    (e as DXMouseEventArgs).Handled = true; //cancels the MouseDown event
                    // Read after Toggle, so this is the new state that is copied to every
                    // highlighted row.
                    var value = checkEdit.Checked;
                    
                    // don't assume that only one will be selected, and do nothing smart for multi-selections...                                        
                    foreach (var row in selections)
                    {
                        // For example, if three rows are highlighted with one ticked and the user
                        // clicks that ticked box, all three become unticked.
                        var currow = grid.GetRow(row) as LogoWindowsStoreApp;
                        currow.AddToRule = value;
                    }

                    // at this point, no rows are selected, so use the hittest item to get the underlying item
                    if (selections.Length == 0)
                    {
                        var currow = grid.GetRow(hitInfo.RowHandle) as LogoWindowsStoreApp;

                        if (currow != null)
                        {
                            currow.AddToRule = value;
                        }
                    }

                    // Several rows may have changed, so the whole view is refreshed rather than
                    // one row.
                    grid.RefreshData();                                                            
                }                             
            }      
        }

        #endregion

        #region Class Methods

        /// <summary>
        /// Initialise Selected Items from existing rules (only for Edit Mode)
        /// </summary>
        private void InitialiseSelectedItems()
        {
            // An empty list means there are no existing apps to mark, so all rows stay unticked.
            if (SelectedList.Count == 0)
            {
                return;
            }

            foreach (var presentApp in SelectedList)
            {
                try
                {                
                    // Paths are matched case-insensitively. Single throws
                    // InvalidOperationException both for no match and for two or more matches, so
                    // either case goes to the catch and adds a new row.
                    var returnedRow = this.logoAppList.Single(p => p.Path.Equals(presentApp.Path, StringComparison.OrdinalIgnoreCase));          
                    returnedRow.AddToRule = true;
                    // The installed row takes the saved criterion, so the combo shows the rule's
                    // existing setting.
                    returnedRow.VersionMatch = presentApp.VersionMatch;
                }
                catch (InvalidOperationException)
                {
                    // apps from existing rules that are not installed on the current system are added 
                    // without a logo so that the user will know what is going on
                    var newApp = new LogoWindowsStoreApp();
                    // The row is rebuilt from the existing app's stored XML, since there is no
                    // installed app to copy from.
                    newApp.ParseXml(presentApp.Xml);
                    newApp.AddToRule = true;
                    PackagedAppInterop.PopulateNoLogo(newApp);
                    logoAppList.Add(newApp);                    

                }                                                                                                    
            }
        }

        /// <summary>
        /// My valrotro link clicked event handler
        /// </summary>
        /// <param name="sender">control sender</param>
        /// <param name="e">event parameters</param>
        private void linkLabelMyValroTro_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The clicked link is marked visited so that it takes the visited link colour.
            linkLabelMyValroTro.Links[linkLabelMyValroTro.Links.IndexOf(e.Link)].Visited = true;

            string target = e.Link.LinkData as string;
            // The LinkData set in the load handler is only used as a prefix check; the page that
            // opens comes from a resource string.
            if ((target != null) && (target.StartsWith("myA", StringComparison.Ordinal)))
            {
                try
                {
                    // Process.Start with a string opens the target through the shell, which throws
                    // Win32Exception when it cannot launch; a message is shown instead.
                    System.Diagnostics.Process.Start(DialogResources.SupportPortalLink_AMConfigs);
                }
                catch (Win32Exception)
                {
                    String message = Phrase.UnableToLaunchLink;
                    String caption = Phrase.ProductNameShort;
                    XtraMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Process the current datagrid selection
        /// </summary>
        /// <returns>Flag for whether the process was successful</returns>
        private bool ProcessSelection()
        {
            // Clearing first makes the list hold only the current ticks, which replaces whatever
            // the caller passed in.
            this.SelectedList.Clear();

            // A snapshot of the ticked rows is taken, in logoAppList order rather than grid sort
            // order.
            var selectedList = this.logoAppList.Where(p => p.AddToRule).ToList();

            foreach (var selectedRow in selectedList)
            {
                try
                {
                    // Each entry is a new object parsed from the row's XML, not the grid row
                    // itself, so later edits to logoAppList do not reach SelectedList.
                    var winapp = WindowsStoreApp.ManufactureInstance();
                    winapp.ParseXml(selectedRow.Xml);

                    // Instances whose type is WindowsStoreAppCustom also have UpdatePath called
                    // after parsing.
                    var app = winapp as WindowsStoreAppCustom;
                    if (app != null)
                    {
                        app.UpdatePath();
                    }

                    this.SelectedList.Add(winapp);
                }
                catch (AomMapClashingKeyException)
                {
                    //ignore
                }                    
            }

            // Entries that throw AomMapClashingKeyException are left out, and the method still
            // reports success.
            return true;
        }

        private void SetupCombo()
        {
            // BeginUpdate/EndUpdate batch the four additions. Each item pairs a display phrase
            // with the enum value that is stored on the row when chosen.
            repositoryItemImageComboBoxVersionMatch.BeginUpdate();
            repositoryItemImageComboBoxVersionMatch.Items.Add(new ImageComboBoxItem(Phrase.VersionMatchingAndAbove, VersionMatchingCriteria.AndAbove));
            repositoryItemImageComboBoxVersionMatch.Items.Add(new ImageComboBoxItem(Phrase.VersionMatchingAndBelow, VersionMatchingCriteria.AndBelow));
            repositoryItemImageComboBoxVersionMatch.Items.Add(new ImageComboBoxItem(Phrase.VersionMatchingExactly, VersionMatchingCriteria.Exactly));            
            repositoryItemImageComboBoxVersionMatch.Items.Add(new ImageComboBoxItem(Phrase.VersionMatchingAllVersions, VersionMatchingCriteria.AllVersions));            
            repositoryItemImageComboBoxVersionMatch.EndUpdate();
        }

        #endregion

        #region Designer Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit Dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the event handlers. The column order here fixes the
        /// Columns[2] index used for sorting in the load handler. The selection column is bound to
        /// the AddToRule field, and the version column edits VersionMatch through the image combo.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrowseWindowsStoreApps));
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlAvailableApps = new DevExpress.XtraGrid.GridControl();
            this.gridViewAvailableApps = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditSelected = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pictureEditLogo = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.gridColumnDisplayName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnPublisher = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnVersion = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBoxVersionMatch = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemComboBoxVersionMatch = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
            this.labelSelectFromList = new DevExpress.XtraEditors.LabelControl();
            this.buttonImportTemplate = new DevExpress.XtraEditors.SimpleButton();
            this.linkLabelMyValroTro = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAvailableApps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAvailableApps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxVersionMatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxVersionMatch)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.CausesValidation = false;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            // 
            // gridControlAvailableApps
            // 
            resources.ApplyResources(this.gridControlAvailableApps, "gridControlAvailableApps");
            this.gridControlAvailableApps.MainView = this.gridViewAvailableApps;
            this.gridControlAvailableApps.Name = "gridControlAvailableApps";
            this.gridControlAvailableApps.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.pictureEditLogo,
            this.repositoryItemCheckEditSelected,
            this.repositoryItemComboBoxVersionMatch,
            this.repositoryItemImageComboBoxVersionMatch});
            this.gridControlAvailableApps.TabStop = false;
            this.gridControlAvailableApps.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAvailableApps});
            this.gridControlAvailableApps.DoubleClick += new System.EventHandler(this.gridControlAvailableApps_DoubleClick);
            // 
            // gridViewAvailableApps
            // 
            this.gridViewAvailableApps.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnSelected,
            this.gridColumnImage,
            this.gridColumnDisplayName,
            this.gridColumnPublisher,
            this.gridColumnVersion});
            this.gridViewAvailableApps.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewAvailableApps.GridControl = this.gridControlAvailableApps;
            this.gridViewAvailableApps.Name = "gridViewAvailableApps";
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
            this.gridViewAvailableApps.OptionsSelection.MultiSelect = true;
            this.gridViewAvailableApps.OptionsSelection.UseIndicatorForSelection = false;
            this.gridViewAvailableApps.OptionsView.ShowDetailButtons = false;
            this.gridViewAvailableApps.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewAvailableApps.OptionsView.ShowGroupPanel = false;
            this.gridViewAvailableApps.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewAvailableApps.OptionsView.ShowIndicator = false;
            this.gridViewAvailableApps.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewAvailableApps.RowHeight = 40;
            this.gridViewAvailableApps.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewAvailableApps_CustomDrawCell);
            this.gridViewAvailableApps.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridViewAvailableApps_CustomUnboundColumnData);
            this.gridViewAvailableApps.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridViewAvailableApps_MouseDown);
            // 
            // gridColumnSelected
            // 
            this.gridColumnSelected.ColumnEdit = this.repositoryItemCheckEditSelected;
            this.gridColumnSelected.FieldName = "AddToRule";
            this.gridColumnSelected.MaxWidth = 20;
            this.gridColumnSelected.Name = "gridColumnSelected";
            this.gridColumnSelected.OptionsColumn.AllowSize = false;
            this.gridColumnSelected.OptionsColumn.FixedWidth = true;
            this.gridColumnSelected.OptionsColumn.ShowCaption = false;
            this.gridColumnSelected.OptionsColumn.TabStop = false;
            this.gridColumnSelected.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            resources.ApplyResources(this.gridColumnSelected, "gridColumnSelected");
            // 
            // repositoryItemCheckEditSelected
            // 
            resources.ApplyResources(this.repositoryItemCheckEditSelected, "repositoryItemCheckEditSelected");
            this.repositoryItemCheckEditSelected.Name = "repositoryItemCheckEditSelected";
            // 
            // gridColumnImage
            // 
            this.gridColumnImage.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridColumnImage.AppearanceCell.BackColor")));
            this.gridColumnImage.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.gridColumnImage, "gridColumnImage");
            this.gridColumnImage.ColumnEdit = this.pictureEditLogo;
            this.gridColumnImage.FieldName = "Logo";
            this.gridColumnImage.Name = "gridColumnImage";
            this.gridColumnImage.OptionsColumn.AllowEdit = false;
            this.gridColumnImage.OptionsColumn.AllowFocus = false;
            this.gridColumnImage.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnImage.OptionsColumn.AllowIncrementalSearch = false;
            this.gridColumnImage.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnImage.OptionsColumn.AllowMove = false;
            this.gridColumnImage.OptionsColumn.AllowShowHide = false;
            this.gridColumnImage.OptionsColumn.AllowSize = false;
            this.gridColumnImage.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnImage.OptionsColumn.FixedWidth = true;
            this.gridColumnImage.OptionsColumn.ReadOnly = true;
            this.gridColumnImage.OptionsColumn.ShowCaption = false;
            this.gridColumnImage.OptionsColumn.TabStop = false;
            this.gridColumnImage.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnImage.OptionsFilter.AllowFilter = false;
            // 
            // pictureEditLogo
            // 
            this.pictureEditLogo.AllowFocused = false;
            this.pictureEditLogo.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEditLogo.Appearance.BackColor")));
            this.pictureEditLogo.Appearance.Options.UseBackColor = true;
            this.pictureEditLogo.InitialImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("pictureEditLogo.InitialImageOptions.Image")));
            this.pictureEditLogo.Name = "pictureEditLogo";
            this.pictureEditLogo.ReadOnly = true;
            this.pictureEditLogo.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            // 
            // gridColumnDisplayName
            // 
            resources.ApplyResources(this.gridColumnDisplayName, "gridColumnDisplayName");
            this.gridColumnDisplayName.FieldName = "DisplayName";
            this.gridColumnDisplayName.Name = "gridColumnDisplayName";
            this.gridColumnDisplayName.OptionsColumn.AllowEdit = false;
            this.gridColumnDisplayName.OptionsColumn.ReadOnly = true;
            this.gridColumnDisplayName.OptionsColumn.TabStop = false;
            // 
            // gridColumnPublisher
            // 
            resources.ApplyResources(this.gridColumnPublisher, "gridColumnPublisher");
            this.gridColumnPublisher.FieldName = "Publisher";
            this.gridColumnPublisher.Name = "gridColumnPublisher";
            this.gridColumnPublisher.OptionsColumn.AllowEdit = false;
            this.gridColumnPublisher.OptionsColumn.ReadOnly = true;
            this.gridColumnPublisher.OptionsColumn.TabStop = false;
            // 
            // gridColumnVersion
            // 
            resources.ApplyResources(this.gridColumnVersion, "gridColumnVersion");
            this.gridColumnVersion.ColumnEdit = this.repositoryItemImageComboBoxVersionMatch;
            this.gridColumnVersion.FieldName = "VersionMatch";
            this.gridColumnVersion.Name = "gridColumnVersion";
            this.gridColumnVersion.OptionsColumn.TabStop = false;
            this.gridColumnVersion.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // 
            // repositoryItemImageComboBoxVersionMatch
            // 
            resources.ApplyResources(this.repositoryItemImageComboBoxVersionMatch, "repositoryItemImageComboBoxVersionMatch");
            this.repositoryItemImageComboBoxVersionMatch.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageComboBoxVersionMatch.Buttons"))))});
            this.repositoryItemImageComboBoxVersionMatch.Name = "repositoryItemImageComboBoxVersionMatch";
            // 
            // repositoryItemComboBoxVersionMatch
            // 
            resources.ApplyResources(this.repositoryItemComboBoxVersionMatch, "repositoryItemComboBoxVersionMatch");
            this.repositoryItemComboBoxVersionMatch.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBoxVersionMatch.Buttons"))))});
            this.repositoryItemComboBoxVersionMatch.Name = "repositoryItemComboBoxVersionMatch";
            this.repositoryItemComboBoxVersionMatch.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // labelSelectFromList
            // 
            resources.ApplyResources(this.labelSelectFromList, "labelSelectFromList");
            this.labelSelectFromList.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelSelectFromList.Appearance.Font")));
            this.labelSelectFromList.Appearance.Options.UseFont = true;
            this.labelSelectFromList.Name = "labelSelectFromList";
            // 
            // buttonImportTemplate
            // 
            resources.ApplyResources(this.buttonImportTemplate, "buttonImportTemplate");
            this.buttonImportTemplate.Name = "buttonImportTemplate";
            this.buttonImportTemplate.Click += new System.EventHandler(this.buttonImportTemplate_Click);
            // 
            // linkLabelMyValroTro
            // 
            resources.ApplyResources(this.linkLabelMyValroTro, "linkLabelMyValroTro");
            this.linkLabelMyValroTro.Name = "linkLabelMyValroTro";
            this.linkLabelMyValroTro.TabStop = true;
            this.linkLabelMyValroTro.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelMyValroTro_LinkClicked);
            // 
            // BrowseWindowsStoreApps
            // 
            this.AcceptButton = this.buttonOK;
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("BrowseWindowsStoreApps.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.linkLabelMyValroTro);
            this.Controls.Add(this.buttonImportTemplate);
            this.Controls.Add(this.labelSelectFromList);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.gridControlAvailableApps);
            this.Controls.Add(this.cancelButton);
            this.Icon = DialogResources.Active_WindowsApps_16;
            this.MinimizeBox = false;
            this.Name = "BrowseWindowsStoreApps";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.BrowseWindowsStoreApps_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAvailableApps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAvailableApps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxVersionMatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxVersionMatch)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
