/*
 * Shows STActivationItem rows in a grid, draws the status column with an icon picked by activation
 * state, and exposes the grid to UI Automation. WndProc hands window messages to the automation
 * provider first. The grid, table and selection provider members answer from MainGridView or
 * delegate to STGridProviderPeer, and selected rows are reported through each item's
 * ToAutomationFormat text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using DevExpress.Utils.Svg;
using DevExpress.XtraGrid.Views.Base;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.UI.Controllers;
using MELRERO.UI.UserControls;

namespace MELRERO.Activation
{
	public sealed class STLicenseActivationGrid : STGrid, ISTGridProvider, IRawElementProviderSimple
	{
		/// <summary>
		/// Every state an item can take needs an entry here, because CustomDrawCell uses the
		/// indexer, which throws KeyNotFoundException for a missing key; Valid maps to an empty
		/// image.
		/// </summary>
		private static readonly Dictionary<STActivationState, SvgImage> _imageDescriptorCache = new Dictionary<STActivationState, SvgImage>
		{
			[STActivationState.ActivationRequired] = SvgImages.NewActivation,
			[STActivationState.Trial] = SvgImages.TrialActivation,
			[STActivationState.Expired] = SvgImages.WarningYellow,
			[STActivationState.Valid] = SvgImages.Empty,
			[STActivationState.Error] = SvgImages.WarningRed
		};

		public void CustomDrawCell(RowCellCustomDrawEventArgs e)
		{
			Argument.NotNull(e, "e");

			// Only the StatusInformation column, matched by field name without regard to case, is
			// drawn here; other cells keep default drawing.
			if (string.Equals(e.Column.FieldName, nameof(STActivationItem.StatusInformation), StringComparison.OrdinalIgnoreCase))
			{
				var item = MainGridView.GetItem<STActivationItem>(e);
				STGridView.DrawCell(item.StatusInformation, e, _imageDescriptorCache[item.ActivationState]);
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
			Justification = "The Windows Forms runtime guarantees that 'm' won't be null.")]
		protected override void WndProc(ref Message m)
		{
			// The base handler runs only when the automation provider did not handle the message.
			if (!AutomationProvider.AutomationProviderWndProc(this, ref m))
			{
				base.WndProc(ref m);
			}
		}

		int IGridProvider.ColumnCount
		{
			get
			{
				return MainGridView.Columns.Count;
			}
		}

		IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
		{
			// Validates the row and column before the element lookup.
			STGrid.ValidateGetItem(this, row, column);

			return FindElement<string, STActivationItem>(row, column);
		}

		int IGridProvider.RowCount
		{
			get
			{
				return MainGridView.RowCount;
			}
		}

		object IRawElementProviderSimple.GetPatternProvider(int patternId)
		{
			return STGridProviderPeer.IsPatternProvider(patternId) ? this : null;
		}

		object IRawElementProviderSimple.GetPropertyValue(int propertyId)
		{
			return STGridProviderPeer.GetPropertyValue(nameof(STLicenseActivationGrid), propertyId);
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), System.ComponentModel.Browsable(false)]
		IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
		{
			get
			{
				var hwnd = IntPtr.Zero;
				// Handle is read on the control's own thread through Invoke, since automation
				// clients may ask from another thread.
				Invoke((MethodInvoker)delegate { hwnd = Handle; });

				return AutomationInteropProvider.HostProviderFromHandle(hwnd);
			}
		}

		ProviderOptions IRawElementProviderSimple.ProviderOptions
		{
			get
			{
				return STGridProviderPeer.ProviderOptions;
			}
		}

		bool ISelectionProvider.CanSelectMultiple
		{
			get
			{
				return STGridProviderPeer.CanSelectMultiple;
			}
		}

		IRawElementProviderSimple[] ISelectionProvider.GetSelection()
		{
			var results = new List<IRawElementProviderSimple>();
			foreach (int rowHandle in MainGridView.GetSelectedRows())
			{
				// Rows whose object is not an STActivationItem, including null, are left out, so
				// the array can be shorter than the selection.
				if (!(MainGridView.GetRow(rowHandle) is STActivationItem item))
				{
					continue;
				}
				results.Add(new STGridElement<STActivationItem>(this, rowHandle, item.ToAutomationFormat()));
			}

			return results.ToArray();
		}

		bool ISelectionProvider.IsSelectionRequired
		{
			get
			{
				return STGridProviderPeer.IsSelectionRequired;
			}
		}

		public IRawElementProviderSimple[] GetColumnHeaders()
		{
			return STGridProviderPeer.GetColumnHeaders(this);
		}

		public IRawElementProviderSimple[] GetRowHeaders()
		{
			// Rows have no headers, so an empty set is returned.
			return STGridProviderPeer.GetEmptyRowHeaders();
		}

		public RowOrColumnMajor RowOrColumnMajor
		{
			get
			{
				return STGridProviderPeer.RowOrColumnMajor;
			}
		}
	}
}
