namespace ValroTro.Aom
{
	/// <summary>Base class for all AomArray index clashing avoidance exceptions.</summary>
	public class AomArrayIndexClashingKeyException
		: AomApplicationException
	{
		/// <summary>Reference to the array owning the objects causing the clash.</summary>
		public readonly Aom.Generic.IAomArray Array;

		/// <summary>A list of the objects to add.</summary>
		public readonly System.Collections.IList ObjectsToAdd;

		/// <summary>A dictionary of the objects to add.</summary>
		public readonly System.Collections.IDictionary ObjectsToAddDictionary; 
	
		/// <summary>A list of clashing objects.</summary>
		public readonly System.Collections.IList ClashingObjects;

		/// <summary>Constructor taking string and inner exception.</summary>
		public AomArrayIndexClashingKeyException(string str, Aom.Generic.IAomArray theArray, System.Collections.IList objectsToAdd, System.Collections.IDictionary objectsToAddDictionary, System.Collections.IList clashingObjects, System.Exception innerException)
			: base(str, innerException)
		{
			// All four collections are required, so a handler can read them without null checks;
			// the check order decides which argument is reported first when several are null.
			if (theArray == null) throw new System.ArgumentNullException("theArray");
			if (objectsToAdd == null) throw new System.ArgumentNullException("objectsToAdd");
			if (objectsToAddDictionary == null) throw new System.ArgumentNullException("objectsToAddDictionary");
			if (clashingObjects == null) throw new System.ArgumentNullException("clashingObjects");

			// The fields hold the caller's own references, so later changes to those collections
			// show through the exception.
			Array = theArray;
			ObjectsToAdd = objectsToAdd;
			ObjectsToAddDictionary = objectsToAddDictionary;
			ClashingObjects = clashingObjects;
		}
	};
}
