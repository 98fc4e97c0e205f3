/*
 * Shows report recipients in a grid, drawing each report cell and each report group row with an
 * icon chosen from the report's ReportId, and exposes the grid to UI Automation. CustomDrawCell
 * and CustomDrawGroupRow take the grid's custom-draw event data; the group-row path goes through
 * GetImage, which repeats the cell's id-to-icon mapping. Window messages reach AutomationProvider
 * before the base window procedure. The grid, table, selection and raw-element members mostly
 * forward to STGridProviderPeer, and GetPatternProvider hands back this same object for every
 * pattern the peer accepts.
 */
namespace MELRERO.Protect.Forms.Email
{
    using System;
    using System.ComponentModel;
    using System.Windows.Automation;
    using System.Windows.Automation.Provider;
    using System.Windows.Forms;
    using DevExpress.Utils.Svg;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using MELRERO.Core;
    using MELRERO.ReportEngine;
    using MELRERO.UI.UserControls;

    /// <summary>
    /// The report grid.
    /// </summary>
    public sealed class ReportGrid : STGrid, ISTGridProvider, ITableProvider, IGridProvider, ISelectionProvider, IRawElementProviderSimple
    {
        /// <summary>
        /// Custom draws a report item cell.
        /// </summary>
        /// <param name="e">A <see cref="RowCellCustomDrawEventArgs" /> that contains the event data.</param>
        public void CustomDrawCell(RowCellCustomDrawEventArgs e)
        {
            Argument.NotNull(e, "e");
            // Only the ReportItem column, matched case-insensitively, is drawn here; for any other
            // column e is left untouched.
            if (!string.Equals(e.Column.FieldName, "ReportItem", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            var recipient = MainGridView.GetItem<ReportRecipient>(e);
            SvgImage image;
            // Report ids fall into three icon families with a fallback. For example, a
            // DeploymentTracker row gets PatchBandageGreen and PatchTrend gets PatchScan, while
            // any id not listed gets QuameniaIcon. GetImage holds the same mapping, so both
            // switches must change together for cells and group rows to show matching icons.
            switch (recipient.ReportItem.Id)
            {
                case ReportId.ExecutivePatchSummary:
                case ReportId.PatchScanDetail:
                case ReportId.PatchScanSummary:
                case ReportId.MissingPatchesByMachine:
                case ReportId.MissingPatchesByPatch:
                case ReportId.PatchScanComparison:
                case ReportId.InstalledPatches:
                case ReportId.PatchTrend:
                case ReportId.MachineScanHistory:
                case ReportId.PatchCompliance:
                    image = SvgImages.PatchScan;
                    break;
                case ReportId.DeploymentSummary:
                case ReportId.DeploymentDetail:
                case ReportId.DeploymentTracker:
                case ReportId.DeploymentHistory:
                    image = SvgImages.PatchBandageGreen;
                    break;
                case ReportId.AssetInventorySummary:
                case ReportId.HardwareInventory:
                case ReportId.SoftwareInventory:
                    image = SvgImages.AssetScanTemplate;
                    break;
                default:
                    image = SvgImages.QuameniaIcon;
                    break;
            }

            // The cell text is the report's Name rather than the ReportItem value itself, drawn
            // beside the chosen image.
            STGridView.DrawCell(recipient.ReportItem.Name, e, image);
        }

        /// <summary>
        /// Custom draws a group row.
        /// </summary>
        /// <param name="e">A <see cref="RowObjectCustomDrawEventArgs" /> that contains the event data.</param>
        public void CustomDrawGroupRow(RowObjectCustomDrawEventArgs e)
        {
            Argument.NotNull(e, "e");
            // The group-row icon comes from GetImage, which yields null when rows are grouped by
            // any column other than ReportItem.
            STGridGroupRowPainter.CustomDrawSubjectColumnGroupRow(e, this.MainGridView, this.GetImage(e.Info as GridGroupRowInfo));
        }

        /// <inheritdoc />
        protected override void WndProc(ref Message m)
        {
            // When the automation helper reports the message as handled, the base procedure is
            // skipped so the message is not processed a second time.
            if (AutomationProvider.AutomationProviderWndProc(this, ref m))
            {
                return;
            }

            base.WndProc(ref m);
        }

        #region IGridProvider Members

        int IGridProvider.ColumnCount
        {
            get
            {
                return this.MainGridView.Columns.Count;
            }
        }

        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            // Row and column go through ValidateGetItem before FindElement looks up the cell's
            // provider, typed by ReportId and ReportRecipient.
            this.ValidateGetItem(row, column);
            return this.FindElement<ReportId, ReportRecipient>(row, column);
        }

        int IGridProvider.RowCount
        {
            get
            {
                return this.MainGridView.RowCount;
            }
        }

        #endregion

        #region IRawElementProviderSimple Members

        object IRawElementProviderSimple.GetPatternProvider(int patternId)
        {
            // Returning this for every pattern the peer recognises lets one object serve as grid,
            // table and selection provider; null tells UI Automation the pattern is not supported.
            if (STGridProviderPeer.IsPatternProvider(patternId))
            {
                return this;
            }

            return null;
        }

        object IRawElementProviderSimple.GetPropertyValue(int propertyId)
        {
            // Property queries are answered by the shared peer, which is given the literal
            // ReportGrid for this control.
            return STGridProviderPeer.GetPropertyValue("ReportGrid", propertyId);
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                // UI Automation can call this getter off the UI thread, so Handle is read inside
                // Invoke. Invoke waits for the delegate to finish, so hwnd is already set when
                // HostProviderFromHandle uses it.
                var hwnd = IntPtr.Zero;
                this.Invoke(
                    new MethodInvoker(
                        () =>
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

        #endregion

        #region ISelectionProvider Members

        bool ISelectionProvider.CanSelectMultiple
        {
            get
            {
                return STGridProviderPeer.CanSelectMultiple;
            }
        }

        IRawElementProviderSimple[] ISelectionProvider.GetSelection()
        {
            // The selection is built from ReportRecipient rows by the shared helper, with
            // ReportName passed as its string argument.
            return this.GetSelectionForAutomation<ReportRecipient>("ReportName");
        }

        bool ISelectionProvider.IsSelectionRequired
        {
            get
            {
                return STGridProviderPeer.IsSelectionRequired;
            }
        }

        #endregion
 
        #region ITableProvider Members

        /// <summary>
        /// Returns a collection of UI Automation providers representing all the column headers in a table.
        /// </summary>
        /// <returns>An array of UI Automation column header element providers, otherwise, <c>null</c> if there are no table headers.</returns>
        public IRawElementProviderSimple[] GetColumnHeaders()
        {
            // Column headers come from the peer for this grid instance.
            return STGridProviderPeer.GetColumnHeaders(this);
        }

        /// <summary>
        /// Returns a collection of UI Automation providers representing all the row headers in a table.
        /// </summary>
        /// <returns>An array of UI Automation row header element providers, otherwise, <c>null</c> if there are no table headers.</returns>
        public IRawElementProviderSimple[] GetRowHeaders()
        {
            // Rows carry no headers here, so the peer's empty result is returned whatever the grid
            // holds.
            return STGridProviderPeer.GetEmptyRowHeaders();
        }

        /// <summary>
        /// Gets the primary direction of traversal for the table.
        /// </summary>
        /// <value><tt>RowOrColumnMajor.RowMajor</tt>, which indicates that the data is arranged in rows.</value>
        public RowOrColumnMajor RowOrColumnMajor
        {
            get
            {
                return STGridProviderPeer.RowOrColumnMajor;
            }
        }

        #endregion

        /// <summary>
        /// Gets the image.
        /// </summary>
        /// <param name="e">A <see cref="GridGroupRowInfo" /> that contains the event data.</param>
        /// <returns>A <see cref="SvgImage" /> of row group image.</returns>
        private SvgImage GetImage(GridGroupRowInfo e)
        {
            // Only groups formed on the ReportItem column get an icon. The recipient read for the
            // group row picks it through the same switch as CustomDrawCell, so a group of
            // PatchCompliance reports shows PatchScan.
            if (string.Equals(e.Column.FieldName, "ReportItem", StringComparison.OrdinalIgnoreCase))
            {
                var item = this.MainGridView.GetItem<ReportRecipient>(e);
                switch (item.ReportItem.Id)
                {
                    case ReportId.ExecutivePatchSummary:
                    case ReportId.PatchScanDetail:
                    case ReportId.PatchScanSummary:
                    case ReportId.MissingPatchesByMachine:
                    case ReportId.MissingPatchesByPatch:
                    case ReportId.PatchScanComparison:
                    case ReportId.InstalledPatches:
                    case ReportId.PatchTrend:
                    case ReportId.MachineScanHistory:
                    case ReportId.PatchCompliance:
                        return SvgImages.PatchScan;
                    case ReportId.DeploymentSummary:
                    case ReportId.DeploymentDetail:
                    case ReportId.DeploymentTracker:
                    case ReportId.DeploymentHistory:
                        return SvgImages.PatchBandageGreen;
                    case ReportId.AssetInventorySummary:
                    case ReportId.HardwareInventory:
                    case ReportId.SoftwareInventory:
                        return SvgImages.AssetScanTemplate;
                    default:
                        return SvgImages.QuameniaIcon;
                }
            }

            // Groups on any other column get a null image.
            return null;
        }
    }
}
