using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using MELRERO.Core;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Main
{

    /// <summary>
    /// Provides a place to manage operation summary information.
    /// </summary>
    public class EventDisplayItemGrid :
        STGrid,
        ISTGridProvider
    {
        /// <summary>
        /// This is the name reported to UI Automation clients for this grid.
        /// </summary>
        private const string AccName = "EventDisplayItemGrid";

        /// <summary>
        /// The WindowProc implementation of this control.
        /// </summary>
        /// <param name="m">Contains information about the window message</param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand)]
        [System.Security.Permissions.UIPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
        protected override void WndProc(ref Message m)
        {
            // UI Automation messages are handled by the provider. Only messages it does not
            // consume reach the default window procedure.
            if (!AutomationProvider.AutomationProviderWndProc(this, ref m))
            {
                base.WndProc(ref m);
            }
        }

        #region STGridProvider windows Accessibility provider support

        #region ITableProvider

        /// <summary>
        /// Gets the number of columns in the grid
        /// </summary>
        public int ColumnCount => MainGridView.Columns.Count;

        /// <summary>
        /// Retrieves the provider for the grid item at the specified row and column
        /// </summary>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        public IRawElementProviderSimple GetItem(int row, int column)
        {
            // Validation runs before the lookup so out-of-range row or column requests are
            // rejected rather than indexing the view.
            this.ValidateGetItem(row, column);
            return FindElement<Guid, IEventDisplayItem>(row, column);
        }

        /// <summary>
        /// Gets the number of rows in the grid
        /// </summary>
        public int RowCount => MainGridView.RowCount;

        #endregion

        #region IRawElementProviderSimple

        /// <summary>
        /// The grid itself serves every pattern the shared peer reports. Any other pattern gets
        /// null, which tells UI Automation that it is unsupported.
        /// </summary>
        object IRawElementProviderSimple.GetPatternProvider(int patternId)
        {
            if (STGridProviderPeer.IsPatternProvider(patternId))
            {
                return this;
            }

            return null;
        }

        object IRawElementProviderSimple.GetPropertyValue(int propertyId)
        {
            return STGridProviderPeer.GetPropertyValue(AccName, propertyId);
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                // Handle is read on the control's own thread through Invoke, because automation
                // clients call this property from other threads.
                var hwnd = System.IntPtr.Zero;
                Invoke(new MethodInvoker(delegate { hwnd = Handle; }));
                return AutomationInteropProvider.HostProviderFromHandle(hwnd);
            }
        }

        ProviderOptions IRawElementProviderSimple.ProviderOptions => STGridProviderPeer.ProviderOptions;

        #endregion

        #region ISelectionProvider

        /// <summary>
        /// Gets whether users are allowed to select multiple rows or cells
        /// </summary>
        public bool CanSelectMultiple => STGridProviderPeer.CanSelectMultiple;

        /// <summary>
        /// Retrieves the providers for the grid items that are selected
        /// </summary>
        /// <returns></returns>
        public IRawElementProviderSimple[] GetSelection()
        {
            var list = new List<IRawElementProviderSimple>();
            var mainView = MainGridView;
            // Each selected row handle becomes its own automation element, named by the item's
            // text.
            foreach (var selectedRow in mainView.GetSelectedRows())
            {
                // Rows that hold no IEventDisplayItem, such as group rows, are skipped.
                if (!(mainView.GetRow(selectedRow) is IEventDisplayItem item))
                {
                    continue;
                }
                list.Add(new STGridElement<IEventDisplayItem>(this, selectedRow, item.Text));
            }

            return list.ToArray();
        }

        /// <summary>
        /// Gets whether users are required to select rows or cells
        /// </summary>
        public bool IsSelectionRequired => STGridProviderPeer.IsSelectionRequired;

        #endregion

        #region IGridProvider

        /// <summary>
        /// Retrieves the providers for the grid's column headers
        /// </summary>
        /// <returns></returns>
        public IRawElementProviderSimple[] GetColumnHeaders()
        {
            return STGridProviderPeer.GetColumnHeaders(this);
        }

        /// <summary>
        /// Retrieves the providers for the grid's row headers
        /// </summary>
        /// <returns></returns>
        public IRawElementProviderSimple[] GetRowHeaders()
        {
            // This grid has no row headers, so an empty set is reported.
            return STGridProviderPeer.GetEmptyRowHeaders();
        }

        /// <summary>
        /// Gets whether row headers or column headers are reported first
        /// </summary>
        public RowOrColumnMajor RowOrColumnMajor => STGridProviderPeer.RowOrColumnMajor;

        #endregion

        #endregion

        internal void CustomDrawCell(RowCellCustomDrawEventArgs e)
        {
            Argument.NotNull(e, nameof(e));
            // Only the Text column is custom drawn, with the item's image. The field name is
            // matched without regard to case.
            if (string.Equals(e.Column.FieldName, nameof(IEventDisplayItem.Text), System.StringComparison.OrdinalIgnoreCase))
            {
                var item = GetItem<IEventDisplayItem>(e);
                STGridView.DrawCell(item.Text, e, item.ToImage());
            }
        }

        internal void CustomDrawGroupRow(RowObjectCustomDrawEventArgs e)
        {
            Argument.NotNull(e, nameof(e));
            STGridGroupRowPainter.CustomDrawSubjectColumnGroupRow(
                e,
                MainGridView,
                GetImage(e.Info as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo));
        }

        /// <summary>
        /// Returns null when nothing is selected. Only the first selected entity is used.
        /// </summary>
        internal int? GetFocusedId()
        {
            var focusedItem = GetSelectedEntities<Guid, IEventDisplayItem>(false).FirstOrDefault();
            return focusedItem?.Id;
        }

        private DevExpress.Utils.Svg.SvgImage GetImage(DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo e)
        {
            // Only groups on the Text column get an image. All other group rows get null.
            if (string.Equals(e.Column.FieldName, nameof(IEventDisplayItem.Text), System.StringComparison.OrdinalIgnoreCase))
            {
                var item = GetItem<IEventDisplayItem>(e);
                return item.ToImage();
            }

            return null;
        }
    }
}
