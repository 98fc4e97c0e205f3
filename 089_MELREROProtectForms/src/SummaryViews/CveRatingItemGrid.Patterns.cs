/*
 * Makes the CVE rating grid readable and actionable through UI Automation. It answers table, grid
 * and selection queries mostly through STGridProviderPeer and also offers the Invoke pattern,
 * which opens the links of every selected CVE row. Messages pass to the automation handler before
 * the base grid, cells are found by row and column with Guid as the key type, and selected rows
 * become elements named by CVE ID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using MELRERO.BusinessObjects;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.SummaryViews
{
    public sealed class CveRatingItemGrid : STGrid, ISTGridProvider, ITableProvider, IGridProvider, ISelectionProvider, IRawElementProviderSimple, IInvokeProvider
    {
        protected override void WndProc(ref Message m)
        {
            if (!this.AutomationProviderWndProc(ref m))
            {
                base.WndProc(ref m);
            }
        }

        int IGridProvider.ColumnCount
        {
            get
            {
                return MainGridView.Columns.Count; 
            }
        }

        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            this.ValidateGetItem(row, column);
            // ValidateGetItem runs first, so invalid indexes never reach FindElement.
            return FindElement<Guid, CveRatingItem>(row, column);
        }

        int IGridProvider.RowCount
        {
            get
            {
                return MainGridView.RowCount;
            }
        }

        public void Invoke()
        {
            // Rows that do not hold a CveRatingItem, null included, drop out through OfType. For
            // example, two selected CVE rows plus one other row give two URLs.
            var urls = MainGridView.GetSelectedRows()
                .Select(row => MainGridView.GetRow(row)).OfType<CveRatingItem>()
                .Select(pc => pc.Link).ToArray();

            // Opening the links runs on the thread pool and is not awaited, so Invoke returns at
            // once.
            Task.Run(() => ProcessUtilities.OpenUrlsAsync(urls));
        }

        object IRawElementProviderSimple.GetPatternProvider(int patternId)
        {
            // The Invoke pattern is checked before the peer is consulted, so this grid serves it
            // whatever the peer answers.
            if (patternId == InvokePatternIdentifiers.Pattern.Id)
            {
                return this;
            }
            if (!STGridProviderPeer.IsPatternProvider(patternId))
            {
                return null;
            }
            return this;
        }

        object IRawElementProviderSimple.GetPropertyValue(int propertyId)
        {
            // Reports the Invoke pattern as available, to match GetPatternProvider. Every other
            // property goes to the peer.
            if (propertyId == AutomationElementIdentifiers.IsInvokePatternAvailableProperty.Id)
            {
                return true;
            }
            return STGridProviderPeer.GetPropertyValue("CveRatingItemGrid", propertyId);
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                var hwnd = System.IntPtr.Zero;
                // This resolves to Control.Invoke, not the parameterless Invoke above. It runs the
                // delegate on the control's thread and waits, so hwnd is set before it is used.
                Invoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    hwnd = this.Handle;
                }));
                return AutomationInteropProvider.HostProviderFromHandle(hwnd);
            }
        }

        ProviderOptions IRawElementProviderSimple.ProviderOptions
        {
            get
            {
                return STGridProviderPeer.ProviderOptions;
            }
        }

        bool ISelectionProvider.CanSelectMultiple
        {
            get
            {
                return STGridProviderPeer.CanSelectMultiple;
            }
        }

        IRawElementProviderSimple[] ISelectionProvider.GetSelection()
        {
            var items = new List<IRawElementProviderSimple>();

            foreach (var row in MainGridView.GetSelectedRows())
            {
                if (!(MainGridView.GetRow(row) is CveRatingItem cveRatingItem))
                {
                    continue;
                }
                // Selection elements are named by CVE ID.
                items.Add(new STGridElement<CveRatingItem>(this, row, cveRatingItem.CveId));
            }

            return items.ToArray();
        }

        bool ISelectionProvider.IsSelectionRequired
        {
            get
            {
                return STGridProviderPeer.IsSelectionRequired;
            }
        }

        public IRawElementProviderSimple[] GetColumnHeaders()
        {
            return STGridProviderPeer.GetColumnHeaders(this);
        }

        public IRawElementProviderSimple[] GetRowHeaders()
        {
            return STGridProviderPeer.GetEmptyRowHeaders();
        }

        public RowOrColumnMajor RowOrColumnMajor
        {
            get
            {
                return STGridProviderPeer.RowOrColumnMajor;
            }
        }
    }
}
