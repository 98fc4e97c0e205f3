/*
 * Shows Machine objects in a grid and exposes that grid to UI Automation through the grid, table,
 * selection and simple-provider interfaces. WndProc gives the automation handler the first chance
 * at each window message. Most pattern and property answers come from STGridProviderPeer. Cell and
 * selection elements are built from row indexes and each machine's MachineName. The internal sort
 * and custom-draw methods receive DevExpress event args: they sort the PatchPercent column by its
 * numeric value and draw icons for several machine columns and for grouped rows.
 */
namespace MELRERO.Protect.Forms
{
    using System.ComponentModel;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Automation.Provider;
    using System.Windows.Forms;
    using System.Windows.Automation;
    using DevExpress.XtraBars;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using MELRERO.UI.BrandingResources;
    using MELRERO.UI.UserControls;
    using DevExpress.Utils;
    using MELRERO.UI.Controllers.Machines;

    /// <summary>
    /// Provides a grid for machines. Participates in the UI Automation framework.
    /// </summary>

    public sealed class MachineGrid : STGrid, ISTGridProvider, ITableProvider, IGridProvider, ISelectionProvider,
        IRawElementProviderSimple
    {
        protected override void WndProc (ref Message m)
        {
            // When the automation handler reports that it handled the message, the base grid never
            // sees it.
            if (!AutomationProvider.AutomationProviderWndProc (this, ref m))
            {
                base.WndProc (ref m);
            }
        }

        /// <inheritdoc />

        int IGridProvider.ColumnCount
        {
            get { return MainGridView.Columns.Count; }
        }

        /// <inheritdoc />

        IRawElementProviderSimple IGridProvider.GetItem (int row, int column)
        {
            // Validation runs first, so an invalid row or column never reaches FindElement.
            this.ValidateGetItem (row, column);

            return FindElement<Tuple <int, string>, Machine> (row, column);
        }

        /// <inheritdoc />

        int IGridProvider.RowCount
        {
            get { return MainGridView.RowCount; }
        }

        #region Implementation of IRawElementProviderSimple

        // These members are explicitly implemented because we don't want consumers to use
        // them - they should use GetPatternProvider and GetPropertyValue instead. The
        // advantage of doing it this way is that, if Microsoft introduce new patterns in
        // the future, they flow up to us without any work being required on our part.

        object IRawElementProviderSimple.GetPatternProvider (int patternId)
        {
            // Returning null for a pattern the peer does not support tells UI Automation that the
            // grid lacks that pattern.
            if (STGridProviderPeer.IsPatternProvider (patternId))
            {
                return this;
            }

            return null;
        }

        object IRawElementProviderSimple.GetPropertyValue (int propertyId)
        {
            return STGridProviderPeer.GetPropertyValue (nameof(MachineGrid), propertyId);
        }

        [Browsable (false)]
        [EditorBrowsable (EditorBrowsableState.Never)]

        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                var hwnd = IntPtr.Zero;
                // Invoke runs the lambda synchronously on the control's UI thread, so hwnd is set
                // before the next line reads it, even when automation calls this from another
                // thread.
                Invoke (new MethodInvoker (() => hwnd = Handle));

                return AutomationInteropProvider.HostProviderFromHandle (hwnd);
            }
        }

        ProviderOptions IRawElementProviderSimple.ProviderOptions
        {
            get { return STGridProviderPeer.ProviderOptions; }
        }

        #endregion

        #region Implementation of ISelectionProvider

        bool ISelectionProvider.CanSelectMultiple
        {
            get { return STGridProviderPeer.CanSelectMultiple; }
        }

        /// <summary>
        /// Each selected row that holds a Machine object is cast to Machine; other selected rows,
        /// such as group rows, are skipped.
        /// </summary>
        IRawElementProviderSimple [] ISelectionProvider.GetSelection()
        {
            // Each returned element is built from the grid, the row index and that machine's
            // MachineName.
            return MainGridView.GetSelectedRows().Where(row => MainGridView.GetRow (row) is Machine).Select(row => new STGridElement<Machine>(this, row, 
                ((Machine)MainGridView.GetRow (row)).MachineName)).Cast<IRawElementProviderSimple>().ToArray();
        }

        bool ISelectionProvider.IsSelectionRequired
        {
            get { return STGridProviderPeer.IsSelectionRequired; }
        }

        #endregion

        #region Implementation of ITableProvider

        public IRawElementProviderSimple [] GetColumnHeaders()
        {
            return STGridProviderPeer.GetColumnHeaders (this);
        }

        public IRawElementProviderSimple [] GetRowHeaders()
        {
            // The grid exposes no row headers, so automation clients always get the peer's empty
            // row-header result.
            return STGridProviderPeer.GetEmptyRowHeaders();
        }

        public RowOrColumnMajor RowOrColumnMajor
        {
            get { return STGridProviderPeer.RowOrColumnMajor; }
        }

        #endregion

        #region Custom Draw

        internal void CustomColumnSort (CustomColumnSortEventArgs e)
        {
            // The field name is matched ignoring case, so "patchpercent" also takes this path; all
            // other columns keep the grid's own sort.
            if (String.Compare (e.Column.FieldName, "PatchPercent", StringComparison.OrdinalIgnoreCase) == 0)
            {
                e.Handled = true;

                // Both rows must hold Machine objects here, or the cast throws
                // InvalidCastException.
                var row1 = (Machine) e.RowObject1;
                var row2 = (Machine) e.RowObject2;
                e.Handled = true;

                // The numeric PatchPercentValue is compared instead of the displayed text, and
                // Nullable.Compare puts a missing value first: null against 40 gives a negative
                // result, and 30 against 40 is also negative.
                e.Result = Nullable.Compare (row1.PatchPercentValue, row2.PatchPercentValue);
            }

            return;
        }

        internal void CustomDrawCell (RowCellCustomDrawEventArgs e)
        {
            // A column not listed here is left alone, so the grid draws it in the default way.
            switch (e.Column.FieldName)
            {
                case nameof(Machine.MachineCriticality):
                    DrawMachineCriticality (e);
                    break;

                case nameof(Machine.MachineName):
                    DrawMachineName (e);
                    break;

                case nameof(Machine.AgentState):
                    DrawMachineAgentState (e);
                    break;

                case nameof(Machine.PatchPercent):
                    DrawPatchBreakdown (e);
                    break;

                case nameof(Machine.SourceQuery):
                    DrawSourceQuery (e);
                    break;
            }

            return;
        }

        internal void CustomDrawGroupRow (RowObjectCustomDrawEventArgs e)
        {
            // The icon for the group row comes from GetImage, based on the column the rows are
            // grouped by.
            STGridGroupRowPainter.CustomDrawSubjectColumnGroupRow (e, MainGridView, GetImage (
                e.Info as GridGroupRowInfo));
        }

        #endregion

        #region Selection

        internal IReadOnlyCollection<Machine> GetSelectedMachines()
        {
            // Selected rows are turned into Machine objects keyed by Tuple<int, string>.
            return this.GetSelectedEntities<Tuple <int, string>, Machine>();
        }

        #endregion

        #region Private methods

        private void DrawMachineAgentState (RowCellCustomDrawEventArgs e)
        {
            var machine = this.GetItem <Machine> (e);

            // When no Machine is found for the cell, the method returns and leaves e.Handled
            // unchanged.
            if (machine == null)
            {
                return;
            }

            STGridView.DrawCell (machine.AgentState, e, machine.ToAgentStateImage() );
        }

        private void DrawMachineCriticality (RowCellCustomDrawEventArgs e)
        {
            var machine = this.GetItem <Machine> (e);

            if (machine == null)
            {
                return;
            }

            STGridView.DrawCell (machine.MachineCriticality, e, machine.CriticalityValue.ToImage());
        }

        private void DrawMachineName (RowCellCustomDrawEventArgs e)
        {
            var machine = this.GetItem <Machine> (e);

            if (machine == null)
            {
                return;
            }

            STGridView.DrawCell (machine.MachineName, e, machine.GetMachineNameImage());
        }

        private void DrawPatchBreakdown (RowCellCustomDrawEventArgs e)
        {
            var machine = this.GetItem <Machine> (e);

            if (machine == null)
            {
                // Setting Handled to false makes the grid draw the cell itself when there is no
                // machine or no patch breakdown.
                e.Handled = false;
                return;
            }

            var products = machine.PatchBreakdown;

            if (products == null)
            {
                e.Handled = false;
                return;
            }

            // products is nullable, so its Value is read only after the null check above.
            e.DrawPatchBreakdown (products.Value, machine);
        }

        private void DrawSourceQuery (RowCellCustomDrawEventArgs e)
        {
            var machine = this.GetItem <Machine> (e);

            if (machine == null)
            {
                return;
            }

            STGridView.DrawCell (machine.SourceQuery, e, machine.SourceQueryImage.ToImage());
        }

        private DevExpress.Utils.Svg.SvgImage GetImage (GridGroupRowInfo e)
        {
            // Each case reads the grouped row's Machine without a null check. PatchPercent and any
            // other column fall through and return null, so those group rows get no icon.
            switch (e.Column.FieldName)
            {
                case nameof(Machine.MachineCriticality):
                    return this.GetItem <Machine> (e).CriticalityValue.ToImage();

                case nameof(Machine.MachineName):
                    return this.GetItem <Machine> (e).GetMachineNameImage();

                case nameof(Machine.AgentState):
                    return this.GetItem <Machine> (e).ToAgentStateImage();

                case nameof(Machine.SourceQuery):
                    return this.GetItem <Machine> (e).SourceQueryImage.ToImage();
            }

            return null;
        }

        #endregion
    }
}
