/*
 * A DevExpress grid listing downloadable patches. It draws Status cells and group rows with the
 * item's status image. It also acts as a UI Automation grid and selection provider, so
 * accessibility clients can read cells, columns and selected rows. Window messages reach
 * AutomationProvider first, and most provider properties are delegated to STGridProviderPeer with
 * this grid's name. Cell elements are resolved through FindElement, and selected rows become
 * elements keyed by file name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using DevExpress.Utils.Svg;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MELRERO.Core;
using MELRERO.UI.BrandingResources;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Download
{
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Already inherits from ST.UI.UserControls.STGrid")]
    [SuppressMessage("ReSharper", "CoVariantArrayConversion", Justification = "No inadvertent co-variance change possibly being made.")]
    public sealed class DownloadablePatchItemGrid : STGrid, ISTGridProvider
    {
        /// <summary>The selected patches (their rows' items).</summary>
        internal IReadOnlyCollection<DownloadablePatchItem> GetSelectedEntities() => GetSelectedEntities<string, DownloadablePatchItem>();

        public void CustomDrawCell(RowCellCustomDrawEventArgs e)
        {
            Argument.NotNull(e, "e");
            // Only Status cells are custom drawn, using the item's status text and image. Cells in
            // other columns are left untouched here.
            if (e.Column.FieldName == "Status")
            {
                DownloadablePatchItem item = GetItem<DownloadablePatchItem>(e);
                STGridView.DrawCell(item.Status, e, item.StatusImage);
            }
        }

        public void CustomDrawGroupRow(RowObjectCustomDrawEventArgs e)
        {
            Argument.NotNull(e, "e");
            // The group-row icon comes from GetImage, which is null unless the rows are grouped by
            // Status.
            STGridGroupRowPainter.CustomDrawSubjectColumnGroupRow(e, MainGridView, GetImage(e.Info as GridGroupRowInfo));
        }

        protected override void WndProc(ref Message m)
        {
            // The automation provider gets the first chance at each message, and base processing
            // runs only for messages it did not handle.
            if (!AutomationProvider.AutomationProviderWndProc(this, ref m))
            {
                base.WndProc(ref m);
            }
        }

        int IGridProvider.ColumnCount
        {
            get { return MainGridView.Columns.Count; }
        }

        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            // The row and column are checked before FindElement resolves the element for that
            // cell.
            this.ValidateGetItem(row, column);
            return FindElement<string, DownloadablePatchItem>(row, column);
        }

        int IGridProvider.RowCount
        {
            get { return MainGridView.RowCount; }
        }

        object IRawElementProviderSimple.GetPatternProvider(int patternId)
        {
            // For any pattern the peer accepts, the grid itself serves as the pattern provider.
            // For any other pattern the result is null.
            if (!STGridProviderPeer.IsPatternProvider(patternId)) return null;
            return this;
        }

        object IRawElementProviderSimple.GetPropertyValue(int propertyId)
        {
            return STGridProviderPeer.GetPropertyValue("DownloadablePatchItemGrid", propertyId);
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                IntPtr hwnd = IntPtr.Zero;
                // Invoke runs the lambda on the control's thread and waits for it, so Handle is
                // read on that thread and hwnd is set before the host provider is looked up.
                Invoke(new MethodInvoker(() => hwnd = Handle));
                return AutomationInteropProvider.HostProviderFromHandle(hwnd);
            }
        }

        ProviderOptions IRawElementProviderSimple.ProviderOptions
        {
            get { return STGridProviderPeer.ProviderOptions; }
        }

        bool ISelectionProvider.CanSelectMultiple
        {
            get { return STGridProviderPeer.CanSelectMultiple; }
        }

        IRawElementProviderSimple[] ISelectionProvider.GetSelection()
        {
            var result = new List<IRawElementProviderSimple>();
            // Each selected row handle becomes one automation element keyed by the row's file
            // name; group rows hold no DownloadablePatchItem and are skipped.
            foreach (var selectedRow in MainGridView.GetSelectedRows())
            {
                if (!(MainGridView.GetRow(selectedRow) is DownloadablePatchItem item))
                {
                    continue;
                }
                result.Add(new STGridElement<DownloadablePatchItem>(this, selectedRow, item.FileName));
            }

            return result.ToArray();
        }

        bool ISelectionProvider.IsSelectionRequired
        {
            get { return STGridProviderPeer.IsSelectionRequired; }
        }

        public IRawElementProviderSimple[] GetColumnHeaders()
        {
            return STGridProviderPeer.GetColumnHeaders(this);
        }

        public IRawElementProviderSimple[] GetRowHeaders()
        {
            // The grid reports no row headers, only column headers.
            return STGridProviderPeer.GetEmptyRowHeaders();
        }

        public RowOrColumnMajor RowOrColumnMajor
        {
            get { return STGridProviderPeer.RowOrColumnMajor; }
        }

        /// <summary>
        /// For a group row of the Status column, the status image of an item in that group is
        /// returned. Groups on any other column get null, so no image is drawn.
        /// </summary>
        private SvgImage GetImage(GridGroupRowInfo e)
        {
            if (e.Column.FieldName == "Status")
            {
                var item = GetItem<DownloadablePatchItem>(e);
                return item.StatusImage;
            }

            return null;
        }
    }
}
