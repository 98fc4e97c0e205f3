/*
 * Shows machine resolution results in a grid that draws power-status icons and exposes itself to
 * UI Automation as a table that supports selection. The drawing handlers add an image only for the
 * PowerStatus column, taking it from each item's PowerStatusValue. WndProc intercepts automation
 * messages, and table queries use MainGridView and FindElement. Selection is built here from
 * MainGridView's selected row handles rather than through the base helper. Other automation
 * answers come from STGridProviderPeer.
 */
namespace MELRERO.Protect.Forms.OperationsMonitor
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Automation;
    using System.Windows.Automation.Provider;
    using System.Windows.Forms;
    using DevExpress.Utils.Svg;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraGrid.Views.Layout;
    using MELRERO.Core;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.UserControls;

    /// <summary>Represents the Machine Resolution Result grid.</summary>
    public sealed class MachineResolutionResultItemGrid : STGrid, ISTGridProvider, ITableProvider
    {
        #region event handler

        public void CustomDrawCell(RowCellCustomDrawEventArgs e)
        {
            Argument.NotNull(e, nameof(e));

            // Only the PowerStatus column, matched without regard to case, gets custom drawing;
            // this handler leaves other columns alone.
            if (string.Equals(e.Column.FieldName, nameof(MachineResolutionResultItem.PowerStatus), StringComparison.OrdinalIgnoreCase))
            {
                var item = GetItem<MachineResolutionResultItem>(e);

                // The text comes from PowerStatus and the icon from PowerStatusValue via ToImage.
                // Because they are two separate properties, changing one does not change the
                // other.
                STGridView.DrawCell(item.PowerStatus, e, item.PowerStatusValue.ToImage());
            }
        }

        public void CustomDrawGroupRow(RowObjectCustomDrawEventArgs e)
        {
            Argument.NotNull(e, nameof(e));

            // A null image reaches the painter for every group column other than PowerStatus.
            STGridGroupRowPainter.CustomDrawSubjectColumnGroupRow(e, MainGridView, GetImage(e.Info as GridGroupRowInfo));
        }
        #endregion event handler

        protected override void WndProc(ref Message m)
        {
            // The base grid only processes messages that AutomationProvider did not handle.
            if (!AutomationProvider.AutomationProviderWndProc(this, ref m))
            {
                base.WndProc(ref m);
            }
        }

        #region ITableProvider

        int IGridProvider.ColumnCount
        {
            get { return MainGridView.Columns.Count; }
        }

        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            // Indices are validated before FindElement runs.
            ViewExtensions.ValidateGetItem(this, row, column);

            // As in the agent installation grid, FindElement is called with Guid as its first type
            // argument.
            return FindElement<Guid, MachineResolutionResultItem>(row, column);
        }

        int IGridProvider.RowCount
        {
            get { return MainGridView.RowCount; }
        }

        #region IRawElementProviderSimple

        object IRawElementProviderSimple.GetPatternProvider(int patternId)
        {
            // Null means the pattern is unsupported; otherwise the grid serves the pattern itself.
            if (!STGridProviderPeer.IsPatternProvider(patternId))
            {
                return null;
            }

            return this;
        }

        object IRawElementProviderSimple.GetPropertyValue(int propertyId)
        {
            return STGridProviderPeer.GetPropertyValue(nameof(MachineResolutionResultItemGrid), propertyId);
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                var hwnd = IntPtr.Zero;

                // Invoke blocks until Handle has been read on the control's thread, so hwnd is set
                // before it is used.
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
            List<IRawElementProviderSimple> selected = new List<IRawElementProviderSimple>();

            // The selected row handles come straight from MainGridView. With nothing selected, the
            // loop never runs and an empty array is returned, not null.
            int[] rows = MainGridView.GetSelectedRows();

            foreach (var rowHandle in rows)
            {
                // Any handle whose row object is not a MachineResolutionResultItem is skipped, and
                // so is a null row, because the type test fails on null. The result can therefore
                // be shorter than the list of selected handles.
                if (!(MainGridView.GetRow(rowHandle) is MachineResolutionResultItem item))
                {
                    continue;
                }

                // Each element stores this grid, the row handle and the item's MachineName. The
                // element is identified by the machine name, not by the power status shown in the
                // custom-drawn column.
                selected.Add(new STGridElement<MachineResolutionResultItem>(this, rowHandle, item.MachineName));
            }

            return selected.ToArray();
        }

        bool ISelectionProvider.IsSelectionRequired
        {
            get { return STGridProviderPeer.IsSelectionRequired; }
        }
        #endregion
        #endregion

        #region ISTGridProvider

        public IRawElementProviderSimple[] GetColumnHeaders()
        {
            return STGridProviderPeer.GetColumnHeaders(this);
        }

        public IRawElementProviderSimple[] GetRowHeaders()
        {
            // No row headers are exposed.
            return STGridProviderPeer.GetEmptyRowHeaders();
        }

        public RowOrColumnMajor RowOrColumnMajor
        {
            get { return STGridProviderPeer.RowOrColumnMajor; }
        }

        #endregion ISTGridProvider

        #region auxiliary methods

        /// <summary>Returns the image associated to the specified group row.</summary>
        /// <param name="e">Defines the group row.</param>
        private SvgImage GetImage(GridGroupRowInfo e)
        {
            if (string.Equals(e.Column.FieldName, nameof(MachineResolutionResultItem.PowerStatus), StringComparison.OrdinalIgnoreCase))
            {
                // Grouping by PowerStatus shows the icon from the item behind the group row's
                // PowerStatusValue.
                return GetItem<MachineResolutionResultItem>(e).PowerStatusValue.ToImage();
            }

            // Groups on any other column get no image.
            return null;
        }
        #endregion auxiliary methods
    }
}
