/*
 * Builds, loads and edits managed machine groups for the UI layer, wrapping repository queries and
 * group saves. Static factories resolve a group from the repository (by system order or by name)
 * and construct a controller holding the group, its name and fallback credentials. Instance import
 * methods add virtual servers and images, unscanned machines or scanned machines to that group,
 * save it, then publish an update notification. The static query, remove, rename and path methods
 * run repository calls through RunOnDefaultAsync and keep no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Machines.VirtualMachines;
using MELRERO.Data.Services.Credentials;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.Controllers.Properties;

using static MELRERO.BusinessObjects.ThreadingExtensions;

namespace MELRERO.UI.Controllers.Machines
{
    /// <summary>
    /// Holds one group and applies additions to it; a controller whose group is null logs a warning
    /// and leaves each import without changes.
    /// </summary>
    public sealed class MachineGroupController
    {
        /// <summary>
        /// Fallback credentials for machines that have no stored or scan credentials; null when the
        /// controller was made by the public constructor or by CreateAsync for a system group.
        /// </summary>
        private readonly EnvelopedCmsUserCredential _defaultCredentials;
        private readonly ManagedGroupDetails _group;
        /// <summary>
        /// Used for warnings, the name lookup in the unscanned-machine import, and the notification
        /// text; the public constructor leaves it null, so Notify publishes nothing for such
        /// controllers.
        /// </summary>
        private readonly string _managedGroupName;

        /// <summary>
        /// Takes an in-memory group and requires it to be non-null, but sets neither the name nor
        /// default credentials.
        /// </summary>
        public MachineGroupController(ManagedGroupDetails group)
        {
            Argument.NotNull(group, nameof(group));
            this._group = group;
        }

        /// <summary>
        /// Derives the name from the group itself, so the group must be non-null here.
        /// </summary>
        private MachineGroupController(ManagedGroupDetails group, EnvelopedCmsUserCredential defaultCredentials)
        {
            _defaultCredentials = defaultCredentials;
            _group = group;
            _managedGroupName = _group.ToMachineGroupName();
        }

        /// <summary>
        /// Creates a machine group controller from an existing machine group.
        /// </summary>
        private MachineGroupController(ManagedGroupDetails @group, string managedGroupName, EnvelopedCmsUserCredential defaultCredentials)
        {
            // The group may be null here; the name is kept so later warnings can still identify
            // which group was missing.
            _managedGroupName = managedGroupName;
            _defaultCredentials = defaultCredentials;
            _group = group;

            if (_group is null)
            {
                Trace.Out().Warning("Machine group doesn't exist: " + managedGroupName);
            }
        }

        public static async Task<MachineGroupController> CreateAsync(ManagedGroupDefault systemGroup)
        {
            // System groups are found by their order id rather than by name.
            ManagedGroupDetails myGroup = await FindSystemGroupDetailsAsync(systemGroup).ConfigureAwait(false);
            
            if (myGroup is null)
            {
                Trace.Out().Warning("Machine group doesn't exist--group order id: " + systemGroup.ToString());

                return null;
            }

            // Resolves to the two-argument private constructor, so the name comes from
            // ToMachineGroupName and no default credentials are set.
            return new MachineGroupController(myGroup, null);
        }

        /// <summary>
        /// Never returns null: a name with no matching group still yields a controller whose _group
        /// is null, and its imports log and do nothing.
        /// </summary>
        public static async Task<MachineGroupController> CreateAsync(string managedGroupName, EnvelopedCmsUserCredential defaultCredentials, System.Threading.CancellationToken cancellationToken)
            => new MachineGroupController(await FindDetailsByNameAsync(managedGroupName, cancellationToken).ConfigureAwait(false), managedGroupName, defaultCredentials);

        /// <summary>
        /// Creates a machine group and fills it with the selected images of the given servers.
        /// </summary>
        public static Task<ManagedGroupDetails> CreateGroupAsync(Task<IReadOnlyList<VirtualServer>> servers, IReadOnlyCollection<CachedVirtualMachine> images, IEventAggregator eventAggregator, System.Threading.CancellationToken cancellationToken)
        {
            Argument.NotNull(servers, nameof(servers));
            Argument.NotNull(images, nameof(images));

            ICredentialController credentialController = CredentialController.Create();
            // The group starts with empty id and name and is owned by the current certificate
            // user; nothing is stored until ImportMachinesAsync saves it.
            MachineGroupController myController = new MachineGroupController(group: new ManagedGroupDetails(string.Empty, string.Empty, credentialController.UserCertificateManagerAdapter.GetCurrent()));

            // Uses the overload taking a Task of servers, which awaits the server list itself and
            // returns the group; because this controller has no name, no notification is
            // published.
            return myController.ImportMachinesAsync(servers, images, saveAfterAdd: true, eventAggregator, cancellationToken);

        }
        public static async Task<ManagedGroupDetails> CreateTemporaryGroupAsync(IReadOnlyCollection<UnscannedMachine> machines, System.Threading.CancellationToken cancellationToken)
        {
            Argument.NotNull(machines, nameof(machines));

            ICredentialController credentialController = CredentialController.Create();

            // The "N" format gives a 32-digit hex GUID without hyphens, so each temporary group
            // gets a fresh unique key; Temp marks it as temporary.
            ManagedGroupDetails myGroup = new ManagedGroupDetails(Guid.NewGuid().ToString("N", CultureInfo.InvariantCulture), string.Empty, credentialController.UserCertificateManagerAdapter.GetCurrent())
            {
                Temp = true
            };

            // Only discovery filters are added; the group is then saved under the current
            // credential owner before being returned.
            AddUnscannedMachinesToGroup(machines, myGroup);

            await myGroup.SaveAsync(CredentialOwnerContext.GetCurrent(), cancellationToken).ConfigureAwait(false);

            return myGroup;
        }

        public static async Task<ManagedGroupDetails> CreateTemporaryGroupAsync(IReadOnlyCollection<Machine> machines, EnvelopedCmsUserCredential defaultCredentials, System.Threading.CancellationToken cancellationToken)
        {
            Argument.NotNull(machines, nameof(machines));

            ICredentialController credentialController = CredentialController.Create();

            ManagedGroupDetails temporaryGroup = new ManagedGroupDetails(Guid.NewGuid().ToString("N", CultureInfo.InvariantCulture), Resources.TemporaryGroup, credentialController.UserCertificateManagerAdapter.GetCurrent())
            {
                Temp = true
            };

            // Looks up stored scan resolution parameters once for all machines, keyed by scan
            // machine id, instead of querying per machine.
            IReadOnlyDictionary<int, MachineResolutionParameters> resolutionParameterMapping = await GetResolutionParameterMappingAsync(machines, cancellationToken).ConfigureAwait(false);

            foreach (Machine machine in machines)
            {
                MachineResolutionParameters parameters;

                // Example: a machine with scan id 7 found in the mapping keeps its scan
                // parameters; a machine without a scan id, or whose id is absent, gets new
                // parameters built from its name and the default credentials.
                if (machine.ScanMachineId != null && resolutionParameterMapping.TryGetValue(machine.ScanMachineId.Value, out parameters))
                {
                    if (parameters.UserCredential is null)
                    {
                        // This mutates the object held in the mapping, so machines sharing a scan
                        // id share one parameters instance and its filled-in credential.
                        parameters.UserCredential = defaultCredentials;
                        Trace.Out().Verbose("Using default credentials (no scan credentials found) for '{0}'", machine.MachineName);
                    }
                    else
                    {
                        Trace.Out().Verbose("Using scan credentials 'scan machine id: {1}' for '{0}'", machine.MachineName, machine.ScanMachineId.Value);
                    }
                }
                else
                {
                    parameters = new MachineResolutionParameters(machine.MachineName, defaultCredentials);
                    Trace.Out().Verbose("Using default credentials (no scan found) for '{0}'", machine.MachineName);
                }

                await temporaryGroup.AddMachineAsync(machine.Summary, parameters, cancellationToken).ConfigureAwait(false);
            }

            // Saved once after every machine is added; a failure part-way leaves nothing stored.
            await temporaryGroup.SaveAsync(CredentialOwnerContext.GetCurrent(), cancellationToken).ConfigureAwait(false);

            return temporaryGroup;
        }

        public static Task<bool> DoesGroupExistAsync(string groupName)
            => RunOnDefaultAsync(async () =>
               {
                   // Unpaged lookup filtered by name only, with no user filter; the passed-in
                   // cancellation is not used here.
                   IReadOnlyList<ManagedGroupSummary> list = await MELRERO.Data.RepositoryFactory.Current.CreateInstance<IMachineGroupRepository>().FindSummariesAsync(count: null, start: null, currentUser: null, name: groupName, path: null, System.Threading.CancellationToken.None).ConfigureAwait(false);
                   // Exactly one match counts as existing; zero or several matches both return
                   // false.
                   return (list.Count == 1);
               });

        public static Task<IReadOnlyList<MachineGroupDetailsItem>> FindAllMachineGroupsAsync(System.Threading.CancellationToken cancellationToken)
             => RunOnDefaultAsync<IReadOnlyList<MachineGroupDetailsItem>>(async () =>
             {
                 ICredentialController credentialController = CredentialController.Create();
                 // Details include credential data for the current certificate user and virtual
                 // inventory for the current user's SID.
                 return (await MELRERO.Data.RepositoryFactory.Current.CreateInstance<IMachineGroupRepository>()
                                .FindDetailsAsync(
                                      count: null,
                                      start: null,
                                      currentUser: Controllers.Configuration.Protect.UserNameForCreatedItems, // show only groups created by the configured user
                                      name: null,
                                      path: null,
                                      credentialUser: credentialController.UserCertificateManagerAdapter.GetCurrent(),
                                      virtualInventoryOwner: EnvironmentExtensions.GetUserSid(),
                                      cancellationToken).ConfigureAwait(false))
                              .Select(s => new MachineGroupDetailsItem(s))
                              .OrderByDescending(s => s.System)
                              .ThenBy(g => (int)g.SystemGroupOrder)
                              .ThenBy(n => n.Name, LogicalStringComparer.Default)
                              .ToList();
             });

        public static Task<IReadOnlyList<MachineGroupSummaryItem>> FindAllSummariesAsync(System.Threading.CancellationToken cancellationToken)
             => RunOnDefaultAsync<IReadOnlyList<MachineGroupSummaryItem>>(async () => (await MELRERO.Data.RepositoryFactory.Current.CreateInstance<IMachineGroupRepository>()
                 .FindSummariesAsync(
                       count: null,
                       start: null,
                       currentUser: Controllers.Configuration.Protect.UserNameForCreatedItems, // show only groups created by the configured user
                       name: null,
                       path: null,
                       cancellationToken).ConfigureAwait(false))
                 .Select(s => new MachineGroupSummaryItem(s))
                 .OrderByDescending(s => s.System)
                 .ThenBy(g => (int)g.SystemGroupOrder)
                 .ThenBy(n => n.Name, LogicalStringComparer.Default)
                 .ToList());

        public static Task<ManagedGroupDetails> FindDetailsByIdAsync(int groupId, System.Threading.CancellationToken cancellationToken)
        {
            ICredentialController credentialController = CredentialController.Create();
            // The credential controller is created on the calling thread; only the repository call
            // runs inside RunOnDefaultAsync.
            return RunOnDefaultAsync(() => MELRERO.Data.RepositoryFactory.Current.CreateInstance<IMachineGroupRepository>().FindDetailsByIdAsync(groupId, credentialController.UserCertificateManagerAdapter.GetCurrent(), EnvironmentExtensions.GetUserSid(), cancellationToken));
        }
        public static async Task<ManagedGroupDetails> FindDetailsByNameAsync(string groupName, System.Threading.CancellationToken cancellationToken)
        {
            ICredentialController credentialController = CredentialController.Create();

            // Returns the first match or null when the name matches nothing.
            return (await RunOnDefaultAsync(() => MELRERO.Data.RepositoryFactory.Current.CreateInstance<IMachineGroupRepository>().FindDetailsAsync(count: null, start: null, currentUser: null, name: groupName, path: null, credentialUser: credentialController.UserCertificateManagerAdapter.GetCurrent(), virtualInventoryOwner: EnvironmentExtensions.GetUserSid(), cancellationToken), cancellationToken)
                  .ConfigureAwait(false))
                  .FirstOrDefault();
        }

        public static Task<IReadOnlyList<INamedEntity>> FindEntitiesAffectedByDeleteAsync(int groupId, System.Threading.CancellationToken cancellationToken)
            => RunOnDefaultAsync(() => MELRERO.Data.RepositoryFactory.Current.CreateInstance<IMachineGroupRepository>().FindEntitiesAffectedByDeleteAsync(groupId, cancellationToken), cancellationToken);

        public static async Task<ManagedGroupSummary> FindSummariesByNameAsync(string groupName, System.Threading.CancellationToken cancellationToken)
            => (await RunOnDefaultAsync(() => MELRERO.Data.RepositoryFactory.Current.CreateInstance<IMachineGroupRepository>().FindSummariesAsync(count: null, start: null, currentUser: null, name: groupName, path: null, cancellationToken), cancellationToken).ConfigureAwait(false)).FirstOrDefault();

        public static Task<ManagedGroupDetails> FindSystemGroupDetailsAsync(ManagedGroupDefault systemGroup)
        {
            ICredentialController credentialController = CredentialController.Create();
            // Casts the enum to its integer order id; the lookup is not cancellable because
            // CancellationToken.None is passed.
            return RunOnDefaultAsync(() => MELRERO.Data.RepositoryFactory.Current.CreateInstance<IMachineGroupRepository>().FindSystemGroupDetailsByOrderIdAsync((int)systemGroup, credentialController.UserCertificateManagerAdapter.GetCurrent(), EnvironmentExtensions.GetUserSid(), System.Threading.CancellationToken.None));

        }

        public static async Task<IReadOnlyList<MachineGroupSummaryItem>> FindUserCreatedMachineGroupsAsync(System.Threading.CancellationToken cancellationToken)
        {
            IReadOnlyList<MachineGroupSummaryItem> list = await FindAllSummariesAsync(cancellationToken).ConfigureAwait(false);
            // Keeps only groups whose System flag is false, preserving the sorted order from
            // FindAllSummariesAsync.
            return list.Where(summary => !summary.System).ToArray();
        }

        public static async Task<IReadOnlyDictionary<int, MachineResolutionParameters>> GetResolutionParameterMappingAsync(IReadOnlyCollection<Machine> machines, System.Threading.CancellationToken cancellationToken)
        {
            // Machines without a scan id are skipped; duplicate ids are passed through as they
            // are.
            int[] scanMachineIds = machines.Where(machine => machine.ScanMachineId != null).Select(machine => machine.ScanMachineId.GetValueOrDefault()).ToArray();

            // With no scan ids the repository is not queried and an empty dictionary is returned.
            if (scanMachineIds.IsEmpty())
            {
                return new Dictionary<int, MachineResolutionParameters>();
            }

            ICredentialController credentialController = CredentialController.Create();

            IReadOnlyList<MachineResolutionParameters> list = await RunOnDefaultAsync(() => MELRERO.Data.RepositoryFactory.Current.CreateInstance<IMachineResolutionParametersRepository>().FindAsync(scanMachineIds, credentialController.UserCertificateManagerAdapter.GetCurrent(), cancellationToken))
            .ConfigureAwait(false);

            // ToDictionary throws ArgumentException if two returned parameter sets share a scan
            // machine id.
            return list.ToDictionary(resolution => resolution.ScanMachineId);
        }

        public async Task ImportMachinesAsync(IReadOnlyCollection<VirtualServer> servers, IReadOnlyCollection<CachedVirtualMachine> images, bool saveAfterAdd, IEventAggregator eventAggregator, System.Threading.CancellationToken cancellationToken)
        {
            Argument.NotNull(servers, nameof(servers));
            Argument.NotNull(images, nameof(images));

            // Returning early here skips both the save and the notification.
            if (_group is null)
            {
                Trace.Out().Warning("Tried to add machines to a machine group that doesn't exist: " + _managedGroupName);
                return;
            }

            // Servers with none of the selected images hosted are not added to the group.
            foreach (VirtualServer virtualServer in servers)
            {
                AddImagesToServer(virtualServer, images);
            }

            // With saveAfterAdd false, changes stay only in the in-memory group and the caller
            // must save it.
            if (saveAfterAdd) { await _group.SaveAsync(CredentialOwnerContext.GetCurrent(), cancellationToken).ConfigureAwait(false); }

            Notify(eventAggregator);
        }

        public async Task ImportMachinesAsync(IReadOnlyCollection<UnscannedMachine> machinesToAdd, IEventAggregator eventAggregator, System.Threading.CancellationToken cancellationToken)
        {
            Argument.NotNull(machinesToAdd, nameof(machinesToAdd));

            // Reloads the group by name instead of using _group, so the filters are added to and
            // saved on that loaded copy while _group stays unchanged.
            ManagedGroupDetails existingGroup = await FindDetailsByNameAsync(_managedGroupName, cancellationToken).ConfigureAwait(false);

            if (existingGroup is null)
            {
                Trace.Out().Warning("Tried to add machines to a machine group that doesn't exist: " + _managedGroupName);
                return;
            }

            AddUnscannedMachinesToGroup(machinesToAdd, existingGroup);
            await existingGroup.SaveAsync(CredentialOwnerContext.GetCurrent(), cancellationToken).ConfigureAwait(false);

            Notify(eventAggregator);
        }

        public async Task ImportMachinesAsync(IReadOnlyCollection<Machine> machines, IEventAggregator eventAggregator, System.Threading.CancellationToken cancellationToken)
        {
            Argument.NotNull(machines, nameof(machines));

            if (_group is null)
            {
                Trace.Out().Warning("Tried to add machines to a machine group that doesn't exist: " + _managedGroupName);
                return;
            }

            // Fetches stored credentials for all machines in one call, keyed by managed machine
            // id.
            IReadOnlyDictionary<int, EnvelopedCmsUserCredential> credentialsByMachineId = await MachineController.FindCredentialsAsync(machines.Select(machine => machine.ManagedMachineId).ToArray(), cancellationToken).ConfigureAwait(false);

            foreach (Machine machine in machines)
            {
                // Example: if machine 12 has stored credentials they are used; otherwise the
                // controller's default credentials, which may be null, are used.
                if (!credentialsByMachineId.TryGetValue(machine.ManagedMachineId, out EnvelopedCmsUserCredential credential))
                {
                    credential = _defaultCredentials;
                }

                MachineResolutionParameters parameters = new MachineResolutionParameters(machine.Summary.MachineName, credential);
                await _group.AddMachineAsync(machine.Summary, parameters, cancellationToken).ConfigureAwait(false);
            }

            // Saved once after all machines are added, so each machine's addition is stored
            // together.
            await _group.SaveAsync(CredentialOwnerContext.GetCurrent(), cancellationToken).ConfigureAwait(false);

            Notify(eventAggregator);
        }

        public async Task<ManagedGroupDetails> ImportMachinesAsync(Task<IReadOnlyList<VirtualServer>> servers, IReadOnlyCollection<CachedVirtualMachine> images, bool saveAfterAdd, IEventAggregator eventAggregator, System.Threading.CancellationToken cancellationToken)
        {
            Argument.NotNull(servers, nameof(servers));
            Argument.NotNull(images, nameof(images));

            if (_group == null)
            {
                Trace.Out().Warning("Tried to add machines to a machine group that doesn't exist: {0}.", _managedGroupName);
                return null;
            }

            // The server list is awaited only after the null-group check, so a missing group
            // returns null without awaiting it.
            foreach (VirtualServer virtualServer in await servers.ConfigureAwait(false))
            {
                AddImagesToServer(virtualServer, images);
            }

            if (saveAfterAdd) { await _group.SaveAsync(CredentialOwnerContext.GetCurrent(), cancellationToken).ConfigureAwait(false); }

            Notify(eventAggregator);

            // Returns the same in-memory group, saved or not depending on saveAfterAdd.
            return _group;
        }

        public static Task RemoveAsync(ManagedGroupDetails group)
        {
            Argument.NotNull(group, nameof(group));

            // Deletion by id is not cancellable; FindEntitiesAffectedByDeleteAsync can be used
            // first to list what the removal touches.
            return RunOnDefaultAsync(() => MELRERO.Data.RepositoryFactory.Current.CreateInstance<IMachineGroupRepository>().RemoveAsync(group.Id, System.Threading.CancellationToken.None));
        }

        public static Task RemoveAsync(ManagedGroupSummary group)
        {
            Argument.NotNull(group, nameof(group));

            return RunOnDefaultAsync(() => MELRERO.Data.RepositoryFactory.Current.CreateInstance<IMachineGroupRepository>().RemoveAsync(group.Id, System.Threading.CancellationToken.None));
        }

        /// <summary>
        /// No null check on the group here; the repository receives the summary and new name as
        /// given.
        /// </summary>
        public static Task RenameAsync(ManagedGroupSummary group, string newName)
            => RunOnDefaultAsync(() => MELRERO.Data.RepositoryFactory.Current.CreateInstance<IMachineGroupRepository>().RenameAsync(group, newName, System.Threading.CancellationToken.None));

        /// <summary>
        /// Same pattern as RenameAsync, passing the new path through to the repository without
        /// cancellation.
        /// </summary>
        public static Task UpdatePathAsync(ManagedGroupSummary group, string newPath)
            => RunOnDefaultAsync(() => MELRERO.Data.RepositoryFactory.Current.CreateInstance<IMachineGroupRepository>().UpdatePathAsync(group, newPath, System.Threading.CancellationToken.None));

        private void AddImagesToServer(VirtualServer virtualServer, IEnumerable<CachedVirtualMachine> selectedImages)
        {
            ICredentialController credentialController = CredentialController.Create();

            // The current certificate user is read once per server and shared by every hosted
            // system created for it.
            CredentialUser credential = credentialController.UserCertificateManagerAdapter.GetCurrent();

            // Only add servers with images selected
            foreach (CachedVirtualMachine image in selectedImages.Where(virtualServer.IsCurrentlyHosted))
            {
                // Reuses a server already in the group when its name matches and its category is a
                // vCenter type; otherwise adds a new one, so several images on one server land
                // under a single entry.
                HostedVirtualServer hostedVirtualServer =

                    _group.SelectHostedVirtualServers().FirstOrDefault(hostedServer => hostedServer.Name == virtualServer.Name && (hostedServer.Category == DiscoveryFilterType.VCenterServer || hostedServer.Category == DiscoveryFilterType.VirtualCenterServer))
                    ?? AddServerToGroup(virtualServer);

                // New systems start with no extra names and Unknown state; the state is not read
                // from the image.
                HostedVirtualSystem virtualSystem = new HostedVirtualSystem(image.Name, image.Uuid, Enumerable.Empty<string>(), image.InventoryPath, image.VmxPath, VirtualMachineState.Unknown, hostedVirtualServer, image.IsTemplate, credential);

                hostedVirtualServer.AddHostedVirtualSystem(virtualSystem);
            }
        }

        private HostedVirtualServer AddServerToGroup(VirtualServer virtualServer)
        {
            // Category is converted from the server's CategoryValue; the last argument is passed
            // as false.
            HostedVirtualServer server = _group.AddVirtualServer(virtualServer.Name, virtualServer.CategoryValue.ToDiscoveryFilter(), virtualServer.Port, false);

            // Container credentials are set only when the server reports having them, otherwise
            // the new server has none.
            if (virtualServer.HasCredentials)
            { server.SetContainerCredentials(virtualServer.UserCredential); }

            return server;
        }

        private static void AddUnscannedMachinesToGroup(IEnumerable<UnscannedMachine> machinesToAdd, ManagedGroupDetails existingGroup)
        {
            foreach (UnscannedMachine machine in machinesToAdd)
            {
                // When the entered machine text equals its IP address text (ignoring case), it is
                // added as a single client filter; any other entry is added by machine name as an
                // entire-network filter.
                if (machine.IPAddress != null && string.Equals(machine.Machine, machine.IPAddress.ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    existingGroup.AddDiscoveryFilter(machine.Machine, DiscoveryFilterType.AddClient, false, null);
                }
                else
                {
                    existingGroup.AddDiscoveryFilter(machine.MachineName, DiscoveryFilterType.EntireNetwork, false, null);
                }
            }
        }

        private void Notify(IEventAggregator eventAggregator)
        {
            // A group without a name has nothing to show in the message, so no notification is
            // sent.
            if (string.IsNullOrWhiteSpace(_managedGroupName))
            {
                return;
            }

            // A null aggregator is allowed and simply means nobody is notified.
            if (eventAggregator != null)
            {
                eventAggregator.Publish(new Notification(string.Format(CultureInfo.CurrentCulture, Resources.MachineGroupXHasBeenUpdated, _managedGroupName), Resources.AddToMachineGroup, null));
            }
        }
    }
}
