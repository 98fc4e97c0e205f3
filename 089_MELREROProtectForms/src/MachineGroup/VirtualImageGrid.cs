using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using DevExpress.Utils.Svg;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MELRERO.Core;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.MachineGroup
{
    /// <summary>
    ///     The central grid control for the VirtualImagePage page, which contains the Virtual Machines, Templates, and VM Images
    ///     columns
    /// </summary>
    public sealed class VirtualImageGrid : STGrid, ISTGridProvider
    {
        /// <summary>
        ///     Handle custom column sorting event
        /// </summary>
        /// <param name="e">Custom column sort event arguments</param>
        public static void CustomColumnSort(CustomColumnSortEventArgs e)
        {
            Argument.NotNull(e, nameof(e));
            // Only the disk and memory columns get a custom order; for any other column e.Handled
            // stays false, so the grid falls back to its default sort.
            if (string.Equals(e.Column.FieldName, nameof(CachedVirtualMachine.TotalDiskSpace),
                    StringComparison.OrdinalIgnoreCase))
                CompareDiskSize(e);
            else if (string.Equals(e.Column.FieldName, nameof(CachedVirtualMachine.Memory), StringComparison.OrdinalIgnoreCase))
                CompareMemorySize(e);
        }

        /// <summary>
        ///     Custom drawing of the tools status column
        /// </summary>
        /// <param name="e">Custom Row cell drawing event arguments</param>
        public void CustomDrawCell(RowCellCustomDrawEventArgs e)
        {
            Argument.NotNull(e, nameof(e));

            // The Name cell shows a different icon for templates and for virtual machines; all
            // other columns keep the grid's default drawing.
            if (string.Equals(e.Column.FieldName, nameof(CachedVirtualMachine.Name), StringComparison.OrdinalIgnoreCase))
            {
                var vitem = MainGridView.GetItem<CachedVirtualMachine>(e);
                STGridView.DrawCell(vitem.Name, e, vitem.IsTemplate ? SvgImages.VMTemplate : SvgImages.VirtualMachine);
            }
            else if (string.Equals(e.Column.FieldName, nameof(CachedVirtualMachine.ToolsVersionStatusText),
                         StringComparison.OrdinalIgnoreCase))
            {
                var virtualMachine = MainGridView.GetItem<CachedVirtualMachine>(e);
                // The icon comes from the status value, not the text, so localized status text
                // never changes which image is shown.
                STGridView.DrawCell(virtualMachine.ToolsVersionStatusText, e, virtualMachine.ToolsVersionStatusValue.ToImage());
            }
        }

        /// <summary>
        ///     Custom drawing of the group row
        /// </summary>
        /// <param name="e">Custom Row object drawing object</param>
        public void CustomDrawGroupRow(RowObjectCustomDrawEventArgs e)
        {
            Argument.NotNull(e, nameof(e));

            // The group row takes the same icon as the cell in the grouped column, so grouping by
            // Name or tools status keeps the row icons.
            STGridGroupRowPainter.CustomDrawSubjectColumnGroupRow(e, MainGridView,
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

            // Rows are matched by the machine's unique key type, not by name, because different
            // machines can share a name.
            return FindElement<CachedVirtualMachineUniqueKey, CachedVirtualMachine>(row, column);
        }

        int IGridProvider.RowCount => MainGridView.RowCount;

        /// <summary>
        /// The grid serves as its own provider for every pattern the peer accepts, and returns null
        /// for any other pattern.
        /// </summary>
        object IRawElementProviderSimple.GetPatternProvider(int patternId) => STGridProviderPeer.IsPatternProvider(patternId)
            ? this
            : null;

        object IRawElementProviderSimple.
            GetPropertyValue(int propertyId) =>
            STGridProviderPeer.GetPropertyValue(nameof(VirtualImageGrid), propertyId);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                var hwnd = IntPtr.Zero;

                // Automation clients call this from their own threads; Handle is read on the UI
                // thread, and Invoke waits until the value is set before the host provider is
                // built.
                Invoke((MethodInvoker) (() => { hwnd = Handle; }));

                return AutomationInteropProvider.HostProviderFromHandle(hwnd);
            }
        }
        ProviderOptions IRawElementProviderSimple.ProviderOptions => STGridProviderPeer.ProviderOptions;

        bool ISelectionProvider.CanSelectMultiple => STGridProviderPeer.CanSelectMultiple;

        IRawElementProviderSimple[] ISelectionProvider.GetSelection() =>
            GetSelectionForAutomation<CachedVirtualMachine>(nameof(CachedVirtualMachine.Name));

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

        /// <summary>
        ///     Compare the disk size of virtual machine objects.
        /// </summary>
        /// <param name="e">Custom column sort event arguments</param>
        private static void CompareDiskSize(CustomColumnSortEventArgs e)
        {
            // Sorting uses the numeric value rather than the displayed text, so a disk of 900 MB
            // sorts below one of 2 GB even though the text "900 MB" would sort after "2 GB".
            var d1 = (CachedVirtualMachine) e.RowObject1;
            var d2 = (CachedVirtualMachine) e.RowObject2;
            // Comparer<long?>.Default puts a null before every value, so machines with no known
            // disk size gather at the start of an ascending sort.
            e.Result = Comparer<long?>.Default.Compare(d1.TotalDiskSpaceValue, d2.TotalDiskSpaceValue);
            // Setting Handled is what makes the grid take e.Result; without it the computed order
            // is ignored.
            e.Handled = true;
        }

        /// <summary>
        ///     Compare the memory size of virtual machine objects.
        /// </summary>
        /// <param name="e">Custom column sort event arguments</param>
        private static void CompareMemorySize(CustomColumnSortEventArgs e)
        {
            var d1 = (CachedVirtualMachine) e.RowObject1;
            var d2 = (CachedVirtualMachine) e.RowObject2;
            // As with disk size, a null memory value sorts before all known values in ascending
            // order.
            e.Result = Comparer<int?>.Default.Compare(d1.MemoryValue, d2.MemoryValue);
            e.Handled = true;
        }

        private SvgImage GetImage(GridGroupRowInfo e)
        {
            // The image for a group row follows the same rule as CustomDrawCell, so grouped and
            // ungrouped views show the same icon.
            if (string.Equals(e.Column.FieldName, nameof(CachedVirtualMachine.Name), StringComparison.OrdinalIgnoreCase))
            {
                var vitem = MainGridView.GetItem<CachedVirtualMachine>(e);
                return vitem.IsTemplate ? SvgImages.VMTemplate : SvgImages.VirtualMachine;
            }

            // Groups on any other column get no image.
            return string.Equals(e.Column.FieldName, nameof(CachedVirtualMachine.ToolsVersionStatusText),
                StringComparison.OrdinalIgnoreCase)
                ? MainGridView.GetItem<CachedVirtualMachine>(e).ToolsVersionStatusValue.ToImage()
                : null;
        }
    }
}
