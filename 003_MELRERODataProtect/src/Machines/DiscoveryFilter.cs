/*
 * Models one discovery filter: a named scope such as a domain, IP range, organizational unit or
 * nested group, belonging to a discovery group. Persisted fields live in a
 * DiscoveryFilterAccessor. Admin and container credentials, email subscriptions and the disk mount
 * port are held beside it, and dirty tracking combines all of them. The static Bind builds filters
 * from already-queried rows, handing hosted virtual system and ESX cluster rows to
 * HostedVirtualServer.Bind. ReadXml and WriteXml round-trip the filter as attributes plus optional
 * credential child elements. DiscoveryFilterUniqueKey identifies a filter by name, compared
 * ignoring case, together with its category.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using MELRERO.Core;
using MELRERO.Core.Xml;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Emails;
using MELRERO.Data.Protect.Machines.DbAccess;
using MELRERO.Data.Protect.Machines.VirtualMachines;
using MELRERO.Data.Protect.Machines.VirtualMachines.DbAccess;
using MELRERO.Data.Protect.Virtual;
using MELRERO.Data.Services.Credentials;
using MELRERO.Data.Services.Events;
using MELRERO.Data.Services.Events.DbAccess;

namespace MELRERO.Data.Protect.Machines
{
    /// <summary>
    /// Represents a discovery filter being used as a scope for data analysis.
    /// </summary>
    public class DiscoveryFilter : IKeyedType<int>, IHasEmail, IMutable, IXmlSerializable
    {
        /// <summary>
        /// Backing row for most properties; its own IsDirty feeds IsDiscoveryFilterDirty.
        /// </summary>
        private readonly DiscoveryFilterAccessor _accessor;
        private readonly CredentialUser _credentialUser;
        /// <summary>
        /// Tracks email links keyed by (recipient, report); the three callbacks set the linked
        /// filter id, insert a link and delete a link when the manager saves.
        /// </summary>
        private readonly RelatedEntityManager<int, EmailKey, IEmailLink> _emailLinks;
        private UserCredential _adminCreds;
        /// <summary>
        /// Set to true by SetAdminCredentials even when the value is unchanged, which makes the
        /// filter dirty; Bind assigns _adminCreds directly so freshly loaded filters stay clean.
        /// </summary>
        private bool _adminCredsModified;
        private UserCredential _containerCreds;
        private bool _containerCredsModified;
        /// <summary>
        /// Kept on the object rather than in the accessor, so changing it does not affect IsDirty;
        /// ReadXml and WriteXml carry it.
        /// </summary>
        private int? _diskMountPort;
        /// <summary>
        /// Build is called on this whenever XML credentials are read or written, so it must be
        /// assigned before ReadXml meets a credential element or WriteXml has credentials to write.
        /// </summary>
        private IUserCredentialXmlSerializerBuilder _userCredentialXmlSerializerBuilder;

        /// <summary>
        /// The maximum note length.
        /// </summary>
        public const int MaxNoteLength = 100;

        internal DiscoveryFilter(string name, DiscoveryFilterType type, int? webServicePort, int groupId, bool isExcluded,
        CredentialUser credentialUser)
        : this(type, groupId, isExcluded, credentialUser)
        {
            _accessor.Name = name;
            _accessor.WebServicesPort = webServicePort;
        }

        /// <summary>
        /// IncludeChildOU starts true only for OrganizationalUnit filters and false for every other
        /// type.
        /// </summary>
        private DiscoveryFilter(DiscoveryFilterType type, int groupId, bool isExcluded,
        CredentialUser credentialUser)
        : this(credentialUser)
        {
            _accessor.IncludeChildOU = type == DiscoveryFilterType.OrganizationalUnit;
            _accessor.Type = (int)type;
            _accessor.DiscoveryGroupId = groupId;
            _accessor.IsExcluded = isExcluded;
        }

        /// <summary>
        /// Leaves DiscoveryGroupId at the accessor's default, unlike the overload that also takes a
        /// group id.
        /// </summary>
        internal DiscoveryFilter(string name, DiscoveryFilterType type, int? webServicePort, bool isExcluded,
        CredentialUser credentialUser)
        : this(type, isExcluded, credentialUser)
        {
            _accessor.Name = name;
            _accessor.WebServicesPort = webServicePort;
        }

        /// <summary>
        /// A nested group filter points at the child group through ChildDiscoveryGroupId, takes the
        /// child's name, and carries no web services port.
        /// </summary>
        internal DiscoveryFilter(int childGroupId, string childGroupName, bool isExcluded, CredentialUser credentialUser)
        : this(DiscoveryFilterType.NestedGroup, isExcluded, credentialUser)
        {
            _accessor.Name = childGroupName;
            _accessor.WebServicesPort = null;
            _accessor.ChildDiscoveryGroupId = childGroupId;
        }

        /// <summary>
        /// Every other constructor ends up here, so _emailLinks is always created.
        /// </summary>
        internal DiscoveryFilter(DiscoveryFilterAccessor accessor, CredentialUser credentialUser)
        {
            _accessor = accessor;
            _credentialUser = credentialUser;
            _emailLinks = new RelatedEntityManager<int, EmailKey, IEmailLink>(SetLinkedObjectId,
                InsertEmailLink, DeleteEmailLink);
        }

        private DiscoveryFilter(DiscoveryFilterType type, bool isExcluded, CredentialUser credentialUser)
            : this(credentialUser)
        {
            _accessor.IncludeChildOU = type == DiscoveryFilterType.OrganizationalUnit;
            _accessor.Type = (int)type;
            _accessor.IsExcluded = isExcluded;
        }

        /// <summary>
        /// Existing links are bound under their stored ids so the manager treats them as already
        /// persisted rather than as new inserts.
        /// </summary>
        private DiscoveryFilter(DiscoveryFilterAccessor accessor,
            IEnumerable<IEmailLink> links,
            CredentialUser credentialUser)
            : this(accessor, credentialUser)
        {
            foreach (IEmailLink link in links)
            {
                _emailLinks.BindExistingRelation(link.Id,
                    new EmailKey(link.EmailRecipientId, link.ReportId),
                    link);
            }
        }

        /// <summary>
        /// Init: Id = -1, Version = BitConverter.GetBytes(0L)
        /// </summary>
        internal DiscoveryFilter(CredentialUser credentialUser) : this(new DiscoveryFilterAccessor { Id = -1, Version = BitConverter.GetBytes(0L) }, credentialUser)
        {
        }

        internal DiscoveryFilterAccessor Accessor
        {
            get { return _accessor; }
        }

        /// <summary>
        /// Gets the administrative credentials, if any.
        /// </summary>
        public UserCredential AdministrativeCredentials
        {
            get { return _adminCreds; }
        }

        /// <summary>
        /// Gets the category of this discovery filter.
        /// </summary>
        /// <value>The category.</value>
        public DiscoveryFilterType Category
        {
            // Stored integers outside DiscoveryFilterType come back as InvalidType instead of an
            // undefined enum value.
            get { return MapFilterType(_accessor.Type); }
        }

        /// <summary>
        /// Identifier of the child group.
        /// </summary>
        /// <remarks>To be used in case of nested group.</remarks>
        public int? ChildGroupId
        {
            get { return _accessor.ChildDiscoveryGroupId; }
            set { _accessor.ChildDiscoveryGroupId = value; }
        }

        /// <summary>
        /// Gets the container credentials, if any.
        /// </summary>
        public UserCredential ContainerCredentials
        {
            get { return _containerCreds; }
            // Unlike SetContainerCredentials, this setter does not raise _containerCredsModified,
            // so it does not make the filter dirty.
            protected set { _containerCreds = value; }
        }

        protected CredentialUser CredentialUser
        {
            get { return _credentialUser; }
        }

        /// <summary>
        /// Gets or sets the disk mount port.
        /// </summary>
        public int? DiskMountPort
        {
            get { return _diskMountPort; }
            set
            {
                _diskMountPort = value;
            }
        }

        /// <summary>
        /// Gets/sets the unique group identifier for this service.
        /// </summary>
        public int GroupId
        {
            get { return _accessor.DiscoveryGroupId; }
            set { _accessor.DiscoveryGroupId = value; }
        }

        /// <summary>
        /// Indicates if administrative credentials have been set on this label.
        /// </summary>
        public bool HasAdminCredentials
        {
            get { return _adminCreds != null; }
        }

        /// <summary>
        /// Indicates if container credentials have been set on this label.
        /// </summary>
        public bool HasContainerCredentials
        {
            get { return _containerCreds != null; }
        }

        /// <summary>
        /// Indicates if any credentials have been set on this label.
        /// </summary>
        public bool HasCredentials
        {
            get { return HasAdminCredentials || HasContainerCredentials; }
        }

        /// <summary>
        /// Indicates if email options are specified for this object.
        /// </summary>
        public bool HasEmailOptions
        {
            get { return _emailLinks != null && _emailLinks.RelatedEntities.Any(); }
        }

        /// <summary>
        /// Gets the unique identifier.
        /// </summary>
        public int Id
        {
            get { return _accessor.Id; }
            set { _accessor.Id = value; }
        }

        /// <summary>
        /// Indicates if sub-groups and child containers should be included.
        /// </summary>
        public bool IncludeChild
        {
            get { return _accessor.IncludeChildOU; }
            set { _accessor.IncludeChildOU = value; }
        }

        private bool IsDiscoveryFilterDirty
        {
            // Accessor changes or either credential flag make the filter dirty; the disk mount
            // port does not.
            get { return _accessor.IsDirty() || _containerCredsModified || _adminCredsModified; }
        }

        /// <summary>
        /// Indicates if this discovery filter can be excludable or not.
        /// </summary>
        public bool IsExcludable
        {
            get
            {
                DiscoveryFilterType type = Category;
                // Only the default type, Domain, IPAddress and IPRange qualify; for example an
                // OrganizationalUnit filter is not excludable, so SetExcluded and SetIncluded
                // leave it unchanged.
                return type == default(DiscoveryFilterType) || type == DiscoveryFilterType.Domain ||
                    type == DiscoveryFilterType.IPAddress || type == DiscoveryFilterType.IPRange;
            }
        }

        /// <summary>
        /// Indicates if this filter is excluded in discovery service.
        /// </summary>
        public bool IsExcluded
        {
            get { return _accessor.IsExcluded; }
        }

        /// <summary>
        /// Gets/sets the short name for this service.
        /// </summary>
        public string Name
        {
            get { return _accessor.Name; }
            set { _accessor.Name = value; }
        }

        /// <summary>
        /// Gets or sets the note associated with this discovery filter.
        /// </summary>
        /// <value>The note.</value>
        public string Note
        {
            get { return _accessor.Note; }
            set { _accessor.Note = value; }
        }

        #region User Credential Serializing

        internal IUserCredentialXmlSerializerBuilder UserCredentialXmlSerializerBuilder
        {
            get { return _userCredentialXmlSerializerBuilder; }
            set { _userCredentialXmlSerializerBuilder = value; }
        }

        #endregion User Credential Serializing

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        public byte[] Version
        {
            get { return _accessor.Version; }
            set { _accessor.Version = value; }
        }

        /// <summary>
        /// Gets or sets the port used for web services.
        /// </summary>
        public int? WebServicesPort
        {
            get { return _accessor.WebServicesPort; }
            set { _accessor.WebServicesPort = value; }
        }

        #region Email Subscriptions

        public void ClearAllEmail()
        {
            _emailLinks.RemoveAllRelations();
        }

        #endregion Email Subscriptions

        #region Credentials

        /// <summary>
        /// Admin credentials go through SetAdminCredentials, while the container fields are cleared
        /// directly, so an override of SetContainerCredentials is not called here; both flags end
        /// up true.
        /// </summary>
        public virtual void RemoveCredentials()
        {
            SetAdminCredentials(null);
            _containerCreds = null;
            _containerCredsModified = true;
        }

        public void SaveEmailLinks(Connection connection)
        {
            // Links are saved against the current Id, so this belongs after the filter's own row
            // has its final Id.
            _emailLinks.Save(connection, _accessor.Id);
        }

        /// <summary>
        /// Sets the administrative credentials (overwrites any existing credentials).
        /// </summary>
        public void SetAdminCredentials(UserCredential credential)
        {
            _adminCreds = credential;
            _adminCredsModified = true;
        }

        public virtual void SetContainerCredentials(UserCredential credential)
        {
            _containerCreds = credential;
            _containerCredsModified = true;
        }

        /// <summary>
        /// Sets the filter to be excluded by the discovery service.
        /// </summary>
        public void SetExcluded()
        {
            // Non-excludable types ignore the request silently instead of throwing.
            if (IsExcludable)
                _accessor.IsExcluded = true;
        }

        /// <summary>
        /// Sets the filter to be included by the discovery service.
        /// </summary>
        public void SetIncluded()
        {
            if (IsExcludable)
                _accessor.IsExcluded = false;
        }

        #endregion Credentials

        #region IHasEmail members

        public virtual void AddEmailLink(int recipientId, int reportId)
        {
            // The subscription captures the filter's Id at this moment, which is -1 for a filter
            // not yet saved.
            var link = new EmailSubscription(recipientId, reportId, Id, EventSubscriptionType.DiscoveryEvent);
            _emailLinks.AddRelation(new EmailKey(recipientId, reportId), link);
        }

        public IEnumerable<IEmailLink> EmailLinks
        {
            get { return _emailLinks.RelatedEntities; }
        }

        public bool HasEmailLink(int recipientId, int reportId)
        {
            IEmailLink link;
            return _emailLinks.TryGetEntity(new EmailKey(recipientId, reportId), out link);
        }

        public void RemoveEmailLink(int recipientId, int reportId)
        {
            _emailLinks.RemoveRelation(new EmailKey(recipientId, reportId));
        }

        #endregion IHasEmail members

        #region IKeyedType<int> Members

        /// <inheritdoc/>
        public int UniqueId
        {
            get { return Id; }
        }

        #endregion IKeyedType<int> Members

        #region IMutable Members

        /// <summary>
        /// Gets a value indicating whether this instance is dirty.
        /// </summary>
        /// <value>
        /// 	<see langword="true"/> if this instance is dirty; otherwise, <see langword="false"/>.
        /// </value>
        public virtual bool IsDirty
        {
            // Pending email link changes also count, so adding or removing a subscription alone
            // makes the filter dirty.
            get { return IsDiscoveryFilterDirty || _emailLinks.IsDirty; }
        }

        #endregion IMutable Members

        #region Serialization

        /// <inheritdoc />
        public XmlSchema GetSchema()
        {
            // Returns null, as IXmlSerializable expects.
            return null;
        }

        /// <inheritdoc />
        public virtual void ReadXml(XmlReader reader)
        {
            Argument.NotNull(reader, nameof(reader));
            // The reader must sit on a discoveryFilter element; any other element name is rejected
            // as an older export format.
            if (reader.Name != "discoveryFilter")
            {
                throw new InvalidOperationException(Properties.Resources.DeprecatedMachineGroupExportFormat);
            }

            _accessor.Name = reader.GetAttributeAsString("name");
            // Enum.Parse is case-sensitive here and throws for a category name not in
            // DiscoveryFilterType; the result is stored as its integer value.
            _accessor.Type = (int)Enum.Parse(typeof(DiscoveryFilterType), reader.GetAttributeAsString("category"));
            _accessor.IncludeChildOU = reader.GetAttributeAsBoolean("includeChild");
            _accessor.IsExcluded = reader.GetAttributeAsBoolean("isExcluded");
            // Optional attributes that are absent become null, matching WriteXml, which omits them
            // when null.
            _accessor.Note = reader.GetOptionalAttributeAsString("note");
            _diskMountPort = reader.GetOptionalAttributeAsInt32("diskMountPort");
            _accessor.WebServicesPort = reader.GetOptionalAttributeAsInt32("webServicesPort");

            reader.MoveToElement(); //Moves the reader back to the element node.
            // IsEmptyElement is only meaningful on the element node, which is why the reader was
            // moved back first; Skip consumes an empty element so the caller continues after it.
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }

            reader.ReadStartElement();
            reader.MoveToContent();

            // Children are read until the end tag or the end of input; any non-element node, such
            // as text, is rejected.
            while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None)
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture,
                        Properties.Resources.UnexpectedNodeType_1, reader.NodeType));
                }

                if (reader.Name == "containerUserCredential")
                {
                    var deserializer = _userCredentialXmlSerializerBuilder.Build();
                    // Going through SetContainerCredentials marks the credentials modified, so a
                    // filter read from XML with credentials reports IsDirty.
                    SetContainerCredentials(deserializer.Deserialize(reader, _credentialUser));
                    // Skips whitespace after the deserialized element so the loop sees the next
                    // sibling or the end tag.
                    reader.MoveToContent();
                }
                else if (reader.Name == "adminUserCredential")
                {
                    var deserializer = _userCredentialXmlSerializerBuilder.Build();
                    SetAdminCredentials(deserializer.Deserialize(reader, _credentialUser));
                    reader.MoveToContent();
                }
                else
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture,
                        Properties.Resources.UnexpectedNode_1, reader.Name));
                }
            }
            // Consumes the closing discoveryFilter tag, leaving the reader after this element.
            reader.ReadEndElement();
        }

        /// <inheritdoc />
        public virtual void WriteXml(XmlWriter writer)
        {
            // Writes attributes and children only; the enclosing discoveryFilter element is
            // written by the caller, as IXmlSerializable expects.
            Argument.NotNull(writer, nameof(writer));
            writer.WriteAttributeString("name", Name);
            // The category is written by enum name, which is what ReadXml parses back with
            // Enum.Parse.
            writer.WriteAttributeString("category", Category.ToString());
            // XmlConvert writes booleans as lowercase "true" or "false", independent of culture.
            writer.WriteAttributeString("includeChild", XmlConvert.ToString(IncludeChild));
            writer.WriteAttributeString("isExcluded", XmlConvert.ToString(IsExcluded));
            if (Note != null)
            {
                writer.WriteAttributeString("note", Note);
            }
            if (_diskMountPort != null)
            {
                writer.WriteAttributeString("diskMountPort", XmlConvert.ToString(_diskMountPort.Value));
            }
            if (WebServicesPort != null)
            {
                writer.WriteAttributeString("webServicesPort", XmlConvert.ToString(WebServicesPort.Value));
            }

            // Container credentials are written before admin ones; ReadXml accepts the two
            // elements in either order.
            if (_containerCreds != null)
            {
                writer.WriteStartElement("containerUserCredential");
                var serializer = _userCredentialXmlSerializerBuilder.Build();
                serializer.Serialize(_containerCreds, writer);
                writer.WriteEndElement();
            }

            if (_adminCreds != null)
            {
                writer.WriteStartElement("adminUserCredential");
                var serializer = _userCredentialXmlSerializerBuilder.Build();
                serializer.Serialize(_adminCreds, writer);
                writer.WriteEndElement();
            }
        }

        #endregion Serialization

        /// <summary>
        /// Builds one filter per accessor, in input order, from dictionaries and lookups the caller
        /// has already loaded. Admin credentials are attached here by filter id. Container
        /// credentials are attached in the private Bind for ordinary filters; hosted system and ESX
        /// cluster rows get their credentials and hosted systems from HostedVirtualServer.Bind
        /// instead.
        /// </summary>
        internal static IReadOnlyList<DiscoveryFilter> Bind(IReadOnlyList<DiscoveryFilterAccessor> accessors,
            IReadOnlyDictionary<int, UserCredential> adminCredentialsById,
            IReadOnlyDictionary<int, UserCredential> containerCredentialsById,
            ILookup<MachineGroupEventSubscriptionKey, EventSubscriptionAccessor> eventSubscriptionsByKey,
            ILookup<int, HostedVirtualSystemAccessor> hostedSystemsById,
            IReadOnlyDictionary<int, UserCredential> hostedSystemCredentiaslsById,
            IReadOnlyDictionary<string, IVirtualServerFacade> virtualServerFacadesByName,
            CredentialUser credentialUser)
        {
            var filters = new List<DiscoveryFilter>(accessors.Count);
            foreach (var accessor in accessors)
            {
                // An ILookup indexer returns an empty sequence for a missing key, so filters
                // without hosted systems get an empty array.
                var handledVirtualSystems = hostedSystemsById[accessor.Id].ToArray();
                var filter = IsHostedVirtualSystem(accessor) || accessor.Type == (int)DiscoveryFilterType.EsxCluster
                    ? HostedVirtualServer.Bind(accessor, eventSubscriptionsByKey, handledVirtualSystems, hostedSystemCredentiaslsById, virtualServerFacadesByName, credentialUser)
                    : Bind(accessor, eventSubscriptionsByKey, containerCredentialsById, credentialUser);
                if (adminCredentialsById.TryGetValue(filter.Id, out var adminCreds))
                {
                    // Assigned to the field rather than through SetAdminCredentials so a freshly
                    // loaded filter is not marked dirty.
                    filter._adminCreds = adminCreds;
                }
                filters.Add(filter);
            }
            return filters;
        }

        /// <summary>
        /// The copy takes the accessor's _data but is reset to Id -1 and GroupId -1, so it counts
        /// as a new filter outside any group. Email links are re-added as new relations, and
        /// credentials go through the setters, so the clone reports IsDirty.
        /// </summary>
        internal virtual DiscoveryFilter Clone()
        {
            var clonedFilter = new DiscoveryFilter(_credentialUser);
            clonedFilter._accessor._data = _accessor._data;
            clonedFilter._accessor.Id = -1;
            clonedFilter.GroupId = -1;

            foreach (var link in _emailLinks.RelatedEntities)
            {
                clonedFilter.AddEmailLink(link.EmailRecipientId, link.ReportId);
            }

            clonedFilter.SetAdminCredentials(_adminCreds);
            clonedFilter.SetContainerCredentials(_containerCreds);

            return clonedFilter;
        }

        internal virtual void Delete(Connection connection)
        {
            var manager = new DiscoveryFilterPersistManager(connection);
            // Filters that were never saved keep Id -1 and are skipped, so no delete is issued for
            // them.
            if (_accessor.Id > 0)
            {
                manager.DeleteById(_accessor.Id);
            }
        }

        /// <summary>
        /// Returns between zero and two usages, one for each credential present, tying the
        /// credential's Uid and the credential user's SubjectKeyIdentifier to this filter's Id.
        /// </summary>
        internal virtual IReadOnlyList<UserCredentialUsage> GetCredentialUsages()
        {
            var usages = new List<UserCredentialUsage>(2);
            if (_adminCreds != null)
            {
                usages.Add(UserCredentialUsage.Create(
                    _adminCreds.Uid,
                    _credentialUser.SubjectKeyIdentifier,
                    UserCredentialUsageType.AdminCredential,
                    _accessor.Id));
            }
            if (_containerCreds != null)
            {
                usages.Add(UserCredentialUsage.Create(
                    _containerCreds.Uid,
                    _credentialUser.SubjectKeyIdentifier,
                    UserCredentialUsageType.ContainerCredential,
                    _accessor.Id));
            }
            return usages;
        }

        /// <summary>
        /// Mirrors GetCredentialUsages: one key for each credential type that is unset. For
        /// example, with admin credentials set and container credentials null, the list holds only
        /// the ContainerCredential key. Without a credential user the list is empty.
        /// </summary>
        internal IReadOnlyList<CredentialUsageKey> GetRemovedCredentialUsages()
        {
            if (_credentialUser == null)
            {
                return Array.Empty<CredentialUsageKey>();
            }
            var usages = new List<CredentialUsageKey>(2);
            if (_adminCreds == null)
            {
                usages.Add(CredentialUsageKey.Create(
                    _credentialUser,
                    UserCredentialUsageType.AdminCredential,
                    _accessor.Id));
            }
            if (_containerCreds == null)
            {
                usages.Add(CredentialUsageKey.Create(
                    _credentialUser,
                    UserCredentialUsageType.ContainerCredential,
                    _accessor.Id));
            }
            return usages;
        }

        /// <summary>
        /// Resolves a credential to the stored instance with the same Uid, returning null if none
        /// matches. The store is loaded only when credsInStore is null, through the given
        /// repository or a default one. The list is returned so callers can pass it back on later
        /// calls and skip reloading.
        /// </summary>
        internal static async Task<(UserCredential, IReadOnlyList<UserCredential>)> MapCredentialAsync(
            UserCredential userCredential,
            IReadOnlyList<UserCredential> credsInStore,
            DbUserCredentialRepository repository,
            CredentialUser credentialUser,
            CancellationToken cancellationToken)
        {
            if (credsInStore == null)
            {
                var creds = await (repository ?? new DbUserCredentialRepository()).FindAsync(credentialUser, cancellationToken)
                    .ConfigureAwait(false);
                credsInStore = creds.ToArray();
            }
            var credInStore = credsInStore.FirstOrDefault(cred => cred.Uid == userCredential.Uid);
            if (credInStore != null)
            {
                return (credInStore, credsInStore);
            }
            return (null, credsInStore);
        }

        internal static DiscoveryFilterType MapFilterType(int type)
        {
            // For example, a stored value of 999 that no DiscoveryFilterType member uses maps to
            // InvalidType.
            return Enum.IsDefined(typeof(DiscoveryFilterType), type) ? (DiscoveryFilterType)type : DiscoveryFilterType.InvalidType;
        }

        private static DiscoveryFilter Bind(DiscoveryFilterAccessor accessor,
            ILookup<MachineGroupEventSubscriptionKey, EventSubscriptionAccessor> eventSubscription,
            IReadOnlyDictionary<int, UserCredential> containerCreds,
            CredentialUser credentialUser)
        {
            // Email subscriptions for ordinary filters are looked up under the filter id with the
            // DiscoveryEvent subscription type.
            var key = new MachineGroupEventSubscriptionKey(accessor.Id, Data.Services.Events.EventSubscriptionType.DiscoveryEvent);
            var subscriptions = eventSubscription[key].Select(EmailSubscription.Bind);
            var filter = new DiscoveryFilter(accessor, subscriptions, credentialUser);

            // Container credentials are attached directly by filter id, so binding does not mark
            // them modified.
            if (containerCreds.TryGetValue(filter.Id, out var containerCred))
            {
                filter._containerCreds = containerCred;
            }

            return filter;
        }

        private static void DeleteEmailLink(DbAccessLayer.Connection connection, IEmailLink link)
        {
            link.Delete(connection);
        }

        private static void InsertEmailLink(DbAccessLayer.Connection connection, IEmailLink link)
        {
            link.Save(connection);
        }

        private static bool IsHostedVirtualSystem(DiscoveryFilterAccessor accessor)
        {
            // Casts without a defined-value check; an unknown integer matches neither hosted type
            // and returns false.
            var type = (DiscoveryFilterType)accessor.Type;
            return type == DiscoveryFilterType.EsxHostedOfflineSystem || type == DiscoveryFilterType.VirtualCenterHostedOfflineSystem;
        }

        private static void SetLinkedObjectId(IEmailLink link, int filterId)
        {
            // Invoked by the email link manager to point each link at this filter's id.
            link.LinkedObjectId = filterId;
        }
    }

    /// <summary>
    /// Two keys are equal when their categories match and their names match under ordinal
    /// ignore-case rules, so "Sales" with Domain equals "SALES" with Domain but not "Sales" with
    /// IPRange.
    /// </summary>
    internal sealed class DiscoveryFilterUniqueKey : IEquatable<DiscoveryFilterUniqueKey>
    {
        private readonly DiscoveryFilterType _category;
        private readonly string _name;

        internal DiscoveryFilterUniqueKey(string name, DiscoveryFilterType category)
        {
            _name = name;
            _category = category;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as DiscoveryFilterUniqueKey);
        }

        public override int GetHashCode()
        {
            // The name hash ignores case with ordinal rules, matching Equals.
            return (_name == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(_name)) ^ _category.GetHashCode();
        }

        public override string ToString()
        {
            // Produces "name:category", for example "Sales:Domain", formatted with the invariant
            // culture.
            return string.Format(CultureInfo.InvariantCulture, "{0}:{1}", _name, _category);
        }

        public bool Equals(DiscoveryFilterUniqueKey other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            if (other == null)
            {
                return false;
            }
            // A null name equals only another null name; string.Equals handles the null cases.
            return other._category == _category && string.Equals(other._name, _name, StringComparison.OrdinalIgnoreCase);
        }
    }
}
