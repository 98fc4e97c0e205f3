/*
 * Exposes the rows of a grid of cloud agent keys to UI Automation clients as grid, table and
 * selection patterns. Window messages reach the automation handler first and fall back to the base
 * grid only when it declines them. Cell lookups and the current selection become element providers
 * keyed by each row's AgentKey. Pattern support, property values, provider options, headers and
 * selection rules are taken from STGridProviderPeer, so this grid answers those queries the same
 * way the peer does.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Options
{
    /// <summary>
    ///     Extension to the grid to support cloud agent keys.
    /// </summary>
    public sealed class CloudAgentKeyItemGrid : STGrid, ISTGridProvider, ITableProvider, IGridProvider, ISelectionProvider, IRawElementProviderSimple
    {
        /// <summary>The selected keys (their rows' items).</summary>
        internal IReadOnlyCollection<CloudAgentKeyItem> GetSelectedEntities() => GetSelectedEntities<Guid, CloudAgentKeyItem>();

        protected override void WndProc(ref Message m)
        {
            // When AutomationProviderWndProc returns true the message is treated as handled and
            // base.WndProc is skipped.
            if (!this.AutomationProviderWndProc(ref m))
                base.WndProc(ref m);
        }

        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            // Validation runs before the lookup, so out-of-range row or column values are handled
            // before FindElement sees them.
            this.ValidateGetItem(row, column);

            return FindElement<Guid, CloudAgentKeyItem>(row, column);
        }

        int IGridProvider.RowCount => this.MainGridView.RowCount;

        int IGridProvider.ColumnCount => this.MainGridView.Columns.Count;

        object IRawElementProviderSimple.GetPatternProvider(int patternId) => STGridProviderPeer.IsPatternProvider(patternId) ? this : null;

        object IRawElementProviderSimple.GetPropertyValue(int propertyId) => STGridProviderPeer.GetPropertyValue(nameof(CloudAgentKeyItemGrid), propertyId);

        ProviderOptions IRawElementProviderSimple.ProviderOptions => STGridProviderPeer.ProviderOptions;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                var hwnd = IntPtr.Zero;

                // Automation clients can call from another thread, and Handle must be read on the
                // control's own thread, so Invoke runs the read there and blocks until hwnd is
                // set.
                Invoke(new MethodInvoker(() => hwnd = Handle));

                return AutomationInteropProvider.HostProviderFromHandle(hwnd);
            }
        }

        IRawElementProviderSimple[] ISelectionProvider.GetSelection()
        {
            var selected = new List<IRawElementProviderSimple>();

            foreach (var row in MainGridView.GetSelectedRows())
            {
                // Rows that do not map to a CloudAgentKeyItem, such as group rows, are skipped.
                var item = MainGridView.GetRow(row) as CloudAgentKeyItem;
                if (item == null)
                    continue;

                // Each element is built from the grid, the row handle and the item's AgentKey,
                // which ties it to a key rather than to the row's position.
                selected.Add(new STGridElement<CloudAgentKeyItem>(this, row, item.AgentKey));
            }

            // With no selected key rows the result is an empty array, not null.
            return selected.ToArray();
        }

        bool ISelectionProvider.CanSelectMultiple => STGridProviderPeer.CanSelectMultiple;

        bool ISelectionProvider.IsSelectionRequired => STGridProviderPeer.IsSelectionRequired;

        public RowOrColumnMajor RowOrColumnMajor => STGridProviderPeer.RowOrColumnMajor;

        public IRawElementProviderSimple[] GetRowHeaders() => STGridProviderPeer.GetEmptyRowHeaders();

        public IRawElementProviderSimple[] GetColumnHeaders() => STGridProviderPeer.GetColumnHeaders(this);
    }
}
