/*
 * A DevExpress grid of TrackerItem rows that custom-draws its machine name and state cells with
 * images, sorts the State column by operational state, and presents itself to UI Automation as a
 * grid, table and selection provider. The sort and draw handlers are public methods that take the
 * view's event arguments. Automation messages are offered to AutomationProvider from WndProc.
 * Pattern and property answers come mostly from STGridProviderPeer, while items and selection are
 * built from MainGridView row handles.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using DevExpress.Utils.Svg;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MELRERO.Core;
using MELRERO.Data.Services;
using MELRERO.UI.BrandingResources;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.OperationsMonitor.PatchDeployment
{
    public sealed class TrackerItemGrid : STGrid, ISTGridProvider, ITableProvider, IGridProvider, ISelectionProvider, IRawElementProviderSimple
    {
        /// <summary>
        /// Only the State column is handled. Rows are ordered by CompareOperationalStates rather
        /// than by displayed value, and Handled stops the grid's default comparison. Other columns
        /// keep the default sort.
        /// </summary>
        public static void CustomColumnSort(CustomColumnSortEventArgs e)
        {
            Argument.NotNull(e, nameof(e));
            if (string.Equals(e.Column.FieldName, "State", StringComparison.OrdinalIgnoreCase))
            {
                var left = (TrackerItem)e.RowObject1;
                var right = (TrackerItem)e.RowObject2;
                e.Result = left.CompareOperationalStates(right);
                e.Handled = true;
            }
        }

        /// <summary>
        /// The return after the MachineName branch keeps the two cases exclusive. Columns other
        /// than MachineName and State are not touched here.
        /// </summary>
        public void CustomDrawCell(RowCellCustomDrawEventArgs e)
        {
            Argument.NotNull(e, nameof(e));
            if (string.Equals(e.Column.FieldName, "MachineName", StringComparison.OrdinalIgnoreCase))
            {
                DrawMachineName(e);
                return;
            }
            if (string.Equals(e.Column.FieldName, "State", StringComparison.OrdinalIgnoreCase))
            {
                DrawDeploymentState(e);
            }
        }

        public void CustomDrawGroupRow(RowObjectCustomDrawEventArgs e)
        {
            Argument.NotNull(e, nameof(e));
            // The group row is drawn with the image of the column it is grouped by, or with null
            // when GetImage has none for that column.
            STGridGroupRowPainter.CustomDrawSubjectColumnGroupRow(e, MainGridView, GetImage(e.Info as GridGroupRowInfo));
        }

        protected override void WndProc(ref Message m)
        {
            // The base grid only gets the message when the automation handler returns false.
            if (!AutomationProvider.AutomationProviderWndProc(this, ref m))
            {
                base.WndProc(ref m);
            }
        }

        int IGridProvider.ColumnCount => MainGridView.Columns.Count;

        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            this.ValidateGetItem(row, column);
            return FindElement<long, TrackerItem>(row, column);
        }

        int IGridProvider.RowCount => MainGridView.RowCount;

        object IRawElementProviderSimple.GetPatternProvider(int patternId)
        {
            // One object serves every pattern the peer accepts, so this grid itself is returned.
            // Null tells UI Automation the pattern is unsupported.
            if (!STGridProviderPeer.IsPatternProvider(patternId)) return null;
            return this;
        }

        object IRawElementProviderSimple.GetPropertyValue(int propertyId)
        {
            return STGridProviderPeer.GetPropertyValue(nameof(TrackerItemGrid), propertyId);
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                var hwnd = IntPtr.Zero;
                // Handle is read through Invoke because automation clients call from other
                // threads. Invoke blocks until the delegate runs, so hwnd is set before
                // HostProviderFromHandle uses it.
                Invoke(new MethodInvoker(() => hwnd = Handle));
                return AutomationInteropProvider.HostProviderFromHandle(hwnd);
            }
        }

        ProviderOptions IRawElementProviderSimple.ProviderOptions => STGridProviderPeer.ProviderOptions;

        bool ISelectionProvider.CanSelectMultiple => STGridProviderPeer.CanSelectMultiple;

        IRawElementProviderSimple[] ISelectionProvider.GetSelection()
        {
            var selection = new List<IRawElementProviderSimple>();
            // Handles whose row object is not a TrackerItem, such as group rows, are skipped. Each
            // selected element is identified by its machine name.
            foreach (var hndl in MainGridView.GetSelectedRows())
            {
                if (!(MainGridView.GetRow(hndl) is TrackerItem item))
                {
                    continue;
                }
                selection.Add(new STGridElement<TrackerItem>(this, hndl, item.MachineName));
            }
            return selection.ToArray();
        }

        bool ISelectionProvider.IsSelectionRequired => STGridProviderPeer.IsSelectionRequired;

        public IRawElementProviderSimple[] GetColumnHeaders()
        {
            return STGridProviderPeer.GetColumnHeaders(this);
        }

        public IRawElementProviderSimple[] GetRowHeaders()
        {
            // This grid exposes no row headers, so the peer supplies an empty set.
            return STGridProviderPeer.GetEmptyRowHeaders();
        }

        public RowOrColumnMajor RowOrColumnMajor => STGridProviderPeer.RowOrColumnMajor;

        private void DrawDeploymentState(RowCellCustomDrawEventArgs e)
        {
            // The cell text and image both come from the row's TrackerItem, so the drawn state
            // matches the item's StateImage.
            var item = GetItem<TrackerItem>(e);
            STGridView.DrawCell(item.State, e, item.StateImage);
        }

        private void DrawMachineName(RowCellCustomDrawEventArgs e)
        {
            var item = GetItem<TrackerItem>(e);
            STGridView.DrawCell(item.MachineName, e, item.MachineNameImage);
        }

        private SvgImage GetImage(GridGroupRowInfo e)
        {
            // Grouping by MachineName or State uses the same image property as the matching cell
            // drawer. Any other grouping column yields null.
            if (string.Equals(e.Column.FieldName, "MachineName", StringComparison.OrdinalIgnoreCase)) return GetItem<TrackerItem>(e).MachineNameImage;
            if (string.Equals(e.Column.FieldName, "State", StringComparison.OrdinalIgnoreCase)) return GetItem<TrackerItem>(e).StateImage;
            return null;
        }
    }
}
