namespace MELRERO.Data.Protect.Roles
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using MELRERO.Data.Protect.Roles.DbAccess;

	/// <summary>
	/// Object represents a role user account.
	/// </summary>
	public sealed class RoleUser : IEquatable<RoleUser>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RoleUser"/> class.
		/// </summary>
		/// <param name="domain">The domain name of the account.</param>
		/// <param name="userName">The user name of the account.</param>
		/// <param name="role">The account role type.</param>
		public RoleUser(
			string domain,
			string userName,
			Role role) => 
			_accessor = new RoleUserAccessor
				            {
					            Domain = domain,
					            Username = userName,
					            Type = (int)role,
					            Id = -1,
				            };

		/// <summary>
		/// Initializes a new instance of the <see cref="RoleUser"/> class.
		/// </summary>
		/// <param name="accessor">The wrapped instance used to staple a role user.</param>
		private RoleUser(RoleUserAccessor accessor) => _accessor = accessor;

		/// <summary>
		/// Gets the wrapped instance.
		/// </summary>
		internal RoleUserAccessor Accessor => _accessor;

		/// <summary>
		/// Gets or sets a value indicating whether the user is deleted.
		/// </summary>
		public bool Delete
		{
			// Only a flag held in memory; setting it removes nothing from the database, and no
			// accessor field is marked modified.
			get => _delete;
			set => _delete = value;
		}

		/// <summary>
		/// Gets or sets the domain name.
		/// </summary>
		public string Domain
		{
			// Goes through the accessor setter, which validates against the 256-character limit
			// and marks the column modified so UpdateAsync includes it.
			get => _accessor.Domain;
			set => _accessor.Domain = value;
		}

		/// <summary>
		/// Gets the domain and user name.
		/// </summary>
		public string FullUserName =>
			string.Format(CultureInfo.InvariantCulture, "{0}\\{1}", _accessor.Domain, _accessor.Username);

		/// <summary>
		/// Gets the user id.
		/// </summary>
		public int Id => _accessor.Id;

		/// <summary>
		/// Gets a value indicating whether the wrapped instance has unsaved content.
		/// </summary>
		public bool IsDirty => _accessor.IsDirty();

		/// <summary>
		/// Gets a value indicating whether this is a new user.
		/// </summary>
		public bool IsNew => _accessor.Id == -1;

		/// <summary>
		/// Gets or sets the role.
		/// </summary>
		public Role Role
		{
			// The stored int is cast straight to Role with no range check, so an unknown value
			// from the database passes through as an undefined enum value.
			get => (Role)_accessor.Type;
			set => _accessor.Type = (int)value;
		}

		/// <summary>
		/// Gets or sets a user name.
		/// </summary>
		public string UserName
		{
			get => _accessor.Username;
			set => _accessor.Username = value;
		}

		/// <inheritdoc/>
		public override bool Equals(object obj) => Equals(obj as RoleUser);

		/// <inheritdoc/>
		public override int GetHashCode() =>
			_accessor.Type.GetHashCode() ^
			StringComparer.OrdinalIgnoreCase.GetHashCode(_accessor.Domain) ^
			StringComparer.OrdinalIgnoreCase.GetHashCode(_accessor.Username);

		/// <inheritdoc/>
		public bool Equals(RoleUser other)
		{
			// Equality ignores Id and compares role plus case-insensitive domain and user name, so
			// a saved user and a new unsaved one with the same account are equal.
			if (other is null) return false;
			if (other == this) return true;
			// Must stay consistent with GetHashCode: the same three fields and the same ordinal
			// case-insensitive comparison.
			return _accessor.Type == other._accessor.Type &&
			       string.Equals(_accessor.Username, other._accessor.Username, StringComparison.OrdinalIgnoreCase) &&
			       string.Equals(_accessor.Domain, other._accessor.Domain, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Wraps the accessors in role user instances.
		/// </summary>
		/// <param name="accessors">The accessors to bind.</param>
		/// <returns>The users.</returns>
		internal static RoleUser[] Bind(IEnumerable<RoleUserAccessor> accessors) => accessors.Select(a => new RoleUser(a))
			.ToArray();

		/// <summary>
		/// Wraps the accessor in a role user instance.
		/// </summary>
		/// <param name="accessor">The accessor to bind.</param>
		/// <returns>A user, or null if the accessor is null.</returns>
		internal static RoleUser Bind(RoleUserAccessor accessor)
		{
			// A lookup that finds no row yields null here rather than an exception.
			if (accessor is null) return null;
			return new RoleUser(accessor);
		}

		/// <summary>
		/// The accessor is shared, not copied, so changes through this wrapper are what UpdateAsync
		/// writes.
		/// </summary>
		private readonly RoleUserAccessor _accessor;
		private bool _delete;
	}
}
