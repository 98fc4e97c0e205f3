/*
 * A grid control of registry entries that exposes itself to UI Automation as a grid and selection
 * provider. Window messages go to the automation handler first, and most provider members delegate
 * to STGridProviderPeer.
 */
using MELRERO.CatalogData;
using MELRERO.UI.BrandingResources;
using MELRERO.UI.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;

namespace MELRERO.Protect.Forms.SummaryViews
{
    public sealed class RegistryEntryGrid : STGrid, ISTGridProvider
    {
        protected override void WndProc(ref Message m)
        {
            // When AutomationProviderWndProc reports the message handled, the base WndProc is
            // skipped, so standard processing does not also run for it.
            if (!this.AutomationProviderWndProc(ref m))
            {
                base.WndProc(ref m);
            }
        }

        #region Automation

        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            // Row and column go through ValidateGetItem before FindElement, with Guid and
            // RegistryEntry as type arguments, looks up the cell.
            ViewExtensions.ValidateGetItem(this, row, column);

            return this.FindElement<Guid, RegistryEntry>(row, column);
        }
        int IGridProvider.RowCount => this.MainGridView.RowCount;
        int IGridProvider.ColumnCount => this.MainGridView.Columns.Count;

        object IRawElementProviderSimple.GetPatternProvider(int patternId)
        {
            // Returning null tells UI Automation the pattern is unsupported; otherwise the grid
            // itself serves that pattern.
            if (!STGridProviderPeer.IsPatternProvider(patternId))
                return null;

            return this;
        }
        object IRawElementProviderSimple.GetPropertyValue(int propertyId)
            => STGridProviderPeer.GetPropertyValue(nameof(RegistryEntryGrid), propertyId);

        ProviderOptions IRawElementProviderSimple.ProviderOptions => STGridProviderPeer.ProviderOptions;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                // The handle is read inside Invoke so it is taken on the control's own thread,
                // since automation clients may call this getter from another thread.
                IntPtr hwnd = IntPtr.Zero;
                this.Invoke(new MethodInvoker(() => { hwnd = this.Handle; return; }));
                return AutomationInteropProvider.HostProviderFromHandle(hwnd);
            }
        }

        IRawElementProviderSimple[] ISelectionProvider.GetSelection()
        {
            var retval = new List<IRawElementProviderSimple>();
            foreach (var row in this.MainGridView.GetSelectedRows())
            {
                // Selected rows whose data is not a RegistryEntry are skipped, so the array can be
                // shorter than the selection.
                if (!(this.MainGridView.GetRow(row) is RegistryEntry entry))
                {
                    continue;
                }
                // The element name joins Path and RegistryValue with a colon, e.g. "Software\X"
                // and "Run" give "Software\X:Run".
                retval.Add(new STGridElement<RegistryEntry>(this, row, entry.Path + ":" + entry.RegistryValue));
            }

            return retval.ToArray();
        }
        bool ISelectionProvider.CanSelectMultiple => STGridProviderPeer.CanSelectMultiple;
        bool ISelectionProvider.IsSelectionRequired => STGridProviderPeer.IsSelectionRequired;

        public RowOrColumnMajor RowOrColumnMajor => STGridProviderPeer.RowOrColumnMajor;

        public IRawElementProviderSimple[] GetRowHeaders()
            => STGridProviderPeer.GetEmptyRowHeaders();

        public IRawElementProviderSimple[] GetColumnHeaders()
            => STGridProviderPeer.GetColumnHeaders(this);

        #endregion       
    }
}
