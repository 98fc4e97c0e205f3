/*
 * Lets the user pick settings from a grid bound to the first table of the given DataSet, and
 * copies the picked rows into SelectedItemsTable. The OK button and a double-click on a row both
 * import every selected row and then delete those rows from the grid's view. The double-click also
 * closes the dialog with OK. The constructor builds the two columns the imported rows fill. The
 * help button and F1 both reach one help handler.
 */
#region #using Directives

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using AM.Controls;
using AM.Utilities;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

#endregion

namespace AM.Dialogs
{
	public partial class AddCustomSettingDialog : XtraForm
	{
		#region Class Data Members

		private const int helpId = 632;

		/// <summary>
		/// Only its first table is read, at Load.
		/// </summary>
		private readonly DataSet _masterListData;

		#endregion

		#region Constructor

		public AddCustomSettingDialog(DataSet availableSettingsData)
		{
			InitializeComponent();

			// ImportRow matches columns by name, so only the Name and Description values of a
			// picked row are kept.
			SelectedItemsTable.Locale = System.Globalization.CultureInfo.CurrentCulture;
			SelectedItemsTable.TableName = "CustomSettings";
			SelectedItemsTable.Columns.Add("Name", typeof(string));
			SelectedItemsTable.Columns.Add("Description", typeof(string));

			_masterListData = availableSettingsData;

			HelpRequested += AddCustomSettingDialogHelpRequested;
		}

		#endregion

		#region Events Handling

		private void AddCustomSettingDialogHelpButtonClicked(Object sender, EventArgs e)
		{
			// Raises HelpRequested so that the help button and F1 share one handler.
			OnHelpRequested(new HelpEventArgs(Point.Empty));
		}

		private void AddCustomSettingDialogHelpRequested(object sender, HelpEventArgs hlpevent)
		{
			HelpController.ShowHelp(helpId);
			// Marks the request handled so it is not passed on further.
			hlpevent.Handled = true;
		}

		private void AddCustomSettingDialogLoad(object sender, EventArgs e)
		{
			customSettingsGrid.DataSource = _masterListData.Tables[0];
			SetResources();
		}

		private void CustomSettingsGridDoubleClick(object sender, EventArgs e)
		{
			DevExpress.XtraGrid.GridControl grid = (DevExpress.XtraGrid.GridControl)sender;
			Point point = grid.PointToClient(Control.MousePosition);
			DoubleClickOnRow((GridView)grid.MainView, point);
		}

		private void DoubleClickOnRow(DevExpress.XtraGrid.Views.Grid.GridView control, Point point)
		{
			GridHitInfo info = control.CalcHitInfo(point);
			// Double-clicks on headers or empty space do nothing and leave the dialog open.
			if (info.InRow || info.InRowCell)
			{
				var view = customSettingsGrid.MainView as DevExpress.XtraGrid.Views.Base.ColumnView;
				if (view != null)
				{
					foreach (int row in view.GetSelectedRows())
					{
						DataRow DSrow = view.GetDataRow(row);
						SelectedItemsTable.ImportRow(DSrow);
					}

					// Deleting the rows from the bound view removes the picked settings from the
					// list still offered.
					view.DeleteSelectedRows();
				}

				// Setting DialogResult closes the modal dialog without going through
				// OkButtonClick.
				DialogResult = DialogResult.OK;
			}
		}

		private void OkButtonClick(object sender, EventArgs e)
		{
			var view = customSettingsGrid.MainView as DevExpress.XtraGrid.Views.Base.ColumnView;
			if (view != null)
			{
				foreach (int row in view.GetSelectedRows())
				{
					DataRow DSrow = view.GetDataRow(row);
					SelectedItemsTable.ImportRow(DSrow);
				}

				// okButton's DialogResult is OK, so the form closes after this handler returns.
				view.DeleteSelectedRows();
			}
		}

		#endregion

		private void SetResources()
		{
			helpButton.SetImage(DialogResources.Active_help_16);
		}
	}
}
