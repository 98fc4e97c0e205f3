using System;

namespace ValroTro.Aom
{
	/// <summary>Thrown when an object that has been discarded is modified.</summary>
	public class AomDiscardedObjectModificationException
		: AomApplicationException
	{
		/// <summary>Bad object reference.</summary>
		public readonly AomObjectBase AomObject;

		/// <summary>Path to the discarded object.</summary>
		public readonly string OldPath;

		/// <summary>Constructor taking message, the discarded object and its path.</summary>
		public AomDiscardedObjectModificationException(string message, AomObjectBase theObject, string path)
			:base(message)
		{
			// All three are required; message is checked after the base constructor has already
			// received it.
			if (message == null) throw new System.ArgumentNullException("message");
			if (theObject == null) throw new System.ArgumentNullException("theObject");
			if (path == null) throw new System.ArgumentNullException("path");
			AomObject = theObject;
			OldPath = path;
		}
	}
}
