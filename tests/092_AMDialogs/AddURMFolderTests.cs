/*
 * Drives the folder dialog's admin-membership warning through its private layout label and
 * ownership check box, both read by reflection. Policies are built with zero or more actions on
 * the Administrators group. Each test picks a policy by index and ticks change-ownership, then
 * reads whether the warning label is shown.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using AM.Dialogs;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using Xunit;

namespace Tests.AMDialogs {

    public class AddURMFolderTests {

        static object Field(object o, string name) => o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        /// <summary>
        /// Each action passed in adds one membership entry for the built-in Administrators SID.
        /// With no actions, the policy touches no group.
        /// </summary>
        static AM.URMPolicy Policy(params AM.URMGroupAction[] adminActions) {
            var policy = AM.URMPolicy.ManufactureInstance();
            policy.PolicyType = AM.URMPolicyType.UserDefined;
            foreach (var action in adminActions) {
                var admins = AM.URMGroupBehaviour.ManufactureInstance();
                admins.SID = "S-1-5-32-544";
                admins.Action = action;
                policy.GroupMembershipActions.Add(admins, true);
            }
            return policy;
        }

        [Fact]
        public void PickingAPolicyThatAddsTheAdministratorsGroupHidesTheWarningToAddIt() {
            using (var dialog = new AddURMFolderDialog(false)) {
                dialog.PolicyNames = new List<string> { "No groups", "Adds administrators" };
                dialog.URMPolicies = new ReadOnlyCollection<AM.URMPolicy>(new[] { Policy(), Policy(AM.URMGroupAction.Add) });
                dialog.SelectedPolicyIndex = 0;
                var label = (SimpleLabelItem)Field(dialog, "ensureAdminMembershipLabel");

                ((CheckEdit)Field(dialog, "changeOwnershipCheckEdit")).Checked = true;
                // The policy at index 0 changes no groups, so ticking ownership shows the warning.
                Assert.Equal(LayoutVisibility.Always, label.Visibility);

                // Index 1 adds Administrators, so the warning hides again without the check box
                // being touched.
                dialog.SelectedPolicyIndex = 1;
                Assert.Equal(LayoutVisibility.Never, label.Visibility);
            }
        }

        [Fact]
        public void TickingChangeOwnershipWithPoliciesButNoneSelectedLeavesTheWarningHidden() {
            using (var dialog = new AddURMFolderDialog(false)) {
                dialog.PolicyNames = new List<string> { "No groups" };
                dialog.URMPolicies = new ReadOnlyCollection<AM.URMPolicy>(new[] { Policy() });
                var label = (SimpleLabelItem)Field(dialog, "ensureAdminMembershipLabel");

                ((CheckEdit)Field(dialog, "changeOwnershipCheckEdit")).Checked = true;

                // No SelectedPolicyIndex is set here, so ticking ownership alone leaves the label
                // hidden.
                Assert.Equal(LayoutVisibility.Never, label.Visibility);
            }
        }
    }
}
