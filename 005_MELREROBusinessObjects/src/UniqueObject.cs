using System;

namespace MELRERO.BusinessObjects
{
	/// <summary>
	/// Represents a unique object.
	/// </summary>
	public abstract class UniqueObject : Core.IKeyedType<Guid>, IEquatable<UniqueObject>
	{
		/// <summary>
		/// Each instance gets a fresh identifier at construction, so two separately created objects
		/// are never equal even when all their other data matches.
		/// </summary>
		private readonly Guid _uniqueId = Guid.NewGuid();

		/// <summary>
		/// Indicates whether the current object and another object of the same type are equal.
		/// </summary>
		/// <param name="other">
		/// An object to compare with this object.
		/// </param>
		/// <returns>
		/// <c>true</c> if the current object is equal to the <paramref name="other" /> parameter; otherwise, <c>false</c>.
		/// </returns>
		public bool Equals(UniqueObject other)
		{
			if (ReferenceEquals(this, other))
				return true;

			// A null argument is never equal; equality rests only on the identifier, not on any
			// derived-class data.
			return (other != null)
				? _uniqueId.Equals(other.UniqueId)
				: false;
		}

		/// <summary>
		/// Gets the unique identifier that uniquely identifies the object.
		/// </summary>
		/// <value>
		/// The unique identifier.
		/// </value>
		public Guid UniqueId
		{
			get { return _uniqueId; }
		}

		/// <summary>
		/// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
		/// </summary>
		/// <param name="obj">
		/// The <see cref="System.Object" /> to compare with this instance.
		/// </param>
		/// <returns>
		///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals(object obj)
		{
			// An object of an unrelated type becomes null through the cast, and so compares
			// unequal.
			return Equals(obj as UniqueObject);
		}

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>
		/// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
		/// </returns>
		public override int GetHashCode()
		{
			// The hash uses the same identifier as Equals, so equal objects always hash alike.
			return _uniqueId.GetHashCode();
		}

		/// <summary>
		/// Creates a new <see cref="UniqueObject"/> instance.
		/// </summary>
		protected UniqueObject()
		{
			// no-op
		}
	}
}
