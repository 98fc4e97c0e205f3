/*
 * Draws the Name and Status cells of a machine deployment grid with images, and exposes the grid
 * to UI Automation. For Name cells the image is the machine type icon; for Status cells it comes
 * from the current status, machine state and patches. Group rows get the same icons through
 * GetImage. Window messages go to AutomationProvider first. The grid, table and selection provider
 * members mostly pass their work to STGridProviderPeer or to helpers on the base grid, and read
 * their counts from MainGridView.
 */
using System;
using System.ComponentModel;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using MELRERO.Core;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.SummaryViews
{
    /// <summary>
    /// Summary grid which shows machine names with machine type icons and current machine status.
    /// </summary>
    internal sealed class DeploymentMachineGrid : STGrid, ISTGridProvider, ITableProvider, IGridProvider, ISelectionProvider, IRawElementProviderSimple
    {
        #region - - - - - - Events & Callbacks - - - - - -

        /// <summary>Custom draw cell events.</summary>
        public void CustomDrawCell(RowCellCustomDrawEventArgs e)
        {
            // Rejects a null argument before e.Column is read.
            Argument.NotNull(e, nameof(e));

            // Field names are compared ignoring case, so "name" also matches. Columns other than
            // Name and Status get no drawing from this method.
            if (string.Equals(e.Column.FieldName, "Name", StringComparison.OrdinalIgnoreCase))
            {
                MachineDeploymentStatusItem item = GetItem<MachineDeploymentStatusItem>(e);

                STGridView.DrawCell(item.Name, e, item.MachineTypeValue.ToImage());
                // Returns once the Name cell is drawn, so the Status check is skipped for it.
                return;
            }

            if (string.Equals(e.Column.FieldName, "Status", StringComparison.OrdinalIgnoreCase))
            {
                MachineDeploymentStatusItem item = GetItem<MachineDeploymentStatusItem>(e);

                // The status image depends on three values, not only the status: the current
                // status, the machine state and the patches.
                STGridView.DrawCell(item.Status, e, item.CurrentStatus.GetStatusImage(item.MachineState, item.Patches));
            }
        }

        /// <summary>Custom draw group row events.</summary>
        public void CustomDrawGroupRow(RowObjectCustomDrawEventArgs e)
        {
            Argument.NotNull(e, nameof(e));

            // The group row icon comes from GetImage, which picks it by the column the rows are
            // grouped on.
            STGridGroupRowPainter.CustomDrawSubjectColumnGroupRow(e, MainGridView, GetImage(e.Info as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo));
        }

        #endregion

        #region - - - - - - Methods - - - - - -

        /// <summary>Called when window messages are received.</summary>
        protected override void WndProc(ref Message m)
        {
            // Only messages that AutomationProviderWndProc reports as unhandled reach the base
            // window procedure.
            if (!AutomationProvider.AutomationProviderWndProc(this, ref m))
            {
                base.WndProc(ref m);
            }
        }

        #endregion

        #region - - - - - - Grid Provider Implementation - - - - - -

        int IGridProvider.ColumnCount
            => MainGridView.Columns.Count;

        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            // Checks the row and column indexes before the lookup.
            this.ValidateGetItem(row, column);

            return FindElement<int, MachineDeploymentStatusItem>(row, column);
        }

        int IGridProvider.RowCount
            => MainGridView.RowCount;

        /// <summary>
        /// Returns this control for patterns the peer accepts. A null result tells UI Automation
        /// that the pattern is not supported.
        /// </summary>
        object IRawElementProviderSimple.GetPatternProvider(int patternId)
            => STGridProviderPeer.IsPatternProvider(patternId)
            ? this
            : null;

        /// <summary>
        /// Property values are resolved from the runtime type name of this control.
        /// </summary>
        object IRawElementProviderSimple.GetPropertyValue(int propertyId)
            => STGridProviderPeer.GetPropertyValue(GetType().Name, propertyId);

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get

            {
                IntPtr hwnd = IntPtr.Zero;

                // Invoke runs the delegate on the thread that owns the control and waits for it to
                // finish, so hwnd is set before the next line runs.
                Invoke(new MethodInvoker(() => hwnd = Handle));

                return AutomationInteropProvider.HostProviderFromHandle(hwnd);
            }
        }

        ProviderOptions IRawElementProviderSimple.ProviderOptions
            => STGridProviderPeer.ProviderOptions;

        bool ISelectionProvider.CanSelectMultiple
            => STGridProviderPeer.CanSelectMultiple;

        /// <summary>
        /// Selected rows are reported to automation through their Name column.
        /// </summary>
        IRawElementProviderSimple[] ISelectionProvider.GetSelection()
            => GetSelectionForAutomation<MachineDeploymentStatusItem>("Name");

        bool ISelectionProvider.IsSelectionRequired
            => STGridProviderPeer.IsSelectionRequired;

        public IRawElementProviderSimple[] GetColumnHeaders()
            => STGridProviderPeer.GetColumnHeaders(this);

        /// <summary>
        /// The grid reports no row headers.
        /// </summary>
        public IRawElementProviderSimple[] GetRowHeaders()
            => STGridProviderPeer.GetEmptyRowHeaders();

        public RowOrColumnMajor RowOrColumnMajor
            => STGridProviderPeer.RowOrColumnMajor;


        #endregion

        #region - - - - - - Private Helpers - - - - - -

        /// <summary>
        /// Uses the same column choice and image rules as CustomDrawCell. It returns null for any
        /// other grouped column.
        /// </summary>
        private DevExpress.Utils.Svg.SvgImage GetImage(DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo e)
        {
            if (string.Equals(e.Column.FieldName, "Name", StringComparison.OrdinalIgnoreCase))
            {
                MachineDeploymentStatusItem item = GetItem<MachineDeploymentStatusItem>(e);

                return item.MachineTypeValue.ToImage();
            }

            if (string.Equals(e.Column.FieldName, "Status", StringComparison.OrdinalIgnoreCase))
            {
                MachineDeploymentStatusItem item = GetItem<MachineDeploymentStatusItem>(e);

                return item.CurrentStatus.GetStatusImage(item.MachineState, item.Patches);
            }

            return null;
        }

        #endregion
    }
}
