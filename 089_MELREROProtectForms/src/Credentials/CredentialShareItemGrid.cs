/*
 * Makes the grid its own UI Automation provider for grid, selection and simple element requests,
 * so automation clients can read its cells, headers and selected rows. Window messages go to
 * AutomationProvider first, and only the ones it leaves unhandled reach the grid's normal
 * processing. Cell lookups map automation row and column indexes onto visible rows and visible
 * columns. Pattern support, property values, provider options and column headers come from
 * STGridProviderPeer.
 */
using System;
using System.Linq;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;

using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Credentials
{
	/// <summary>
	/// Grid of credential share items with user interface automation support.
	/// </summary>
	/// <seealso cref="ST.UI.UserControls.STGrid" />
	/// <seealso cref="ST.UI.UserControls.ISTGridProvider" />
	public sealed class CredentialShareItemGrid : STGrid, ISTGridProvider
	{
		/// <summary>
		/// Window procedure for user interface automation.
		/// </summary>
		/// <param name="m">[in,out] The Message to process.</param>
		protected override void WndProc(ref Message m)
		{
			if (!AutomationProvider.AutomationProviderWndProc(this, ref m))
			{
				base.WndProc(ref m);
			}
		}

		#region Grid Provider

		int IGridProvider.ColumnCount
		{
			// The count covers visible columns only, matching how GetItem indexes columns.
			get { return this.MainGridView.VisibleColumns.Count; }
		}

		IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
		{
			this.ValidateGetItem(row, column);
			// Sorting by VisibleIndex makes automation column indexes follow on-screen order, so
			// column 1 is always the second column shown, whatever its place in the column
			// collection.
			var columns = this.MainGridView.VisibleColumns.OrderBy(c => c.VisibleIndex).ToArray();
			var col = columns[column];
			// The automation row index is a visible-row position. It is turned into a row handle
			// before the cell is read, and the element receives the handle.
			row = this.MainGridView.GetVisibleRowHandle(row);
			object value = this.MainGridView.GetRowCellValue(row, col);
			// Column 0 must hold a bool, which becomes the toggle state. Every other column is
			// wrapped as a plain element holding its cell value.
			return column == 0
				? new STToggleGridElement(this, row, col, (bool)value) as IRawElementProviderSimple
				: new STGridElement<CredentialShareItem>(this, row, value);
		}

		int IGridProvider.RowCount
		{
			get { return this.MainGridView.RowCount; }
		}

		#endregion Grid Provider

		#region Element Raw Provider

		object IRawElementProviderSimple.GetPatternProvider(int patternId)
		{
			// A null result tells automation that the pattern is not supported.
			if (!STGridProviderPeer.IsPatternProvider(patternId))
			{
				return null;
			}

			return this;
		}

		object IRawElementProviderSimple.GetPropertyValue(int propertyId)
		{
			return STGridProviderPeer.GetPropertyValue("CredentialShareItemGrid", propertyId);
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.ComponentModel.Browsable(false)]
		IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
		{
			get
			{
				IntPtr hwnd = IntPtr.Zero;
				// Invoke reads Handle on the control's own thread, because automation clients may
				// call this getter from another thread.
				this.Invoke((MethodInvoker)(() => hwnd = this.Handle));
				return AutomationInteropProvider.HostProviderFromHandle(hwnd);
			}
		}

		ProviderOptions IRawElementProviderSimple.ProviderOptions
		{
			get { return STGridProviderPeer.ProviderOptions; }
		}

		#endregion Element Raw Provider

		#region Selection Provider

		bool ISelectionProvider.CanSelectMultiple
		{
			get { return STGridProviderPeer.CanSelectMultiple; }
		}

		IRawElementProviderSimple[] ISelectionProvider.GetSelection()
		{
			var selectedElements = new System.Collections.Generic.List<IRawElementProviderSimple>();
			foreach (int row in this.MainGridView.GetSelectedRows())
			{
				// Rows whose data object is not a CredentialShareItem are skipped, so the result
				// can be shorter than the selected-row count.
				if (!(this.MainGridView.GetRow(row) is CredentialShareItem item))
				{
					continue;
				}
				// A selected row is exposed by its item's UserName, not by a cell value.
				selectedElements.Add(new STGridElement<CredentialShareItem>(this, row, item.UserName));
			}

			return selectedElements.ToArray();
		}

		bool ISelectionProvider.IsSelectionRequired
		{
			get { return STGridProviderPeer.IsSelectionRequired; }
		}

		#endregion Selection Provider

		#region ISTGridProvider Members

		public IRawElementProviderSimple[] GetColumnHeaders()
		{
			return STGridProviderPeer.GetColumnHeaders(this);
		}

		public IRawElementProviderSimple[] GetRowHeaders()
		{
			// The grid has no row headers, so an empty set is returned.
			return STGridProviderPeer.GetEmptyRowHeaders();
		}

		public RowOrColumnMajor RowOrColumnMajor
		{
			get { return STGridProviderPeer.RowOrColumnMajor; }
		}

		#endregion ISTGridProvider Members
	}
}
