/*
 * Models one control panel rule item whose two enum settings, PolicyAction and ControlPanelId,
 * live in the inherited m_enums dictionary under their schema names. When an entry is absent, both
 * the getters and the setters fall back to a default read from AMSchema.Definition.Static.Enums.
 * ManufactureInstance builds the object, either through a configured subclass or directly, and
 * then calls Reset on it. Each setter follows the same order: validate the value, find the old
 * value, raise OnChanging, store the new value, then raise OnChanged and OnPropertyChanged inside
 * an optional transaction.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Serialization.Attributes;

namespace Seldavo.AM
{
	#region WellKnownControlPanelApplet Class
	
	[Serializable]
#region [Schema Definition]

	[AomXmlClass(FullyQualifiedName = "AM.WellKnownControlPanelApplet")]

#endregion

	public class WellKnownControlPanelApplet: RuleItem
	{
	    public new static string AomStaticSchemaClassName = "AM.WellKnownControlPanelApplet";
	    /// <summary>
	    /// These names are the keys into m_enums and also the property names carried by the change
	    /// events.
	    /// </summary>
	    public const string PolicyActionSchemaName = "PolicyAction";
	    public const string ControlPanelIdSchemaName = "ControlPanelId";

	#region [Fields]

	/// <summary>
	/// When SubClassAssembly is set and SubClassName is non-empty, ManufactureInstance builds the
	/// named type instead of this class.
	/// </summary>
	public static Assembly SubClassAssembly;
	public static string SubClassName;
	
	#endregion // [Fields]

	#region [Methods]

	#region <Constructor>
	
	protected WellKnownControlPanelApplet() : base()
	{
	}
	
	/// <summary>
	/// Builds an instance from the configured subclass if one is set, and from the protected
	/// constructor otherwise. In both cases the instance is reset before it is returned.
	/// </summary>
	public static WellKnownControlPanelApplet ManufactureInstance()
	{
	    WellKnownControlPanelApplet result = null;

	    if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
	    {
	        Type type = SubClassAssembly.GetType( SubClassName );
	        // Calls the subclass's own static ManufactureInstance by name with no arguments. The
	        // `as` cast turns a result of the wrong type into null.
	        result = type.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, null ) as WellKnownControlPanelApplet;
	        if (result == null)
	        {
//		   (we do it this way - instead of using Activator.CreateInstance() - because our implementation could be a private class).
	        }
	    }
	    else
	    {

	        result = new WellKnownControlPanelApplet();
	      }

	    // A null here means the subclass factory returned nothing, or returned an object that is
	    // not a WellKnownControlPanelApplet.
	    if (result == null)
	    {
	        throw new AomApplicationException( "ERROR: Failed to create an instance of class WellKnownControlPanelApplet" );
	    }

	    // Reset runs on both creation paths, so instances produced by a subclass are reset here as
	    // well.
	    result.Reset();

	    return result;
	}
	
	
#endregion // <Constructor>
	#region [Properties]
	[System.ComponentModel.Category("Aom Schema Definition")]
	public override string AomSchemaClassName
	{
	get
	{
		// Returns the fixed schema name even when the instance is a subclass.
		return "AM.WellKnownControlPanelApplet";
	}
	}
	
	[System.ComponentModel.Category("Aom Schema Definition")]
	public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
	{
	get
	{
		return AMSchema.Definition;
	}
	}
	
	
	[AomXmlEnum(Type="Integer")]
	public ControlPanelURMPolicy PolicyAction
	{
	
		// A stored enum value is turned into its name by ToString, and Enum.Parse maps that name
		// back to the same member. The schema default's Value goes through the same parse, so it
		// may be a member name or a numeric string.
		get
		{
			Object action;
	
			if ( m_enums.TryGetValue( PolicyActionSchemaName, out action ) )
			{
				return (ControlPanelURMPolicy) Enum.Parse( typeof(ControlPanelURMPolicy), action.ToString() );
			}
			else
			{
			AomEnum theDefault;
				if ( AMSchema.Definition.Static.Enums.TryGetValue("AM.WellKnownControlPanelApplet.PolicyAction", out theDefault ) )
				{
				return (ControlPanelURMPolicy) Enum.Parse( typeof(ControlPanelURMPolicy), theDefault.Value.ToString() );
				}
				// Thrown only when neither a stored value nor a schema default exists for this
				// property.
				throw new System.ApplicationException( @"ERROR: The enum 'AM.WellKnownControlPanelApplet.PolicyAction' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
		}
	
		set
		{
		    // Validation runs before any event is raised or anything is stored, so an invalid
		    // value leaves the object and its listeners untouched.
		    if ( !value.IsValid() )
		    {
		        throw new ArgumentOutOfRangeException( "value", "The 'value' parameter is invalid. It must be one of the following: " + ControlPanelURMPolicyHelpers.AllowedValues ); 
		    }
	
			Object oldValue;
			bool oldIsDefaultValue= false;
			// The old value comes from m_enums when present, and otherwise from the schema default
			// with oldIsDefaultValue set to true. If neither exists, oldValue stays null and the
			// flag stays false.
			if ( ! m_enums.TryGetValue( PolicyActionSchemaName, out oldValue ) )
			{
			AomEnum theDefault;
				if ( AMSchema.Definition.Static.Enums.TryGetValue("AM.WellKnownControlPanelApplet.PolicyAction", out theDefault ) )
				{
					oldIsDefaultValue = true;
					oldValue = (ControlPanelURMPolicy) Enum.Parse( typeof(ControlPanelURMPolicy), theDefault.Value.ToString() );
				}
			}
	
		    PropertyArgs eventArgs = new PropertyArgs( this, PolicyActionSchemaName, true, value, oldValue, oldIsDefaultValue );
		    // OnChanging runs before the write, so a listener that throws here prevents the value
		    // from being stored.
		    OnChanging( this, eventArgs );
	
			// The enum itself is boxed and stored, and the getter parses it back through ToString.
			m_enums[ PolicyActionSchemaName ] = value;
	
		    ValroTro.Aom.Transactions.Manager transaction= TransactionManager;
		    try
		    {
		        // TransactionManager may be null; in that case the events are raised with no
		        // transaction around them.
		        if ( transaction != null )
		        	transaction.BeginTransaction();
	
		        eventArgs.Type = ValroTro.Aom.Events.Action.Set;
		        OnChanged( this, eventArgs );
		        OnPropertyChanged( PolicyActionSchemaName );
	
		        if ( transaction != null )
		          transaction.Commit();
		    }
		    catch (Exception e)
		    {
		        //
		        // Note that we can catch AomBusinessRuleViolationSignals thrown from the Static Business Rule logic
		        // in order to handle it properly. For example, it is sometimes useful and more intuitive to avoid 
		        // raising an exception to the caller, and instead fail silently, depending on the API design of your 
		        // object model
		        //
		        if ( e is AomBusinessRuleViolationException ) 
		        {
	              // A business rule violation raised by the change handlers leads to Undo, while
	              // any other exception leads to Rollback. Both paths rethrow afterwards.
	              if ( transaction != null )
	                  transaction.Undo();
		        }
		        else
		        {
		            if ( transaction != null )
		                transaction.Rollback();
		        }
	
		        throw e;
		    }
		}
	}	
	
	[AomXmlEnum(Type="Integer")]
	public URMControlPanelConstant ControlPanelId
	{
	
		// Works like the PolicyAction getter, using the ControlPanelId key and the ControlPanelId
		// schema default.
		get
		{
			Object action;
	
			if ( m_enums.TryGetValue( ControlPanelIdSchemaName, out action ) )
			{
				return (URMControlPanelConstant) Enum.Parse( typeof(URMControlPanelConstant), action.ToString() );
			}
			else
			{
			AomEnum theDefault;
				if ( AMSchema.Definition.Static.Enums.TryGetValue("AM.WellKnownControlPanelApplet.ControlPanelId", out theDefault ) )
				{
				return (URMControlPanelConstant) Enum.Parse( typeof(URMControlPanelConstant), theDefault.Value.ToString() );
				}
				throw new System.ApplicationException( @"ERROR: The enum 'AM.WellKnownControlPanelApplet.ControlPanelId' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
		}
	
		// Follows the same order as the PolicyAction setter: validate, find the old or default
		// value, raise OnChanging, store, then raise the change events inside the optional
		// transaction.
		set
		{
		    if ( !value.IsValid() )
		    {
		        throw new ArgumentOutOfRangeException( "value", "The 'value' parameter is invalid. It must be one of the following: " + URMControlPanelConstantHelpers.AllowedValues ); 
		    }
	
			Object oldValue;
			bool oldIsDefaultValue= false;
			if ( ! m_enums.TryGetValue( ControlPanelIdSchemaName, out oldValue ) )
			{
			AomEnum theDefault;
				if ( AMSchema.Definition.Static.Enums.TryGetValue("AM.WellKnownControlPanelApplet.ControlPanelId", out theDefault ) )
				{
					oldIsDefaultValue = true;
					oldValue = (URMControlPanelConstant) Enum.Parse( typeof(URMControlPanelConstant), theDefault.Value.ToString() );
				}
			}
	
		    PropertyArgs eventArgs = new PropertyArgs( this, ControlPanelIdSchemaName, true, value, oldValue, oldIsDefaultValue );
		    OnChanging( this, eventArgs );
	
			m_enums[ ControlPanelIdSchemaName ] = value;
	
		    ValroTro.Aom.Transactions.Manager transaction= TransactionManager;
		    try
		    {
		        if ( transaction != null )
		        	transaction.BeginTransaction();
	
		        eventArgs.Type = ValroTro.Aom.Events.Action.Set;
		        OnChanged( this, eventArgs );
		        OnPropertyChanged( ControlPanelIdSchemaName );
	
		        if ( transaction != null )
		          transaction.Commit();
		    }
		    catch (Exception e)
		    {
		        //
		        // Note that we can catch AomBusinessRuleViolationSignals thrown from the Static Business Rule logic
		        // in order to handle it properly. For example, it is sometimes useful and more intuitive to avoid 
		        // raising an exception to the caller, and instead fail silently, depending on the API design of your 
		        // object model
		        //
		        if ( e is AomBusinessRuleViolationException ) 
		        {
	              // As in PolicyAction, a business rule violation is undone, any other failure is
	              // rolled back, and the exception is then rethrown.
	              if ( transaction != null )
	                  transaction.Undo();
		        }
		        else
		        {
		            if ( transaction != null )
		                transaction.Rollback();
		        }
	
		        throw e;
		    }
		}
	}
	#endregion // [Properties]
	
	#region [Aom Class Meta Information]
	#endregion // [Aom Class Meta Information]

	#region [Xml Serialization]
	
	/// <summary>
	/// Returns the object's Xml serialization instead of a type name.
	/// </summary>
	public override String ToString() // no, don't use a parameter here because its meaning consistency comes from the base class ( we don't want a new signature for this )
	{
	    return this.Xml;
	}
	#endregion // [Xml Serialization]
	
	#region [Relation Methods - To Parent]
	
	#endregion // [Relation Methods - To Parent]
	#region [Relation Methods - To Children]
	
	#endregion // [Relation Methods - To Children]
	#region [Naming Service Methods]
	#endregion // [Naming Service Methods]

	#region [Query]
	
	#endregion // [Query]

	#region [Misc]
	
	#endregion // [Misc]

	#endregion // [Methods]
	
    }
    #endregion // WellKnownControlPanelApplet
}
