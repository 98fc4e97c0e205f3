#nullable disable
namespace MELRERO.Data.Protect.Policies
{
	using System;
	using System.Data;
	using System.Globalization;
	using System.Linq;
	using System.Threading.Tasks;
	using System.Transactions;

	using MELRERO.Core;
	using MELRERO.Data.Configuration;
	using MELRERO.Data.DbAccessLayer;
	using MELRERO.Data.Protect.Policies.DbAccess;
	using MELRERO.Data.Protect.Properties;
	using MELRERO.Data.Protect.Scans;

	/// <summary>
	/// Defines power options.
	/// </summary>
	public sealed class PowerRebootOptionsPart : RebootOptionsPart, ISummary, IUserCreated, INamedEntity, IScannerInput, IKeyedType<int>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PowerRebootOptionsPart"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		public PowerRebootOptionsPart(string name)
			: this(name, string.Empty)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PowerRebootOptionsPart"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="description">The description.</param>
		public PowerRebootOptionsPart(string name, string description)
			: base(name, description)
		{
			// New templates default to Restart; the accessor constructor keeps the stored state
			// instead.
			this.TargetPowerState = TargetPowerState.Restart;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PowerRebootOptionsPart"/> class.
		/// </summary>
		/// <param name="id">The unique id.</param>
		/// <param name="name">The name.</param>
		/// <param name="description">The description.</param>
		public PowerRebootOptionsPart(Guid id, string name, string description)
			: base(id, name, description)
		{
			this.TargetPowerState = TargetPowerState.Restart;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PowerRebootOptionsPart"/> class.
		/// </summary>
		/// <param name="accessor">The accessor.</param>
		internal PowerRebootOptionsPart(RebootOptionsPartAccessor accessor)
			: base(accessor)
		{
		}

		/// <inheritdoc />
		public int Id
		{
			// Both Id and UniqueId return SequenceId, while IScannerInput.Id returns the accessor
			// Id.
			get { return this.SequenceId; }
		}

		/// <inheritdoc />
		public Guid PartId
		{
			get { return this.Accessor.PartId; }
		}

		/// <summary>
		/// Loads a power options template from the data store.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <param name="id">The Id of the template to load.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>Returns the requested PowerRebootOptionsPart.</returns>
		public static async Task<PowerRebootOptionsPart> LoadPartDetailAsync(Connection connection, Guid id, System.Threading.CancellationToken cancellationToken)
		{
			var persistManager = new RebootOptionsPartPersistManager(connection);

			// Get the part, no lock, retrieve all
			return new PowerRebootOptionsPart(await persistManager.SelectObjectAsync(new RebootOptionsPartKey(id), cancellationToken).ConfigureAwait(false));
		}

		/// <summary>
		/// Rename the PowerRebootOptionsPart.
		/// </summary>
		/// <param name="connection">The database connection to use.</param>
		/// <param name="newName">The new name of the power options template.</param>
		public void Rename(Connection connection, string newName)
		{
			// If the part is renamed, update its value in the database.
			if (RenameWithoutSave(newName))
			{
				this.Save(connection);
			}
		}

		/// <summary>
		/// Rename the PowerRebootOptionsPart.
		/// </summary>
		/// <param name="newName">The new name of the power options template.</param>
		public void Rename(string newName)
		{
			// If the part is renamed, update its value in the database within a transaction
			if (RenameWithoutSave(newName))
			{
				// The scope completes only after Save returns, so a failed save rolls back. The
				// name has already changed in memory by then.
				using (var scope = TransactionFactory.CreateTransactionScope())
				{
					using (var connection = new Connection(DatabaseConfiguration.ConnectionString))
					{
						connection.Open();

						this.Save(connection);

						scope.Complete();
					}
				}
			}
		}

		/// <summary>
		/// Clones the part.
		/// </summary>
		/// <param name="name">The name to copy to.</param>
		/// <returns>A clone of this part.</returns>
		public override PolicyPart Clone(string name)
		{
			var part = new PowerRebootOptionsPart(name);

			// Passes the new name again so the copy keeps the requested name rather than the
			// source's name.
			base.ShallowCopyInto(name, part);

			return part;
		}

		/// <summary>
		/// Gets the type of the policy part.
		/// </summary>
		/// <value>
		/// The type of the part.
		/// </value>
		public override PolicyPartType PartType
		{
			get { return PolicyPartType.PowerOptionsTemplate; }
		}

		/// <summary>
		/// Gets an id that is unique when a multitude of different types of objects could be mixed together,
		/// as in a report or summary. For example, the same policy part type could be selected on two
		/// different tasks in a scan. The <see cref="UniqueId"/> would be unique to each usage.
		/// </summary>
		/// <value>
		/// The unique relation id.
		/// </value>
		public int UniqueId
		{
			get { return this.SequenceId; }
		}

		/// <inheritdoc />
		int IScannerInput.Id
		{
			get { return this.Accessor.Id; }
		}

		/// <summary>
		/// Gets the type of the summary.
		/// </summary>
		/// <value>
		/// The type of the summary.
		/// </value>
		public SummaryType SummaryType
		{
			get { return SummaryType.PowerOptions; }
		}

		/// <summary>
		/// Gets the name of the creator user.
		/// </summary>
		/// <value>
		/// The creator.
		/// </value>
		public string Creator
		{
			get { return this.CreatorName; }
		}

		/// <summary>
		/// Binds the specified reboot options part accessor.
		/// </summary>
		/// <param name="rebootOptionsPartAccessor">The reboot options part accessor.</param>
		/// <returns>A new reboot options part.</returns>
		internal static PowerRebootOptionsPart Bind(RebootOptionsPartAccessor rebootOptionsPartAccessor)
		{
			if (rebootOptionsPartAccessor != null)
			{
				return new PowerRebootOptionsPart(rebootOptionsPartAccessor);
			}

			return null;
		}

		/// <summary>
		/// Binds the specified reboot options part accessors.
		/// </summary>
		/// <param name="rebootOptionsPartAccessors">The reboot options part accessors.</param>
		/// <returns>A list of reboot options parts.</returns>
		internal static System.Collections.Generic.List<PowerRebootOptionsPart> Bind(System.Collections.Generic.IList<RebootOptionsPartAccessor> rebootOptionsPartAccessors)
		{
			return rebootOptionsPartAccessors.Select(
					accessor => new PowerRebootOptionsPart(accessor))
				.ToList();
		}

		private bool RenameWithoutSave(string newName)
		{
			// If the name didn't change, do nothing
			if (string.Equals(newName, this.Name, StringComparison.Ordinal))
			{
				return false;
			}

			// If this part is new, we can not rename it until it is persisted.
			if (this.IsNew)
			{
				throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.EntityMustBePersisted_1, nameof(PowerRebootOptionsPart)));
			}

			// Rename the policyPart.
			this.Name = newName;

			return true;
		}
	}
}
