/*
 * Routes actions from summary views to controllers, dialogs and the shared StateEventAggregator.
 * Those actions cover machines, machine groups, Windows and Linux patch groups, patch downloads
 * and deployments, service packs, comments and smart filters. Instance members need the hosting
 * control, whose form owns wizards and prompts, and a SmartFilterPresenter that holds filter
 * state. Most members are static and keep no state apart from the static download path: it is read
 * once when the type is first used and read again whenever a RefreshOptionsMessage is received.
 * Many actions prompt the user, return early on cancel, then call a controller and publish a
 * message. Dispose unsubscribes from the aggregator and releases the filter presenter.
 */
using JetBrains.Annotations;
using NotNullAttribute = JetBrains.Annotations.NotNullAttribute;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.UserControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

namespace MELRERO.Protect.Forms.SummaryViews
{
    /// <summary>
    /// Implements IListener&lt;RefreshOptionsMessage&gt; so it can receive option refreshes, and
    /// IDisposable so disposal both unsubscribes it and disposes the smart filter presenter. The
    /// constructor is protected, so instances come only from derived presenters.
    /// </summary>
    internal class SummaryPresenter : IListener<RefreshOptionsMessage>, IDisposable
    {
        #region Locals

        /// <summary>
        /// The hosting control, checked in the constructor and never replaced. Its FindForm or
        /// FindNearestForm result is the owner window for wizards, deploy presenters, input boxes
        /// and prompts in the instance methods.
        /// </summary>
        private readonly Control _view;

        /// <summary>
        /// Static, so it is shared by every presenter and by the static methods that read
        /// DownloadPath. It is initialized once when the type is first used and replaced in
        /// Receive; a refresh delivered to any instance therefore changes the path for all of them.
        /// </summary>
        private static string _downloadPath = ConsoleOptionsController.FindLocalDownloadPath();

        /// <summary>
        /// Not readonly because Dispose sets it to null. CurrentSmartFilter, SavedFilters and the
        /// smart-filter forwarding methods dereference it, so they are meant to be used only before
        /// disposal.
        /// </summary>
        private SmartFilterPresenter _smartFilterPresenter;

        #endregion

        #region Constructor(s)

        /// <summary>
        /// Only the view goes through Argument.NotNull. The smart filter presenter is stored as
        /// given, and Dispose reaches it through the null-conditional operator.
        /// </summary>
        protected SummaryPresenter(Control view, SmartFilterPresenter smartFilterPresenter)
        {
            Argument.NotNull(view, nameof(view));
            _view = view;

            _smartFilterPresenter = smartFilterPresenter;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Reads through to the smart filter presenter each time, so it reflects any change made by
        /// SetCurrentSmartFilter or by the filter dialog.
        /// </summary>
        internal MELRERO.Data.Protect.SmartFilters.SmartFilterGroup CurrentSmartFilter => _smartFilterPresenter.CurrentSmartFilter;

        /// <summary>
        /// Cached copy of the local download path. Deletion, deployment, uninstall and patch
        /// composite creation read it, and Receive keeps it current.
        /// </summary>
        internal static string DownloadPath => _downloadPath;

        /// <summary>
        /// Passed to the FilterBuilder in EditSmartFilter so the dialog can show the saved filters.
        /// </summary>
        internal IReadOnlyList<MELRERO.Data.Protect.SmartFilters.SmartFilterGroup> SavedFilters => _smartFilterPresenter.SavedFilters;
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Unsubscribes first, then runs Dispose(true), which unsubscribes again and releases the
        /// smart filter presenter.
        /// </summary>
        public void Dispose()
        {
            this.StopListening();
            Dispose(true);
        }
        #endregion

        #region IListener<RefreshOptionsMessage> Members

        /// <summary>
        /// Reads the path again rather than taking a value from the message. Because the field is
        /// static, DeployPatchesAsync, UninstallPatchesAsync and the delete methods of every
        /// presenter use the new path from then on.
        /// </summary>
        public void Receive(RefreshOptionsMessage receivedEvent)
        {
            // Allow other windows (like Property) to change Options
            _downloadPath = ConsoleOptionsController.FindLocalDownloadPath();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Removes this instance from StateEventAggregator. Both Dispose and Dispose(bool) call it.
        /// </summary>
        public void StopListening()
        {
            StateEventAggregator.Unsubscribe(this);
        }

        /// <summary>
        /// With disposing false it returns before touching managed members. Setting the field to
        /// null after disposing it means a second call finds null and the ?. skips it, so repeated
        /// disposal does not dispose the filter presenter twice.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing) return;
            this.StopListening();
            _smartFilterPresenter?.Dispose();
            _smartFilterPresenter = null;
        }

        /// <summary>
        /// ConfigureAwait(false) lets the continuation that builds the PolicyTaskPresenter run off
        /// the caller's context, because that step touches no controls.
        /// </summary>
        protected static async System.Threading.Tasks.Task<PolicyTaskPresenter> LoadPolicyTaskPresenterAsync()
        {
            var policyController = await PolicyController.CreatePolicyControllerAsync()
                                                         .ConfigureAwait(false);
            return new PolicyTaskPresenter(policyController);
        }

        /// <summary>
        /// Adds Linux patches to an existing group. First it looks up policies that use the group;
        /// if there are any, the user chooses how to save them. A None reply cancels the whole
        /// operation and returns null. Otherwise the patches are imported and
        /// PolicyChangePresenter.Notify is called with the policies and the reply. The result is
        /// the same group on success or null on cancel. Every await uses ConfigureAwait(true) so
        /// the prompt and import keep the caller's (UI) context for the owner window.
        /// </summary>
        internal static async Task<MELRERO.UI.Controllers.Nix.PatchGroupItem> AddToExistingLinuxPatchGroupAsync([NotNull]IWin32Window owner, IReadOnlyCollection<Guid> patchIds, MELRERO.UI.Controllers.Nix.PatchGroupItem patchGroup,
                                                                        Core.Messaging.IEventAggregator eventAggregator,
                                                                        System.Threading.CancellationToken cancellationToken)
        {
            // None is both the starting value and the cancel answer. When no policy uses the group
            // the prompt is skipped and None is what reaches Notify.
            var promptReply = Data.Protect.Policies.PolicyComponentSaveOption.None;

            var affectedPolicies = await MELRERO.UI.Controllers.Nix.PatchGroupController
                                            .FindRelatedPoliciesAsync(patchGroup.Id, cancellationToken)
                                            .ConfigureAwait(true);
            // For example, two related policies show the save decision prompt, while zero related
            // policies go straight to the import.
            if (affectedPolicies.Count > 0)
            {
                promptReply = UserPrompt.PolicyEntitySaveDecision(owner, FormResources.NixPatchGroup, MELRERO.UI.Controllers.Configuration.PropertiesController.GetApplicationName(), affectedPolicies);
                if (promptReply == Data.Protect.Policies.PolicyComponentSaveOption.None)
                {
                    return null;
                }
            }

            await PatchGroups.NixPatchGroupPresenter
                             .ImportPatchesAsync(owner, patchGroup, patchIds, true, eventAggregator, cancellationToken)
                             .ConfigureAwait(true);

            // Runs only after a successful import. With no related policies it gets an empty list
            // and None.
            PolicyChangePresenter.Notify(affectedPolicies, promptReply);

            return patchGroup;
        }

        /// <summary>
        /// For fully known machines the group is opened through CreateMachineGroupControllerAsync,
        /// which supplies the default credential. The token is passed to both the credential lookup
        /// and the import. ConfigureAwait(false) is used because nothing after the awaits touches
        /// controls.
        /// </summary>
        internal static async Task AddToExistingMachineGroupAsync(IReadOnlyCollection<Machine> selectedMachines, MachineGroupSummaryItem group, System.Threading.CancellationToken cancellationToken = default)
        {
            // connect to the group and add the machines
            var groupController = await CreateMachineGroupControllerAsync(group, cancellationToken)
                                                 .ConfigureAwait(false);

            await groupController.ImportMachinesAsync(selectedMachines, StateEventAggregator.Default, cancellationToken)
                                 .ConfigureAwait(false);
        }

        /// <summary>
        /// Unlike the Machine overload, this overload skips the default credential lookup and opens
        /// the group by name with a null credential.
        /// </summary>
        internal static async Task AddToExistingMachineGroupAsync(IReadOnlyCollection<UnscannedMachine> selectedMachines, MachineGroupSummaryItem group, System.Threading.CancellationToken cancellationToken = default)
        {
            // connect to the grouop and add the machines, credentials null since they should already be in our db
            var groupController = await MachineGroupController.CreateAsync(group.Name, null, cancellationToken)
                                                 .ConfigureAwait(false);

            await groupController.ImportMachinesAsync(selectedMachines, StateEventAggregator.Default, cancellationToken)
                                 .ConfigureAwait(false);
        }

        /// <summary>
        /// The servers task is handed to the controller without being awaited here, together with
        /// the cached images, so this method does not wait for the server list to finish loading.
        /// </summary>
        internal static async Task AddToExistingMachineGroupAsync(Task<IReadOnlyList<VirtualServer>> selectedServers, IReadOnlyCollection<CachedVirtualMachine> selectedImages, MachineGroupSummaryItem group, System.Threading.CancellationToken cancellationToken = default)
        {
            // connect to the grouop and add the machines
            var groupController = await CreateMachineGroupControllerAsync(group, cancellationToken)
                                                 .ConfigureAwait(false);

            await groupController.ImportMachinesAsync(selectedServers, selectedImages, true, StateEventAggregator.Default, cancellationToken)
                                 .ConfigureAwait(false);
        }

        /// <summary>
        /// Windows counterpart of the Linux flow above, with the same prompt, cancel-returns-null
        /// and Notify order. The policy lookup uses CancellationToken.None, so this path cannot be
        /// cancelled.
        /// </summary>
        internal static async Task<PatchGroupItem> AddToExistingWindowsPatchGroupAsync(IWin32Window owner, IReadOnlyCollection<BusinessObjects.Patch.PatchBase> selectedPatches, PatchGroupItem patchGroup)
        {
            var promptReply = Data.Protect.Policies.PolicyComponentSaveOption.None;

            var affectedPolicies = await MELRERO.UI.Controllers.Patches.PatchGroupController
                                            .FindRelatedPoliciesAsync(patchGroup.Id, System.Threading.CancellationToken.None)
                                            .ConfigureAwait(true);
            if (affectedPolicies.Count > 0)
            {
                promptReply = UserPrompt.PolicyEntitySaveDecision(owner, FormResources.PatchGroupText, MELRERO.UI.Controllers.Configuration.PropertiesController.GetApplicationName(), affectedPolicies);
                if (promptReply == Data.Protect.Policies.PolicyComponentSaveOption.None)
                {
                    return null;
                }
            }

            await PatchGroups.PatchGroupPresenter.ImportPatchesAsync(owner, patchGroup, selectedPatches, true)
                                                            .ConfigureAwait(true);

            PolicyChangePresenter.Notify(affectedPolicies, promptReply);

            return patchGroup;
        }

        /// <summary>
        /// Adds a machine to the test machine group.
        /// </summary>
        /// <param name="selectedMachines">Machines to add into the test machine group.</param>
        internal static async Task AddToTestMachinesAsync(IReadOnlyCollection<Machine> selectedMachines, System.Threading.CancellationToken cancellationToken = default)
        {
            // The testing group is opened from a ManagedGroupDefault value and not from a group
            // name, with no credential or token. Only the import receives cancellationToken.
            var groupController = await MELRERO.UI.Controllers.Machines.MachineGroupController
                                          .CreateAsync(MELRERO.Data.Protect.Machines.ManagedGroupDefault.TestingGroup)
                                          .ConfigureAwait(true);

            await groupController.ImportMachinesAsync(selectedMachines, StateEventAggregator.Default, cancellationToken)
                                 .ConfigureAwait(true);
        }

        /// <summary>
        /// Same flow as the Machine overload, for unscanned machines. Opening the testing group is
        /// not cancellable, and the import is.
        /// </summary>
        internal static async Task AddToTestMachinesAsync(IReadOnlyCollection<UnscannedMachine> selectedMachines, System.Threading.CancellationToken cancellationToken = default)
        {
            var groupController = await MELRERO.UI.Controllers.Machines.MachineGroupController
                                          .CreateAsync(MELRERO.Data.Protect.Machines.ManagedGroupDefault.TestingGroup)
                                          .ConfigureAwait(true);

            await groupController.ImportMachinesAsync(selectedMachines, StateEventAggregator.Default, cancellationToken)
                                 .ConfigureAwait(true);
        }

        /// <summary>
        /// Same testing-group flow for virtual servers and cached images. The servers task is
        /// passed through without being awaited here.
        /// </summary>
        internal static async Task AddToTestMachinesAsync(Task<IReadOnlyList<VirtualServer>> selectedServers, IReadOnlyCollection<CachedVirtualMachine> selectedImages, System.Threading.CancellationToken cancellationToken = default)
        {
            var groupController = await MELRERO.UI.Controllers.Machines.MachineGroupController
                                          .CreateAsync(MELRERO.Data.Protect.Machines.ManagedGroupDefault.TestingGroup)
                                          .ConfigureAwait(true);

            await groupController.ImportMachinesAsync(selectedServers, selectedImages, true, StateEventAggregator.Default, cancellationToken)
                                 .ConfigureAwait(true);
        }

        /// <summary>
        /// Fills a DevExpress sub-menu with service packs that could be installed over what is
        /// already present. Installed related patches are those whose ScanState is not Uninstalled.
        /// The highest installed ordinal picks the base patch, and the highest ordinal among all
        /// related patches is sent to the repository query. Example: ordinals 1 and 2 installed and
        /// 3 uninstalled give maxInstalledOrdinal 2 and maxDetectedOrdinal 3; the ordinal-2 patch
        /// becomes the base, and its product name, service pack name and 3 are queried. The results
        /// are shown in ascending Ordinal order.
        /// </summary>
        internal static async Task BuildDynamicServicePackMenuAsync(IReadOnlyList<DetectedPatchDetailComposite> relatedPatches, DevExpress.XtraBars.BarManager bm, DevExpress.XtraBars.BarSubItem root, DevExpress.XtraBars.ItemClickEventHandler deploySpecificServicePackHandler, System.Threading.CancellationToken cancellationToken)
        {
            // An empty input returns without calling BuildDynamicDropDown at all. The later empty
            // cases do call it, passing an empty array.
            if (relatedPatches.Count == 0)
            {
                return;
            }

            DetectedPatchDetailComposite baseServicePackPatch = null;
            int? maxDetectedOrdinal = null;
            var installedServicePacks = relatedPatches.Where(p => p.Patch.ScanState != MELRERO.Data.Protect.Patches.ItemType.Uninstalled).ToArray();
            if (installedServicePacks.Length != 0)
            {
                // Null ordinals count as int.MinValue here. If every installed patch has a null
                // ordinal the maximum is int.MinValue; no nullable ordinal compares equal to it,
                // so the base stays null and an empty drop-down is built.
                var maxInstalledOrdinal = installedServicePacks.Max(relatedProductPatch => relatedProductPatch.Patch.ServicePackOrdinal ?? int.MinValue);
                // The nullable Max ignores null ordinals and gives null only when every related
                // patch has none.
                maxDetectedOrdinal = relatedPatches.Max(relatedPatch => relatedPatch.Patch.ServicePackOrdinal);
                // With several patches sharing the maximum installed ordinal, the first one in
                // relatedPatches supplies the product and service pack names.
                baseServicePackPatch = relatedPatches.FirstOrDefault(candidatePatch => candidatePatch.Patch.ServicePackOrdinal == maxInstalledOrdinal);
            }

            if (baseServicePackPatch == null)
            {
                // An empty array is passed so the drop-down is built with no entries when nothing
                // is installed or no base patch matched.
                MenuBuilder.BuildDynamicDropDown(Array.Empty<Data.Protect.ServicePacks.InstallableServicePack>(), bm, root, deploySpecificServicePackHandler);
                return;
            }

            // The repository lookup runs inside RunOnDefaultAsync with the same token.
            // ConfigureAwait(true) returns to the caller's context before the DevExpress menu is
            // built.
            var potentialUpgradeServicePacks = await MELRERO.BusinessObjects.ThreadingExtensions.RunOnDefaultAsync(() => Data.RepositoryFactory.Current.CreateInstance<MELRERO.Data.Protect.ServicePacks.IInstallableServicePackRepository>().FindAsync(baseServicePackPatch.ProductName, baseServicePackPatch.ServicePackName, maxDetectedOrdinal, cancellationToken), cancellationToken)
                                                   .ConfigureAwait(true);

            if (potentialUpgradeServicePacks.Count == 0)
            {
                MenuBuilder.BuildDynamicDropDown(Array.Empty<Data.Protect.ServicePacks.InstallableServicePack>(), bm, root, deploySpecificServicePackHandler);
                return;
            }

            // The ascending sort puts the lowest available ordinal first in the menu.
            MenuBuilder.BuildDynamicDropDown(potentialUpgradeServicePacks.OrderBy(sp => sp.Ordinal)
                                                                         .ToArray(), bm, root, deploySpecificServicePackHandler);
        }

        /// <summary>
        /// Builds the agentless operation for the chosen machines and power state template, and
        /// locks it to that operation type before showing the wizard. The result is whatever the
        /// wizard's prompt returns.
        /// </summary>
        internal async Task<bool> ChangePowerStateAsync(IReadOnlyCollection<Machine> machines, MELRERO.UI.Controllers.Power.PowerStateTemplateItem powerStateTemplate, System.Threading.CancellationToken cancellationToken)
        {
            var wizard = new Workflow.OperationWizard(_view.FindForm());
            var task = await MELRERO.UI.Controllers.Scheduling.AgentlessOperationFactory.CreateAsync(machines, powerStateTemplate).ConfigureAwait(true);
            task.RestrictOperationToCurrentType = true;
            return await wizard.PromptAsync(task, cancellationToken)
                               .ConfigureAwait(true);
        }


        /// <summary>
        /// Exactly one machine is accepted. Zero or two or more are logged as a warning and nothing
        /// is published. The actual connection is left to whoever handles MachineActionMessage with
        /// RemoteDesktop.
        /// </summary>
        internal static void ConnectViaRemoteDesktop([NotNull]IReadOnlyCollection<Machine> machines)
        {
            Argument.NotNull(machines, nameof(machines));

            if (machines.Count != 1)
            {
                Trace.Out().Warning("May only connect to one machine at a time");
                return;
            }

            StateEventAggregator.Publish(new MachineActionMessage(machines, MachineAction.RemoteDesktop));
        }

        /// <summary>
        /// Writes a CSV download package for detected patches. PromptForExportFilename checks
        /// public availability and asks for a path. Patches are then mapped to download information
        /// and de-duplicated, and one VendorUri,LocalFileName row per file is written with
        /// invariant culture. Only InvalidOperationException and IOException from the writing block
        /// are logged and shown to the user; other exceptions, including any from the mapping step,
        /// propagate to the caller.
        /// </summary>
        internal static async Task CreateDownloadPackageAsync(IWin32Window owner, IReadOnlyCollection<DetectedPatchDetailComposite> patches)
        {
            string fileName;
            // Returns early when nothing is publicly downloadable (that message is shown inside
            // the helper) or when the save dialog yields no file name.
            if (!PromptForExportFilename(owner, patches, out fileName))
            {
                return;
            }

            // The count checked below is taken after DeDupe, so a selection that maps only to
            // duplicates of one file writes a single row.
            var downloadablePatches = MELRERO.Protect.Forms.Download.PatchDownloadPresenter.DeDupe(await PatchMapper.SelectPatchDownloadInformationAsync(patches, System.Threading.CancellationToken.None)
                                                                      .ConfigureAwait(true));

            if (downloadablePatches.Count == 0)
            {
                UI.UserControls.STMessageBox.ShowInformation(owner, FormResources.DownloadSelectedFiles, FormResources.NoPatchesAreDownloadable);
                return;
            }

            try
            {
                // The using block disposes the wait cursor on both normal exit and exceptions,
                // before the catch blocks show any message box.
                using (new UI.UserControls.WaitCursor())
                {
                    var sb = new System.Text.StringBuilder();
                    foreach (var downloadablePatch in downloadablePatches)
                    {
                        sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0},{1}", downloadablePatch.VendorUri, downloadablePatch.LocalFileName)
                          .AppendLine();
                    }

                    // WriteAllText creates the file or overwrites an existing one at the path
                    // chosen in the save dialog.
                    System.IO.File.WriteAllText(fileName, sb.ToString());
                }
            }
            catch (InvalidOperationException invalidOperationException)
            {
                Trace.Out().Error(invalidOperationException);
                UI.UserControls.STMessageBox.Show(owner, FormResources.ExportErrorCreatingFile, FormResources.ExportErrorCaption);
            }
            catch (System.IO.IOException ioException)
            {
                Trace.Out().Error(ioException);
                UI.UserControls.STMessageBox.Show(owner, FormResources.ExportErrorWritingFile, FormResources.ExportErrorCaption);
            }
        }

        /// <summary>
        /// Same CSV export built from PatchComposite items. The second column comes from
        /// CalvavexFileName.
        /// </summary>
        internal static async Task CreateDownloadPackageAsync(IWin32Window owner, IReadOnlyCollection<PatchComposite> patches)
        {
            string fileName;
            if (!PromptForExportFilename(owner, patches, out fileName))
            {
                return;
            }

            // Files come from PatchViewStatePresenter. Unlike the detected-patch overload, no
            // DeDupe step is applied before the empty check.
            var engineFiles = await PatchViewStatePresenter.BuildDownloadableFilesAsync(patches)
                                                     .ConfigureAwait(true);

            if (engineFiles.Count == 0)
            {
                UI.UserControls.STMessageBox.ShowInformation(owner, FormResources.DownloadSelectedFiles, FormResources.NoPatchesAreDownloadable);
                return;
            }

            try
            {
                using (new UI.UserControls.WaitCursor())
                {
                    var sb = new System.Text.StringBuilder();
                    foreach (var engineFile in engineFiles)
                    {
                        sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0},{1}", engineFile.VendorUri, engineFile.CalvavexFileName)
                          .AppendLine();
                    }

                    System.IO.File.WriteAllText(fileName, sb.ToString());
                }
            }
            catch (InvalidOperationException invalidOperationException)
            {
                Trace.Out().Error(invalidOperationException);
                UI.UserControls.STMessageBox.Show(owner, FormResources.ExportErrorCreatingFile, FormResources.ExportErrorCaption);
            }
            catch (System.IO.IOException ioException)
            {
                Trace.Out().Error(ioException);
                UI.UserControls.STMessageBox.Show(owner, FormResources.ExportErrorWritingFile, FormResources.ExportErrorCaption);
            }
        }
        /// <summary>
        /// Pass-through to the Linux patch group presenter; the returned task is the presenter's
        /// own.
        /// </summary>
        internal static Task<MELRERO.Data.Protect.Nix.PatchGroup> CreateLinuxPatchGroupAsync(IWin32Window owner, IReadOnlyCollection<Guid> patchIds, Core.Messaging.IEventAggregator eventAggregator, System.Threading.CancellationToken cancellationToken)
        {
            return PatchGroups.NixPatchGroupPresenter.CreatePatchGroupAsync(owner, patchIds, eventAggregator, cancellationToken);
        }
        /// <summary>
        /// Static overload for virtual servers and images. It publishes a MachineGroups refresh
        /// only when the create prompt returns true, that is, when the user saved the group.
        /// </summary>
        internal static async Task CreateMachineGroupAsync(IWin32Window owner, Task<IReadOnlyList<VirtualServer>> servers, IReadOnlyCollection<CachedVirtualMachine> machines, System.Threading.CancellationToken cancellationToken = default)
        {
            if (await PromptUserToCreateMachineGroupAsync(owner, servers, machines, cancellationToken).ConfigureAwait(true))
                StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.MachineGroups));
        }
        /// <summary>
        /// Instance overload for unscanned machines. The refresh is published only after a saved
        /// group and with a view present.
        /// </summary>
        internal async Task CreateMachineGroupAsync(IWin32Window owner, IReadOnlyCollection<UnscannedMachine> selectedMachines, System.Threading.CancellationToken cancellationToken)
        {
            if (await PromptUserToCreateMachineGroupAsync(owner, selectedMachines, cancellationToken).ConfigureAwait(true) &&
                _view is not null)
            {
                StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.MachineGroups));
            }
        }

        /// <summary>
        /// Same as the unscanned overload, for fully known machines.
        /// </summary>
        internal async Task CreateMachineGroupAsync(IWin32Window owner, IReadOnlyCollection<Machine> selectedMachines, System.Threading.CancellationToken cancellationToken)
        {
            if (await PromptUserToCreateMachineGroupAsync(owner, selectedMachines, cancellationToken)
                      .ConfigureAwait(false) &&
                _view is not null)
            {
                StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.MachineGroups));
            }
        }
        /// <summary>
        /// Pass-through to the Windows patch group presenter.
        /// </summary>
        internal static Task<Data.Protect.Patches.PatchGroupDetail> CreateWindowsPatchGroupAsync(IWin32Window owner, IReadOnlyCollection<BusinessObjects.Patch.PatchBase> selectedPatches)
        {
            return PatchGroups.PatchGroupPresenter.CreatePatchGroupAsync(owner, selectedPatches);
        }
        /// <summary>
        /// Deletes downloaded files for patch composites once the user confirms. All supported
        /// content languages are loaded first and given to PatchDeleteController, which deletes
        /// against the cached DownloadPath. Declining the prompt does nothing.
        /// </summary>
        internal static async Task DeletePatchesAsync(IWin32Window owner, IReadOnlyCollection<PatchComposite> patches)
        {
            if (UserPrompt.DeleteDownloadedPatches(owner, patches))
            {
                using (new UI.UserControls.WaitCursor())
                {
                    var allCultures = await MELRERO.CatalogData.CatalogDataController.SelectAllSupportedLanguagesAsync(StateEventAggregator.Default, System.Threading.CancellationToken.None)
                                                                        .ConfigureAwait(false);
                    await new MELRERO.UI.Controllers.Patches.PatchDeleteController(PatchMapper.SelectPatchDownloadInformation(patches), allCultures)
                        .ExecuteAsync(DownloadPath)
                        .ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Instance variant for detected patches. The view is the prompt owner, and download
        /// information is mapped asynchronously before the delete controller is built.
        /// </summary>
        internal async Task DeletePatchesAsync(IReadOnlyCollection<DetectedPatchDetailComposite> patches)
        {
            if (!UserPrompt.DeleteDownloadedPatches(_view, patches))
            {
                return;
            }
            using (new UI.UserControls.WaitCursor())
            {
                var allCultures = await MELRERO.CatalogData.CatalogDataController.SelectAllSupportedLanguagesAsync(StateEventAggregator.Default, System.Threading.CancellationToken.None)
                                                                      .ConfigureAwait(false);
                await new MELRERO.UI.Controllers.Patches.PatchDeleteController(await PatchMapper.SelectPatchDownloadInformationAsync(patches, System.Threading.CancellationToken.None)
                                                                        .ConfigureAwait(true), allCultures)
                    .ExecuteAsync(DownloadPath)
                    .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Forwards to the smart filter presenter, so it is meant to be used only before Dispose.
        /// </summary>
        internal Task DeleteSmartFilterPromptAsync(IWin32Window owner, SmartFilter.ISearchBar searchBar, System.Threading.CancellationToken cancellationToken)
        {
            return _smartFilterPresenter.DeleteSmartFilterPromptAsync(owner, searchBar, cancellationToken);
        }

        /// <summary>
        /// Creates a fresh deploy presenter owned by the view's form for each call. This overload
        /// passes no scan id.
        /// </summary>
        internal Task DeployAllMissingPatchesAsync(IReadOnlyCollection<Machine> machines)
        {
            var presenter = new Deploy.PatchDeployPresenter(_view.FindForm(), StateEventAggregator.Default);
            return presenter.DeployAllMissingAsync(machines);
        }

        /// <summary>
        /// Same as above but scoped to the given scan id.
        /// </summary>
        internal Task DeployAllMissingPatchesAsync(IReadOnlyCollection<Machine> machines, int scanId)
        {
            var presenter = new Deploy.PatchDeployPresenter(_view.FindForm(), StateEventAggregator.Default);
            return presenter.DeployAllMissingAsync(machines, scanId);
        }

        /// <summary>
        /// The scan id is set both on the deploy request and as the separate argument to
        /// DeploySelectedAsync, and the settings are a newly constructed DeploymentSettings.
        /// </summary>
        internal Task DeployPatchesAsync(IReadOnlyCollection<DetectedPatchDetailComposite> selectedPatches,
            IReadOnlyCollection<Machine> selectedMachines,
            int scanId)
        {
            var deployActionRequest = new Deploy.DeployActionState(selectedMachines, selectedPatches, DownloadPath)
                {ScanId = scanId};
            var deploymentSettings = new UI.Controllers.Deploy.DeploymentSettings();
            var presenter = new Deploy.PatchDeployPresenter(_view.FindForm(), StateEventAggregator.Default);
            return presenter.DeploySelectedAsync(
                deployActionRequest,
                deploymentSettings,
                scanId);
        }

        /// <summary>
        /// Differs from DeployPatchesAsync only in that the request's ScanId is left unset;
        /// originalScanId reaches DeploySelectedAsync alone.
        /// </summary>
        internal Task DeployPatchesWithScanNameAsync(IReadOnlyCollection<DetectedPatchDetailComposite> selectedPatches,
            IReadOnlyCollection<Machine> selectedMachines,
            int originalScanId)
        {
            var deployActionRequest = new Deploy.DeployActionState(selectedMachines, selectedPatches, DownloadPath);
            var deploymentSettings = new UI.Controllers.Deploy.DeploymentSettings();
            var presenter = new Deploy.PatchDeployPresenter(_view.FindForm(), StateEventAggregator.Default);
            return presenter.DeploySelectedAsync(
                deployActionRequest,
                deploymentSettings,
                originalScanId);
        }
        /// <summary>
        /// Deploys a service pack level. Nothing happens unless IsDeploymentAllowed passes for the
        /// view's form. The Windows patch catalog is loaded and the target product is found by
        /// name, then the deployable service pack is selected by ordinal. A null Ordinal becomes 0
        /// through GetValueOrDefault. The request carries the single service pack, the ServicePack
        /// deploy set and the product-level details. Only exceptions from the deployment itself are
        /// caught and published as a DelegatedExceptionMessage; failures during the catalog lookup
        /// propagate.
        /// </summary>
        internal async Task DeployProductLevelAsync(DetectedPatchDetailComposite servicePack, IReadOnlyCollection<Machine> selectedMachines, int scanId, string servicePackName, Data.Protect.ServicePacks.InstallableServicePack targetProductLevel)
        {
            if (!UserPrompt.IsDeploymentAllowed(_view.FindForm()))
            {
                return;
            }

            var catalog     = await MELRERO.CatalogData.CatalogDataController.FindWindowsPatchCatalogAsync(StateEventAggregator.Default, System.Threading.CancellationToken.None)
                                                                   .ConfigureAwait(true);
            var serviceDown = MELRERO.Data.CatalogData.WindowsPatchCatalogExtensions.FindProduct(catalog, targetProductLevel.ProductName)
                                                                      .SelectDeployableServicePack(catalog.Deployment, targetProductLevel.Ordinal.GetValueOrDefault());
            var presenter = new Deploy.PatchDeployPresenter(_view.FindForm(), StateEventAggregator.Default);
            var request   = new Deploy.DeployActionState(selectedMachines, new[] {servicePack}, DownloadPath, UI.Controllers.Deploy.DeploySet.ServicePack)
            {
                ScanId = scanId,
                ProductLevelPatchProductId = targetProductLevel.PatchProductLinkId,
                ProductLevelName = servicePackName,
                ProductLevelDownload = serviceDown
            };

            try
            {
                await presenter.DeployProductLevelAsync(request, System.Threading.CancellationToken.None)
                               .ConfigureAwait(true);
            }
            catch (Exception exception)
            {
                StateEventAggregator.Publish(new BusinessObjects.DelegatedExceptionMessage(exception));
            }
        }

        internal static async Task DownloadSelectedAsync(IWin32Window owner, IReadOnlyCollection<DetectedPatchDetailComposite> detected)
        {
            // do not show the air gap download when the patch is not available
            if (detected.Any(patch => patch.IsAvailableForPublicDownload) == false)
            {
                UI.UserControls.STMessageBox.ShowInformation(owner, FormResources.DownloadSelectedFiles, FormResources.NoPatchesAreDownloadable);
                return;
            }

            // Reads the download path directly from the options controller rather than using the
            // cached DownloadPath.
            var fileDownloadPath = MELRERO.UI.Controllers.Configuration.ConsoleOptionsController.FindLocalDownloadPath();

            var selectedPatches = await PatchMapper.SelectPatchDownloadInformationAsync(detected, System.Threading.CancellationToken.None)
                                             .ConfigureAwait(true);

            // An empty culture array is passed to the download presenter.
            await Forms.Download.AsyncDownloadPresenter.DownloadAsync(owner, selectedPatches, fileDownloadPath, Array.Empty<MELRERO.Data.CatalogData.ContentCultureInfo>())
                                    .ConfigureAwait(true);
        }

        /// <summary>
        /// Opens an input box pre-filled with the first non-blank comment in the selection. For
        /// example, comments null, a blank string and "Reviewed" pre-fill "Reviewed", and no
        /// non-blank comment pre-fills null. Cancel returns false and changes nothing. Otherwise
        /// the text is applied to every selected patch and true is returned once it has been
        /// stored.
        /// </summary>
        internal async Task<bool> EditCommentsAsync(IReadOnlyCollection<DetectedPatchDetailComposite> selectedPatches)
        {
            var populatedComment = selectedPatches
                                   .Where(c => !string.IsNullOrWhiteSpace(c.UserComment))
                                   .Select(c => c.UserComment).FirstOrDefault();

            var result = UI.UserControls.InputBox.ShowDialog(_view.FindForm(), FormResources.EnterPatchCommentPrompt, FormResources.AddEditCommentTitle, populatedComment);
            if (result.Canceled)
            {
                return false;
            }

            await SetCommentsAsync(selectedPatches, result.UserText).ConfigureAwait(true);
            return true;
        }

        /// <summary>
        /// Deployment options are loaded only for their SchedulerPort, which the machine properties
        /// dialog needs.
        /// </summary>
        internal static async Task EditMachinePropertiesAsync(IWin32Window owner, IReadOnlyCollection<Machine> machines)
        {
            var deploymentOptions = await ConsoleOptionsController.LoadDeploymentOptionsAsync()
                                                                  .ConfigureAwait(true);

            await MachineProperties
                .MachinePropertiesPresenter.EditMachinePropertiesAsync(owner, machines, deploymentOptions.SchedulerPort)
                .ConfigureAwait(true);
        }

        /// <summary>
        /// Uses the view's form as owner and delegates to the overload below.
        /// </summary>
        internal void EditSmartFilter(MELRERO.Data.Protect.SmartFilters.SmartFilterGroup group,
            SmartFilter.ISearchBar searchBar, SmartFilter.FilterBuilderMode mode, IReadOnlyCollection<UI.UserControls.ColumnDescriptor> columns)
        {
            EditSmartFilter(_view.FindForm(), group, searchBar, mode, columns);
        }

        /// <summary>
        /// The FilterBuilder is disposed when the using block ends. Any dialog result other than
        /// Cancel sets the edited group as current first and then notifies the search bar, so
        /// listeners see the new current filter.
        /// </summary>
        internal void EditSmartFilter(IWin32Window owner, MELRERO.Data.Protect.SmartFilters.SmartFilterGroup group,
            SmartFilter.ISearchBar searchBar, SmartFilter.FilterBuilderMode mode, IReadOnlyCollection<UI.UserControls.ColumnDescriptor> columns)
        {
            using (var filterBuilder = new SmartFilter.FilterBuilder(group, SavedFilters, mode, columns))
            {
                if (filterBuilder.ShowDialog(owner) != DialogResult.Cancel)
                {
                    SetCurrentSmartFilter(filterBuilder.Group);
                    NotifySmartFiltersChanged(filterBuilder.Group, searchBar);
                }
            }
        }

        internal static Task<IReadOnlyList<MELRERO.UI.Controllers.Nix.PatchGroupItem>> FindLinuxPatchGroupsAsync()
        {
            return MELRERO.UI.Controllers.Nix.PatchGroupController.FindAllAsync();
        }

        internal static Task<PatchComposite> FindPatchCompositeAsync(MELRERO.Data.Protect.Patches.DetectedPatchDetail detectedPatchDetail)
        {
            return PatchMapper.CreatePatchCompositeAsync(detectedPatchDetail, DownloadPath, StateEventAggregator.Default, System.Threading.CancellationToken.None);
        }

        internal static Task<IReadOnlyList<PolicyItem>> FindPolicyItemsAsync()
        {
            return MELRERO.UI.Controllers.PolicyController.FindPolicyItemsAsync();
        }

        /// <summary>
        /// The token is passed through to the controller, and the default value means no
        /// cancellation.
        /// </summary>
        internal static Task<IReadOnlyList<MachineGroupSummaryItem>> FindUserCreatedMachineGroupsAsync(System.Threading.CancellationToken cancellationToken = default)
        {
            return MachineGroupController.FindUserCreatedMachineGroupsAsync(cancellationToken);
        }

        internal static Task<IReadOnlyList<PatchGroupItem>> FindWindowsPatchGroupsAsync()
        {
            return MELRERO.UI.Controllers.Patches.PatchGroupController.FindAllSummariesAsync();
        }
        /// <summary>
        /// Extracts the policy attached to a clicked DevExpress menu item. Both a sender that is
        /// not a BarItem and a BarItem whose Tag is not a PolicyItem end in
        /// InvalidOperationException, so a missing policy is never returned as null.
        /// </summary>
        internal static MELRERO.Data.Protect.Policies.Policy GetPolicyFromMenuClick(object sender)
        {
            PolicyItem policyItem = null;

            var barItem = sender as DevExpress.XtraBars.BarItem;
            if (barItem != null)
            {
                // this method takes advantage of the fact that DevExpress uses Tag for reference types
                policyItem = barItem.Tag as PolicyItem;
            }

            if (policyItem == null)
            {
                throw new InvalidOperationException("No policy assigned to menu item");
            }

            return policyItem.Policy;
        }

        /// <summary>Convenience method to avoid a long method name.</summary>
        internal static Task<IReadOnlyList<MELRERO.UI.Controllers.Scans.AssetScanTemplateItem>> GetUserAssetScanTemplatesAsync(System.Threading.CancellationToken cancellationToken)
        {
            return MELRERO.UI.Controllers.Scans.AssetScanTemplateController.FindUserScanTemplatesAsync(cancellationToken);
        }

        /// <summary>Convenience method to avoid a long method name.</summary>
        internal static Task<IReadOnlyList<MELRERO.UI.Controllers.Scans.PatchScanTemplateItem>> GetUserPatchScanTemplatesAsync(System.Threading.CancellationToken cancellationToken)
        {
            return MELRERO.UI.Controllers.Scans.PatchScanTemplateController.FindUserScanTemplatesAsync(cancellationToken);
        }
        /// <summary>
        /// Pass-through to the power template controller, with the caller's token.
        /// </summary>
        internal static Task<IReadOnlyList<MELRERO.UI.Controllers.Power.PowerStateTemplateItem>> GetUserPowerStateTemplatesAsync(System.Threading.CancellationToken cancellationToken)
        {
            return MELRERO.UI.Controllers.Power.PowerTemplateController.SelectUserPowerStateTemplatesAsync(cancellationToken);
        }

        /// <summary>
        /// Static forward to SmartFilterPresenter, so it needs no instance and works after
        /// disposal.
        /// </summary>
        internal static void NotifySmartFiltersChanged(MELRERO.Data.Protect.SmartFilters.SmartFilterGroup group, SmartFilter.ISearchBar searchBar)
        {
            SmartFilterPresenter.NotifySmartFiltersChanged(group, searchBar);
        }

        /// <summary>
        /// A null or empty list shows an error box. Otherwise up to 6 URLs open directly. From 7
        /// upward they open only if IgnoreBrowserOpenWarning is set or the user confirms. Because
        /// || short-circuits, the confirmation prompt is never shown when the count is 6 or less or
        /// the setting is on. Example: 7 URLs with the setting off prompt once; answering no opens
        /// nothing.
        /// </summary>
        internal static async Task OpenPatchBulletinUrlAsync(IWin32Window owner, IReadOnlyCollection<Uri> selectedBulletinUris)
        {
            if (selectedBulletinUris is null || selectedBulletinUris.IsEmpty())
            {
                UI.UserControls.STMessageBox.ShowError(owner, FormResources.NoBulletinPages, FormResources.OpenBulletins);
                return;
            }

            // over 6 (7 or more) prompt
            var launchConfirmed = selectedBulletinUris.Count <= 6 || MELRERO.UI.Controllers.Configuration.Protect.IgnoreBrowserOpenWarning ||UserPrompt.OpenBulletins(owner, selectedBulletinUris.Count);

            if (launchConfirmed)
            {
                Trace.Out().Information("Opening {0} bulletins", selectedBulletinUris.Count);
                await MELRERO.BusinessObjects.ProcessUtilities.OpenUrlsAsync(selectedBulletinUris, StateEventAggregator.Default)
                        .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Same threshold and flow as the bulletin method, for end-of-life pages, with their own
        /// messages and prompt.
        /// </summary>
        internal static async Task OpenPatchEndOfLifeUrlAsync(IWin32Window owner, IReadOnlyCollection<Uri> selectedEndOfLifeLocations)
        {
            if (selectedEndOfLifeLocations is null || selectedEndOfLifeLocations.IsEmpty())
            {
                UI.UserControls.STMessageBox.ShowError(owner, FormResources.NoEndOfLifePages, FormResources.OpenEndOfLifeInformation);
                return;
            }

            // over 6 (7 or more) prompt
            var launchConfirmed = selectedEndOfLifeLocations.Count <= 6 || MELRERO.UI.Controllers.Configuration.Protect.IgnoreBrowserOpenWarning || UserPrompt.OpenEOL(owner, selectedEndOfLifeLocations.Count);

            if (launchConfirmed)
            {
                Trace.Out().Information("Opening {0} EOL pages", selectedEndOfLifeLocations.Count);
                await MELRERO.BusinessObjects.ProcessUtilities.OpenUrlsAsync(selectedEndOfLifeLocations, StateEventAggregator.Default)
                        .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// The same single-machine rule as ConnectViaRemoteDesktop, publishing a PowerShell action.
        /// Unlike that method there is no Argument.NotNull call; null safety rests on the [NotNull]
        /// annotation alone.
        /// </summary>
        internal static void OpenPowerShellPrompt([NotNull]IReadOnlyCollection<Machine> machines)
        {
            if (machines.Count != 1)
            {
                Trace.Out().Warning("May only connect to one machine at a time");
                return;
            }

            StateEventAggregator.Publish(new MachineActionMessage(machines, MachineAction.PowerShell));
        }

        /// <summary>
        /// A group is created from the servers and images before the dialog is shown. Its name is
        /// cleared and the create-or-edit dialog opens. A null dialog result means the user
        /// cancelled: the group is removed and false is returned. Otherwise the edited group is
        /// saved under the current credential owner context and true is returned. Callers use that
        /// result to decide whether to publish a refresh.
        /// </summary>
        internal static async Task<bool> PromptUserToCreateMachineGroupAsync(
            IWin32Window owner, Task<IReadOnlyList<VirtualServer>> servers, IReadOnlyCollection<CachedVirtualMachine> images,
            System.Threading.CancellationToken cancellationToken)
        {
            var newGroup = await MachineGroupController.CreateGroupAsync(servers, images, StateEventAggregator.Default, cancellationToken)
                                   .ConfigureAwait(true);
            // Clearing the name leaves the group unnamed when the dialog opens, so whatever name
            // it gets is the one entered there.
            newGroup.ClearName();
            var done = await MachineGroup.MachineGroupPresenter.PromptUserToCreateOrEditGroupAsync(owner, newGroup)
                                  .ConfigureAwait(true);

            if (done == null)
            {
                // Remove the temporary imported group:
                await MachineGroupController.RemoveAsync(newGroup)
                                      .ConfigureAwait(true);
                return false;
            }

            // machines could have been deleted, do not add them just save what's left
            await done.SaveAsync(MELRERO.BusinessObjects.Security.CredentialOwnerContext.GetCurrent(), cancellationToken)
                      .ConfigureAwait(true);
            return true;
        }

        /// <summary>
        /// Same create, prompt, remove-on-cancel and save-on-confirm flow, starting from a
        /// temporary group built from unscanned machines.
        /// </summary>
        internal static async Task<bool> PromptUserToCreateMachineGroupAsync(IWin32Window owner, IReadOnlyCollection<UnscannedMachine> selectedMachines, System.Threading.CancellationToken cancellationToken)
        {
            var newGroup = await MachineGroupController.CreateTemporaryGroupAsync(selectedMachines, cancellationToken)
                                   .ConfigureAwait(true);
            newGroup.ClearName();

            var done = await MachineGroup.MachineGroupPresenter.PromptUserToCreateOrEditGroupAsync(owner, newGroup)
                                  .ConfigureAwait(true);

            if (done == null)
            {
                // Remove the temporary imported group:
                await MachineGroupController.RemoveAsync(newGroup)
                                      .ConfigureAwait(true);
                return false;
            }

            // machines could have been deleted, do not add them just save what's left
            await done.SaveAsync(MELRERO.BusinessObjects.Security.CredentialOwnerContext.GetCurrent(), cancellationToken)
                      .ConfigureAwait(true);

            return true;
        }

        /// <summary>
        /// Same flow for fully known machines. The token is passed to group creation, but the final
        /// save uses CancellationToken.None, so once the dialog is confirmed the save is not
        /// cancelled by the caller.
        /// </summary>
        internal static async Task<bool> PromptUserToCreateMachineGroupAsync(IWin32Window owner, IReadOnlyCollection<Machine> selectedMachines, System.Threading.CancellationToken cancellationToken)
        {
            var newGroup = await MachineGroupController.CreateTemporaryGroupAsync(selectedMachines, null, cancellationToken)
                                   .ConfigureAwait(true);
            newGroup.ClearName();

            var done = await MachineGroup.MachineGroupPresenter.PromptUserToCreateOrEditGroupAsync(owner, newGroup)
                                  .ConfigureAwait(true);
            if (done == null)
            {
                // Remove the temporary imported group:
                await MachineGroupController.RemoveAsync(newGroup)
                                      .ConfigureAwait(true);
                return false;
            }

            // machines could have been deleted, do not add them just save what's left
            await done.SaveAsync(MELRERO.BusinessObjects.Security.CredentialOwnerContext.GetCurrent(), System.Threading.CancellationToken.None)
                      .ConfigureAwait(true);

            return true;
        }

        /// <summary>
        /// Reloads the filters through the smart filter presenter with no group and the
        /// SaveSmartFilter operation.
        /// </summary>
        internal Task ReloadSmartFiltersAsync(SmartFilter.ISearchBar searchBar)
        {
            return _smartFilterPresenter.RefreshSmartFiltersAsync(null, searchBar, Operation.SaveSmartFilter);
        }

        /// <summary>
        /// Publishes a Reboot action without a null or count check.
        /// </summary>
        internal static void RestartNow(IReadOnlyCollection<Machine> machines)
        {
            StateEventAggregator.Publish(new MachineActionMessage(machines, MachineAction.Reboot));
        }

        /// <summary>
        /// Publishes a Script action for any number of machines.
        /// </summary>
        internal static void RunScript(IReadOnlyCollection<Machine> machines)
        {
            StateEventAggregator.Publish(new MachineActionMessage(machines, MachineAction.Script));
        }

        /// <summary>
        /// The wizard is owned by the form found through FindNearestForm, and the asset scan is
        /// started from the given template.
        /// </summary>
        internal Task ScanAssetsAsync(IReadOnlyCollection<Machine> machines, MELRERO.Data.Protect.Scans.IScannerInput scanTemplate, System.Threading.CancellationToken cancellationToken)
        {
            var wizard = new Workflow.OperationWizard(_view.FindNearestForm());
            return wizard.PromptAssetAsync(machines, scanTemplate, cancellationToken);
        }

        internal Task ScanPatchAsync(IReadOnlyCollection<Machine> machines, MELRERO.Data.Protect.Scans.IScannerInput scanTemplate, System.Threading.CancellationToken cancellationToken)
        {
            // Same wizard setup as the asset scan, but starting a patch scan for scanned machines.
            var wizard = new Workflow.OperationWizard(UI.UserControls.ControlExtensions.FindNearestForm(_view));
            return wizard.PromptPatchAsync(machines, scanTemplate, cancellationToken);
        }

        internal Task ScanPatchAsync(IReadOnlyCollection<UnscannedMachine> machines, MELRERO.Data.Protect.Scans.IScannerInput scanTemplate, System.Threading.CancellationToken cancellationToken)
        {
            var wizard = new Workflow.OperationWizard(UI.UserControls.ControlExtensions.FindNearestForm(_view));
            // Patch scan overload for unscanned machines.
            return wizard.PromptPatchAsync(machines, scanTemplate, cancellationToken);
        }

        /// <summary>
        /// Publishes a Battery action without a null check.
        /// </summary>
        internal static void ScanPowerStatus(IReadOnlyCollection<Machine> machines)
        {
            StateEventAggregator.Publish(new MachineActionMessage(machines, MachineAction.Battery));
        }

        /// <summary>
        /// An empty collection returns a completed task without touching storage. Otherwise the
        /// comment is trimmed, for example "  needs reboot " becomes "needs reboot", assigned to
        /// each non-null composite and stored for their PatchProductIds in one update.
        /// commentedPatches is a lazy query, so it is evaluated in the loop and again when the ids
        /// are selected.
        /// </summary>
        internal static Task SetCommentsAsync(IReadOnlyCollection<PatchComposite> patches, string comment)
        {
            if (patches.IsEmpty())
            {
                return System.Threading.Tasks.Task.CompletedTask;
            }

            var trimmedComment = comment.Trim();
            var commentedPatches = patches.Where(patch => patch != null);
            foreach (var patch in commentedPatches)
            {
                patch.Comment = trimmedComment;
            }

            var patchProductIds = MELRERO.Core.Collections.Generic.IEnumerableExtensions.AsReadOnlyCollection(commentedPatches.Select(patch => patch.Patch.PatchProductId));
            return DetectedPatchesController.UpdateCommentAsync(patchProductIds, trimmedComment, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// Same trim, assign and persist steps for detected patches, setting UserComment rather
        /// than Comment.
        /// </summary>
        internal static Task SetCommentsAsync(IReadOnlyCollection<DetectedPatchDetailComposite> patches, string comment)
        {
            if (patches.IsEmpty())
            {
                return System.Threading.Tasks.Task.CompletedTask;
            }

            var trimmedComment = comment.Trim();
            var commentedPatches = patches.Where(patch => patch != null);
            foreach (var patch in commentedPatches)
            {
                patch.UserComment = trimmedComment;
            }

            var patchProductIds = MELRERO.Core.Collections.Generic.IEnumerableExtensions.AsReadOnlyCollection(commentedPatches.Select(patch => patch.Patch.PatchProductId));
            return DetectedPatchesController.UpdateCommentAsync(patchProductIds, trimmedComment, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// Forwards to the smart filter presenter.
        /// </summary>
        internal void SetCurrentSmartFilter(MELRERO.Data.Protect.SmartFilters.SmartFilterGroup value)
        {
            _smartFilterPresenter.SetCurrentSmartFilter(value);
        }

        /// <summary>
        /// Null returns silently; otherwise a Shutdown action is published.
        /// </summary>
        internal static void ShutdownNow(IReadOnlyCollection<Machine> machines)
        {
            if (machines == null) return;
            StateEventAggregator.Publish(new MachineActionMessage(machines, MachineAction.Shutdown));
        }

        /// <summary>
        /// Null returns silently; otherwise a Deploy action is published.
        /// </summary>
        internal static void TestPatchDeployment(IReadOnlyCollection<Machine> machines)
        {
            if (machines == null) return;
            StateEventAggregator.Publish(new MachineActionMessage(machines, MachineAction.Deploy));
        }

        internal Task UninstallPatchesAsync(IReadOnlyCollection<DetectedPatchDetailComposite> uninstallablePatches,
            IReadOnlyCollection<Machine> selectedMachines)
        {
            // Scan id 0 is used when the caller has none.
            return UninstallPatchesAsync(uninstallablePatches, selectedMachines, 0);
        }

        /// <summary>
        /// When IsDeploymentAllowed fails, a completed task is returned, so the caller cannot tell
        /// a refusal from a finished uninstall. When it passes, only patches that satisfy
        /// IsPatchUninstallable are put into the request, together with the cached DownloadPath and
        /// the scan id.
        /// </summary>
        internal Task UninstallPatchesAsync(IReadOnlyCollection<DetectedPatchDetailComposite> uninstallablePatches,
            IReadOnlyCollection<Machine> selectedMachines, int scanId)
        {
            if (UserPrompt.IsDeploymentAllowed(_view.FindForm()))
            {
                var presenter = new Deploy.PatchDeployPresenter(_view.FindForm(), StateEventAggregator.Default);
                var uninstallable = uninstallablePatches.Where(DetectedPatchDetailComposite.IsPatchUninstallable).ToArray();

                var request   = new Deploy.DeployActionState(selectedMachines, uninstallable, DownloadPath) {ScanId = scanId};
                return presenter.UninstallSelectedAsync(request, System.Threading.CancellationToken.None);
            }

            return System.Threading.Tasks.Task.CompletedTask;
        }

        /// <summary>
        /// Wakes up a list of machines.
        /// </summary>
        /// <param name="machines">Machines to wake up.</param>
        internal Task WakeUpNowAsync(IReadOnlyCollection<Machine> machines, System.Threading.CancellationToken cancellationToken)
        {
            // The wizard is owned by the view's form, and the token is passed to the wake-on-LAN
            // prompt.
            var wizard = new Workflow.OperationWizard(_view.FindForm());
            return wizard.PromptWakeOnLanAsync(machines, cancellationToken);
        }

        /// <summary>
        /// Looks up the default credential first and opens the group by name with it. Both awaits
        /// use ConfigureAwait(false), since neither step touches UI.
        /// </summary>
        private static async Task<MachineGroupController> CreateMachineGroupControllerAsync(MachineGroupSummaryItem group, System.Threading.CancellationToken cancellationToken)
        {
            var cred = await UI.Controllers.Credentials.CredentialController.Create()
                         .FindDefaultCredentialAsync(cancellationToken).ConfigureAwait(false);

            return await MachineGroupController.CreateAsync(group.Name, cred, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Shared by both CSV export overloads; collections of either composite type are accepted
        /// because IReadOnlyCollection is covariant in its element type. fileName is set to empty
        /// first because an out parameter must be assigned on every path. The result is false when
        /// no patch is publicly downloadable, after a message, or when SaveFile gives an empty
        /// name. Only a non-empty name yields true.
        /// </summary>
        private static bool PromptForExportFilename(IWin32Window owner, IReadOnlyCollection<BusinessObjects.Patch.PatchBase> patches, out string fileName)
        {
            fileName = string.Empty;

            // only show patches that would be returned for this request
            if (patches.Any(patch => patch.IsAvailableForPublicDownload) == false)
            {
                UI.UserControls.STMessageBox.ShowInformation(owner, FormResources.DownloadSelectedFiles, FormResources.NoPatchesAreDownloadable);
                return false;
            }

            var filter = UI.UserControls.FileDialogExtensions.GetFilterItem(FormResources.CsvFiles, "*.csv");
            fileName = UI.UserControls.FileDialogExtensions.SaveFile(filter, UI.UserControls.FileDialogExtensions.FilterType.Generic, FormResources.SaveDownloadPackageTitle, string.Empty, string.Empty);
            return !string.IsNullOrEmpty(fileName);
        }
        #endregion
    }
}
