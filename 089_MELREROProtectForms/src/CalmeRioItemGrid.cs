/*
 * Makes a grid of CalmeRioItem rows visible to UI Automation, acting as the grid, table, selection
 * and simple provider. Window messages go first to AutomationProvider.AutomationProviderWndProc,
 * and only those it does not handle reach the base grid. Cell lookups check the row and column,
 * then resolve to a CalmeRioItem element. The selection is read from the main view's selected
 * rows. Pattern support, properties, options, headers and flags are delegated to
 * STGridProviderPeer.
 */
using MELRERO.Core;
using MELRERO.UI.Controllers.CalmeRios;
using MELRERO.UI.UserControls;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace MELRERO.Protect.Forms
{
    public sealed class CalmeRioItemGrid
        : STGrid
        , ISTGridProvider
        , ITableProvider
        , IGridProvider
        , ISelectionProvider
        , IRawElementProviderSimple
    {
        protected override void WndProc(ref Message m)
        {
            // A true result means the automation layer consumed the message, so the grid must not
            // process it a second time.
            if (!AutomationProvider.AutomationProviderWndProc(this, ref m))
            {
                base.WndProc(ref m);
            }
        }

        #region IGridProvider

        int IGridProvider.ColumnCount => MainGridView.Columns.Count;

        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            // Coordinates are validated before the lookup, so FindElement only receives indices
            // that passed ViewExtensions' checks.
            ViewExtensions.ValidateGetItem(this, row, column);
            return FindElement<int, CalmeRioItem>(row, column);
        }

        int IGridProvider.RowCount => MainGridView.RowCount;

        #endregion IGridProvider

        #region IRawElementProviderSimple

        object IRawElementProviderSimple
            .GetPatternProvider(int patternId)
        {
            // Any pattern the peer accepts is served by this same object, because the class
            // implements every provider interface itself.
            if (!STGridProviderPeer.IsPatternProvider(patternId))
            {
                return null;
            }

            return this;
        }

        object IRawElementProviderSimple
            .GetPropertyValue(int propertyId)
        {
            return STGridProviderPeer.GetPropertyValue(nameof(CalmeRioItemGrid), propertyId);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                var hwnd = IntPtr.Zero;
                // Handle is read through the synchronous Invoke, so the window handle is fetched
                // on the UI thread even when automation calls arrive from another thread. Because
                // Invoke returns only after the delegate has run, hwnd is already set on the next
                // line.
                Invoke(new MethodInvoker(() => { hwnd = Handle; }));
                return AutomationInteropProvider.HostProviderFromHandle(hwnd);
            }
        }

        ProviderOptions IRawElementProviderSimple.ProviderOptions
            => STGridProviderPeer.ProviderOptions;

        #endregion IRawElementProviderSimple

        #region ISelectionProvider

        bool ISelectionProvider.CanSelectMultiple => STGridProviderPeer.CanSelectMultiple;

        IRawElementProviderSimple[] ISelectionProvider.GetSelection()
        {
            var items = new List<IRawElementProviderSimple>();
            foreach (var i in MainGridView.GetSelectedRows())
            {
                // Rows whose data object is not a CalmeRioItem, null included, are skipped. The
                // returned array can therefore hold fewer entries than the number of selected
                // rows.
                if (!(MainGridView.GetRow(i) is CalmeRioItem item))
                {
                    continue;
                }
                // Each element records the grid, the row handle and the item's Name.
                items.Add(new STGridElement<CalmeRioItem>(this, i, item.Name));
            }
            return items.ToArray();
        }

        bool ISelectionProvider.IsSelectionRequired => STGridProviderPeer.IsSelectionRequired;

        #endregion ISelectionProvider

        #region ITableProvider

        public IRawElementProviderSimple[] GetColumnHeaders()
            => STGridProviderPeer.GetColumnHeaders(this);

        public IRawElementProviderSimple[] GetRowHeaders()
            => STGridProviderPeer.GetEmptyRowHeaders();

        public RowOrColumnMajor RowOrColumnMajor
            => STGridProviderPeer.RowOrColumnMajor;

        #endregion ITableProvider
    }
}
