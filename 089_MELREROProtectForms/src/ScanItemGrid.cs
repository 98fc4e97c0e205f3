/*
 * Exposes a grid of scan items to UI Automation in the same way as the other item grids. The
 * window procedure lets the automation hook handle messages first. Cell lookup checks the index
 * and then finds a ScanItem element. The selection turns each selected ScanItem row into an
 * element named after the item. Options, patterns, properties and headers are forwarded to
 * STGridProviderPeer under this grid's name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Scans;
using MELRERO.UI.UserControls;
using System.Windows.Automation;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Drawing;

namespace MELRERO.Protect.Forms
{
	public sealed class ScanItemGrid : STGrid, ISTGridProvider
	{
		/// <summary>
		/// Messages the automation hook handles are not passed on to the base window procedure.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if (!AutomationProvider.AutomationProviderWndProc(this, ref m))
			{
				base.WndProc(ref m);
			}
		}

		IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
		{
			// An invalid row or column is caught here, before FindElement is called.
			ViewExtensions.ValidateGetItem(this, row, column);

			return FindElement<int, ScanItem>(row, column);
		}

		int IGridProvider.RowCount => MainGridView.RowCount;

		int IGridProvider.ColumnCount => MainGridView.Columns.Count;

		object IRawElementProviderSimple.GetPatternProvider(int patternId)
		{
			return !STGridProviderPeer.IsPatternProvider(patternId) ? null : this;
		}

		object IRawElementProviderSimple.GetPropertyValue(int propertyId)
		{
			// The grid's type name is passed to the peer, so the property values are looked up for
			// this grid in particular.
			return STGridProviderPeer.GetPropertyValue(nameof(ScanItemGrid), propertyId);
		}

		ProviderOptions IRawElementProviderSimple.ProviderOptions => STGridProviderPeer.ProviderOptions;

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
		{
			get
			{
				var hwnd = IntPtr.Zero;

				// Handle is read inside Invoke, on the thread that owns the control. Because
				// Invoke waits, hwnd is filled in before the host provider is built.
				Invoke(new MethodInvoker(() =>
				{
					hwnd = Handle;
				}));

				return AutomationInteropProvider.HostProviderFromHandle(hwnd);
			}
		}

		IRawElementProviderSimple[] ISelectionProvider.GetSelection()
		{
			var items = new List<IRawElementProviderSimple>();
			foreach (var row in MainGridView.GetSelectedRows())
			{
				// A selected handle whose row object is not a ScanItem, including a null row, adds
				// no element. The array can therefore be shorter than the number of selected
				// handles.
				if (!(MainGridView.GetRow(row) is ScanItem scanItem))
				{
					continue;
				}
				items.Add(new STGridElement<ScanItem>(this, row, scanItem.Name));
			}
			return items.ToArray();
		}

		bool ISelectionProvider.CanSelectMultiple => STGridProviderPeer.CanSelectMultiple;

		bool ISelectionProvider.IsSelectionRequired => STGridProviderPeer.IsSelectionRequired;

		public RowOrColumnMajor RowOrColumnMajor => STGridProviderPeer.RowOrColumnMajor;

		/// <summary>
		/// The peer supplies empty row headers, so rows carry no header elements and only the
		/// columns have headers.
		/// </summary>
		public IRawElementProviderSimple[] GetRowHeaders() => STGridProviderPeer.GetEmptyRowHeaders();

		public IRawElementProviderSimple[] GetColumnHeaders() => STGridProviderPeer.GetColumnHeaders(this);
	}
}
