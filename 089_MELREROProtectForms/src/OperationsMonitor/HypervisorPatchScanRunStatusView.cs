/*
 * Shows one row per hypervisor host in a grid bound to a keyed binding list. The list keys each
 * item by its UniqueId. OnLoad binds the list to the grid, and SetResources maps the three columns
 * to the item's HostName, TimeUpdated and Status properties. SetItems passes each new collection
 * to the grid's SetBindingValues, which applies it to the bound list.
 */
using System.Collections.Generic;
using MELRERO.Core;
using MELRERO.UI.UserControls;
using DevExpress.XtraGrid.Columns;

namespace MELRERO.Protect.Forms.OperationsMonitor
{
    public sealed partial class HypervisorPatchScanRunStatusView : STUserControl
    {
        private readonly ConcurrentFastBindingList<System.Guid, HypervisorStatusItem> _items =
            new ConcurrentFastBindingList<System.Guid, HypervisorStatusItem>(f => f.UniqueId);

        public HypervisorPatchScanRunStatusView()
        {
            InitializeComponent();
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // Appearance and binding are set only at run time, so opening the control in the
            // designer creates no live binding to _items.
            if (!IsActuallyDesignMode())
            {
                gdStatus.SetDefaultAppearance();
                gdStatus.SetDefaultColumnValues();
                gdStatus.Bind(_items);
            }
        }

        protected override void SetResources()
        {
            colStatusName.FieldName = nameof(HypervisorStatusItem.HostName);
            colStatusTimeUpdated.FieldName = nameof(HypervisorStatusItem.TimeUpdated);
            colStatus.FieldName = nameof(HypervisorStatusItem.Status);
        }

        protected override void LoadLayout()
        {
            gdStatus.LoadLayout(LayoutConfigurationStore.HypervisorPatchScanTask);
        }

        protected override void SaveLayout()
        {
            gdStatus.SaveLayout();
        }

        internal void SetItems(IReadOnlyCollection<HypervisorStatusItem> items)
        {
            gdStatus.SetBindingValues(_items, items);
        }
    }
}
