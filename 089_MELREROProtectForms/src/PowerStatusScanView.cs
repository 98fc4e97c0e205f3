/*
 * Shows machine power-status results in a grid and passes its input events and selection through
 * to the grid control. Result items live in one list keyed by UniqueId, which OnLoadAsync binds to
 * the grid after applying default appearance and column values. SetMachines then refills that same
 * bound list and scrolls back to the top. Column field names are assigned in SetResources, and the
 * grid layout is loaded from a store entry and saved again through SaveLayout, which Dispose also
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.Protect.Forms.OperationsMonitor;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms
{
    /// <summary>
    ///     View to be displayed by control that needs information about power status scan progress
    /// </summary>
    public sealed partial class PowerStatusScanView : STUserControl
    {
        /// <summary>
        /// Keyed by each item's UniqueId; this single instance stays bound to the grid and is
        /// refilled by SetMachines, so the grid keeps observing one list.
        /// </summary>
        private readonly ConcurrentFastBindingList<Guid, MachinePowerStatusResultItem> _items =
            new ConcurrentFastBindingList<Guid, MachinePowerStatusResultItem>(f => f.UniqueId);

        public PowerStatusScanView()
        {
            InitializeComponent();
        }

        /// <summary>
        ///     KeyUp event for power status grid
        /// </summary>
        public event KeyEventHandler KeyUp
        {
            // Handlers are attached to the inner grid control rather than this control, so they
            // fire for key, mouse-up and double-click events raised on the grid.
            add => gdMachines.KeyUp += value;
            remove => gdMachines.KeyUp -= value;
        }

        /// <summary>
        ///     MouseDoubleClick event for power status grid
        /// </summary>
        public event MouseEventHandler MouseDoubleClick
        {
            add => gdMachines.MouseDoubleClick += value;
            remove => gdMachines.MouseDoubleClick -= value;
        }

        /// <summary>
        ///     MouseUp event for power status grid
        /// </summary>
        public event MouseEventHandler MouseUp
        {
            add => gdMachines.MouseUp += value;
            remove => gdMachines.MouseUp -= value;
        }

        /// <summary>
        ///     Gets power status grid inside view
        /// </summary>
        public STGridView Grid => gdMachines.MainGridView;

        /// <summary>
        ///     Gets selected <see cref="MachinePowerStatusResultItem" /> inside <see cref="Grid" />
        /// </summary>
        public IReadOnlyCollection<MachinePowerStatusResultItem> GetSelectedMachines()
        {
            // Selection is read as entities keyed by Guid, matching the key type of _items.
            return gdMachines.GetSelectedEntities<Guid, MachinePowerStatusResultItem>();
        }

        /// <summary>
        ///     Gets if Mouse event happen inside a double clickable column
        /// </summary>
        public bool IsDoubleClickable(MouseEventArgs mouseEventArgs)
        {
            return gdMachines.IsDoubleClickable(mouseEventArgs);
        }

        /// <inheritdoc />
        protected override void LoadLayout()
        {
            // Restores the grid layout from the PowerStatusScanView entry of the layout store;
            // SaveLayout writes it back, including during Dispose.
            gdMachines.LoadLayout(LayoutConfigurationStore.PowerStatusScanView);
        }

        /// <inheritdoc />
        protected override Task OnLoadAsync()
        {
            // Defaults are set before Bind, so they are already in place when the grid first shows
            // _items.
            gdMachines.SetDefaultAppearance();
            gdMachines.SetDefaultColumnValues();
            gdMachines.Bind(_items);
            // Nothing here is awaited, so an already completed task is returned.
            return Task.CompletedTask;
        }

        /// <inheritdoc />
        protected override void SaveLayout()
        {
            gdMachines.SaveLayout();
        }

        /// <inheritdoc />
        protected override void SetResources()
        {
            // Field names use nameof on MachinePowerStatusResultItem, so renaming a property
            // updates the column binding at compile time.
            SetColumnFieldNames();
        }

        /// <summary>
        ///     Setter method for machine list to be displayed in power status grid
        /// </summary>
        internal void SetMachines(IReadOnlyCollection<MachinePowerStatusResultItem> machines)
        {
            // The new machines go into the already bound _items list instead of replacing the
            // grid's data source.
            SetBindingValues(gdMachines, _items, machines);
            // Scrolls the view back to its first row after each refresh.
            gvMachines.TopRowIndex = 0;
        }

        private void GvMachinesCustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // Cell and group-row drawing is delegated to the grid control; the designer wires both
            // handlers to gvMachines.
            gdMachines.CustomDrawCell(e);
        }

        private void GvMachinesCustomDrawGroupRow(object sender,
            DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
        {
            gdMachines.CustomDrawGroupRow(e);
        }

        private void SetColumnFieldNames()
        {
            colPowerStatus.FieldName = nameof(MachinePowerStatusResultItem.PowerStatus);
            colMachine.FieldName = nameof(MachinePowerStatusResultItem.MachineName);
            colDomain.FieldName = nameof(MachinePowerStatusResultItem.Domain);
            colTimeVerified.FieldName = nameof(MachinePowerStatusResultItem.TimeVerified);
            // The last-scanned-group column binds to MachineGroup, just as colVmName and
            // colServerName bind to VirtualMachineName and VirtualServerName.
            colLastScannedGroup.FieldName = nameof(MachinePowerStatusResultItem.MachineGroup);
            colIPAddress.FieldName = nameof(MachinePowerStatusResultItem.IPAddress);
            colErrorNumber.FieldName = nameof(MachinePowerStatusResultItem.ErrorNumber);
            colErrorMessage.FieldName = nameof(MachinePowerStatusResultItem.ErrorMessage);
            colPath.FieldName = nameof(MachinePowerStatusResultItem.Path);
            colVmName.FieldName = nameof(MachinePowerStatusResultItem.VirtualMachineName);
            colServerName.FieldName = nameof(MachinePowerStatusResultItem.VirtualServerName);
            colOSType.FieldName = nameof(MachinePowerStatusResultItem.OperatingSystemType);
        }
    }
}
