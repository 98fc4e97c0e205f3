namespace MELRERO.Protect.Forms.SummaryViews
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Automation;
    using System.Windows.Automation.Provider;
    using System.Windows.Forms;
    using DevExpress.Utils.Svg;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using MELRERO.Core;
    using MELRERO.UI.BrandingResources;
    using MELRERO.UI.Controllers.Patches;
    using MELRERO.UI.Controllers.Virtual;
    using MELRERO.UI.UserControls;

    /// <summary>
    /// Represents the control used to display a problem set.
    /// </summary>
    public sealed class DetectedHypervisorBulletinItemGrid : STGrid, ISTGridProvider
    {
        /// <summary>
        /// Custom draw is done for various cells.
        /// </summary>
        /// <param name="e">The <see cref="RowCellCustomDrawEventArgs"/> instance containing the event data.</param>
        public void CustomDrawCell(RowCellCustomDrawEventArgs e)
        {
            Argument.NotNull(e, nameof(e));
            // Field names are matched without regard to case; each matched column draws its text
            // with an icon taken from a separate value on the row, such as Severity drawn with the
            // Urgency icon.
            if (string.Equals(e.Column.FieldName, nameof(DetectedHypervisorBulletinItem.Category), StringComparison.OrdinalIgnoreCase))
            {
                // Assumes the row is a DetectedHypervisorBulletinItem; the icon comes from
                // CategoryValue, not from the shown Category text.
                var item = this.MainGridView.GetItem<DetectedHypervisorBulletinItem>(e);
                STGridView.DrawCell(item.Category, e, item.CategoryValue.ToImage());
                // Return after drawing so later checks do not run for a column that is already
                // handled.
                return;
            }

            if (string.Equals(e.Column.FieldName, nameof(DetectedHypervisorBulletinItem.Severity), StringComparison.OrdinalIgnoreCase))
            {
                var item = this.MainGridView.GetItem<DetectedHypervisorBulletinItem>(e);
                STGridView.DrawCell(item.Severity, e, item.Urgency.ToImage());
                return;
            }

            if (string.Equals(e.Column.FieldName, nameof(DetectedHypervisorBulletinItem.ComplianceStatus), StringComparison.OrdinalIgnoreCase))
            {
                var item = this.MainGridView.GetItem<DetectedHypervisorBulletinItem>(e);
                // Columns not matched above are left alone, so the grid draws them in its default
                // way.
                STGridView.DrawCell(item.ComplianceStatus, e, item.ComplianceStatusImage.ToImage());
            }
        }

        /// <summary>
        /// Custom-draw's the group row.
        /// </summary>
        /// <param name="e">The <see cref="RowObjectCustomDrawEventArgs"/> instance containing the event data.</param>
        public void CustomDrawGroupRow(RowObjectCustomDrawEventArgs e)
        {
            Argument.NotNull(e, nameof(e));
            // e.Info is cast with as, so a non-group-row info passes null to GetImage.
            STGridGroupRowPainter.CustomDrawSubjectColumnGroupRow(e, this.MainGridView, this.GetImage(e.Info as GridGroupRowInfo));
        }       

        /// <summary>
        /// Window Procedure
        /// </summary>
        /// <param name="m">The Message</param>
        protected override void WndProc(ref Message m)
        {          
            // Automation window messages are handled before the base control sees them.
            if (!AutomationProvider.AutomationProviderWndProc(this, ref m))
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Rs the column count.
        /// </summary>
        /// <value>Gets the column count.</value>
        int IGridProvider.ColumnCount
        {
            get { return this.MainGridView.Columns.Count; }
        }

        /// <summary>
        /// Rs the get item.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="column">The column.</param>
        /// <returns>Information related to UI automation event.</returns>
        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            ViewExtensions.ValidateGetItem(this, row, column);
            // Cells are found by the item's Guid key, so an element stays on the same bulletin
            // after a resort or regroup.
            return this.FindElement<Guid, DetectedHypervisorBulletinItem>(row, column);
        }

        /// <summary>
        /// Rs the row count.
        /// </summary>
        /// <value>Gets the row count.</value>
        int IGridProvider.RowCount
        {
            get { return this.MainGridView.RowCount; }
        }

        /// <summary>
        /// Rs the get pattern provider.
        /// </summary>
        /// <param name="patternId">The pattern id.</param>
        /// <returns>Information related to UI automation event.</returns>
        object IRawElementProviderSimple.GetPatternProvider(int patternId)
        {
            if (!STGridProviderPeer.IsPatternProvider(patternId))
            {
                return null;
            }

            return this;
        }

        /// <summary>
        /// Rs the get pattern property.
        /// </summary>
        /// <param name="propertyId">The property id.</param> 
        /// <returns> Information related to UI automation event.</returns>
        object IRawElementProviderSimple.GetPropertyValue(int propertyId)
        {
            // The fixed string is the name automation clients see for this grid.
            return STGridProviderPeer.GetPropertyValue("DetectedHypervisorBulletinItemGrid", propertyId);
        }

        /// <summary>
        /// Rs the host row element provider.
        /// </summary>
        /// <value>Gets the host row element provider.</value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                var handle = IntPtr.Zero;
                // Handle is read on the UI thread because automation calls arrive on other
                // threads; Invoke waits for the result.
                this.Invoke(new MethodInvoker(() => handle = this.Handle));
                return AutomationInteropProvider.HostProviderFromHandle(handle);
            }
        }

        /// <summary>
        /// Rs the provider options.
        /// </summary>
        /// <value>Gets the provider options.</value>
        ProviderOptions IRawElementProviderSimple.ProviderOptions
        {
            get { return STGridProviderPeer.ProviderOptions; }
        }

        /// <summary>
        /// Rs the is selection support.
        /// </summary>
        /// <value>Gets a value indicating whether selection support is available.</value>
        bool ISelectionProvider.CanSelectMultiple
        {
            get
            {
                return STGridProviderPeer.CanSelectMultiple;
            }
        }

        /// <summary>
        /// Rs the get selection.
        /// </summary>
        /// <returns>Selection details are returned.</returns>
        IRawElementProviderSimple[] ISelectionProvider.GetSelection()
        {
            // Selected rows are exposed to automation by BulletinName.
            return this.GetSelectionForAutomation<DetectedHypervisorBulletinItem>(nameof(DetectedHypervisorBulletinItem.BulletinName));
        }

        /// <summary>
        /// Rs the is selection supported on grid.
        /// </summary>
        /// <value>Gets a value indicating whether selection is required .</value>
        bool ISelectionProvider.IsSelectionRequired
        {
            get { return STGridProviderPeer.IsSelectionRequired; }
        }

        /// <summary>
        /// Retrieves table of columns.
        /// </summary>
        /// <returns> Retrieves table of columns.</returns>
        public IRawElementProviderSimple[] GetColumnHeaders()
        {
            return STGridProviderPeer.GetColumnHeaders(this);
        }

        /// <summary>
        /// Retrieves row headers.
        /// </summary>
        /// <returns>Gets the row header value.</returns>
        public IRawElementProviderSimple[] GetRowHeaders()
        {
            return STGridProviderPeer.GetEmptyRowHeaders();
        }

        /// <summary>
        /// Gets the column major way.
        /// </summary>
        /// <value> Gets the grid row orientation.</value>
        public RowOrColumnMajor RowOrColumnMajor
        {
            get { return STGridProviderPeer.RowOrColumnMajor; }
        }

        /// <summary>
        /// Gets the image.
        /// </summary>
        /// <param name="e">The <see cref="GridGroupRowInfo"/> instance containing the event data.</param>
        /// <returns>Image is returned.</returns>
        private SvgImage GetImage(GridGroupRowInfo e)
        {
            if (string.Equals(e.Column.FieldName, nameof(DetectedHypervisorBulletinItem.Category), StringComparison.OrdinalIgnoreCase))
            {
                // Uses the item that GetItem gives for the group row, so the icon shows that row's
                // value for the column.
                return this.MainGridView.GetItem<DetectedHypervisorBulletinItem>(e).CategoryValue.ToImage();
            }

            if (string.Equals(e.Column.FieldName, nameof(DetectedHypervisorBulletinItem.Severity), StringComparison.OrdinalIgnoreCase))
            {
                return this.MainGridView.GetItem<DetectedHypervisorBulletinItem>(e).Urgency.ToImage();
            }

            if (string.Equals(e.Column.FieldName, nameof(DetectedHypervisorBulletinItem.ComplianceStatus), StringComparison.OrdinalIgnoreCase))
            {
                return this.MainGridView.GetItem<DetectedHypervisorBulletinItem>(e).ComplianceStatusImage.ToImage();
            }

            return null;
        }
    }
}
