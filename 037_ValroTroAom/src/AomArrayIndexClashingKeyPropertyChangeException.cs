namespace ValroTro.Aom
{
	/// <summary>Thrown when you change the property of an object contained in an array with a key attribute 
	/// and the new value set clashes with another object.</summary>
	public class AomArrayIndexClashingKeyPropertyChangeException
		: AomApplicationException
	{
		/// <summary>Reference to the array owning the objects causing the clash.</summary>
		public readonly Aom.Generic.IAomArray Array;

		/// <summary>A reference to the objects that's attribute value has already been used as a part of the array key.</summary>
		public readonly AomObjectBase ExistingObject;

		/// <summary>The name of the property being set.</summary>
		public readonly string PropertyName;

		/// <summary>The args for the property being set.</summary>
		public readonly Aom.Events.PropertyArgs PropertyArgs;

		///<summary>Constructor.</summary>
		public AomArrayIndexClashingKeyPropertyChangeException(string message, Aom.Generic.IAomArray theArray, AomObjectBase existingObject, string propertyName, Aom.Events.PropertyArgs propertyArgs)
			:base(message)
		{
			// PropertyArgs is not checked and may be null; the other three are required.
			if (theArray == null) throw new System.ArgumentNullException("theArray");
			// The reported parameter name differs from the constructor parameter name
			// existingObject.
			if (existingObject == null) throw new System.ArgumentNullException("oldObject");
			if (propertyName == null) throw new System.ArgumentNullException("propertyName");
	
			Array = theArray;
			ExistingObject = existingObject;
			PropertyName = propertyName;
			PropertyArgs = propertyArgs;
		}
	};
}
