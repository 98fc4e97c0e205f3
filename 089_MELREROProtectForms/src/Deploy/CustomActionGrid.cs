/*
 * Exposes a grid of CustomActionItem rows to UI Automation by implementing the grid, element,
 * selection and table provider members on the control itself. Window messages go first to
 * AutomationProvider, and only those it does not handle reach the normal grid processing. Row and
 * column counts come from MainGridView. Fixed answers such as options, multi-select and headers
 * come from STGridProviderPeer. Cell and selection providers are built by inherited helpers keyed
 * to CustomActionItem.
 */
using System;
using System.ComponentModel;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Deploy
{
    public sealed class CustomActionGrid : STGrid, ISTGridProvider
    {
        #region Window Message Processing

        protected override void WndProc(ref Message m)
        {
            // A true result means the automation layer consumed the message, so base.WndProc is
            // skipped for it; otherwise the grid processes it as usual.
            if (!AutomationProvider.AutomationProviderWndProc(this, ref m))
            {
                base.WndProc(ref m);
            }
        }

        #endregion

        #region IGridProvider

        int IGridProvider.ColumnCount => MainGridView.Columns.Count;

        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            // Row and column are checked before FindElement is asked for the cell's provider, so a
            // bad index is dealt with before any lookup.
            this.ValidateGetItem(row, column);
            return FindElement<int, CustomActionItem>(row, column);
        }

        int IGridProvider.RowCount => MainGridView.RowCount;

        #endregion

        #region IRawElementProviderSimple

        /// <summary>
        /// The grid object itself implements every pattern the peer accepts, so it returns itself;
        /// null tells UI Automation that the pattern is not supported.
        /// </summary>
        object IRawElementProviderSimple.GetPatternProvider(int patternId)
        {
            if (!STGridProviderPeer.IsPatternProvider(patternId))
            {
                return null;
            }
            return this;
        }

        object IRawElementProviderSimple.GetPropertyValue(int propertyId)
        {
            return STGridProviderPeer.GetPropertyValue(nameof(CustomActionGrid), propertyId);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                var hwnd = IntPtr.Zero;
                // Invoke runs the delegate on the control's UI thread and blocks until it
                // finishes, so hwnd holds the handle before HostProviderFromHandle uses it, even
                // when automation calls in on another thread.
                Invoke(new MethodInvoker(() => hwnd = Handle));
                return AutomationInteropProvider.HostProviderFromHandle(hwnd);
            }
        }

        ProviderOptions IRawElementProviderSimple.ProviderOptions => STGridProviderPeer.ProviderOptions;

        #endregion

        #region ISelectionProvider

        bool ISelectionProvider.CanSelectMultiple => STGridProviderPeer.CanSelectMultiple;

        IRawElementProviderSimple[] ISelectionProvider.GetSelection()
        {
            // Selected rows are matched to their automation elements through the UniqueId property
            // of CustomActionItem.
            return GetSelectionForAutomation<CustomActionItem>(nameof(CustomActionItem.UniqueId));
        }

        bool ISelectionProvider.IsSelectionRequired => STGridProviderPeer.IsSelectionRequired;

        #endregion

        #region ITableProvider

        public IRawElementProviderSimple[] GetColumnHeaders()
        {
            return STGridProviderPeer.GetColumnHeaders(this);
        }

        public IRawElementProviderSimple[] GetRowHeaders()
        {
            // The table reports no row headers; only column headers are exposed.
            return STGridProviderPeer.GetEmptyRowHeaders();
        }

        public RowOrColumnMajor RowOrColumnMajor => STGridProviderPeer.RowOrColumnMajor;

        #endregion
    }
}
