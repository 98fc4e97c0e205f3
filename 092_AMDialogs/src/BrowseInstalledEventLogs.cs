/*
 * Lists the event log names installed on the local machine in a read-only grid sorted by name, and
 * copies the rows the user picks into a table the caller reads back. The constructor builds the
 * empty result table and loads the names once. The Load handler binds them to the grid and applies
 * the single-select setting. Clicking OK or double-clicking a row copies every selected grid row
 * into the result table; a double-click also sets DialogResult itself, while OK closes through the
 * button's own DialogResult.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using AM.Dialogs.Helper_Classes;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

namespace AM.Dialogs;

/// <summary>
///     Used to assist in browsing controllee computers installation event log names
/// </summary>
public class BrowseInstalledEventLogs : XtraForm
{
    /// <summary>
    ///     Required designer variable.
    /// </summary>
    private IContainer components = null;

    //This dataset contains the EventLog Names of the installed Event Logs

    private readonly DataSet _installedEventLogsListDataSet;

    /// <summary>
    /// Handed back through SelectedItemsTable; its one EventLogName column shares its name with the
    /// grid's source column, so ImportRow copies the selected values into it.
    /// </summary>
    private DataTable _selectedItemsTable = new();

    /// <summary>
    /// Only read in the Load handler, so setting IsSingleSelect after the form has loaded leaves
    /// the grid's selection mode unchanged.
    /// </summary>
    private bool _IsSingleSelect;

    /// <summary>
    ///     default constructor
    /// </summary>
    public BrowseInstalledEventLogs()
    {
        InitializeComponent();

        _selectedItemsTable.Locale = CultureInfo.CurrentCulture;
        _selectedItemsTable.TableName = "InstalledEventLogs";
        // The name must stay "EventLogName", matching the column built in GetInstalledEventLogs
        // and the grid column's FieldName.
        _selectedItemsTable.Columns.Add("EventLogName", typeof(string));

        // Names are read once here, before the form is shown; the Load handler only binds them.
        _installedEventLogsListDataSet = GetInstalledEventLogs(Environment.MachineName);
    }

    /// <summary>
    ///     Used to determine whether user can select more than one Event Log at
    ///     once on dialog
    /// </summary>
    public bool IsSingleSelect
    {
        get => _IsSingleSelect;
        set => _IsSingleSelect = value;
    }

    /// <summary>
    ///     This gets and sets the table storing the event log names of all the event logs
    ///     that have been installed on a particular computer
    /// </summary>
    public DataTable SelectedItemsTable
    {
        get => _selectedItemsTable;
        set => _selectedItemsTable = value;
    }

    /// <summary>
    /// Builds a data set with one table holding one row per name that InstalledEventLogsHelper
    /// returns for machineName; callers take Tables[0]. For example, three log names give three
    /// rows.
    /// </summary>
    private static DataSet GetInstalledEventLogs(string machineName)
    {
        using var ds = new DataSet();
        ds.Locale = CultureInfo.CurrentCulture;

        // **** Define the intermediary data-table ****
        var dt = ds.Tables.Add("IntermediateTable");
        dt.Locale = CultureInfo.CurrentCulture;
        dt.Columns.Add("EventLogName", typeof(string));

        // clear existing entries first 
        dt.Clear();

        // get event log names
        foreach (var eventLogName in InstalledEventLogsHelper.GetEventLogNames(machineName))
        {
            var row = dt.NewRow();
            //Assign the values of this horizontal row
            row["EventLogName"] = eventLogName;
            dt.Rows.Add(row);
        }

        return ds;
    }

    /// <summary>
    ///     Retrieves the selected installed EventLogs
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void BrowseInstalledEventLogs_Load(object sender, EventArgs e)
    {
        // Tables[0] is the only table GetInstalledEventLogs adds.
        installedEventLogsList.DataSource = _installedEventLogsListDataSet.Tables[0];

        // if user has specified that they can only select one thing, disable this
        if (IsSingleSelect)
        {
            // The designer sets MultiSelect to true, so only the single-select case needs
            // changing.
            gridViewInstalledEventLogs.OptionsSelection.MultiSelect = false;
        }

        SetResources();
    }

    /// <summary>
    ///     Displays the locally installed EventLogs
    /// </summary>
    private void DisplayLocallyInstalledEventLogs()
    {
        // Builds a fresh data set instead of reusing the one loaded by the constructor.
        UpdateGrid(GetInstalledEventLogs(Environment.MachineName));
    }

    /// <summary>
    ///     Handles what happens when someone doubleclicks on a row in the grid
    /// </summary>
    /// <param name="control">a grid view</param>
    /// <param name="point">where they clicked</param>
    private void DoubleClickOnRow(GridView control, Point point)
    {
        var hitInfo = control.CalcHitInfo(point);

        // The hit test tells a double-click on a row from one on a header or empty space; anything
        // outside a row is ignored and the dialog stays open.
        if (hitInfo.InRow || hitInfo.InRowCell)
        {
            var view = installedEventLogsList.MainView as ColumnView;
            if (view != null)
            {
                // Every selected row is imported, not just the one clicked, so with multi-select a
                // double-click accepts the whole selection.
                var selectedRows = view.GetSelectedRows();

                foreach (var rowHandle in selectedRows)
                {
                    var row = view.GetDataRow(rowHandle);
                    // ImportRow appends a copy, and earlier rows are never removed, so the table
                    // grows with each import.
                    _selectedItemsTable.ImportRow(row);
                }
            }

            // indicate that the user is acceptingt he dialog
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    ///     Handles a click on the help button
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void helpButton_Click(object sender, EventArgs e)
    {
        OnHelpRequested(new HelpEventArgs(Point.Empty));
    }

    /// <summary>
    ///     Handles the DoubleClick event for the grid
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void installedEventLogsList_DoubleClick(object sender, EventArgs e)
    {
        var grid = (GridControl)sender;
        // MousePosition is in screen coordinates; CalcHitInfo needs grid client coordinates.
        var localisedClickPoint = grid.PointToClient(MousePosition);
        // The casts rely on the sender being a GridControl whose main view is a GridView, as
        // InitializeComponent sets up.
        DoubleClickOnRow((GridView)grid.MainView, localisedClickPoint);
    }

    /// <summary>
    ///     Indicates that the user does not want to look at the EventLogs in Active Directory for
    ///     the controlee user. Instead the user wants to look at the locally installed EventLogs
    /// </summary>
    /// <param name="sender">button</param>
    /// <param name="e">event argument</param>
    private void myComputerButton_Click(object sender, EventArgs e)
    {
        DisplayLocallyInstalledEventLogs();
    }

    /// <summary>
    ///     Used to handle the ok button being pressed
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void okButton_Click(object sender, EventArgs e)
    {
        // This mirrors the double-click path; closing the form comes from okButton's DialogResult
        // of OK, set in InitializeComponent.
        var view = installedEventLogsList.MainView as ColumnView;
        if (view != null)
        {
            var selectedRows = view.GetSelectedRows();

            foreach (var rowHandle in selectedRows)
            {
                var row = view.GetDataRow(rowHandle);
                _selectedItemsTable.ImportRow(row);
            }
        }
    }

    /// <summary>
    ///     Used to set any resources required by the Form
    /// </summary>
    private void SetResources()
    {
        helpButton.SetImage(DialogResources.Active_help_16);
    }

    /// <summary>
    ///     Updates the data source for the grid
    /// </summary>
    /// <param name="ds"></param>
    private void UpdateGrid(DataSet ds)
    {
        // Rebinding replaces the grid's rows with those of the new set's first table.
        installedEventLogsList.DataSource = ds.Tables[0];
    }

    #region Windows Form Designer generated code

    #region Private Variables

    private GridControl installedEventLogsList;

    private GridView gridViewInstalledEventLogs;

    private GridColumn eventLogNameColumn;

    private SimpleButton cancelButton;

    private SimpleButton okButton;

    private LayoutControl pnlDialogLayout;

    private LabelControl descriptionLabel;

    private LabelControl browseHeadingLabel;

    private LayoutControlGroup layoutControlGroup1;

    private LayoutControlItem lcOkButton;

    private LayoutControlItem lcCancelButton;

    private LayoutControlItem lcIinstalledEventLogsList;

    private LayoutControlItem lcBrowseHeadingLabel;

    private LayoutControlItem lcDescriptionLabel;

    private EmptySpaceItem lcEmptySpace1;

    private AM.Controls.HelpButton helpButton;

    private LayoutControlItem lcHelpButton;

    #endregion

    /// <summary>
    ///     Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    ///     Create the form and layout it's controls
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(BrowseInstalledEventLogs));
        this.installedEventLogsList = new DevExpress.XtraGrid.GridControl();
        this.gridViewInstalledEventLogs = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.eventLogNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
        this.pnlDialogLayout = new DevExpress.XtraLayout.LayoutControl();
        this.descriptionLabel = new DevExpress.XtraEditors.LabelControl();
        this.browseHeadingLabel = new DevExpress.XtraEditors.LabelControl();
        this.okButton = new DevExpress.XtraEditors.SimpleButton();
        this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
        this.lcOkButton = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcCancelButton = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcIinstalledEventLogsList = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcBrowseHeadingLabel = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcDescriptionLabel = new DevExpress.XtraLayout.LayoutControlItem();
        this.lcEmptySpace1 = new DevExpress.XtraLayout.EmptySpaceItem();
        this.helpButton = new AM.Controls.HelpButton();
        this.lcHelpButton = new DevExpress.XtraLayout.LayoutControlItem();
        ((System.ComponentModel.ISupportInitialize)(this.installedEventLogsList)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridViewInstalledEventLogs)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pnlDialogLayout)).BeginInit();
        this.pnlDialogLayout.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcOkButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcCancelButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcIinstalledEventLogsList)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcBrowseHeadingLabel)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcDescriptionLabel)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcEmptySpace1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcHelpButton)).BeginInit();
        this.SuspendLayout();
        // 
        // installedEventLogsList
        // 
        resources.ApplyResources(this.installedEventLogsList, "installedEventLogsList");
        this.installedEventLogsList.MainView = this.gridViewInstalledEventLogs;
        this.installedEventLogsList.Name = "installedEventLogsList";
        this.installedEventLogsList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewInstalledEventLogs});
        this.installedEventLogsList.DoubleClick += new System.EventHandler(this.installedEventLogsList_DoubleClick);
        // 
        // gridViewInstalledEventLogs
        // 
        this.gridViewInstalledEventLogs.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.eventLogNameColumn});
        this.gridViewInstalledEventLogs.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
        this.gridViewInstalledEventLogs.GridControl = this.installedEventLogsList;
        this.gridViewInstalledEventLogs.Name = "gridViewInstalledEventLogs";
        this.gridViewInstalledEventLogs.OptionsBehavior.Editable = false;
        this.gridViewInstalledEventLogs.OptionsBehavior.ReadOnly = true;
        this.gridViewInstalledEventLogs.OptionsCustomization.AllowColumnMoving = false;
        this.gridViewInstalledEventLogs.OptionsCustomization.AllowFilter = false;
        this.gridViewInstalledEventLogs.OptionsCustomization.AllowGroup = false;
        this.gridViewInstalledEventLogs.OptionsCustomization.AllowQuickHideColumns = false;
        this.gridViewInstalledEventLogs.OptionsFilter.AllowFilterEditor = false;
        this.gridViewInstalledEventLogs.OptionsFilter.AllowMRUFilterList = false;
        this.gridViewInstalledEventLogs.OptionsFind.AllowFindPanel = false;
        this.gridViewInstalledEventLogs.OptionsMenu.EnableColumnMenu = false;
        this.gridViewInstalledEventLogs.OptionsMenu.EnableFooterMenu = false;
        this.gridViewInstalledEventLogs.OptionsMenu.EnableGroupPanelMenu = false;
        this.gridViewInstalledEventLogs.OptionsMenu.ShowAutoFilterRowItem = false;
        this.gridViewInstalledEventLogs.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.gridViewInstalledEventLogs.OptionsSelection.MultiSelect = true;
        this.gridViewInstalledEventLogs.OptionsSelection.UseIndicatorForSelection = false;
        this.gridViewInstalledEventLogs.OptionsView.ShowGroupPanel = false;
        this.gridViewInstalledEventLogs.OptionsView.ShowIndicator = false;
        this.gridViewInstalledEventLogs.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.eventLogNameColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
        // 
        // eventLogNameColumn
        // 
        resources.ApplyResources(this.eventLogNameColumn, "eventLogNameColumn");
        this.eventLogNameColumn.FieldName = "EventLogName";
        this.eventLogNameColumn.Name = "eventLogNameColumn";
        // 
        // cancelButton
        // 
        this.cancelButton.AutoWidthInLayoutControl = true;
        this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        resources.ApplyResources(this.cancelButton, "cancelButton");
        this.cancelButton.Name = "cancelButton";
        this.cancelButton.StyleController = this.pnlDialogLayout;
        // 
        // pnlDialogLayout
        // 
        this.pnlDialogLayout.AllowCustomization = false;
        resources.ApplyResources(this.pnlDialogLayout, "pnlDialogLayout");
        this.pnlDialogLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
        this.pnlDialogLayout.Controls.Add(this.helpButton);
        this.pnlDialogLayout.Controls.Add(this.descriptionLabel);
        this.pnlDialogLayout.Controls.Add(this.browseHeadingLabel);
        this.pnlDialogLayout.Controls.Add(this.okButton);
        this.pnlDialogLayout.Controls.Add(this.cancelButton);
        this.pnlDialogLayout.Controls.Add(this.installedEventLogsList);
        this.pnlDialogLayout.Name = "pnlDialogLayout";
        this.pnlDialogLayout.Root = this.layoutControlGroup1;
        // 
        // descriptionLabel
        // 
        resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
        this.descriptionLabel.Name = "descriptionLabel";
        this.descriptionLabel.StyleController = this.pnlDialogLayout;
        // 
        // browseHeadingLabel
        // 
        this.browseHeadingLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("browseHeadingLabel.Appearance.Font")));
        this.browseHeadingLabel.Appearance.Options.UseFont = true;
        resources.ApplyResources(this.browseHeadingLabel, "browseHeadingLabel");
        this.browseHeadingLabel.Name = "browseHeadingLabel";
        this.browseHeadingLabel.StyleController = this.pnlDialogLayout;
        // 
        // okButton
        // 
        this.okButton.AutoWidthInLayoutControl = true;
        this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
        resources.ApplyResources(this.okButton, "okButton");
        this.okButton.Name = "okButton";
        this.okButton.StyleController = this.pnlDialogLayout;
        this.okButton.Click += new System.EventHandler(this.okButton_Click);
        // 
        // layoutControlGroup1
        // 
        this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
        this.layoutControlGroup1.GroupBordersVisible = false;
        this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcOkButton,
            this.lcCancelButton,
            this.lcIinstalledEventLogsList,
            this.lcBrowseHeadingLabel,
            this.lcDescriptionLabel,
            this.lcEmptySpace1,
            this.lcHelpButton});
        this.layoutControlGroup1.Name = "layoutControlGroup1";
        this.layoutControlGroup1.Size = new System.Drawing.Size(609, 481);
        resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
        this.layoutControlGroup1.TextVisible = false;
        // 
        // lcOkButton
        // 
        this.lcOkButton.Control = this.okButton;
        this.lcOkButton.Location = new System.Drawing.Point(431, 434);
        this.lcOkButton.Name = "lcOkButton";
        this.lcOkButton.Size = new System.Drawing.Size(79, 27);
        resources.ApplyResources(this.lcOkButton, "lcOkButton");
        this.lcOkButton.TextSize = new System.Drawing.Size(0, 0);
        this.lcOkButton.TextVisible = false;
        // 
        // lcCancelButton
        // 
        this.lcCancelButton.Control = this.cancelButton;
        this.lcCancelButton.Location = new System.Drawing.Point(510, 434);
        this.lcCancelButton.Name = "lcCancelButton";
        this.lcCancelButton.Size = new System.Drawing.Size(79, 27);
        resources.ApplyResources(this.lcCancelButton, "lcCancelButton");
        this.lcCancelButton.TextSize = new System.Drawing.Size(0, 0);
        this.lcCancelButton.TextVisible = false;
        // 
        // lcIinstalledEventLogsList
        // 
        this.lcIinstalledEventLogsList.Control = this.installedEventLogsList;
        this.lcIinstalledEventLogsList.Location = new System.Drawing.Point(0, 50);
        this.lcIinstalledEventLogsList.Name = "lcIinstalledEventLogsList";
        this.lcIinstalledEventLogsList.Size = new System.Drawing.Size(589, 384);
        resources.ApplyResources(this.lcIinstalledEventLogsList, "lcIinstalledEventLogsList");
        this.lcIinstalledEventLogsList.TextSize = new System.Drawing.Size(0, 0);
        this.lcIinstalledEventLogsList.TextVisible = false;
        // 
        // lcBrowseHeadingLabel
        // 
        this.lcBrowseHeadingLabel.Control = this.browseHeadingLabel;
        this.lcBrowseHeadingLabel.Location = new System.Drawing.Point(0, 0);
        this.lcBrowseHeadingLabel.Name = "lcBrowseHeadingLabel";
        this.lcBrowseHeadingLabel.Size = new System.Drawing.Size(159, 28);
        resources.ApplyResources(this.lcBrowseHeadingLabel, "lcBrowseHeadingLabel");
        this.lcBrowseHeadingLabel.TextSize = new System.Drawing.Size(0, 0);
        this.lcBrowseHeadingLabel.TextVisible = false;
        // 
        // lcDescriptionLabel
        // 
        this.lcDescriptionLabel.Control = this.descriptionLabel;
        this.lcDescriptionLabel.Location = new System.Drawing.Point(0, 28);
        this.lcDescriptionLabel.Name = "lcDescriptionLabel";
        this.lcDescriptionLabel.Size = new System.Drawing.Size(589, 22);
        this.lcDescriptionLabel.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
        resources.ApplyResources(this.lcDescriptionLabel, "lcDescriptionLabel");
        this.lcDescriptionLabel.TextSize = new System.Drawing.Size(0, 0);
        this.lcDescriptionLabel.TextVisible = false;
        // 
        // lcEmptySpace1
        // 
        this.lcEmptySpace1.AllowHotTrack = false;
        this.lcEmptySpace1.Location = new System.Drawing.Point(0, 434);
        this.lcEmptySpace1.Name = "lcEmptySpace1";
        this.lcEmptySpace1.Size = new System.Drawing.Size(431, 27);
        resources.ApplyResources(this.lcEmptySpace1, "lcEmptySpace1");
        this.lcEmptySpace1.TextSize = new System.Drawing.Size(0, 0);
        // 
        // helpButton
        // 
        resources.ApplyResources(this.helpButton, "helpButton");
        this.helpButton.Name = "helpButton";
        this.helpButton.StyleController = this.pnlDialogLayout;
        this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
        // 
        // lcHelpButton
        // 
        this.lcHelpButton.Control = this.helpButton;
        this.lcHelpButton.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
        this.lcHelpButton.Location = new System.Drawing.Point(159, 0);
        this.lcHelpButton.Name = "lcHelpButton";
        this.lcHelpButton.Size = new System.Drawing.Size(430, 28);
        resources.ApplyResources(this.lcHelpButton, "lcHelpButton");
        this.lcHelpButton.TextSize = new System.Drawing.Size(0, 0);
        this.lcHelpButton.TextVisible = false;
        // 
        // BrowseInstalledEventLogs
        // 
        this.AcceptButton = this.okButton;
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.cancelButton;
        this.Controls.Add(this.pnlDialogLayout);
        this.Icon = AM.Dialogs.DialogResources.Active_eventlog_control_16;
        this.MinimizeBox = false;
        this.Name = "BrowseInstalledEventLogs";
        this.ShowInTaskbar = false;
        this.Load += new System.EventHandler(this.BrowseInstalledEventLogs_Load);
        ((System.ComponentModel.ISupportInitialize)(this.installedEventLogsList)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridViewInstalledEventLogs)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pnlDialogLayout)).EndInit();
        this.pnlDialogLayout.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcOkButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcCancelButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcIinstalledEventLogsList)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcBrowseHeadingLabel)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcDescriptionLabel)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcEmptySpace1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lcHelpButton)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    #endregion 
}
