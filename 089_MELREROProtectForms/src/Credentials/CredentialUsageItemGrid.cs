/*
 * A grid of CredentialUsageItem rows that draws the usage type as an icon and exposes itself to UI
 * Automation as a table, grid and selection provider. Cell and group-row drawing hooks take the
 * image from each item's UsageTypeValue, but only for the UsageType column. Window messages pass
 * through AutomationProvider before normal handling. Most automation members delegate to
 * STGridProviderPeer, while GetItem and GetSelection build per-row elements from the main view's
 * rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using MELRERO.Core;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Credentials
{
    public sealed class CredentialUsageItemGrid : STGrid, ISTGridProvider, ITableProvider, IGridProvider, ISelectionProvider, IRawElementProviderSimple
    {

        public void CustomDrawCell(DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            Argument.NotNull(e, "e");
            
            // The field name match ignores case; other columns are not changed here.
            if (String.Equals(e.Column.FieldName, nameof(CredentialUsageItem.UsageType), StringComparison.OrdinalIgnoreCase))
            {
                CredentialUsageItem item = GetItem<CredentialUsageItem>(e);

                // The cell shows the UsageType text together with the icon for its UsageTypeValue.
                STGridView.DrawCell(item.UsageType, e, item.UsageTypeValue.ToImage());
            }
        }

        public void CustomDrawGroupRow(DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
        {
            Argument.NotNull(e, "e");
            // The icon comes from GetImage, which is null when the rows are grouped by a column
            // other than UsageType.
            STGridGroupRowPainter.CustomDrawSubjectColumnGroupRow(e, MainGridView, GetImage(e.Info as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo));
        }

        #region Automation Provider Support


        #region Overrides of Control

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // A message handled by AutomationProvider (true result) is not passed to the base
            // window procedure.
            if (!AutomationProvider.AutomationProviderWndProc(this, ref m))
            {
                base.WndProc(ref m);
            }
        }

        #endregion

        #region Implementation of IGridProvider

        int IGridProvider.ColumnCount => MainGridView.Columns.Count;

        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            // Row and column are validated before any element is looked up.
            this.ValidateGetItem(row, column);
            return FindElement<Guid, CredentialUsageItem>(row, column);
        }

        int IGridProvider.RowCount => MainGridView.RowCount;

        #endregion

        #region Implementation of IRawElementProviderSimple

        object IRawElementProviderSimple.GetPatternProvider(int patternId)
        {
            // Returning this means the grid itself serves every pattern the peer accepts; null
            // tells the automation client the pattern is unsupported.
            return STGridProviderPeer.IsPatternProvider(patternId) ? this : null;
        }

        object IRawElementProviderSimple.GetPropertyValue(int propertyId)
        {
            // Property values are resolved under the fixed identifier
            // "CredentialUsageSummaryGrid", not the class name.
            return STGridProviderPeer.GetPropertyValue("CredentialUsageSummaryGrid", propertyId);
        }

        /// <summary>
        /// Gets the host raw element provider for the instance of the class that implements this interface.
        /// </summary>
        /// <returns>A non-null value if the provider exists; otherwise, null. The default is null.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                // The handle is read on the control's own thread through Invoke, which runs the
                // delegate before returning, so hwnd is set when HostProviderFromHandle is called.
                IntPtr hwnd = IntPtr.Zero;
                Invoke((MethodInvoker) delegate { hwnd = Handle; });
                return AutomationInteropProvider.HostProviderFromHandle(hwnd);
            }
        }

        ProviderOptions IRawElementProviderSimple.ProviderOptions => STGridProviderPeer.ProviderOptions;

        #endregion

        #region Implementation of ISelectionProvider

        bool ISelectionProvider.CanSelectMultiple => STGridProviderPeer.CanSelectMultiple;

        IRawElementProviderSimple[] ISelectionProvider.GetSelection()
        {
            List<IRawElementProviderSimple> selection = new List<IRawElementProviderSimple>();
            // GetSelectedRows returns row handles. If a selected handle refers to a group row,
            // GetRow returns no CredentialUsageItem and the row is skipped.
            foreach (int i in MainGridView.GetSelectedRows())
            {
                CredentialUsageItem cui = MainGridView.GetRow(i) as CredentialUsageItem;
                if (cui == null)
                {
                    continue;
                }
                // Each element keeps the row handle and the item's ToFormatted form.
                selection.Add(new STGridElement<CredentialUsageItem>(this, i, cui.ToFormatted()));
            }

            // An empty selection yields an empty array, not null.
            return selection.ToArray();
        }

        bool ISelectionProvider.IsSelectionRequired => STGridProviderPeer.IsSelectionRequired;

        #endregion

        #region Implementation of ITableProvider

        public IRawElementProviderSimple[] GetColumnHeaders()
        {
            return STGridProviderPeer.GetColumnHeaders(this);
        }

        public IRawElementProviderSimple[] GetRowHeaders()
        {
            // The grid has no row headers, so the peer returns an empty set.
            return STGridProviderPeer.GetEmptyRowHeaders();
        }

        public RowOrColumnMajor RowOrColumnMajor => STGridProviderPeer.RowOrColumnMajor;

        #endregion

        #endregion

        /// <summary>
        /// Mirrors the cell logic for group rows: only grouping by UsageType gets an icon, and any
        /// other column returns null.
        /// </summary>
        private DevExpress.Utils.Svg.SvgImage GetImage(DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo e)
        {
            if (String.Equals(e.Column.FieldName, nameof(CredentialUsageItem.UsageType), StringComparison.OrdinalIgnoreCase))
            {
                return GetItem<CredentialUsageItem>(e).UsageTypeValue.ToImage();
            }

            return null;
        }

    }
}
