using System;
using System.ComponentModel;
using System.Globalization;
using System.Security.Permissions;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using DevExpress.Utils.Svg;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MELRERO.Core;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.MachineGroup
{
    /// <summary>
    ///     The central grid control for the VirtualServersPage page.  Which contains the Name, Platform, and Authentication
    ///     columns.
    /// </summary>
    public sealed class VirtualServerGrid : STGrid, ISTGridProvider
    {
        /// <summary>
        ///     Custom drawing of the cells
        /// </summary>
        /// <param name="e">Row cell custom drawing event arguments</param>
        public void CustomDrawCell(RowCellCustomDrawEventArgs e)
        {
            Argument.NotNull(e, nameof(e));

            // The row item is fetched once before the field check, so it is looked up even for
            // columns that are drawn with the default style.
            var vserver = MainGridView.GetItem<VirtualServer>(e);
            if (string.Equals(e.Column.FieldName, nameof(VirtualServer.Name), StringComparison.OrdinalIgnoreCase))
            {
                // The Name cell shows the name and category together in the format set by the
                // resource, using the current culture.
                var category = string.Format(CultureInfo.CurrentCulture, FormResources.XSpaceParensY_2, vserver.Name,
                                             vserver.Category);
                STGridView.DrawCell(category, e, vserver.CategoryValue.ToImage());
            }
            else if (string.Equals(e.Column.FieldName, nameof(VirtualServer.UserCredentialText),
                StringComparison.OrdinalIgnoreCase)) STGridView.DrawCell(vserver.UserCredentialText, e, vserver.UserCredential.ToImage());
        }

        /// <summary>
        ///     Custom drawing of the group row
        /// </summary>
        /// <param name="e">Custom Row object drawing event arguments</param>
        public void CustomDrawGroupRow(RowObjectCustomDrawEventArgs e)
        {
            Argument.NotNull(e, nameof(e));

            // The group row shows the same icon that the grouped column's cells show.
            STGridGroupRowPainter.CustomDrawSubjectColumnGroupRow(e,
                MainGridView,
                GetImage(e.Info as GridGroupRowInfo));
        }

        /// <summary>
        ///     WndProc to handle when accessibility client tools are executing
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
        protected override void WndProc(ref Message m)
        {
            // Automation messages are answered here first; only messages the provider does not
            // handle reach the normal window procedure.
            if (!AutomationProvider.AutomationProviderWndProc(this, ref m)) base.WndProc(ref m);
        }

        int IGridProvider.ColumnCount => MainGridView.Columns.Count;

        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            // Row and column are checked before the lookup so an out-of-range request from an
            // automation client is rejected at this point.
            this.ValidateGetItem(row, column);

            // Servers are matched by a string key.
            return FindElement<string, VirtualServer>(row, column);
        }

        int IGridProvider.RowCount => MainGridView.RowCount;

        object IRawElementProviderSimple.GetPatternProvider(int patternId) => STGridProviderPeer.IsPatternProvider(patternId)
            ? this
            : null;

        object IRawElementProviderSimple.GetPropertyValue(int propertyId) => STGridProviderPeer.GetPropertyValue(
            nameof(VirtualServerGrid), propertyId);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                var hwnd = IntPtr.Zero;

                // Automation calls can come from other threads, so Handle is read on the UI thread
                // and the call blocks until it has been read.
                Invoke((MethodInvoker) (() => { hwnd = Handle; }));

                return AutomationInteropProvider.HostProviderFromHandle(hwnd);
            }
        }

        ProviderOptions IRawElementProviderSimple.ProviderOptions => STGridProviderPeer.ProviderOptions;

        bool ISelectionProvider.CanSelectMultiple => STGridProviderPeer.CanSelectMultiple;

        IRawElementProviderSimple[] ISelectionProvider.GetSelection() =>
            GetSelectionForAutomation<VirtualServer>(nameof(VirtualServer.Name));

        bool ISelectionProvider.IsSelectionRequired => STGridProviderPeer.IsSelectionRequired;

        /// <summary>
        ///     Retrieves a collection of IRawElementProviderSimple interfaces representing all the column headers in
        ///     a table model.
        /// </summary>
        /// <returns>
        ///     An IRawElementProviderSimple array of column header elements.
        /// </returns>
        public IRawElementProviderSimple[] GetColumnHeaders() => STGridProviderPeer.GetColumnHeaders(this);

        /// <summary>Returns an empty collection of row headers.</summary>
        public IRawElementProviderSimple[] GetRowHeaders() => STGridProviderPeer.GetEmptyRowHeaders();

        /// <summary>Retrieves a value that indicates whether rows or columns are the primary direction of the table.</summary>
        /// <returns>
        ///     RowMajor if the data is arranged primarily in rows, or ColumnMajor if the data is arranged primarily
        ///     in columns.
        /// </returns>
        public RowOrColumnMajor RowOrColumnMajor => STGridProviderPeer.RowOrColumnMajor;

        private SvgImage GetImage(GridGroupRowInfo groupInfo)
        {
            var vs = MainGridView.GetItem<VirtualServer>(groupInfo);

            // A Name group uses the category icon, which matches the Name cell drawing. Groups on
            // columns other than Name and credential get no image.
            if (string.Equals(groupInfo.Column.FieldName, nameof(VirtualServer.Name), StringComparison.OrdinalIgnoreCase)) return vs.CategoryValue.ToImage();

            return string.Equals(groupInfo.Column.FieldName, nameof(VirtualServer.UserCredentialText),
                StringComparison.OrdinalIgnoreCase)
                ? vs.UserCredential.ToImage()
                : null;
        }
    }
}
