/*
 * Runs the Nix patch group dialogs and saves. New groups get their name from an input box, and
 * existing groups are reloaded and changed. Both routes then go through the name check and the
 * policy-aware save. The seven-argument SavePatchGroupAsync checks the name and hands off to the
 * six-argument one, which asks about affected policies, saves through PatchGroupController inside
 * MultiUserPresenter.TrySaveAsync and notifies PolicyChangePresenter. Patches are added to a group
 * in memory first and are stored only by that save. The edit and export methods just open a form
 * or call another presenter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Nix;
using MELRERO.Data.Protect.Policies;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Nix;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.PatchGroups
{
    internal static class NixPatchGroupPresenter
    {
        internal static async Task<PatchGroup> CreatePatchGroupAsync(
            IWin32Window owner,
            IReadOnlyCollection<Guid> patchIds,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            // The same limit feeds the validator, the input box maxLength and the final Chop, so a
            // stored name can never be longer than 255 characters.
            int groupNameMaxLength = 255;
            // Loops until a save succeeds or the user cancels. A failed save, such as one with a
            // reused name, opens the input box again with an empty default.
            while (true)
            {
                InputBoxResult result = InputBox.ShowDialog(
                    owner,
                    caption: FormResources.PrefixEnterPatchGroupName,
                    title: FormResources.NewPatchGroup,
                    defaultValue: string.Empty,
                    isRequired: s => !string.IsNullOrWhiteSpace(s) && s.Length <= groupNameMaxLength,
                    maxLength: groupNameMaxLength,
                    requirementDescription: string.Format(CultureInfo.CurrentCulture, FormResources.TextMustBeXCharactersOrLess_1, groupNameMaxLength));

                if (result.Canceled)
                {
                    return null;
                }

                // The validator measures the untrimmed text, so the text is trimmed here and Chop
                // keeps it at 255 or fewer characters; for example "  Web  " becomes "Web".
                string nameCutToMaxDbLength = result.UserText.Trim().Chop(groupNameMaxLength);
                // Patches are attached in memory only. Nothing is stored until the save below
                // succeeds.
                PatchGroup newGroup = PatchGroupController.AddPatchesToGroupWithoutPersistence(patchIds, new PatchGroup(nameCutToMaxDbLength));

                // A new group passes -1 as currentPatchGroupId, and skipPolicyCheck is false, so
                // the policy prompt can appear.
                bool success = await MultiUserPresenter.TrySaveAsync(
                    owner,
                    () => SavePatchGroupAsync(owner, newGroup, nameCutToMaxDbLength, -1, false, eventAggregator, cancellationToken),
                    FormResources.PatchGroups,
                    nameCutToMaxDbLength).ConfigureAwait(true);
                if (success)
                {
                    // The refresh goes through the static StateEventAggregator, not the
                    // eventAggregator argument, and is sent only after a successful save.
                    StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.NixPatchGroup, new SummaryMessage(newGroup, Operation.Added)));
                    return newGroup;
                }
            }
        }

        internal static void EditPatchGroup(IWin32Window owner, Rectangle showBounds, Point showLocation, PatchGroup patchGroup)
        {
            using (NixPatchGroupEditor form = new NixPatchGroupEditor())
            {
                form.EditPatchGroup(owner, showBounds, showLocation, patchGroup);
            }
        }

        internal static void EditPatchGroupSummary(IWin32Window owner, PatchGroup patchGroup)
        {
            using (NixPatchGroupView form = new NixPatchGroupView())
            {
                form.EditPatchGroup(owner, patchGroup);
            }
        }

        /// <summary>
        /// Reloads the stored group by id and adds the patches in memory. It then saves under the
        /// group's existing name, and the name check receives the group's Id as
        /// currentPatchGroupId. The wait cursor covers both the load and the save.
        /// </summary>
        internal static async Task ImportPatchesAsync(IWin32Window owner, PatchGroupItem patchGroupItem, IReadOnlyCollection<Guid> patchIds, bool skipPolicyCheck, IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            using (new WaitCursor())
            {
                PatchGroup existingGroup = await PatchGroupController.FindPatchGroupAsync(patchGroupItem.Id).ConfigureAwait(true);
                existingGroup = PatchGroupController.AddPatchesToGroupWithoutPersistence(patchIds, existingGroup);

                if (existingGroup != null)
                {
                    await MultiUserPresenter.TrySaveAsync(owner, () => SavePatchGroupAsync(owner, existingGroup, existingGroup.Name, existingGroup.Id, skipPolicyCheck, eventAggregator, cancellationToken), FormResources.PatchGroups, existingGroup.Name).ConfigureAwait(true);
                }
            }
        }


        internal static void ExportSelectedPackages(IWin32Window owner, STGridView gridView)
        {
            GridExportPresenter.ExportPatches(owner, gridView, GridExportType.Selected);
        }            

        /// <summary>
        /// Sets the name before the IsDirty test, so a rename alone can count as a change. If
        /// nothing changed, it returns false without prompting or saving.
        /// </summary>
        internal static async Task<bool> SavePatchGroupAsync(IWin32Window owner, PatchGroup patchGroup, string nameCutToMaxDbLength, bool skipPolicyCheck, IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            patchGroup.Name = nameCutToMaxDbLength;
            if (!patchGroup.IsDirty)
            {
                return false;
            }

            // The related policies are found with CancellationToken.None. The same list is used
            // for the prompt and for the notice sent after saving.
            IReadOnlyList<Policy> affectedPolicies = await PatchGroupController.FindRelatedPoliciesAsync(patchGroup.Id, CancellationToken.None).ConfigureAwait(true);
            PolicyComponentSaveOption result = PolicyComponentSaveOption.None;

            bool success;
            // With skipPolicyCheck the user is never asked, and a successful save is reported to
            // the policies as SaveAndUpdatePolicy.
            if (skipPolicyCheck)
            {
                using (new WaitCursor())
                {
                    success = await MultiUserPresenter.TrySaveAsync(owner, () => PatchGroupController.SaveAsync(patchGroup, eventAggregator, cancellationToken), FormResources.NixPatchGroup, nameCutToMaxDbLength).ConfigureAwait(true);
                    if (success)
                    {
                        result = PolicyComponentSaveOption.SaveAndUpdatePolicy;
                    }
                }
            }
            else
            {
                // When no policy refers to the group, result stays None and the save goes ahead
                // without a prompt.
                if (affectedPolicies.Count > 0)
                {
                    result = UserPrompt.PolicyEntitySaveDecision(owner, FormResources.NixPatchGroupTitle, PropertiesController.GetApplicationName(), affectedPolicies);
                    // A None answer from the prompt means the user declined, so nothing is saved
                    // and false is returned.
                    if (result == PolicyComponentSaveOption.None)
                    {
                        return false;
                    }
                }

                using (new WaitCursor())
                {
                    success = await MultiUserPresenter.TrySaveAsync(owner, () => PatchGroupController.SaveAsync(patchGroup, eventAggregator, cancellationToken), FormResources.NixPatchGroup, nameCutToMaxDbLength).ConfigureAwait(true);
                }
            }

            if (success)
            {
                PolicyChangePresenter.Notify(affectedPolicies, result);
            }

            return success;
        }

        /// <summary>
        /// Checks the name with IsNameInUseAsync, passing currentPatchGroupId (-1 for a new group,
        /// otherwise the group's Id). If the name is in use, it shows an error and returns false.
        /// Otherwise it hands off to the overload above.
        /// </summary>
        internal static async Task<bool> SavePatchGroupAsync(IWin32Window owner, PatchGroup patchGroup, string nameCutToMaxDbLength, int? currentPatchGroupId, bool skipPolicyCheck, IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            if (await PatchGroupController.IsNameInUseAsync(nameCutToMaxDbLength, currentPatchGroupId).ConfigureAwait(true))
            {
                string reusedPatchGroupErrorMessage = string.Format(CultureInfo.CurrentCulture, FormResources.YouCannotReuseNixPatchGroupName_1, nameCutToMaxDbLength);
                STMessageBox.ShowError(owner, reusedPatchGroupErrorMessage, string.Empty);
                return false;
            }
            return await SavePatchGroupAsync(owner, patchGroup, nameCutToMaxDbLength, skipPolicyCheck, eventAggregator, cancellationToken).ConfigureAwait(true);
        }

        /// <summary>
        /// Compares the Version of the caller's copy with a freshly loaded copy. On a mismatch it
        /// shows the stale-version notice and returns true without saving. If the group no longer
        /// loads, it returns false. Otherwise it sets the path on the fresh copy and saves with
        /// skipPolicyCheck set to true.
        /// </summary>
        internal static async Task<bool> UpdatePathAsync(IWin32Window owner, PatchGroup group, string path, IEventAggregator eventAggregator)
        {
            Guid originalVersion = group.Version;
            PatchGroup existingGroup = await PatchGroupController.FindPatchGroupAsync(group.Id).ConfigureAwait(true);
            if (existingGroup != null)
            {
                if (existingGroup.Version != originalVersion)
                {
                    UserPrompt.StaleVersionNotification(owner, FormResources.NixPatchGroups, existingGroup.Name);
                    return true;
                }

                existingGroup.SetPath(path);
                return await MultiUserPresenter.TrySaveAsync(owner, () => SavePatchGroupAsync(owner, existingGroup, existingGroup.Name, group.Id, true, eventAggregator, CancellationToken.None), FormResources.NixPatchGroups, existingGroup.Name).ConfigureAwait(true);
            }

            return false;
        }
    }
}
