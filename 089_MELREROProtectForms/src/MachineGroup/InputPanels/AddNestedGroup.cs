using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MELRERO.Data.Protect.Machines;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.MachineGroup.InputPanels
{
    /// <summary>
    /// Input panel of the machine group editor that nests other machine groups in the group being
    /// edited: the user checks groups and adds them as machine group filters.
    /// </summary>
    internal sealed class AddNestedGroup : STUserControl
    {
        private readonly CheckedListBoxControl lstGroups;
        private readonly STSimpleButton btnAdd;

        public AddNestedGroup()
        {
            lstGroups = new CheckedListBoxControl { Dock = DockStyle.Fill, Name = "lstGroups" };
            btnAdd = new STSimpleButton { Dock = DockStyle.Bottom, Name = "btnAdd", Text = FormResources.Add };
            btnAdd.Click += BtnAddClick;
            Controls.Add(lstGroups);
            Controls.Add(btnAdd);
        }

        internal event EventHandler<NewDiscoveryFiltersEventArgs> NewItemsAdded;

        /// <summary>
        /// Lists the groups that can be nested; the group being edited is left out, since a group
        /// cannot contain itself.
        /// </summary>
        internal void SetMachineGroups(IEnumerable<MachineGroupSummaryItem> groups, int currentGroupId)
        {
            lstGroups.Items.Clear();
            foreach (var group in groups.Where(g => g.Id != currentGroupId).OrderBy(g => g.Name, StringComparer.CurrentCultureIgnoreCase))
            {
                lstGroups.Items.Add(new NestedGroupItem(group));
            }
        }

        private void BtnAddClick(object sender, EventArgs e)
        {
            var checkedGroups = lstGroups.Items.OfType<NestedGroupItem>()
                                         .Where(item => item.CheckState == CheckState.Checked)
                                         .ToArray();
            if (checkedGroups.Length == 0)
            {
                return;
            }

            var filters = checkedGroups.Select(item => new TemporaryDiscoveryFilter(item.Name, DiscoveryFilterType.MachineGroup, false, item.Group.Id, false)).ToArray();
            NewItemsAdded?.Invoke(this, new NewDiscoveryFiltersEventArgs(filters));
            foreach (var item in checkedGroups)
            {
                item.CheckState = CheckState.Unchecked;
            }
        }
    }
}
