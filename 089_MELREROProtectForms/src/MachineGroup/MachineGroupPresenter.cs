/*
 * Presenter behind the machine group editor. It holds one ManagedGroupDetails under edit and
 * applies user actions to it: adding filters from network or Active Directory browsing, files and
 * virtual servers, and setting credentials, email links, include or exclude state and server
 * filter flags. After most of these changes it calls UpdateMachineGroupEditorUI so the editor
 * redraws from the group. Instances come from CreateAsync, which looks up the list of group paths
 * when none is given. Methods that show dialogs use the editor as owner, and redraws are skipped
 * while no editor is set. Static helpers turn a group into editor rows, classify members, and run
 * the file-import and create/edit dialogs without an instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Emails;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Machines.VirtualMachines;
using MELRERO.Data.Services.Credentials;
using MELRERO.Data.Services.Machines;
using MELRERO.Licensing.Protect;
using MELRERO.Protect.Forms.Credentials;
using MELRERO.Protect.Forms.Email;
using MELRERO.Protect.Forms.Main;
using MELRERO.Protect.Forms.Reports;
using MELRERO.Telemetry.Protect;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.MachineGroup
{
    /// <summary>
    /// Manages editing a machine group.
    /// </summary>
    internal sealed class MachineGroupPresenter
    {
        /// <summary>
        /// Created once in the constructor and reused by both credential pickers, the group-level
        /// one and the per-member one.
        /// </summary>
        private readonly CredentialPresenter _credentialPresenter;
        private readonly EditorPresenter _editorPresenter;
        /// <summary>
        /// The caller's list as passed. When the caller passed null, CreateAsync fills it with the
        /// distinct, sorted paths of non-system groups instead.
        /// </summary>
        private readonly IReadOnlyList<string> _paths;
        /// <summary>
        /// Set through the write-only Editor property. It is the owner for message boxes and
        /// dialogs, and the view that UpdateMachineGroupEditorUI redraws. It is null until
        /// assigned.
        /// </summary>
        private MachineGroupEditor _editor;
        /// <summary>
        /// The group under edit. RefreshAsync replaces this reference with a freshly loaded object,
        /// so anything still holding the old instance keeps the old state.
        /// </summary>
        private ManagedGroupDetails _machineGroup;

        /// <summary>
        /// Reached in this class only through CreateAsync, which checks the group for null and
        /// resolves the paths first.
        /// </summary>
        private MachineGroupPresenter(ManagedGroupDetails group, IReadOnlyList<string> paths, EditorPresenter editorPresenter)
        {
            _machineGroup = group;
            _paths = paths;
            _editorPresenter = editorPresenter;
            _credentialPresenter = CredentialPresenter.Create();
        }

        /// <summary>
        /// Write-only hook through which the view attaches itself. Until it is set, every UI
        /// refresh in this class does nothing.
        /// </summary>
        internal MachineGroupEditor Editor
        {
            set => _editor = value;
        }

        internal ManagedGroupDetails MachineGroup => _machineGroup;

        internal IReadOnlyList<string> Paths => _paths;

        /// <summary>
        /// Adds or updates the <paramref name="servers"/> to this group.
        /// </summary>
        /// <param name="servers">The virtual servers to import.</param>
        internal void AddOrUpdateWildcardServersToGroup(IReadOnlyCollection<VirtualServer> servers)
        {
            // Rows for the editor are collected here and pushed in a single AddOrUpdateItems call,
            // not one call per server.
            List<ManagedGroupMember> items = new List<ManagedGroupMember>();
            foreach (var server in servers)
            {
                // A null result means the group added no filter for this server. That server is
                // skipped: no credentials are set and no row is produced.
                var filter = _machineGroup.AddVirtualServer(server.Name, DiscoveryFilterType.Vm, server.Port, false);
                if (filter == null)
                {
                    continue;
                }

                // The imported credential is stored as the container credential of the new filter,
                // not as its admin or browse credential.
                filter.SetContainerCredentials(server.UserCredential);
                items.Add(new PhysicalSystem(filter, _machineGroup.ToMachineGroupName()));
            }

            // If every server was skipped, or the input was empty, the editor is not touched.
            if (items.Count > 0)
            {
                _editor.AddOrUpdateItems(items);
            }
        }

        /// <summary>
        /// Adds the virtual entities to this group.
        /// </summary>
        internal async Task AddVirtualEntitiesToGroupAsync(IReadOnlyCollection<VirtualServer> selectedServers, IReadOnlyCollection<CachedVirtualMachine> selectedImages, CancellationToken cancellationToken)
        {
            // The controller is built around the live group, so imported machines land in
            // _machineGroup. ConfigureAwait(true) resumes on the captured context, which keeps the
            // following UI refresh on that context.
            await new MachineGroupController(_machineGroup).ImportMachinesAsync(selectedServers, selectedImages, false, StateEventAggregator.Default, cancellationToken).ConfigureAwait(true);
            await UpdateMachineGroupEditorUI(cancellationToken).ConfigureAwait(true);
        }

        /// <summary>
        /// Applies the <paramref name="credential"/> to the <paramref name="discoveryFilters"/>
        /// </summary>
        /// <param name="discoveryFilters">The filters to set the admin credentials.</param>
        /// <param name="credential">The credential to set.</param>
        internal static void ApplyAdminCredentials(IReadOnlyCollection<ManagedGroupMember> discoveryFilters, UserCredential credential)
        {
            // Members are changed in place. Nothing is redrawn here. The signature fits the
            // applyCredential callback of SetDiscoveryFilterCredentialsAsync.
            foreach (var filter in discoveryFilters)
            {
                filter.SetAdminCredentials(credential);
            }
        }

        /// <summary>
        /// Applies the <paramref name="credential"/> to the <paramref name="discoveryFilters"/>
        /// </summary>
        /// <param name="discoveryFilters">The filters to set the browse credentials.</param>
        /// <param name="credential">The credential to set.</param>
        internal static void ApplyBrowseCredentials(IReadOnlyCollection<ManagedGroupMember> discoveryFilters, UserCredential credential)
        {
            // Same pattern as ApplyAdminCredentials, but it sets the browse credential of each
            // member.
            foreach (var filter in discoveryFilters)
            {
                filter.SetBrowseCredentials(credential);
            }
        }

        /// <summary>
        /// Determines whether admin credentials may be set on the member.
        /// </summary>
        internal static bool AreAdminCredentialsAllowed(ManagedGroupMember m)
        {
            var type = m.Category;
            // Only the None and Offline categories refuse admin credentials. Any other category
            // returns true.
            if (type is DiscoveryFilterType.None or DiscoveryFilterType.Offline)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds a list of discovery filters and host virtual systems
        /// for a managed group.
        /// </summary>
        /// <param name="group">The managed group to build from.</param>
        /// <returns>The combined list of filters and host virtual systems
        /// for a managed group.</returns>
        internal static List<ManagedGroupMember> BuildCombinedDiscoveryFilters(ManagedGroupDetails group)
        {
            Argument.NotNull(group, nameof(group));

            // Each discovery filter becomes an OU row when its category is OU and a PhysicalSystem
            // row otherwise. Both kinds carry the group name and SystemGroupOrder.
            var existing = group.SelectDiscoveryFilters()
                .Select(filter =>
                {
                    return filter.Category != DiscoveryFilterType.OU
                        ? new PhysicalSystem(filter, group.ToMachineGroupName(), group.SystemGroupOrder)
                        : (ManagedGroupMember)new OU(filter, group.ToMachineGroupName(), group.SystemGroupOrder);
                })
                .ToList();

            // Virtual systems are appended after all filter rows. The final order is filters
            // first, then hosted systems grouped by host server in enumeration order. Unlike the
            // filter rows, these rows get no SystemGroupOrder.
            var mgName = group.ToMachineGroupName();
            var vms = group.SelectHostedVirtualServers();
            foreach (var vm in vms)
            {
                // Select is lazy, so the VirtualSystem wrappers are created only when AddRange
                // enumerates them.
                var filters = vm.HostedVirtualSystems!.Select(system =>
                {
                    return new VirtualSystem(system, mgName) as ManagedGroupMember;
                });

                existing.AddRange(filters);
            }

            return existing;
        }

        /// <summary>
        /// Initiates change email settings for the selected rows.
        /// </summary>
        /// <param name="parent">The parent window.</param>
        /// <param name="membersToModifyEmail">The selected rows.</param>
        internal async Task ChangeEmailAsync(IWin32Window parent, IReadOnlyCollection<ManagedGroupMember> membersToModifyEmail, CancellationToken cancellationToken)
        {
            // With no group, the method returns before any dialog opens and before the selection
            // is read.
            if (_machineGroup == null)
            {
                return;
            }

            // The first selected member is the template: the email dialog works on it, and every
            // other member is then made to match it. An empty selection makes First() throw
            // InvalidOperationException.
            var sampleItemForEdit = membersToModifyEmail.First();
            await EditEmailSettingsAsync(parent, sampleItemForEdit).ConfigureAwait(true);

            // The template's links are copied with ToList before the loop. The template is itself
            // in the collection, so clearing it first would otherwise lose the links to copy.
            // Example: template A has one link and B has none; the snapshot holds that link, A is
            // cleared and gets it back, and B gets it too.
            var emailLinks = sampleItemForEdit.EmailLinks.ToList();
            foreach (var member in membersToModifyEmail)
            {
                // Clearing before adding makes each member an exact copy of the template, dropping
                // any links the template lacks.
                member.ClearAllEmail();
                foreach (var emailLink in emailLinks)
                {
                    member.AddEmailLink(emailLink.EmailRecipientId, emailLink.ReportId);
                }
            }

            await UpdateMachineGroupEditorUI(cancellationToken).ConfigureAwait(true);
        }

        /// <summary>
        /// Copies this group.
        /// </summary>
        internal void CopyCurrentGroup()
        {
            // Only a message is published here; the copy is made by whatever subscribes to
            // CopyItemMessage.
            StateEventAggregator.Publish(new CopyItemMessage(_machineGroup, NamedItem.MachineGroup));
        }

        internal static async Task<MachineGroupPresenter> CreateAsync(ManagedGroupDetails group, IReadOnlyList<string> paths, EditorPresenter editorPresenter)
        {
            Argument.NotNull(group, nameof(group));

            // A null paths argument triggers a fetch of all group summaries, with no cancellation.
            // System groups are dropped, duplicate paths are collapsed by ToHashSet(true), and the
            // result is sorted. An empty list from the caller counts as supplied and is kept as
            // is.
            var pathsToUse = paths ?? (await MachineGroupController.FindAllSummariesAsync(CancellationToken.None)
                .ConfigureAwait(true))
                .Where(g => g.System == false)
                .Select(g => g.Path)
                .ToHashSet(true)
                .ToSortedArray();
            return new MachineGroupPresenter(group, pathsToUse, editorPresenter);
        }

        /// <summary>
        /// Deletes the selected discovery filters.
        /// </summary>
        /// <param name="membersToDelete">The members to delete.</param>
        internal void DeleteDiscoveryFilters(IReadOnlyCollection<DiscoveryFilter> membersToDelete)
        {
            // The filters are removed from the model only; no editor refresh follows in this
            // method.
            _machineGroup.RemoveDiscoveryFilters(membersToDelete);
        }

        /// <summary>
        /// Deletes the selected host virtual systems.
        /// </summary>
        /// <param name="membersToDelete">The virtual systems to delete.</param>
        internal void DeleteVirtualSystems(IReadOnlyCollection<HostedVirtualSystem> membersToDelete)
        {
            // Like DeleteDiscoveryFilters, this changes the model without redrawing the editor.
            _machineGroup.RemoveVirtualSystems(membersToDelete);
        }

        /// <summary>
        /// Initiates change email settings for this group.
        /// </summary>
        internal async Task EditGroupEmailSettingsAsync(IWin32Window parent, CancellationToken cancellationToken)
        {
            // The group itself, wrapped by ToEmailProvider, is what the email dialog works on. The
            // editor is redrawn afterwards however the dialog was closed.
            await EditEmailSettingsAsync(parent, _machineGroup.ToEmailProvider()).ConfigureAwait(true);
            await UpdateMachineGroupEditorUI(cancellationToken).ConfigureAwait(true);
        }

        /// <summary>
        /// Inserts a new filter to the list of discovery filters.
        /// </summary>
        /// <param name="newFilter">The filter to add.</param>
        internal bool InsertNewDiscoveryFilterIfValid(TemporaryDiscoveryFilter newFilter)
        {
            // With no group, the null-conditional gives null and the method returns false.
            // Otherwise false means AddDiscoveryFilter returned no filter for this entry.
            var inserted = _machineGroup?.AddDiscoveryFilter(
                newFilter.Name,
                newFilter.FilterType,
                newFilter.Excluded,
                newFilter.ChildGroupId,
                newFilter.IncludeChildren,
                null);

            return inserted != null;
        }

        /// <summary>
        /// Installs agents on the selected members.
        /// </summary>
        /// <param name="membersToInstallAgents">The selected members.</param>
        /// <returns>The message to send to the view.</returns>
        internal UnmanagedMachinesActionMessage InstallAgents(IReadOnlyCollection<ManagedGroupMember> membersToInstallAgents)
        {
            // The resulting message is returned to the view rather than acted on here.
            return InstallAgentPresenter.ExpandFiltersForConfirmation(
                _editor,
                _machineGroup,
                membersToInstallAgents);
        }

        internal bool IsAbleToRunOperation()
        {
            // Every operation needs an existing group and scan permission.
            if (_machineGroup == null || ClientPermissions.CanScan == false)
            {
                return false;
            }

            // Beyond that, the group needs at least one discovery filter, or a hosted server that
            // has virtual systems. A group holding only a virtual host with no systems returns
            // false.
            return _machineGroup.SelectDiscoveryFilters().Count > 0 ||
                   _machineGroup.SelectHostedVirtualServers().Any(server => server.HostedVirtualSystems.AnyFast());
        }

        internal static bool IsMyTestMachines(ManagedGroupDetails group)
        {
            // This property pattern is false for a null group and for any group whose
            // SystemGroupOrder is not MyTestMachines.
            return group is { SystemGroupOrder: ManagedGroupDefault.MyTestMachines };
        }

        /// <summary>
        /// Determines if the member is testable.
        /// </summary>
        /// <param name="f">The member to test.</param>
        internal static bool IsTestable(ManagedGroupMember f)
        {
            // Only the listed categories are testable. File-linked types such as SingleFile, the
            // offline kinds and None all fall through to false.
            return f.Category switch
            {
                DiscoveryFilterType.Single or
                DiscoveryFilterType.Domain or
                DiscoveryFilterType.IpAddress or
                DiscoveryFilterType.IpRange or
                DiscoveryFilterType.Workgroup or
                DiscoveryFilterType.OU or
                DiscoveryFilterType.Vm => true,
                _ => false
            };
        }

        internal void NavigateToMachineView()
        {
            StateEventAggregator.Publish(new NavigateToMachineViewMessage(_machineGroup));
        }

        internal Task ProcessGroupNetworkBrowseAsync(ManagedGroupDetails managedGroupDetails, DiscoveryFilterType type, bool exclude, CancellationToken cancellationToken)
        {
            List<string> machines;
            // The OU type opens the Active Directory browser; every other type opens the domain
            // and workgroup browser.
            if (type == DiscoveryFilterType.OU)
            {
                if (BrowseActiveDirectory(_editor, out var organizationalUnits, out machines, managedGroupDetails.ConnectionMethod))
                {
                    // OUs are inserted before machines. The exclude flag applies only to the
                    // machines; OUs and domains are always added as included.
                    InsertOrganizationalUnitsIfValid(managedGroupDetails, organizationalUnits);
                    InsertMachinesIfValid(managedGroupDetails, machines, exclude);
                }
            }
            else
            {
                if (BrowseNetwork(_editor, out var domains, out machines))
                {
                    InsertDomainsIfValid(managedGroupDetails, domains);
                    InsertMachinesIfValid(managedGroupDetails, machines, exclude);
                }
            }

            // The editor is redrawn even when browsing was refused for lack of a network, in which
            // case nothing was added.
            return UpdateMachineGroupEditorUI(cancellationToken);
        }

        internal static void ProcessImportFromFile(IWin32Window owner, ManagedGroupDetails managedGroupDetails, DiscoveryFilterType type, bool exclude)
        {
            var filter = FormResources.FilterTextAndAllFiles;
            var title = string.Empty;
            // Each plain type and its file-linked variant share one dialog title. A type not
            // listed keeps an empty title, and the dialog still opens.
            switch (type)
            {
                case DiscoveryFilterType.Single:
                case DiscoveryFilterType.SingleFile:
                    title = FormResources.ImportSelectMachines;
                    break;
                case DiscoveryFilterType.IpAddress:
                case DiscoveryFilterType.IpAddressFile:
                    title = FormResources.ImportSelectIPAddresses;
                    break;
                case DiscoveryFilterType.IpRange:
                case DiscoveryFilterType.IpRangeFile:
                    title = FormResources.ImportSelectIPRanges;
                    break;
                case DiscoveryFilterType.Domain:
                case DiscoveryFilterType.DomainFile:
                    title = FormResources.ImportSelectDomains;
                    break;
                case DiscoveryFilterType.OU:
                    title = FormResources.ImportSelectOUs;
                    break;
                case DiscoveryFilterType.OfflineDirectory:
                case DiscoveryFilterType.OfflineDirectoryFile:
                    title = FormResources.ImportSelectOfflineDirectories;
                    break;
                case DiscoveryFilterType.OfflineImage:
                case DiscoveryFilterType.OfflineImageFile:
                    title = FormResources.ImportSelectOfflineImages;
                    break;
            }

            // A null or empty file name is treated as a cancelled dialog, and nothing is imported.
            var fileName = FileDialogExtensions.OpenFile(true, filter, 0, title, string.Empty, string.Empty);
            if (string.IsNullOrEmpty(fileName) == false)
            {
                // The file's entries each become a filter of the given type. No editor refresh
                // happens on this path.
                ImportDiscoveryFiltersFromFile(owner, managedGroupDetails, fileName, type, exclude);
            }
        }

        internal static void ProcessLinkFile(ManagedGroupDetails managedGroupDetails, DiscoveryFilterType type, bool exclude)
        {
            var filter = FormResources.FilterTextAndAllFiles;
            // Unlike import, linking accepts only file-linked types. Any other type throws
            // ArgumentException before a dialog is shown.
            var title = type switch
            {
                DiscoveryFilterType.SingleFile => FormResources.LinkSelectMachines,
                DiscoveryFilterType.IpAddressFile => FormResources.LinkSelectIPAddresses,
                DiscoveryFilterType.IpRangeFile => FormResources.LinkSelectIPRanges,
                DiscoveryFilterType.DomainFile => FormResources.LinkSelectDomain,
                DiscoveryFilterType.OfflineDirectoryFile => FormResources.LinkOfflineDirectory,
                DiscoveryFilterType.OfflineImageFile => FormResources.LinkOfflineImageFile,
                _ => throw new ArgumentException(FormResources.InvalidFilterType, nameof(type))
            };

            var fileName = FileDialogExtensions.OpenFile(true, filter, 0, title, string.Empty, string.Empty);
            if (string.IsNullOrEmpty(fileName) == false)
            {
                // The chosen path itself is stored as a single filter of the file-linked type.
                // ProcessImportFromFile instead parses the file's entries into separate filters.
                InsertFilterIfValid(managedGroupDetails, new[] { fileName }, type, exclude, false);
            }
        }

        internal Task<bool> PromptOperationAsync()
        {
            return _editorPresenter.PromptOperationAsync(_machineGroup);
        }

        /// <summary>
        /// Prompts the user for arguments to create a group.
        /// </summary>
        /// <param name="owner">The owner window.</param>
        /// <param name="newGroup">The partial group to create.</param>
        /// <returns>The allocated details.</returns>
        internal static async Task<ManagedGroupDetails> PromptUserToCreateOrEditGroupAsync(IWin32Window owner, ManagedGroupDetails newGroup)
        {
            // newGroup may be null; in that case the group comes from the dialog's CreatedGroup
            // when it has changes.
            using var view = new AddMachineGroup(newGroup);
            // On cancel, a group still marked Temp is removed through the controller, and null is
            // returned either way. A group that is not temporary is left as it was.
            if (view.ShowDialog(owner) == DialogResult.Cancel)
            {
                // Assume user doesn't want to add this new group
                if (newGroup is { Temp: true })
                {
                    await MachineGroupController.RemoveAsync(newGroup).ConfigureAwait(true);
                }

                return null;
            }

            // Without changes, the input is returned untouched, including its Temp flag, and may
            // be null.
            if (view.HasChanges)
            {
                if (newGroup == null)
                {
                    // A group created by the dialog becomes permanent by clearing Temp.
                    newGroup = view.CreatedGroup;
                    newGroup.Temp = false;
                }
                else
                {
                    // For an existing group, only the name and description are copied from the
                    // dialog's group. Clearing Temp means a later cancel will not remove it.
                    newGroup.Name = view.CreatedGroup.Name;
                    newGroup.Description = view.CreatedGroup.ToMachineGroupDescription();
                    newGroup.Temp = false;
                }
            }

            return newGroup;
        }

        internal async Task RefreshAsync()
        {
            // Ids below 1 are skipped, and the current group object stays in place.
            if (_machineGroup.Id < 1)
            {
                return;
            }

            // The loaded group replaces the field, but the editor is not redrawn here.
            // ConfigureAwait(false) lets the assignment run off the captured context.
            var newGroup = await MachineGroupController.FindDetailsByIdAsync(_machineGroup.Id, CancellationToken.None).ConfigureAwait(false);
            _machineGroup = newGroup;
        }

        /// <summary>
        /// Removes credentials for a group of selected rows.
        /// </summary>
        /// <param name="membersToRemoveCredentials">The rows to remove credentials.</param>
        internal async Task RemoveCredentialsAsync(IReadOnlyCollection<ManagedGroupMember> membersToRemoveCredentials, CancellationToken cancellationToken)
        {
            // A null list returns without a redraw. An empty list still triggers one.
            if (membersToRemoveCredentials == null)
            {
                return;
            }

            foreach (var member in membersToRemoveCredentials)
            {
                member.RemoveCredentials();
            }

            await UpdateMachineGroupEditorUI(cancellationToken).ConfigureAwait(true);
        }

        /// <summary>
        /// Removes email links from the specified entries.
        /// </summary>
        /// <param name="membersToRemoveEmail">The rows to remove email links.</param>
        internal Task RemoveEmailAsync(IReadOnlyCollection<ManagedGroupMember> membersToRemoveEmail, CancellationToken cancellationToken)
        {
            // Returns a completed task, with no redraw, when either the list or the group is null.
            if (membersToRemoveEmail == null || _machineGroup == null)
            {
                return Task.CompletedTask;
            }

            foreach (var member in membersToRemoveEmail)
            {
                member.ClearAllEmail();
            }

            return UpdateMachineGroupEditorUI(cancellationToken);
        }

        /// <summary>
        /// Removes group credentials.
        /// </summary>
        internal Task RemoveGroupCredentialsAsync(CancellationToken cancellationToken)
        {
            // Passing null to SetCredentials clears the group-level credentials before the redraw.
            _machineGroup.SetCredentials(null);
            return UpdateMachineGroupEditorUI(cancellationToken);
        }

        /// <summary>
        /// Removes email from the group.
        /// </summary>
        internal async Task RemoveGroupEmailAsync(CancellationToken cancellationToken)
        {
            if (_machineGroup != null)
            {
                _machineGroup.ClearAllEmail();
                await UpdateMachineGroupEditorUI(cancellationToken).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Save this machine group.
        /// </summary>
        /// <returns>True if the group was saved, false otherwise.</returns>
        internal async Task<bool> SaveCurrentManagedGroupAsync(CancellationToken cancellationToken)
        {
            // Validation runs in order: first a blank name, then a reserved name for a non-system
            // group. Each failure shows a message over the editor and returns false without
            // saving.
            var machineGroupName = _machineGroup.ToMachineGroupName();
            if (string.IsNullOrWhiteSpace(machineGroupName))
            {
                STMessageBox.ShowError(_editor, FormResources.EnterMachineGroupName, FormResources.MachineGroup);
                return false;
            }

            // System groups may carry a name from the reserved list; user groups may not.
            if (_machineGroup.System == false && ForbiddenItemNames.MachineGroups.Contains(machineGroupName))
            {
                UserPrompt.DuplicateNameNotification(_editor, FormResources.MachineGroup, machineGroupName);
                return false;
            }

            // The filter count is published as telemetry before the save is attempted, so it is
            // sent even when the save fails.
            StateEventAggregator.Publish(new TelemetryMetricMessage("machineGroup.discoveryFilterCount", _machineGroup.DiscoveryFilterCount));
            // TrySaveAsync runs the lambda and supplies the returned boolean.
            // CredentialOwnerContext.GetCurrent() is evaluated only when the lambda runs, not when
            // it is built.
            return await MultiUserPresenter.TrySaveAsync(_editor, () => _machineGroup.SaveAsync(CredentialOwnerContext.GetCurrent(), cancellationToken), FormResources.MachineGroup, machineGroupName)
                .ConfigureAwait(true);
        }

        /// <summary>
        /// Shows the dialog for searching machine groups.
        /// </summary>
        internal static void SearchMachineGroups(IWin32Window owner)
        {
            using (var view = new SearchMachineGroups())
            {
                view.ShowDialog(owner);
            }
        }

        /// <summary>
        /// Displays the dialog for setting the credentials of the discovery filter.
        /// </summary>
        internal async Task SetDiscoveryFilterCredentialsAsync(UserCredential initiallySelected, IReadOnlyCollection<ManagedGroupMember> discoveryFilters,
            Action<IReadOnlyCollection<ManagedGroupMember>, UserCredential> applyCredential, CancellationToken cancellationToken)
        {
            // Shows the picker over the editor, seeded with initiallySelected. A null result means
            // nothing was chosen, and nothing changes or redraws.
            var credential = SelectCredentialsAsync(initiallySelected);
            if (credential != null)
            {
                // The choice is wrapped in a new UserCredential and passed to the caller's
                // callback, for example ApplyAdminCredentials or ApplyBrowseCredentials.
                applyCredential.Invoke(discoveryFilters, new UserCredential(credential));
                await UpdateMachineGroupEditorUI(cancellationToken).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Invoke exclude on the selected members.
        /// </summary>
        /// <param name="membersToToggle">The members to exclude.</param>
        internal async Task SetExcludedAsync(IReadOnlyCollection<ManagedGroupMember> membersToToggle,
            CancellationToken cancellationToken)
        {
            // Null or empty selections, or a missing group, end the call without a redraw.
            if (membersToToggle == null || membersToToggle.Count == 0 || _machineGroup == null)
            {
                return;
            }

            foreach (var member in membersToToggle)
            {
                member.SetExcluded();
            }

            await UpdateMachineGroupEditorUI(cancellationToken).ConfigureAwait(true);
        }

        /// <summary>
        /// Invokes include on the selected members.
        /// </summary>
        /// <param name="membersToToggle">The members to include.</param>
        internal async Task SetIncludedAsync(IReadOnlyCollection<ManagedGroupMember> membersToToggle, CancellationToken cancellationToken)
        {
            // Same guards as SetExcludedAsync: nothing is changed or redrawn unless there is a
            // group and at least one member.
            if (membersToToggle == null || membersToToggle.Count == 0 || _machineGroup == null)
            {
                return;
            }

            foreach (var member in membersToToggle)
            {
                member.SetIncluded();
            }

            await UpdateMachineGroupEditorUI(cancellationToken).ConfigureAwait(true);
        }

        /// <summary>
        /// No validation and no redraw happen here; the name is checked only when
        /// SaveCurrentManagedGroupAsync runs.
        /// </summary>
        internal void SetNameAndDescription(string name, string description)
        {
            _machineGroup.Name = name;
            _machineGroup.Description = description;
        }

        /// <summary>
        /// Sets the credentials for this machine group.
        /// </summary>
        internal async Task ShowSetCredentialsAsync(CancellationToken cancellationToken)
        {
            // With no group credentials, the picker starts from an empty state. Otherwise it
            // starts from the stored enveloped credential.
            var credential = _machineGroup.GroupCredentials;
            var state = credential == null
                ? new CredentialInputState(string.Empty)
                : new CredentialInputState(credential?.EnvelopedCmsUserCredential);
            // A null result leaves the group's credentials as they were and skips the redraw.
            var result = _credentialPresenter.SelectCredential(_editor, state);
            if (result != null)
            {
                _machineGroup.SetCredentials(new UserCredential(result));
                await UpdateMachineGroupEditorUI(cancellationToken).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Performs machine group test against selected members.
        /// </summary>
        /// <param name="membersToTestExistence">The members to perform testing on.</param>
        internal void TestItems(IReadOnlyList<DiscoveryFilter> membersToTestExistence)
        {
            // An empty selection shows an information message instead of the test dialog.
            if (membersToTestExistence.IsEmpty())
            {
                STMessageBox.ShowInformation(_editor, FormResources.TestExistenceCredentials, FormResources.TestExistenceInvalidSelectionDescription);
                return;
            }

            // The dialog is modal over the editor and is disposed when the method leaves scope.
            using var view = new TestDiscoveryFilterResultView(_machineGroup, membersToTestExistence);
            view.ShowDialog(_editor);
        }

        /// <summary>
        /// Updates the server filter with the specified <paramref name="filterType"/>.
        /// </summary>
        /// <param name="enable">If true, the feature will be enabled.</param>
        /// <param name="filterType">The feature type to update.</param>
        internal void UpdateServerFilter(bool enable, ServerFilterTypes filterType)
        {
            // ServerFilter is treated as a set of bit flags. Enabling ORs the given bits in;
            // disabling clears only those bits. Example: with A|B set, disabling B leaves A. No
            // redraw follows.
            if (enable)
            {
                _machineGroup.ServerFilter |= filterType;
            }
            else
            {
                _machineGroup.ServerFilter &= ~filterType;
            }
        }

        /// <summary>
        /// Updates the <paramref name="e"/> virtual server credentials.
        /// </summary>
        /// <param name="e">The event to update.</param>
        internal Task UpdateVirtualServerCredentialsAsync(GenericEventArgs<VirtualServer> e, CancellationToken cancellationToken)
        {
            // Per-server credentials live in two places: hosted virtual servers, and discovery
            // filters of category Vm. Both are matched by name ignoring case, so HOST1 and host1
            // are updated alike.
            var virtualServer = e.Item;
            foreach (var server in _machineGroup.SelectHostedVirtualServers().Where(server =>
                         string.Equals(server.Name, virtualServer.Name, StringComparison.OrdinalIgnoreCase)))
            {
                server.SetContainerCredentials(virtualServer.UserCredential);
            }

            foreach (var server in _machineGroup.SelectDiscoveryFilters().Where(server =>
                         server.Category == DiscoveryFilterType.Vm &&
                         string.Equals(server.Name, virtualServer.Name, StringComparison.OrdinalIgnoreCase)))
            {
                server.SetContainerCredentials(virtualServer.UserCredential);
            }

            return UpdateMachineGroupEditorUI(cancellationToken);
        }

        private static bool BrowseActiveDirectory(IWin32Window owner, out List<OrganizationalUnit> organizationalUnits, out List<string> machines,
            ConnectionMethod connectionMethod)
        {
            // The out lists are always assigned. They stay empty on a false return and when the
            // browser is closed without a selection.
            organizationalUnits = new List<OrganizationalUnit>();
            machines = new List<string>();

            // Without a network connection, a message is shown and false is returned, so the
            // caller adds nothing.
            if (SystemInformation.Network == false)
            {
                STMessageBox.ShowInformation(owner, FormResources.NoNetConnectionTitle, FormResources.NoNetConnection);
                return false;
            }

            using var view = new ActiveDirectoryBrowser(connectionMethod);
            // A browse that returns false still makes the method return true, but with empty
            // lists, so the insert helpers add nothing.
            if (view.Browse(owner))
            {
                organizationalUnits.AddRange(view.Ous);
                machines.AddRange(view.Machines);
            }

            return true;
        }

        /// <summary>
        /// Same flow as BrowseActiveDirectory, but it is an instance method because it reads the
        /// connection method of _machineGroup.
        /// </summary>
        private bool BrowseNetwork(IWin32Window owner, out List<Domain> domains, out List<string> machines)
        {
            domains = new List<Domain>();
            machines = new List<string>();

            if (SystemInformation.Network == false)
            {
                STMessageBox.ShowInformation(owner, FormResources.NoNetConnectionTitle, FormResources.NoNetConnection);
                return false;
            }

            using var view = new DomainWorkgroupBrowser(_machineGroup.ConnectionMethod);
            if (view.Browse(owner))
            {
                domains.AddRange(view.Domains);
                machines.AddRange(view.Machines);
            }

            return true;
        }

        private static async Task EditEmailSettingsAsync(IWin32Window parent, IHasEmail emailOwner)
        {
            // The recipient lookup starts before the dialog is built and is awaited only when
            // ShowDialog needs the list.
            var recipientsTask = RecipientController.FindEmailRecipientsAsync();
            using var emailOptions = new ReportRecipients(emailOwner);
            // Nothing is returned; callers read the owner's state afterwards, as ChangeEmailAsync
            // does with EmailLinks.
            emailOptions.ShowDialog(parent, await recipientsTask.ConfigureAwait(true), ReportPresenter.GetAllReports());
        }

        private static void ImportDiscoveryFiltersFromFile(IWin32Window owner, ManagedGroupDetails managedGroupDetails, string fileName, DiscoveryFilterType type, bool exclude)
        {
            // Parsing is given the owner window and the filter type; every parsed entry then goes
            // through the same blank-skip and trim rules as other inserts.
            var items = MachineGroupExportPresenter.ParseFiltersFromFile(owner, fileName, type);
            InsertFilterIfValid(managedGroupDetails, items, type, exclude, false);
        }

        private static void InsertDomainsIfValid(ManagedGroupDetails managedGroupDetails, IEnumerable<Domain> domains)
        {
            if (managedGroupDetails == null || domains == null)
            {
                return;
            }

            foreach (var domain in domains)
            {
                // Domains are added as included filters without child inclusion. The browser's
                // credential is attached only when a credential exists and a filter was actually
                // returned.
                var filter = managedGroupDetails.AddDiscoveryFilter(domain.Name, DiscoveryFilterType.Domain, false, null, false, null);
                if (domain.Credential != null && filter != null)
                {
                    filter.SetContainerCredentials(domain.Credential);
                }
            }
        }

        private static void InsertFilterIfValid(ManagedGroupDetails managedGroupDetails, IEnumerable<string> filters, DiscoveryFilterType type, bool exclude, bool includeChildren)
        {
            if (managedGroupDetails == null || filters == null)
            {
                return;
            }

            // The wait cursor covers the whole batch and is restored on dispose, even if
            // AddDiscoveryFilter throws.
            using (new WaitCursor())
            {
                foreach (var filter in filters)
                {
                    // Blank entries are skipped and the rest trimmed; for example, "  pc01 "
                    // becomes pc01 and "   " adds nothing.
                    if (string.IsNullOrWhiteSpace(filter))
                    {
                        continue;
                    }

                    managedGroupDetails.AddDiscoveryFilter(filter.Trim(), type, exclude, null, includeChildren, null);
                }
            }
        }

        private static void InsertMachinesIfValid(ManagedGroupDetails managedGroupDetails, IEnumerable<string> machines, bool exclude)
        {
            // Browsed machines always become Single filters, with no child inclusion.
            InsertFilterIfValid(managedGroupDetails, machines, DiscoveryFilterType.Single, exclude, false);
        }

        private static void InsertOrganizationalUnitsIfValid(ManagedGroupDetails managedGroupDetails, IEnumerable<OrganizationalUnit> organizationalUnits)
        {
            if (managedGroupDetails == null || organizationalUnits == null)
            {
                return;
            }

            foreach (var organizationalUnit in organizationalUnits)
            {
                // OUs are added by their escaped distinguished name and keep the browser's
                // include-child-units choice. As with domains, a credential is attached only if a
                // filter was returned.
                var filter = managedGroupDetails.AddDiscoveryFilter(organizationalUnit.EscapedDistinguishedName, DiscoveryFilterType.OU, false, null,
                    organizationalUnit.IncludeChildUnits, null);
                if (organizationalUnit.Credential != null && filter != null)
                {
                    filter.SetContainerCredentials(organizationalUnit.Credential);
                }
            }
        }

        private EnvelopedCmsUserCredential SelectCredentialsAsync(UserCredential userCredential)
        {
            // A null credential starts the picker empty; otherwise the picker is seeded with the
            // given credential.
            var currentState = userCredential == null ? new CredentialInputState() : new CredentialInputState(userCredential);
            return _credentialPresenter.SelectCredential(_editor, currentState);
        }

        private async Task UpdateMachineGroupEditorUI(CancellationToken cancellationToken)
        {
            // Before Editor is set, this completes at once, so model changes still apply but
            // nothing is redrawn.
            if (_editor != null)
            {
                await _editor.UpdateViewAsync(_machineGroup, cancellationToken).ConfigureAwait(true);
            }
        }
    }
}
