/*
 * Models a discovery filter for a vCenter, ESX host or wildcard virtual server that owns a set of
 * hosted virtual systems keyed by their unique key. Systems reach the set by add or merge, XML
 * import, cloning or binding from database accessors, and leave it by removal. Saving runs in a
 * fixed order: first make sure a matching vCenter or hypervisor record, its stored credential and
 * its credential usage exist, then bulk-merge the system rows and copy the database ids back onto
 * the in-memory systems. XML export and import set credential mobilization on each system only for
 * the length of that system's read or write. Equality and hashing use the server name compared
 * ordinally and case-insensitively.
 */
namespace MELRERO.Data.Protect.Machines.VirtualMachines
{
    using MELRERO.Core;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Transactions;
    using System.Xml;
    using MELRERO.Data;
    using MELRERO.Data.Configuration;
    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Data.Protect.Machines.DbAccess;
    using MELRERO.Data.Protect.Machines.VirtualMachines.DbAccess;
    using MELRERO.Data.Protect.Properties;
    using MELRERO.Data.Protect.Virtual;
    using MELRERO.Data.Services.Credentials;
    using MELRERO.Data.Services.Events.DbAccess;

    public sealed class HostedVirtualServer : DiscoveryFilter, IEquatable<HostedVirtualServer>
    {
        /// <summary>
        /// Holds the hosted systems by unique key. Bind, ReadHostedVirtualSystems and Clone insert
        /// with TryAdd, so when a second system has a key already present it is dropped;
        /// AddHostedVirtualSystem merges it into the stored one instead.
        /// </summary>
        private readonly ConcurrentDictionary<HostedVirtualSystemUniqueKey, HostedVirtualSystem> _hostedVirtualSystems;

        /// <summary>
        /// Raw thumbprint bytes, possibly null. They are written to XML as hex text, and a null
        /// value leaves the element out. They are also passed into any Hypervisor or VCenterServer
        /// record created on save.
        /// </summary>
        private byte[] _certificateThumbprint;

        /// <summary>
        /// This is OR-ed into IsDirty. Nothing in this class resets it, so once add, remove, clone
        /// or delete sets it, IsDirty stays true for this instance.
        /// </summary>
        private bool _isDirty;

        public HostedVirtualServer(string name, DiscoveryFilterType type, int? webServicePort, bool exclude, CredentialUser credentialUser)
            : base(name, type, webServicePort, exclude, credentialUser)
        {
            // Only the public name-based constructor checks the category. The accessor and
            // credential-only constructors accept whatever the base class holds.
            if (type != DiscoveryFilterType.EsxHostedOfflineSystem && type != DiscoveryFilterType.VirtualCenterHostedOfflineSystem && type != DiscoveryFilterType.VirtualServerWildcard)
            {
                throw new ArgumentOutOfRangeException(nameof(type), type, Resources.InvalidDiscoveryFilterType);
            }

            _hostedVirtualSystems = new ConcurrentDictionary<HostedVirtualSystemUniqueKey, HostedVirtualSystem>();
        }

        internal HostedVirtualServer(DiscoveryFilterAccessor accessor, CredentialUser credentialUser)
            : base(accessor, credentialUser)
        {
            _hostedVirtualSystems = new ConcurrentDictionary<HostedVirtualSystemUniqueKey, HostedVirtualSystem>();
        }

        public HostedVirtualServer(CredentialUser credentialUser)
            : base(credentialUser)
        {
            _hostedVirtualSystems = new ConcurrentDictionary<HostedVirtualSystemUniqueKey, HostedVirtualSystem>();
        }

        public IEnumerable<HostedVirtualSystem> HostedVirtualSystems
        {
            get { return _hostedVirtualSystems.Values; }
        }

        public UserCredential ServerCredentials
        {
            get
            {
                return ContainerCredentials;
            }
        }

        /// <summary>
        /// When a system with the same UniqueId is already stored, the incoming one is merged into
        /// it and the stored instance is returned. Otherwise the incoming instance is stored and
        /// returned. Callers should keep the returned reference, not the argument. The dirty flag
        /// is set in both cases.
        /// </summary>
        public HostedVirtualSystem AddHostedVirtualSystem(HostedVirtualSystem system)
        {
            Argument.NotNull(system, nameof(system));

            HostedVirtualSystemUniqueKey key = system.UniqueId;
            _isDirty = true;
            
            HostedVirtualSystem existingSystem;
            if (_hostedVirtualSystems.TryGetValue(key, out existingSystem))
            {
                existingSystem.Merge(system);
                return existingSystem;
            }

            _hostedVirtualSystems.TryAdd(system.UniqueId, system);
            return system;
        }

        /// <summary>
        /// Runs DeleteServersInternal through AttemptTransaction.Try, so every listed server is
        /// deleted inside one transaction scope.
        /// </summary>
        public static void DeleteServers(IList<HostedVirtualServer> servers)
        {
            Argument.NotNull(servers, nameof(servers));

            AttemptTransaction.Try(DeleteServersInternal, servers);
        }

        public byte[] GetServerCertificateThumbprint()
        {
            return _certificateThumbprint;
        }

        public bool HostedSystemExists(HostedVirtualSystem system)
        {
            Argument.NotNull(system, nameof(system));

            HostedVirtualSystemUniqueKey key = system.UniqueId;
            return _hostedVirtualSystems.ContainsKey(key);
        }

        /// <summary>
        /// Removing a system whose key is absent does nothing to the set but still marks the server
        /// dirty.
        /// </summary>
        public void RemoveHostedVirtualSystem(HostedVirtualSystem system)
        {
            Argument.NotNull(system, nameof(system));

            _isDirty = true;

            HostedVirtualSystem unused;
            _hostedVirtualSystems.TryRemove(system.UniqueId, out unused);
        }

        /// <summary>
        /// The order matters. The vCenter or hypervisor record and its credential usage are ensured
        /// first, then the hosted systems are merged under this filter's Id. Only credentialOwner
        /// is null-checked here.
        /// </summary>
        public async Task SaveAsync(Connection connection, CredentialOwner credentialOwner, CancellationToken cancellationToken)
        {
            Argument.NotNull(credentialOwner, nameof(credentialOwner));

            await CreateVirtualServerIfMissingInternalAsync(connection, credentialOwner, cancellationToken).ConfigureAwait(false);

            await SaveHostedVirtualSystemAsync(connection, Id, cancellationToken).ConfigureAwait(false);
        }

        public void SetServerThumbprint(byte[] thumbprint)
        {
            _certificateThumbprint = thumbprint;
        }

        /// <summary>
        /// Email links are not supported on this filter type, so this always throws.
        /// </summary>
        public override void AddEmailLink(int recipientId, int reportId)
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Builds the copy with the public constructor, so the category check runs again. It copies
        /// both credential kinds, then deep-clones each hosted system with Id and DiscoveryFilterId
        /// set to -1, which marks them as not yet stored.
        /// </summary>
        internal override DiscoveryFilter Clone()
        {
            HostedVirtualServer clonedFilter = new HostedVirtualServer(Name, Category, WebServicesPort, IsExcluded, CredentialUser);
            clonedFilter.SetAdminCredentials(AdministrativeCredentials);
            clonedFilter.SetContainerCredentials(ContainerCredentials);
            _isDirty = true;
            foreach (HostedVirtualSystem c in _hostedVirtualSystems.Values)
            {
                HostedVirtualSystem clonedSystem = c.Clone();
                clonedSystem.Id = -1;
                clonedSystem.DiscoveryFilterId = -1;
                clonedFilter._hostedVirtualSystems.TryAdd(clonedSystem.UniqueId, clonedSystem);
            }

            return clonedFilter;
        }

        internal override void Delete(Connection connection)
        {
            // An Id of 0 or less means the filter was never stored, so nothing is deleted.
            // Otherwise each hosted system is deleted before the base row.
            if (Id > 0)
            {
                _isDirty = true;
                foreach (HostedVirtualSystem hostedVirtualSystem in _hostedVirtualSystems.Values)
                {
                    hostedVirtualSystem.Delete(connection);
                }

                base.Delete(connection);
            }
        }

        /// <summary>
        /// Reports only the administrative credential, as one VirtualServerCredentials usage tied
        /// to the accessor id. Container credentials are not reported, and a null admin credential
        /// yields an empty list.
        /// </summary>
        internal override IReadOnlyList<UserCredentialUsage> GetCredentialUsages()
        {
            if (AdministrativeCredentials != null)
            {
                return new[] { UserCredentialUsage.Create(AdministrativeCredentials.Uid, CredentialUser.SubjectKeyIdentifier, UserCredentialUsageType.VirtualServerCredentials, Accessor.Id) };
            }

            return Array.Empty<UserCredentialUsage>();
        }

        public override bool IsDirty
        {
            get { return base.IsDirty || _isDirty; }
        }

        /// <summary>
        /// The reader must sit on a hostedVirtualServer element. Its discoveryFilter,
        /// hostedVirtualSystems and certificateThumbprint children may come in any order and may be
        /// absent. Any other element, and any non-element node, throws. The loop stops at the
        /// parent end element or at end of input.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            Argument.NotNull(reader, nameof(reader));

            if (reader.Name != "hostedVirtualServer")
            {
                throw new InvalidOperationException(Resources.DeprecatedMachineGroupExportFormat);
            }

            reader.ReadStartElement();
            reader.MoveToContent();
            while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None)
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    throw new InvalidOperationException(
                        string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.UnexpectedNodeType_1, reader.NodeType));
                }

                if (reader.Name == "discoveryFilter")
                {
                    // The base reader consumes the whole discoveryFilter element, including its
                    // start and end tags.
                    base.ReadXml(reader);
                    reader.MoveToContent();
                }
                else if (reader.Name == "hostedVirtualSystems")
                {
                    ReadHostedVirtualSystems(reader);
                    reader.MoveToContent();
                }
                else if (reader.Name == "certificateThumbprint")
                {
                    reader.ReadStartElement();
                    reader.MoveToContent();
                    // Converts the element's hex text back into bytes, the reverse of ToHexString
                    // in WriteXml.
                    _certificateThumbprint = reader.ReadContentAsString().FromHexString();
                    reader.ReadEndElement();
                }
                else
                {
                    throw new InvalidOperationException(
                        string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.UnexpectedNode_1, reader.Name));
                }
            }

            reader.ReadEndElement();
        }

        /// <summary>
        /// Clears both credential kinds. The admin credential goes through SetAdminCredentials, and
        /// the container credential is set directly.
        /// </summary>
        public override void RemoveCredentials()
        {
            SetAdminCredentials(null);
            ContainerCredentials = null;
        }

        public override void SetContainerCredentials(UserCredential credential)
        {
            ContainerCredentials = credential;
        }

        /// <summary>
        /// Writes only the children, so the caller writes the enclosing hostedVirtualServer element
        /// that ReadXml expects. The order is discoveryFilter, then the thumbprint when non-null,
        /// then hostedVirtualSystems only when at least one system exists.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            Argument.NotNull(writer, nameof(writer));

            writer.WriteStartElement("discoveryFilter");
            base.WriteXml(writer);
            writer.WriteEndElement();
            if (_certificateThumbprint != null)
            {
                writer.WriteElementString("certificateThumbprint", _certificateThumbprint.ToHexString());
            }

            if (HostedVirtualSystems.Any())
            {
                writer.WriteStartElement("hostedVirtualSystems");
                foreach (HostedVirtualSystem system in HostedVirtualSystems)
                {
                    try
                    {
                        // Mobilization is set just before each system writes itself, and the
                        // finally block clears it even when the write throws.
                        system.SetCredentialMobilization(this.UserCredentialXmlSerializerBuilder);
                        writer.WriteStartElement("hostedVirtualSystem");
                        system.WriteXml(writer);
                        writer.WriteEndElement();
                    }
                    finally
                    {
                        system.SetCredentialMobilization(null);
                    }
                }

                writer.WriteEndElement();
            }
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as HostedVirtualServer);
        }

        /// <summary>
        /// This matches Equals, since both use OrdinalIgnoreCase on Name. For example, "Host01" and
        /// "HOST01" are equal and hash the same.
        /// </summary>
        public override int GetHashCode()
        {
            return StringComparer.OrdinalIgnoreCase.GetHashCode(Name);
        }

        public override string ToString()
        {
            return Name;
        }

        #region IEquatable Members
        public bool Equals(HostedVirtualServer other)
        {
            if (this == other)
            {
                return true;
            }

            if (other == null)
            {
                return false;
            }

            // Only the name is compared, so two servers with different categories, ports or
            // systems still count as equal.
            return StringComparer.OrdinalIgnoreCase.Equals(Name, other.Name);
        }
        #endregion IEquatable Members

        /// <summary>
        /// Rebuilds a filter from its stored accessor and adds each bound hosted system. It then
        /// looks up a facade under the filter's Name to supply the container credential and the
        /// thumbprint. When no facade matches, both stay unset, and a later save skips creating a
        /// credential.
        /// </summary>
        internal static HostedVirtualServer Bind(DiscoveryFilterAccessor accessor, ILookup<MachineGroupEventSubscriptionKey, EventSubscriptionAccessor> eventSubscriptionsByKey, IReadOnlyList<HostedVirtualSystemAccessor> hostedSystems, IReadOnlyDictionary<int, UserCredential> hostedSystemCredentialById, IReadOnlyDictionary<string, IVirtualServerFacade> virtualServerFacadesByName, CredentialUser credentialUser)
        {
            var filter = new HostedVirtualServer(accessor, credentialUser);
            
            foreach (HostedVirtualSystemAccessor c in hostedSystems)
            {
                HostedVirtualSystem system = HostedVirtualSystem.Bind(c, filter, eventSubscriptionsByKey, hostedSystemCredentialById, credentialUser);
                filter._hostedVirtualSystems.TryAdd(system.UniqueId, system);
            }

            IVirtualServerFacade server;
            if (virtualServerFacadesByName.TryGetValue(filter.Name, out server))
            {
                filter.SetContainerCredentials(server.ServerCredential);
                filter.SetServerThumbprint(server.GetCertificateThumbprint());
            }

            return filter;
        }

        /// <summary>
        /// The public entry point. It wraps the overload that opens its own connection in
        /// AttemptTransaction.TryAsync.
        /// </summary>
        internal Task CreateVirtualServerIfMissingAsync(CredentialOwner owner, CancellationToken cancellationToken)
        {
            return AttemptTransaction.TryAsync(CreateVirtualServerIfMissingInternalAsync, owner, cancellationToken);
        }

        [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times", Justification = "Known limitation of the compiler analyzer.")]
        private async Task CreateHypervisorIfMissingAsync(Connection connection, CredentialOwner credentialOwner, Hypervisor hypervisor, CancellationToken cancellationToken)
        {
            if (hypervisor == null)
            {
                // A new hypervisor uses Name as both of its name arguments. The port falls back to
                // 443 when WebServicesPort is null, so a null port is stored as 443.
                hypervisor = new Hypervisor(Name, Name, GetServerCertificateThumbprint()) { Port = WebServicesPort ?? 443 };
                await DbHypervisorRepository.AddOrUpdateInternalAsync(connection, hypervisor, credentialOwner.User, cancellationToken).ConfigureAwait(false);
            }

            await CreateServerCredentialIfMissingAsync(connection, hypervisor?.Id, credentialOwner, UserCredentialUsageType.HypervisorAccess, cancellationToken).ConfigureAwait(false);
            // The usage step reads ServerCredentials.Uid, so it runs only when a server credential
            // is present.
            if (ServerCredentials != null)
            {
                await CreateServerCredentialUsageIfMissingAsync(connection, hypervisor.Id, UserCredentialUsageType.HypervisorAccess, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Credentials are merged only when a server id is known, no usage of this type exists yet
        /// for that id, and ServerCredentials is set. The merged store copy is then found by the
        /// original Uid and replaces the container credential. As a result, the usage created next
        /// points at the stored credential.
        /// </summary>
        private async Task CreateServerCredentialIfMissingAsync(Connection connection, int? serverId, CredentialOwner credentialOwner, UserCredentialUsageType usageType, CancellationToken cancellationToken)
        {
            IReadOnlyList<UserCredentialUsage> usages = null;
            if (serverId != null)
            {
                var usageRepository = new DbUserCredentialUsageRepository(connection);
                usages = await usageRepository.FindAsync(CredentialUser, usageType, new[] { serverId.Value }, cancellationToken).ConfigureAwait(false);
            }

            if (ServerCredentials != null && usages != null && usages.Count == 0)
            {
                var credentialRepository = new DbUserCredentialRepository(connection);
                CredentialMappingLookup lookupResult = await credentialRepository.MergeCredentialsAsync(credentialOwner, CredentialUser, new[] { ServerCredentials }, cancellationToken).ConfigureAwait(false);
                // Calls the base implementation directly rather than the override in this class.
                base.SetContainerCredentials(lookupResult.TryLookupCredentialByOriginalId(ServerCredentials.Uid));
            }
        }

        /// <summary>
        /// Adds exactly one usage linking ServerCredentials to the server id when none of this type
        /// exists. Calling it again does not duplicate the usage. Callers must ensure
        /// ServerCredentials is non-null.
        /// </summary>
        private async Task CreateServerCredentialUsageIfMissingAsync(Connection connection, int serverId, UserCredentialUsageType usageType, CancellationToken cancellationToken)
        {
            var usageRepository = new DbUserCredentialUsageRepository(connection);
            IReadOnlyList<UserCredentialUsage> existingUsages = await usageRepository.FindAsync(CredentialUser, usageType, new[] { serverId }, cancellationToken).ConfigureAwait(false);
            if (existingUsages.Count == 0)
            {
                UserCredentialUsage usage = UserCredentialUsage.Create(ServerCredentials.Uid, CredentialUser.SubjectKeyIdentifier, usageType, serverId);
                await usageRepository.AddAsync(new[] { usage }, cancellationToken).ConfigureAwait(false);
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times", Justification = "Known limitation of the compiler analyzer.")]
        private async Task CreateVCenterIfMissingAsync(Connection connection, CredentialOwner credentialOwner, VCenterServer vCenter, CancellationToken cancellationToken)
        {
            if (vCenter == null)
            {
                vCenter = new VCenterServer(Name, WebServicesPort ?? 443, GetServerCertificateThumbprint());
                await DbVCenterServerRepository.AddOrUpdateInternalAsync(connection, vCenter, credentialOwner.User, cancellationToken).ConfigureAwait(false);
            }

            await CreateServerCredentialIfMissingAsync(connection, vCenter?.Id, credentialOwner, UserCredentialUsageType.VirtualCenterAccess, cancellationToken).ConfigureAwait(false);
            if (ServerCredentials != null)
            {
                await CreateServerCredentialUsageIfMissingAsync(connection, vCenter.Id, UserCredentialUsageType.VirtualCenterAccess, cancellationToken).ConfigureAwait(false);
            }
        }

        private async Task CreateVirtualServerIfMissingInternalAsync(Connection connection, CredentialOwner credentialOwner, CancellationToken cancellationToken)
        {
            // Wildcard filters have no server record, so they return here without any database
            // work.
            if (Category != DiscoveryFilterType.VirtualCenterHostedOfflineSystem && Category != DiscoveryFilterType.EsxHostedOfflineSystem)
            {
                return;
            }

            // Both kinds are looked up by the same Name so that one name is never registered as
            // both a vCenter and a hypervisor.
            VCenterServer vCenter = await DbVCenterServerRepository.FindInternalAsync(connection, Name, credentialOwner.User, cancellationToken).ConfigureAwait(false);
            Hypervisor hypervisor = await DbHypervisorRepository.FindInternalAsync(connection, Name, credentialOwner.User, cancellationToken).ConfigureAwait(false);

            switch (Category)
            {
                case DiscoveryFilterType.VirtualCenterHostedOfflineSystem:
                    // A vCenter filter whose name already belongs to a hypervisor is skipped with
                    // a warning, and nothing is created.
                    if (hypervisor != null)
                    {
                        Trace.Out().Warning("Skipping {0} since it would conflict with an existing Hypervisor definition.", Name);
                        return;
                    }

                    await CreateVCenterIfMissingAsync(connection, credentialOwner, vCenter, cancellationToken).ConfigureAwait(false);
                    break;
                case DiscoveryFilterType.EsxHostedOfflineSystem:
                    // The reverse case: an ESX filter whose name already belongs to a vCenter is
                    // skipped with a warning.
                    if (vCenter != null)
                    {
                        Trace.Out().Warning("Skipping {0} since it would conflict with an existing vCenter definition.", Name);
                        return;
                    }

                    await CreateHypervisorIfMissingAsync(connection, credentialOwner, hypervisor, cancellationToken).ConfigureAwait(false);
                    break;
            }
        }

        /// <summary>
        /// Opens its own connection. When the connection is already enlisted in an ambient
        /// transaction, no committable transaction is made and the outer transaction decides.
        /// Otherwise the local one is committed only after the work succeeds and is disposed
        /// uncommitted if it throws.
        /// </summary>
        private async Task CreateVirtualServerIfMissingInternalAsync(CredentialOwner credentialOwner, CancellationToken cancellationToken)
        {
            if (Category != DiscoveryFilterType.VirtualCenterHostedOfflineSystem && Category != DiscoveryFilterType.EsxHostedOfflineSystem)
            {
                return;
            }

            using (var connection = new Connection(DatabaseConfiguration.ConnectionString))
            using (CommittableTransaction tx = connection.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
            {
                await connection.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                await CreateVirtualServerIfMissingInternalAsync(connection, credentialOwner, cancellationToken).ConfigureAwait(false);
                if (tx != null)
                {
                    await tx.CommitAsync().ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// All deletes share one scope, and Complete runs only after every filter is deleted. A
        /// failure on any filter therefore rolls all of them back.
        /// </summary>
        private static void DeleteServersInternal(IList<HostedVirtualServer> filters)
        {
            using (var scope = TransactionFactory.CreateTransactionScope())
            using (var connection = new Connection(DatabaseConfiguration.ConnectionString))
            {
                connection.Open();

                foreach (HostedVirtualServer filter in filters)
                {
                    filter.Delete(connection);
                }

                scope.Complete();
            }
        }

        private void ReadHostedVirtualSystems(XmlReader reader)
        {
            // An empty hostedVirtualSystems element holds no systems, so it is skipped whole.
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }

            reader.ReadStartElement();
            reader.MoveToContent();
            while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None)
            {
                // Not dealing with comments, processing instructions and the rest.
                if (reader.NodeType != XmlNodeType.Element || reader.Name != "hostedVirtualSystem")
                {
                    throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.UnexpectedNode_1, reader.Name));
                }

                // Each new system gets this server as its owner and the same CredentialUser before
                // it reads its own element.
                var hostedVirtualSystem = new HostedVirtualSystem(this, CredentialUser);
                try
                {
                    hostedVirtualSystem.SetCredentialMobilization(this.UserCredentialXmlSerializerBuilder);
                    hostedVirtualSystem.ReadXml(reader);
                }
                finally
                {
                    hostedVirtualSystem.SetCredentialMobilization(null);
                }

                reader.MoveToContent();
                // A system whose key is already present, for example one repeated in the file, is
                // dropped here.
                _hostedVirtualSystems.TryAdd(hostedVirtualSystem.UniqueId, hostedVirtualSystem);
            }

            reader.ReadEndElement();
        }

        private async Task SaveHostedVirtualSystemAsync(Connection connection, int managedListId, CancellationToken cancellationToken)
        {
            // When there are no systems, an empty array is still passed, so the bulk merge runs
            // with no rows for this managedListId.
            HostedVirtualSystemAccessor[] accessors = _hostedVirtualSystems.IsEmpty ? Array.Empty<HostedVirtualSystemAccessor>() : _hostedVirtualSystems.Values.Select((i) => i.Accessor).ToArray();
            var dbManager = new HostedVirtualSystemPersistManager(connection);
            IList<HostedVirtualSystemAccessor> accessorsAfterSave = await dbManager.BulkMergeByIdAsync(managedListId, accessors, cancellationToken).ConfigureAwait(false);
            // Saved rows are matched back by a key rebuilt from Uuid, InventoryPath and
            // ServerName. Guid.Parse throws on a malformed Uuid, ToDictionary throws on duplicate
            // keys, and the indexer below throws when a rebuilt key is not in the set.
            foreach (KeyValuePair<HostedVirtualSystemUniqueKey, HostedVirtualSystemAccessor> kvp in accessorsAfterSave.ToDictionary((i) => new HostedVirtualSystemUniqueKey(Guid.Parse(i.Uuid), i.InventoryPath, i.ServerName)))
            {
                // Copying the stored Id and ManagedListId back replaces the -1 placeholders, so
                // the next save updates these rows.
                _hostedVirtualSystems[kvp.Key].Id = kvp.Value.Id;
                _hostedVirtualSystems[kvp.Key].DiscoveryFilterId = kvp.Value.ManagedListId;
            }

            // Runs after the ids are copied back, so email updates and online credentials are
            // saved against each system's stored id.
            foreach (KeyValuePair<HostedVirtualSystemUniqueKey, HostedVirtualSystem> kvp in _hostedVirtualSystems)
            {
                kvp.Value.SaveEmailUpdates(connection);
                await kvp.Value.SaveOnlineCredentialAsync(connection, cancellationToken).ConfigureAwait(false);
            }
        }
    }
}
