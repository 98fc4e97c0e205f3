using System;

namespace ValroTro.Aom.Transactions.Debugging
{
	/// <summary>
	/// An <see cref="AomObjectBase"/> object registration/unregister record.
	/// This is purely informational, there are none of the other challenges of the transactions.Record
	/// implementation handled here.
	/// </summary>
	[Serializable]
	public class AomObjectRegistrationRecord
	{
		/// <summary>
		/// A <see cref="AomObjectBase"/> registration/unregister record constructor.
		/// </summary>
		/// <param name="theObject">The object concerned.</param>
		/// <param name="path">The location of the object.</param>
		/// <param name="type">The type of registration.</param>
		public AomObjectRegistrationRecord(AomObjectBase theObject, string path, RegistrationType type)
		{
			// A registration record without an object is meaningless, so null is rejected; a null
			// path is accepted and stored as an empty string.
			if (theObject == null)
				throw new ArgumentNullException("theObject");

			// Path is normalised to "" so readers of the record never have to check it for null.
			if (path == null)
				path = "";

			AomObject = theObject;
			Path = path;
			RegistrationType = type;
			// The time is taken when the record is built, in local time, not when the registration
			// happened elsewhere.
			TimeStamp = DateTime.Now;
		}

		/// <summary>
		/// The <see cref="AomObjectBase"/> object the event happened on.
		/// </summary>
		public readonly AomObjectBase AomObject;

		/// <summary>
		/// The path to the object.  
		/// </summary>
		public readonly string Path;

		/// <summary>
		/// The <see cref="ValroTro.Aom.Transactions.Debugging.RegistrationType"/> of the event.
		/// </summary>
		public readonly RegistrationType RegistrationType;

		/// <summary>
		/// The <see cref="DateTime"/> of the event.
		/// </summary>
		public readonly DateTime TimeStamp;
	}
}
