/*
 * Defines a schema-backed object with five attributes: Name, UniqueIdentifer, Version, Notes and
 * RevisionLevel. Each lives in the inherited m_attributes map under its bare schema name and falls
 * back to a default in AMSchema.Definition.Static when unset. Instances come from
 * ManufactureInstance, which the static SubClassAssembly and SubClassName can redirect to a
 * subclass factory, and it always calls Reset before returning. Each setter computes the old
 * value, raises OnChanging, stores the new value, then raises OnChanged and OnPropertyChanged
 * inside an optional transaction from TransactionManager and commits. A business-rule violation in
 * that phase calls Undo, any other exception calls Rollback, and the exception is rethrown either
 * way.
 */
using System;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Xml;
using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Serialization.Attributes;
using Action = ValroTro.Aom.Events.Action;




namespace Brisafen.AM
{
[Serializable()]
[AomXmlClass ( FullyQualifiedName = "AM.ConfigurationInfo" )]
public class ConfigurationInfo : AomObject
{

	/// <summary>
	/// Protected, so code outside the class hierarchy gets instances through ManufactureInstance,
	/// which also runs Reset on them.
	/// </summary>
	protected ConfigurationInfo () : base()
	{
	}

    /// <summary>
    /// Static and shared process-wide: once this and a non-empty SubClassName are both set, every
    /// later ManufactureInstance call builds the subclass instead of this class.
    /// </summary>
    public static Assembly SubClassAssembly;
    /// <summary>
    /// Must be a full type name that SubClassAssembly contains, because Assembly.GetType returns
    /// null for a name it cannot find.
    /// </summary>
    public static String	SubClassName;

    /// <summary>
    /// Returns a freshly Reset instance. With the subclass fields set, the named type's static
    /// ManufactureInstance is invoked by reflection with no arguments; otherwise this class is
    /// constructed directly.
    /// </summary>
    public static ConfigurationInfo ManufactureInstance()
    {
		ConfigurationInfo NewInstance = null;
		object[] Args = null;

        if (ConfigurationInfo.SubClassAssembly != null
            && ConfigurationInfo.SubClassName != null
            && ConfigurationInfo.SubClassName.Length > 0
        )
        {
			Type t = ConfigurationInfo.SubClassAssembly.GetType ( SubClassName );
            // The result is cast with as, so a factory returning anything other than a
            // ConfigurationInfo yields null here and ends in the AomApplicationException below
            // rather than an InvalidCastException.
            NewInstance = t.InvokeMember(
							"ManufactureInstance",
							BindingFlags.InvokeMethod,
							null,
							null,
							Args
						) as ConfigurationInfo;
        }
        else
        {
            NewInstance = new ConfigurationInfo();
        }

        if (NewInstance == null)
        {
            throw new AomApplicationException("ERROR: Failed to create an instance of class ConfigurationInfo");
        }

        // Reset runs here on both paths, so an instance from a subclass factory is also Reset
        // before the caller receives it.
        NewInstance.Reset();
        
		return NewInstance;
    }



	#region Schema Properties

	/// <summary>
	/// Returns the fixed qualified name, which is also the prefix of every static-schema key used
	/// below, e.g. AM.ConfigurationInfo.Name.
	/// </summary>
	[System.ComponentModel.Category("Aom Schema Definition")]
	public override string AomSchemaClassName
	{
		get
		{
			return "AM.ConfigurationInfo";
		}
	}
    
	/// <summary>
	/// Every default lookup in this class reads AMSchema.Definition.Static, the same definition
	/// this property hands out.
	/// </summary>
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
    /// Declared new, so it hides the base member of the same name; reading
    /// AomObject.AomStaticSchemaClassName still yields the base value, not this one.
    /// </summary>
    public static new String AomStaticSchemaClassName = "AM.ConfigurationInfo";

	/// <summary>
	/// Key for this attribute in m_attributes; the static schema instead uses the class-qualified
	/// form AM.ConfigurationInfo.Name.
	/// </summary>
	public const String	NameSchemaName = "Name";
    
	[AomXmlAttribute()]
	public String Name
	{
		// A stored value wins; otherwise the schema default is returned without being stored, so
		// later reads keep consulting the schema. A name missing from the static schema throws
		// rather than returning null.
		get
		{
			object Value;
			
			if (true == m_attributes.TryGetValue(NameSchemaName, out Value))
			{
				return Convert.ToString( Value );
			}
			else
			{
				AomAttribute Attribute;
				
				if ( true == AMSchema.Definition.Static.Attributes.TryGetValue ("AM.ConfigurationInfo.Name", out Attribute ) )
				{
					return Convert.ToString( Attribute.Default );
				}
				
				throw new ApplicationException("ERROR: The attribute 'AM.ConfigurationInfo.Name' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				
			}
		}
		set
		{
			// The pattern is unanchored, so IsMatch succeeds when any single letter or digit
			// appears anywhere: "a-b" passes, "--" fails. A null value makes IsMatch throw
			// ArgumentNullException before any event is raised.
			Regex r = new Regex ( "[A-Za-z0-9]+" );
			object OldValue;
            
            if ( r.IsMatch( value ) == false )
            {
				AomRegExpOutOfRangeException exception = new AomRegExpOutOfRangeException(this,NameSchemaName,value);

				throw exception;
            }
            
            // We are going to use the default if the value is currently null,
            // but we need to know if it is null so that we can tell the event
            // handlers of the change whether to send Action.Create or Action.Modify.
            bool IsValueNull = false;
            
            // OldValue falls back to the schema default only when nothing is stored, and
            // IsValueNull then records that the attribute had no value of its own. If the schema
            // also lacks the key, OldValue stays null and IsValueNull stays false.
            if
            (
				false == m_attributes.TryGetValue(NameSchemaName, out OldValue)
                && true == AMSchema.Definition.Static.Attributes.TryGetValue ("AM.ConfigurationInfo.Name", out AomAttribute DefaultValueAttribute )
            )
            {
				OldValue = Convert.ToString(DefaultValueAttribute.Default);
                IsValueNull = true;
            }
            
 			PropertyArgs Args = new PropertyArgs( this, NameSchemaName, true, value, OldValue, IsValueNull );
           
			// OnChanging runs before the store, so a handler that throws leaves m_attributes
			// unchanged and no transaction is opened.
			OnChanging ( this, Args);
			// The value is stored before the transaction starts, so OnChanged handlers already
			// read the new value through the getter.
			m_attributes[NameSchemaName] = value;
           
			// TransactionManager may be null, in which case the events are raised with no
			// transaction and the catch block below only rethrows.
			Manager Manager = TransactionManager;
			try
			{
				if (null != Manager)
				{
					Manager.BeginTransaction();
				}
                
				// The type is set to Modify on this path; whether the old value was absent travels
				// separately in Args as IsValueNull.
				Args.Type = Action.Modify;
				OnChanged ( this, Args);
                
				OnPropertyChanged(NameSchemaName);
                
				if (null != Manager)
				{
					Manager.Commit();
				}
			}
			catch (Exception e)
			{
				// Business-rule violations raised by OnChanged, OnPropertyChanged or Commit go to
				// Undo, and every other exception goes to Rollback; both cases rethrow to the
				// setter's caller.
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
        
	public const String	UniqueIdentiferSchemaName = "UniqueIdentifer";
    
	[AomXmlAttribute()]
	public String UniqueIdentifer
	{
		// Unlike the other getters, this one writes. When no value is stored, it derives a GUID
		// string from the schema default and caches it in m_attributes, so every later read
		// returns that same string. A stored value is cast directly to String rather than
		// converted.
		get
		{
			object Value;
			
			if (true == m_attributes.TryGetValue(UniqueIdentiferSchemaName, out Value))
			{
				return (String)Value;
			}
			else
			{
				AomAttribute Attribute;
				
				if ( true == AMSchema.Definition.Static.Attributes.TryGetValue ("AM.ConfigurationInfo.UniqueIdentifer", out Attribute ) )
				{
					// Generate the GUID from the default, Attribute.Default.
					String StringOfUUID;
					ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString(Attribute.Default, out StringOfUUID);
                    
					// Caching happens without OnChanging, OnChanged or a transaction, so merely
					// reading the property can add an entry that no change handler is told about.
					m_attributes[UniqueIdentiferSchemaName] = StringOfUUID;
                    
					return StringOfUUID;
				}
				
				throw new ApplicationException("ERROR: The attribute 'AM.ConfigurationInfo.UniqueIdentifer' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				
			}
		}
		set
		{
			String NewStringOfUUID;
			// The incoming value goes through the same conversion as the default, and only the
			// converted string is stored and reported as the new value in Args.
			ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString(value, out NewStringOfUUID);
            
			object OldValue;
            
            // We are going to use the default if the value is currently null,
            // but we need to know if it is null so that we can tell the event
            // handlers of the change whether to send Action.Create or Action.Modify.
            bool IsValueNull = false;
            
            if
            (
				false == m_attributes.TryGetValue(UniqueIdentiferSchemaName, out OldValue)
                && true == AMSchema.Definition.Static.Attributes.TryGetValue ("AM.ConfigurationInfo.UniqueIdentifer", out AomAttribute DefaultValueAttribute )
            )
            {
				// Here the old value is the raw schema default, without the GUID conversion that
				// the getter applies.
				OldValue = DefaultValueAttribute.Default;
                IsValueNull = true;
            }
            
 			PropertyArgs Args = new PropertyArgs( this, UniqueIdentiferSchemaName, true, NewStringOfUUID, OldValue, IsValueNull );
           
			OnChanging ( this, Args);
			m_attributes[UniqueIdentiferSchemaName] = NewStringOfUUID;
           
			Manager Manager = TransactionManager;
			try
			{
				if (null != Manager)
				{
					Manager.BeginTransaction();
				}
                
				Args.Type = Action.Modify;
				OnChanged ( this, Args);
                
				OnPropertyChanged(UniqueIdentiferSchemaName);
                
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
        
	public const String	VersionSchemaName = "Version";
    
	[AomXmlAttribute()]
	public int Version
	{
		// Both the stored value and the default pass through Convert.ToInt32, so a stored "3"
		// reads back as 3, a null default reads as 0, and a non-numeric string throws
		// FormatException.
		get
		{
			object Value;
			
			if (true == m_attributes.TryGetValue(VersionSchemaName, out Value))
			{
				return Convert.ToInt32( Value );
			}
			else
			{
				AomAttribute Attribute;
				
				if ( true == AMSchema.Definition.Static.Attributes.TryGetValue ("AM.ConfigurationInfo.Version", out Attribute ) )
				{
					return Convert.ToInt32( Attribute.Default );
				}
				
				throw new ApplicationException("ERROR: The attribute 'AM.ConfigurationInfo.Version' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				
			}
		}
		set
		{
			object OldValue;
            
            // We are going to use the default if the value is currently null,
            // but we need to know if it is null so that we can tell the event
            // handlers of the change whether to send Action.Create or Action.Modify.
            bool IsValueNull = false;
            
            if
            (
				false == m_attributes.TryGetValue(VersionSchemaName, out OldValue)
                && true == AMSchema.Definition.Static.Attributes.TryGetValue ("AM.ConfigurationInfo.Version", out AomAttribute DefaultValueAttribute )
            )
            {
				// The default is converted to int so the old value in Args has the same type as
				// the new one.
				OldValue = Convert.ToInt32(DefaultValueAttribute.Default);
                IsValueNull = true;
            }
            
 			PropertyArgs Args = new PropertyArgs( this, VersionSchemaName, true, value, OldValue, IsValueNull );
           
			OnChanging ( this, Args);
			// The int is boxed into the shared object map, and the getter converts it back on each
			// read.
			m_attributes[VersionSchemaName] = value;
           
			Manager Manager = TransactionManager;
			try
			{
				if (null != Manager)
				{
					Manager.BeginTransaction();
				}
                
				Args.Type = Action.Modify;
				OnChanged ( this, Args);
                
				OnPropertyChanged(VersionSchemaName);
                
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
        
	public const String	NotesSchemaName = "Notes";
    
	[AomXmlAttribute()]
	public String Notes
	{
		get
		{
			object Value;
			
			if (true == m_attributes.TryGetValue(NotesSchemaName, out Value))
			{
				return Convert.ToString( Value );
			}
			else
			{
				AomAttribute Attribute;
				
				if ( true == AMSchema.Definition.Static.Attributes.TryGetValue ("AM.ConfigurationInfo.Notes", out Attribute ) )
				{
					return Convert.ToString( Attribute.Default );
				}
				
				throw new ApplicationException("ERROR: The attribute 'AM.ConfigurationInfo.Notes' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				
			}
		}
		// Unlike Name, Notes has no pattern check, so any string, null included, is stored and
		// reported.
		set
		{
			object OldValue;
            
            // We are going to use the default if the value is currently null,
            // but we need to know if it is null so that we can tell the event
            // handlers of the change whether to send Action.Create or Action.Modify.
            bool IsValueNull = false;
            
            if
            (
				false == m_attributes.TryGetValue(NotesSchemaName, out OldValue)
                && true == AMSchema.Definition.Static.Attributes.TryGetValue ("AM.ConfigurationInfo.Notes", out AomAttribute DefaultValueAttribute )
            )
            {
				OldValue = Convert.ToString(DefaultValueAttribute.Default);
                IsValueNull = true;
            }
            
 			PropertyArgs Args = new PropertyArgs( this, NotesSchemaName, true, value, OldValue, IsValueNull );
           
			OnChanging ( this, Args);
			m_attributes[NotesSchemaName] = value;
           
			Manager Manager = TransactionManager;
			try
			{
				if (null != Manager)
				{
					Manager.BeginTransaction();
				}
                
				Args.Type = Action.Modify;
				OnChanged ( this, Args);
                
				OnPropertyChanged(NotesSchemaName);
                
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
        
	public const String	RevisionLevelSchemaName = "RevisionLevel";
    
	[AomXmlAttribute()]
	public int RevisionLevel
	{
		get
		{
			object Value;
			
			if (true == m_attributes.TryGetValue(RevisionLevelSchemaName, out Value))
			{
				return Convert.ToInt32( Value );
			}
			else
			{
				AomAttribute Attribute;
				
				// Same fallback as Version: without a stored value, the schema default is read
				// through Convert.ToInt32, and a null default gives 0.
				if ( true == AMSchema.Definition.Static.Attributes.TryGetValue ("AM.ConfigurationInfo.RevisionLevel", out Attribute ) )
				{
					return Convert.ToInt32( Attribute.Default );
				}
				
				throw new ApplicationException("ERROR: The attribute 'AM.ConfigurationInfo.RevisionLevel' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				
			}
		}
		set
		{
			object OldValue;
            
            // We are going to use the default if the value is currently null,
            // but we need to know if it is null so that we can tell the event
            // handlers of the change whether to send Action.Create or Action.Modify.
            bool IsValueNull = false;
            
            if
            (
				false == m_attributes.TryGetValue(RevisionLevelSchemaName, out OldValue)
                && true == AMSchema.Definition.Static.Attributes.TryGetValue ("AM.ConfigurationInfo.RevisionLevel", out AomAttribute DefaultValueAttribute )
            )
            {
				OldValue = Convert.ToInt32(DefaultValueAttribute.Default);
                IsValueNull = true;
            }
            
 			PropertyArgs Args = new PropertyArgs( this, RevisionLevelSchemaName, true, value, OldValue, IsValueNull );
           
			OnChanging ( this, Args);
			m_attributes[RevisionLevelSchemaName] = value;
           
			Manager Manager = TransactionManager;
			try
			{
				if (null != Manager)
				{
					Manager.BeginTransaction();
				}
                
				Args.Type = Action.Modify;
				OnChanged ( this, Args);
                
				OnPropertyChanged(RevisionLevelSchemaName);
                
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
    /// <summary>
    /// Returns the inherited Xml property, so string conversion, including concatenation, yields
    /// the object's Xml form rather than the type name.
    /// </summary>
    public override String ToString()
    {
        return Xml;
    }
    #endregion
}
}
