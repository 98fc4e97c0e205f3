/*
 * Shows StringItem rows in a grid and exposes the grid to UI Automation as a raw element, grid,
 * table and selection provider. WndProc lets AutomationProvider handle a message first and falls
 * back to normal processing only when it does not. Most automation members delegate to
 * STGridProviderPeer, while counts come from MainGridView.
 */
using System;
using System.ComponentModel;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;
using MELRERO.BusinessObjects;

namespace MELRERO.UI.UserControls
{
    public sealed class StringColumnGrid : STGrid, ISTGridProvider, ITableProvider, IGridProvider, ISelectionProvider, IRawElementProviderSimple
    {
        protected override void WndProc(ref Message m)
        {
            if (!AutomationProvider.AutomationProviderWndProc(this, ref m))
            {
                base.WndProc(ref m);
            }
        }

        int IGridProvider.ColumnCount => MainGridView.Columns.Count;

        /// <summary>
        /// Maps a row and column index to the automation element for that cell through FindElement,
        /// keyed by Guid over StringItem rows.
        /// </summary>
        IRawElementProviderSimple IGridProvider.GetItem(int row, int column) => FindElement<Guid, StringItem>(row, column);
        int IGridProvider.RowCount => MainGridView.RowCount;

        object IRawElementProviderSimple.GetPatternProvider(int patternId)
        {
            if (!STGridProviderPeer.IsPatternProvider(patternId))
            {
                // Null tells UI Automation that the pattern is unsupported; for every supported
                // pattern this same object is the provider.
                return null;
            }

            return this;
        }

        object IRawElementProviderSimple.GetPropertyValue(int propertyId) => STGridProviderPeer.GetPropertyValue(nameof(StringColumnGrid), propertyId);
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                var hwnd = IntPtr.Zero;
                // UI Automation can call from another thread, so Handle is read through Invoke on
                // the control's thread, which blocks until it returns.
                Invoke(new MethodInvoker(() => hwnd = Handle));
                return AutomationInteropProvider.HostProviderFromHandle(hwnd);
            }
        }
        ProviderOptions IRawElementProviderSimple.ProviderOptions => STGridProviderPeer.ProviderOptions;

        bool ISelectionProvider.CanSelectMultiple => STGridProviderPeer.CanSelectMultiple;
        /// <summary>
        /// Builds the selection elements from each selected StringItem's Item property.
        /// </summary>
        IRawElementProviderSimple[] ISelectionProvider.GetSelection() => this.GetSelectionForAutomation<StringItem>(nameof(StringItem.Item));

        bool ISelectionProvider.IsSelectionRequired => STGridProviderPeer.IsSelectionRequired;
        public IRawElementProviderSimple[] GetColumnHeaders() => STGridProviderPeer.GetColumnHeaders(this);

        public IRawElementProviderSimple[] GetRowHeaders() => STGridProviderPeer.GetEmptyRowHeaders();

        public RowOrColumnMajor RowOrColumnMajor => STGridProviderPeer.RowOrColumnMajor;
    }
}
