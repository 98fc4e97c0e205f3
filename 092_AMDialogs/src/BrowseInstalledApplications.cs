using System;
using System.IO;
using System.Net;
using System.Security.Principal;
using System.Security;

using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using AM.Dialogs.Helper_Classes;
using System.Globalization;

namespace AM.Dialogs
{
	/// <summary>
	/// Represents the dialog to browse the installed applications on local or remote machine.
	/// </summary>
	public partial class BrowseInstalledApplications : DevExpress.XtraEditors.XtraForm
	{
		#region Member Variables	

		private DataSet _installedApplicationsListDataSet;
		private bool _IsSingleSelect;

		#endregion

		private DataTable _selectedItemsTable = new DataTable();

		public BrowseInstalledApplications()
		{
			InitializeComponent();
			_selectedItemsTable.Locale = CultureInfo.CurrentCulture;
			_selectedItemsTable.TableName = "InstalledApplications";
			_selectedItemsTable.Columns.Add("ApplicationName",typeof(string));
			_selectedItemsTable.Columns.Add("Publisher",typeof(string));
			_selectedItemsTable.Columns.Add("Version",typeof(string));

			// Loads the local list before the form is shown, passing the same empty machine name
			// that DisplayLocallyInstalledApplications uses.
			_installedApplicationsListDataSet = GetInstalledApplications("");
		}

		#region Public Properties

		/// <summary>
		/// Whether to allow more than one selection i.e for exluded applications (null or false)
		/// or for inclusive applications list (true)
		/// </summary>
		public bool IsSingleSelect
		{
			set 
			{
				_IsSingleSelect = value;
			}
			get
			{
				return _IsSingleSelect;
			}
		}

		/// <summary>
		/// Gets the selected items of the browse dialog.
		/// </summary>
		public DataTable SelectedItemsTable
		{
			get
			{
				return _selectedItemsTable;
			}
		    // Selections are imported into whichever table is assigned here, so a replacement
		    // table needs ApplicationName, Publisher and Version columns to receive the values.
		    set { _selectedItemsTable = value; }
		}

		#endregion

		#region Member Methods

		/// <summary>
		/// Gets the list of installed application from the target machine.
		/// </summary>
		/// <param name="machineName">Machine Name to enumerate the installed applications</param>
		/// <returns>List of Installed Applications</returns>
		private static DataSet GetInstalledApplications(string machineName)
		{
			using (DataSet tmpInstallApplicationsDataSet = new DataSet())
			{
				
				tmpInstallApplicationsDataSet.Locale = CultureInfo.CurrentCulture;

				//Create the Intermediate table.
				DataTable tmpIntermediateTable = tmpInstallApplicationsDataSet.Tables.Add("IntermediateTable");
				tmpIntermediateTable.Locale = CultureInfo.CurrentCulture;

				tmpIntermediateTable.Columns.Add("ApplicationName", typeof(string));
				tmpIntermediateTable.Columns.Add("Publisher", typeof(string));
				tmpIntermediateTable.Columns.Add("Version", typeof(string));
				tmpIntermediateTable.Clear();

				//Populate the Intermediate Table
				foreach (InstalledApplication tmpInstalledApplication in InstalledApplicationsHelper.GetInstalledApplications(machineName))
				{
					DataRow tmpDataRow = tmpIntermediateTable.NewRow();
					tmpDataRow["ApplicationName"] = tmpInstalledApplication.ApplicationName;
					tmpDataRow["Publisher"] = tmpInstalledApplication.Publisher;
					tmpDataRow["Version"] = tmpInstalledApplication.Version;

					//Add the datarow containing installed application info to Intermediate table.
					tmpIntermediateTable.Rows.Add(tmpDataRow);
				}

				return (tmpInstallApplicationsDataSet);
			}
		}

		#endregion

		#region Event Handlers

		private void BrowseInstalledApplications_Load(object sender, EventArgs e)
		{
			//Load the List of Installed Applications Grid with the Intermediate Table.
			installedApplicationsList.DataSource = _installedApplicationsListDataSet.Tables[0];
			// The designer enables MultiSelect, so IsSingleSelect must be set before the form
			// loads or it has no effect.
			if (IsSingleSelect)
			{
				gridViewInstalledApplications.OptionsSelection.MultiSelect = false;
			}

			//Set the resources
			SetResources();
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			// The designer already gives this button a DialogResult of Cancel, and it is also the
			// form's CancelButton.
			Close();
		}

		private void connectButton_Click(object sender, EventArgs e)
		{
			using (ConnectRemoteMachineDialog connectDialogBox = new ConnectRemoteMachineDialog())
			{
				connectDialogBox.HelpRequested += ConnectRemoteMachineDialog_HelpRequested;

				if (connectDialogBox.ShowDialog(this) == DialogResult.OK)
				{
					try
					{
						Cursor.Current = Cursors.WaitCursor;
						NetworkCredential tmpNetCredentialForConnection = connectDialogBox.Credentials;
						// With no credentials the query runs under the current user's identity.
						if (tmpNetCredentialForConnection == null)
						{
							//Refresh the List of Installed Applications Grid with the populated DataSet
							_installedApplicationsListDataSet.Tables.Clear();
							installedApplicationsList.DataSource = null;
							UpdateGrid(GetInstalledApplications(connectDialogBox.ComputerName));
						}
						else
						{
							// The query runs inside this block so that it happens while the given
							// user is impersonated.
							using (ImpersonateUser tmpWindowsImpersonator = new ImpersonateUser())
							{
								tmpWindowsImpersonator.Impersonate(tmpNetCredentialForConnection.Domain,
								                                   tmpNetCredentialForConnection.UserName,
								                                   tmpNetCredentialForConnection.Password);
								//Refresh the List of Installed Applications Grid with the populated DataSet
								_installedApplicationsListDataSet.Tables.Clear();
								installedApplicationsList.DataSource = null;
								UpdateGrid(GetInstalledApplications(connectDialogBox.ComputerName));
							}
						}
					    // The label changes only after the query succeeds; on any exception it is
					    // set back to the local computer instead.
					    connectedToControl.Text = connectDialogBox.ComputerName;
						Cursor.Current = Cursors.Default;
					}
					catch (IOException)
					{
						XtraMessageBox.Show(string.Format(CultureInfo.CurrentCulture, DialogResources.GetApplicationsConnectionErrorMessage, connectDialogBox.ComputerName), 
							DialogResources.GetApplicationsErrorDialogCaption, 
							MessageBoxButtons.OK, 
							MessageBoxIcon.Error);
						// Falls back to the local list so the grid is not left empty after a
						// failed connection.
						DisplayLocallyInstalledApplications();
					}
					catch (SecurityException) 
					{
						XtraMessageBox.Show(DialogResources.AccessDeniedForUser, DialogResources.GetApplicationsErrorDialogCaption, MessageBoxButtons.OK, MessageBoxIcon.Error); 
						DisplayLocallyInstalledApplications();
					}
					catch (Exception)
					{
						XtraMessageBox.Show(DialogResources.GetApplicationsGeneralError,
							DialogResources.GetApplicationsErrorDialogCaption, 
							MessageBoxButtons.OK, 
							MessageBoxIcon.Error);
						
						DisplayLocallyInstalledApplications();
					}
				}
			}
		}

		/// <summary>
		/// Forwards help from the connect dialog so that it is handled the same way as help on this
		/// form.
		/// </summary>
		private void ConnectRemoteMachineDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
            OnHelpRequested(hlpevent);
		}

		/// <summary>
		/// Reloads the local list and resets the label, whether called from the button or after a
		/// connection error.
		/// </summary>
		private void DisplayLocallyInstalledApplications()
		{
			UpdateGrid(GetInstalledApplications(""));
			connectedToControl.Text = DialogResources.MyComputer;
		}

		/// <summary>
		/// Custom event handler to support the multi-selection of gridview.
		/// </summary>
		/// <param name="control">Applications GridView</param>
		/// <param name="point">Point to calculate the row in which the cursor is placed.</param>
		private void DoubleClickOnRow(GridView control, Point point)
		{
			GridHitInfo ghi = control.CalcHitInfo(point);
			// Only a double-click on a row accepts the dialog; double-clicks on headers or empty
			// space are ignored.
			if (ghi.InRow || ghi.InRowCell)
			{
				//Determine the type of view.Since the data control currently represents its view using ColumnView class, 
				//evaluate if its a column view and add the row to the table if it is column view
				ColumnView cview = installedApplicationsList.MainView as ColumnView;

				if (cview != null)
				{
					// Every selected row is copied, not just the one that was double-clicked.
					foreach (int i in cview.GetSelectedRows())
					{
						DataRow dr = cview.GetDataRow(i);
						// ImportRow copies the row into the result table, and rows are only ever
						// appended to it. For example, three selected rows yield three entries.
						_selectedItemsTable.ImportRow(dr);
					}
				}

				//Status of the dialog.
				DialogResult = DialogResult.OK;
			}
		}
		
		private void helpButton_Click(object sender, EventArgs e)
		{
			OnHelpRequested(new HelpEventArgs(Point.Empty));
		}

		private void installedApplicationsList_DoubleClick(object sender, EventArgs e)
		{
			DevExpress.XtraGrid.GridControl control = (DevExpress.XtraGrid.GridControl) sender;
			// MousePosition is in screen coordinates and has to be converted to grid client
			// coordinates for CalcHitInfo.
			Point point = control.PointToClient(Control.MousePosition);
			DoubleClickOnRow((DevExpress.XtraGrid.Views.Grid.GridView)control.MainView, point);
		}

		private void myComputerButton_Click(object sender, EventArgs e)
		{
			DisplayLocallyInstalledApplications();
		}

		/// <summary>
		/// The designer sets this button's DialogResult to OK, so the form closes after this
		/// handler has filled the result table.
		/// </summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			//Determine the type of view.Since the data control currently represents its view using ColumnView class, 
			//evaluate if its a column view and add the row to the table if it is column view
			ColumnView cview = installedApplicationsList.MainView as ColumnView;

			if (cview != null)
			{
				foreach (int i in cview.GetSelectedRows())
				{
					DataRow dr = cview.GetDataRow(i);
					_selectedItemsTable.ImportRow(dr);
				}
			}
		}

		#endregion

		#region Helper Methods

		/// <summary>
		/// Method that sets the label for the controls and the gridview. This method also sets the title.
		/// </summary>
		private void SetResources()
		{
			// Sets only the help button image; the control labels come from the designer
			// resources.
			helpButton.SetImage(DialogResources.Active_help_16);
		}

		/// <summary>
		/// Updates the grid with the new data set
		/// </summary>
		/// <param name="ds">DataSet</param>
		private void UpdateGrid(DataSet ds)
		{
			// Tables[0] is the only table in the set, the one named IntermediateTable, with
			// columns matching the grid's field names.
			_installedApplicationsListDataSet = ds;
			installedApplicationsList.DataSource = _installedApplicationsListDataSet.Tables[0];
		}

		#endregion
	}
}
