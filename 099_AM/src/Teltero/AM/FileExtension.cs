using System;
using System.Reflection;
using System.ComponentModel;
using ValroTro.Aom;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;

namespace Teltero.AM{
/// <summary>
/// Represents extension that can be filtered by rule
/// </summary>
[Serializable] // Needed for generics
[AomXmlClass(FullyQualifiedName="AM.FileExtension" )]
public class FileExtension : ValroTro.Aom.Generic.AomObject
{
public static string AomStaticSchemaClassName = "AM.FileExtension";
// Allow users to override which subclass is instantiated when calling FileExtension.ManufactureInstance()
public static Assembly SubClassAssembly;
public static string SubClassName;
/// <summary>
/// Returns a reset FileExtension, or an instance of the configured subclass, which must declare a
/// public static parameterless ManufactureInstance.
/// </summary>
public static FileExtension ManufactureInstance()
{
	FileExtension newInstance = null;
	if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
	{
		// Try to invoke the static method with name 'ManufactureInstance' which is declared on the type with name 'SubClassName' that is declared in 'SubClassAssembly'.
		Type theType = SubClassAssembly.GetType( SubClassName );
		// A null or mistyped result ends in the exception below instead of a plain FileExtension.
		newInstance = theType.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, null ) as FileExtension;
		if ( newInstance == null )
		{
			; // Do nothing
		}
	}else{
		newInstance = new FileExtension();
	}
	if ( newInstance == null )
	{
		throw new AomApplicationException( "ERROR: Failed to create an instance of class FileExtension" );
	}
	// Reset runs on subclass instances as well.
	newInstance.Reset();
	return newInstance;
}
protected FileExtension()
	{
	// Do nothing
	}
/// <summary>
/// Returns the XML based schema class name of 'FileExtension'. 
/// </summary>
[Category( "Aom Schema Definition" )]
public override string AomSchemaClassName
{
	get { return "AM.FileExtension"; }
}
/// <summary>
/// Returns the XML abased schena definition associated with this class. 
/// </summary>
[Category( "Aom Schema Definition" )]
public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
{
	get { return AMSchema.Definition; }
}
/// <summary>
/// Returns the value of the 'Name' attribute of 'FileExtension'.
/// </summary>
public const string NameSchemaName = "Name";
[AomXmlAttribute()]
public string Name
{
	// Instance value first, then the schema default; Name is also the dictionary key in
	// FileExtensionDictionary.
	get
		{
		object theValue = null;
		// Does the value of 'Name' belong in this instance?
		if ( m_attributes.TryGetValue( NameSchemaName, out theValue ) )
		{
			return Convert.ToString( theValue );
		}
		// Return the default value
		AomAttribute theAttributeDefinition;
		if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileExtension.Name", out theAttributeDefinition ) )
		{
			return Convert.ToString( theAttributeDefinition.Default );
		}
		else
		{
			throw new System.ApplicationException( "ERROR: The attribute 'AM.FileExtension.Name' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
		}
	}
	// Changing Name on an item already held in a FileExtensionDictionary does not re-key that
	// entry from here.
	set
	{
		object oldValue;
		bool oldValueSetToDefault = false;
		// Does the value require to be added to the attributes collection?
		if ( ! m_attributes.TryGetValue( NameSchemaName, out oldValue ) )
		{
			// Want to return the default value
			AomAttribute theAttributeDefinition;
			if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileExtension.Name", out theAttributeDefinition ) )
				{
				// Store the old value for comparing later
				oldValue = Convert.ToString( theAttributeDefinition.Default );
				oldValueSetToDefault = true;
				}
		}
		// Raise a property change notification event
		PropertyArgs eventArgs = new PropertyArgs( this, NameSchemaName, true, value, oldValue, oldValueSetToDefault );
		// Listeners may veto the change by throwing before the value is stored.
		OnChanging( this, eventArgs );
		// Store the new value
		m_attributes[NameSchemaName] =(value);
		// Commit or store the current transaction
		Manager transaction = TransactionManager;
		{
			// The value is stored before this block, so only Undo or Rollback can restore it on
			// failure.
			try
			{
				if ( transaction != null )
				{
					transaction.BeginTransaction();
				}
				/// Set the event type to property changed
				eventArgs.Type = ValroTro.Aom.Events.Action.PropertyChanged;
				OnChanged( this, eventArgs );
				/// Notify any listeners that a property has been changed...
				OnPropertyChanged( NameSchemaName );
				if ( transaction != null )
				{
					transaction.Commit();
				}
			}
			catch ( Exception e )
			{
				// Business-rule violations are undone, other failures rolled back, then rethrown.
				if ( e is AomBusinessRuleViolationException )
				{
					if ( transaction != null )
					{
						transaction.Undo();
					}
				}
				else
				{
					if ( transaction != null )
					{
						transaction.Rollback();
					}
				}
				throw e;
			}
		}
	}
}
// Implement common methods associated with ValroTro.Aom (debugging, and serializing)
public override string ToString()
{
	return Xml;
}
}
}
