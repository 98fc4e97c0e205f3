using System;
using System.Reflection;
using System.ComponentModel;	// To add attributes
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using System.DirectoryServices.AccountManagement;
using Action = ValroTro.Aom.Events.Action;

namespace AM
{
	/// <summary>
	/// Represents an instances of class AM.EndpointCommandParameter
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.EndpointCommandParameter")]
	public class EndpointCommandParameter : ValroTro.Aom.Generic.AomObject
	{
		/// <summary>
		/// Defines the assembly and type name of an external assembly that contains a replacement 
		/// for this class. If the value of both member variables is set to a valid value,
		/// the class EndpointCommandParameter.ManufactureInstance() static method will attempt to create an instance of the specified
		/// type, otherwise an instance of EndpointCommandParameter will be created. This allows you to optionally create descendant classes of
		/// EndpointCommandParameter and EndpointCommandParameter.ManufactureInstance() will create instances of the descendant class instead. This
		/// behaviour also propagates down the AOM object hierarchy to any child objects; if you replace any AOM object with an
		/// descendant class, all instances of the object, and any descendant class, will be converted by AOM.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;

		/// <summary>
		/// Defines the assembly and type name of an external assembly that contains a
		/// replacement for this class. See SubClassAssembly for more information.
		/// </summary>
		public static string SubClassName;

		/// <summary>
		/// Implementation of EndpointCommandParameter.AomStaticSchemaClassName. See EndpointCommandParameter.AomStaticSchemaClassName for more information.
		/// </summary>
		public static string AomStaticSchemaClassName  =  "AM.EndpointCommandParameter";

		/// <summary>
		/// Defines the attribute name for the schema attribute 'Value'.
		/// </summary>
		public const string ValueSchemaName = "Value";

		/// <summary>
		/// Constructor (Protected). Class instances must be created using EndpointCommandParameter.ManufactureInstance(). Please refer to
		/// the method EndpointCommandParameter.ManufactureInstance() for more information.
		/// </summary>
		/// <remarks>
		/// This constructor is declared protected to ensure instances are created using a factory method. 
		/// You must create instances of EndpointCommandParameter using the factory method EndpointCommandParameter.ManufactureInstance() and NOT
		/// the 'new' operator. Failure to do so will result in an exception as this constructor cannot
		/// be called.
		/// </remarks>
		protected EndpointCommandParameter() {}

		/// <summary>
		/// This method is overridden by descendant classes to provide instances of the correct type. It may not be called directly.
		/// Please use EndpointCommandParameter.ManufactureInstance() to create instances. This method is overridden by descendant classes to create
		/// instances of the correct type by calling their constructor.
		/// </summary>
		/// <returns>A valid instance of the object EndpointCommandParameter or a descendant class.</returns>
		/// <exception cref="ValroTro.Aom.AomApplicationException">The class was unable to create an instance of the specified sub-class. This exception is only thrown when EndpointCommandParameter.SubClassAssembly
		/// and EndpointCommandParameter.SubClassName are set to valid values. Please refer to the documentation of EndpointCommandParameter.SubClassAssembly and EndpointCommandParameter.SubClassName
		/// for more information.</exception>
		public static EndpointCommandParameter ManufactureInstance () 												
		{
			// Starts null so one check after the branch covers both creation paths.
			EndpointCommandParameter o = null;

			// The sub-class path is taken only when an assembly is set and SubClassName is
			// non-empty.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// Called class type
				Type classType = SubClassAssembly.GetType(SubClassName);
				// The sub-class's static ManufactureInstance is called with no arguments. A result
				// of the wrong type becomes null through the "as" cast.
				o = classType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as EndpointCommandParameter;

				if (o == null) {} // Use the else outcome (create an instance of this class)
			}
			else
			{
				// The protected constructor is reachable here because the factory is a member of
				// the class itself.
				o 	= new EndpointCommandParameter();
			}

			// A null result throws here, so callers never receive null.
			if (o == null) 				throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointCommandParameter");

			// Reset runs on every path, putting the object in its starting state.
			o.Reset();
			return o;
		}

		/// <summary>
		/// Internal; Used by AOM to directly read the schema definition directly off objects. Do not use directly, use AomSchemaClassName instead.
		/// </summary>
		/// <returns>The fully qualified schema class name (e.g. MySchema.MyClass) that defines this object.</returns>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			// Must match the class attribute name, because the schema key
			// "AM.EndpointCommandParameter.Value" is built from it.
			get	{	return "AM.EndpointCommandParameter";	}
		}

		/// <summary>
		/// Internal; Used by AOM to directly read the schema definition directly off objects. Do not use directly, use AomSchemaClassName instead.
		/// </summary>
		/// <returns>A valid ValroTro.Aom.Schema.Definition object.</returns>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			// The same shared static schema supplies the default for Value.
			get {	return AM.AMSchema.Definition;	}			
		}

		/// <value>
		/// The value of the schema attribute 'Value'. The value will be set to its default value if it has not
		/// been modified before.
		/// </value>		
		/// <exception cref="ValroTro.Aom.AomBusinessRuleViolationException">
		/// One or more business rules have been broken.
		/// </exception>
		/// <exception cref="ValroTro.Aom.AomTransactionException">Business rules are broken, but there is a gagged transaction running. Ignore this exception. A more specific
		/// exception will be passed to AomRepository.EventHandler() and AomObject.EventHandler().</exception>
		/// <exception cref="ArgumentOutOfRangeException">The string value is not valid. Only a subset of strings are allowed. Please refer to the documentation
		/// for further information.</exception>
		/// <remarks><para>
		/// This property is readable
		/// </para><para>
		/// This property is writeable
		/// </para></remarks>
		[AomXmlAttribute()]
		public System.String Value
		{
			// Unset parameters read as the schema default, and reading does not store that
			// default.
			get {	
				// A stored value is converted with Convert.ToString, so a null entry reads back as
				// an empty string.
				object o; if (m_attributes.TryGetValue(ValueSchemaName, out o)) return Convert.ToString(o); else { 
				// If the "AM.EndpointCommandParameter.Value" entry is missing from the static
				// schema, reading an unset Value throws.
				ValroTro.Aom.Schema.Structures.AomAttribute a; if (AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointCommandParameter.Value", out a)) return Convert.ToString(a.Default); else 
				throw new ApplicationException("ERROR: The attribute 'AM.EndpointCommandParameter.Value' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");  }
 }
 			// Order matters: capture the old value, raise OnChanging, store, then raise OnChanged
 			// in a transaction. A throw from OnChanging leaves the stored value unchanged.
 			set {	
				// Set the default value to the current value (Example: if the current value of a string is "" and the default value is "Hello World", setting the value to "" would do nothing)
				
				
				object currentValue; bool isDefault = false; if (!m_attributes.TryGetValue(ValueSchemaName, out currentValue)) { ValroTro.Aom.Schema.Structures.AomAttribute a; if (AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointCommandParameter.Value", out a)) { currentValue = Convert.ToString(a.Default); isDefault = true; }}
				// isDefault tells handlers whether the old value was the unstored schema default.
				PropertyArgs args = new PropertyArgs(this, ValueSchemaName, true, value, currentValue, isDefault);			// Data payload
				// Handlers can block the assignment by throwing here.
				OnChanging(this, args);	// Virtual function

				// Set the property
				m_attributes[ValueSchemaName] = value;

				// Commit any transaction in progres, start a new transaction if there is an ongoing committed one
				ValroTro.Aom.Transactions.Manager manager = TransactionManager; try { if (manager !=null) manager.BeginTransaction(); args.Type = Action.Set; OnChanged(this, args); OnPropertyChanged(ValueSchemaName); if (manager !=null) manager.Commit();				}
// Undo recorded transaction AND parse up (we must not prevent rule-breaks from propagating).	
catch (Exception e)  { if (e is ValroTro.Aom.AomBusinessRuleViolationException) { if (manager !=null) manager.Undo();	} else if (manager !=null) manager.Rollback(); throw e; } 
			}

		}


		/// <summary>
		/// Returns a verbose XML description of this item in XML format
		/// </summary>
		/// <remarks>
		/// If there are no child nodes, the resulting XML is in the form '&lt;ClassName /&gt;'
		/// </remarks>
		/// <returns>The generated string</returns>
		public override string ToString()
		{

			// The XML form of the parameter doubles as its string form.
			return base.Xml;

		}

	}
}
