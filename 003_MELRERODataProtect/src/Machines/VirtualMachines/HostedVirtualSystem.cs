/*
 * Represents one hosted virtual machine and moves its record between the database, XML export
 * files and callers. Stored columns live in a HostedVirtualSystemAccessor, while disk paths,
 * state, host name and IP address stay in fields of this class. Email subscriptions are tracked by
 * a RelatedEntityManager, and the online credential by a dirty flag. Database rows come in through
 * Bind, XML imports through the internal constructor and then ReadXml, and saving is split into
 * SaveEmailUpdates and SaveOnlineCredentialAsync, both keyed by the accessor's Id. Equality and
 * hashing use a key built from the UUID, inventory path and server name.
 */
using MELRERO.Core;
using MELRERO.Core.Xml;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Emails;
using MELRERO.Data.Protect.Machines.DbAccess;
using MELRERO.Data.Protect.Machines.VirtualMachines.DbAccess;
using MELRERO.Data.Protect.Properties;
using MELRERO.Data.Services.Credentials;
using MELRERO.Data.Services.Credentials.DbAccess;
using MELRERO.Data.Services.Events;
using MELRERO.Data.Services.Events.DbAccess;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace MELRERO.Data.Protect.Machines.VirtualMachines
{
	public sealed class HostedVirtualSystem : IXmlSerializable, IMutable, IEquatable<HostedVirtualSystem>, IHasEmail
	{
		private readonly HostedVirtualSystemAccessor _accessor;
		private readonly CredentialUser _credentialUser;
		/// <summary>
		/// Filled in place by the public constructor, Merge and ReadDiskPaths, and exposed to
		/// callers only through the read-only DiskPaths view.
		/// </summary>
		private readonly List<string> _diskPaths;
		/// <summary>
		/// Email subscriptions keyed by an EmailKey of recipient id and report id; the manager gets
		/// callbacks to set a link's owner id, insert a link and delete a link.
		/// </summary>
		private readonly RelatedEntityManager<int, EmailKey, IEmailLink> _emailLinks;

		/// <summary>
		/// Must be supplied through SetCredentialMobilization before ReadXml meets an
		/// onlineUserCredential element or WriteXml has a credential to write, since both call
		/// Build on it.
		/// </summary>
		private IUserCredentialXmlSerializerBuilder _credentialMobilization;
		private HostedVirtualServer _hostingServer;
		private string _hostName;
		private string _ipAddressString;
		private UserCredential _onlineCredential;
		/// <summary>
		/// Raised by every SetOnlineCredential call, null included, and cleared only at the end of
		/// a successful SaveOnlineCredentialAsync.
		/// </summary>
		private bool _onlineCredentialDirty;
		private VirtualMachineState _state;
		/// <summary>
		/// Rebuilt by the shared constructor, ReadXml and Merge whenever the UUID, inventory path
		/// or server name may have changed.
		/// </summary>
		private HostedVirtualSystemUniqueKey _uniqueKey;

		/// <summary> Creates a new HostedVirtualSystem </summary>
		/// <param name="name">Display name.</param>
		/// <param name="uuid">VMware UUID. See: http://pubs.vmware.com/vsphere-51/index.jsp#com.vmware.wssdk.apiref.doc/vim.VirtualMachine.html#summary </param>
		/// <param name="diskPaths">Full paths all virtual disks.</param>
		/// <param name="inventoryPath"> The inventory location. See: http://pubs.vmware.com/vsphere-51/index.jsp#com.vmware.mo.doc/mo.ManagedEntity.html#field_detail </param>
		/// <param name="vmxPath">Vmx file path</param>
		/// <param name="state">VM state.</param>
		/// <param name="server">ESX or vCenter server.</param>
		/// <param name="isTemplate">Whether the VM is a template or not.</param>
		public HostedVirtualSystem(string name, string uuid, IEnumerable<string> diskPaths, string inventoryPath, string vmxPath, VirtualMachineState state, HostedVirtualServer server, bool isTemplate, CredentialUser credentialUser)
			: this(new HostedVirtualSystemAccessor(), server, inventoryPath, new Guid(uuid), credentialUser)
		{
			Argument.NotNull(server, "server");

			// An Id of -1 marks a system that is not yet stored; Delete(Connection) does nothing
			// for ids of zero or less.
			_accessor.Id = -1;

			_accessor.Name = name;
			_accessor.VmxPath = vmxPath;
			_accessor.IsTemplate = isTemplate;
			// ToList makes a private copy, so later changes to the caller's sequence do not reach
			// this object; a null sequence gives an empty list.
			_diskPaths = diskPaths == null ? new List<string>() : diskPaths.ToList();
			_state = state;
		}

		/// <summary>
		/// Used by Bind: the UUID and inventory path are taken from the stored accessor, and each
		/// stored link is registered under its recipient/report key together with its database id.
		/// </summary>
		private HostedVirtualSystem(HostedVirtualSystemAccessor accessor, HostedVirtualServer server, IEnumerable<IEmailLink> emailLinks, UserCredential onlineCredential, CredentialUser credentialUser)
			: this(accessor, server, accessor.InventoryPath, new Guid(accessor.Uuid), credentialUser)
		{
			_onlineCredential = onlineCredential;
			foreach (IEmailLink link in emailLinks)
				_emailLinks.BindExistingRelation(link.Id, new EmailKey(link.EmailRecipientId, link.ReportId), link);
		}

		private HostedVirtualSystem(HostedVirtualSystemAccessor accessor, HostedVirtualServer server, string inventoryPath, Guid uuid, CredentialUser credentialUser)
		{
			_accessor = accessor;

			// Each value is written to the accessor only when it differs ignoring case, so a
			// stored value that differs only in letter case is kept as it is.
			if (server != null && !string.Equals(server.Name, _accessor.ServerName, StringComparison.OrdinalIgnoreCase))
				_accessor.ServerName = server.Name;

			var uuidString = uuid.ToString();
			// Guid.ToString gives the lowercase hyphenated form; a stored uppercase UUID therefore
			// compares equal and is left untouched.
			if (!string.Equals(uuidString, _accessor.Uuid, StringComparison.OrdinalIgnoreCase))
				_accessor.Uuid = uuidString;

			if (!string.Equals(inventoryPath, _accessor.InventoryPath, StringComparison.OrdinalIgnoreCase))
				_accessor.InventoryPath = inventoryPath;

			_hostingServer = server;
			_credentialUser = credentialUser;

			_uniqueKey = new HostedVirtualSystemUniqueKey(uuid, inventoryPath, _accessor.ServerName);
			_emailLinks = new RelatedEntityManager<int, EmailKey, IEmailLink>(SetEmailLinkReference, InsertEmailLinkReference, DeleteEmailLinkReference);
			_diskPaths = new List<string>();
		}

		/// <summary>
		/// Builds a blank, unsaved system whose identity fields are filled in later by ReadXml,
		/// which also rebuilds the unique key.
		/// </summary>
		internal HostedVirtualSystem(HostedVirtualServer server, CredentialUser credentialUser)
			: this(new HostedVirtualSystemAccessor(), server, string.Empty, Guid.Empty, credentialUser)
		{
			_accessor.Id = -1;
		}

		internal HostedVirtualSystemAccessor Accessor { get { return _accessor; } }

		#region IHostedVirtualSystem

		public int? DiscoveryFilterId
		{
			get { return _accessor.ManagedListId; }
			set { _accessor.ManagedListId = value; }
		}

		public IReadOnlyList<string> DiskPaths { get { return _diskPaths; } }

		/// <summary>
		/// The machine group server's name.
		/// </summary>
		public string EsxServerName { get { return _accessor.ServerName; } }

		/// <summary>
		/// Gets or sets the hosting server for this system.
		/// </summary>
		public HostedVirtualServer HostingServer
		{
			get { return _hostingServer; }
			set { _hostingServer = value; }
		}

		public string HostName
		{
			get { return _hostName; }
			set { _hostName = value; }
		}

		public int Id
		{
			get { return _accessor.Id; }
			set { _accessor.Id = value; }
		}

		/// <summary>
		/// The full inventory path or location of the server.
		/// </summary>
		public string InventoryPath
		{
			get { return _accessor.InventoryPath; }
			set { _accessor.InventoryPath = value; }
		}

		public string IPAddress
		{
			get { return _ipAddressString; }
			set { _ipAddressString = value; }
		}

		public bool IsTemplate
		{
			get { return _accessor.IsTemplate; }
			set { _accessor.IsTemplate = value; }
		}

		public string Name
		{
			get { return _accessor.Name; }
			set { _accessor.Name = value; }
		}

		public string Note
		{
			get { return _accessor.Note; }
			set { _accessor.Note = value; }
		}

		/// <summary>
		/// Only SetOnlineCredential changes this value, so every change also raises the dirty flag.
		/// </summary>
		public UserCredential OnlineCredential { get { return _onlineCredential; } }
		
		public VirtualMachineState State
		{
			get { return _state; }
			set { _state = value; }
		}

		internal HostedVirtualSystemUniqueKey UniqueId { get { return _uniqueKey; } }

		public string Uuid { get { return _accessor.Uuid; } }

		public string VmxPath
		{
			get { return _accessor.VmxPath; }
			set { _accessor.VmxPath = value; }
		}

		#endregion

		#region public API

		public void ClearAllEmail()
		{
			_emailLinks.RemoveAllRelations();
		}

		/// <summary>
		/// The copy gets a fresh server object with just the name, port 443 and the original
		/// server's credentials, and it goes through the public constructor, so its Id is -1 and it
		/// will be stored as a new row.
		/// </summary>
		public HostedVirtualSystem Clone()
		{
			var server = new HostedVirtualServer(new DiscoveryFilterAccessor { Name = HostingServer.Name, WebServicesPort = 443 }, _credentialUser);
			server.SetContainerCredentials(HostingServer.ServerCredentials);
			var diskPaths = new List<string>(_diskPaths);
			var clone = new HostedVirtualSystem(_accessor.Name, _accessor.Uuid, diskPaths, _accessor.InventoryPath, _accessor.VmxPath, State, server, IsTemplate, _credentialUser);
			// The constructor took the server name from the new server object, so the original
			// accessor's server name is copied over it afterwards.
			clone._accessor.ServerName = _accessor.ServerName;
			clone._accessor.Note = _accessor.Note;
			// Links are added again as new subscriptions, not shared, and they carry the clone's
			// Id of -1.
			foreach (IEmailLink link in _emailLinks.RelatedEntities)
				clone.AddEmailLink(link.EmailRecipientId, link.ReportId);

			// Raises the clone's credential dirty flag, so saving the clone writes a credential
			// usage for it even when the credential is null.
			clone.SetOnlineCredential(_onlineCredential);

			return clone;
		}

		public void Delete()
		{
			AttemptTransaction.Try(DeleteInternal);
		}

		public void RemoveOnlineCredentials()
		{
			SetOnlineCredential(null);
		}

		/// <summary>
		/// Passing null means removal: SaveOnlineCredentialAsync then deletes the usage row instead
		/// of writing one.
		/// </summary>
		public void SetOnlineCredential(UserCredential credential)
		{
			_onlineCredential = credential;
			_onlineCredentialDirty = true;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as HostedVirtualSystem);
		}

		public override int GetHashCode()
		{
			// Follows the same key as Equals, so two objects with equal UUID, inventory path and
			// server name hash alike.
			return UniqueId.GetHashCode();
		}

		public override string ToString()
		{
			// A UUID of "a1b2..." on server "host1" gives "a1b2...:host1".
			return string.Format(CultureInfo.InvariantCulture, "{0}:{1}", _accessor.Uuid, _accessor.ServerName);
		}

		public bool Equals(HostedVirtualSystem other)
		{
			if (ReferenceEquals(this, other))
				return true;

			if (other == null)
				return false;

			return _uniqueKey.Equals(other._uniqueKey);
		}

		#endregion

		#region IHasEmail

		public void AddEmailLink(int recipientId, int reportId)
		{
			// The subscription takes the Id current at this moment, which is -1 on a system that
			// is not yet stored.
			var subscription = new EmailSubscription(recipientId, reportId, Id, EventSubscriptionType.HostedVirtualSystem);
			var subscriptionKey = new EmailKey(recipientId, reportId);
			_emailLinks.AddRelation(subscriptionKey, subscription);
		}

		public IEnumerable<IEmailLink> EmailLinks { get { return _emailLinks.RelatedEntities; } }

		public bool HasEmailLink(int recipientId, int reportId)
		{
			IEmailLink _;
			return _emailLinks.TryGetEntity(new EmailKey(recipientId, reportId), out _);
		}

		public void RemoveEmailLink(int recipientId, int reportId)
		{
			var subscriptionKey = new EmailKey(recipientId, reportId);
			_emailLinks.RemoveRelation(subscriptionKey);
		}

		#endregion

		#region IMutable

		public bool IsDirty
		{
			get
			{
				// HostName, IPAddress, State and DiskPaths are kept outside the accessor, so
				// changing only those does not make this true.
				return _accessor.IsDirty() || _emailLinks.IsDirty || _onlineCredentialDirty;
			}
		}

		#endregion

		#region IXmlSerializable

		public XmlSchema GetSchema()
		{
			return null;
		}

		public void ReadXml(XmlReader reader)
		{
			Argument.NotNull(reader, "reader");
			// Callers must leave the reader on the hostedVirtualSystem element itself; any other
			// element name is rejected as an old export format.
			if (reader.Name != "hostedVirtualSystem")
				throw new InvalidOperationException(Resources.DeprecatedMachineGroupExportFormat);
			_accessor.Name = reader.GetAttributeAsString("name");
			_accessor.Uuid = reader.GetAttributeAsString("uid");
			_accessor.ServerName = reader.GetAttributeAsString("esxServerName");
			_accessor.InventoryPath = reader.GetAttributeAsString("inventoryPath");
			// GetAttribute returns null when the attribute is missing, which matches WriteXml
			// leaving out an empty note or vmx path.
			_accessor.Note = reader.GetAttribute("note");
			_accessor.VmxPath = reader.GetAttribute("vmxPath");
			_accessor.IsTemplate = reader.GetAttributeAsBoolean("isTemplate");
			// new Guid throws a FormatException if the uid attribute is not a valid GUID.
			_uniqueKey = new HostedVirtualSystemUniqueKey(new Guid(_accessor.Uuid), _accessor.InventoryPath, _accessor.ServerName);
			// Returns the reader from the attributes to the element, so the checks for an empty
			// element and the reads that follow act on the element.
			reader.MoveToElement();
			if (reader.IsEmptyElement)
			{
				reader.Skip();
				return;
			}

			reader.ReadStartElement();
			reader.MoveToContent();
			// Only onlineUserCredential and diskPaths children are accepted, in any order; text or
			// any other element stops the import with an exception.
			while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None)
			{
				if (reader.NodeType != XmlNodeType.Element)
					throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.UnexpectedNodeType_1, reader.NodeType));

				if (reader.Name == "onlineUserCredential")
				{
					var userCredentialXmlSerializer = _credentialMobilization.Build();
					// Goes through SetOnlineCredential, so an imported credential is marked dirty
					// and gets written by the next credential save.
					SetOnlineCredential(userCredentialXmlSerializer.Deserialize(reader, _credentialUser));
					reader.MoveToContent();
				}
				else if (reader.Name == "diskPaths")
				{
					ReadDiskPaths(reader);
					reader.MoveToContent();
				}
				else
					throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.UnexpectedNode_1, reader.Name));
			}
			// Consumes the closing tag so the reader ends up after this element, the same place
			// Skip leaves it in the empty case.
			reader.ReadEndElement();
		}

		/// <summary>
		/// Writes only attributes and child elements; the caller writes the enclosing
		/// hostedVirtualSystem element that ReadXml checks for.
		/// </summary>
		public void WriteXml(XmlWriter writer)
		{
			Argument.NotNull(writer, "writer");

			writer.WriteAttributeString("name", Name);
			writer.WriteAttributeString("uid", Uuid);
			writer.WriteAttributeString("esxServerName", EsxServerName);
			writer.WriteAttributeString("inventoryPath", InventoryPath);

			if (!string.IsNullOrEmpty(Note))
				writer.WriteAttributeString("note", Note);

			if (!string.IsNullOrEmpty(VmxPath))
				writer.WriteAttributeString("vmxPath", VmxPath);

			// XmlConvert writes "true" or "false", the form that ReadXml's boolean attribute read
			// takes back.
			writer.WriteAttributeString("isTemplate", XmlConvert.ToString(IsTemplate));

			if (OnlineCredential != null)
			{
				writer.WriteStartElement("onlineUserCredential");
				_credentialMobilization.Build().Serialize(OnlineCredential, writer);
				writer.WriteEndElement();
			}

			// With two paths this writes one diskPaths element holding two diskPath elements, each
			// with a path attribute; with none the wrapper is left out.
			if (DiskPaths.Count > 0)
			{
				writer.WriteStartElement("diskPaths");
				foreach (string diskPath in DiskPaths)
				{
					writer.WriteStartElement("diskPath");
					writer.WriteAttributeString("path", diskPath);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
		}
		#endregion

		#region internal API

		/// <summary>
		/// Builds a loaded system from stored rows: email subscriptions are found by this system's
		/// id and type, and the online credential by the same id.
		/// </summary>
		internal static HostedVirtualSystem Bind(
			HostedVirtualSystemAccessor system,
			HostedVirtualServer hostedVirtualServer,
			ILookup<MachineGroupEventSubscriptionKey, EventSubscriptionAccessor> eventSubscriptionsByKey,
			IReadOnlyDictionary<int, UserCredential> credentialsById, CredentialUser credentialUser)
		{
			var key = new MachineGroupEventSubscriptionKey(system.Id, EventSubscriptionType.HostedVirtualSystem);
			// An ILookup returns an empty sequence for a missing key, so a system without
			// subscriptions simply gets no links.
			var links = eventSubscriptionsByKey[key].Select(EmailSubscription.Bind).ToArray();
			UserCredential onlineCredential;
			// A missing id gives a null credential, that is, no online credential.
			onlineCredential = credentialsById.TryGetValue(system.Id, out onlineCredential) ? onlineCredential : null;
			return new HostedVirtualSystem(system, hostedVirtualServer, links, onlineCredential, credentialUser);
		}

		internal void Delete(Connection connection)
		{
			var persistManager = new HostedVirtualSystemPersistManager(connection);

			if (_accessor.Id <= 0)
				return;

			persistManager.DeleteHostedVirtualSystem(_accessor.Id);
		}

		/// <summary>
		/// Copies the server name, inventory path, UUID, state, vmx path, note and disk paths from
		/// the source; name, template flag, email links and credential are left unchanged.
		/// </summary>
		internal void Merge(HostedVirtualSystem source)
		{
			_accessor.ServerName = source.EsxServerName;
			_accessor.InventoryPath = source.InventoryPath;
			_accessor.Uuid = source.Uuid;
			_state = source.State;
			_accessor.VmxPath = source.VmxPath;
			_accessor.Note = source.Note;

			_diskPaths.Clear();
			foreach (string diskPath in source.DiskPaths)
				_diskPaths.Add(diskPath);

			// Equality and hash code follow the new key after this, so an instance kept in a
			// hash-based collection must be keyed again.
			_uniqueKey = source._uniqueKey;
		}

		internal void SaveEmailUpdates(Connection connection)
		{
			// Links are saved against the accessor's Id, so the system row must already be stored
			// and its Id set before this runs.
			_emailLinks.Save(connection, _accessor.Id);
		}

		internal async Task SaveOnlineCredentialAsync(Connection connection, CancellationToken cancellationToken)
		{
			// Without a pending change nothing touches the database.
			if (!_onlineCredentialDirty)
				return;

			var repository = new DbUserCredentialUsageRepository(connection);

			// The usage row is found by the credential user, the MachineGroup usage type and this
			// system's id.
			if (OnlineCredential == null)
				await repository.RemoveAsync(_credentialUser, UserCredentialUsageType.MachineGroup, new object[] { _accessor.Id }, cancellationToken).ConfigureAwait(false);
			else
			{
				var credentialUsage = UserCredentialUsage.Create(OnlineCredential.Uid, _credentialUser.SubjectKeyIdentifier, UserCredentialUsageType.MachineGroup, _accessor.Id);

				await repository.AddOrReplaceAsync(new[] { credentialUsage }, cancellationToken).ConfigureAwait(false);
			}

			// Cleared only after the database call returns, so an exception leaves the change
			// pending for the next save.
			_onlineCredentialDirty = false;
		}

		internal void SetCredentialMobilization(IUserCredentialXmlSerializerBuilder userCredentialXmlSerializerBuilder)
		{
			_credentialMobilization = userCredentialXmlSerializerBuilder;
		}

		#endregion

		#region private

		private static void DeleteEmailLinkReference(Connection connection, IEmailLink emailLink)
		{
			emailLink.Delete(connection);
		}

		private void DeleteInternal()
		{
			using (var scope = TransactionFactory.CreateTransactionScope())
			{
				using (var connection = new Connection(Configuration.DatabaseConfiguration.ConnectionString))
				{
					connection.Open();

					Delete(connection);

					// Complete is reached only after Delete returns, so an exception leaves the
					// scope uncompleted.
					scope.Complete();
				}
			}
		}

		private static void InsertEmailLinkReference(Connection connection, IEmailLink emailLink)
		{
			emailLink.Save(connection);
		}

		/// <summary>
		/// Appends to the existing list without clearing it; an empty diskPaths element adds
		/// nothing.
		/// </summary>
		private void ReadDiskPaths(XmlReader reader)
		{
			if (reader.IsEmptyElement)
			{
				reader.Skip();
				return;
			}

			reader.ReadStartElement();
			reader.MoveToContent();
			while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None)
			{
				if (reader.NodeType != XmlNodeType.Element || reader.Name != "diskPath")
					throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.UnexpectedNode_1, reader.Name));

				_diskPaths.Add(reader.GetAttributeAsString("path"));
				reader.MoveToElement();
				// Skip moves past the whole diskPath element, including any content, to the next
				// sibling.
				reader.Skip();
				reader.MoveToContent();
			}
			reader.ReadEndElement();
		}

		/// <summary>
		/// Callback the email manager uses to point a link at this system's id.
		/// </summary>
		private static void SetEmailLinkReference(IEmailLink emailLink, int hostedVirtualSystemId)
		{
			emailLink.LinkedObjectId = hostedVirtualSystemId;
		}

		#endregion
	}
}
