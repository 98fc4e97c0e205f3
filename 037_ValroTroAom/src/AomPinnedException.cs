using System;

using Aom = ValroTro.Aom;
using ValroTro.Aom.Transactions;

namespace ValroTro.Aom
{
	/// <summary>This exception is thrown when an operation is attempted on an that has been pinned.</summary> 
	/// <remarks>You can still manipulate a pinned object programmatically from code.</remarks>
	public class AomPinnedException 
		: AomChangingCancelledException
	{
		/// <summary>Default constructor</summary>
		public AomPinnedException(string strReason, Aom::Events.AomEventArgsBase eventArgs)
			: this(strReason, eventArgs, null)
		{
		}
		/// <summary>Constructor taking string, eventArgs and innerException.</summary>
		public AomPinnedException(string strReason, Aom::Events.AomEventArgsBase eventArgs, System.Exception innerException)
			: base(strReason, eventArgs, innerException)
		{
		}
	};

	/// <summary>Exception thrown when the user tries to remove an object that is pinned.</summary>
	public class AomRemovePinnedException
		: AomPinnedException
	{
		/// <summary>Object that was trying to be removed but is pinned.</summary>
		public readonly AomObjectBase PinnedObject;
		/// <summary>ReferenceResolverCollection that contains all the back references to the 
		/// PinnedObject.</summary>
		public readonly Aom::Transactions.ReferenceResolverCollection ReferenceResolverCollection;

		/// <summary>Default constructor.</summary>
		public AomRemovePinnedException( string strReason, Aom::Events.AomEventArgsBase eventArgs )
			: this(strReason, eventArgs, null, null, null)
		{
		}

		/// <summary>Default constructor taking string and inner exception.</summary>
		public AomRemovePinnedException( string strReason, Aom::Events.AomEventArgsBase eventArgs, AomObjectBase pinnedObject, Aom::Transactions.ReferenceResolverCollection rrCollection, System.Exception innerException )
			: base(strReason, eventArgs, innerException)
		{
			// Both may be null when the short constructor is used, so handlers must not assume a
			// pinned object or back references.
			PinnedObject = pinnedObject;
			ReferenceResolverCollection = rrCollection;
		}
	};

	/// <summary>Exception thrown when the user tries to rename an object that is pinned.</summary>
	public class AomRenamePinnedException
		: AomPinnedException
	{
		/// <summary>Object that was trying to be renamed but is pinned.</summary>
		public readonly AomObjectBase PinnedObject;
		/// <summary>ReferenceResolverCollection that contains all the back references to the 
		/// PinnedObject.</summary>
		public readonly Aom::Transactions.ReferenceResolverCollection ReferenceResolverCollection;

		/// <summary>Default constructor.</summary>
		public AomRenamePinnedException( string strReason, Aom::Events.AomEventArgsBase eventArgs )
			: this(strReason, eventArgs, null, null, null)
		{
		}

		/// <summary>Default constructor taking string and inner exception.</summary>
		public AomRenamePinnedException( string strReason, Aom::Events.AomEventArgsBase eventArgs, AomObjectBase pinnedObject, Aom::Transactions.ReferenceResolverCollection rrCollection, System.Exception innerException )
			: base(strReason, eventArgs, innerException)
		{
			// Both may be null when the short constructor is used, so handlers must not assume a
			// pinned object or back references.
			PinnedObject = pinnedObject;
			ReferenceResolverCollection = rrCollection;
		}
	};
}
