/*
 * Connects the agent-policy forms to a `PolicyController`, modal dialogs and the
 * `StateEventAggregator`. Only `CreatePolicy` and `EditPolicyAsync` use the controller given to
 * the constructor; every other member is static. Those static helpers open patch-group and
 * service-pack-group editors, publish delete and refresh messages, keep distribution-server combo
 * selections in step with relay ids, and collapse groups of task controls.
 */
namespace MELRERO.Protect.Forms.AgentPolicy
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    using MELRERO.Data.Protect;
    using MELRERO.Data.Protect.Patches;
    using MELRERO.Data.Protect.Policies;
    using MELRERO.Data.Protect.ServicePacks;
    using MELRERO.Protect.Forms.AgentPolicy.Patch;
    using MELRERO.Protect.Forms.DistributionServers;
    using MELRERO.Protect.Forms.PatchGroups;
    using MELRERO.Protect.Forms.SummaryViews;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.UserControls;

    internal sealed class PolicyPresenter
    {
        private readonly PolicyController _controller;

        internal PolicyPresenter(PolicyController controller) => _controller = controller;

        /// <summary>
        /// Collapses every control in the collection; a null collection does nothing.
        /// </summary>
        internal static void CollapseTasks<TTaskControl>(IReadOnlyCollection<TTaskControl>? controls)
            where TTaskControl : TaskControl
        {
            if (controls == null)
            {
                return;
            }

            foreach (var control in controls)
            {
                control.PerformCollapse();
            }
        }

        /// <summary>
        /// A lone task stays expanded and null does nothing; two or more tasks are all collapsed,
        /// and an empty collection passes through with nothing to collapse.
        /// </summary>
        internal static void CollapseTasksOnInitialLoad<TTaskControl>(IReadOnlyCollection<TTaskControl>? controls)
            where TTaskControl : TaskControl
        {
            if (controls == null || controls.Count == 1)
            {
                return;
            }

            CollapseTasks(controls);
        }

        internal Policy CreatePolicy() => _controller.CreateNewPolicy();

        internal static async Task<PatchGroupDetail?> DisplayPatchGroupAsync(IWin32Window owner, PatchGroupDetail group)
        {
            // An Id above zero marks an existing group, which is shown as is; otherwise the group
            // goes through creation with an empty collection first, and a null result from that
            // step returns null without opening the view.
            var _group = group.Id > 0 ? group : await PatchGroupPresenter.CreatePatchGroupAsync(owner, group, []).ConfigureAwait(true);

            if (_group == null)
            {
                return null;
            }

            using var frm = new PatchView();

            // The caller gets back the passed or newly created group, not anything read from the
            // view, which is disposed on return.
            frm.ShowDialog(owner, _group);

            return _group;
        }

        internal async Task EditPolicyAsync(IWin32Window owner, Policy policy, bool deleteIfCancelInEditor)
        {
            // The policy is fetched again by `Uid` rather than editing the passed instance; if the
            // controller returns null, no editor opens.
            var pol = await _controller.GetPolicyAsync(policy.Uid).ConfigureAwait(true);

            if (pol == null)
            {
                return;
            }

            using var editor = new PolicyEditor(_controller);

            editor.ShowModal(owner, pol, deleteIfCancelInEditor);
        }

        internal static int? GetDistributionServerSelection(STComboBox cbo)
        {
            // Returns null when nothing is selected or when the selected item is not a
            // `DistributionServerItem`.
            if (cbo.SelectedIndex == -1)
            {
                return null;
            }

            return (cbo.SelectedItem as DistributionServerItem)?.Id;
        }

        internal static async Task<bool> PromptAndDeletePolicyAsync(IWin32Window owner, Policy policy)
        {
            // The `SummaryMessage` is published only after the user confirms; the return value
            // tells the caller whether that happened.
            if (!await UserPrompt.PromptToDeleteAsync(owner, FormResources.AgentPolicy, policy).ConfigureAwait(true))
            {
                return false;
            }

            StateEventAggregator.Publish<SummaryMessage>(new(policy, Operation.Delete));

            return true;
        }

        internal static void PublishPolicyRefresh() => StateEventAggregator.Publish<RefreshItemsMessage>(new(NamedItem.Policies));

        /// <summary>
        /// For `Create` and `Edit`, the editor opens modally, owned by the form that holds the
        /// source task; any other operation hands the group back unchanged.
        /// </summary>
        internal static ServicePackGroup Receive(ServicePackGroupMessage receivedEvent) => receivedEvent.Operation switch
        {
            Operation.Create or Operation.Edit => DisplayServicePackGroup((receivedEvent.SourceTask).FindForm(), receivedEvent.Group),
            _ => receivedEvent.Group,
        };

        internal static void SetDistributionServerSelection(STComboBox cbo, int? relayId)
        {
            // Clearing first means a null id, or an id with no matching item, leaves nothing
            // selected: for example, relayId 7 against servers 3 and 5 gives a null
            // `SelectedItem`.
            cbo.SelectedIndex = -1;

            if (!relayId.HasValue)
            {
                return;
            }

            cbo.SelectedItem = cbo.SelectItems<DistributionServerItem>().FirstOrDefault(server => server?.Id == relayId);
        }

        private static ServicePackGroup DisplayServicePackGroup(IWin32Window owner, ServicePackGroup group)
        {
            using var frm = new ServicePackGroupEditor(group);

            frm.ShowDialog(owner);

            // The editor's `Group` is read after the dialog closes, whatever result the dialog
            // returned.
            return frm.Group;
        }
    }
}
