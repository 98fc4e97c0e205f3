//----------------------------------------------------------------------------
namespace AM
{
  using System;
  using System.Text.RegularExpressions;
  using System.Reflection;

  using System.ComponentModel;

  using ValroTro.Aom;
  using ValroTro.Aom.Events;
  using ValroTro.Aom.Transactions;
  using ValroTro.Aom.Schema;
  using ValroTro.Aom.Schema.Structures;
  using ValroTro.Aom.Generic;
  using AomObject = ValroTro.Aom.Generic.AomObject;

  using ValroTro.Aom.Serialization.Attributes;


//----------------------------------------------------------------------------
///
/// Class 'ConfigurationInfo'
///
//----------------------------------------------------------------------------
[AomXmlClassAttribute(FullyQualifiedName  = "AM.ConfigurationInfo")]
[Serializable]
public class ConfigurationInfo : AomObject
{
  /// <summary>
  /// Registers a plug-in subclass together with SubClassName. When both are set and the name is not
  /// empty, ManufactureInstance builds that named type instead of ConfigurationInfo.
  /// </summary>
  static public Assembly SubClassAssembly;
  static public string SubClassName; 

  /// <summary>
  /// Matches AomSchemaClassName. It is also the prefix of each static schema attribute key used
  /// below, such as "AM.ConfigurationInfo.Name".
  /// </summary>
  public static string AomStaticSchemaClassName = "AM.ConfigurationInfo";

  /// <summary>
  /// Protected default constructor, can only be accessed through inherited objects or static factory operation.
  /// </summary>
  protected ConfigurationInfo() : base()
  {
  
  }
  /// <summary>
  /// Factory function for instantiating a new instance
  /// </summary>
  /// <returns> The manufactured instance of Class ConfigurationInfo.</returns>
  static public ConfigurationInfo ManufactureInstance()
  {
    ConfigurationInfo anInstance = null;
    // Check to see if a plug-in has been registered
    if (SubClassAssembly != null
    && SubClassName != null
    && SubClassName.Length > 0)
    {
        // Create this plug-in
      Type theSubClassType = SubClassAssembly.GetType(SubClassName);
      // The plug-in type must offer a static ManufactureInstance that takes no arguments. Its
      // result is cast with as, so an object that is not a ConfigurationInfo becomes null and is
      // reported just below.
      anInstance = theSubClassType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod,
        null, null, null) as ConfigurationInfo;
    }
    else
    // Create an instance of this class
    {
      // Taken when no plug-in is registered, or when SubClassName is null or empty.
      anInstance = new ConfigurationInfo();
    }
    if (anInstance == null)
    {
      // Reached when the plug-in factory returns null or an object of an unrelated type.
      throw new AomApplicationException("ERROR: Failed to create an instance of class " + "ConfigurationInfo");
    }
    // Reset runs on every instance before it is returned, whether this class or the plug-in built
    // it.
    anInstance.Reset();
    return anInstance;
  }

///
/// Stored attribute Name
///

  [CategoryAttribute("Aom Schema Definition")]
  public override string AomSchemaClassName
  {
    get { return "AM.ConfigurationInfo"; }
  }
  [CategoryAttribute("Aom Schema Definition")]
  public override Definition AomSchemaDefinition
  {
    // Every property below takes its default values from this same static schema.
    get { return AMSchema.Definition; }
  }

    /// <summary>
    /// Key under which the value is stored in m_attributes, and the property name carried by change
    /// events.
    /// </summary>
    public const string NameSchemaName = "Name";

        [AomXmlAttributeAttribute]
  public string Name
  {
    get
    {
      object theValue;
      // A stored value comes first. Otherwise the schema default is returned without being stored,
      // so reading never marks the attribute as set.
      if (m_attributes.TryGetValue(NameSchemaName, out theValue))
      {
        return Convert.ToString(theValue);
      }
          AomAttribute theDefaultValue;
      if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ConfigurationInfo.Name", out theDefaultValue))
      {
        return Convert.ToString(theDefaultValue.Default);
      }
      // Reached only when there is neither a stored value nor a schema entry for the attribute.
      throw new ApplicationException("ERROR: The attribute 'AM.ConfigurationInfo.Name' is not defined in the static schema AM.AMSchema.Definition.Static. " +
        "This can only happen if there is a problem with the code generator or you have manually modified the code. ");
    }
    set
    {
      // The pattern is not anchored, so IsMatch needs only one letter or digit anywhere in the
      // value. "my-name" passes; "---" and the empty string fail and throw
      // AomRegExpOutOfRangeException before any state changes. A null value makes Regex.IsMatch
      // throw ArgumentNullException.
      Regex theRegEx = new Regex(@"[A-Za-z0-9]+");
      if (!theRegEx.IsMatch(value))
      {
        AomRegExpOutOfRangeException theException = new AomRegExpOutOfRangeException(this, NameSchemaName, value);
        throw theException;
      }
      object oldValue;
      bool oldValueIsDefault = false;
      // When nothing is stored yet, the old value sent to listeners is the schema default, flagged
      // as a default. If the schema has no entry, the old value stays null.
      if (!m_attributes.TryGetValue(NameSchemaName, out oldValue))
      {
        AomAttribute theDefaultValue;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ConfigurationInfo.Name", out theDefaultValue))
        {
          oldValue = Convert.ToString(theDefaultValue.Default);
          oldValueIsDefault = true;
        }
      }
      // The changed flag is always true, even when the new value equals the old one.
      PropertyArgs theEvent = new PropertyArgs( this, NameSchemaName, true, value, oldValue, oldValueIsDefault ); //true means value changed
      // Changing is raised before the value is stored. A handler that throws here leaves the
      // stored value untouched, and no transaction is opened.
      this.OnChanging( this, theEvent );
      // The value is written before the transaction begins, so the Undo or Rollback below is what
      // has to reverse it if a later step fails.
      m_attributes[NameSchemaName] = value;
      // With no transaction manager, the change is applied and the events are raised with nothing
      // to commit or roll back.
      Manager theManager = this.TransactionManager;
      try
      {
        if ( theManager != null )
        {
          theManager.BeginTransaction();
        }
        // The same event object is reused and retagged as a Change before Changed handlers see it.
        theEvent.Type = ValroTro.Aom.Events.Action.Change;
        // A handler that throws AomBusinessRuleViolationException here leads to Undo in the catch
        // below.
        this.OnChanged( this, theEvent );
        OnPropertyChanged(NameSchemaName);
        if ( theManager != null )
        {
          // Commit runs only after both notifications finish without throwing.
          theManager.Commit();
        }
      }
#pragma warning disable 168
      catch (Exception e )
#pragma warning restore 168
      {
        // A business rule violation is answered with Undo and any other failure with Rollback. In
        // both cases the exception is then rethrown to the caller.
        if (e is AomBusinessRuleViolationException)
        {
          if ( theManager != null )
          {
            theManager.Undo();
          }
        }
        else
        {
          if ( theManager != null )
          {
            theManager.Rollback();
          }
        }
        throw e;
      }

    }
  }

///
/// Stored attribute UniqueIdentifer
///
  public const string UniqueIdentiferSchemaName = "UniqueIdentifer";

  [AomXmlAttributeAttribute]
  public string UniqueIdentifer
  {
    get
    {
      object theValue;
      if (m_attributes.TryGetValue(UniqueIdentiferSchemaName, out theValue))
      {
        // This is a direct cast, so a stored value that is not a string throws
        // InvalidCastException instead of being converted as in the other getters.
        return (string)theValue;
      }
      AomAttribute theDefaultValue ;
      if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ConfigurationInfo.UniqueIdentifer", out theDefaultValue))
      {
        string tmpString;
        // Unlike the other attributes, the default is passed through
        // GUID.CreateGUIDStringFromString and the output is cached in m_attributes. Later reads
        // then return that same stored string.
        GUID.CreateGUIDStringFromString(theDefaultValue.Default,out tmpString);
        // Because of this caching, a set that follows a read of the default reports the cached
        // string as the old value, with oldValueIsDefault false.
        m_attributes[UniqueIdentiferSchemaName] = tmpString;
        return tmpString;
      }
      throw new ApplicationException("ERROR: The attribute 'AM.ConfigurationInfo.UniqueIdentifer' is not defined in the static schema AM.AMSchema.Definition.Static. " +
        "This can only happen if there is a problem with the code generator or you have manually modified the code. ");
    }
    set
    {
      string tmpString;
      // The incoming value goes through the same call. The resulting string, not the raw value, is
      // stored and sent in the event.
      GUID.CreateGUIDStringFromString(value,out tmpString);
      object oldValue;
      bool oldValueIsDefault = false;
      if (!m_attributes.TryGetValue(UniqueIdentiferSchemaName, out oldValue))
      {
        AomAttribute theDefaultValue;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ConfigurationInfo.UniqueIdentifer", out theDefaultValue))
        {
          // The default is reported here as it is, without the GUID.CreateGUIDStringFromString
          // step that the getter applies.
          oldValue = theDefaultValue.Default;
          oldValueIsDefault = true;
        }
      }
      PropertyArgs theEvent = new PropertyArgs( this, UniqueIdentiferSchemaName, true, tmpString, oldValue, oldValueIsDefault ); //true means value changed
      this.OnChanging( this, theEvent );
      m_attributes[UniqueIdentiferSchemaName] = tmpString;
      Manager theManager = this.TransactionManager;
      try
      {
        if ( theManager != null )
        {
          theManager.BeginTransaction();
        }
        theEvent.Type = ValroTro.Aom.Events.Action.Change;
        this.OnChanged( this, theEvent );
        OnPropertyChanged(UniqueIdentiferSchemaName);
        if ( theManager != null )
        {
          theManager.Commit();
        }
      }
#pragma warning disable 168
      catch (Exception e )
#pragma warning restore 168
      {
        if (e is AomBusinessRuleViolationException)
        {
          if ( theManager != null )
          {
            theManager.Undo();
          }
        }
        else
        {
          if ( theManager != null )
          {
            theManager.Rollback();
          }
        }
        throw e;
      }

    }
  }

///
/// Stored attribute Version
///
  public const string VersionSchemaName = "Version";

  [AomXmlAttributeAttribute]
  public int Version
  {
    get
    {
      object theValue;
      if (m_attributes.TryGetValue(VersionSchemaName, out theValue))
      {
        // Convert.ToInt32 converts whatever is stored, so a stored string such as "3" reads as 3.
        return Convert.ToInt32(theValue);
      }
          AomAttribute theDefaultValue;
      if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ConfigurationInfo.Version", out theDefaultValue))
      {
        return Convert.ToInt32(theDefaultValue.Default);
      }
      throw new ApplicationException("ERROR: The attribute 'AM.ConfigurationInfo.Version' is not defined in the static schema AM.AMSchema.Definition.Static. " +
        "This can only happen if there is a problem with the code generator or you have manually modified the code. ");
    }
    set
    {
      object oldValue;
      bool oldValueIsDefault = false;
      if (!m_attributes.TryGetValue(VersionSchemaName, out oldValue))
      {
        AomAttribute theDefaultValue;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ConfigurationInfo.Version", out theDefaultValue))
        {
          oldValue = Convert.ToInt32(theDefaultValue.Default);
          oldValueIsDefault = true;
        }
      }
      PropertyArgs theEvent = new PropertyArgs( this, VersionSchemaName, true, value, oldValue, oldValueIsDefault ); //true means value changed
      this.OnChanging( this, theEvent );
      // The int is stored boxed in the shared attribute map.
      m_attributes[VersionSchemaName] = value;
      Manager theManager = this.TransactionManager;
      try
      {
        if ( theManager != null )
        {
          theManager.BeginTransaction();
        }
        theEvent.Type = ValroTro.Aom.Events.Action.Change;
        this.OnChanged( this, theEvent );
        OnPropertyChanged(VersionSchemaName);
        if ( theManager != null )
        {
          theManager.Commit();
        }
      }
#pragma warning disable 168
      catch (Exception e )
#pragma warning restore 168
      {
        if (e is AomBusinessRuleViolationException)
        {
          if ( theManager != null )
          {
            theManager.Undo();
          }
        }
        else
        {
          if ( theManager != null )
          {
            theManager.Rollback();
          }
        }
        throw e;
      }

    }
  }

///
/// Stored attribute Notes
///
  public const string NotesSchemaName = "Notes";

  [AomXmlAttributeAttribute]
  public string Notes
  {
    get
    {
      object theValue;
      if (m_attributes.TryGetValue(NotesSchemaName, out theValue))
      {
        // Convert.ToString turns a stored null into the empty string, so this getter does not
        // return null for a stored null.
        return Convert.ToString(theValue);
      }
          AomAttribute theDefaultValue;
      if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ConfigurationInfo.Notes", out theDefaultValue))
      {
        return Convert.ToString(theDefaultValue.Default);
      }
      throw new ApplicationException("ERROR: The attribute 'AM.ConfigurationInfo.Notes' is not defined in the static schema AM.AMSchema.Definition.Static. " +
        "This can only happen if there is a problem with the code generator or you have manually modified the code. ");
    }
    set
    {
      object oldValue;
      bool oldValueIsDefault = false;
      if (!m_attributes.TryGetValue(NotesSchemaName, out oldValue))
      {
        AomAttribute theDefaultValue;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ConfigurationInfo.Notes", out theDefaultValue))
        {
          oldValue = Convert.ToString(theDefaultValue.Default);
          oldValueIsDefault = true;
        }
      }
      PropertyArgs theEvent = new PropertyArgs( this, NotesSchemaName, true, value, oldValue, oldValueIsDefault ); //true means value changed
      this.OnChanging( this, theEvent );
      // Stored as given. Unlike Name, there is no pattern check, so null and empty strings are
      // accepted.
      m_attributes[NotesSchemaName] = value;
      Manager theManager = this.TransactionManager;
      try
      {
        if ( theManager != null )
        {
          theManager.BeginTransaction();
        }
        theEvent.Type = ValroTro.Aom.Events.Action.Change;
        this.OnChanged( this, theEvent );
        OnPropertyChanged(NotesSchemaName);
        if ( theManager != null )
        {
          theManager.Commit();
        }
      }
#pragma warning disable 168
      catch (Exception e )
#pragma warning restore 168
      {
        if (e is AomBusinessRuleViolationException)
        {
          if ( theManager != null )
          {
            theManager.Undo();
          }
        }
        else
        {
          if ( theManager != null )
          {
            theManager.Rollback();
          }
        }
        throw e;
      }

    }
  }

///
/// Stored attribute RevisionLevel
///
  public const string RevisionLevelSchemaName = "RevisionLevel";

  /// <summary>
  /// An integer attribute handled exactly like Version, with its own key and schema entry.
  /// </summary>
  [AomXmlAttributeAttribute]
  public int RevisionLevel
  {
    get
    {
      object theValue;
      if (m_attributes.TryGetValue(RevisionLevelSchemaName, out theValue))
      {
        return Convert.ToInt32(theValue);
      }
          AomAttribute theDefaultValue;
      if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ConfigurationInfo.RevisionLevel", out theDefaultValue))
      {
        return Convert.ToInt32(theDefaultValue.Default);
      }
      throw new ApplicationException("ERROR: The attribute 'AM.ConfigurationInfo.RevisionLevel' is not defined in the static schema AM.AMSchema.Definition.Static. " +
        "This can only happen if there is a problem with the code generator or you have manually modified the code. ");
    }
    set
    {
      object oldValue;
      bool oldValueIsDefault = false;
      if (!m_attributes.TryGetValue(RevisionLevelSchemaName, out oldValue))
      {
        AomAttribute theDefaultValue;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ConfigurationInfo.RevisionLevel", out theDefaultValue))
        {
          oldValue = Convert.ToInt32(theDefaultValue.Default);
          oldValueIsDefault = true;
        }
      }
      PropertyArgs theEvent = new PropertyArgs( this, RevisionLevelSchemaName, true, value, oldValue, oldValueIsDefault ); //true means value changed
      this.OnChanging( this, theEvent );
      m_attributes[RevisionLevelSchemaName] = value;
      Manager theManager = this.TransactionManager;
      try
      {
        if ( theManager != null )
        {
          theManager.BeginTransaction();
        }
        theEvent.Type = ValroTro.Aom.Events.Action.Change;
        this.OnChanged( this, theEvent );
        OnPropertyChanged(RevisionLevelSchemaName);
        if ( theManager != null )
        {
          theManager.Commit();
        }
      }
#pragma warning disable 168
      catch (Exception e )
#pragma warning restore 168
      {
        if (e is AomBusinessRuleViolationException)
        {
          if ( theManager != null )
          {
            theManager.Undo();
          }
        }
        else
        {
          if ( theManager != null )
          {
            theManager.Rollback();
          }
        }
        throw e;
      }

    }
  }

///
/// Stored attribute ChangeTrackingEnabled
///
  public const string ChangeTrackingEnabledSchemaName = "ChangeTrackingEnabled";

  [AomXmlAttributeAttribute]
  public bool ChangeTrackingEnabled
  {
    get
    {
      object theValue;
      if (m_attributes.TryGetValue(ChangeTrackingEnabledSchemaName, out theValue))
      {
        // Convert.ToBoolean accepts a stored bool or a string such as "true" or "False". Any other
        // text throws FormatException.
        return Convert.ToBoolean(theValue);
      }
          AomAttribute theDefaultValue;
      if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ConfigurationInfo.ChangeTrackingEnabled", out theDefaultValue))
      {
        return Convert.ToBoolean(theDefaultValue.Default);
      }
      throw new ApplicationException("ERROR: The attribute 'AM.ConfigurationInfo.ChangeTrackingEnabled' is not defined in the static schema AM.AMSchema.Definition.Static. " +
        "This can only happen if there is a problem with the code generator or you have manually modified the code. ");
    }
    set
    {
      object oldValue;
      bool oldValueIsDefault = false;
      if (!m_attributes.TryGetValue(ChangeTrackingEnabledSchemaName, out oldValue))
      {
        AomAttribute theDefaultValue;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ConfigurationInfo.ChangeTrackingEnabled", out theDefaultValue))
        {
          oldValue = Convert.ToBoolean(theDefaultValue.Default);
          oldValueIsDefault = true;
        }
      }
      PropertyArgs theEvent = new PropertyArgs( this, ChangeTrackingEnabledSchemaName, true, value, oldValue, oldValueIsDefault ); //true means value changed
      this.OnChanging( this, theEvent );
      m_attributes[ChangeTrackingEnabledSchemaName] = value;
      Manager theManager = this.TransactionManager;
      try
      {
        if ( theManager != null )
        {
          theManager.BeginTransaction();
        }
        theEvent.Type = ValroTro.Aom.Events.Action.Change;
        this.OnChanged( this, theEvent );
        OnPropertyChanged(ChangeTrackingEnabledSchemaName);
        if ( theManager != null )
        {
          theManager.Commit();
        }
      }
#pragma warning disable 168
      catch (Exception e )
#pragma warning restore 168
      {
        if (e is AomBusinessRuleViolationException)
        {
          if ( theManager != null )
          {
            theManager.Undo();
          }
        }
        else
        {
          if ( theManager != null )
          {
            theManager.Rollback();
          }
        }
        throw e;
      }

    }
  }


  public override string ToString()
  {

	  // The string form of the object is its Xml property, so string concatenation and debugger
	  // views show that text.
	  return this.Xml;

  }


}
}
