/*
 * Draws deployment history rows in a grid, painting a status image in the DeployStatus cell and in
 * group rows grouped by that column, and answers UI Automation queries as a table, grid and
 * selection provider. Drawing requests come in through CustomDrawCell and CustomDrawGroupRow, and
 * the image is taken from each item's OperationState. Row and column counts, items and selection
 * come from MainGridView, and fixed answers come from STGridProviderPeer. Window messages go to
 * the automation helper first and reach the base grid only when the helper returns false.
 */
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.UserControls;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using MELRERO.Core;
namespace MELRERO.Protect.Forms.SummaryViews
{
	/// <summary>
	/// Defines a grid customized for use in the deployment history tab,
	/// drawing status images for the deployment state of rows and group rows.
	/// </summary>
	public sealed class DeploymentHistoryGrid : STGrid, ISTGridProvider, ITableProvider, IGridProvider, ISelectionProvider, IRawElementProviderSimple
	{
		#region Events

		public void CustomDrawCell(RowCellCustomDrawEventArgs e)
		{
			Argument.NotNull(e, "e");
			// The field name match ignores case, and cells in every other column keep their
			// default drawing.
			if(string.Equals(e.Column.FieldName, nameof(DeploymentHistoryViewItem.DeployStatus), StringComparison.OrdinalIgnoreCase))
				DrawDeploymentState(e);
		}

		public void CustomDrawGroupRow(RowObjectCustomDrawEventArgs e)
		{
			Argument.NotNull(e, "e");
			// The image passed to the painter is non-null only when the group row is grouped on
			// the DeployStatus column.
			STGridGroupRowPainter.CustomDrawSubjectColumnGroupRow(e, MainGridView, GetImage(e.Info as GridGroupRowInfo));
		}

		protected override void WndProc(ref Message m)
		{
			//Intercepts INSIDE the grid control, but OUTSIDE of the column header values and the data rows themselves
			if(!AutomationProvider.AutomationProviderWndProc(this, ref m))
				base.WndProc(ref m);
		}
		#endregion

		#region Properties
		public int ColumnCount
		{
			get { return MainGridView.Columns.Count;  }
		}
		
		public IRawElementProviderSimple GetItem(int row, int column)
		{
			ViewExtensions.ValidateGetItem(this, row, column);
			// Validation runs before the lookup, so bad row or column indexes are handled before
			// any element is built.
			return base.FindElement<long, DeploymentHistoryViewItem>(row, column);
		}

		public int RowCount
		{
			get { return MainGridView.RowCount;  }
		}

		object IRawElementProviderSimple.GetPatternProvider(int patternId)
		{
			//Only return this instance if the pattern is supported
			return STGridProviderPeer.IsPatternProvider(patternId) ? this : null;
		}

		object IRawElementProviderSimple.GetPropertyValue(int propertyId)
		{
			return STGridProviderPeer.GetPropertyValue(nameof(DeploymentHistoryViewItem), propertyId);
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
		{
			get
			{
				//Get the host window
				IntPtr hwnd = IntPtr.Zero;
				// The handle is read through Invoke, which blocks until the UI thread runs the
				// delegate, so hwnd is set before the next line.
				this.Invoke(new MethodInvoker(() => {  hwnd  = this.Handle; }));
				return AutomationInteropProvider.HostProviderFromHandle(hwnd);
			}
		}

		ProviderOptions IRawElementProviderSimple.ProviderOptions
		{
			get { return STGridProviderPeer.ProviderOptions; }
		}

		bool ISelectionProvider.CanSelectMultiple
		{
			get { return STGridProviderPeer.CanSelectMultiple; }
		}

		IRawElementProviderSimple[] ISelectionProvider.GetSelection()
		{
			// Selected handles whose row object is not a DeploymentHistoryViewItem are dropped, so
			// the result can be shorter than the grid's selection.
			return MainGridView.
				GetSelectedRows().
				Where(row => MainGridView.GetRow(row) is DeploymentHistoryViewItem).
				Select(row => new STGridElement<DeploymentHistoryViewItem>(this, row, ((DeploymentHistoryViewItem)MainGridView.GetRow(row)).ToAutomationFormat())).
				Cast<IRawElementProviderSimple>().
				ToArray();
		}

		bool ISelectionProvider.IsSelectionRequired
		{
			get { return STGridProviderPeer.IsSelectionRequired; }
		}
		#endregion

		#region Public Methods
		public IRawElementProviderSimple[] GetColumnHeaders()
		{
			return STGridProviderPeer.GetColumnHeaders(this);
		}

		public IRawElementProviderSimple[] GetRowHeaders()
		{
			// The grid has no row headers, so this always returns an empty set.
			return STGridProviderPeer.GetEmptyRowHeaders();
		}
		public RowOrColumnMajor RowOrColumnMajor
		{
			get	{ return STGridProviderPeer.RowOrColumnMajor;  }
		}
		#endregion

		#region Private Methods

		private void DrawDeploymentState(RowCellCustomDrawEventArgs e)
		{
			DeploymentHistoryViewItem item = GetItem<DeploymentHistoryViewItem>(e);
			// The cell shows the DeployStatus value, but its image comes from OperationState.
			STGridView.DrawCell(item.DeployStatus, e, item.OperationState.ToStatusImage());
		}

		private DevExpress.Utils.Svg.SvgImage GetImage(GridGroupRowInfo e)
		{
			if(string.Equals(e.Column.FieldName, nameof(DeploymentHistoryViewItem.DeployStatus), StringComparison.OrdinalIgnoreCase))
				return GetItem<DeploymentHistoryViewItem>(e).OperationState.ToStatusImage();
			return null;
		}
		#endregion
	}
}
