using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Emails;
using MELRERO.Data.Protect.Emails.DbAccess;
using MELRERO.Data.Services.Machines;
using MELRERO.Data.Services.Machines.DbAccess;


namespace MELRERO.Data.Protect.Machines
{
	/// <summary>
	/// Represents a machine that has been registered with the database. There is one to one mapping
	/// from this object to the ManagedMachines table row.
	/// </summary>
	public sealed class ManagedMachineDetails : IHasEmail, IMutable
	{
		#region - Fields -

			private readonly ManagedMachinesAccessor _accessor;
			private readonly RelatedEntityManager<int, EmailKey, IEmailLink> _emailLinks;
			private readonly RelatedEntityManager<int, MachineAnnotationKey, MachineAnnotations> _machineAnnotations;
		#endregion

		#region - Constructors -

			/// <summary>
			/// Builds the details from rows already read for this one machine; the annotation and
			/// e-mail rows passed in are expected to belong to it, since each is bound under this
			/// machine's key.
			/// </summary>
			internal ManagedMachineDetails(ManagedMachinesAccessor machineAccessor, IList<LinkEmailRecMachineAnnotationsAccessor> annotations, IList<LinkEmailRecManagedMachinesAccessor> emailList)
			{
				_accessor = machineAccessor;

				// The three callbacks are the update, insert and delete steps that the manager
				// runs for links on save.
				_emailLinks         = new RelatedEntityManager<int, EmailKey, IEmailLink>(UpdateEmailReference, InsertEmailLink, DeleteEmailLink);
				_machineAnnotations = new RelatedEntityManager<int, MachineAnnotationKey, MachineAnnotations>(UpdateAnnotationRelation, InsertAnnotaionRelation, DeleteAnnotationRelation);

				// Existing rows are bound rather than added, so on their own they do not make the
				// object dirty and are not inserted again on save.
				var emailLinks = ManagedMachinesEmail.Bind(emailList);
				foreach (var emailLink in emailLinks)
				{
					_emailLinks.BindExistingRelation(_accessor.MmKey, new EmailKey(emailLink.EmailRecipientId, emailLink.ReportId), emailLink);
				}

				var manyAnnotations = MachineAnnotations.Bind(annotations);
				foreach (var annotation in manyAnnotations)
				{
					// The key pairs the owner flag with the recipient, so one recipient can hold
					// both an owner and an administrator annotation on the same machine.
					_machineAnnotations.BindExistingRelation(_accessor.MmKey, new MachineAnnotationKey(annotation.Owner, annotation.EmailRecipientId), annotation);
				}
			}
		#endregion

		#region - Properties -

			internal ManagedMachinesAccessor Accessor
			{
				get
				{
					return _accessor;
				}
			}

			/// <summary>
			/// Gets the owner and administrator annotations for the machine.
			/// </summary>
			public IEnumerable<MachineAnnotations> Annotations
			{
				get
				{
					return _machineAnnotations.RelatedEntities;
				}
			}

			/// <summary>
			/// Gets or sets Asset tags.
			/// </summary>
			public string AssetTags
			{
				get
				{
					return _accessor.MmAssetTags;
				}
				set
				{
					_accessor.MmAssetTags = value;
				}
			}

			/// <summary>
			/// Gets or sets the assigned group.
			/// </summary>
			public string AssignedGroup
			{
				get
				{
					return _accessor.AssignedGroup;
				}
				set
				{
					_accessor.AssignedGroup = value;
				}
			}

			/// <summary>
			/// Gets or sets the connection method.
			/// </summary>
			public ConnectionMethod ConnectionMethod
			{
				get
				{
					// Stored as a byte, so only enum values from 0 to 255 round-trip through this
					// property.
					return (ConnectionMethod)_accessor.ConnectionMethod;
				}
				set
				{
					_accessor.ConnectionMethod = (byte)value;
				}
			}

			/// <summary>
			/// Gets or sets the criticality.
			/// </summary>
			public short? Criticality
			{
				get
				{
					return _accessor.MmCriticality;
				}
				set
				{
					_accessor.MmCriticality = value;
				}
			}

			/// <summary>
			/// Gets or sets Custom1.
			/// </summary>
			public string Custom1
			{
				get
				{
					return _accessor.MmCustom1;
				}
				set
				{
					_accessor.MmCustom1 = value;
				}
			}

			/// <summary>
			/// Gets or sets Custom2.
			/// </summary>
			public string Custom2
			{
				get
				{
					return _accessor.MmCustom2;
				}
				set
				{
					_accessor.MmCustom2 = value;
				}
			}

			/// <summary>
			/// Gets or sets Custom3.
			/// </summary>
			public string Custom3
			{
				get
				{
					return _accessor.MmCustom3;
				}
				set
				{
					_accessor.MmCustom3 = value;
				}
			}

			/// <summary>
			/// Gets or sets Customer.
			/// </summary>
			public string Customer
			{
				get
				{
					return _accessor.MmCustomer;
				}
				set
				{
					_accessor.MmCustomer = value;
				}
			}

			/// <summary>
			/// Gets or sets the deployment drive on the target machine, if specified.
			/// </summary>
			public string DeploymentDrive
			{
				get
				{
					return _accessor.MmDeploymentDrive;
				}
				set
				{
					_accessor.MmDeploymentDrive = value;
				}
			}

			/// <summary>
			/// Gets or sets the description.
			/// </summary>
			public string Description
			{
				get
				{
					return _accessor.MmDescription;
				}
				set
				{
					_accessor.MmDescription = value;
				}
			}

			/// <summary>
			/// Gets the fully qualified domain name.
			/// </summary>
			public string DnsName
			{
				get
				{
					return _accessor.DnsName;
				}
			}

			/// <summary>
			/// Gets or sets the domain name. Could be a fully qualified domain name (FQDN).
			/// </summary>
			public string Domain
			{
				get
				{
					return _accessor.Domain;
				}
				set
				{
					_accessor.Domain = value;
				}
			}

			/// <summary>
			/// Gets the primary key for this machine.
			/// </summary>
			public int Id
			{
				get
				{
					return _accessor.MmKey;
				}
			}

			/// <summary>
			/// Gets or sets the location of this machine.
			/// </summary>
			public string Location
			{
				get
				{
					return _accessor.MmLocation;
				}
				set
				{
					_accessor.MmLocation = value;
				}
			}

			/// <summary>
			/// Gets the machine administrator annotations if one exists.
			/// </summary>
			public MachineAnnotations MachineAdministrator
			{
				get
				{
					// Returns the first match only; if several administrator annotations exist,
					// which one comes first follows the manager's order.
					return Annotations.FirstOrDefault(annotation => annotation.Administrator);
				}
			}

			/// <summary>
			/// Gets the machine owner annotations if one exists.
			/// </summary>
			public MachineAnnotations MachineOwner
			{
				get
				{
					return Annotations.FirstOrDefault(annotation => annotation.Owner);
				}
			}

			/// <summary>
			/// Gets or sets the machine name.
			/// </summary>
			public string Name
			{
				get
				{
					return _accessor.Name;
				}
				set
				{
					_accessor.Name = value;
				}
			}

			/// <summary>
			/// Gets the platform id for this machine.
			/// </summary>
			public int PlatformId
			{
				get
				{
					return _accessor.PlatformId;
				}
			}

			/// <summary>
			/// Gets or sets the rdp port number.
			/// </summary>
			public int? RdpPort
			{
				get
				{
					return _accessor.RdpPort;
				}
				set
				{
					_accessor.RdpPort = value;
				}
			}

			/// <summary>
			/// Gets or sets the port the scheduler agent resides on, if installed.
			/// </summary>
			public int? SchedulerPort
			{
				get
				{
					return _accessor.MmSchedulerPort;
				}
				set
				{
					_accessor.MmSchedulerPort = value;
				}
			}

			/// <summary>
			/// Gets the virtual server id for this machine, if any.
			/// </summary>
			public int? VirtualMachineId
			{
				get
				{
					return _accessor.VirtualMachineId;
				}
			}

		#endregion

		#region - Public Methods -

			/// <summary>
			/// Add a machine administrator annotation.
			/// </summary>
			public void AddMachineAdmin(int emailRecipientId)
			{
				// The two flags mark the row as administrator and not owner; the key below uses
				// false for the owner flag to match.
				var newMachineAdmin = new MachineAnnotations(emailRecipientId, _accessor.MmKey, false, true);
				// Adding a second administrator does not replace the first; call
				// RemoveMachineAdmin first if only one should remain.
				_machineAnnotations.AddRelation(new MachineAnnotationKey(false, emailRecipientId), newMachineAdmin);
			}

			/// <summary>
			/// Add a machine owner annotation.
			/// </summary>
			public void AddMachineOwner(int emailRecipientId)
			{
				// Owner flag true and administrator flag false; the key uses true to match.
				var newMachineOwner = new MachineAnnotations(emailRecipientId, _accessor.MmKey, true, false);
				_machineAnnotations.AddRelation(new MachineAnnotationKey(true, emailRecipientId), newMachineOwner);
			}

			/// <summary>
			/// Remove the administrator annotations for the machine if one exists.
			/// </summary>
			public void RemoveMachineAdmin()
			{
				var machineAdmin = MachineAdministrator;
				if (null != machineAdmin)
				{
					// The key is rebuilt from the owner flag and recipient, so it must match the
					// key used when the annotation was bound or added.
					_machineAnnotations.RemoveRelation(new MachineAnnotationKey(false, machineAdmin.EmailRecipientId));
				}
			}

			/// <summary>
			/// Remove the owner annotations for the machine if one exists.
			/// </summary>
			public void RemoveMachineOwner()
			{
				var machineOwner = MachineOwner;
				if (null != machineOwner)
				{
					_machineAnnotations.RemoveRelation(new MachineAnnotationKey(true, machineOwner.EmailRecipientId));
				}
			}

			/// <summary>
			/// Persist the any in memory changes to the database.
			/// </summary>
			public async Task SaveAsync()
			{
				// Skips opening a connection and transaction when nothing has changed in the row
				// or in either set of links.
				if (!IsDirty)
				{
					return;
				}

				// The save runs inside AttemptTransaction.TryAsync, so SaveInternalAsync may be
				// run more than once and must hold no state that a second run would repeat; no
				// cancellation token is passed.
				await AttemptTransaction.TryAsync(SaveInternalAsync, CancellationToken.None).ConfigureAwait(false);
			}
		#endregion

		#region - Add Remove remove/edit email XrefMachineEmailRecip/XrefEmailRecipReportSched -

			/// <summary>
			/// Add a new email link for the machine.
			/// </summary>
			/// <param name="recipientId">Link to a recipient.</param>
			/// <param name="reportId">Link to a report</param>
			public void AddEmailLink(int recipientId, int reportId)
			{
				var newLink = new ManagedMachinesEmail(recipientId, reportId, _accessor.MmKey);
				_emailLinks.AddRelation(new EmailKey(recipientId, reportId), newLink);
			}

			/// <summary>
			/// Gets the email links for this machine.
			/// </summary>
			public IEnumerable<IEmailLink> EmailLinks
			{
				get
				{
					return _emailLinks.RelatedEntities;
				}
			}

			/// <summary>
			/// Checks if a sepcified email object and report object is related to the machine.
			/// </summary>
			/// <param name="recipientId">Link to a recipient.</param>
			/// <param name="reportId">Link to a report</param>
			/// <returns>True if machine is related to a report and a recipient.</returns>
			public bool HasEmailLink(int recipientId, int reportId)
			{
				IEmailLink link;
				// Only the presence of the key matters; the entity that comes out is discarded.
				return _emailLinks.TryGetEntity(new EmailKey(recipientId, reportId), out link);
			}

			/// <summary>
			/// Removes the email link for the specified recipient and report from the machine.
			/// </summary>
			/// <param name="recipientId">Link to a recipient.</param>
			/// <param name="reportId">Link to a report</param>
			public void RemoveEmailLink(int recipientId, int reportId)
			{
				_emailLinks.RemoveRelation(new EmailKey(recipientId, reportId));
			}

		#endregion

		#region - Implementation -

			/// <summary>
			/// Gets whether the object is dirty.
			/// </summary>
			public bool IsDirty
			{
				get
				{
					// The row is checked first because it is the cheapest; any one dirty part
					// means a save is needed.
					if (_accessor.IsDirty())
					{
						return true;
					}

					if (_emailLinks.IsDirty)
					{
						return true;
					}

					if (_machineAnnotations.IsDirty)
					{
						return true;
					}

					return false;
				}
			}
		#endregion

		#region - Data Binding -

			/// <summary>
			/// Builds one details object per machine row. Machines with no annotation or e-mail
			/// rows get empty lists, so the constructor never sees null.
			/// </summary>
			internal static List<ManagedMachineDetails> Bind(ManagedMachinesRelationModel relationModel)
			{
				var machines   = relationModel.Machines;
				var annotation = MapMachineAnnotations(relationModel);
				var emailList  = MapMachineEmailList(relationModel);

				var outMachines = new List<ManagedMachineDetails>();

				foreach (var machine in machines)
				{
					IList<LinkEmailRecMachineAnnotationsAccessor> machAnnot;
					if (!annotation.TryGetValue(machine.MmKey, out machAnnot))
					{
						machAnnot = Array.Empty<LinkEmailRecMachineAnnotationsAccessor>();
					}

					IList<LinkEmailRecManagedMachinesAccessor> machEmail;
					if (!emailList.TryGetValue(machine.MmKey, out machEmail))
					{
						machEmail = Array.Empty<LinkEmailRecManagedMachinesAccessor>();
					}

					outMachines.Add(new ManagedMachineDetails(machine, machAnnot, machEmail));
				}

				return outMachines;
			}

			private static Dictionary<int, IList<LinkEmailRecMachineAnnotationsAccessor>> MapMachineAnnotations(ManagedMachinesRelationModel relationModel)
			{
				// Groups annotation rows by machine id. For example, rows for machines 5, 5 and 9
				// give two entries: 5 with two rows and 9 with one.
				var annotationAccessors = new Dictionary<int, IList<LinkEmailRecMachineAnnotationsAccessor>>(relationModel.Annotations.Count);
				foreach (var accessor in relationModel.Annotations)
				{
					IList<LinkEmailRecMachineAnnotationsAccessor> items;
					if (!annotationAccessors.TryGetValue(accessor.ErecMAmmachID, out items))
					{
						items = new List<LinkEmailRecMachineAnnotationsAccessor>();
						annotationAccessors.Add(accessor.ErecMAmmachID, items);
					}
					items.Add(accessor);
				}

				return annotationAccessors;
			}

			private static Dictionary<int, IList<LinkEmailRecManagedMachinesAccessor>> MapMachineEmailList(ManagedMachinesRelationModel relationModel)
			{
				// Rows with no machine id are links to other kinds of object and are left out
				// before grouping.
				var emailLinks = relationModel.EmailList
					.Where(email => email.ErecmmMMachID.HasValue);

				var emailListAccessors = new Dictionary<int, IList<LinkEmailRecManagedMachinesAccessor>>(relationModel.EmailList.Count);
				foreach (var accessor in emailLinks)
				{
					IList<LinkEmailRecManagedMachinesAccessor> items;
					// HasValue was checked above, so GetValueOrDefault never yields the default 0
					// here.
					if (!emailListAccessors.TryGetValue(accessor.ErecmmMMachID.GetValueOrDefault(), out items))
					{
						items = new List<LinkEmailRecManagedMachinesAccessor>();
						emailListAccessors.Add(accessor.ErecmmMMachID.GetValueOrDefault(), items);
					}
					items.Add(accessor);
				}

				return emailListAccessors;
			}
		#endregion

		#region - Save -

			private async Task SaveInternalAsync(CancellationToken cancellationToken)
			{
				// The row update and both link saves share one transaction, so a failure in any of
				// them leaves nothing committed.
				using (var tx = TransactionFactory.CreateCommittableTransaction())
				using (var conn = new Connection(DatabaseConfiguration.ConnectionString))
				{
					await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

					// The row is written only when it has changed, but the links are always passed
					// to their managers, which apply only their own pending changes.
					if (_accessor.IsDirty())
					{
						var persistManager = new ManagedMachinesPersistManager(conn);
						await persistManager.UpdateObjectAsync(new ManagedMachinesKey(_accessor.MmKey), _accessor, cancellationToken).ConfigureAwait(false);
					}

					_emailLinks.Save(conn, _accessor.MmKey);
					_machineAnnotations.Save(conn, _accessor.MmKey);

					// Commit comes last; disposing the transaction without reaching this line does
					// not commit it.
					await tx.CommitAsync().ConfigureAwait(false);
				}
			}
		#endregion

		#region - Relationship Management -

			private static void DeleteAnnotationRelation(Connection connection, MachineAnnotations annotaion)
			{
				annotaion.Delete(connection);
			}

			private static void DeleteEmailLink(Connection connection, IEmailLink emailLink)
			{
				emailLink.Delete(connection);
			}

			private static void InsertAnnotaionRelation(Connection connection, MachineAnnotations annotaion)
			{
				annotaion.Save(connection);
			}

			private static void InsertEmailLink(Connection connection, IEmailLink emailLink)
			{
				emailLink.Save(connection);
			}

			/// <summary>
			/// Assigns only when the id differs, so a link that already points here is not changed.
			/// </summary>
			private static void UpdateAnnotationRelation(MachineAnnotations annotaion, int machineId)
			{
				if (annotaion.ManagedMachineId != machineId)
				{
					annotaion.ManagedMachineId = machineId;
				}
			}

			/// <summary>
			/// The link's owner id is set to the machine key passed in at save time; the parameter
			/// name does not match that use.
			/// </summary>
			private static void UpdateEmailReference(IEmailLink emailLink, int templateId)
			{
				if (emailLink.LinkedObjectId != templateId)
				{
					emailLink.LinkedObjectId = templateId;
				}
			}

			private sealed class MachineAnnotationKey : IEquatable<MachineAnnotationKey>
			{
				private readonly int _emailRecipientId;
				private readonly bool _isOwner;

				internal MachineAnnotationKey(bool owner, int emailRecipientId)
				{
					_isOwner = owner;
					_emailRecipientId = emailRecipientId;
				}

				public override bool Equals(object obj)
				{
					return Equals(obj as MachineAnnotationKey);
				}

				public override int GetHashCode()
				{
					// XOR of the two hashes. Keys for the same recipient differ only in the lowest
					// bit, for example 7 gives 7 for the administrator and 6 for the owner.
					return _isOwner.GetHashCode() ^ _emailRecipientId.GetHashCode();
				}

				public override string ToString()
				{
					return string.Format(CultureInfo.InvariantCulture, "{0}:{1}", _isOwner, _emailRecipientId);
				}

				#region - IEquatable<MachineAnnotationKey> -

				public bool Equals(MachineAnnotationKey other)
				{
					if (ReferenceEquals(this, other))
					{
						return true;
					}

					if (ReferenceEquals(other, null))
					{
						return false;
					}

					return other._isOwner == _isOwner && other._emailRecipientId == _emailRecipientId;
				}

				#endregion
			}

			#endregion

		/// <summary>
		/// Maximum length of AssignedGroup; the setter does not check it.
		/// </summary>
		public const int AssignedGroupLength      = 255;
	}

	/// <summary>
	/// Holds the rows of one query: the machines and their e-mail and annotation link rows, which
	/// Bind groups by machine id.
	/// </summary>
	internal sealed class ManagedMachinesRelationModel
	{
		#region - Fields -

			private readonly IList<LinkEmailRecMachineAnnotationsAccessor> _annotations;
			private readonly IList<LinkEmailRecManagedMachinesAccessor> _emailList;
			private readonly IList<ManagedMachinesAccessor> _machines;
		#endregion

		#region - Constructors -

			internal ManagedMachinesRelationModel(IList<ManagedMachinesAccessor> machines, IList<LinkEmailRecManagedMachinesAccessor> emailList, IList<LinkEmailRecMachineAnnotationsAccessor> annotations)
			{
				_machines = machines;
				_emailList = emailList;
				_annotations = annotations;
			}
		#endregion

		#region - Properties -

			internal IList<LinkEmailRecMachineAnnotationsAccessor> Annotations
			{
				get
				{
					return _annotations;
				}
			}

			internal IList<LinkEmailRecManagedMachinesAccessor> EmailList
			{
				get
				{
					return _emailList;
				}
			}

			internal IList<ManagedMachinesAccessor> Machines
			{
				get
				{
					return _machines;
				}
			}
		#endregion
	}
}
