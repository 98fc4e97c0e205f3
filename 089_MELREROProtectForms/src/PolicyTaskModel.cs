/*
 * Builds a DevExpress bar menu of policy tasks for the selected machines. The constructor sorts
 * the policies by name. BuildMenu clears any earlier menu, then shows a disabled placeholder when
 * there are no policies, the tasks directly under the root when there is one, or one submenu of
 * tasks per policy otherwise. Each task button carries a PolicyTaskMessage holding the selected
 * machines whose OS supports that task type. The button is disabled when no machine qualifies. The
 * click handler is attached to each button and detached when the menu is cleared, so every rebuild
 * must pass the same handler instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DevExpress.XtraBars;
using MELRERO.Core;
using MELRERO.Data.Protect.Policies;
using MELRERO.UI.Controllers.Machines;
 
namespace MELRERO.Protect.Forms
{
    internal sealed class PolicyTaskModel
    {
        // A sorted list of our policies to build the menu from.
        private readonly IReadOnlyCollection<Policy> _policies;
 
        // The selected machines to display unavailable tasks
        private readonly IReadOnlyCollection<Machine> _selectedMachines;
 
        internal PolicyTaskModel(IReadOnlyCollection<Policy> policies, IReadOnlyCollection<Machine> selectedMachines)
        {
            Argument.NotNull(policies, nameof(policies));
            Argument.NotNull(selectedMachines, nameof(selectedMachines));
 
            _selectedMachines = selectedMachines;
            // The sorted result is materialised into an array, so later changes to the caller's
            // collection do not alter the menu; the logical comparer puts, for example, Policy 2
            // before Policy 10.
            _policies = policies.OrderBy(p => p.Name, LogicalStringComparer.Default).ToArray();
        }
 
        internal void BuildMenu(BarSubItem root, BarManager bm, ItemClickEventHandler menuItemClick)
        {
            try
            {
                // BeginUpdate, and the EndUpdate in the finally block, hold back layout updates
                // until all menu changes are done, even if building throws.
                bm.BeginUpdate();
 
                // Grandchildren are cleared first, because once ClearChildren removes the root's
                // links the nested policy submenus can no longer be reached to unhook and dispose
                // their own items.
                ClearGrandChildren(root, menuItemClick);
                ClearChildren(root, menuItemClick);
 
                switch(_policies.Count)
                {
                    case 0:
                        BuildStubMenu(root, bm);
                        // Only the no-policy case disables the root here; with one policy,
                        // BuildTaskMenu decides the enabled state.
                        root.Enabled = false;
                        break;
                    case 1:
                        BuildTaskMenu(_policies.First(), root, bm, menuItemClick);
 
                        break;
                    default:
                        BuildPolicyMenus(root, bm, menuItemClick);
                        break;
                }
            }
            finally
            {
                bm.EndUpdate();
            }
        }
 
        private static void AddItem(ICollection<Tuple<string, PolicyTask>> itemsToDisplay, string menuPrefix, PolicyTask task)
        {
            // The label is the type prefix, a colon and a space, then the task name passed through
            // EscapeAmpersand.
            string name = string.Format(CultureInfo.CurrentCulture, "{0}: {1}", menuPrefix, task.Name.EscapeAmpersand());
            itemsToDisplay.Add(Tuple.Create<string, PolicyTask>(name, task));
        }
 
        private void BuildDynamicDropDown(IEnumerable<Tuple<string, PolicyTask>> itemsToDisplay, BarLinkContainerItem root, BarManager bm, ItemClickEventHandler menuItemClick)
        {
            try
            {
                root.BeginUpdate();
 
                foreach(var item in itemsToDisplay)
                {
                    BarButtonItem barButtonItem = null;
                    try
                    {
                        // Each button gets its own filtered array: with three selected machines of
                        // which only one supports the task type, the message holds that one
                        // machine and the button stays enabled.
                        var machines = _selectedMachines.Where(
                            machine => machine.DoesOSTypeSupportTask(item.Item2.TaskType)).ToArray();
                        var description = item.Item1.EscapeAmpersand();
 
                        barButtonItem = new BarButtonItem(bm, description);
                        barButtonItem.Name = item.Item2.Name; // for keyboard invocation
                        barButtonItem.ItemClick += menuItemClick;
                        barButtonItem.Tag = new PolicyTaskMessage(item.Item2, machines);
                        barButtonItem.Enabled = machines.Length > 0;
                        root.AddItem(barButtonItem);
                    }
                    catch(Exception)
                    {
                        // A button that was created but not yet added is disposed before the
                        // exception is rethrown, so no half-built item is left with the bar
                        // manager.
                        barButtonItem?.Dispose();
                        throw;
                    }
                }
            }
            finally
            {
                root.EndUpdate();
            }
        }
 
        /// <summary>
        /// Policies are added in the sorted order from the constructor, each as a submenu filled by
        /// BuildTaskMenu; a policy with no tasks gets a named placeholder.
        /// </summary>
        private void BuildPolicyMenus(BarLinksHolder root, BarManager bm, ItemClickEventHandler menuItemClick)
        {
            // ======= Multiple policies ========
            foreach(var policy in _policies)
            {
                var policyName = policy.Name.EscapeAmpersand(); // support special characters
                BarSubItem policySub = null;
                try
                {
                    policySub = new BarSubItem(bm, policyName);
                    BuildTaskMenu(policy, policySub, bm, menuItemClick);
                    root.AddItem(policySub);
                }
                catch(Exception)
                {
                    policySub?.Dispose();
                    throw;
                }
            }
        }
 
        private static void BuildStubMenu(BarLinksHolder root, BarManager bm)
        {
            BuildStubMenu(String.Empty, root, bm);
        }
 
        private static void BuildStubMenu(string policyName, BarLinksHolder root, BarManager bm)
        {
            // A null or empty name selects the generic no-tasks text; otherwise the name is
            // formatted into the per-policy text.
            var noTasksString = !String.IsNullOrEmpty(policyName)
                ? string.Format(CultureInfo.CurrentCulture, FormResources.XHasNoTasks_1, policyName)
                : string.Format(CultureInfo.CurrentCulture, FormResources.NoTasksAvailable);
 
            BarButtonItem disabled = null;
            try
            {
                disabled = new BarButtonItem(bm, noTasksString);
                root.AddItem(disabled);
                disabled.Enabled = false;
            }
            catch(Exception)
            {
                disabled?.Dispose();
                throw;
            }
        }
 
        private void BuildTaskMenu(Policy policy, BarLinkContainerItem root, BarManager bm, ItemClickEventHandler menuItemClick)
        {
            // Sort the tasks so our added root items are sorted correctly
            var allTasks = policy.Tasks.OrderBy(t => t.Name, LogicalStringComparer.Default).ToArray();
 
            // TE001137: split up the menu
            void fillForTaskType(ICollection<Tuple<string, PolicyTask>> localItemsToDisplay, PolicyTaskType taskType, string menuPrefix)
            {
                // Tasks appear grouped by type in the order of the calls below and sorted by name
                // within each group; a task whose type is none of the four is never shown.
                foreach(var task in allTasks.Where(task => task.TaskType == taskType))
                {
                    AddItem(localItemsToDisplay, menuPrefix, task);
                }
            }
 
            var items = new List<Tuple<string, PolicyTask>>();
 
            fillForTaskType(items, PolicyTaskType.PatchTask, FormResources.WindowsPatch);
            fillForTaskType(items, PolicyTaskType.NixPatchTask, FormResources.LinuxPatch);
            fillForTaskType(items, PolicyTaskType.CalmeRios, FormResources.Asset);
            fillForTaskType(items, PolicyTaskType.PowerState, FormResources.Power);
 
            // The container is emptied again here, so a submenu or root rebuilt by this method
            // never keeps stale buttons.
            ClearChildren(root, menuItemClick);
 
            if(items.Count > 0)
            {
                BuildDynamicDropDown(items, root, bm, menuItemClick);
                root.Enabled = root.ItemLinks.Count > 0;
            }
            else
            {
                BuildStubMenu(policy.Name, root, bm);
            }
        }
 
        private static void ClearChildren(BarCustomContainerItem root, ItemClickEventHandler menuItemClick)
        {
            if(root == null)
                return;
 
            // Walking down from the last index keeps the remaining indexes valid while links are
            // removed.
            for(int index = root.ItemLinks.Count - 1; index >= 0; index--)
            {
                var itemLink = root.ItemLinks[index];
                itemLink.Item.ItemClick -= menuItemClick;
 
                // Removes the item from the parent container
                root.ItemLinks.RemoveAt(index);
 
                itemLink.Dispose();
            }
        }
 
        private static void ClearGrandChildren(BarCustomContainerItem root, ItemClickEventHandler menuItemClick)
        {
            // iterate back to front so we don't modify the collection we're iterating
            for(int index = root.ItemLinks.Count - 1; index >= 0; index--)
            {
                // The as cast yields null for plain buttons, which ClearChildren returns on at
                // once; only submenus have their own links cleared.
                ClearChildren(root.ItemLinks[index].Item as BarCustomContainerItem, menuItemClick);
            }
        }
    }
}
