using System;
using System.Collections.Generic;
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
	/// Represents an instances of class AM.EndpointCommand
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.EndpointCommand")]
	public class EndpointCommand : ValroTro.Aom.Generic.AomObject
	{
		/// <summary>
		/// Defines the assembly and type name of an external assembly that contains a replacement 
		/// for this class. If the value of both member variables is set to a valid value,
		/// the class EndpointCommand.ManufactureInstance() static method will attempt to create an instance of the specified
		/// type, otherwise an instance of EndpointCommand will be created. This allows you to optionally create descendant classes of
		/// EndpointCommand and EndpointCommand.ManufactureInstance() will create instances of the descendant class instead. This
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
		/// Implementation of EndpointCommand.AomStaticSchemaClassName. See EndpointCommand.AomStaticSchemaClassName for more information.
		/// </summary>
		public static string AomStaticSchemaClassName  =  "AM.EndpointCommand";

		/// <summary>
		/// Defines the attribute name for the schema attribute 'Destination'.
		/// </summary>
		public const string DestinationSchemaName = "Destination";

		/// <summary>
		/// Defines the schema enumeration name for the enum 'CommandType'.
		/// </summary>
		public const string CommandTypeSchemaName = "CommandType";

		/// <summary>
		/// Defines the schema element name for the element 'Parameters'.
		/// </summary>
		public const string ParametersSchemaName = "Parameters";

		/// <summary>
		/// Constructor (Protected). Class instances must be created using EndpointCommand.ManufactureInstance(). Please refer to
		/// the method EndpointCommand.ManufactureInstance() for more information.
		/// </summary>
		/// <remarks>
		/// This constructor is declared protected to ensure instances are created using a factory method. 
		/// You must create instances of EndpointCommand using the factory method EndpointCommand.ManufactureInstance() and NOT
		/// the 'new' operator. Failure to do so will result in an exception as this constructor cannot
		/// be called.
		/// </remarks>
		protected EndpointCommand() {}

		/// <summary>
		/// This method is overridden by descendant classes to provide instances of the correct type. It may not be called directly.
		/// Please use EndpointCommand.ManufactureInstance() to create instances. This method is overridden by descendant classes to create
		/// instances of the correct type by calling their constructor.
		/// </summary>
		/// <returns>A valid instance of the object EndpointCommand or a descendant class.</returns>
		/// <exception cref="ValroTro.Aom.AomApplicationException">The class was unable to create an instance of the specified sub-class. This exception is only thrown when EndpointCommand.SubClassAssembly
		/// and EndpointCommand.SubClassName are set to valid values. Please refer to the documentation of EndpointCommand.SubClassAssembly and EndpointCommand.SubClassName
		/// for more information.</exception>
		public static EndpointCommand ManufactureInstance () 												
		{
			// Starts null so the one check after the branch covers both creation paths.
			EndpointCommand o = null;

			// The sub-class path is taken only when an assembly is set and SubClassName is
			// non-empty.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// Called class type
				Type classType = SubClassAssembly.GetType(SubClassName);
				// Calls the sub-class's static ManufactureInstance with no arguments. The "as"
				// cast turns a result of the wrong type into null, which the check below rejects.
				o = classType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as EndpointCommand;

				if (o == null) {} // Use the else outcome (create an instance of this class)
			}
			else
			{
				o 	= new EndpointCommand();
			}

			// A null result from either path throws here, so callers never receive null.
			if (o == null) 				throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointCommand");

			// Reset runs on every path before the object is handed out.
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
			// Must match the class attribute name, because the schema keys below are built as
			// "AM.EndpointCommand.<member>".
			get	{	return "AM.EndpointCommand";	}
		}

		/// <summary>
		/// Internal; Used by AOM to directly read the schema definition directly off objects. Do not use directly, use AomSchemaClassName instead.
		/// </summary>
		/// <returns>A valid ValroTro.Aom.Schema.Definition object.</returns>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			// All classes in this model share one static schema definition for their defaults.
			get {	return AM.AMSchema.Definition;	}			
		}

		/// <value>
		/// The value of the schema attribute 'Destination'. The value will be set to its default value if it has not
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
		public System.String Destination
		{
			get {	
				// The stored value wins. Otherwise the schema default is returned without being
				// stored, so a read has no side effects.
				object o; if (m_attributes.TryGetValue(DestinationSchemaName, out o)) return Convert.ToString(o); else { 
				// If the key "AM.EndpointCommand.Destination" is missing from the static schema,
				// the getter throws on any instance that has never been set.
				ValroTro.Aom.Schema.Structures.AomAttribute a; if (AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointCommand.Destination", out a)) return Convert.ToString(a.Default); else 
				throw new ApplicationException("ERROR: The attribute 'AM.EndpointCommand.Destination' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");  }
 }
 			// Order matters: capture the old value, raise OnChanging, store, then raise OnChanged
 			// inside a transaction. A throw from OnChanging leaves the stored value untouched.
 			set {	
				// Set the default value to the current value (Example: if the current value of a string is "" and the default value is "Hello World", setting the value to "" would do nothing)
				
				
				object currentValue; bool isDefault = false; if (!m_attributes.TryGetValue(DestinationSchemaName, out currentValue)) { ValroTro.Aom.Schema.Structures.AomAttribute a; if (AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointCommand.Destination", out a)) { currentValue = Convert.ToString(a.Default); isDefault = true; }}
				// isDefault is true only when no value had been stored yet, so handlers can tell a
				// first set apart from a change.
				PropertyArgs args = new PropertyArgs(this, DestinationSchemaName, true, value, currentValue, isDefault);			// Data payload
				OnChanging(this, args);	// Virtual function

				// Set the property
				m_attributes[DestinationSchemaName] = value;

				// Commit any transaction in progres, start a new transaction if there is an ongoing committed one
				ValroTro.Aom.Transactions.Manager manager = TransactionManager; try { if (manager !=null) manager.BeginTransaction(); args.Type = Action.Set; OnChanged(this, args); OnPropertyChanged(DestinationSchemaName); if (manager !=null) manager.Commit();				}
// Undo recorded transaction AND parse up (we must not prevent rule-breaks from propagating).	
catch (Exception e)  { if (e is ValroTro.Aom.AomBusinessRuleViolationException) { if (manager !=null) manager.Undo();	} else if (manager !=null) manager.Rollback(); throw e; } 
			}

		}


		/// <value>
		/// The value of the schema enumeration 'CommandType'. The value will be set to its default value if it has not
		/// been modified before.
		/// </value>		
		/// <exception cref="ValroTro.Aom.AomBusinessRuleViolationException">
		/// One or more business rules have been broken.
		/// </exception>
		/// <exception cref="ValroTro.Aom.AomTransactionException">Business rules are broken, but there is a gagged transaction running. Ignore this exception. A more specific
		/// exception will be passed to AomRepository.EventHandler() and AomObject.EventHandler().</exception>
		/// <exception cref="ArgumentOutOfRangeException">The enum value is not valid. Only a subset of enums are allowed. Please refer to the documentation
		/// for further information.</exception>
		/// <remarks>
		/// <para>
		/// Refer to the help in AOM Gui to view a description of this enum property.
		/// </para>
		/// <para>
		/// This property is readable
		/// </para><para>
		/// This property is writeable
		/// </para></remarks>
		[AomXmlEnum(Type="Integer")]
		public EndpointCommandType CommandType
		{
			// Enum values are stored in m_enums and turned back into the enum by parsing their
			// string form. An entry whose text does not parse throws from Enum.Parse.
			get {	
				// Both the stored value and the schema default go through ToString and Enum.Parse,
				// so either a member name or a number in text form is accepted.
				object o; if (m_enums.TryGetValue(CommandTypeSchemaName, out o)) return (AM.EndpointCommandType)System.Enum.Parse(typeof(AM.EndpointCommandType), o.ToString()); else { 
				// The default comes from the schema entry "AM.EndpointCommand.CommandType".
				// Without that entry, reading an unset command type throws.
				ValroTro.Aom.Schema.Structures.AomEnum a; if (AM.AMSchema.Definition.Static.Enums.TryGetValue("AM.EndpointCommand.CommandType", out a)) return (AM.EndpointCommandType)System.Enum.Parse(typeof(AM.EndpointCommandType), a.Value.ToString()); else 
				throw new ApplicationException("ERROR: The enum 'AM.EndpointCommand.CommandType' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");  }
 }
 			// Validation comes first, so an out-of-range value such as (EndpointCommandType)9
 			// throws ArgumentOutOfRangeException before any event is raised or anything is stored.
 			set {	
				// The error message lists the raw allowed string, for example "|0|1|2|3|4|5|".
				if (!EndpointCommandTypeHelpers.IsValid(value)) throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + EndpointCommandTypeHelpers.AllowedValues);
				// Set the default value to the current value (Example: if the current value of a string is "hello" and the default value is "Hello World", setting the value to "Hello World" would do nothing)
				object currentValue; bool isDefault = false; if (!m_enums.TryGetValue(CommandTypeSchemaName, out currentValue)) { ValroTro.Aom.Schema.Structures.AomEnum a; if (AM.AMSchema.Definition.Static.Enums.TryGetValue("AM.EndpointCommand.CommandType", out a)) {	isDefault = true; currentValue = (AM.EndpointCommandType)System.Enum.Parse(typeof(AM.EndpointCommandType), a.Value.ToString());}}

				// The old value passed here is already an enum, even when it was taken from the
				// schema default, so handlers always compare like with like.
				PropertyArgs args = new PropertyArgs(this, CommandTypeSchemaName, true, value, currentValue, isDefault);	
				// Handlers can veto the change by throwing here, before m_enums is written.
				OnChanging(this, args);	// Virtual function

				// Set the property
				m_enums[CommandTypeSchemaName] = value;

				// Commit any transaction in progres, start a new transaction if there is an ongoing committed one
				ValroTro.Aom.Transactions.Manager manager = TransactionManager; try { if (manager !=null) manager.BeginTransaction(); args.Type = Action.Set; OnChanged(this, args); OnPropertyChanged(CommandTypeSchemaName); if (manager !=null) manager.Commit();				}
// Undo recorded transaction AND parse up (we must not prevent rule-breaks from propagating).	
catch (Exception e)  { if (e is ValroTro.Aom.AomBusinessRuleViolationException) { if (manager !=null) manager.Undo();	} else if (manager !=null) manager.Rollback(); throw e; } 
			}

		}


		/// <value>
		/// <para>The value of the schema element 'Parameters'. The value will be set to its default value if it has not
		/// been modified before. </para>
		/// </value>					
		/// <exception cref="ValroTro.Aom.AomBusinessRuleViolationException">
		/// One or more business rules have been broken.
		/// </exception>
		/// <exception cref="ValroTro.Aom.AomTransactionException">Business rules are broken, but there is a gagged transaction running. Ignore this exception. A more specific
		/// exception will be passed to AomRepository.EventHandler() and AomObject.EventHandler().</exception>
		/// <exception cref="ValroTro.Aom.AomObjectAlreadyOwnedException">The object has already been owned by another AOM container.</exception> 
		/// <remarks><para>
		/// This property is readable
		/// </para><para>
		/// This property is writeable
		/// </para></remarks>
		[AomXmlObject()]
		[Browsable(false)]
		public EndpointCommandParameterCollection Parameters
		{
			// The first read creates an empty collection, stores it and subscribes to it, so the
			// getter never returns null. Reading alone therefore adds a child object.
			get {	if (m_objects.ContainsKey(ParametersSchemaName)){ return (EndpointCommandParameterCollection) m_objects[ParametersSchemaName];}else {AM.EndpointCommandParameterCollection defaultValue =AM.EndpointCommandParameterCollection.ManufactureInstance(); if (defaultValue != null) {m_objects[ParametersSchemaName] = defaultValue;SubscribeToChildObject(ParametersSchemaName, defaultValue);} return defaultValue;}}
			// An object that already belongs to another container is rejected before any event
			// fires, so a child never has two parents. Null is allowed and clears the element.
			set { if (value != null && value.IsOwned) throw new AomObjectAlreadyOwnedException();
				// Set the default value to the current value (Example: if the current value of a string is "hello" and the default value is "Hello World", setting the value to "Hello World" would do nothing)
				object currentValue; bool isDefault; m_objects.TryGetValue(ParametersSchemaName, out currentValue); isDefault = IsObjectNull(ParametersSchemaName);
				// isDefault comes from IsObjectNull rather than from a schema lookup, because
				// object elements have no schema default value.
				PropertyArgs args = new PropertyArgs(this, ParametersSchemaName, true, value, currentValue, isDefault);OnChanging(this, args);	// Virtual function
 
 				
				// Remove the container from the container dictionary if it is being nulled
				if (currentValue != null) UnsubscribeFromChildObject(ParametersSchemaName);
				// Set the property
				m_objects[ParametersSchemaName] = value;
 				// If the value is null, remove it from the collection
				if (value == null) m_objects.Remove(ParametersSchemaName);
				
				// Register this container with this parent so that events can traverse upwards through the AOM hierarchy
				if (value != null) SubscribeToChildObject(ParametersSchemaName, value);

				// Commit any transaction in progres, start a new transaction if there is an ongoing committed one
				ValroTro.Aom.Transactions.Manager manager = TransactionManager; try { if (manager !=null) manager.BeginTransaction(); args.Type = Action.Set; OnChanged(this, args); OnPropertyChanged(ParametersSchemaName); if (manager !=null) manager.Commit();}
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

			return base.Xml;

		}

	}
}
