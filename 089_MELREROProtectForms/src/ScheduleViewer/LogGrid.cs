/*
 * Provides a log grid that answers Windows UI Automation requests as a grid and selection
 * provider. Window messages go first to the automation handler and reach the base grid only if it
 * leaves them unhandled. Element lookup, row and column counts and selection come from the grid's
 * main view and its LogItem rows. Pattern support, property values, options and headers are
 * delegated to STGridProviderPeer.
 */
using MELRERO.Core.Diagnostics;
using MELRERO.UI.BrandingResources;
using MELRERO.UI.UserControls;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;

namespace MELRERO.Protect.Forms.ScheduleViewer
{
    public sealed class LogGrid : STGrid, ISTGridProvider
    {
        protected override void WndProc(ref Message m)
        {
            // A true result means the automation handler consumed the message, so the base grid
            // must not process it again.
            if (!this.AutomationProviderWndProc(ref m))
            {
                base.WndProc(ref m);
            }
        }

        #region IGridProvider

        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            this.ValidateGetItem(row, column);

            // Rows are resolved as LogItem objects keyed by Guid, after the row and column
            // arguments have been validated.
            return FindElement<Guid, MELRERO.Deployment.Protect.Scheduling.LogItem>(row, column);
        }

        int IGridProvider.RowCount => MainGridView.RowCount;

        int IGridProvider.ColumnCount => MainGridView.Columns.Count;

        #endregion

        object IRawElementProviderSimple.GetPatternProvider(int patternId)
        {
            // Returning null tells UI Automation the pattern is unsupported; for supported
            // patterns the grid itself is the provider.
            if (!STGridProviderPeer.IsPatternProvider(patternId))
            {
                return null;
            }

            return this;
        }

        object IRawElementProviderSimple.GetPropertyValue(int propertyId)
        {
            return STGridProviderPeer.GetPropertyValue("LogGrid", propertyId);
        }

        ProviderOptions IRawElementProviderSimple.ProviderOptions => STGridProviderPeer.ProviderOptions;

        /// <summary>
        ///  Wraps the control's window handle in a base UI Automation element and returns it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                IntPtr hwnd = IntPtr.Zero;

                // Automation clients may query from another thread, so Handle is read on the UI
                // thread through Invoke, which blocks until hwnd is set.
                Invoke(new MethodInvoker(() => hwnd = Handle));
                return AutomationInteropProvider.HostProviderFromHandle(hwnd);
            }
        }

        IRawElementProviderSimple[] ISelectionProvider.GetSelection()
        {
            // Selected rows are identified to automation by their TaskId property.
            return GetSelectionForAutomation<Deployment.Protect.Scheduling.LogItem>("TaskId");
        }

        bool ISelectionProvider.CanSelectMultiple => STGridProviderPeer.CanSelectMultiple;

        bool ISelectionProvider.IsSelectionRequired => STGridProviderPeer.IsSelectionRequired;

        public RowOrColumnMajor RowOrColumnMajor => STGridProviderPeer.RowOrColumnMajor;

        public IRawElementProviderSimple[] GetRowHeaders()
        {
            return STGridProviderPeer.GetEmptyRowHeaders();
        }

        public IRawElementProviderSimple[] GetColumnHeaders()
        {
            return STGridProviderPeer.GetColumnHeaders(this);
        }
    }
}
