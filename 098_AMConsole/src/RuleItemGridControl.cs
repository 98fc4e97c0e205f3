/*
 * Exposes the rule item grid to UI Automation clients. Window messages go to the automation helper
 * first, and only messages it does not handle reach the base grid. The grid, table, selection and
 * raw-element interface members mostly forward to STGridProviderPeer or to helpers inherited from
 * the base grid. This control returns itself as the provider for every pattern it supports.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Automation.Provider;
using System.Windows.Automation;
using AMConsole.Helper_Classes;

namespace AMConsole.Views
{
    /// <summary>
    /// User Control implementing a multi-column selection list of Rule Items
    /// </summary>
    public sealed class RuleItemGridControl : AM.Controls.STGrid, AM.Controls.ISTGridProvider, ITableProvider, IGridProvider, ISelectionProvider, IRawElementProviderSimple
    {
        protected override void WndProc(ref Message m)
        {
            if (!AutomationProvider.AutomationProviderWndProc(this, ref m))
            {
                base.WndProc(ref m);
            }
        }

        #region IGridProvider Members

        int IGridProvider.ColumnCount => MainGridView.Columns.Count;

        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            ValidateGetItem(this, row, column);
            return FindElement<object>(row, column);
        }

        int IGridProvider.RowCount => MainGridView.RowCount;

        #endregion

        #region IRawElementProviderSimple Members

        object IRawElementProviderSimple.GetPatternProvider(int patternId)
        {
            // Returns this control for every pattern the peer recognises and null for all others,
            // so one object serves all supported patterns.
            if (!AM.Controls.STGridProviderPeer.IsPatternProvider(patternId))
            {
                return null;
            }

            return this;
        }

        object IRawElementProviderSimple.GetPropertyValue(int propertyId)
        {
            return AM.Controls.STGridProviderPeer.GetPropertyValue(nameof(RuleItemGridControl), propertyId);
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                IntPtr hwnd = IntPtr.Zero;
                // The handle is read through Invoke so the read runs on the thread that owns the
                // control, since automation calls can arrive on other threads.
                Invoke(new MethodInvoker(() => { hwnd = Handle; }));
                return AutomationInteropProvider.HostProviderFromHandle(hwnd);
            }
        }

        ProviderOptions IRawElementProviderSimple.ProviderOptions => AM.Controls.STGridProviderPeer.ProviderOptions;

        #endregion

        #region ISelectionProvider Members

        bool ISelectionProvider.CanSelectMultiple => AM.Controls.STGridProviderPeer.CanSelectMultiple;

        IRawElementProviderSimple[] ISelectionProvider.GetSelection()
        {
            // Selected rows become automation elements, located through the rule item controller's
            // field name path.
            return GetSelectionForAutomation<object>(Controllers.RuleItemGridController.FieldNamePath);
        }

        bool ISelectionProvider.IsSelectionRequired => AM.Controls.STGridProviderPeer.IsSelectionRequired;

        #endregion

        #region ITableProvider Implementation

        IRawElementProviderSimple[] ITableProvider.GetColumnHeaders()
        {
            return AM.Controls.STGridProviderPeer.GetColumnHeaders(this);
        }

        IRawElementProviderSimple[] ITableProvider.GetRowHeaders()
        {
            // Rows have no headers, so the peer's empty set is returned.
            return AM.Controls.STGridProviderPeer.GetEmptyRowHeaders();
        }

        RowOrColumnMajor ITableProvider.RowOrColumnMajor => AM.Controls.STGridProviderPeer.RowOrColumnMajor;
        #endregion
    }
}
