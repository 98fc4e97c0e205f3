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
	/// Represents an instances of class AM.ElevatedHost
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.ElevatedHost")]
	public class ElevatedHost : RuleItem
	{
		/// <summary>
		/// Defines the assembly and type name of an external assembly that contains a replacement 
		/// for this class. If the value of both member variables is set to a valid value,
		/// the class ElevatedHost.ManufactureInstance() static method will attempt to create an instance of the specified
		/// type, otherwise an instance of ElevatedHost will be created. This allows you to optionally create descendant classes of
		/// ElevatedHost and ElevatedHost.ManufactureInstance() will create instances of the descendant class instead. This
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
		/// Implementation of ElevatedHost.AomStaticSchemaClassName. See ElevatedHost.AomStaticSchemaClassName for more information.
		/// </summary>
		public static string AomStaticSchemaClassName  =  "AM.ElevatedHost";

		/// <summary>
		/// Defines the attribute name for the schema attribute 'URL'.
		/// </summary>
		public const string URLSchemaName = "URL";

		/// <summary>
		/// Constructor (Protected). Class instances must be created using ElevatedHost.ManufactureInstance(). Please refer to
		/// the method ElevatedHost.ManufactureInstance() for more information.
		/// </summary>
		/// <remarks>
		/// This constructor is declared protected to ensure instances are created using a factory method. 
		/// You must create instances of ElevatedHost using the factory method ElevatedHost.ManufactureInstance() and NOT
		/// the 'new' operator. Failure to do so will result in an exception as this constructor cannot
		/// be called.
		/// </remarks>
		protected ElevatedHost() 															: base() {}

		/// <summary>
		/// This method is overridden by descendant classes to provide instances of the correct type. It may not be called directly.
		/// Please use ElevatedHost.ManufactureInstance() to create instances. This method is overridden by descendant classes to create
		/// instances of the correct type by calling their constructor.
		/// </summary>
		/// <returns>A valid instance of the object ElevatedHost or a descendant class.</returns>
		/// <exception cref="ValroTro.Aom.AomApplicationException">The class was unable to create an instance of the specified sub-class. This exception is only thrown when ElevatedHost.SubClassAssembly
		/// and ElevatedHost.SubClassName are set to valid values. Please refer to the documentation of ElevatedHost.SubClassAssembly and ElevatedHost.SubClassName
		/// for more information.</exception>
		public static ElevatedHost ManufactureInstance () 												
		{
			// Starts null so the single check below covers both the sub-class path and the direct
			// path before the object is returned.
			ElevatedHost o = null;

			// The sub-class path is taken only when an assembly is set and the name is non-empty;
			// any other combination builds this class directly.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// Called class type
				Type classType = SubClassAssembly.GetType(SubClassName);
				// Calls the sub-class's own static ManufactureInstance with no arguments. The "as"
				// cast yields null when the result is not an ElevatedHost or a descendant, so a
				// type of the wrong shape ends up at the null check below.
				o = classType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as ElevatedHost;

				if (o == null) {} // Use the else outcome (create an instance of this class)
			}
			else
			{
				o 	= new ElevatedHost();
			}

			// Whichever path ran, a null result stops here, so callers never receive a null
			// instance.
			if (o == null) 				throw new AomApplicationException("ERROR: Failed to create an instance of class ElevatedHost");

			// Reset runs after construction on both paths, so the object comes back in its
			// starting state whichever type was built.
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
			// Must match the FullyQualifiedName in the class attribute and
			// AomStaticSchemaClassName, because the schema lookups below use this name as their
			// prefix.
			get	{	return "AM.ElevatedHost";	}
		}

		/// <summary>
		/// Internal; Used by AOM to directly read the schema definition directly off objects. Do not use directly, use AomSchemaClassName instead.
		/// </summary>
		/// <returns>A valid ValroTro.Aom.Schema.Definition object.</returns>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			// All classes in this model share the same static schema definition, and every
			// default-value lookup reads from it.
			get {	return AM.AMSchema.Definition;	}			
		}

		/// <value>
		/// The value of the schema attribute 'URL'. The value will be set to its default value if it has not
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
		public System.String URL
		{
			get {	
				// A value stored in m_attributes wins. Otherwise the schema default is returned
				// and is not written back, so reading never creates a stored entry or raises
				// change events.
				object o; if (m_attributes.TryGetValue(URLSchemaName, out o)) return Convert.ToString(o); else { 
				// The lookup key is "<class>.<attribute>". If it is renamed on one side only, the
				// getter throws for every instance that has never been set.
				ValroTro.Aom.Schema.Structures.AomAttribute a; if (AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.ElevatedHost.URL", out a)) return Convert.ToString(a.Default); else 
				throw new ApplicationException("ERROR: The attribute 'AM.ElevatedHost.URL' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");  }
 }
 			// Order matters: capture the old value, raise OnChanging, store the value, then raise
 			// OnChanged inside a transaction. A handler that throws from OnChanging stops the set
 			// before anything is stored.
 			set {	
				// Set the default value to the current value (Example: if the current value of a string is "" and the default value is "Hello World", setting the value to "" would do nothing)
				
				
				object currentValue; bool isDefault = false; if (!m_attributes.TryGetValue(URLSchemaName, out currentValue)) { ValroTro.Aom.Schema.Structures.AomAttribute a; if (AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.ElevatedHost.URL", out a)) { currentValue = Convert.ToString(a.Default); isDefault = true; }}
				// The old value and the isDefault flag let handlers and undo tell "was never set"
				// apart from "was set to the same text". For example, with a schema default of "",
				// a first set records currentValue "" and isDefault true.
				PropertyArgs args = new PropertyArgs(this, URLSchemaName, true, value, currentValue, isDefault);			// Data payload
				OnChanging(this, args);	// Virtual function

				// Set the property
				m_attributes[URLSchemaName] = value;

				// Commit any transaction in progres, start a new transaction if there is an ongoing committed one
				ValroTro.Aom.Transactions.Manager manager = TransactionManager; try { if (manager !=null) manager.BeginTransaction(); args.Type = Action.Set; OnChanged(this, args); OnPropertyChanged(URLSchemaName); if (manager !=null) manager.Commit();				}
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

			// The XML form of the object doubles as its string form, so debugger output and
			// logging show the serialised attributes.
			return base.Xml;

		}

	}
}
