/*
 * Runs the user-facing flows for creating, renaming, importing into, exporting and re-pathing
 * patch groups, and keeps no state between calls. Names are entered through a validating InputBox
 * and trimmed to MAX_NAME_LENGTH. Selected patches are merged in memory by
 * PatchGroupController.AddPatchesToGroupWithoutPersistenceAsync before anything is saved. Each
 * save is passed to MultiUserPresenter.TrySaveAsync as a delegate that calls a SavePatchGroupAsync
 * overload. The save chain checks the name, then related policies, and writes to storage only when
 * the group is dirty. Exports write the group's KB values one per line, and imports resolve a KB
 * file against known bulletin/KB pairs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.BusinessObjects.Patch;
using MELRERO.BusinessObjects.Scans;
using MELRERO.Core;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Policies;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.PatchGroups
{
    internal static class PatchGroupPresenter
    {
        /// <summary>
        /// Used by the InputBox validator, as the input length cap and in the message shown on
        /// invalid input, and again by Chop after trimming, so a saved name is never longer than
        /// this.
        /// </summary>
        private const int MAX_NAME_LENGTH = 255;
        /// <summary>
        /// Passed as the current group id to the name check when the group being saved has no
        /// stored id yet.
        /// </summary>
        private const int PATCH_GROUP_ID_UNSAVED = -1;
        /// <summary>
        /// A group whose Id is greater than this is treated as already stored, so its name is
        /// prefilled and the Edit title is used.
        /// </summary>
        private const int DATABASE_OBJECT_ID_AUTO_GENERATE = 0;

        /// <summary>
        /// Keeps prompting until a save succeeds or the user cancels. Returns the new group, or
        /// null on cancel. Each pass builds a fresh PatchGroupDetail from the selected patches, so
        /// a failed attempt leaves nothing behind on the next try.
        /// </summary>
        internal static async Task<PatchGroupDetail> CreatePatchGroupAsync(IWin32Window owner, IReadOnlyCollection<PatchBase> selectedPatches)
        {
            string newGroupName = string.Empty;

            while (true)
            {
                InputBoxResult inputResult = InputBox.ShowDialog(owner, FormResources.PrefixEnterPatchGroupName, FormResources.NewPatchGroup, newGroupName,
                    s => !string.IsNullOrWhiteSpace(s) && s.Length <= MAX_NAME_LENGTH,
                    MAX_NAME_LENGTH,
                    string.Format(CultureInfo.CurrentCulture, FormResources.TextMustBeXCharactersOrLess_1, MAX_NAME_LENGTH));
                if (inputResult.Canceled)
                {
                    break;
                }

                // Whitespace is trimmed before Chop, so "  Win10 Baseline  " is checked and saved
                // as "Win10 Baseline". Chop keeps the result at 255 characters or fewer.
                string nameCutToMaxDbLength = inputResult.UserText.Trim().Chop(MAX_NAME_LENGTH);
                var newGroup = await PatchGroupController.AddPatchesToGroupWithoutPersistenceAsync(selectedPatches, new PatchGroupDetail(nameCutToMaxDbLength)).ConfigureAwait(true);
                // The full policy check runs here because skipPolicyCheck is false. The trimmed
                // name is also given to TrySaveAsync for its messages.
                if (await MultiUserPresenter.TrySaveAsync(owner, () => SavePatchGroupAsync(owner, newGroup, nameCutToMaxDbLength, PATCH_GROUP_ID_UNSAVED, false),
                    FormResources.PatchGroups,
                    nameCutToMaxDbLength).ConfigureAwait(true))
                {
                    // Only this creation path publishes a Create refresh for patch constraints.
                    // The overload below returns without publishing.
                    StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.PatchConstraint, new SummaryMessage(newGroup, Operation.Create)));
                    return newGroup;
                }

                // The next prompt is prefilled with what the user typed, trimmed, so they can
                // correct it instead of retyping.
                newGroupName = nameCutToMaxDbLength;
            }

            return null;
        }

        /// <summary>
        /// Works like the overload above, but the selected patches are merged into the passed
        /// group, and its Id is given to the name check. For a group with Id 0 or less, the prompt
        /// starts empty with the New title. For a stored group, it starts with the group's current
        /// name and the Edit title.
        /// </summary>
        internal static async Task<PatchGroupDetail> CreatePatchGroupAsync(IWin32Window owner, PatchGroupDetail group, IReadOnlyCollection<PatchBase> selectedPatches)
        {
            // Example: Id 12 gives an editable name prefilled with the stored name, while Id 0
            // gives an empty prompt.
            bool nameEditable = group.Id > DATABASE_OBJECT_ID_AUTO_GENERATE;
            string newGroupName = nameEditable ? group.Name : string.Empty;
            string inputBoxTitle = nameEditable ? FormResources.EditPatchGroup : FormResources.NewPatchGroup;

            while (true)
            {
                InputBoxResult inputResult = InputBox.ShowDialog(owner, FormResources.PrefixEnterPatchGroupName, inputBoxTitle, newGroupName,
                    s => !string.IsNullOrWhiteSpace(s) && s.Length <= MAX_NAME_LENGTH,
                    MAX_NAME_LENGTH,
                    string.Format(CultureInfo.CurrentCulture, FormResources.TextMustBeXCharactersOrLess_1, MAX_NAME_LENGTH));
                if (inputResult.Canceled)
                {
                    break;
                }

                string nameCutToMaxDbLength = inputResult.UserText.Trim().Chop(MAX_NAME_LENGTH);
                var newGroup = await PatchGroupController.AddPatchesToGroupWithoutPersistenceAsync(selectedPatches, group).ConfigureAwait(true);
                if (await MultiUserPresenter.TrySaveAsync(owner, () => SavePatchGroupAsync(owner, newGroup, nameCutToMaxDbLength, group.Id, false), FormResources.PatchGroups, nameCutToMaxDbLength).ConfigureAwait(true))
                {
                    return newGroup;
                }

                newGroupName = nameCutToMaxDbLength;
            }

            return null;
        }

        /// <summary>
        /// Exports the KB of each given item to a text file the user chooses. An empty list shows
        /// an information message and no dialog is opened. Cancelling the dialog writes nothing.
        /// </summary>
        internal static void ExportGroup(IWin32Window owner, IReadOnlyList<PatchComposite> items)
        {
            if (!items.AnyFast())
            {
                STMessageBox.ShowInformation(owner, FormResources.Export, FormResources.NoPatchGroupItemsForExport);
                return;
            }

            string fileName = FileDialogExtensions.SaveFile(FormResources.FilterTextAndAllFiles, FormResources.ExportGroupItemsAs);
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            // WriteAllLines replaces any existing file. Lines are ordered with
            // LogicalStringComparer.Default rather than in list order.
            try
            {
                File.WriteAllLines(fileName, items.Select(i => i.KB).OrderBy(x => x, LogicalStringComparer.Default));
            }
            catch (InvalidOperationException ex)
            {
                Trace.Out().Error(ex);
                STMessageBox.Show(owner, FormResources.ExportErrorCreatingFile, FormResources.ExportErrorCaption);
            }
            catch (IOException ex)
            {
                Trace.Out().Error(ex);
                STMessageBox.Show(owner, FormResources.ExportErrorWritingFile, FormResources.ExportErrorCaption);
            }
        }

        /// <summary>
        /// The group is reloaded by id instead of trusting the summary, so the file reflects the
        /// stored bulletins at export time.
        /// </summary>
        internal static async Task ExportGroupAsync(IWin32Window owner, PatchGroupSummary patchGroupSummary)
        {
            string fileName = FileDialogExtensions.SaveFile(FormResources.FilterTextAndAllFiles, 0, FormResources.ExportGroupItemsAs, string.Empty, string.Empty);
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            try
            {
                PatchGroupDetail group = await PatchGroupController.FindPatchGroupAsync(patchGroupSummary.Id).ConfigureAwait(true);
                if (group != null)
                {
                    File.WriteAllLines(fileName, group.Bulletins.Select(i => i.KB).OrderBy(x => x, LogicalStringComparer.Default));
                }
                else
                {
                    // A null lookup means the group no longer exists. The user is told, and a
                    // refresh is published so lists drop the stale entry.
                    UserPrompt.DeletedItemNotification(owner, FormResources.PatchGroups, patchGroupSummary.Name);
                    StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.PatchConstraint));
                }
            }
            catch (InvalidOperationException exception)
            {
                Trace.Out().Error(exception);
                STMessageBox.Show(owner, FormResources.ExportErrorCreatingFile, FormResources.ExportErrorCaption);
            }
            catch (IOException exception)
            {
                Trace.Out().Error(exception);
                STMessageBox.Show(owner, FormResources.ExportErrorWritingFile, FormResources.ExportErrorCaption);
            }
        }

        /// <summary>
        /// Passes the group's id through to the controller, which returns the entities affected if
        /// the group is deleted.
        /// </summary>
        internal static Task<IReadOnlyList<INamedEntity>> SelectAffectedScanTemplatesAsync(PatchGroupDetail group, CancellationToken cancellationToken)
        {
            return PatchGroupController.FindEntitiesAffectedByDeleteAsync(group.Id, cancellationToken);
        }

        /// <summary>
        /// Passes the group's id through to the controller, which finds the policies related to the
        /// group.
        /// </summary>
        internal static Task<IReadOnlyList<Policy>> FindRelatedPoliciesAsync(PatchGroupDetail group, CancellationToken cancellationToken)
        {
            return PatchGroupController.FindRelatedPoliciesAsync(group.Id, cancellationToken);
        }

        /// <summary>
        /// Builds an unnamed, unsaved group from a chosen KB file, and nothing is persisted here.
        /// Returns null on cancel, on read errors, or when no KB in the file matches a known
        /// bulletin/KB pair.
        /// </summary>
        internal static async Task<PatchGroupDetail> ImportGroupAsync(IWin32Window owner)
        {
            string fileName = FileDialogExtensions.OpenFile(true, FormResources.FilterTextAndAllFiles, 0, FormResources.SelectKBsFile, string.Empty, string.Empty);
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }

            try
            {
                // The file is read inside the try, so its IOException and
                // InvalidOperationException are caught by the handlers below and reported without
                // tracing.
                IReadOnlyList<ApprovedPatch> existingPatches = await PatchGroupController.FindAllBulletinKBPairsAsync(PatchScanCommandAdapter.ReadKBsFile(fileName)).ConfigureAwait(true);
                if (existingPatches.IsEmpty())
                {
                    string message = string.Format(CultureInfo.CurrentCulture, FormResources.NoValidKBsForImport_1, fileName);
                    Trace.Out().Warning(message);
                    STMessageBox.ShowError(owner, message, FormResources.ImportErrorCaption);
                    return null;
                }

                var patchGroup = new PatchGroupDetail(string.Empty);
                foreach (var approvedPatch in existingPatches)
                {
                    patchGroup.AddPatch(approvedPatch);
                }

                return patchGroup;
            }
            catch (IOException)
            {
                STMessageBox.Show(owner, FormResources.ImportErrorReadingFile, FormResources.ImportErrorCaption);
            }
            catch (InvalidOperationException)
            {
                STMessageBox.Show(owner, FormResources.ImportErrorDecryptingFile, FormResources.ImportErrorCaption);
            }

            return null;
        }

        /// <summary>
        /// Adds the KBs from a file to the stored group with the given id, then saves with the full
        /// policy check. The file is read and validated first, so read errors and empty files
        /// return before any database lookup.
        /// </summary>
        internal static async Task<PatchGroupDetail> ImportPatchesAsync(IWin32Window owner, int groupId)
        {
            string fileName = FileDialogExtensions.OpenFile(true, FormResources.FilterTextAndAllFiles, 0, FormResources.SelectKBsFile, string.Empty, string.Empty);
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }

            ISet<string> possibleQNumbers;
            try
            {
                possibleQNumbers = PatchScanCommandAdapter.ReadKBsFile(fileName);
            }
            catch (IOException)
            {
                STMessageBox.Show(owner, FormResources.ImportErrorReadingFile, FormResources.ImportErrorCaption);
                return null;
            }
            catch (InvalidOperationException)
            {
                STMessageBox.Show(owner, FormResources.ImportErrorDecryptingFile, FormResources.ImportErrorCaption);
                return null;
            }

            // An empty set from the file stops here with the same message as a file whose KBs
            // match nothing.
            if (!possibleQNumbers.AnyFast())
            {
                string message = string.Format(CultureInfo.CurrentCulture, FormResources.NoValidKBsForImport_1, fileName);
                Trace.Out().Warning(message);
                STMessageBox.ShowError(owner, message, FormResources.ImportErrorCaption);

                return null;
            }

            // The latest stored copy is loaded, so new patches are added to the current revision
            // rather than to a copy held by the UI.
            var latestGroup = await PatchGroupController.FindPatchGroupAsync(groupId).ConfigureAwait(true);
            if (latestGroup == null)
            {
                Trace.Out().Warning("Patch group with id {0} no longer exists", groupId);
                return null;
            }

            IReadOnlyList<ApprovedPatch> existingPatches = await PatchGroupController.FindAllBulletinKBPairsAsync(possibleQNumbers).ConfigureAwait(true);
            // A file with entries can still match no known bulletin/KB pairs. In that case nothing
            // is added or saved.
            if (!existingPatches.AnyFast())
            {
                string message = string.Format(CultureInfo.CurrentCulture, FormResources.NoValidKBsForImport_1, fileName);
                Trace.Out().Warning(message);
                STMessageBox.ShowError(owner, message, FormResources.ImportErrorCaption);

                return null;
            }

            foreach (var approvedPatch in existingPatches)
            {
                latestGroup.AddPatch(approvedPatch);
            }

            await MultiUserPresenter.TrySaveAsync(owner, () => SavePatchGroupAsync(owner, latestGroup, latestGroup.Name, latestGroup.Id, false),
                FormResources.PatchGroups,
                latestGroup.Name).ConfigureAwait(true);
            return latestGroup;
        }

        /// <summary>
        /// Merges the selected patches into the stored group under a wait cursor. The caller's
        /// skipPolicyCheck is passed on to the save.
        /// </summary>
        internal static async Task ImportPatchesAsync(IWin32Window owner, PatchGroupItem patchGroupItem, IReadOnlyCollection<PatchBase> selectedPatches, bool skipPolicyCheck)
        {
            using (new WaitCursor())
            {
                PatchGroupDetail existingGroup = await PatchGroupController.FindPatchGroupAsync(patchGroupItem.Id).ConfigureAwait(true);
                existingGroup = await PatchGroupController.AddPatchesToGroupWithoutPersistenceAsync(selectedPatches, existingGroup).ConfigureAwait(true);
                // A save is attempted only when the merge returned a group.
                if (existingGroup != null)
                {
                    await MultiUserPresenter.TrySaveAsync(owner, () => SavePatchGroupAsync(owner, existingGroup, existingGroup.Name, existingGroup.Id, skipPolicyCheck),
                        FormResources.PatchGroups,
                        existingGroup.Name).ConfigureAwait(true);
                }
            }
        }

        /// <summary>
        /// Checks the version before saving: the summary's RevisionId must equal the stored one.
        /// Example: summary revision 5 against stored revision 6 shows the stale-version notice,
        /// and the method returns true without saving. Returns false when the group is gone or the
        /// save does not succeed.
        /// </summary>
        internal static async Task<bool> UpdatePathAsync(IWin32Window owner, PatchGroupSummary group, string path)
        {
            long originalVersion = group.RevisionId;

            PatchGroupDetail existingGroup = await PatchGroupController.FindPatchGroupAsync(group.Id).ConfigureAwait(true);
            if (existingGroup != null)
            {

                if (existingGroup.RevisionId != originalVersion)
                {
                    UserPrompt.StaleVersionNotification(owner, FormResources.PatchGroups, existingGroup.Name);
                    return true;
                }

                // The path change is saved with skipPolicyCheck true, so related policies are
                // neither looked up nor notified.
                existingGroup.SetPath(path);
                if (await MultiUserPresenter.TrySaveAsync(owner, () => SavePatchGroupAsync(owner, existingGroup, existingGroup.Name, group.Id, true),
                        FormResources.PatchGroups,
                        existingGroup.Name).ConfigureAwait(true))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same as the overload below, with no cancellation.
        /// </summary>
        internal static Task<bool> SavePatchGroupAsync(IWin32Window owner, PatchGroupDetail patchGroup, string nameCutToMaxDbLength, int? currentPatchGroupId, bool skipPolicyCheck)
        {
            return SavePatchGroupAsync(owner, patchGroup, nameCutToMaxDbLength, currentPatchGroupId, skipPolicyCheck, CancellationToken.None);
        }

        /// <summary>
        /// The name check runs first, given the current group id. A name reported as in use shows
        /// an error, and the method returns false before any policy lookup or save.
        /// </summary>
        internal static async Task<bool> SavePatchGroupAsync(IWin32Window owner, PatchGroupDetail patchGroup, string nameCutToMaxDbLength, int? currentPatchGroupId, bool skipPolicyCheck, CancellationToken cancellationToken)
        {
            if (await PatchGroupController.IsNameInUseAsync(nameCutToMaxDbLength, currentPatchGroupId).ConfigureAwait(true))
            {
                string noChangeMade = string.Format(CultureInfo.CurrentCulture, FormResources.YouCannotReusePatchGroupName_1, nameCutToMaxDbLength);
                STMessageBox.ShowError(owner, noChangeMade, string.Empty);
                return false;
            }

            return await SavePatchGroupAsync(owner, patchGroup, nameCutToMaxDbLength, skipPolicyCheck, cancellationToken).ConfigureAwait(true);
        }

        /// <summary>
        /// The name is assigned before any check, so the object carries the new name even when the
        /// method returns false.
        /// </summary>
        internal static async Task<bool> SavePatchGroupAsync(IWin32Window owner, PatchGroupDetail patchGroup, string nameCutToMaxDbLength, bool skipPolicyCheck, CancellationToken cancellationToken = default)
        {
            patchGroup.Name = nameCutToMaxDbLength;

            // Skipping the policy check means a save without a policy lookup, a prompt or a
            // notification.
            if (skipPolicyCheck)
            {
                // An unchanged group is not written. The method returns true only after SaveAsync
                // completes.
                if (patchGroup.IsDirty)
                {
                    using (new WaitCursor())
                    {
                        await PatchGroupController.SaveAsync(patchGroup, StateEventAggregator.Default, cancellationToken).ConfigureAwait(true);
                    }
                    return true;
                }

                return false;
            }

            PolicyComponentSaveOption result = PolicyComponentSaveOption.None;
            // When related policies exist, the user picks a save option, and choosing None cancels
            // the save. With no related policies, result stays None and the save goes ahead.
            IReadOnlyList<MELRERO.Data.Protect.Policies.Policy> affectedPolicies = await PatchGroupController.FindRelatedPoliciesAsync(patchGroup.Id, cancellationToken).ConfigureAwait(true);
            if (affectedPolicies.Count > 0)
            {
                result = UserPrompt.PolicyEntitySaveDecision(owner, FormResources.PatchGroupText, PropertiesController.GetApplicationName(), affectedPolicies);
                if (result == PolicyComponentSaveOption.None)
                {
                    return false;
                }
            }

            if (patchGroup.IsDirty)
            {
                using (new WaitCursor())
                {
                    await PatchGroupController.SaveAsync(patchGroup, StateEventAggregator.Default, cancellationToken).ConfigureAwait(true);
                }
                // Runs only after a successful write, with the policies and the option chosen
                // above. It may receive an empty list and None.
                PolicyChangePresenter.Notify(affectedPolicies, result);
                return true;
            }

            return false;
        }
    }
}
