using System.Collections.Generic;

using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Schema.Validation.Errors;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Xml.Serialization;

namespace ValroTro.Aom
{
	/// <summary>Contains the context of the current parsing and validation operation.</summary>
	public class ValidatorContext
	{
		/// <summary>The path to the item being currently validated.</summary>
		public string Path = null;

		/// <summary>Value of the Type attribute of the SimpleElement object, if there is one.</summary>
		public string XmlElementType = null;

		/// <summary>The schema class defintion of the object being validated.</summary>
		public string AomSchemaClassType = null;

		/// <summary>Points to the schema class defintion of AomSchemaClassType.</summary>
		public ClassInheritanceAncestory Ancestry = ClassInheritanceAncestory.Undefined;

		/// <summary>Schema definition the object is being verified against.</summary>
		public Definition Schema = null;

		/// <summary>Error handler being used.</summary>
		public ErrorHandler Handler = null;
		
		/// <summary>The SimpleElement object instance that is being validated, if one is available.</summary>
		public SimpleElement Instance = null;
		
		/// <summary>The SimpleElement object			instance that is being loaded from to create ElementType defensions in non normal serialization work flows when presented with previously unseen classes. </summary>
		public SimpleElement Element = null;
		
		/// <summary>Points to the schema class defintion of Instance.</summary>
		public AomClass Class = null;
		
		/// <summary>The result of the validation.</summary>
		public ValidatorResult ContextResult = new ValidatorResult();
		
		/// <summary>Directives used during the serialization work flow.</summary>
		public Directives Directives
		{
			get { return m_directives; }
			// Only code in this assembly can replace the directives, and never with null.
			internal set
			{
				if (value == null)
					throw new System.ArgumentNullException("value");

				m_directives = value;
			}
		}
		/// <summary>Backing field of Directives.</summary>
		public Directives m_directives = new Directives();

		/// <summary>A mechanism that's shared for both the new Normal workflow and the old one.</summary>
		public long Counter = 0;
	};

	/// <summary>The result of a validation operation.</summary>
	public class ValidatorResult
	{
		/// <summary>List of errors as string descriptions.</summary>
		public List<string> ErrorDescriptionList = new List<string>();

		/// <summary>List of structured errors as object conveying important information.</summary>
		public List<ValidatorErrorBase> Errors = new List<ValidatorErrorBase>();

		/// <summary>Clear the validator result.</summary>
		public void Clear()
		{
			// Both lists are cleared together to keep them consistent.
			ErrorDescriptionList.Clear();
			Errors.Clear();
		}
	};

	/// <summary>Base class for all AOM validation errors. Derive from this class to add additional 
	/// information to the shared base class that you need to pass to users of the validation API and the serializer.</summary>
	public class ValidatorErrorBase
	{
		/// <summary>Path to the current action validated or being serialized.</summary>
		public string Path;

		/// <summary>Identify where the error was raised.</summary>
		public Source Source;

		/// <summary>Default constructor.</summary>
		public ValidatorErrorBase()
		{
			// The base marks the source as None; derived errors set Validator or Parser.
			Source = Source.None;
		}

		/// <summary>Constructor taking a path.</summary>
		public ValidatorErrorBase(string path)
		{
			Path = path;
			Source = Source.None;
		}
	};
	
	/// <summary>Contains information about an error raised when an object instance of type ValidatorErrorBase
	/// 	is reference by an AomObjectDerived attribute.</summary>
	public class AomSchemaValidateErrorInvalidObjectType
		: ValidatorErrorBase
	{
		/// <summary>Defualt constructor.</summary>
		public AomSchemaValidateErrorInvalidObjectType()
		{
			// Validator errors always report Source.Validator, whichever constructor is used.
			Source = Source.Validator;
		}

		/// <summary>Constructor taking a path.</summary>
		public AomSchemaValidateErrorInvalidObjectType(string path, string id, string elementType, AomObject objectDefinition)
			: base(path)
		{
			Id = id;
			ElementType = elementType;
			ObjectDefinition = objectDefinition;
			Source = Source.Validator;
		}
		
		/// <summary>If set it contains attribute value. Can be null</summary>
		public string Id;
		/// <summary>The XML element type.</summary>
		public string ElementType;
		/// <summary>A reference to the Class defintion for point validation failure.</summary>
		public AomObject ObjectDefinition;
	};

	/// <summary>Contains information about an error raised when another object instance with the
	///  same keyed attribute using the same AOM type exists in the AomDoc.</summary>
	public class AomSchemaValidateErrorOnClashingObjectId
		: ValidatorErrorBase
	{
		/// <summary>Default constructor.</summary>
		public AomSchemaValidateErrorOnClashingObjectId()
		{
			Source = Source.Validator;
		}

		/// <summary>Constructor taking path.</summary>
		public AomSchemaValidateErrorOnClashingObjectId(string path, string id)
			: base(path)
		{
			Id = id;
			Source = Source.Validator;
		}

		/// <summary>The Id attribute clashing.</summary>
		public string Id;
	};

	/// <summary>Contains information about an invalid attribute in an object instance in an Aom document
	///  being validated.</summary>
	public class AomSchemaValidateErrorOnInvalidAttribute
		: ValidatorErrorBase
	{
		/// <summary>AttributeDefinition.</summary>
		public AomAttribute AttributeDefinition;
		/// <summary>AttributeValue.</summary>
		public string AttributeValue;
		/// <summary>ViolationReason.</summary>
		public AttributeViolation ViolationReason;

		/// <summary> If you fix the error, these attributes stored the values to use instead of 
		/// the ones in the instance you serialized in.</summary>
		public string CorrectValueToUse;

		/// <summary>Default constructor.</summary>
		public AomSchemaValidateErrorOnInvalidAttribute()
		{
			Source = Source.Validator;
		}

		/// <summary>Constructor taking path, attributeDefinition, attributeValue, violationReason and correctValue.</summary>
		public AomSchemaValidateErrorOnInvalidAttribute(string path, AomAttribute attributeDefinition, string attributeValue, AttributeViolation violationReason, string correctedValueToUse)
			: base(path)
		{
			AttributeDefinition = attributeDefinition;
			AttributeValue = attributeValue;
			ViolationReason = violationReason;
			CorrectValueToUse = correctedValueToUse;
			Source = Source.Validator;
		}
	};

	/// <summary>Contains information about an enum intance in an Aom document that is invalid.</summary>
	public class AomSchemaValidateErrorOnInvalidEnum
		: ValidatorErrorBase
	{
		/// <summary>EnumDefinition.</summary>
		public AomEnum EnumDefinition;
		/// <summary>EnumValue.</summary>
		public string EnumValue;
		/// <summary>EnumerationDefinition.</summary>
		public AomEnumeration EnumerationDefinition;
		/// <summary> If you fix the error, these attributes stored the values to use instead of 
		/// the ones in the instance you serialized in.</summary>
		public string CorrectValueToUse;

		/// <summary>Default constructor.</summary>
		public AomSchemaValidateErrorOnInvalidEnum()
		{
			Source = Source.Validator;
		}

		/// <summary>Constructor taking path, enumDefinition, enumValue and enumerationDefinition.</summary>
		public AomSchemaValidateErrorOnInvalidEnum(string path, AomEnum enumDefinition, string enumValue, AomEnumeration enumerationDefinition, string correctedValue)
			: base(path)
		{
			EnumDefinition = enumDefinition;
			EnumValue = enumValue;
			EnumerationDefinition = enumerationDefinition;
			CorrectValueToUse = correctedValue;
			Source = Source.Validator;
		}
	};

	/// <summary>Contains information about an invalid keyed item in an Aom document.</summary>
	public class AomSchemaValidateErrorOnClashingKeyedItem
		: ValidatorErrorBase
	{
		/// <summary>ClassDefinition.</summary>
		public AomClass ClassDefinition;
		/// <summary>ElementTypeClassDefinition.</summary>
		public AomClass ElementTypeClassDefinition;
		/// <summary>KeyValue.</summary>
		public string KeyValue;

		/// <summary>Default constructor.</summary>
		public AomSchemaValidateErrorOnClashingKeyedItem()
		{
			Source = Source.Validator;
		}

		/// <summary>Constructor taking path, classDefinition, elementTypeClassDefinition and KeyValue.</summary>
		public AomSchemaValidateErrorOnClashingKeyedItem(string path, AomClass classDefinition, AomClass elementTypeClassDefinition, string keyValue)
			: base(path)
		{
			ClassDefinition = classDefinition;
			ElementTypeClassDefinition = elementTypeClassDefinition;
			KeyValue = keyValue;			
			Source = Source.Validator;
		}
	};

	/// <summary>Error information when an element with an unknown aom type is used as the root.</summary>
	public class AomSchemaParserErrorOnInvalidRootElementType
		: ValidatorErrorBase
	{
		/// <summary>The name of the Element type attribute.</summary>
		public string ElementType;

		/// <summary>The expected schema class type.</summary>
		public string ExpectedSchemaClassType;

		/// <summary>The schema that was being used in the validation when the error occured.</summary>
		public Definition Schema;

		/// <summary>Constructor only taking path.</summary>
		public AomSchemaParserErrorOnInvalidRootElementType(string path, string expectedType, string actualType) 
			: base(path)
		{
			// Only the path is stored here; expectedType and actualType are ignored, so
			// ElementType, ExpectedSchemaClassType and Schema stay null.
			Source = Source.Parser;
		}

		/// <summary>Constructor taking path, elementType and expectedSchemaClassType.</summary>
		public AomSchemaParserErrorOnInvalidRootElementType(string path, string elementType, string expectedSchemaClassType, Definition schema)
			: base(path) 
		{
			ElementType = elementType;
			ExpectedSchemaClassType = expectedSchemaClassType;
			Schema = schema;
			Source = Source.Parser;
		}
	};

	/// <summary>Error information for actual AomDoc versions that are too high for the validator to be able to load.</summary>
	public class AomSchemaParserErrorOnVersionTooHigh
		: ValidatorErrorBase
	{
		/// <summary>The name of the Element type attribute.</summary>
		public string ElementType;

		/// <summary>Actual version of the AOM doc.</summary>
		public string ActualVersionAsString;

		/// <summary>The schema that was was referenced in the AomDoc where the error occured.</summary>
		public Definition Schema;
		
		/// <summary>Constructor taking path, elementType and schemaClass.</summary>
		public AomSchemaParserErrorOnVersionTooHigh(string path, string elementType, string actualVersion, Definition schema)
			: base(path) 
		{
			ElementType = elementType;
			ActualVersionAsString = actualVersion;
			Schema = schema;
			Source = Source.Parser;
		}
	};
	
	/// <summary>Error information when an xml element version attribute mismatches the 
	/// version value on the schema class.</summary>
	public class AomSchemaParserErrorOnElementVersionMismatch
		: ValidatorErrorBase
	{
		/// <summary>The name of the Element type attribute.</summary>
		public string ElementType;

		/// <summary>Actual version of the AOM doc.</summary>
		public string ActualVersionAsString;

		/// <summary>The schema that was being used in the validation when the error occured.</summary>
		public Definition Schema;

		/// <summary>Constructor taking path, elementType and schemaClass.</summary>
		public AomSchemaParserErrorOnElementVersionMismatch(string path, string elementType, string actualVersion, Definition schema)
			: base(path) 
		{
			ElementType = elementType;
			ActualVersionAsString = actualVersion;
			Schema = schema;
			Source = Source.Parser;
		}
	};

	/// <summary>Base class for other parser errors that are generalistic.</summary>
	public class AomSchemaParserErrorGeneric
		: ValidatorErrorBase
	{
		/// <summary>Source of the exception.</summary>
		public System.Exception InnerException;
		
		/// <summary>Constructor.</summary>
		public AomSchemaParserErrorGeneric(Source source, System.Exception theException)
		{
			// Path stays null, since no path is taken here.
			Source = source;
			InnerException = theException;
		}
	};
}
