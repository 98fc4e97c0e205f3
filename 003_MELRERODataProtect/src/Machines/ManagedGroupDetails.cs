/*
 * Models a managed machine group as a database accessor row, an in-memory dictionary of discovery
 * filters keyed by name and category (hosted virtual servers share that dictionary), a set of
 * email recipient links and an optional group credential. A group comes either from the public
 * constructors with new-group defaults or from the internal constructor fed with rows already
 * loaded. Callers change names, filters, machines and credentials, then call SaveAsync, which runs
 * CommitDatabaseChangesAsync inside a committable transaction to write the group row, credential
 * usages, email links, filters and hosted servers. Serialize and DeserializeAsync round-trip the
 * group through XML and set the credential serializer builder only for the length of WriteXml or
 * ReadXml, which both need it. MapCredentialsAsync gathers every credential the group references,
 * merges them into the credential store in one transaction and points each reference at the merged
 * credential.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Core.Xml;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Emails;
using MELRERO.Data.Protect.Emails.DbAccess;
using MELRERO.Data.Protect.Machines.DbAccess;
using MELRERO.Data.Protect.Machines.VirtualMachines;
using MELRERO.Data.Protect.Properties;
using MELRERO.Data.Services.Credentials;
using MELRERO.Data.Services.Machines;

#pragma warning disable 1591 // ok to not require documentation comments on public members of public class for internal implementation details

namespace MELRERO.Data.Protect.Machines
{
    /// <summary>
    /// Group identity lives in the accessor: Id and UniqueId both return GrpID, and most properties
    /// read or write accessor columns directly.
    /// </summary>
    public sealed class ManagedGroupDetails
        : ISummary,
          IUserCreated,
          INamedEntity,
          IXmlSerializable,
          IKeyedType<int>
    {
        #region Fields

        /// <summary>
        /// Row of group columns that the properties wrap; CommitDatabaseChangesAsync inserts or
        /// updates this object and checks IsDirty on it.
        /// </summary>
        private readonly ManagedGroupsAccessor _accessor;
        private readonly CredentialUser _credentialUser;
        /// <summary>
        /// Keyed by filter name plus category. Plain filters, nested-group filters and hosted
        /// virtual servers all sit here, and the Select methods tell them apart by Category.
        /// </summary>
        private readonly ConcurrentDictionary<DiscoveryFilterUniqueKey, DiscoveryFilter> _discoveryFilters;
        /// <summary>
        /// Tracks links from this group to email recipient and report pairs; it is given the three
        /// link callbacks below and saved with the group id during commit.
        /// </summary>
        private readonly RelatedEntityManager<int, EmailKey, IEmailLink> _emailLinks;
        /// <summary>
        /// Optional group-level credential; SetCredentials replaces it and MapCredentialsAsync
        /// swaps it for the mapped credential.
        /// </summary>
        private UserCredential _groupCredentials;
        /// <summary>
        /// Set when a filter is added or removed, so that the group row is updated on save even
        /// when no accessor column changed.
        /// </summary>
        private bool _hasDiscoveryFilterChanged;
        /// <summary>
        /// Non-null only while Serialize or DeserializeAsync is running; ReadXml and WriteXml call
        /// Build on it when a credential is present.
        /// </summary>
        private IUserCredentialXmlSerializerBuilder _userCredentialXmlSerializerBuilder;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs a <see cref="ManagedGroupDetails" /> instance with a given <paramref name="name"/> and <paramref name="description"/>.
        /// </summary>
        /// <param name="name">managed group name.</param>
        /// <param name="description">managed group description.</param>
        /// <param name="credentialUser">the new managed group's credential ownership.</param>
        public ManagedGroupDetails(string name, string description, CredentialUser credentialUser)
            : this(credentialUser)
        {
            // The chained constructor has already filled the new-group defaults, so only name and
            // description are changed here.
            _accessor.GrpName = name;
            _accessor.GrpDescription = description;
        }

        /// <summary>
        /// Constructs a <see cref="ManagedGroupDetails" /> instance with a given <paramref name="name"/>, <paramref name="description"/>, and <paramref name="creator"/>.
        /// </summary>
        /// <param name="name">managed group name.</param>
        /// <param name="description">managed group description.</param>
        /// <param name="creator">managed group creator.</param>
        /// <param name="credentialUser">the new managed group's credential ownership.</param>
        public ManagedGroupDetails(string name, string description, string creator, CredentialUser credentialUser)
            : this(name, description, credentialUser)
        {
            // Replaces the creator name that the base constructor took from LegacyContext.
            _accessor.GrpCreatorName = creator;
        }

        /// <summary>
        /// Constructs a new <see cref="ManagedGroupDetails" /> instance with a given credential ownership.
        /// </summary>
        /// <param name="credentialUser">the new managed group's credential ownership.</param>
        public ManagedGroupDetails(CredentialUser credentialUser)
            : this(new ManagedGroupsAccessor(), credentialUser)
        {
            // -1 marks an unsaved group: IsNew is true for any Id below 1, and
            // CommitDatabaseChangesAsync inserts instead of updating when GrpID is below 0.
            _accessor.GrpID = -1;
            _accessor.GrpCreatorName = LegacyContext.CreatorName;
            _accessor.GrpTemp = false;
            _accessor.GrpSystem = false;
            // -1 is also the value ReadManagedGroupDetails uses when the serverFilter attribute is
            // absent.
            _accessor.GrpServerFilter = -1;
            // Both timestamps are UTC; the update date is refreshed again on each commit that
            // finds changes.
            _accessor.GrpCreateDate = DateTime.UtcNow;
            _accessor.GrpUpdateDate = DateTime.UtcNow;
            // ReadManagedGroupDetails falls back to this same value 0 when connectionMethod is
            // missing from XML.
            _accessor.ConnectionMethod = 0;
        }

        /// <summary>
        /// Constructs a <see cref="ManagedGroupDetails" /> instance with a populated <paramref name="accessor"/> and <paramref name="discoveryFilters"/>.
        /// </summary>
        /// <param name="accessor">internal accessor for this instance.</param>
        /// <param name="discoveryFilters">preset list of <see cref="DiscoveryFilter"/> instances for this instance.</param>
        /// <param name="credentialUser">current user's credential ownership.</param>
        internal ManagedGroupDetails(
            ManagedGroupsAccessor accessor,
            IEnumerable<DiscoveryFilter> discoveryFilters,
            IEnumerable<LinkEmailRecManagedGroupsAccessor> emailGroups,
            CredentialUser credentialUser)
            : this(accessor, credentialUser)
        {
            // Loaded email rows are bound only when both a recipient id and a report value are
            // present; rows missing either are skipped without notice.
            foreach (var item in emailGroups)
            {
                if (item.ErecMGemailrecID != null)
                {
                    if (item.ErecMGReport.HasValue)
                    {
                        // Binds as an existing relation under the row id, so the link is known to
                        // the manager and the row is not inserted again on save.
                        _emailLinks.BindExistingRelation(item.ErecMGID, new EmailKey(item.ErecMGemailrecID.Value, item.ErecMGReport.Value), new ManagedGroupEmail(item));
                    }
                }
            }

            // TryAdd keeps the first filter for a given name and category; a later filter with the
            // same key is dropped.
            foreach (var filter in discoveryFilters)
            {
                _discoveryFilters.TryAdd(new DiscoveryFilterUniqueKey(filter.Name, filter.Category), filter);
            }
        }

        /// <summary>
        /// Shared by every constructor. Only credentialUser is checked for null; the accessor is
        /// stored as given.
        /// </summary>
        private ManagedGroupDetails(
            ManagedGroupsAccessor managedGroupAccessor,
            CredentialUser credentialUser)
        {
            Argument.NotNull(credentialUser, "credentialUser");

            _accessor = managedGroupAccessor;
            _credentialUser = credentialUser;

            // The three callbacks set a link's group id, insert a link and delete a link on a
            // connection; _emailLinks.Save in CommitDatabaseChangesAsync is called with the
            // connection and the group id.
            _emailLinks = new RelatedEntityManager<int, EmailKey, IEmailLink>(
                SetEmailLinkReference,
                InsertEmailLinkReference,
                DeleteEmailLinkReference);

            _discoveryFilters = new ConcurrentDictionary<DiscoveryFilterUniqueKey, DiscoveryFilter>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gives internal code the live accessor, not a copy, so changes made through it show up in
        /// this group.
        /// </summary>
        internal ManagedGroupsAccessor Accessor => _accessor;

        /// <summary>
        /// Stored as a byte column; the getter casts it back to the enum and the setter narrows the
        /// enum to a byte.
        /// </summary>
        public ConnectionMethod ConnectionMethod
        {
            get
            {
                return (ConnectionMethod)_accessor.ConnectionMethod;
            }
            set
            {
                _accessor.ConnectionMethod = (byte)value;
            }
        }

        public DateTime? DateCreated
        {
            get
            {
                return _accessor.GrpCreateDate;
            }
        }

        public DateTime? DateUpdated
        {
            get
            {
                return _accessor.GrpUpdateDate;
            }
        }

        public string Description
        {
            get
            {
                return _accessor.GrpDescription;
            }

            set
            {
                _accessor.GrpDescription = value;
            }
        }

        /// <summary>
        /// Counts every entry in the dictionary, hosted virtual servers included, not only what
        /// SelectDiscoveryFilters returns.
        /// </summary>
        public int DiscoveryFilterCount
        {
            get
            {
                return _discoveryFilters?.Count ?? 0;
            }
        }

        /// <summary>
        /// Read-only; change it through SetCredentials.
        /// </summary>
        public UserCredential GroupCredentials
        {
            get
            {
                return _groupCredentials;
            }
        }

        /// <summary>
        /// True when at least one email relation is present in the manager.
        /// </summary>
        public bool HasEmailAssigned
        {
            get
            {
                return _emailLinks.RelatedEntities.Any();
            }
        }

        public int Id => _accessor.GrpID;

        /// <summary>
        /// Both -1 (set by the public constructors) and 0 count as new.
        /// </summary>
        public bool IsNew => Id < 1;

        public string Path => _accessor.Path;

        /// <summary>
        /// Stored as an int; the unset value -1 is cast to the enum as is.
        /// </summary>
        public ServerFilterTypes ServerFilter
        {
            get
            {
                return (ServerFilterTypes)_accessor.GrpServerFilter;
            }
            set
            {
                _accessor.GrpServerFilter = (int)value;
            }
        }

        public bool System => _accessor.GrpSystem;

        /// <summary>
        /// A null system order is read as 0; WriteXml leaves out the attribute in that case.
        /// </summary>
        public ManagedGroupDefault SystemGroupOrder
        {
            get
            {
                return (ManagedGroupDefault)(_accessor.GrpSystemGrpOrder ?? 0);
            }
        }

        public bool Temp
        {
            get
            {
                return _accessor.GrpTemp;
            }

            set
            {
                _accessor.GrpTemp = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds a <see cref="DiscoveryFilter">filter</see> for this managed group with the given properties.
        /// </summary>
        /// <param name="name">filter name.</param>
        /// <param name="type">filter type.</param>
        /// <param name="exclude">filter exclude flag.</param>
        /// <param name="childId">child group identifier</param>
        /// <param name="includeChildren">include children flag</param>
        /// <returns>
        /// <see langword="null" /> if this managed group already contains a filter with the name. Otherwise 
        /// the new filter instance.
        /// </returns>
        public DiscoveryFilter AddDiscoveryFilter(string name, DiscoveryFilterType type, bool exclude, int? childId, bool includeChildren, int? port)
        {
            // Returns null when a filter with the same name (ignoring case), type and child id
            // already exists; the inner overload repeats this check.
            if (!ValidateUniqueness(name, type, childId))
            {
                return null;
            }
            // The uniqueness check above has passed, so the inner call gives back a filter unless
            // it throws for a nested group without a child id.
            var filter = AddDiscoveryFilter(name, type, exclude, childId, null);
            filter.IncludeChild = includeChildren;
            filter.WebServicesPort = port;
            return filter;
        }

        /// <summary>
        /// Adds a <see cref="DiscoveryFilter">filter</see> for this managed group with the given properties.
        /// </summary>
        /// <param name="name">filter name.</param>
        /// <param name="type">filter type.</param>
        /// <param name="exclude">filter exclude flag.</param>
        /// <param name="childId">child group identifier</param>
        /// <returns>
        /// <see langword="null" /> if this managed group already contains a filter with the name. Otherwise 
        /// the new filter instance.
        /// </returns>
        public DiscoveryFilter AddDiscoveryFilter(string name, DiscoveryFilterType type, bool exclude, int? childId)
        {
            // Same as the five-argument overload with no note.
            return AddDiscoveryFilter(name, type, exclude, childId, null);
        }

        /// <summary>
        /// Adds a <see cref="DiscoveryFilter">filter</see> for this managed group with the given properties.
        /// </summary>
        /// <param name="name">filter name.</param>
        /// <param name="type">filter type.</param>
        /// <param name="exclude">filter exclude flag.</param>
        /// <param name="childId">child group identifier</param>
        /// <param name="note">discovery filter note</param>
        /// <returns>
        /// <see langword="null" /> if this managed group already contains a filter with the name. Otherwise 
        /// the new filter instance.
        /// </returns>
        public DiscoveryFilter AddDiscoveryFilter(string name, DiscoveryFilterType type, bool exclude, int? childId, string note)
        {
            // A match on name (ignoring case), category and child id gives null instead of an
            // exception.
            if (!ValidateUniqueness(name, type, childId))
            {
                return null;
            }

            DiscoveryFilter newFilter;

            // A nested-group filter points at another group, so it cannot be built without the
            // child group id.
            if (type == DiscoveryFilterType.NestedGroup)
            {
                if (!childId.HasValue)
                {
                    throw new ArgumentException(Resources.NoNestedGroupId, "childId");
                }

                // Built from the child group id; this overload takes no category, while the other
                // branch passes the type explicitly.
                newFilter = new DiscoveryFilter(childId.Value, name, exclude, _credentialUser);
            }
            else
            {
                // Built with this group's current Id, which is -1 for an unsaved group;
                // CommitDatabaseChangesAsync later sets GroupId on every filter.
                newFilter = new DiscoveryFilter(name, type, null, Id, exclude, _credentialUser);
            }

            // AddOrUpdate replaces any entry with the same name and category. The uniqueness check
            // also compares child id, so a nested group "A" with child 7 passes when "A" with
            // child 5 exists, and it then replaces that entry.
            _discoveryFilters.AddOrUpdate(new DiscoveryFilterUniqueKey(newFilter.Name, newFilter.Category), key => newFilter, (key, existing) => newFilter);
            newFilter.Note = note;
            // Forces the group row update on the next save, even when only the filter set changed.
            _hasDiscoveryFilterChanged = true;
            return newFilter;
        }

        /// <summary>
        /// Chooses the kind of entry from the machine: a virtual machine without a virtual server
        /// becomes an offline-image filter, one with a server becomes a hosted system under that
        /// server, and any other machine becomes a Model filter named by the resolution name.
        /// </summary>
        public async Task AddMachineAsync(MachineSummary machine, MachineResolutionParameters resolutionParameters, CancellationToken cancellationToken)
        {
            Argument.NotNull(machine, "machine");
            Argument.NotNull(resolutionParameters, "resolutionParameters");
            if (machine.VirtualMachine != null)
            {
                if (machine.VirtualMachine.VirtualServer == null)
                {
                    await AddOfflineImageToGroupAsync(machine, cancellationToken).ConfigureAwait(false);
                }
                else
                {
                    await AddOfflineHostedImageToGroupAsync(machine, cancellationToken).ConfigureAwait(false);
                }
            }
            else
            {
                var name = resolutionParameters.ResolutionName;
                // Checked here so that a duplicate name adds nothing and also assigns no
                // credential.
                if (ValidateUniqueness(name, DiscoveryFilterType.Model, null))
                {
                    var filter = AddDiscoveryFilter(name, DiscoveryFilterType.Model, false, null);
                    if ((filter != null) && (resolutionParameters.UserCredential != null))
                    {
                        // The filter gets a new UserCredential built from the resolution
                        // credential, not the same object.
                        filter.SetAdminCredentials(resolutionParameters.UserCredential == null ? null : new UserCredential(resolutionParameters.UserCredential));
                    }
                }
            }
        }

        /// <summary>
        /// Returns the existing hosted server whose name matches ignoring case and whose category
        /// matches (child id null), so repeated calls for one host share a single server.
        /// </summary>
        public HostedVirtualServer AddVirtualServer(string name, DiscoveryFilterType type, int? webServicePort, bool exclude)
        {
            Argument.NotNullOrEmpty(name, "name");

            var vServer = ReturnServerIfExists(name, type, null);

            if (vServer != null)
            {
                return vServer;
            }

            vServer = new HostedVirtualServer(name, type, webServicePort, exclude, _credentialUser);
            var key = new DiscoveryFilterUniqueKey(vServer.Name, vServer.Category);
            // Registered under the same name and category key the other lookups use.
            _discoveryFilters.TryAdd(key, vServer);
            return vServer;
        }

        /// <summary>
        /// Removes the email associated with this group details.
        /// </summary>
        public void ClearAllEmail()
        {
            // Removes every relation from the manager; the database rows change only when the
            // group is saved.
            _emailLinks.RemoveAllRelations();
        }

        /// <summary>
        /// Resets name and description to empty strings and clears the temporary flag.
        /// </summary>
        public void ClearName()
        {
            Temp = false;
            Name = string.Empty;
            Description = string.Empty;
        }

        /// <summary>
        /// Determines whether this managed group contains any nested managed group discovery filters.
        /// </summary>
        /// <returns><see langword="true"/> if there are any nested managed groups, otherwise <see langword="false"/>.</returns>
        public bool ContainsNestedMachineGroups()
        {
            // SelectDiscoveryFilters leaves out the ESX and VirtualCenter hosted offline
            // categories; nested groups are kept, so this check is not affected by that filter.
            return SelectDiscoveryFilters().Any(filter => filter.Category == DiscoveryFilterType.NestedGroup);
        }

        /// <summary>
        /// Creates a new <see cref="ManagedGroupDetails" /> instance with the given <paramref name="newName"/>.
        /// </summary>
        /// <param name="newName">Clone name.</param>
        /// <returns>A reference to the newly created instance.</returns>
        public ManagedGroupDetails Copy(string newName)
        {
            // Built through the public constructor, so the clone has Id -1, fresh UTC dates and
            // the LegacyContext creator. Temp and System are not copied.
            var clone = new ManagedGroupDetails(newName, Description, _credentialUser);
            clone._accessor.GrpServerFilter = _accessor.GrpServerFilter;
            clone._accessor.Path = _accessor.Path;
            clone._accessor.ConnectionMethod = _accessor.ConnectionMethod;

            // Each filter is cloned and keyed again from the clone's own name and category.
            foreach (var originalFilterValue in _discoveryFilters.Values)
            {
                var cloneFilter = originalFilterValue.Clone();
                var key = new DiscoveryFilterUniqueKey(cloneFilter.Name, cloneFilter.Category);
                clone._discoveryFilters.TryAdd(key, cloneFilter);
            }

            if (_groupCredentials != null)
            {
                // The clone gets the same credential object, not a copy of it.
                clone.SetCredentials(_groupCredentials);
            }

            // The adapter is built with the clone's Id, which is still -1;
            // CommitDatabaseChangesAsync saves the links with the id set at that time.
            IHasEmail cloneEmailProvider = clone.ToEmailProvider();
            foreach (var email in _emailLinks.RelatedEntities)
            {
                cloneEmailProvider.AddEmailLink(email.EmailRecipientId, email.ReportId);
            }

            return clone;
        }

        /// <summary>
        /// Deserializes a <see cref="ManagedGroupDetails" /> instance from XML stored in the provided <see cref="XmlReader" />.
        /// </summary>
        /// <param name="userCredentialXmlSerializerBuilder">builder of <see cref="IUserCredentialXmlSerializerBuilder"/> instances.</param>
        /// <param name="reader"><see cref="XmlReader" /> to be deserialized.</param>
        /// <returns><see cref="ManagedGroupDetails" /> instance deserialized from XML.</returns>
        public static async Task<ManagedGroupDetails> DeserializeAsync(IUserCredentialXmlSerializerBuilder userCredentialXmlSerializerBuilder, CredentialUser credentialUser, XmlReader reader, CancellationToken cancellationToken)
        {
            // credentialUser is not checked here, but the constructor on the next line rejects
            // null.
            Argument.NotNull(userCredentialXmlSerializerBuilder, "userCredentialXmlSerializerBuilder");
            Argument.NotNull(reader, "reader");

            // Starts from new-group defaults; ReadXml overwrites the attributes present in the XML
            // and leaves the rest as defaults, such as Temp false.
            var managedGroup = new ManagedGroupDetails(credentialUser);
            try
            {
                // The builder is set inside try so the finally clears it even when ReadXml throws.
                managedGroup._userCredentialXmlSerializerBuilder = userCredentialXmlSerializerBuilder;

                reader.MoveToContent();
                // Only a managedGroupDetails root is accepted; any other root name throws
                // InvalidOperationException with the deprecated-format message.
                if (reader.Name == "managedGroupDetails")
                {
                    managedGroup.ReadXml(reader);
                }
                else
                {
                    throw new InvalidOperationException(Resources.DeprecatedMachineGroupExportFormat);
                }
            }
            finally
            {
                managedGroup._userCredentialXmlSerializerBuilder = null;
            }

            // After reading, each hosted virtual server is asked in turn to create its virtual
            // server if missing, under the current user and machine SIDs.
            var credentialOwner = new CredentialOwner(EnvironmentExtensions.GetUserSid(), EnvironmentExtensions.MachineSid);
            foreach (var server in managedGroup.SelectHostedVirtualServers())
            {
                await server.CreateVirtualServerIfMissingAsync(credentialOwner, cancellationToken).ConfigureAwait(false);
            }
            return managedGroup;
        }

        /// <summary>
        /// Returns the <see cref="DiscoveryFilter" /> associated with the specified filter ID. Returns <see langword="null" />
        /// if filter not found.
        /// </summary>
        /// <param name="discoveryFilterId">Filter identifier.</param>
        /// <returns>The <see cref="DiscoveryFilter" /> associated with the ID if it exists, <see langword="null" /> otherwise.</returns>
        public DiscoveryFilter FindDiscoveryFilter(int discoveryFilterId)
        {
            // Searches plain filters, nested groups and wildcard servers, but not ESX or
            // VirtualCenter hosted servers, and returns the first filter with that id.
            return SelectDiscoveryFiltersInternal().FirstOrDefault(f => f.Id == discoveryFilterId);
        }

        /// <summary>
        /// Returns the <see cref="HostedVirtualSystem" /> associated with the specified filter ID. Returns <see langword="null" />
        /// if filter not found.
        /// </summary>
        /// <param name="virtualDiscoveryFilterId">Filter identifier.</param>
        /// <returns>The <see cref="HostedVirtualSystem" /> associated with the ID if it exists, <see langword="null" /> otherwise.</returns>
        public HostedVirtualSystem FindHostedVirtualSystem(int virtualDiscoveryFilterId)
        {
            // Flattens the hosted systems of every hosted server (wildcard servers included) and
            // returns the first with the given id, or null.
            return SelectHostedVirtualServers().SelectMany(server => server.HostedVirtualSystems)
                                               .FirstOrDefault(f => f.Id == virtualDiscoveryFilterId);
        }

        /// <summary>
        /// Uses the configured default connection string.
        /// </summary>
        public static Task MapCredentialsAsync(ManagedGroupDetails managedGroup, CredentialOwner credentialOwner, CancellationToken cancellationToken)
        {
            return MapCredentialsAsync(DatabaseConfiguration.ConnectionString, managedGroup, credentialOwner, cancellationToken);
        }

        /// <remarks>
        /// The assigned credentials exist in 3 sections...
        /// 1) The group's assigned credential itself.
        /// 2) The discovery filter's assigned administration and/or access credentials.
        /// 3) The hosted virtual system's assigned credentials.
        /// 
        /// This method will map all credentials accordingly.
        /// </remarks>
        public static async Task MapCredentialsAsync(string connectionString, ManagedGroupDetails managedGroup, CredentialOwner credentialOwner, CancellationToken cancellationToken)
        {
            Argument.NotNull(managedGroup, "managedGroup");

            // Keyed by Uid so a credential shared by the group, a filter and a hosted system is
            // merged once. Each Add is guarded by ContainsKey to avoid the duplicate-key
            // exception.
            var credentials = new Dictionary<Guid, UserCredential>();

            if (managedGroup._groupCredentials != null)
            {
                credentials.Add(managedGroup._groupCredentials.Uid, managedGroup._groupCredentials);
            }

            foreach (var discoveryFilter in managedGroup._discoveryFilters.Values)
            {
                if (discoveryFilter.HasAdminCredentials && !credentials.ContainsKey(discoveryFilter.AdministrativeCredentials.Uid))
                {
                    credentials.Add(discoveryFilter.AdministrativeCredentials.Uid, discoveryFilter.AdministrativeCredentials);
                }
                if (discoveryFilter.HasContainerCredentials && !credentials.ContainsKey(discoveryFilter.ContainerCredentials.Uid))
                {
                    credentials.Add(discoveryFilter.ContainerCredentials.Uid, discoveryFilter.ContainerCredentials);
                }
            }

            // ToArray fixes the list so the lookup pass below walks exactly the hosted systems
            // collected here.
            var hostedSystemsWithCredentials = managedGroup.SelectHostedVirtualServers()
                                                           .SelectMany(server => server.HostedVirtualSystems)
                                                           .Where(hostedSystem => hostedSystem.OnlineCredential != null).ToArray();
            foreach (var hostedSystem in hostedSystemsWithCredentials)
            {
                if (hostedSystem.OnlineCredential != null && !credentials.ContainsKey(hostedSystem.OnlineCredential.Uid))
                {
                    credentials.Add(hostedSystem.OnlineCredential.Uid, hostedSystem.OnlineCredential);
                }
            }

            CredentialMappingLookup mapping;
            // The transaction is created first and the connection opened in it; the merge runs and
            // commits before any reference on the group is changed.
            using (var tx = TransactionFactory.CreateCommittableTransaction())
            using (var connection = new Connection(connectionString))
            {
                await connection.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                var repository = new DbUserCredentialRepository(connectionString);
                // The merge returns a lookup from each original credential Uid to the credential
                // as stored for this owner and credential user.
                mapping = await repository.MergeCredentialsAsync(credentialOwner, managedGroup._credentialUser, credentials.Values, cancellationToken).ConfigureAwait(false);
                await tx.CommitAsync().ConfigureAwait(false);
            }

            // If an exception happens before commit, this mapping pass never runs, so the group
            // keeps its original credential objects.
            if (managedGroup._groupCredentials != null)
            {
                managedGroup._groupCredentials = mapping.TryLookupCredentialByOriginalId(managedGroup._groupCredentials.Uid);
            }

            foreach (var discoveryFilter in managedGroup._discoveryFilters.Values)
            {
                if (discoveryFilter.HasAdminCredentials)
                {
                    // Looked up by the original Uid collected in the first pass, so a credential
                    // shared by several filters maps to the same result for each.
                    var credential = mapping.TryLookupCredentialByOriginalId(discoveryFilter.AdministrativeCredentials.Uid);
                    discoveryFilter.SetAdminCredentials(credential);
                }
                if (discoveryFilter.HasContainerCredentials)
                {
                    var credential = mapping.TryLookupCredentialByOriginalId(discoveryFilter.ContainerCredentials.Uid);
                    discoveryFilter.SetContainerCredentials(credential);
                }
            }

            foreach (var hostedSystem in hostedSystemsWithCredentials)
            {
                // Repeats the null check because the array was built before the merge awaited.
                if (hostedSystem.OnlineCredential != null)
                {
                    var credential = mapping.TryLookupCredentialByOriginalId(hostedSystem.OnlineCredential.Uid);
                    hostedSystem.SetOnlineCredential(credential);
                }
            }
        }

        /// <summary>
        /// Removes the discovery filter from this groups list of filters.
        /// </summary>
        /// <param name="filter">The filter to remove. Throws an exception if null.</param>
        public void RemoveDiscoveryFilter(DiscoveryFilter filter)
        {
            // Removal goes by the name and category key, so any entry with that key is removed,
            // even when it is a different object from the filter passed in.
            Argument.NotNull(filter, "filter");
            bool removed = _discoveryFilters.TryRemove(new DiscoveryFilterUniqueKey(filter.Name, filter.Category), out _);
            // |= keeps an earlier true, so a failed removal never clears a pending change.
            _hasDiscoveryFilterChanged |= removed;
        }

        /// <summary>
        /// Removes the discovery filters from this groups list of filters.
        /// </summary>
        /// <param name="filters">The filters to removes. Throws an exception if null.</param>
        public void RemoveDiscoveryFilters(IReadOnlyCollection<DiscoveryFilter> filters)
        {
            // Each filter goes through RemoveDiscoveryFilter, so the change flag is set if at
            // least one removal succeeds.
            Argument.NotNull(filters, nameof(filters));
            foreach (var filter in filters)
            {
                RemoveDiscoveryFilter(filter);
            }
        }

        /// <summary>
        /// Removes the virtual system from this groups list of filters.
        /// </summary>
        /// <param name="systems">The virtual systems to removes. Throws an exception if null.</param>
        public void RemoveVirtualSystems(IReadOnlyCollection<HostedVirtualSystem> systems)
        {
            // Leaves the discovery filter dictionary alone; only hosted systems inside the hosted
            // servers are removed.
            Argument.NotNull(systems, nameof(systems));

            foreach (var server in SelectHostedVirtualServers())
            {
                // ToArray takes a snapshot because RemoveHostedVirtualSystem changes the
                // collection being walked.
                foreach (var hostedVirtualSystem in server.HostedVirtualSystems.ToArray())
                {
                    // Membership uses LINQ Contains with default equality, so systems must be the
                    // same instances or compare equal.
                    if (systems.Contains(hostedVirtualSystem))
                    {
                        server.RemoveHostedVirtualSystem(hostedVirtualSystem);
                        Trace.Information("HostedVirtualSystem deleted {0} : {1}", hostedVirtualSystem.EsxServerName, hostedVirtualSystem.InventoryPath);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the configured default connection string.
        /// </summary>
        public Task SaveAsync(CredentialOwner credentialOwner, CancellationToken cancellationToken)
        {
            return SaveAsync(DatabaseConfiguration.ConnectionString, credentialOwner, cancellationToken);
        }

        public async Task SaveAsync(string connectionString, CredentialOwner credentialOwner, CancellationToken cancellationToken)
        {
            // The id is captured once so every attempt that AttemptTransaction runs starts from
            // it, undoing any id written to the accessor by an attempt that did not commit.
            var originalGroupId = Id;
            await AttemptTransaction.TryAsync(SaveInternalAsync, connectionString, originalGroupId, credentialOwner, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Selects the <see cref="DiscoveryFilter" /> associated with this managed group.
        /// </summary>
        /// <returns>Sorted list of the associated discovery filters.</returns>
        public IReadOnlyList<DiscoveryFilter> SelectDiscoveryFilters()
        {
            // Excludes ESX and VirtualCenter hosted servers but keeps wildcard servers.
            return SelectDiscoveryFiltersInternal().AsReadOnlyList();
        }

        /// <summary>
        /// Selects the <see cref="HostedVirtualServer" /> the list of virtual servers associated with this managed group.
        /// </summary>
        /// <returns>Sorted list of the associated hosted servers.</returns>
        public IReadOnlyList<HostedVirtualServer> SelectHostedVirtualServers()
        {
            // Takes the three hosted server categories, then OfType drops any entry of those
            // categories that is not a HostedVirtualServer instance.
            return _discoveryFilters.Values.Where(filter => filter.Category == DiscoveryFilterType.EsxHostedOfflineSystem || filter.Category == DiscoveryFilterType.VirtualCenterHostedOfflineSystem || filter.Category == DiscoveryFilterType.VirtualServerWildcard)
                                                     .OfType<HostedVirtualServer>()
                                                     .AsReadOnlyList();
        }

        /// <summary>
        /// Returns wildcard servers typed as DiscoveryFilter; they are also part of
        /// SelectHostedVirtualServers.
        /// </summary>
        public IReadOnlyList<DiscoveryFilter> SelectWildcardHostedVirtualServers()
        {
            return _discoveryFilters.Values
                                    .Where(filter => filter.Category == DiscoveryFilterType.VirtualServerWildcard)
                                    .AsReadOnlyList();
        }

        /// <summary>
        /// Serializes the provided <see cref="ManagedGroupDetails" /> instance to XML and stores the output in the
        /// provided <see cref="XmlWriter" />.
        /// </summary>
        /// <param name="managedGroup"><see cref="ManagedGroupDetails" /> instance to serialize.</param>
        /// <param name="userCredentialXmlSerializerBuilder">builder of <see cref="IUserCredentialXmlSerializerBuilder"/> instances.</param>
        /// <param name="writer"><see cref="XmlWriter" /> to store serialized XML.</param>
        public static void Serialize(ManagedGroupDetails managedGroup, IUserCredentialXmlSerializerBuilder userCredentialXmlSerializerBuilder, XmlWriter writer)
        {
            Argument.NotNull(managedGroup, "managedGroup");
            Argument.NotNull(userCredentialXmlSerializerBuilder, "userCredentialXmlSerializerBuilder");
            Argument.NotNull(writer, "writer");

            try
            {
                // WriteXml needs the builder only if a credential is written; finally clears it
                // even when writing fails.
                managedGroup._userCredentialXmlSerializerBuilder = userCredentialXmlSerializerBuilder;
                // The wrapper element name must be managedGroupDetails for DeserializeAsync to
                // accept the output.
                writer.WriteStartElement("managedGroupDetails");
                managedGroup.WriteXml(writer);
                writer.WriteEndElement();
            }
            finally
            {
                managedGroup._userCredentialXmlSerializerBuilder = null;
            }
        }

        /// <summary>
        /// Replaces the reference only; the stored credential usage changes when the group is
        /// saved.
        /// </summary>
        public void SetCredentials(UserCredential credentials)
        {
            _groupCredentials = credentials;
        }

        public void SetPath(string path)
        {
            // The path is passed through EntityPath.Normalize with the argument 500 before
            // storage; ReadManagedGroupDetails uses this setter too.
            _accessor.Path = EntityPath.Normalize(path, 500);
        }

        public IHasEmail ToEmailProvider()
        {
            // A new adapter is made on each call and bound to the current Id, which is -1 before
            // the first save.
            return new MachineGroupEmailAdapter(Id, _emailLinks);
        }

        public ManagedGroupSummary ToSummary()
        {
            // Binds a summary from the current accessor values, so unsaved changes appear in it.
            return ManagedGroupSummary.Bind(_accessor);
        }

        #endregion

        #region Interface Implementations

        #region INamedEntity

        public int UniqueId => _accessor.GrpID;

        public string Name
        {
            get
            {
                return _accessor.GrpName;
            }
            set
            {
                _accessor.GrpName = value;
            }
        }

        #endregion

        #region ISummary

        public SummaryType SummaryType => SummaryType.MachineGroup;

        #endregion

        #region IUserCreated

        public string Creator
        {
            get
            {
                return _accessor.GrpCreatorName;
            }
        }

        #endregion

        #region IXmlSerializable

        /// <summary>
        /// No schema is supplied; reading and writing rely on the element and attribute names
        /// below.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads in xml for the <see cref="ManagedGroupDetails"/> instance.
        /// </summary>
        /// <param name="reader">Xml to read from.</param>
        public void ReadXml(XmlReader reader)
        {
            Argument.NotNull(reader, "reader");

            // Attributes are read first; MoveToElement then moves back from the attribute nodes so
            // IsEmptyElement reflects the element itself.
            ReadManagedGroupDetails(reader);
            reader.MoveToElement();
            if (reader.IsEmptyElement)
            {
                reader.Skip();
            }
            else
            {
                reader.ReadStartElement();
                reader.MoveToContent();

                // Reads child elements until the closing tag. MoveToContent skips whitespace and
                // comments, but any other non-element node, such as text, throws.
                while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None)
                {
                    if (reader.NodeType != XmlNodeType.Element)
                    {
                        throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.UnexpectedNodeType_1, reader.NodeType));
                    }

                    switch (reader.Name)
                    {
                        case "discoveryFilters":
                            ReadDiscoveryFilters(reader);
                            break;
                        case "hostedVirtualServers":
                            ReadHostedVirtualServers(reader);
                            break;
                        case "userCredential":
                            // Needs _userCredentialXmlSerializerBuilder to be set, as
                            // DeserializeAsync does, before a userCredential element appears.
                            var userCredentialSerializer = _userCredentialXmlSerializerBuilder.Build();
                            var credentials = userCredentialSerializer.Deserialize(reader, _credentialUser);
                            SetCredentials(credentials);
                            break;
                        default:
                            // Unknown child element names throw instead of being skipped.
                            throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.UnexpectedNode_1, reader.Name));
                    }

                    // Moves past whitespace so the loop test sees the next element or the closing
                    // tag.
                    reader.MoveToContent();
                }

                reader.ReadEndElement();
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            Argument.NotNull(writer, "writer");

            // Name is always written; description, path, creator and dates are written only when
            // they have values.
            writer.WriteAttributeString("name", Name);
            if (!string.IsNullOrEmpty(Description))
            {
                writer.WriteAttributeString("description", Description);
            }
            if (!string.IsNullOrEmpty(Path))
            {
                writer.WriteAttributeString("path", Path);
            }
            if (!string.IsNullOrEmpty(Creator))
            {
                writer.WriteAttributeString("creatorName", Creator);
            }
            // Both null and default(DateTime) are left out; RoundtripKind keeps the UTC kind so
            // the value reads back as UTC.
            if (DateCreated != null && DateCreated != default(DateTime))
            {
                writer.WriteAttributeString("dateCreated", XmlConvert.ToString(DateCreated.Value, XmlDateTimeSerializationMode.RoundtripKind));
            }
            if (DateUpdated != null && DateUpdated != default(DateTime))
            {
                writer.WriteAttributeString("dateUpdated", XmlConvert.ToString(DateUpdated.Value, XmlDateTimeSerializationMode.RoundtripKind));
            }

            // serverFilter and system are always written, -1 included, so a read gives back the
            // same value.
            writer.WriteAttributeString("serverFilter", XmlConvert.ToString((int)ServerFilter));
            writer.WriteAttributeString("system", XmlConvert.ToString(System));
            if (SystemGroupOrder != 0)
            {
                writer.WriteAttributeString("systemGroupOrder", XmlConvert.ToString((int)SystemGroupOrder));
            }
            // Left out when it equals Model; the reader then falls back to 0.
            if (ConnectionMethod != ConnectionMethod.Model)
            {
                writer.WriteAttributeString("connectionMethod", XmlConvert.ToString((byte)ConnectionMethod));
            }

            // Writing a credential needs the serializer builder that Serialize sets.
            if (_groupCredentials != null)
            {
                writer.WriteStartElement("userCredential");
                var userCredentialXmlSerializer = _userCredentialXmlSerializerBuilder.Build();
                userCredentialXmlSerializer.Serialize(GroupCredentials, writer);
                writer.WriteEndElement();
            }

            // Plain filters only: all three server categories are left out here because wildcard
            // servers are written with the hosted servers below.
            var discoveryFilters = SelectDiscoveryWithoutVirtualServer();
            if (discoveryFilters.Count != 0)
            {
                writer.WriteStartElement("discoveryFilters");
                foreach (DiscoveryFilter discoveryFilter in discoveryFilters)
                {
                    try
                    {
                        // Each filter borrows the builder only while it writes and has it cleared
                        // afterward, even if writing throws.
                        discoveryFilter.UserCredentialXmlSerializerBuilder = _userCredentialXmlSerializerBuilder;
                        writer.WriteStartElement("discoveryFilter");
                        discoveryFilter.WriteXml(writer);
                        writer.WriteEndElement();
                    }
                    finally
                    {
                        discoveryFilter.UserCredentialXmlSerializerBuilder = null;
                    }
                }
                writer.WriteEndElement();
            }

            // Includes wildcard servers, so every dictionary entry is written in exactly one of
            // the two sections.
            var hostedVirtualServers = SelectHostedVirtualServers();
            if (hostedVirtualServers.Count != 0)
            {
                writer.WriteStartElement("hostedVirtualServers");

                foreach (HostedVirtualServer hostedVirtualServer in hostedVirtualServers)
                {
                    try
                    {
                        hostedVirtualServer.UserCredentialXmlSerializerBuilder = _userCredentialXmlSerializerBuilder;
                        writer.WriteStartElement("hostedVirtualServer");
                        hostedVirtualServer.WriteXml(writer);
                        writer.WriteEndElement();
                    }
                    finally
                    {
                        hostedVirtualServer.UserCredentialXmlSerializerBuilder = null;
                    }
                }

                writer.WriteEndElement();
            }
        }
        #endregion

        #endregion

        #region Private

        private async Task AddOfflineHostedImageToGroupAsync(MachineSummary machine, CancellationToken cancellationToken)
        {
            // Gets or creates the ESX hosted server for the machine's virtual server name and
            // port, then adds a powered-off hosted system for the machine to it.
            var hostedServer = AddVirtualServer(machine.VirtualServerName, DiscoveryFilterType.EsxHostedOfflineSystem, machine.VirtualMachine.VirtualServer.Port, false);
            var usageRepository = new DbUserCredentialUsageRepository();
            // Loads all credentials of the credential user and indexes them by Uid so the usage
            // lookup below can resolve a credential id.
            var credentials = await new DbUserCredentialRepository().FindAsync(_credentialUser, cancellationToken).ConfigureAwait(false);
            var credentialDictionary = credentials.ToDictionary(i => i.Uid);
            var hostedSystem = new HostedVirtualSystem(machine.VirtualMachineName, Guid.Empty.ToString(), Array.Empty<string>(), machine.Path, string.Empty, VirtualMachineState.PoweredOff, hostedServer, false, _credentialUser);
            var usages = await usageRepository.FindAsync(_credentialUser, UserCredentialUsageType.OfflineMachine, new[] { machine.ManagedMachineId }, cancellationToken).ConfigureAwait(false);
            // Only the first OfflineMachine usage for this machine is used, and only if its
            // credential is among those loaded.
            if ((usages.Count > 0) && credentialDictionary.TryGetValue(usages[0].CredentialId, out var usageCredential))
            {
                hostedSystem.SetOnlineCredential(usageCredential);
            }
            hostedServer.AddHostedVirtualSystem(hostedSystem);
        }

        private async Task AddOfflineImageToGroupAsync(MachineSummary machine, CancellationToken cancellationToken)
        {
            // Uses the machine path as the filter name; null means a filter with that path and
            // category already exists.
            var addedFilter = AddDiscoveryFilter(machine.Path, DiscoveryFilterType.OfflineImage, false, null);
            if (addedFilter == null)
            {
                Trace.Warning("Could not add discovery filter: {0}", machine.Path);
                return;
            }

            // The credential is found through the OfflineMachine usage key for this machine and
            // credential user.
            var mui = CredentialUsageKey.Create(_credentialUser, UserCredentialUsageType.OfflineMachine, machine.ManagedMachineId);
            var repository = new DbUserCredentialRepository();
            var matchingCredential = await repository.FindAsync(mui, cancellationToken).ConfigureAwait(false);
            if (matchingCredential != null)
            {
                // The credential is attached only when one is found; otherwise the filter keeps
                // none.
                addedFilter.SetAdminCredentials(matchingCredential);
            }
        }

        /// <summary>
        /// Writes everything in a fixed order on one connection: group row, group credential usage,
        /// email links, pruned filter set, filter credential usages, filter email links, then
        /// hosted servers.
        /// </summary>
        private async Task CommitDatabaseChangesAsync(Connection connection, CredentialOwner credentialOwner, CancellationToken cancellationToken)
        {
            var accessor = new ManagedGroupsPersistManager(connection);

            // Negative ids are inserted; the filters are then given the group id that the insert
            // left in the accessor.
            if (_accessor.GrpID < 0)
            {
                await accessor.InsertObjectAsync(_accessor, cancellationToken).ConfigureAwait(false);

                foreach (var discoveryFilter in _discoveryFilters.Values)
                {
                    discoveryFilter.GroupId = _accessor.GrpID;
                }
            }
            else
            {
                // An existing group is updated only when its columns, its filter set or any filter
                // changed; otherwise the row and its update date are left alone.
                if (_accessor.IsDirty() || _hasDiscoveryFilterChanged || _discoveryFilters.Values.Any(filter => filter.IsDirty))
                {
                    _accessor.GrpUpdateDate = DateTime.UtcNow;
                    await accessor.UpdateObjectAsync(new ManagedGroupsKey(_accessor.GrpID), _accessor, cancellationToken).ConfigureAwait(false);
                }
            }

            // Runs after insert so that Id holds the group's real id for the usage record.
            await CommitGroupCredentialChangesAsync(connection, cancellationToken).ConfigureAwait(false);

            // Links are saved with the group id, which is already set for a new group at this
            // point.
            _emailLinks.Save(connection, _accessor.GrpID);

            // Non-wildcard hosted servers with no hosted systems are removed before the filters
            // are written; ToArray takes a snapshot since the loop removes entries from the
            // dictionary.
            foreach (var filter in _discoveryFilters.Values.OfType<HostedVirtualServer>().Where(filter => filter.Category != DiscoveryFilterType.VirtualServerWildcard).ToArray())
            {
                if (!filter.HostedVirtualSystems.Any())
                {
                    _discoveryFilters.TryRemove(new DiscoveryFilterUniqueKey(filter.Name, filter.Category), out _);
                }
            }

            // The Select sets GroupId as a side effect and ToArray runs it right away, so every
            // filter carries the group id before the replace.
            var discoveryFilters = _discoveryFilters.Values.Select(filter =>
                                                                   {
                                                                       filter.GroupId = _accessor.GrpID;
                                                                       return filter;
                                                                   }).ToArray();
            var discoveryFilterRepository = new DbDiscoveryFilterRepository(connection);
            // Writes the whole current filter set for this group id in one call.
            await discoveryFilterRepository.ReplaceByMachineGroupAsync(discoveryFilters, _accessor.GrpID, cancellationToken).ConfigureAwait(false);

            // Each call is skipped when its list is empty.
            var newUsages = discoveryFilters.SelectMany(filter => filter.GetCredentialUsages()).ToArray();
            var usageRepo = new DbUserCredentialUsageRepository(connection);
            if (newUsages.Length != 0)
            {
                await usageRepo.AddOrReplaceAsync(newUsages, cancellationToken).ConfigureAwait(false);
            }

            var removedUsages = discoveryFilters.SelectMany(filter => filter.GetRemovedCredentialUsages()).ToArray();
            if (removedUsages.Length != 0)
            {
                await usageRepo.RemoveAsync(removedUsages, cancellationToken).ConfigureAwait(false);
            }

            // Filter email links are saved after the filters have been written and given the group
            // id.
            foreach (var discoveryFilter in _discoveryFilters.Values)
            {
                discoveryFilter.SaveEmailLinks(connection);
            }

            // Every hosted server, wildcard ones included, saves itself and its hosted systems on
            // the same connection.
            foreach (var hostedVirtualServer in _discoveryFilters.Values.OfType<HostedVirtualServer>())
            {
                await hostedVirtualServer.SaveAsync(connection, credentialOwner, cancellationToken).ConfigureAwait(false);
            }
        }

        private async Task CommitGroupCredentialChangesAsync(Connection connection, CancellationToken cancellationToken)
        {
            var usageRepository = new DbUserCredentialUsageRepository(connection);
            // All ManagedMachineGroup usages for this group and credential user are removed first,
            // so clearing the credential leaves none and changing it leaves exactly one.
            await usageRepository.RemoveAsync(_credentialUser, UserCredentialUsageType.ManagedMachineGroup, new object[] { Id }, cancellationToken).ConfigureAwait(false);

            if (_groupCredentials != null)
            {
                // The usage links the credential Uid to the credential user's subject key
                // identifier and this group's id.
                var usage = UserCredentialUsage.Create(_groupCredentials.Uid, _credentialUser.SubjectKeyIdentifier, UserCredentialUsageType.ManagedMachineGroup, Id);
                await usageRepository.AddAsync(new[] { usage }, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Delete callback for the email link manager; the link deletes itself on the given
        /// connection.
        /// </summary>
        private static void DeleteEmailLinkReference(Connection connection, IEmailLink link)
        {
            link.Delete(connection);
        }

        /// <summary>
        /// Insert callback for the email link manager; the link saves itself on the given
        /// connection.
        /// </summary>
        private static void InsertEmailLinkReference(Connection connection, IEmailLink link)
        {
            link.Save(connection);
        }

        private void ReadDiscoveryFilters(XmlReader reader)
        {
            if (reader.IsEmptyElement)
            {
                reader.Skip();
            }
            else
            {
                reader.ReadStartElement();
                reader.MoveToContent();

                // Same loop shape as ReadXml, but every child must be a discoveryFilter element or
                // the read throws.
                while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None)
                {
                    if (reader.NodeType != XmlNodeType.Element || reader.Name != "discoveryFilter")
                    {
                        throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.UnexpectedNode_1, reader.Name));
                    }

                    // A discoveryFilter element with no attributes is skipped with a warning
                    // instead of being read.
                    if (!reader.HasAttributes)
                    {
                        reader.Skip();
                        Trace.Warning("Ignoring duplicate discovery filter definition.");
                    }
                    else
                    {
                        var filter = new DiscoveryFilter(_credentialUser);
                        try
                        {
                            // The filter borrows the builder for its own credentials and has it
                            // cleared even if reading fails.
                            filter.UserCredentialXmlSerializerBuilder = _userCredentialXmlSerializerBuilder;
                            filter.ReadXml(reader);
                        }
                        finally
                        {
                            filter.UserCredentialXmlSerializerBuilder = null;
                        }

                        reader.MoveToContent();

                        var key = new DiscoveryFilterUniqueKey(filter.Name, filter.Category);
                        // On a key collision the filter read first is kept, unlike
                        // AddDiscoveryFilter, which replaces.
                        _discoveryFilters.AddOrUpdate(key,
                                                      uniqueKey => filter,
                                                      (uniqueKey, existing) => existing);
                    }
                }

                reader.ReadEndElement();
            }
        }

        private void ReadHostedVirtualServers(XmlReader reader)
        {
            if (reader.IsEmptyElement)
            {
                reader.Skip();
            }
            else
            {
                reader.ReadStartElement();
                reader.MoveToContent();

                while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None)
                {
                    // Every child must be a hostedVirtualServer element or the read throws.
                    if (reader.NodeType != XmlNodeType.Element || reader.Name != "hostedVirtualServer")
                    {
                        throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.UnexpectedNode_1, reader.Name));
                    }

                    var server = new HostedVirtualServer(_credentialUser);
                    try
                    {
                        server.UserCredentialXmlSerializerBuilder = _userCredentialXmlSerializerBuilder;
                        server.ReadXml(reader);
                    }
                    finally
                    {
                        server.UserCredentialXmlSerializerBuilder = null;
                    }

                    reader.MoveToContent();

                    var key = new DiscoveryFilterUniqueKey(server.Name, server.Category);
                    // TryAdd keeps an entry already read under the same name and category; the
                    // discoveryFilters section is written, and so normally read, first.
                    _discoveryFilters.TryAdd(key, server);
                }

                reader.ReadEndElement();
            }
        }

        private void ReadManagedGroupDetails(XmlReader reader)
        {
            // Name and system are read with the non-optional helpers; the other attributes may be
            // absent.
            Name = reader.GetAttributeAsString("name");
            Description = reader.GetOptionalAttributeAsString("description");
            SetPath(reader.GetOptionalAttributeAsString("path"));
            _accessor.GrpCreatorName = reader.GetOptionalAttributeAsString("creatorName");
            _accessor.GrpCreateDate = reader.GetOptionalAttributeAsDateTime("dateCreated");
            _accessor.GrpUpdateDate = reader.GetOptionalAttributeAsDateTime("dateUpdated");
            // A missing serverFilter gives -1, the same as the constructor default.
            ServerFilter = (ServerFilterTypes)(reader.GetOptionalAttributeAsInt32("serverFilter") ?? -1);
            _accessor.GrpSystem = reader.GetAttributeAsBoolean("system");
            // Null is kept as is and read back as 0 by SystemGroupOrder.
            _accessor.GrpSystemGrpOrder = reader.GetOptionalAttributeAsInt16("systemGroupOrder");
            // A missing connectionMethod gives 0, matching the constructor default.
            ConnectionMethod = (ConnectionMethod)(reader.GetOptionalAttributeAsInt32("connectionMethod") ?? 0);
        }

        private HostedVirtualServer ReturnServerIfExists(string name, DiscoveryFilterType category, int? childId)
        {
            // Matches name ignoring case, exact category and child id; a server added by
            // AddVirtualServer has child id null.
            return SelectHostedVirtualServers().FirstOrDefault(filter => string.Equals(filter.Name, name, StringComparison.OrdinalIgnoreCase) && filter.Category == category && filter.ChildGroupId == childId);
        }

        private async Task SaveInternalAsync(string connectionString, int originalGroupId, CredentialOwner credentialOwner, CancellationToken cancellationToken)
        {
            // Restores the id captured by SaveAsync so this attempt inserts or updates based on
            // the state before any earlier attempt.
            _accessor.GrpID = originalGroupId;
            using (var connection = new Connection(connectionString))
            using (var tx = TransactionFactory.CreateCommittableTransaction())
            {
                // The connection is opened in the transaction before any change is written, and
                // commit is reached only if every write completes.
                await connection.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                await CommitDatabaseChangesAsync(connection, credentialOwner, cancellationToken).ConfigureAwait(false);
                await tx.CommitAsync().ConfigureAwait(false);
            }
        }

        private IEnumerable<DiscoveryFilter> SelectDiscoveryFiltersInternal()
        {
            // Excludes the ESX and VirtualCenter hosted server categories but keeps wildcard
            // servers.
            return _discoveryFilters.Values.Where(filter => (filter.Category != DiscoveryFilterType.EsxHostedOfflineSystem) && (filter.Category != DiscoveryFilterType.VirtualCenterHostedOfflineSystem));
        }

        private IReadOnlyList<DiscoveryFilter> SelectDiscoveryWithoutVirtualServer()
        {
            // Excludes all three server categories; WriteXml uses it so wildcard servers are not
            // written twice.
            return _discoveryFilters.Values.Where(filter => (filter.Category != DiscoveryFilterType.EsxHostedOfflineSystem) &&
                                                            (filter.Category != DiscoveryFilterType.VirtualCenterHostedOfflineSystem) &&
                                                            (filter.Category != DiscoveryFilterType.VirtualServerWildcard)).ToArray();
        }

        private static void SetEmailLinkReference(IEmailLink link, int managedGroupId)
        {
            // Called by the email link manager to give a link this group's id.
            link.LinkedObjectId = managedGroupId;
        }

        /// <summary>
        /// Linear scan: a filter counts as a duplicate only when name (ignoring case), category and
        /// child id all match. For example, an existing Model filter "Srv1" with no child id makes
        /// "srv1" as Model return false, while "srv1" as OfflineImage returns true.
        /// </summary>
        private bool ValidateUniqueness(string name, DiscoveryFilterType category, int? childId)
        {
            foreach (var discoveryFilter in _discoveryFilters.Values)
            {
                if (string.Equals(discoveryFilter.Name, name, StringComparison.OrdinalIgnoreCase) && discoveryFilter.Category == category
                    && discoveryFilter.ChildGroupId == childId)
                {
                    return false;
                }
            }

            return true;
        }

        #endregion Private
    }
}
