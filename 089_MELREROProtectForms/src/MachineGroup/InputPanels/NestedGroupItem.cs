/*
 * Wraps a machine-group summary as a checked-list entry showing the group's name, checking the
 * group with Argument.NotNull before storing it.
 */
using DevExpress.XtraEditors.Controls;
using MELRERO.Core;
using MELRERO.UI.Controllers.Machines;

namespace MELRERO.Protect.Forms.MachineGroup.InputPanels
{
	public sealed class NestedGroupItem : CheckedListBoxItem
	{
		public NestedGroupItem(MachineGroupSummaryItem group)
		{
			Argument.NotNull(group, "group");
			_group = group;
		}

		public MachineGroupSummaryItem Group => _group;
		public string Name => _group.Name;
		public override string Description => _group.Name;
		
		private readonly MachineGroupSummaryItem _group;
	}
}
