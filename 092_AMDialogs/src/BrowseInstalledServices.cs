/*
 * Shows the Windows services installed on a machine in a read-only, sortable grid and lets the
 * user pick one or more of them. The constructor loads the local machine's services into a
 * DataSet, and the Load handler binds its first table to the grid. The Connect button reloads the
 * grid from a remote computer, optionally under supplied credentials, and falls back to the local
 * list if that fails. OK and a row double-click copy the selected rows into SelectedItemsTable,
 * which the caller reads after ShowDialog returns OK.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Net;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.Utils;
using AM.Dialogs.Helper_Classes;
using AM.Language;
using AM.Controls;

namespace AM.Dialogs
{
	/// <summary>
	/// This is the class that defines a dialog for browsing
	/// Installed Services. It allows browsing Installed Services
	/// (locally by default or from a remote computer)
	/// </summary>
    public class BrowseInstalledServices : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Declare variables
		/// </summary>
		private DataSet _installedServicesListDataSet;
		/// <summary>
		/// Read only in the Load handler, so it has to be set before the dialog is shown.
		/// </summary>
		private bool _isSingleSelect;

		// A table to store the names of the selected Installed Services
		private DataTable _selectedItemsTable = new DataTable();

		/// <summary>
		/// Control declarations
		/// </summary>
        private DevExpress.XtraGrid.GridControl installedServicesList;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewInstalledServices;
        private DevExpress.XtraGrid.Columns.GridColumn displayNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn serviceNameColumn;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton connectButton;
        private DevExpress.XtraEditors.SimpleButton myComputerButton;
        private DevExpress.XtraLayout.LayoutControl pnlDialogLayout;
        private DevExpress.XtraEditors.LabelControl connectedToControl;
        private DevExpress.XtraEditors.LabelControl connectedToLabel;
        private DevExpress.XtraEditors.LabelControl descriptionLabel;
        private DevExpress.XtraEditors.LabelControl browseHeadingLabel;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lcMyComputerButton;
        private DevExpress.XtraLayout.LayoutControlItem lcConnectButton;
        private DevExpress.XtraLayout.LayoutControlItem lcOkButton;
        private DevExpress.XtraLayout.LayoutControlItem lcCancelButton;
        private DevExpress.XtraLayout.LayoutControlItem lcInstalledServicesList;
        private DevExpress.XtraLayout.LayoutControlItem lcBrowseHeadingLabel;
        private DevExpress.XtraLayout.LayoutControlItem lcDescriptionLabel;
        private DevExpress.XtraLayout.LayoutControlItem lcConnectedToLabel;
        private DevExpress.XtraLayout.LayoutControlItem lcConnectedToControl;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private AM.Controls.HelpButton helpButton;
        private DevExpress.XtraLayout.LayoutControlItem lcHelpButton;

		/// <summary>
		/// Constructor
		/// </summary>
		public BrowseInstalledServices()
		{
			// Required by the Windows Form Designer
			InitializeComponent();
			
			// Create a table to save the selected items
			_selectedItemsTable.Locale = CultureInfo.CurrentCulture;
			// These column names match the ones built in GetInstalledServices, because ImportRow
			// copies values only into columns whose names match.
			_selectedItemsTable.TableName = "InstalledServices";
			_selectedItemsTable.Columns.Add("DisplayName", typeof(System.String));
			_selectedItemsTable.Columns.Add("ServiceName", typeof(System.String));
			try
			{
				// If retrieval throws, the field stays null and the Load handler leaves the grid
				// unbound, so the dialog opens with an empty list instead of failing.
				_installedServicesListDataSet = GetInstalledServices(Environment.MachineName);
			}
			catch (Exception)
			{
				XtraMessageBox.Show(Phrase.InstalledServicesRetrievalError, 
                    Phrase.InstalledServicesRetrievalErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// When true, the Load handler turns off the grid's multi-row selection, so the result
		/// table gets at most one row per confirmation.
		/// </summary>
		public bool IsSingleSelect
		{
			get { return _isSingleSelect; }
			set { _isSingleSelect = value; }
		}
		

		/// <summary>
		/// Get the selected Installed Services
		/// </summary>
		public DataTable SelectedItemsTable
		{
			// Rows are appended by OK and double-click and are never cleared here.
			get { return _selectedItemsTable; }
			// A replacement table needs DisplayName and ServiceName columns, or ImportRow will
			// leave its rows empty.
			set { _selectedItemsTable = value; }
		}

		/// <summary>
		/// Get a list of all the Installed Services on the specified machine
		/// </summary>
		/// <param name="machineName">The name of the machine</param>
		/// <returns>The list of installed services</returns>
		static DataSet GetInstalledServices(string machineName)
		{
			using(DataSet ds = new DataSet())
			{
				ds.Locale = CultureInfo.CurrentCulture;
				// Being the only table, it is Tables[0], which both the Load handler and
				// UpdateGrid bind to the grid.
				DataTable intermediateTable = ds.Tables.Add("IntermediateTable");
				intermediateTable.Locale = CultureInfo.CurrentCulture;
				intermediateTable.Columns.Add("DisplayName", typeof(System.String));
				intermediateTable.Columns.Add("ServiceName", typeof(System.String));
				intermediateTable.Clear();
				// One row per service, in the order the helper returns them; the grid's ascending
				// sort on DisplayName sets the order shown. Exceptions from the helper are not
				// caught here and reach the caller's message box.
				foreach (InstalledService installservice in InstalledServicesHelper.GetServices(machineName))
				{
					DataRow row = intermediateTable.NewRow();
					row["DisplayName"] = installservice.DisplayName;
					row["ServiceName"] = installservice.ServiceName;
					intermediateTable.Rows.Add(row);
				}
			
				return ds;
			}
	    }
			
		/// <summary>
		/// Populate the dialog with the current list of services
        /// on the machine and display Installed Services in this machine.
		/// </summary>
		private void BrowseInstalledServices_Load(object sender, System.EventArgs e)
		{
            // Null when the constructor could not read the local services.
            if (this._installedServicesListDataSet != null)
                this.installedServicesList.DataSource = this._installedServicesListDataSet.Tables[0];
			// The designer enables MultiSelect, so only the single-select case needs a change
			// here.
			if (IsSingleSelect)
				this.gridViewInstalledServices.OptionsSelection.MultiSelect = false;
            this.SetResources();
		}

		/// <summary>
		/// Clean up resources
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Cancel button click event handler
		/// </summary>
		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			// The designer also gives this button DialogResult.Cancel, which is the form's
			// CancelButton, so Esc ends up with the same result.
			this.DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Connect button click event handler
		/// </summary>
		private void connectButton_Click(object sender, System.EventArgs e)
		{
			using (ConnectRemoteMachineDialog crmDlg = 
				new ConnectRemoteMachineDialog())
			{
				crmDlg.HelpRequested += new HelpEventHandler(this.ConnectRemoteMachineDialog_HelpRequested);
				// Passing this as owner makes the connect dialog modal to the browse dialog; its
				// help requests are forwarded through the handler attached above.
				DialogResult dlgResult = crmDlg.ShowDialog(this);
				if (dlgResult == DialogResult.OK)
				{		
					try
					{
						// Set the wait cursor
						Cursor.Current = Cursors.WaitCursor;
						// A null credential means the query runs under the current account, as the
						// else branch shows.
						NetworkCredential netCredential = crmDlg.Credentials;

						// Let's see if we're supposed to authenticate the remote system first
						if (netCredential != null)
						{	
							// If we have creds, use them...
							using (ImpersonateUser imper = new ImpersonateUser())
							{
								// The impersonation lasts until imper is disposed at the end of
								// the using block, so the remote query runs as the supplied user.
								imper.Impersonate(netCredential.Domain, netCredential.UserName, netCredential.Password);
                                // The old list is cleared and unbound before the remote query, so
                                // a failed query never leaves a stale list labelled with the new
                                // computer name.
                                _installedServicesListDataSet.Tables.Clear();
                                this.installedServicesList.DataSource = null;
								UpdateGrid(GetInstalledServices(crmDlg.ComputerName));
							}
						}
						else
						{
							// ...if no credential was supplied, continue to use 
							// the logon credential of the account executing the search
                            _installedServicesListDataSet.Tables.Clear();
                            this.installedServicesList.DataSource = null;
							UpdateGrid(GetInstalledServices(crmDlg.ComputerName));
						}
                        // Reached only after the remote list was loaded, so the label always names
                        // the computer whose services are shown.
                        this.connectedToControl.Text = crmDlg.ComputerName;
						// Revert to the default cursor
						Cursor.Current = Cursors.Default;
					}
					catch (InvalidOperationException opExc)
					{
						// An InvalidOperationException has its own message shown, while any other
						// exception gets a generic one; both paths restore the local list.
						XtraMessageBox.Show(opExc.Message, DialogResources.GetServicesErrorDialogCaption,
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						DisplayLocallyInstalledServices();
					}
					catch (Exception)
					{
						XtraMessageBox.Show(DialogResources.GetServicesGeneralErrorMessage, DialogResources.GetServicesErrorDialogCaption,
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						DisplayLocallyInstalledServices();
					}
				}
			}
		}

		/// <summary>
		/// The ConnectRemoteMachineDialog HelpRequested event handler.
		/// </summary>
		private void ConnectRemoteMachineDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			// Redirect the HelpRequested event to the parent
			OnHelpRequested(hlpevent);
		}

		/// <summary>
		/// Lists locally installed services on my machine.
		/// </summary>
		private void DisplayLocallyInstalledServices()
		{
			try
			{
				UpdateGrid(GetInstalledServices(Environment.MachineName));
                // Set after a successful load, so on failure the label keeps naming the previous
                // computer.
                this.connectedToControl.Text = DialogResources.MyComputer;
			}
			catch(InvalidOperationException opExc)
			{
				XtraMessageBox.Show(opExc.Message, DialogResources.GetServicesErrorDialogCaption,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch(Exception)
			{
				XtraMessageBox.Show(DialogResources.GetServicesGeneralErrorMessage, DialogResources.GetServicesErrorDialogCaption,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Handles the DoubleClick events on the grid control.
		/// Check if user double clicked on the actual row of a grid (not group summary or blank area at the end of rows)
		/// </summary> 
		/// <param name="control">The grid control</param>
		/// <param name="point">The specific point where the double click occured</param>
		private void DoubleClickOnRow(GridView control, Point point) 
		{            
			// Check the point where the user clicked
			GridHitInfo info = control.CalcHitInfo(point);
			// Double clicks on column headers, group rows or the blank area below the rows fall
			// through and do nothing.
			if (info.InRow || info.InRowCell) 
			{        
				// Make sure the view is a column view
				ColumnView grdColumnView = this.installedServicesList.MainView as ColumnView;
				if (grdColumnView != null)
				{
					// Retrieve the selected Installed Services and store them 
					// in a table
					int[] indexes = grdColumnView.GetSelectedRows();
					foreach (int rowIndex in indexes)
					{
						DataRow selectedRow = grdColumnView.GetDataRow(rowIndex);
						// ImportRow appends a copy of each selected row after any rows already in
						// the table.
						this._selectedItemsTable.ImportRow(selectedRow);
					}
				}

				// Close the Browse dialog by setting the DialogResult property
				// to OK.
				this.DialogResult = DialogResult.OK;					
			}
		}

        /// <summary>
        /// Help button click event handler.
        /// </summary>
        private void helpButton_Click(object sender, System.EventArgs e)
        {
            // Point.Empty is passed because the request comes from a button click, not from a
            // mouse position.
            this.OnHelpRequested(new HelpEventArgs(Point.Empty));
        }

		/// <summary>
		/// Installed services list double-click handler.
		/// </summary>
		private void installedServicesList_DoubleClick(object sender, System.EventArgs e)
		{
			GridControl ctl = (GridControl)sender;
			// CalcHitInfo expects coordinates relative to the grid, so the screen-based mouse
			// position is converted first.
			Point p = ctl.PointToClient(Control.MousePosition);
			// The cast relies on the designer setting a GridView as the main view.
			DoubleClickOnRow((GridView)ctl.MainView, p);
		}
		
		/// <summary>
		/// My computer button click event handler
		/// </summary>
		private void myComputerButton_Click(object sender, System.EventArgs e)
		{
			// Replaces the grid contents with the local services and resets the connected-to label
			// to My Computer.
			DisplayLocallyInstalledServices();
		
		}

		/// <summary>
		/// OK button click event handler
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
			// Make sure the view is a column view
			ColumnView grdColumnView = this.installedServicesList.MainView as ColumnView;
			// The designer gives okButton DialogResult.OK, so after this handler copies the
			// selection the form closes with OK; with nothing selected the table gets no new rows.
			if (grdColumnView != null)
			{
				// Retrieve the selected Installed Services and store them 
				// in a table
				int[] indexes = grdColumnView.GetSelectedRows();
				foreach (int rowIndex in indexes)
				{
					DataRow selectedRow = grdColumnView.GetDataRow(rowIndex);
					this._selectedItemsTable.ImportRow(selectedRow);
				}
			}
        }

        /// <summary>
        /// Sets the UIFramework resources.
        /// </summary>
        private void SetResources()
        {
            // Called from the Load handler, so the help icon is set once the dialog loads.
            helpButton.SetImage(DialogResources.Active_help_16);
        }

        /// <summary>
        /// Update display grid method
        /// </summary>
        /// <param name="ds">The data set holding the services to display</param>
        private void UpdateGrid(DataSet ds)
		{
			// Keeping the new set in the field means the next Connect clears this set, not the one
			// first loaded.
			_installedServicesListDataSet = ds;
            this.installedServicesList.DataSource = this._installedServicesListDataSet.Tables[0];
		}

        /// <summary>
        /// Component Initialization
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrowseInstalledServices));
            this.installedServicesList = new DevExpress.XtraGrid.GridControl();
            this.gridViewInstalledServices = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.displayNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.serviceNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.pnlDialogLayout = new DevExpress.XtraLayout.LayoutControl();
            this.connectedToControl = new DevExpress.XtraEditors.LabelControl();
            this.connectedToLabel = new DevExpress.XtraEditors.LabelControl();
            this.descriptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.browseHeadingLabel = new DevExpress.XtraEditors.LabelControl();
            this.myComputerButton = new DevExpress.XtraEditors.SimpleButton();
            this.connectButton = new DevExpress.XtraEditors.SimpleButton();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcMyComputerButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcConnectButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcOkButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCancelButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcInstalledServicesList = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBrowseHeadingLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcDescriptionLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcConnectedToLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcConnectedToControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.helpButton = new AM.Controls.HelpButton();
            this.lcHelpButton = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.installedServicesList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewInstalledServices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDialogLayout)).BeginInit();
            this.pnlDialogLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMyComputerButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcConnectButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOkButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcInstalledServicesList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBrowseHeadingLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDescriptionLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcConnectedToLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcConnectedToControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelpButton)).BeginInit();
            this.SuspendLayout();
            // 
            // installedServicesList
            // 
            resources.ApplyResources(this.installedServicesList, "installedServicesList");
            this.installedServicesList.MainView = this.gridViewInstalledServices;
            this.installedServicesList.Name = "installedServicesList";
            this.installedServicesList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewInstalledServices});
            this.installedServicesList.DoubleClick += new System.EventHandler(this.installedServicesList_DoubleClick);
            // 
            // gridViewInstalledServices
            // 
            this.gridViewInstalledServices.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.displayNameColumn,
            this.serviceNameColumn});
            this.gridViewInstalledServices.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewInstalledServices.GridControl = this.installedServicesList;
            this.gridViewInstalledServices.Name = "gridViewInstalledServices";
            this.gridViewInstalledServices.OptionsBehavior.Editable = false;
            this.gridViewInstalledServices.OptionsBehavior.ReadOnly = true;
            this.gridViewInstalledServices.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewInstalledServices.OptionsCustomization.AllowFilter = false;
            this.gridViewInstalledServices.OptionsCustomization.AllowGroup = false;
            this.gridViewInstalledServices.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewInstalledServices.OptionsFilter.AllowFilterEditor = false;
            this.gridViewInstalledServices.OptionsFilter.AllowMRUFilterList = false;
            this.gridViewInstalledServices.OptionsFind.AllowFindPanel = false;
            this.gridViewInstalledServices.OptionsMenu.EnableColumnMenu = false;
            this.gridViewInstalledServices.OptionsMenu.EnableFooterMenu = false;
            this.gridViewInstalledServices.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewInstalledServices.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridViewInstalledServices.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewInstalledServices.OptionsSelection.MultiSelect = true;
            this.gridViewInstalledServices.OptionsSelection.UseIndicatorForSelection = false;
            this.gridViewInstalledServices.OptionsView.ShowGroupPanel = false;
            this.gridViewInstalledServices.OptionsView.ShowIndicator = false;
            this.gridViewInstalledServices.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.displayNameColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // displayNameColumn
            // 
            resources.ApplyResources(this.displayNameColumn, "displayNameColumn");
            this.displayNameColumn.FieldName = "DisplayName";
            this.displayNameColumn.Name = "displayNameColumn";
            // 
            // serviceNameColumn
            // 
            resources.ApplyResources(this.serviceNameColumn, "serviceNameColumn");
            this.serviceNameColumn.FieldName = "ServiceName";
            this.serviceNameColumn.Name = "serviceNameColumn";
            // 
            // cancelButton
            // 
            this.cancelButton.AutoWidthInLayoutControl = true;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.StyleController = this.pnlDialogLayout;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // pnlDialogLayout
            // 
            this.pnlDialogLayout.AllowCustomization = false;
            resources.ApplyResources(this.pnlDialogLayout, "pnlDialogLayout");
            this.pnlDialogLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlDialogLayout.Controls.Add(this.helpButton);
            this.pnlDialogLayout.Controls.Add(this.connectedToControl);
            this.pnlDialogLayout.Controls.Add(this.connectedToLabel);
            this.pnlDialogLayout.Controls.Add(this.descriptionLabel);
            this.pnlDialogLayout.Controls.Add(this.browseHeadingLabel);
            this.pnlDialogLayout.Controls.Add(this.myComputerButton);
            this.pnlDialogLayout.Controls.Add(this.connectButton);
            this.pnlDialogLayout.Controls.Add(this.okButton);
            this.pnlDialogLayout.Controls.Add(this.cancelButton);
            this.pnlDialogLayout.Controls.Add(this.installedServicesList);
            this.pnlDialogLayout.Name = "pnlDialogLayout";
            this.pnlDialogLayout.Root = this.layoutControlGroup1;
            // 
            // connectedToControl
            // 
            resources.ApplyResources(this.connectedToControl, "connectedToControl");
            this.connectedToControl.Name = "connectedToControl";
            this.connectedToControl.StyleController = this.pnlDialogLayout;
            // 
            // connectedToLabel
            // 
            this.connectedToLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("connectedToLabel.Appearance.Font")));
            this.connectedToLabel.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.connectedToLabel, "connectedToLabel");
            this.connectedToLabel.Name = "connectedToLabel";
            this.connectedToLabel.StyleController = this.pnlDialogLayout;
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
            // myComputerButton
            // 
            this.myComputerButton.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.myComputerButton, "myComputerButton");
            this.myComputerButton.Name = "myComputerButton";
            this.myComputerButton.StyleController = this.pnlDialogLayout;
            this.myComputerButton.Click += new System.EventHandler(this.myComputerButton_Click);
            // 
            // connectButton
            // 
            this.connectButton.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.connectButton, "connectButton");
            this.connectButton.Name = "connectButton";
            this.connectButton.StyleController = this.pnlDialogLayout;
            this.connectButton.Click += new System.EventHandler(this.connectButton_Click);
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
            this.lcMyComputerButton,
            this.lcConnectButton,
            this.lcOkButton,
            this.lcCancelButton,
            this.lcInstalledServicesList,
            this.lcBrowseHeadingLabel,
            this.lcDescriptionLabel,
            this.lcConnectedToLabel,
            this.lcConnectedToControl,
            this.emptySpaceItem1,
            this.lcHelpButton});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(609, 480);
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcMyComputerButton
            // 
            this.lcMyComputerButton.Control = this.myComputerButton;
            this.lcMyComputerButton.Location = new System.Drawing.Point(0, 433);
            this.lcMyComputerButton.Name = "lcMyComputerButton";
            this.lcMyComputerButton.Size = new System.Drawing.Size(79, 27);
            resources.ApplyResources(this.lcMyComputerButton, "lcMyComputerButton");
            this.lcMyComputerButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcMyComputerButton.TextVisible = false;
            // 
            // lcConnectButton
            // 
            this.lcConnectButton.Control = this.connectButton;
            this.lcConnectButton.Location = new System.Drawing.Point(79, 433);
            this.lcConnectButton.Name = "lcConnectButton";
            this.lcConnectButton.Size = new System.Drawing.Size(79, 27);
            resources.ApplyResources(this.lcConnectButton, "lcConnectButton");
            this.lcConnectButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcConnectButton.TextVisible = false;
            // 
            // lcOkButton
            // 
            this.lcOkButton.Control = this.okButton;
            this.lcOkButton.Location = new System.Drawing.Point(431, 433);
            this.lcOkButton.Name = "lcOkButton";
            this.lcOkButton.Size = new System.Drawing.Size(79, 27);
            resources.ApplyResources(this.lcOkButton, "lcOkButton");
            this.lcOkButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcOkButton.TextVisible = false;
            // 
            // lcCancelButton
            // 
            this.lcCancelButton.Control = this.cancelButton;
            this.lcCancelButton.Location = new System.Drawing.Point(510, 433);
            this.lcCancelButton.Name = "lcCancelButton";
            this.lcCancelButton.Size = new System.Drawing.Size(79, 27);
            resources.ApplyResources(this.lcCancelButton, "lcCancelButton");
            this.lcCancelButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcCancelButton.TextVisible = false;
            // 
            // lcInstalledServicesList
            // 
            this.lcInstalledServicesList.Control = this.installedServicesList;
            this.lcInstalledServicesList.Location = new System.Drawing.Point(0, 104);
            this.lcInstalledServicesList.Name = "lcInstalledServicesList";
            this.lcInstalledServicesList.Size = new System.Drawing.Size(589, 329);
            resources.ApplyResources(this.lcInstalledServicesList, "lcInstalledServicesList");
            this.lcInstalledServicesList.TextSize = new System.Drawing.Size(0, 0);
            this.lcInstalledServicesList.TextVisible = false;
            // 
            // lcBrowseHeadingLabel
            // 
            this.lcBrowseHeadingLabel.Control = this.browseHeadingLabel;
            this.lcBrowseHeadingLabel.Location = new System.Drawing.Point(0, 0);
            this.lcBrowseHeadingLabel.Name = "lcBrowseHeadingLabel";
            this.lcBrowseHeadingLabel.Size = new System.Drawing.Size(146, 28);
            resources.ApplyResources(this.lcBrowseHeadingLabel, "lcBrowseHeadingLabel");
            this.lcBrowseHeadingLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lcBrowseHeadingLabel.TextVisible = false;
            // 
            // lcDescriptionLabel
            // 
            this.lcDescriptionLabel.Control = this.descriptionLabel;
            this.lcDescriptionLabel.Location = new System.Drawing.Point(0, 28);
            this.lcDescriptionLabel.Name = "lcDescriptionLabel";
            this.lcDescriptionLabel.Size = new System.Drawing.Size(589, 35);
            this.lcDescriptionLabel.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcDescriptionLabel, "lcDescriptionLabel");
            this.lcDescriptionLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lcDescriptionLabel.TextVisible = false;
            // 
            // lcConnectedToLabel
            // 
            this.lcConnectedToLabel.Control = this.connectedToLabel;
            this.lcConnectedToLabel.Location = new System.Drawing.Point(0, 63);
            this.lcConnectedToLabel.Name = "lcConnectedToLabel";
            this.lcConnectedToLabel.Size = new System.Drawing.Size(589, 24);
            this.lcConnectedToLabel.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcConnectedToLabel, "lcConnectedToLabel");
            this.lcConnectedToLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lcConnectedToLabel.TextVisible = false;
            // 
            // lcConnectedToControl
            // 
            this.lcConnectedToControl.Control = this.connectedToControl;
            this.lcConnectedToControl.Location = new System.Drawing.Point(0, 87);
            this.lcConnectedToControl.Name = "lcConnectedToControl";
            this.lcConnectedToControl.Size = new System.Drawing.Size(589, 17);
            this.lcConnectedToControl.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcConnectedToControl, "lcConnectedToControl");
            this.lcConnectedToControl.TextSize = new System.Drawing.Size(0, 0);
            this.lcConnectedToControl.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(158, 433);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(273, 27);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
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
            this.lcHelpButton.Location = new System.Drawing.Point(146, 0);
            this.lcHelpButton.Name = "lcHelpButton";
            this.lcHelpButton.Size = new System.Drawing.Size(443, 28);
            resources.ApplyResources(this.lcHelpButton, "lcHelpButton");
            this.lcHelpButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcHelpButton.TextVisible = false;
            // 
            // BrowseInstalledServices
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.pnlDialogLayout);
            this.Icon = global::AM.Dialogs.DialogResources.Active_service_control_16;
            this.MinimizeBox = false;
            this.Name = "BrowseInstalledServices";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.BrowseInstalledServices_Load);
            ((System.ComponentModel.ISupportInitialize)(this.installedServicesList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewInstalledServices)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDialogLayout)).EndInit();
            this.pnlDialogLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMyComputerButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcConnectButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOkButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcInstalledServicesList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBrowseHeadingLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDescriptionLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcConnectedToLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcConnectedToControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelpButton)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
	}
}
