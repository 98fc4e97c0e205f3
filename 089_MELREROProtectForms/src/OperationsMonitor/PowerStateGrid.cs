using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using DevExpress.Utils.Svg;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MELRERO.Core;
using MELRERO.UI.UserControls;
using IGridProvider = System.Windows.Automation.Provider.IGridProvider;
using IRawElementProviderSimple = System.Windows.Automation.Provider.IRawElementProviderSimple;
using ISelectionProvider = System.Windows.Automation.Provider.ISelectionProvider;
using ITableProvider = System.Windows.Automation.Provider.ITableProvider;
using RowCellCustomDrawEventArgs = DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs;
using RowObjectCustomDrawEventArgs = DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs;

namespace MELRERO.Protect.Forms.OperationsMonitor
{
    /// <summary>
    /// Represents a custom grid that manages PowerState items.
    /// </summary>
    public sealed class PowerStateGrid : STGrid, ISTGridProvider, ITableProvider, IGridProvider, ISelectionProvider, IRawElementProviderSimple
    {
        /// <summary>
        /// Handles the custom drawing of cell content and its respective images.
        /// </summary>
        public void CustomDrawCell(RowCellCustomDrawEventArgs e)
        {
            Argument.NotNull(e, nameof(e));

            // Only the MachineName column gets the icon drawing, and the field name is compared
            // without regard to case.
            if (string.Equals(e.Column.FieldName, nameof(PowerStateItem.MachineName), StringComparison.OrdinalIgnoreCase))
            {
                var item = MainGridView.GetItem<PowerStateItem>(e);
                STGridView.DrawCell(item.MachineName, e, item.MachineImage);
            }
        }

        /// <summary>
        /// Handles the custom drawing of the group rows.
        /// </summary>
        public void CustomDrawGroupRow(RowObjectCustomDrawEventArgs e)
        {
            Argument.NotNull(e, nameof(e));

            // When the group row info is not a GridGroupRowInfo, the cast yields null, and
            // GetImage reads e.Column without checking for it.
            STGridGroupRowPainter.CustomDrawSubjectColumnGroupRow(e, MainGridView, GetImage(e.Info as GridGroupRowInfo));
        }

        /// <summary>
        /// Processes Windows messages.
        /// </summary>
        /// <param name="m">The Windows <see cref="Message"/> to process.</param>
        protected override void WndProc(ref Message m)
        {
            // Automation messages go to the provider first, and the base grid only sees a message
            // when the provider reports that it did not handle it.
            if (!AutomationProvider.AutomationProviderWndProc(this, ref m))
            {
                base.WndProc(ref m);
            }
        }

        #region Automation Provider Interface

        int IGridProvider.ColumnCount => MainGridView.Columns.Count;

        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            ViewExtensions.ValidateGetItem(this, row, column);
            // The row and column are checked before the lookup, so the lookup only sees indexes
            // that passed ViewExtensions.ValidateGetItem.
            return FindElement<Guid, PowerStateItem>(row, column);
        }

        int IGridProvider.RowCount => MainGridView.RowCount;

        object IRawElementProviderSimple.GetPatternProvider(int patternId)
        {
            // This control answers every pattern that the peer accepts and returns null for all
            // others.
            if (!STGridProviderPeer.IsPatternProvider(patternId))
            {
                return null;
            }

            return this;
        }

        /// <summary>
        /// Gets property information for a specified property.
        /// <para>This method is called by UIAutomation clients to retrieve property values in the automation element tree.</para>
        /// </summary>
        /// <param name="propertyId">Property identifier.</param>
        /// <returns>Property value.</returns>
        object IRawElementProviderSimple.GetPropertyValue(int propertyId)
        {
            // The fixed name "PowerStateGrid" is passed so the peer can build the property values
            // for this grid.
            return STGridProviderPeer.GetPropertyValue("PowerStateGrid", propertyId);
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                IntPtr hwnd = IntPtr.Zero;
                // The handle is read through Invoke so that it is taken on the thread that owns
                // the control, as automation clients can call this property from another thread.
                base.Invoke(new MethodInvoker(() => { hwnd = this.Handle; }));
                // If the lambda has not set the handle, hwnd stays IntPtr.Zero and that value is
                // passed on as it is.
                return AutomationInteropProvider.HostProviderFromHandle(hwnd);
            }
        }

        /// <summary>
        /// Gets a combination of ProviderOptions flags that describe the provider. 
        /// <para>This method is called by UIAutomation clients to retrieve property values in the automation element tree.</para>
        /// </summary>
        /// <value>The provider options.</value>
        ProviderOptions IRawElementProviderSimple.ProviderOptions => STGridProviderPeer.ProviderOptions;

        bool ISelectionProvider.CanSelectMultiple => STGridProviderPeer.CanSelectMultiple;

        IRawElementProviderSimple[] ISelectionProvider.GetSelection()
        {
            var selectedRows = new List<IRawElementProviderSimple>();

            foreach (int i in MainGridView.GetSelectedRows())
            {
                // A group row handle maps to no PowerStateItem and is skipped.
                if (!(MainGridView.GetRow(i) is PowerStateItem item))
                {
                    continue;
                }
                // Each selected row is named as machine name, a colon, then requested action, so
                // two rows with the same machine and action get the same name.
                selectedRows.Add(new STGridElement<MELRERO.UI.Controllers.Patches.PatchComposite>(this, i, item.MachineName + ":" + item.RequestedAction));
            }

            return selectedRows.ToArray();
        }

        bool ISelectionProvider.IsSelectionRequired => STGridProviderPeer.IsSelectionRequired;

        /// <summary>
        /// Returns a collection of UIAutomation providers that represent all the column headers in a table.
        /// </summary>
        /// <returns>A collection of UIAutomation provider objects that represent all the header elements for a table.  </returns>
        public IRawElementProviderSimple[] GetColumnHeaders()
        {
            return STGridProviderPeer.GetColumnHeaders(this);
        }

        /// <summary>
        /// Returns a collection of UI Automation providers that represent all the row headers in a table. Not supported. 
        /// </summary>
        /// <returns>A collection of UI Automation provider objects that represent all the header elements for a table. </returns>
        public IRawElementProviderSimple[] GetRowHeaders()
        {
            return STGridProviderPeer.GetEmptyRowHeaders();
        }

        /// <summary>
        /// Gets the primary direction of traversal for the table.
        /// </summary>
        /// <value>The primary direction of traversal.</value>
        public RowOrColumnMajor RowOrColumnMajor => STGridProviderPeer.RowOrColumnMajor;

        #endregion
        #region Private Methods
        /// <summary>
        /// Gets the image. 
        /// </summary>
        /// <param name="e"> The argument info.</param>
        /// <returns>Image.</returns>
        private SvgImage GetImage(GridGroupRowInfo e)
        {
            // A group row shows an icon only when it is grouped by MachineName, and every other
            // grouping gets null.
            if (string.Equals(e.Column.FieldName, nameof(PowerStateItem.MachineName), StringComparison.OrdinalIgnoreCase))
            {
                return MainGridView.GetItem<PowerStateItem>(e).MachineImage;
            }

            return null;
        }
        #endregion
    }
}
