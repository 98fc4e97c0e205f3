/*
 * Extends Rule with two string attributes, DisplayName and SID, plus one child object, Devices, a
 * DeviceDictionary. The string accessors follow the same pattern as ConfigurationInfo. They read
 * m_attributes or fall back to the schema default under "AM.CustomRule.<attribute>". On write they
 * raise OnChanging, store the value, then raise OnChanged and OnPropertyChanged inside an optional
 * transaction. Devices lives in m_objects instead: it is created lazily on first read and
 * registered with SubscribeToChildObject, and replacing it unsubscribes the previous child first.
 * ManufactureInstance builds and resets instances, optionally through a subclass named at run
 * time.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Serialization.Attributes;
using Action = ValroTro.Aom.Events.Action;




namespace Eltator.AM
{
[Serializable()]
[AomXmlClass ( FullyQualifiedName = "AM.CustomRule" )]
public class CustomRule : Rule
{

	/// <summary>
	/// Protected, so code outside the hierarchy creates rules through ManufactureInstance, which
	/// also calls Reset.
	/// </summary>
	protected CustomRule () : base()
	{
	}

    /// <summary>
    /// These statics belong to CustomRule alone and are separate from ConfigurationInfo's fields of
    /// the same name; the redirect happens only when both are set and the name is non-empty.
    /// </summary>
    public static Assembly SubClassAssembly;
    public static String	SubClassName;

    public static CustomRule ManufactureInstance()
    {
		CustomRule NewInstance = null;
		object[] Args = null;

        if (CustomRule.SubClassAssembly != null
            && CustomRule.SubClassName != null
            && CustomRule.SubClassName.Length > 0
        )
        {
			Type t = CustomRule.SubClassAssembly.GetType ( SubClassName );
            // The subclass's static ManufactureInstance is called with no arguments; a result that
            // is not a CustomRule becomes null through `as` and then triggers the
            // AomApplicationException below.
            NewInstance = t.InvokeMember(
							"ManufactureInstance",
							BindingFlags.InvokeMethod,
							null,
							null,
							Args
						) as CustomRule;
        }
        else
        {
            NewInstance = new CustomRule();
        }

        if (NewInstance == null)
        {
            throw new AomApplicationException("ERROR: Failed to create an instance of class CustomRule");
        }

        // Reset runs after both creation paths, including an instance that a subclass has already
        // prepared.
        NewInstance.Reset();
        
		return NewInstance;
    }



	#region Schema Properties

	[System.ComponentModel.Category("Aom Schema Definition")]
	public override string AomSchemaClassName
	{
		get
		{
			return "AM.CustomRule";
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

	#endregion











	#region Attributes
    /// <summary>
    /// `new` hides the base class's static of the same name; reads through the base type see the
    /// base value.
    /// </summary>
    public static new String AomStaticSchemaClassName = "AM.CustomRule";

	public const String	DisplayNameSchemaName = "DisplayName";
    
	[AomXmlAttribute()]
	public String DisplayName
	{
		get
		{
			object Value;
			
			// The fallback to the schema default is not cached, so each read before the first set
			// repeats the lookup.
			if (true == m_attributes.TryGetValue(DisplayNameSchemaName, out Value))
			{
				return Convert.ToString( Value );
			}
			else
			{
				AomAttribute Attribute;
				
				if ( true == AMSchema.Definition.Static.Attributes.TryGetValue ("AM.CustomRule.DisplayName", out Attribute ) )
				{
					return Convert.ToString( Attribute.Default );
				}
				
				throw new ApplicationException("ERROR: The attribute 'AM.CustomRule.DisplayName' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				
			}
		}
		set
		{
			object OldValue;
            
            // We are going to use the default if the value is currently null,
            // but we need to know if it is null so that we can tell the event
            // handlers of the change whether to send Action.Create or Action.Modify.
            bool IsValueNull = false;
            
            // When the key is absent and the schema also lacks "AM.CustomRule.DisplayName",
            // OldValue stays null and IsValueNull stays false.
            if
            (
				false == m_attributes.TryGetValue(DisplayNameSchemaName, out OldValue)
                && true == AMSchema.Definition.Static.Attributes.TryGetValue ("AM.CustomRule.DisplayName", out AomAttribute DefaultValueAttribute )
            )
            {
				OldValue = Convert.ToString(DefaultValueAttribute.Default);
                IsValueNull = true;
            }
            
 			PropertyArgs Args = new PropertyArgs( this, DisplayNameSchemaName, true, value, OldValue, IsValueNull );
           
			// OnChanging precedes the write, so a throwing handler leaves the old value in place
			// and opens no transaction.
			OnChanging ( this, Args);
			// Stored before BeginTransaction; this code does not restore OldValue on failure,
			// leaving that to Undo or Rollback.
			m_attributes[DisplayNameSchemaName] = value;
           
			Manager Manager = TransactionManager;
			try
			{
				if (null != Manager)
				{
					Manager.BeginTransaction();
				}
                
				// Always Modify, even on the first set; the first-set case reaches handlers only
				// through IsValueNull.
				Args.Type = Action.Modify;
				OnChanged ( this, Args);
                
				OnPropertyChanged(DisplayNameSchemaName);
                
				if (null != Manager)
				{
					Manager.Commit();
				}
			}
			catch (Exception e)
			{
				// Business-rule violations are reverted with Undo and other exceptions with
				// Rollback, then the exception is rethrown.
				if (e is AomBusinessRuleViolationException)
				{
					if (null != Manager)
					{
						Manager.Undo();
					}
				}
				else
				{
					if (null != Manager)
					{
						Manager.Rollback();
					}
				}
				throw e;
			}
		}
	}
        
	public const String	SIDSchemaName = "SID";
    
	[AomXmlAttribute()]
	public String SID
	{
		get
		{
			object Value;
			
			if (true == m_attributes.TryGetValue(SIDSchemaName, out Value))
			{
				return Convert.ToString( Value );
			}
			else
			{
				AomAttribute Attribute;
				
				if ( true == AMSchema.Definition.Static.Attributes.TryGetValue ("AM.CustomRule.SID", out Attribute ) )
				{
					return Convert.ToString( Attribute.Default );
				}
				
				throw new ApplicationException("ERROR: The attribute 'AM.CustomRule.SID' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				
			}
		}
		// SID is stored as given, with no format check. After a null assignment the getter returns
		// an empty string from Convert.ToString, not the schema default.
		set
		{
			object OldValue;
            
            // We are going to use the default if the value is currently null,
            // but we need to know if it is null so that we can tell the event
            // handlers of the change whether to send Action.Create or Action.Modify.
            bool IsValueNull = false;
            
            if
            (
				false == m_attributes.TryGetValue(SIDSchemaName, out OldValue)
                && true == AMSchema.Definition.Static.Attributes.TryGetValue ("AM.CustomRule.SID", out AomAttribute DefaultValueAttribute )
            )
            {
				OldValue = Convert.ToString(DefaultValueAttribute.Default);
                IsValueNull = true;
            }
            
 			PropertyArgs Args = new PropertyArgs( this, SIDSchemaName, true, value, OldValue, IsValueNull );
           
			OnChanging ( this, Args);
			m_attributes[SIDSchemaName] = value;
           
			Manager Manager = TransactionManager;
			try
			{
				if (null != Manager)
				{
					Manager.BeginTransaction();
				}
                
				Args.Type = Action.Modify;
				OnChanged ( this, Args);
                
				OnPropertyChanged(SIDSchemaName);
                
				if (null != Manager)
				{
					Manager.Commit();
				}
			}
			catch (Exception e)
			{
				if (e is AomBusinessRuleViolationException)
				{
					if (null != Manager)
					{
						Manager.Undo();
					}
				}
				else
				{
					if (null != Manager)
					{
						Manager.Rollback();
					}
				}
				throw e;
			}
		}
	}
        
	#endregion


	#region Child Objects
	public const String	DevicesSchemaName = "Devices";
    

	[AomXmlObject()]
	[System.ComponentModel.Browsable(false)]
	public DeviceDictionary Devices
	{
  		get
  		{
			object Value;

			// A cached child is returned as is, so repeated reads give the same DeviceDictionary.
			if (true == m_objects.TryGetValue(DevicesSchemaName, out Value))
			{
				// We have previously created an instance of the class and cached were reference to it in our containment map,
				// so we just hand out what we cached as we do not want to keep creating instances.
				return (DeviceDictionary)Value;
			}
			else
			{
				// The child object does not exist yet, so we create one and return it.
				DeviceDictionary NewChildObject = DeviceDictionary.ManufactureInstance();

				// We can cache a reference to the child object in the containment map for subsequent calls
				// so we do not create more than one instance.
				if (null != NewChildObject)
				{
					// Caching happens only for a non-null result. If ManufactureInstance returned
					// null, every read would try again and return null.
					m_objects[DevicesSchemaName] = NewChildObject;

					// Subscription happens once, at the moment the child is first cached.
					SubscribeToChildObject(DevicesSchemaName,NewChildObject);
				}

				return NewChildObject;
			}
		}
		set
		{
            // An owned dictionary is rejected before any event fires or any state changes.
            if ( value != null )
            {
                if ( value.IsOwned )
                {
                    throw new AomObjectAlreadyOwnedException();
                }
            }
        
			object OldValue;
			bool IsValueNull = false;

			m_objects.TryGetValue(DevicesSchemaName, out OldValue);
			// IsValueNull comes from IsObjectNull, not from the TryGetValue result above.
			IsValueNull = this.IsObjectNull(DevicesSchemaName);

			PropertyArgs Args = new PropertyArgs( this, DevicesSchemaName, true, value, OldValue, IsValueNull );
			OnChanging ( this, Args);

			// Unsubscribe only when a previous child exists. An earlier read of Devices counts,
			// because the getter caches and subscribes what it creates.
			if (null != OldValue)
			{
				UnsubscribeFromChildObject(DevicesSchemaName);
			}

			m_objects[DevicesSchemaName] = value;

			// Assigning null removes the key, so the next read of Devices manufactures and
			// subscribes a new dictionary rather than returning null.
			if (null == value)
			{
					m_objects.Remove(DevicesSchemaName);
			}

			if (null != value)
			{
				SubscribeToChildObject(DevicesSchemaName, value);
			}

			Manager Manager = TransactionManager;
			try
			{
				if (null != Manager)
				{
					Manager.BeginTransaction();
				}

				// As with the attributes, Type is Modify whatever the old or new value;
				// IsValueNull carries the earlier null state.
				Args.Type = Action.Modify;
				OnChanged ( this, Args);

				OnPropertyChanged(DevicesSchemaName);

				if (null != Manager)
				{
					Manager.Commit();
				}
			}
			catch (Exception e)
			{
				if (e is AomBusinessRuleViolationException)
				{
					if (null != Manager)
					{
						Manager.Undo();
					}
				}
				else
				{
					if (null != Manager)
					{
						Manager.Rollback();
					}
				}
				throw e;
			}

		}
	}
	#endregion



    #region Methods
    public override String ToString()
    {
        return Xml;
    }
    #endregion
}
}
