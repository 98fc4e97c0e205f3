/*
 * Shows detected Linux package patches in a grid and draws the severity and install-status columns
 * as text with icons. The form's grid view events call CustomDrawCell and CustomDrawGroupRow,
 * which read the row's DetectedPatchDetailComposite to pick the label and image. The grid is also
 * a UI Automation grid and selection provider. WndProc hands window messages to the automation
 * hook, and the interface members mostly forward to shared STGridProviderPeer helpers, so screen
 * readers can see cells, column headers and selected rows.
 */
using System;
using System.Linq;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MELRERO.Core;
using MELRERO.UI.Controllers.Nix;
using MELRERO.UI.UserControls;
using DevExpress.Utils.Svg;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using MELRERO.UI.Controllers;

namespace MELRERO.Protect.Forms
{
    /// <summary>
    /// Represents a grid of Linux packages that are or are not installed vs. a catalog of entries.
    /// </summary>
    public sealed class NixDetectedPatchesGrid : STGrid, ISTGridProvider
    {
        /// <summary>
        /// Draw the icons and text for special cells.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        public void CustomDrawCell(RowCellCustomDrawEventArgs e)
        {
            Argument.NotNull(e, nameof(e));

            // Columns are matched by field name string, so a renamed data property stops getting
            // custom drawing without any error. Other columns are not handled here.
            switch (e.Column.FieldName)
            {
                case "PatchSeverity": DrawPatchSeverityCells(e); break;
                case "OriginalPatchInstallStatus": DrawOriginalPatchStatusCells(e); break;
                case "CurrentPatchInstallStatus": DrawCurrentPatchStatusCells(e); break;
            }
        }

        /// <summary>
        /// Draw the group header row.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        public void CustomDrawGroupRow(RowObjectCustomDrawEventArgs e)
        {
            Argument.NotNull(e, nameof(e));

            // The group row icon comes from GetImage and depends on the grouped column; it can be
            // null for unhandled columns or missing severity.
            STGridGroupRowPainter.CustomDrawSubjectColumnGroupRow(
                e,
                this.MainGridView,
                GetImage(e.Info as GridGroupRowInfo));
        }

        /// <summary>
        /// Override of main WndProc entry point to initialize the automation provider.
        /// </summary>
        /// <param name="m">Message.</param>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // When the automation hook handles the message, the base grid does not see it.
            if (!AutomationProvider.AutomationProviderWndProc(this, ref m))
            {
                base.WndProc(ref m);
            }
        }

        #region ISTGridProvider

        int IGridProvider.ColumnCount => this.MainGridView.Columns.Count;

        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            // Row and column are validated first, so bad indexes fail before FindElement looks up
            // the element.
            this.ValidateGetItem(row, column);

            return this.FindElement<DetectedPatchDeploymentKey, DetectedPatchDetailComposite>(row, column);
        }

        int IGridProvider.RowCount => this.MainGridView.RowCount;

        object IRawElementProviderSimple.GetPatternProvider(int patternId)
        {
            // The grid itself serves every pattern the peer accepts, which is why this class
            // implements the grid and selection interfaces directly.
            return STGridProviderPeer.IsPatternProvider(patternId) ? this : null;
        }

        object IRawElementProviderSimple.GetPropertyValue(int propertyId)
        {
            return STGridProviderPeer.GetPropertyValue("NixDetectedPatchesGrid", propertyId);
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                IntPtr hwnd = IntPtr.Zero;
                // Automation clients may call from another thread, so Handle is read through
                // Invoke on the UI thread; Invoke blocks until the delegate runs, so hwnd is set
                // before it is used.
                this.Invoke((System.Windows.Forms.MethodInvoker)(() => hwnd = this.Handle));
                return AutomationInteropProvider.HostProviderFromHandle(hwnd);
            }
        }

        ProviderOptions IRawElementProviderSimple.ProviderOptions => STGridProviderPeer.ProviderOptions;

        bool ISelectionProvider.CanSelectMultiple => STGridProviderPeer.CanSelectMultiple;

        IRawElementProviderSimple[] ISelectionProvider.GetSelection()
        {
            // Selected row handles whose GetRow returns null are dropped, and each element is
            // named by the patch name. A non-null row of another type would make the cast throw.
            return
                this.MainGridView.GetSelectedRows()
                    .Select(row => new {row, pc = (DetectedPatchDetailComposite)this.MainGridView.GetRow(row)})
                    .Where(t => t.pc != null)
                    .Select(t => new STGridElement<DetectedPatchDetailComposite>(this, t.row, t.pc.PatchName))
                    .Cast<IRawElementProviderSimple>()
                    .ToArray();
        }

        bool ISelectionProvider.IsSelectionRequired => STGridProviderPeer.IsSelectionRequired;

        public IRawElementProviderSimple[] GetColumnHeaders()
        {
            return STGridProviderPeer.GetColumnHeaders(this);
        }

        public IRawElementProviderSimple[] GetRowHeaders()
        {
            // The grid has no row headers, so an empty set is reported.
            return STGridProviderPeer.GetEmptyRowHeaders();
        }

        public RowOrColumnMajor RowOrColumnMajor => STGridProviderPeer.RowOrColumnMajor;

        #endregion //ISTGridProvider

        void DrawCurrentPatchStatusCells(RowCellCustomDrawEventArgs e)
        {
            var currentLinuxPackage = GetItem<DetectedPatchDetailComposite>(e);
            // With no current status, nothing is drawn here and the grid's default drawing
            // applies.
            if (currentLinuxPackage.CurrentPatchInstallStatus != null)
            {
                STGridView.DrawCell(
                    currentLinuxPackage.CurrentPatchInstallStatus,
                    e,
                    currentLinuxPackage.CurrentPatchInstallStatusImage.ToImage());
            }
        }

        void DrawOriginalPatchStatusCells(RowCellCustomDrawEventArgs e)
        {
            var currentLinuxPackage = GetItem<DetectedPatchDetailComposite>(e);
            // Same rule as the current status column, using the status recorded at the original
            // detection.
            if (currentLinuxPackage.OriginalPatchInstallStatus != null)
            {
                STGridView.DrawCell(
                    currentLinuxPackage.OriginalPatchInstallStatus,
                    e,
                    currentLinuxPackage.OriginalPatchInstallStatusImage.ToImage());
            }
        }

        void DrawPatchSeverityCells(RowCellCustomDrawEventArgs e)
        {
            // Rows with no patch attached get no custom severity drawing.
            var patch = GetItem<DetectedPatchDetailComposite>(e).Patch;
            if (patch != null)
            {
                STGridView.DrawCell(
                    patch.Severity.SeverityToString(),
                    e,
                    patch.Severity.ToImage());
            }
        }

        SvgImage GetImage(GridGroupRowInfo e)
        {
            switch (e.Column.FieldName)
            {
                case "PatchSeverity":
                    // The severity value can be null; it is only cast to PatchSeverity when
                    // present, otherwise the group row gets no icon.
                    var severity = GetItem<DetectedPatchDetailComposite>(e).PatchSeverityValue;
                    return severity != null ? ((MELRERO.Engines.Policy.Capabilities.Patch.PatchSeverity)severity).ToImage() : null;
                case "OriginalPatchInstallStatus": return GetItem<DetectedPatchDetailComposite>(e).OriginalPatchInstallStatusImage.ToImage();
                case "CurrentPatchInstallStatus": return GetItem<DetectedPatchDetailComposite>(e).CurrentPatchInstallStatusImage.ToImage();
                // Grouping by any other column shows no icon.
                default: return null;
            }
        }
    }
}
