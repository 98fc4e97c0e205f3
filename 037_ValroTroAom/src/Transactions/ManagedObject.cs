using System;

namespace ValroTro.Aom.Transactions
{
	/// <summary>
	/// A holder class for the owner of a managed <see cref="AomObject"/>,
	/// and that managed object.
	/// </summary>
	[Serializable]
	public class ManagedObject
	{
		/// <summary>
		/// The managed <see cref="AomObject"/>.
		/// </summary>
		public AomObjectBase Object;

		/// <summary>
		/// The managedObject's owner - the <see cref="AomObject"/> corresponding
		/// to the managedObject's <see cref="AomObjectDefinition.IsOwnedBy"/> property.
		/// </summary>
		public AomObjectBase Owner;

		/// <summary>
		/// Constructor.
		/// </summary>
		public ManagedObject()
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="theObject">The managed object to store in this struct.</param>
		/// <param name="owner">The owner of the managed object.</param>
		public ManagedObject(AomObjectBase theObject, AomObjectBase owner)
		{
			// Unlike the other holders, this constructor has no null checks, so either field may
			// be null. The parameterless constructor also leaves both null.
			this.Object = theObject;
			this.Owner = owner;
		}
	}
}
