/*
 * Paints event history log rows and lets UI Automation read them as a table. CustomDrawCell and
 * CustomDrawGroupRow are public entry points for the view's custom draw events. Each checks the
 * column's field name and, for the Status, Acknowledged and EventType columns, draws the cell or
 * group row with an image chosen from the row's item. For automation, counts and selection come
 * from MainGridView, cell lookup goes through FindElement, and fixed answers come from
 * STGridProviderPeer.
 */
namespace MELRERO.Protect.Forms.SummaryViews.Logging
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Automation.Provider;
    using System.Windows.Forms;
    using DevExpress.Utils.Svg;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using MELRERO.Core;
    using MELRERO.UI.Controllers.Logging;
    using MELRERO.UI.UserControls;

    /// <summary>
    /// The <see cref="EventHistoryLogItemGrid"/> class.
    /// </summary>
    public sealed class EventHistoryLogItemGrid : 
        STGrid, 
        ISTGridProvider
    {
        /// <summary>
        /// Handles the drawing of a grid cell.
        /// </summary>
        /// <param name="e">The <see cref="RowCellCustomDrawEventArgs"/> containing the event data.</param>
        public void CustomDrawCell(RowCellCustomDrawEventArgs e)
        {
            // Field names are compared ignoring case; a column that matches none of the three
            // returns without touching e, so the grid's own drawing applies.
            Argument.NotNull(e, nameof(e));

            if (string.Equals(e.Column.FieldName, nameof(EventHistoryLogItem.Status), StringComparison.OrdinalIgnoreCase))
            {
                this.DrawStatus(e);
                return;
            }

            if (string.Equals(e.Column.FieldName, nameof(EventHistoryLogItem.Acknowledged), StringComparison.OrdinalIgnoreCase))
            {
                this.DrawAcknowledged(e);
                return;
            }

            if (string.Equals(e.Column.FieldName, nameof(EventHistoryLogItem.EventType), StringComparison.OrdinalIgnoreCase))
            {
                this.DrawOperationType(e);
                return;
            }
        }

        /// <summary>
        /// Handles the drawing of a grid group row.
        /// </summary>
        /// <param name="e">The <see cref="RowObjectCustomDrawEventArgs" /> containing the event data.</param>
        /// <exception cref="ArgumentNullException"><paramref name="e" /> is <see langword="null" />.</exception>
        public void CustomDrawGroupRow(RowObjectCustomDrawEventArgs e)
        {
            Argument.NotNull(e, nameof(e));

            // The shared painter draws the group row with the image for the grouping column, or
            // with no image when that column is not one of the three image columns.
            STGridGroupRowPainter.CustomDrawSubjectColumnGroupRow(e, this.MainGridView, this.GetImage(e.Info as GridGroupRowInfo));
        }

        /// <summary>
        /// Processes Windows messages.
        /// </summary>
        /// <param name="m">The Windows <see cref="T:System.Windows.Forms.Message"/> to process.</param>
        protected override void WndProc(ref Message m)
        {
            // The automation helper sees each message first; base processing runs only when the
            // helper did not handle it.
            if (!AutomationProvider.AutomationProviderWndProc(this, ref m))
            {
                base.WndProc(ref m);
            }
        }

        int IGridProvider.ColumnCount => this.MainGridView.Columns.Count;

        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            // Row and column are checked before FindElement looks up the element for that cell of
            // an EventHistoryLogItem row.
            this.ValidateGetItem(row, column);
            return this.FindElement<int, EventHistoryLogItem>(row, column);
        }

        int IGridProvider.RowCount => this.MainGridView.RowCount;

        /// <summary>
        /// The grid itself serves every pattern the peer accepts; null reports the pattern as
        /// unsupported.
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
            return STGridProviderPeer.GetPropertyValue(nameof(EventHistoryLogItemGrid), propertyId);
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                // Invoke reads Handle on the control's thread and blocks until it is done, so
                // handle holds the real value when the host provider is looked up.
                var handle = IntPtr.Zero;
                this.Invoke((MethodInvoker)delegate
                {
                    handle = Handle;
                });

                return AutomationInteropProvider.HostProviderFromHandle(handle);
            }
        }

        ProviderOptions IRawElementProviderSimple.ProviderOptions => STGridProviderPeer.ProviderOptions;

        bool ISelectionProvider.CanSelectMultiple => STGridProviderPeer.CanSelectMultiple;

        IRawElementProviderSimple[] ISelectionProvider.GetSelection()
        {
            var list = new List<IRawElementProviderSimple>();

            // Fill the IRawElementProviderSimple array based on the selection
            var rows = this.MainGridView.GetSelectedRows();

            foreach (var rowHandle in rows)
            {
                // Selected rows that are not log items, such as group rows, are skipped; each
                // element is named with the item's formatted text.
                var item = this.MainGridView.GetRow(rowHandle) as EventHistoryLogItem;
                if (item == null)
                {
                    continue;
                }

                list.Add(new STGridElement<EventHistoryLogItem>(this, rowHandle, item.ToFormatted()));
            }

            return list.ToArray();
        }

        bool ISelectionProvider.IsSelectionRequired => STGridProviderPeer.IsSelectionRequired;

        /// <summary>
        /// Retrieves a UI Automation provider for each column header in <see cref="T:System.Windows.Automation.Provider.ITableProvider"/>.
        /// </summary>
        /// <returns>
        /// An array of UI Automation providers that represent column headers.
        /// </returns>
        public IRawElementProviderSimple[] GetColumnHeaders()
        {
            return STGridProviderPeer.GetColumnHeaders(this);
        }

        /// <summary>
        /// Returns the row headers as peers.
        /// </summary>
        /// <returns>The row headers.</returns>
        public IRawElementProviderSimple[] GetRowHeaders()
        {
            return STGridProviderPeer.GetEmptyRowHeaders();
        }

        /// <summary>
        /// Gets the primary direction of traversal for the table.
        /// </summary>
        public RowOrColumnMajor RowOrColumnMajor => STGridProviderPeer.RowOrColumnMajor;

        /// <summary>
        /// The cell shows the Acknowledged value, with a red warning image when the item is not
        /// acknowledged.
        /// </summary>
        private void DrawAcknowledged(RowCellCustomDrawEventArgs e)
        {
            var item = this.GetItem<EventHistoryLogItem>(e);
            STGridView.DrawCell(item.Acknowledged, e, ToAcknowledgeImage(item));
        }

        /// <summary>
        /// The EventType text is drawn with the image mapped from its EventTypeValue.
        /// </summary>
        private void DrawOperationType(RowCellCustomDrawEventArgs e)
        {
            var item = this.GetItem<EventHistoryLogItem>(e);
            STGridView.DrawCell(item.EventType, e, item.EventTypeValue.ToImage());
        }

        /// <summary>
        /// The Status text is drawn with the image mapped from StatusValue.
        /// </summary>
        private void DrawStatus(RowCellCustomDrawEventArgs e)
        {
            var item = this.GetItem<EventHistoryLogItem>(e);
            STGridView.DrawCell(item.Status, e, item.StatusValue.ToImage());
        }

        /// <summary>
        /// Picks the same image the cells of the grouping column use, taken from an item of the
        /// group; returns null for any other grouping column.
        /// </summary>
        private SvgImage GetImage(GridGroupRowInfo e)
        {
            if (string.Equals(e.Column.FieldName, nameof(EventHistoryLogItem.Status), StringComparison.OrdinalIgnoreCase))
            {
                return this.GetItem<EventHistoryLogItem>(e).StatusValue.ToImage();
            }

            if (string.Equals(e.Column.FieldName, nameof(EventHistoryLogItem.Acknowledged), StringComparison.OrdinalIgnoreCase))
            {
                return ToAcknowledgeImage(this.GetItem<EventHistoryLogItem>(e));
            }

            if (string.Equals(e.Column.FieldName, nameof(EventHistoryLogItem.EventType), StringComparison.OrdinalIgnoreCase))
            {
                return this.GetItem<EventHistoryLogItem>(e).EventTypeValue.ToImage();
            }

            return null;
        }

        /// <summary>
        /// Acknowledged items get a blank image, so only unacknowledged ones carry the red warning.
        /// </summary>
        private static SvgImage ToAcknowledgeImage(EventHistoryLogItem item)
        {
            return item.AcknowledgedValue ? SvgImages.Blank : SvgImages.WarningRed;
        }
    }
}
