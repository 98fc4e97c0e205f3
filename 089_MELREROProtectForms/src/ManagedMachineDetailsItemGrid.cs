/*
 * Exposes the managed machine details grid to UI Automation as a table, grid and selection
 * provider. Window messages go to AutomationProvider first and reach the base control only when it
 * does not handle them. Row and column counts come from MainGridView, while patterns, properties,
 * options and headers are delegated to STGridProviderPeer. The selection is rebuilt on every call
 * from the grid's selected rows.
 */
using System;
using System.ComponentModel;
using System.Windows.Automation.Provider;
using System.Windows.Forms;

using AutomationRowOrColumnMajor = System.Windows.Automation.RowOrColumnMajor;

using MELRERO.Deployment.Protect.Scheduling;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms
{
    public sealed class ManagedMachineDetailsItemGrid : STGrid, ISTGridProvider, ITableProvider
    {
        #region message handling

        protected override void WndProc(ref Message m)
        {
            // A true result means the automation layer consumed the message, so base processing is
            // skipped; otherwise the control handles it as usual.
            if (!AutomationProvider.AutomationProviderWndProc(this, ref m))
            {
                base.WndProc(ref m);
            }
        }

        #endregion

        #region ITableProvider
        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            // ValidateGetItem is called before the lookup; FindElement is typed with int and
            // ManagedMachineDetailsItem to match the row type this grid's selection also expects.
            this.ValidateGetItem(row, column);

            return this.FindElement<int, ManagedMachineDetailsItem>(row, column);
        }

        int IGridProvider.RowCount
        {
            get { return MainGridView.RowCount; }
        }

        int IGridProvider.ColumnCount
        {
            get { return MainGridView.Columns.Count; }
        }

        object IRawElementProviderSimple.GetPatternProvider(int patternId)
        {
            // Returning null tells UI Automation the pattern is unsupported; for supported ids the
            // grid itself is returned, since it implements the pattern interfaces.
            if (!STGridProviderPeer.IsPatternProvider(patternId))
                return null;

            return this;
        }

        object IRawElementProviderSimple.GetPropertyValue(int propertyId)
        {
            // The fixed string passed here names this grid to the shared peer, so renaming the
            // class does not change it.
            return STGridProviderPeer.GetPropertyValue("ManagedMachineDetailsItemGrid", propertyId);
        }

        ProviderOptions IRawElementProviderSimple.ProviderOptions
        {
            get { return STGridProviderPeer.ProviderOptions; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                var handle = IntPtr.Zero;

                // Invoke runs the lambda on the control's UI thread and blocks until it finishes,
                // so the handle is read there even when automation calls arrive on another thread.
                Invoke(new MethodInvoker(() => { handle = this.Handle; }));

                return AutomationInteropProvider.HostProviderFromHandle(handle);
            }
        }

        IRawElementProviderSimple[] ISelectionProvider.GetSelection()
        {
            var selection = new System.Collections.Generic.List<IRawElementProviderSimple>();

            foreach (var iRow in MainGridView.GetSelectedRows())
            {
                if (!(MainGridView.GetRow(iRow) is ManagedMachineDetailsItem row))
                {
                    continue;
                }

                // Each selected row is reported under its DNS name; rows that hold no
                // ManagedMachineDetailsItem, such as group rows, are skipped above.
                selection.Add(new STGridElement<ManagedMachineDetailsItem>(this, iRow, row.DnsName));
            }

            return selection.ToArray();
        }

        bool ISelectionProvider.CanSelectMultiple
        {
            get { return STGridProviderPeer.CanSelectMultiple; }
        }

        bool ISelectionProvider.IsSelectionRequired
        {
            get { return STGridProviderPeer.IsSelectionRequired; }
        }

        /// <summary>
        /// RowOrColumnMajor and the two header methods are public rather than explicit, so they
        /// satisfy ITableProvider implicitly.
        /// </summary>
        public AutomationRowOrColumnMajor RowOrColumnMajor
        {
            get { return STGridProviderPeer.RowOrColumnMajor; }
        }

        public IRawElementProviderSimple[] GetRowHeaders()
        {
            return STGridProviderPeer.GetEmptyRowHeaders();
        }

        public IRawElementProviderSimple[] GetColumnHeaders()
        {
            return STGridProviderPeer.GetColumnHeaders(this);
        }
        #endregion
    }
}
