/*
 * Makes the credential grid visible to UI Automation clients by implementing the grid, table,
 * selection and simple-provider interfaces on the control itself. Window messages go first to
 * AutomationProvider.AutomationProviderWndProc, and only the ones it does not handle reach the
 * base grid. Row counts, column counts and the selection are read from MainGridView. Pattern
 * support, properties, options and headers are handed to STGridProviderPeer. Cell elements and
 * selection elements are built for rows whose data is an EnvelopedCmsUserCredentialItem keyed by
 * Guid.
 */
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.UserControls;
using System;
using System.Collections.Generic;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;

namespace MELRERO.Protect.Forms.Credentials
{
    public sealed class CredentialItemGrid : STGrid, ISTGridProvider, ITableProvider, IGridProvider, ISelectionProvider, IRawElementProviderSimple
    {
        protected override void WndProc(ref Message m)
        {
            // A true result ends processing here, so the base grid never sees that message; false
            // lets normal handling run.
            if (AutomationProvider.AutomationProviderWndProc(this, ref m))
            {
                return;
            }

            base.WndProc(ref m);
        }

        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            // The row and column are checked before the lookup, which then finds the cell element
            // by Guid key for credential items.
            ViewExtensions.ValidateGetItem(this, row, column);

            return FindElement<Guid, EnvelopedCmsUserCredentialItem>(row, column);
        }

        int IGridProvider.RowCount
        {
            get
            {
                return MainGridView.RowCount;
            }
        }

        int IGridProvider.ColumnCount
        {
            get
            {
                return MainGridView.Columns.Count;
            }
        }

        object IRawElementProviderSimple.GetPatternProvider(int patternId)
        {
            // Returning null tells UI Automation that this pattern is not supported; for any
            // pattern the peer accepts, this grid itself is the provider.
            if (!STGridProviderPeer.IsPatternProvider(patternId))
            {
                return null;
            }

            return this;
        }

        object IRawElementProviderSimple.GetPropertyValue(int propertyId)
        {
            return STGridProviderPeer.GetPropertyValue("CredentialItemGrid", propertyId);
        }

        ProviderOptions IRawElementProviderSimple.ProviderOptions
        {
            get
            {
                return STGridProviderPeer.ProviderOptions;
            }
        }

        [System.ComponentModel.EditorBrowsable(
            System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                // Handle is read through Invoke because automation calls can arrive on another
                // thread; Invoke blocks until the delegate has run on the UI thread, so hwnd is
                // set before HostProviderFromHandle uses it.
                var hwnd = IntPtr.Zero;
                Invoke(
                    new MethodInvoker(
                        () =>
                        {
                            hwnd = Handle;
                        }));

                return AutomationInteropProvider.HostProviderFromHandle(hwnd);
            }
        }

        IRawElementProviderSimple[] ISelectionProvider.GetSelection()
        {
            var selection = new List<IRawElementProviderSimple>();
            foreach (var selectedRow in MainGridView.GetSelectedRows())
            {
                // Selected rows whose data is not a credential item are skipped, so the result can
                // hold fewer elements than there are selected rows, and an empty selection gives
                // an empty array.
                if (!(MainGridView.GetRow(selectedRow) is EnvelopedCmsUserCredentialItem credential))
                {
                    continue;
                }
                selection.Add(new STGridElement<EnvelopedCmsUserCredentialItem>(this, selectedRow, credential.PresentationName));
            }
            return selection.ToArray();
        }

        bool ISelectionProvider.CanSelectMultiple
        {
            get
            {
                return STGridProviderPeer.CanSelectMultiple;
            }
        }

        bool ISelectionProvider.IsSelectionRequired
        {
            get
            {
                return STGridProviderPeer.IsSelectionRequired;
            }
        }

        public RowOrColumnMajor RowOrColumnMajor
        {
            get
            {
                return STGridProviderPeer.RowOrColumnMajor;
            }
        }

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
