using System;
using System.Reflection;
using System.Collections.Generic;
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
/// Represents a single application
/// </summary>
[Serializable] // Needed for generics
[AomXmlClass(FullyQualifiedName="AM.File" )]
public class File : RuleItem
{
public static string AomStaticSchemaClassName = "AM.File";
// Allow users to override which subclass is instantiated when calling File.ManufactureInstance()
public static Assembly SubClassAssembly;
public static string SubClassName;
/// <summary>
/// Returns a reset File, or an instance of SubClassName from SubClassAssembly when both are set;
/// that type must declare a public static parameterless ManufactureInstance returning a File.
/// </summary>
public static File ManufactureInstance()
{
	File newInstance = null;
	if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
	{
		// Try to invoke the static method with name 'ManufactureInstance' which is declared on the type with name 'SubClassName' that is declared in 'SubClassAssembly'.
		Type theType = SubClassAssembly.GetType( SubClassName );
		// A null result, or a result that is not a File, falls through to the exception below
		// rather than to a plain File.
		newInstance = theType.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, null ) as File;
		if ( newInstance == null )
		{
			; // Do nothing
		}
	}else{
		newInstance = new File();
	}
	if ( newInstance == null )
	{
		throw new AomApplicationException( "ERROR: Failed to create an instance of class File" );
	}
	// Reset runs on subclass instances too, so each returned object starts from the same state.
	newInstance.Reset();
	return newInstance;
}
protected File()
	{
	// Do nothing
	}
/// <summary>
/// Returns the XML based schema class name of 'File'. 
/// </summary>
[Category( "Aom Schema Definition" )]
public override string AomSchemaClassName
{
	get { return "AM.File"; }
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
/// Returns the value of the 'ApplyAccessTimes' attribute of 'File'.
/// </summary>
public const string ApplyAccessTimesSchemaName = "ApplyAccessTimes";
[AomXmlAttribute()]
public bool ApplyAccessTimes
{
	// A value is stored only once it has been set; until then the schema default is returned, so
	// an unset attribute and one set to its default read the same.
	get
		{
		object theValue = null;
		// Does the value of 'ApplyAccessTimes' belong in this instance?
		if ( m_attributes.TryGetValue( ApplyAccessTimesSchemaName, out theValue ) )
		{
			return Convert.ToBoolean( theValue );
		}
		// Return the default value
		AomAttribute theAttributeDefinition;
		if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.File.ApplyAccessTimes", out theAttributeDefinition ) )
		{
			return Convert.ToBoolean( theAttributeDefinition.Default );
		}
		else
		{
			// Reached only when the static schema lacks this attribute, so a renamed schema entry
			// fails on first read, not at load.
			throw new System.ApplicationException( "ERROR: The attribute 'AM.File.ApplyAccessTimes' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
		}
	}
	set
	{
		object oldValue;
		// Tells listeners the old value was the schema default rather than a stored one; it stays
		// false if the schema has no entry, leaving oldValue null.
		bool oldValueSetToDefault = false;
		// Does the value require to be added to the attributes collection?
		if ( ! m_attributes.TryGetValue( ApplyAccessTimesSchemaName, out oldValue ) )
		{
			// Want to return the default value
			AomAttribute theAttributeDefinition;
			if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.File.ApplyAccessTimes", out theAttributeDefinition ) )
				{
				// Store the old value for comparing later
				oldValue = Convert.ToBoolean( theAttributeDefinition.Default );
				oldValueSetToDefault = true;
				}
		}
		// Raise a property change notification event
		PropertyArgs eventArgs = new PropertyArgs( this, ApplyAccessTimesSchemaName, true, value, oldValue, oldValueSetToDefault );
		// Changing listeners run before the store, so an exception thrown here leaves the stored
		// value unchanged.
		OnChanging( this, eventArgs );
		// Store the new value
		m_attributes[ApplyAccessTimesSchemaName] =(value);
		// Commit or store the current transaction
		Manager transaction = TransactionManager;
		{
			// The value is already stored when this block runs; Undo or Rollback of the
			// transaction is what restores it on failure.
			try
			{
				if ( transaction != null )
				{
					// Without a transaction manager, events still fire but nothing can be undone.
					transaction.BeginTransaction();
				}
				/// Set the event type to property changed
				eventArgs.Type = ValroTro.Aom.Events.Action.PropertyChanged;
				OnChanged( this, eventArgs );
				/// Notify any listeners that a property has been changed...
				OnPropertyChanged( ApplyAccessTimesSchemaName );
				if ( transaction != null )
				{
					transaction.Commit();
				}
			}
			catch ( Exception e )
			{
				// Business-rule violations are undone while any other failure is rolled back; both
				// are then rethrown.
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
				// throw e resets the stack trace to this line, so the origin of the failure is
				// lost from the trace.
				throw e;
			}
		}
	}
}
/// <summary>
/// Returns the value of the 'TrustedOwnershipChecking' attribute of 'File'.
/// </summary>
public const string TrustedOwnershipCheckingSchemaName = "TrustedOwnershipChecking";
[AomXmlAttribute()]
public bool TrustedOwnershipChecking
{
	// Same default lookup as ApplyAccessTimes: instance value first, then the static schema
	// default.
	get
		{
		object theValue = null;
		// Does the value of 'TrustedOwnershipChecking' belong in this instance?
		if ( m_attributes.TryGetValue( TrustedOwnershipCheckingSchemaName, out theValue ) )
		{
			return Convert.ToBoolean( theValue );
		}
		// Return the default value
		AomAttribute theAttributeDefinition;
		if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.File.TrustedOwnershipChecking", out theAttributeDefinition ) )
		{
			return Convert.ToBoolean( theAttributeDefinition.Default );
		}
		else
		{
			throw new System.ApplicationException( "ERROR: The attribute 'AM.File.TrustedOwnershipChecking' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
		}
	}
	set
	{
		object oldValue;
		bool oldValueSetToDefault = false;
		// Does the value require to be added to the attributes collection?
		if ( ! m_attributes.TryGetValue( TrustedOwnershipCheckingSchemaName, out oldValue ) )
		{
			// Want to return the default value
			AomAttribute theAttributeDefinition;
			if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.File.TrustedOwnershipChecking", out theAttributeDefinition ) )
				{
				// Store the old value for comparing later
				oldValue = Convert.ToBoolean( theAttributeDefinition.Default );
				oldValueSetToDefault = true;
				}
		}
		// Raise a property change notification event
		PropertyArgs eventArgs = new PropertyArgs( this, TrustedOwnershipCheckingSchemaName, true, value, oldValue, oldValueSetToDefault );
		// Changing notification comes before the store; the transaction covers only the Changed
		// events.
		OnChanging( this, eventArgs );
		// Store the new value
		m_attributes[TrustedOwnershipCheckingSchemaName] =(value);
		// Commit or store the current transaction
		Manager transaction = TransactionManager;
		{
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
				OnPropertyChanged( TrustedOwnershipCheckingSchemaName );
				if ( transaction != null )
				{
					transaction.Commit();
				}
			}
			catch ( Exception e )
			{
				// Business-rule violations are undone and anything else rolled back before
				// rethrowing.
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
/// <summary>
/// Returns the value of the 'ApplicationLimit' attribute of 'File'.
/// </summary>
public const string ApplicationLimitSchemaName = "ApplicationLimit";
[AomXmlAttribute()]
public int ApplicationLimit
{
	// An int stored under another numeric type is converted with Convert.ToInt32, which throws if
	// it is out of range.
	get
		{
		object theValue = null;
		// Does the value of 'ApplicationLimit' belong in this instance?
		if ( m_attributes.TryGetValue( ApplicationLimitSchemaName, out theValue ) )
		{
			return Convert.ToInt32( theValue );
		}
		// Return the default value
		AomAttribute theAttributeDefinition;
		if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.File.ApplicationLimit", out theAttributeDefinition ) )
		{
			return Convert.ToInt32( theAttributeDefinition.Default );
		}
		else
		{
			throw new System.ApplicationException( "ERROR: The attribute 'AM.File.ApplicationLimit' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
		}
	}
	set
	{
		object oldValue;
		bool oldValueSetToDefault = false;
		// Does the value require to be added to the attributes collection?
		if ( ! m_attributes.TryGetValue( ApplicationLimitSchemaName, out oldValue ) )
		{
			// Want to return the default value
			AomAttribute theAttributeDefinition;
			if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.File.ApplicationLimit", out theAttributeDefinition ) )
				{
				// Store the old value for comparing later
				oldValue = Convert.ToInt32( theAttributeDefinition.Default );
				oldValueSetToDefault = true;
				}
		}
		// Raise a property change notification event
		PropertyArgs eventArgs = new PropertyArgs( this, ApplicationLimitSchemaName, true, value, oldValue, oldValueSetToDefault );
		// No range check is made here; any limit rules are left to the Changing or Changed
		// listeners.
		OnChanging( this, eventArgs );
		// Store the new value
		m_attributes[ApplicationLimitSchemaName] =(value);
		// Commit or store the current transaction
		Manager transaction = TransactionManager;
		{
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
				OnPropertyChanged( ApplicationLimitSchemaName );
				if ( transaction != null )
				{
					transaction.Commit();
				}
			}
			catch ( Exception e )
			{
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
/// <summary>
/// Returns the value of the 'AccessTimes' object of this instance.
/// </summary>
public const string AccessTimesSchemaName = "AccessTimes";
[AomXmlObject()]
[Browsable(false)]
public AccessTimes AccessTimes
{
	// Reading this property never yields null while the factory succeeds: the first read creates,
	// stores and subscribes to a new AccessTimes instance, so even a read marks it as present.
	get
	{
		object internalInstance;
		// Does the instance exist?
		if ( m_objects.TryGetValue( AccessTimesSchemaName, out internalInstance ) )
		{
			return((AccessTimes)internalInstance);
		}
		// Attempt to create a new instance of the object
		AccessTimes newInstance = Teltero.AM.AccessTimes.ManufactureInstance();
		if ( newInstance != null )
		{
			// Add it to the collection
			m_objects[AccessTimesSchemaName] = newInstance;
			// Register for events
			SubscribeToChildObject( AccessTimesSchemaName, newInstance );
		}
		return newInstance;
	}
	set
	{
		// One child object cannot belong to two parents; assign a detached instance or null.
		if ( value != null && value.IsOwned )
		{
			throw new AomObjectAlreadyOwnedException();
		}
		// Flag stating whether the previous object was null
		bool oldIsObjectNull = false;
		object oldValue;
		m_objects.TryGetValue( AccessTimesSchemaName, out oldValue );
		// Records whether the slot held no object, for listeners, before it is replaced.
		oldIsObjectNull = IsObjectNull( AccessTimesSchemaName );
		PropertyArgs eventArgs = new PropertyArgs( this, AccessTimesSchemaName, true, value, oldValue, oldIsObjectNull );
		// Raise property changing...
		OnChanging( this, eventArgs );
		// Unsubscribe from events
		if ( oldValue != null )
		{
			// Unsubscribing before the replacement stops the old child's events from still
			// reaching this File.
			UnsubscribeFromChildObject( AccessTimesSchemaName );
		}
		// Store the new value
		m_objects[AccessTimesSchemaName] = value;
		// Need to remove the array element if the user wants to set the value to null
		if ( value == null )
		{
			// Null removes the entry, so the next get makes a fresh default AccessTimes rather
			// than returning null.
			m_objects.Remove( AccessTimesSchemaName );
		}
		// Register for events
		if ( value != null )
		{
			SubscribeToChildObject( AccessTimesSchemaName, value );
		}
		// Commit or store the current transaction
		Manager transaction = TransactionManager;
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
			OnPropertyChanged( AccessTimesSchemaName );
			if ( transaction != null )
			{
				transaction.Commit();
			}
		}
		catch ( Exception e )
		{
			// Business-rule violations are undone and other failures rolled back, then rethrown.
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
// Implement common methods associated with ValroTro.Aom (debugging, and serializing)
public override string ToString()
{
	// Debug output is the XML serialization of the object.
	return Xml;
}
}
}
