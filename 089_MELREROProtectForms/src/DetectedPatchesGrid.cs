/*
 * Draws a grid of detected patches and makes it visible to UI Automation. The grid's event
 * handlers pass their arguments to CustomColumnSort, CustomDrawCell and CustomDrawGroupRow. These
 * choose by the column's field name: the file-size column gets a custom comparison, and the
 * severity, download and patch-status columns are drawn with text and an SVG icon. Group rows
 * reuse the same icon choice through GetImage. The automation members forward to
 * STGridProviderPeer, and each selected patch is named by its bulletin and KB joined with a colon.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using MELRERO.BusinessObjects.Patch;
using MELRERO.Core;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.UserControls;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace MELRERO.Protect.Forms
{
	public sealed class DetectedPatchesGrid : STGrid, ISTGridProvider
	{
		/// <summary>
		/// Only the FileSizeLabel column is compared here, matched without regard to case, with the
		/// result from CompareFileSize. For every other column Handled stays false and e is left
		/// unchanged.
		/// </summary>
		public void CustomColumnSort(CustomColumnSortEventArgs e)
		{
			Argument.NotNull(e, nameof(e));

			if (string.Equals(e.Column.FieldName, "FileSizeLabel", StringComparison.OrdinalIgnoreCase))
			{
				e.Handled = true;
				e.Result = ViewExtensions.CompareFileSize(MainGridView, e);
			}
		}

		public void CustomDrawCell(RowCellCustomDrawEventArgs e)
		{
			Argument.NotNull(e, nameof(e));

			var fieldName = e.Column.FieldName;
			// Field names are matched exactly and with case. A column not listed here gets no
			// custom drawing from this method, and e is left unchanged.
			switch (fieldName)
			{
				case "VendorSeverity":
					DrawPatchSeverityCells(e);
					return;
				case "Downloaded":
					DrawPatchDownloaded(e);
					return;
				case "CurrentPatchStatus":
				{
					// Both patch-status columns read a DetectedPatchDetailComposite. The severity
					// and download columns need only the PatchBase members.
					var patch = GetItem<DetectedPatchDetailComposite>(e);
					STGridView.DrawCell(patch.CurrentPatchStatus,
						              e,
						              patch.CurrentPatchStatusImage.ToImage());
					return;
				}
				case "OriginalPatchStatus":
				{
					var patch = GetItem<DetectedPatchDetailComposite>(e);
					STGridView.DrawCell(patch.OriginalPatchStatus,
						              e,
						              patch.OriginalStateImage.ToImage());
					return;
				}
			}
		}

		/// <summary>
		/// The group row is drawn by the shared painter. The icon passed to it comes from GetImage,
		/// chosen by the column the rows are grouped by.
		/// </summary>
		public void CustomDrawGroupRow(RowObjectCustomDrawEventArgs e)
		{
			Argument.NotNull(e, nameof(e));

			var info = e.Info;
			var groupInfo = info as GridGroupRowInfo;

			STGridGroupRowPainter.CustomDrawSubjectColumnGroupRow(e,
				                                                MainGridView,
				                                                GetImage(groupInfo));
		}

		protected override void WndProc(ref Message m)
		{
			// A message handled by the automation hook does not reach the base window procedure.
			if (!AutomationProvider.AutomationProviderWndProc(this, ref m))
			{
				base.WndProc(ref m);
			}
		}

		int IGridProvider.ColumnCount => MainGridView.Columns.Count;

		IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
		{
			// The row and column are checked before FindElement runs, so a bad index stops here
			// and not inside the element search.
			ViewExtensions.ValidateGetItem(this, row, column);

			return FindElement<DetectedPatchKey, DetectedPatchDetailComposite>(row, column);
		}

		int IGridProvider.RowCount => MainGridView.RowCount;

		object IRawElementProviderSimple.GetPatternProvider(int patternId)
		{
			return !STGridProviderPeer.IsPatternProvider(patternId) ? null : this;
		}

		object IRawElementProviderSimple.GetPropertyValue(int propertyId)
		{
			return STGridProviderPeer.GetPropertyValue(nameof(DetectedPatchesGrid), propertyId);
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
		{
			get
			{
				var hwnd = IntPtr.Zero;

				// Invoke runs the delegate on the control's owning thread and waits for it to
				// finish, so hwnd is set before it is used below.
				Invoke(new MethodInvoker(() =>
				{
					hwnd = Handle;
				}));

				return AutomationInteropProvider.HostProviderFromHandle(hwnd);
			}
		}

		ProviderOptions IRawElementProviderSimple.ProviderOptions => STGridProviderPeer.ProviderOptions;

		bool ISelectionProvider.CanSelectMultiple => STGridProviderPeer.CanSelectMultiple;

		IRawElementProviderSimple[] ISelectionProvider.GetSelection()
		{
			// Keeps only the selected rows that hold a DetectedPatchDetailComposite, then builds
			// one element per row. The element is named BulletinId + ":" + KB; for example,
			// bulletin "X" with KB "7" gives "X:7".
			return MainGridView.GetSelectedRows()
				             .Where(row => MainGridView.GetRow(row) is DetectedPatchDetailComposite)
				             .Select(row => new
				             {
					             row,
					             sr = (DetectedPatchDetailComposite) MainGridView.GetRow(row)
						     })
				             .Select(t => new STGridElement <DetectedPatchDetailComposite>(this,
					                    t.row,
					                    t.sr.BulletinId + ":" + t.sr.KB)
				             )
				             .Cast<IRawElementProviderSimple>()
				             .ToArray();
		}

		bool ISelectionProvider.IsSelectionRequired => STGridProviderPeer.IsSelectionRequired;

		public IRawElementProviderSimple[] GetColumnHeaders() => STGridProviderPeer.GetColumnHeaders(this);

		public IRawElementProviderSimple[] GetRowHeaders() => STGridProviderPeer.GetEmptyRowHeaders();

		public RowOrColumnMajor RowOrColumnMajor => STGridProviderPeer.RowOrColumnMajor;

		private void DrawPatchDownloaded(RowCellCustomDrawEventArgs e)
		{
			var patch = GetItem<PatchBase>(e);
			if (string.IsNullOrEmpty(patch.Downloaded))
			{
				STGridView.DrawCell(string.Empty, e, SvgImages.Blank);
				return;
			}

			STGridView.DrawCell(patch.Downloaded, e, patch.ToDownloadedImage());
		}

		private void DrawPatchSeverityCells(RowCellCustomDrawEventArgs e)
		{
			var patch = GetItem<PatchBase>(e);

			STGridView.DrawCell(patch.VendorSeverity, e, patch.VendorSeverityValue.ToImage());
		}

		/// <summary>
		/// Maps the grouping column's field name to the same icon that CustomDrawCell draws in that
		/// column's cells. Any other column gives null, so its group row is drawn without this
		/// icon.
		/// </summary>
		private DevExpress.Utils.Svg.SvgImage GetImage(GridGroupRowInfo e)
		{
			switch (e.Column.FieldName)
			{
				case "VendorSeverity":
				{
					var patch = GetItem<PatchBase>(e);
					return patch.VendorSeverityValue.ToImage();
				}
				case "Downloaded":
				{
					var patch = GetItem<PatchBase>(e);
					return patch.ToDownloadedImage();
				}
				case "CurrentPatchStatus":
				{
					var patch = GetItem<DetectedPatchDetailComposite>(e);
					return patch.CurrentPatchStatusImage.ToImage();
				}
				case "OriginalPatchStatus":
				{
					var patch = GetItem<DetectedPatchDetailComposite>(e);
					return patch.OriginalStateImage.ToImage();
				}
				default:
					return null;
			}
		}
	}
}
