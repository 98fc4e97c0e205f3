using ValroTro.Aom.Schema.Structures;

namespace ValroTro.Aom
{
	/// <summary>The class that all specific AomObject property range exceptions must derive from.</summary>
	public class AomOutOfRangeException 
		: AomApplicationException
	{
		/// <summary>Source of the exception.</summary>
		public readonly AomObjectBase SourceObject;

		/// <summary>Name of the property that caused the exception to be thrown.</summary>
		public readonly string PropertyName;

		/// <summary>Value that caused the exception to be thrown.</summary>
		public readonly object Value;

		/// <summary>The AomClass definition as passed in.</summary>
		public readonly AomClass AomClass;
		
		/// <summary>The AomAttribute definition as passed in.</summary>
		public readonly AomAttribute AomAttribute;

		/// <summary>Constructor.</summary>
		public AomOutOfRangeException(AomObjectBase source, string propertyName, object theValue)
		{
			// The fields are set before the schema lookup, so SourceObject must be non-null and
			// registered in its schema.
			SourceObject = source;
			PropertyName = propertyName;
			Value = theValue;
			// Set AomAttribute
			AomClass = SourceObject.AomSchemaDefinition.GetStaticSchema().Classes[SourceObject.AomSchemaClassName];
			AomAttribute = AomClass.AllAttributes[PropertyName];			
		}
	};

	/// <summary>This exception is thrown when a string value fails a regular expression test.</summary>
	public class AomRegExpOutOfRangeException 
		: AomOutOfRangeException
	{
		/// <summary>Constructor.</summary>
		public AomRegExpOutOfRangeException(AomObjectBase source, string propertyName, string theValue)
			:base(source, propertyName, theValue)
		{
		}
	};

	/// <summary>This exception is thrown when a value is passed to an attribute that is less than 
	/// the specified minimum value. </summary>
	public class AomMinValueOutOfRangeException 
		: AomOutOfRangeException
	{
		/// <summary>Constructor.</summary>
		public AomMinValueOutOfRangeException(AomObjectBase source, string propertyName, object theValue)
			:base(source, propertyName, theValue)
		{
		}
	};

	/// <summary>This exception is thrown when a value is passed to an attribute that is greater than 
	/// the specified maximum value. </summary>
	public class AomMaxValueOutOfRangeException 
		: AomOutOfRangeException
	{
		/// <summary>Constructor.</summary>
		public AomMaxValueOutOfRangeException(AomObjectBase source, string propertyName, object theValue)
			:base(source, propertyName, theValue)
		{
		}
	};
	
	/// <summary>This exception is thrown when an attempt has been made to set an attribute 
	/// to a value that is either less than the minimum or greater than the maximum value. </summary>
	public class AomMinMaxValueOutOfRangeException 
		: AomOutOfRangeException
	{
		/// <summary>Constructor.</summary>
		public AomMinMaxValueOutOfRangeException(AomObjectBase source, string propertyName, object theValue)
			:base(source, propertyName, theValue)
		{
		}
	};
}
