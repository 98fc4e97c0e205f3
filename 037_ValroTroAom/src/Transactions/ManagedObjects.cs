using System;
using System.Collections.Generic;

namespace ValroTro.Aom.Transactions
{
	/// <summary>
	/// A class containing a map that declares mappings from a managed
	/// <see cref="AomObject"/> and the owner of that object, instances of which
	/// are used in the <see cref="Manager"/> class.
	/// </summary>
	[Serializable]
	public class ManagedObjects : Dictionary<AomObjectBase, ManagedObject>
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public ManagedObjects()
		{
		}

		/// <summary>
		/// Constructs a <see cref="ManagedObjects"/> instance.
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> which contains information about the source or destination of the serialization process used by this object.</param>
		/// <param name="context">The <see cref="StreamingContext"/> used to allow the serialization process to communicate information with other serialization-enabled objects.</param>
		public ManagedObjects(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}
}
