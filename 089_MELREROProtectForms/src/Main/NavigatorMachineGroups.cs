using Configuration = MELRERO.UI.Controllers.Configuration;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Main
{
    /// <summary>
    /// The navigator section that lists the machine groups: the default (system) groups first, then
    /// the user's groups. Double-clicking a group opens it in the editor; the collapsed nodes are
    /// kept in the user's settings.
    /// </summary>
    public sealed class NavigatorMachineGroups : STUserControl
    {
        private readonly STTreeView tvMachineGroups;
        private readonly TreeNode _systemGroups;
        private readonly TreeNode _userGroups;
        private bool _initialRestore = true;

        public NavigatorMachineGroups()
        {
            tvMachineGroups = new STTreeView { Dock = DockStyle.Fill, Name = "tvMachineGroups" };
            _systemGroups = new TreeNode(FormResources.DefaultMachineGroups);
            _userGroups = new TreeNode(FormResources.TitleMachineGroups);
            tvMachineGroups.Nodes.Add(_systemGroups);
            tvMachineGroups.Nodes.Add(_userGroups);
            tvMachineGroups.NodeMouseDoubleClick += TvDoubleClick;
            tvMachineGroups.AfterSelect += NavigatorPresenter.TvConfigurationsAfterSelect;
            Controls.Add(tvMachineGroups);
        }

        internal ViewItem CreateViewItem()
        {
            return new ViewItem(SvgImages.MachineGroup, FormResources.TitleMachineGroups, this, NamedItem.MachineGroups, LoadMachineGroupsAsync);
        }

        internal void SaveUserSettings()
        {
            Configuration.Protect.MachineGroupCollapsedNodes = tvMachineGroups.SelectCollapsedNodes();
        }

        private async Task LoadMachineGroupsAsync()
        {
            if (!PermittedViews.IsMachineGroupsSectionVisible)
            {
                return;
            }

            IReadOnlyList<MachineGroupSummaryItem> groups = await MachineGroupController.FindAllSummariesAsync(CancellationToken.None).ConfigureAwait(true);
            var navigatorGroup = new NavigatorGroup();
            foreach (MachineGroupSummaryItem group in groups)
            {
                (group.System ? navigatorGroup.SystemItems : navigatorGroup.UserItems).Add(new TreeViewItem(0, group.Name, group));
            }

            await SendAsync(() => ShowMachineGroups(navigatorGroup)).ConfigureAwait(true);
        }

        private void ShowMachineGroups(NavigatorGroup groups)
        {
            // The saved collapsed nodes are applied on the first load; later loads keep what the
            // user collapsed since.
            ISet<string> collapsedNodes = _initialRestore ? Configuration.Protect.MachineGroupCollapsedNodes : tvMachineGroups.SelectCollapsedNodes();
            _initialRestore = false;

            tvMachineGroups.BeginUpdate();
            try
            {
                NavigatorPresenter.FillTreeNode(tvMachineGroups, groups, _systemGroups, _userGroups);
                tvMachineGroups.CollapseNodes(_userGroups, collapsedNodes);
            }
            finally
            {
                tvMachineGroups.EndUpdate();
            }
        }

        private void TvDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node?.Tag is TreeViewItem selected && selected.Summary != null)
            {
                StateEventAggregator.Publish(new EditItemMessage(selected.Summary, NamedItem.MachineGroup));
            }
        }
    }
}
