using System;
using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;

namespace Seldavo.AM
{
  /// <summary>
  /// Holds the caption, body, height and width of a warning message and a terminate message for
  /// each of three events: settings applied, IP address changed and connecting device changed. Each
  /// property keeps its value in m_attributes under its short schema name. When no value is set,
  /// the property reads its default from the static schema under
  /// "AM.ApplicationTerminationMessages." plus that name.
  /// </summary>
  [Serializable]
  [AomXmlClass(FullyQualifiedName="AM.ApplicationTerminationMessages")]
  public class ApplicationTerminationMessages : AomObject
  {
    /// <summary>
    /// Process-wide hook. When both this and SubClassName are set, ManufactureInstance builds the
    /// named type instead of this class. Because the fields are static, setting them affects every
    /// later caller in the AppDomain.
    /// </summary>
    public static System.Reflection.Assembly SubClassAssembly;
    /// <summary>
    /// A null or empty name counts as unset, and ManufactureInstance then creates this class
    /// directly.
    /// </summary>
    public static string SubClassName;
    //public extendablePublicStatics
    public const string ConfigAppliedWarningMessageCaptionSchemaName="ConfigAppliedWarningMessageCaption";
    public const string ConfigAppliedWarningMessageBodySchemaName="ConfigAppliedWarningMessageBody";
    public const string ConfigAppliedWarningMessageHeightSchemaName="ConfigAppliedWarningMessageHeight";
    public const string ConfigAppliedWarningMessageWidthSchemaName="ConfigAppliedWarningMessageWidth";
    public const string ConfigAppliedTerminateMessageCaptionSchemaName="ConfigAppliedTerminateMessageCaption";
    public const string ConfigAppliedTerminateMessageBodySchemaName="ConfigAppliedTerminateMessageBody";
    public const string ConfigAppliedTerminateMessageHeightSchemaName="ConfigAppliedTerminateMessageHeight";
    public const string ConfigAppliedTerminateMessageWidthSchemaName="ConfigAppliedTerminateMessageWidth";
    public const string IPAddressChangedWarningMessageCaptionSchemaName="IPAddressChangedWarningMessageCaption";
    public const string IPAddressChangedWarningMessageBodySchemaName="IPAddressChangedWarningMessageBody";
    public const string IPAddressChangedWarningMessageHeightSchemaName="IPAddressChangedWarningMessageHeight";
    public const string IPAddressChangedWarningMessageWidthSchemaName="IPAddressChangedWarningMessageWidth";
    public const string IPAddressChangedTerminateMessageCaptionSchemaName="IPAddressChangedTerminateMessageCaption";
    public const string IPAddressChangedTerminateMessageBodySchemaName="IPAddressChangedTerminateMessageBody";
    public const string IPAddressChangedTerminateMessageHeightSchemaName="IPAddressChangedTerminateMessageHeight";
    public const string IPAddressChangedTerminateMessageWidthSchemaName="IPAddressChangedTerminateMessageWidth";
    public const string ConnectingDeviceChangedWarningMessageCaptionSchemaName="ConnectingDeviceChangedWarningMessageCaption";
    public const string ConnectingDeviceChangedWarningMessageBodySchemaName="ConnectingDeviceChangedWarningMessageBody";
    public const string ConnectingDeviceChangedWarningMessageHeightSchemaName="ConnectingDeviceChangedWarningMessageHeight";
    public const string ConnectingDeviceChangedWarningMessageWidthSchemaName="ConnectingDeviceChangedWarningMessageWidth";
    public const string ConnectingDeviceChangedTerminateMessageCaptionSchemaName="ConnectingDeviceChangedTerminateMessageCaption";
    public const string ConnectingDeviceChangedTerminateMessageBodySchemaName="ConnectingDeviceChangedTerminateMessageBody";
    public const string ConnectingDeviceChangedTerminateMessageHeightSchemaName="ConnectingDeviceChangedTerminateMessageHeight";
    public const string ConnectingDeviceChangedTerminateMessageWidthSchemaName="ConnectingDeviceChangedTerminateMessageWidth";
    //end-public

    public static string AomStaticSchemaClassName = "AM.ApplicationTerminationMessages";

    /// <summary>
    /// Protected, so instances come from ManufactureInstance or from a subclass. Calling this
    /// constructor alone does not run Reset.
    /// </summary>
    protected ApplicationTerminationMessages()
      : base()
    {
    }

    //public insertMethodsHere
    public static ApplicationTerminationMessages ManufactureInstance()
    {
      ApplicationTerminationMessages l_instance = null;

      // All three checks must pass. An assembly with a null or empty name falls back to creating
      // this class.
      if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
      {
        // The name must resolve to a type in SubClassAssembly, and that type must expose a static
        // ManufactureInstance that takes no arguments.
        Type type = SubClassAssembly.GetType(SubClassName);
        // The 'as' cast gives null when the returned object is not an
        // ApplicationTerminationMessages. The check below turns that into an
        // AomApplicationException.
        l_instance = type.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as ApplicationTerminationMessages;
      }
      else
      {
        l_instance = new ApplicationTerminationMessages();
      }
      
      // Only the subclass path can leave this null, because the direct constructor call always
      // returns an object.
      if (l_instance==null)
      {
        throw new AomApplicationException(string.Format("ERROR: Failed to create an instance of class ApplicationTerminationMessages"));
      }

      // Reset runs on both paths, including on an object already returned by a subclass factory.
      l_instance.Reset();

      return l_instance;
    }
    //end-public

    [System.ComponentModel.Category("Aom Schema Definition")]
    public override string AomSchemaClassName
    {
      get
      {
        // Must match the AomXmlClass name and AomStaticSchemaClassName. The same text prefixes
        // every schema lookup in the properties below.
        return "AM.ApplicationTerminationMessages";
      }
    }
    [System.ComponentModel.Category("Aom Schema Definition")]
    public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
    {
      get
      {
        // The properties read AMSchema.Definition.Static directly rather than through this
        // property, so overriding it does not change the defaults they fall back to.
        return AMSchema.Definition;
      }
    }

    //public extendablePublicProperties
    [AomXmlAttribute]
    public string ConfigAppliedWarningMessageCaption
    {
      // Lookup order is the value stored on this instance, then the schema default, then an
      // exception. A stored null reads as an empty string, because Convert.ToString(null) gives
      // String.Empty.
      get
      {
        object o;
        if (m_attributes.TryGetValue(ConfigAppliedWarningMessageCaptionSchemaName, out o))
        {
          return Convert.ToString(o);
        }
        else if ( ((AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageCaption",out AomAttribute attr))))
        {
          // The default is returned without being written to m_attributes. Reading therefore
          // leaves an unset value unset, and it stays distinguishable from one that was explicitly
          // set.
          return Convert.ToString(attr.Default);
        }
        // Reached only when the static schema has no entry under this full name.
        throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageCaption' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
      // The order matters: capture the old value, raise OnChanging, store, then raise OnChanged
      // inside a transaction. If OnChanging throws, the stored value is untouched and no
      // transaction is started.
      set
      {
        object oldValue;
        bool l_isDefaultValue=false;

        // When nothing is stored yet, the schema default stands in as the old value and the args
        // are marked as coming from a default. If neither a stored value nor a schema entry
        // exists, oldValue stays null and the flag stays false.
        if ((!m_attributes.TryGetValue(ConfigAppliedWarningMessageCaptionSchemaName, out oldValue))
        &&(AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageCaption", out AomAttribute attr)))
        {
          oldValue = Convert.ToString(attr.Default);
          l_isDefaultValue=true;
        }

        // The same args object goes to OnChanging and OnChanged. Only its Type is changed between
        // the two calls.
        PropertyArgs epcea = new PropertyArgs(this, ConfigAppliedWarningMessageCaptionSchemaName, true, value, oldValue, l_isDefaultValue);
        OnChanging(this, epcea );
        // There is no equality check, so assigning the current value again still stores it and
        // raises both events. Assigning null stores a null entry, which the getter then reads as
        // an empty string.
        m_attributes[ConfigAppliedWarningMessageCaptionSchemaName] = value;

        // Read once, so Begin, Commit, Undo and Rollback all go to the same manager even if
        // TransactionManager changes inside a handler.
        Manager l_liveTransactionManager = this.TransactionManager;

        try
        {
          // With no manager the events still fire and any exception is still rethrown, but nothing
          // is committed, undone or rolled back.
          if (l_liveTransactionManager != null) {l_liveTransactionManager.BeginTransaction();}

          // Type is set only here, so OnChanging handlers saw the args before they were marked as
          // an Update.
          epcea.Type = ValroTro.Aom.Events.Action.Update;
          OnChanged(this, epcea );
          OnPropertyChanged(ConfigAppliedWarningMessageCaptionSchemaName);

          // Commit comes after both notifications, so an exception from either handler skips it.
          if (l_liveTransactionManager != null) {l_liveTransactionManager.Commit();}
        }
        catch (Exception e)
        {
          // Business-rule violations are undone and any other failure is rolled back. Both
          // branches rethrow, so the caller always sees the exception. By then the new value is
          // already in m_attributes, because the store happened before the try.
          if ( e is AomBusinessRuleViolationException )
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Undo(); }
          }
          else
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Rollback(); }
          }
        
          throw e;
        }
      }
    }
    /// <summary>
    /// Body text of the settings-applied warning. It follows the caption's pattern, and an unset
    /// body with no schema entry throws on read.
    /// </summary>
    [AomXmlAttribute]
    public string ConfigAppliedWarningMessageBody
    {
      get
      {
        object o;
        if (m_attributes.TryGetValue(ConfigAppliedWarningMessageBodySchemaName, out o))
        {
          return Convert.ToString(o);
        }
        else if ( ((AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageBody",out AomAttribute attr))))
        {
          return Convert.ToString(attr.Default);
        }
        throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageBody' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
      set
      {
        object oldValue;
        bool l_isDefaultValue=false;

        if ((!m_attributes.TryGetValue(ConfigAppliedWarningMessageBodySchemaName, out oldValue))
        &&(AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageBody", out AomAttribute attr)))
        {
          oldValue = Convert.ToString(attr.Default);
          l_isDefaultValue=true;
        }

        PropertyArgs epcea = new PropertyArgs(this, ConfigAppliedWarningMessageBodySchemaName, true, value, oldValue, l_isDefaultValue);
        OnChanging(this, epcea );
        m_attributes[ConfigAppliedWarningMessageBodySchemaName] = value;

        Manager l_liveTransactionManager = this.TransactionManager;

        try
        {
          if (l_liveTransactionManager != null) {l_liveTransactionManager.BeginTransaction();}

          epcea.Type = ValroTro.Aom.Events.Action.Update;
          OnChanged(this, epcea );
          OnPropertyChanged(ConfigAppliedWarningMessageBodySchemaName);

          if (l_liveTransactionManager != null) {l_liveTransactionManager.Commit();}
        }
        catch (Exception e)
        {
          if ( e is AomBusinessRuleViolationException )
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Undo(); }
          }
          else
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Rollback(); }
          }
        
          throw e;
        }
      }
    }
    /// <summary>
    /// Read with Convert.ToInt32. A stored or default string "300" reads as 300, text that is not a
    /// number throws FormatException, and a stored null reads as 0.
    /// </summary>
    [AomXmlAttribute]
    public int ConfigAppliedWarningMessageHeight
    {
      get
      {
        object o;
        if (m_attributes.TryGetValue(ConfigAppliedWarningMessageHeightSchemaName, out o))
        {
          return Convert.ToInt32(o);
        }
        else if ( ((AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageHeight",out AomAttribute attr))))
        {
          return Convert.ToInt32(attr.Default);
        }
        throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageHeight' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
      set
      {
        object oldValue;
        bool l_isDefaultValue=false;

        if ((!m_attributes.TryGetValue(ConfigAppliedWarningMessageHeightSchemaName, out oldValue))
        &&(AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageHeight", out AomAttribute attr)))
        {
          // The default is converted to int before it becomes the old value, so listeners get the
          // same type for old and new values.
          oldValue = Convert.ToInt32(attr.Default);
          l_isDefaultValue=true;
        }

        PropertyArgs epcea = new PropertyArgs(this, ConfigAppliedWarningMessageHeightSchemaName, true, value, oldValue, l_isDefaultValue);
        OnChanging(this, epcea );
        // Stored boxed as an int, so later reads convert it back without parsing.
        m_attributes[ConfigAppliedWarningMessageHeightSchemaName] = value;

        Manager l_liveTransactionManager = this.TransactionManager;

        try
        {
          if (l_liveTransactionManager != null) {l_liveTransactionManager.BeginTransaction();}

          epcea.Type = ValroTro.Aom.Events.Action.Update;
          OnChanged(this, epcea );
          OnPropertyChanged(ConfigAppliedWarningMessageHeightSchemaName);

          if (l_liveTransactionManager != null) {l_liveTransactionManager.Commit();}
        }
        catch (Exception e)
        {
          if ( e is AomBusinessRuleViolationException )
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Undo(); }
          }
          else
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Rollback(); }
          }
        
          throw e;
        }
      }
    }
    /// <summary>
    /// Width of the settings-applied warning. It follows the height's pattern: stored as an int,
    /// and a default given as text is parsed on every read.
    /// </summary>
    [AomXmlAttribute]
    public int ConfigAppliedWarningMessageWidth
    {
      get
      {
        object o;
        if (m_attributes.TryGetValue(ConfigAppliedWarningMessageWidthSchemaName, out o))
        {
          return Convert.ToInt32(o);
        }
        else if ( ((AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageWidth",out AomAttribute attr))))
        {
          return Convert.ToInt32(attr.Default);
        }
        throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageWidth' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
      set
      {
        object oldValue;
        bool l_isDefaultValue=false;

        if ((!m_attributes.TryGetValue(ConfigAppliedWarningMessageWidthSchemaName, out oldValue))
        &&(AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageWidth", out AomAttribute attr)))
        {
          oldValue = Convert.ToInt32(attr.Default);
          l_isDefaultValue=true;
        }

        PropertyArgs epcea = new PropertyArgs(this, ConfigAppliedWarningMessageWidthSchemaName, true, value, oldValue, l_isDefaultValue);
        OnChanging(this, epcea );
        m_attributes[ConfigAppliedWarningMessageWidthSchemaName] = value;

        Manager l_liveTransactionManager = this.TransactionManager;

        try
        {
          if (l_liveTransactionManager != null) {l_liveTransactionManager.BeginTransaction();}

          epcea.Type = ValroTro.Aom.Events.Action.Update;
          OnChanged(this, epcea );
          OnPropertyChanged(ConfigAppliedWarningMessageWidthSchemaName);

          if (l_liveTransactionManager != null) {l_liveTransactionManager.Commit();}
        }
        catch (Exception e)
        {
          if ( e is AomBusinessRuleViolationException )
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Undo(); }
          }
          else
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Rollback(); }
          }
        
          throw e;
        }
      }
    }
    /// <summary>
    /// Start of the settings-applied terminate message. Its four properties mirror the warning
    /// group, with caption and body as strings and height and width as ints.
    /// </summary>
    [AomXmlAttribute]
    public string ConfigAppliedTerminateMessageCaption
    {
      get
      {
        object o;
        if (m_attributes.TryGetValue(ConfigAppliedTerminateMessageCaptionSchemaName, out o))
        {
          return Convert.ToString(o);
        }
        else if ( ((AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageCaption",out AomAttribute attr))))
        {
          return Convert.ToString(attr.Default);
        }
        throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageCaption' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
      set
      {
        object oldValue;
        bool l_isDefaultValue=false;

        if ((!m_attributes.TryGetValue(ConfigAppliedTerminateMessageCaptionSchemaName, out oldValue))
        &&(AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageCaption", out AomAttribute attr)))
        {
          oldValue = Convert.ToString(attr.Default);
          l_isDefaultValue=true;
        }

        PropertyArgs epcea = new PropertyArgs(this, ConfigAppliedTerminateMessageCaptionSchemaName, true, value, oldValue, l_isDefaultValue);
        OnChanging(this, epcea );
        m_attributes[ConfigAppliedTerminateMessageCaptionSchemaName] = value;

        Manager l_liveTransactionManager = this.TransactionManager;

        try
        {
          if (l_liveTransactionManager != null) {l_liveTransactionManager.BeginTransaction();}

          epcea.Type = ValroTro.Aom.Events.Action.Update;
          OnChanged(this, epcea );
          OnPropertyChanged(ConfigAppliedTerminateMessageCaptionSchemaName);

          if (l_liveTransactionManager != null) {l_liveTransactionManager.Commit();}
        }
        catch (Exception e)
        {
          if ( e is AomBusinessRuleViolationException )
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Undo(); }
          }
          else
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Rollback(); }
          }
        
          throw e;
        }
      }
    }
    /// <summary>
    /// Terminate body for settings applied. A stored null reads back as an empty string.
    /// </summary>
    [AomXmlAttribute]
    public string ConfigAppliedTerminateMessageBody
    {
      get
      {
        object o;
        if (m_attributes.TryGetValue(ConfigAppliedTerminateMessageBodySchemaName, out o))
        {
          return Convert.ToString(o);
        }
        else if ( ((AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageBody",out AomAttribute attr))))
        {
          return Convert.ToString(attr.Default);
        }
        throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageBody' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
      set
      {
        object oldValue;
        bool l_isDefaultValue=false;

        if ((!m_attributes.TryGetValue(ConfigAppliedTerminateMessageBodySchemaName, out oldValue))
        &&(AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageBody", out AomAttribute attr)))
        {
          oldValue = Convert.ToString(attr.Default);
          l_isDefaultValue=true;
        }

        PropertyArgs epcea = new PropertyArgs(this, ConfigAppliedTerminateMessageBodySchemaName, true, value, oldValue, l_isDefaultValue);
        OnChanging(this, epcea );
        m_attributes[ConfigAppliedTerminateMessageBodySchemaName] = value;

        Manager l_liveTransactionManager = this.TransactionManager;

        try
        {
          if (l_liveTransactionManager != null) {l_liveTransactionManager.BeginTransaction();}

          epcea.Type = ValroTro.Aom.Events.Action.Update;
          OnChanged(this, epcea );
          OnPropertyChanged(ConfigAppliedTerminateMessageBodySchemaName);

          if (l_liveTransactionManager != null) {l_liveTransactionManager.Commit();}
        }
        catch (Exception e)
        {
          if ( e is AomBusinessRuleViolationException )
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Undo(); }
          }
          else
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Rollback(); }
          }
        
          throw e;
        }
      }
    }
    /// <summary>
    /// Terminate height for settings applied. Any default that Convert.ToInt32 cannot parse makes
    /// both the getter and the first set throw.
    /// </summary>
    [AomXmlAttribute]
    public int ConfigAppliedTerminateMessageHeight
    {
      get
      {
        object o;
        if (m_attributes.TryGetValue(ConfigAppliedTerminateMessageHeightSchemaName, out o))
        {
          return Convert.ToInt32(o);
        }
        else if ( ((AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageHeight",out AomAttribute attr))))
        {
          return Convert.ToInt32(attr.Default);
        }
        throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageHeight' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
      set
      {
        object oldValue;
        bool l_isDefaultValue=false;

        if ((!m_attributes.TryGetValue(ConfigAppliedTerminateMessageHeightSchemaName, out oldValue))
        &&(AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageHeight", out AomAttribute attr)))
        {
          oldValue = Convert.ToInt32(attr.Default);
          l_isDefaultValue=true;
        }

        PropertyArgs epcea = new PropertyArgs(this, ConfigAppliedTerminateMessageHeightSchemaName, true, value, oldValue, l_isDefaultValue);
        OnChanging(this, epcea );
        m_attributes[ConfigAppliedTerminateMessageHeightSchemaName] = value;

        Manager l_liveTransactionManager = this.TransactionManager;

        try
        {
          if (l_liveTransactionManager != null) {l_liveTransactionManager.BeginTransaction();}

          epcea.Type = ValroTro.Aom.Events.Action.Update;
          OnChanged(this, epcea );
          OnPropertyChanged(ConfigAppliedTerminateMessageHeightSchemaName);

          if (l_liveTransactionManager != null) {l_liveTransactionManager.Commit();}
        }
        catch (Exception e)
        {
          if ( e is AomBusinessRuleViolationException )
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Undo(); }
          }
          else
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Rollback(); }
          }
        
          throw e;
        }
      }
    }
    /// <summary>
    /// Terminate width for settings applied. The first set reads the default as the old value, so
    /// an unparsable default blocks the assignment as well as the read.
    /// </summary>
    [AomXmlAttribute]
    public int ConfigAppliedTerminateMessageWidth
    {
      get
      {
        object o;
        if (m_attributes.TryGetValue(ConfigAppliedTerminateMessageWidthSchemaName, out o))
        {
          return Convert.ToInt32(o);
        }
        else if ( ((AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageWidth",out AomAttribute attr))))
        {
          return Convert.ToInt32(attr.Default);
        }
        throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageWidth' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
      set
      {
        object oldValue;
        bool l_isDefaultValue=false;

        if ((!m_attributes.TryGetValue(ConfigAppliedTerminateMessageWidthSchemaName, out oldValue))
        &&(AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageWidth", out AomAttribute attr)))
        {
          oldValue = Convert.ToInt32(attr.Default);
          l_isDefaultValue=true;
        }

        PropertyArgs epcea = new PropertyArgs(this, ConfigAppliedTerminateMessageWidthSchemaName, true, value, oldValue, l_isDefaultValue);
        OnChanging(this, epcea );
        m_attributes[ConfigAppliedTerminateMessageWidthSchemaName] = value;

        Manager l_liveTransactionManager = this.TransactionManager;

        try
        {
          if (l_liveTransactionManager != null) {l_liveTransactionManager.BeginTransaction();}

          epcea.Type = ValroTro.Aom.Events.Action.Update;
          OnChanged(this, epcea );
          OnPropertyChanged(ConfigAppliedTerminateMessageWidthSchemaName);

          if (l_liveTransactionManager != null) {l_liveTransactionManager.Commit();}
        }
        catch (Exception e)
        {
          if ( e is AomBusinessRuleViolationException )
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Undo(); }
          }
          else
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Rollback(); }
          }
        
          throw e;
        }
      }
    }
    /// <summary>
    /// Start of the IP-address-changed warning group. These properties mirror the settings-applied
    /// ones, each with its own m_attributes key and schema entry.
    /// </summary>
    [AomXmlAttribute]
    public string IPAddressChangedWarningMessageCaption
    {
      get
      {
        object o;
        if (m_attributes.TryGetValue(IPAddressChangedWarningMessageCaptionSchemaName, out o))
        {
          return Convert.ToString(o);
        }
        else if ( ((AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageCaption",out AomAttribute attr))))
        {
          return Convert.ToString(attr.Default);
        }
        throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageCaption' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
      set
      {
        object oldValue;
        bool l_isDefaultValue=false;

        if ((!m_attributes.TryGetValue(IPAddressChangedWarningMessageCaptionSchemaName, out oldValue))
        &&(AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageCaption", out AomAttribute attr)))
        {
          oldValue = Convert.ToString(attr.Default);
          l_isDefaultValue=true;
        }

        PropertyArgs epcea = new PropertyArgs(this, IPAddressChangedWarningMessageCaptionSchemaName, true, value, oldValue, l_isDefaultValue);
        OnChanging(this, epcea );
        m_attributes[IPAddressChangedWarningMessageCaptionSchemaName] = value;

        Manager l_liveTransactionManager = this.TransactionManager;

        try
        {
          if (l_liveTransactionManager != null) {l_liveTransactionManager.BeginTransaction();}

          epcea.Type = ValroTro.Aom.Events.Action.Update;
          OnChanged(this, epcea );
          OnPropertyChanged(IPAddressChangedWarningMessageCaptionSchemaName);

          if (l_liveTransactionManager != null) {l_liveTransactionManager.Commit();}
        }
        catch (Exception e)
        {
          if ( e is AomBusinessRuleViolationException )
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Undo(); }
          }
          else
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Rollback(); }
          }
        
          throw e;
        }
      }
    }
    /// <summary>
    /// Warning body for an IP address change. Assigning null stores null, and the getter then
    /// returns an empty string rather than the schema default.
    /// </summary>
    [AomXmlAttribute]
    public string IPAddressChangedWarningMessageBody
    {
      get
      {
        object o;
        if (m_attributes.TryGetValue(IPAddressChangedWarningMessageBodySchemaName, out o))
        {
          return Convert.ToString(o);
        }
        else if ( ((AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageBody",out AomAttribute attr))))
        {
          return Convert.ToString(attr.Default);
        }
        throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageBody' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
      set
      {
        object oldValue;
        bool l_isDefaultValue=false;

        if ((!m_attributes.TryGetValue(IPAddressChangedWarningMessageBodySchemaName, out oldValue))
        &&(AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageBody", out AomAttribute attr)))
        {
          oldValue = Convert.ToString(attr.Default);
          l_isDefaultValue=true;
        }

        PropertyArgs epcea = new PropertyArgs(this, IPAddressChangedWarningMessageBodySchemaName, true, value, oldValue, l_isDefaultValue);
        OnChanging(this, epcea );
        m_attributes[IPAddressChangedWarningMessageBodySchemaName] = value;

        Manager l_liveTransactionManager = this.TransactionManager;

        try
        {
          if (l_liveTransactionManager != null) {l_liveTransactionManager.BeginTransaction();}

          epcea.Type = ValroTro.Aom.Events.Action.Update;
          OnChanged(this, epcea );
          OnPropertyChanged(IPAddressChangedWarningMessageBodySchemaName);

          if (l_liveTransactionManager != null) {l_liveTransactionManager.Commit();}
        }
        catch (Exception e)
        {
          if ( e is AomBusinessRuleViolationException )
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Undo(); }
          }
          else
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Rollback(); }
          }
        
          throw e;
        }
      }
    }
    /// <summary>
    /// Warning height for an IP address change. The value is stored as given, with no range check,
    /// so zero or negative numbers are kept.
    /// </summary>
    [AomXmlAttribute]
    public int IPAddressChangedWarningMessageHeight
    {
      get
      {
        object o;
        if (m_attributes.TryGetValue(IPAddressChangedWarningMessageHeightSchemaName, out o))
        {
          return Convert.ToInt32(o);
        }
        else if ( ((AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageHeight",out AomAttribute attr))))
        {
          return Convert.ToInt32(attr.Default);
        }
        throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageHeight' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
      set
      {
        object oldValue;
        bool l_isDefaultValue=false;

        if ((!m_attributes.TryGetValue(IPAddressChangedWarningMessageHeightSchemaName, out oldValue))
        &&(AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageHeight", out AomAttribute attr)))
        {
          oldValue = Convert.ToInt32(attr.Default);
          l_isDefaultValue=true;
        }

        PropertyArgs epcea = new PropertyArgs(this, IPAddressChangedWarningMessageHeightSchemaName, true, value, oldValue, l_isDefaultValue);
        OnChanging(this, epcea );
        m_attributes[IPAddressChangedWarningMessageHeightSchemaName] = value;

        Manager l_liveTransactionManager = this.TransactionManager;

        try
        {
          if (l_liveTransactionManager != null) {l_liveTransactionManager.BeginTransaction();}

          epcea.Type = ValroTro.Aom.Events.Action.Update;
          OnChanged(this, epcea );
          OnPropertyChanged(IPAddressChangedWarningMessageHeightSchemaName);

          if (l_liveTransactionManager != null) {l_liveTransactionManager.Commit();}
        }
        catch (Exception e)
        {
          if ( e is AomBusinessRuleViolationException )
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Undo(); }
          }
          else
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Rollback(); }
          }
        
          throw e;
        }
      }
    }
    /// <summary>
    /// Warning width for an IP address change. No range check applies, so any int, including zero,
    /// is stored and returned.
    /// </summary>
    [AomXmlAttribute]
    public int IPAddressChangedWarningMessageWidth
    {
      get
      {
        object o;
        if (m_attributes.TryGetValue(IPAddressChangedWarningMessageWidthSchemaName, out o))
        {
          return Convert.ToInt32(o);
        }
        else if ( ((AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageWidth",out AomAttribute attr))))
        {
          return Convert.ToInt32(attr.Default);
        }
        throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageWidth' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
      set
      {
        object oldValue;
        bool l_isDefaultValue=false;

        if ((!m_attributes.TryGetValue(IPAddressChangedWarningMessageWidthSchemaName, out oldValue))
        &&(AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageWidth", out AomAttribute attr)))
        {
          oldValue = Convert.ToInt32(attr.Default);
          l_isDefaultValue=true;
        }

        PropertyArgs epcea = new PropertyArgs(this, IPAddressChangedWarningMessageWidthSchemaName, true, value, oldValue, l_isDefaultValue);
        OnChanging(this, epcea );
        m_attributes[IPAddressChangedWarningMessageWidthSchemaName] = value;

        Manager l_liveTransactionManager = this.TransactionManager;

        try
        {
          if (l_liveTransactionManager != null) {l_liveTransactionManager.BeginTransaction();}

          epcea.Type = ValroTro.Aom.Events.Action.Update;
          OnChanged(this, epcea );
          OnPropertyChanged(IPAddressChangedWarningMessageWidthSchemaName);

          if (l_liveTransactionManager != null) {l_liveTransactionManager.Commit();}
        }
        catch (Exception e)
        {
          if ( e is AomBusinessRuleViolationException )
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Undo(); }
          }
          else
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Rollback(); }
          }
        
          throw e;
        }
      }
    }
    /// <summary>
    /// Start of the IP-address-changed terminate group. It has the same four fields and the same
    /// fallback to schema defaults.
    /// </summary>
    [AomXmlAttribute]
    public string IPAddressChangedTerminateMessageCaption
    {
      get
      {
        object o;
        if (m_attributes.TryGetValue(IPAddressChangedTerminateMessageCaptionSchemaName, out o))
        {
          return Convert.ToString(o);
        }
        else if ( ((AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageCaption",out AomAttribute attr))))
        {
          return Convert.ToString(attr.Default);
        }
        throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageCaption' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
      set
      {
        object oldValue;
        bool l_isDefaultValue=false;

        if ((!m_attributes.TryGetValue(IPAddressChangedTerminateMessageCaptionSchemaName, out oldValue))
        &&(AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageCaption", out AomAttribute attr)))
        {
          oldValue = Convert.ToString(attr.Default);
          l_isDefaultValue=true;
        }

        PropertyArgs epcea = new PropertyArgs(this, IPAddressChangedTerminateMessageCaptionSchemaName, true, value, oldValue, l_isDefaultValue);
        OnChanging(this, epcea );
        m_attributes[IPAddressChangedTerminateMessageCaptionSchemaName] = value;

        Manager l_liveTransactionManager = this.TransactionManager;

        try
        {
          if (l_liveTransactionManager != null) {l_liveTransactionManager.BeginTransaction();}

          epcea.Type = ValroTro.Aom.Events.Action.Update;
          OnChanged(this, epcea );
          OnPropertyChanged(IPAddressChangedTerminateMessageCaptionSchemaName);

          if (l_liveTransactionManager != null) {l_liveTransactionManager.Commit();}
        }
        catch (Exception e)
        {
          if ( e is AomBusinessRuleViolationException )
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Undo(); }
          }
          else
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Rollback(); }
          }
        
          throw e;
        }
      }
    }
    /// <summary>
    /// Terminate body for an IP address change. Once any value has been set, the schema default is
    /// no longer consulted for this property.
    /// </summary>
    [AomXmlAttribute]
    public string IPAddressChangedTerminateMessageBody
    {
      get
      {
        object o;
        if (m_attributes.TryGetValue(IPAddressChangedTerminateMessageBodySchemaName, out o))
        {
          return Convert.ToString(o);
        }
        else if ( ((AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageBody",out AomAttribute attr))))
        {
          return Convert.ToString(attr.Default);
        }
        throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageBody' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
      set
      {
        object oldValue;
        bool l_isDefaultValue=false;

        if ((!m_attributes.TryGetValue(IPAddressChangedTerminateMessageBodySchemaName, out oldValue))
        &&(AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageBody", out AomAttribute attr)))
        {
          oldValue = Convert.ToString(attr.Default);
          l_isDefaultValue=true;
        }

        PropertyArgs epcea = new PropertyArgs(this, IPAddressChangedTerminateMessageBodySchemaName, true, value, oldValue, l_isDefaultValue);
        OnChanging(this, epcea );
        m_attributes[IPAddressChangedTerminateMessageBodySchemaName] = value;

        Manager l_liveTransactionManager = this.TransactionManager;

        try
        {
          if (l_liveTransactionManager != null) {l_liveTransactionManager.BeginTransaction();}

          epcea.Type = ValroTro.Aom.Events.Action.Update;
          OnChanged(this, epcea );
          OnPropertyChanged(IPAddressChangedTerminateMessageBodySchemaName);

          if (l_liveTransactionManager != null) {l_liveTransactionManager.Commit();}
        }
        catch (Exception e)
        {
          if ( e is AomBusinessRuleViolationException )
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Undo(); }
          }
          else
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Rollback(); }
          }
        
          throw e;
        }
      }
    }
    /// <summary>
    /// Terminate height for an IP address change. A stored null reads as 0, not as the schema
    /// default.
    /// </summary>
    [AomXmlAttribute]
    public int IPAddressChangedTerminateMessageHeight
    {
      get
      {
        object o;
        if (m_attributes.TryGetValue(IPAddressChangedTerminateMessageHeightSchemaName, out o))
        {
          return Convert.ToInt32(o);
        }
        else if ( ((AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageHeight",out AomAttribute attr))))
        {
          return Convert.ToInt32(attr.Default);
        }
        throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageHeight' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
      set
      {
        object oldValue;
        bool l_isDefaultValue=false;

        if ((!m_attributes.TryGetValue(IPAddressChangedTerminateMessageHeightSchemaName, out oldValue))
        &&(AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageHeight", out AomAttribute attr)))
        {
          oldValue = Convert.ToInt32(attr.Default);
          l_isDefaultValue=true;
        }

        PropertyArgs epcea = new PropertyArgs(this, IPAddressChangedTerminateMessageHeightSchemaName, true, value, oldValue, l_isDefaultValue);
        OnChanging(this, epcea );
        m_attributes[IPAddressChangedTerminateMessageHeightSchemaName] = value;

        Manager l_liveTransactionManager = this.TransactionManager;

        try
        {
          if (l_liveTransactionManager != null) {l_liveTransactionManager.BeginTransaction();}

          epcea.Type = ValroTro.Aom.Events.Action.Update;
          OnChanged(this, epcea );
          OnPropertyChanged(IPAddressChangedTerminateMessageHeightSchemaName);

          if (l_liveTransactionManager != null) {l_liveTransactionManager.Commit();}
        }
        catch (Exception e)
        {
          if ( e is AomBusinessRuleViolationException )
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Undo(); }
          }
          else
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Rollback(); }
          }
        
          throw e;
        }
      }
    }
    /// <summary>
    /// Terminate width for an IP address change. It is read with Convert.ToInt32, so a stored long
    /// outside the int range would throw OverflowException on read.
    /// </summary>
    [AomXmlAttribute]
    public int IPAddressChangedTerminateMessageWidth
    {
      get
      {
        object o;
        if (m_attributes.TryGetValue(IPAddressChangedTerminateMessageWidthSchemaName, out o))
        {
          return Convert.ToInt32(o);
        }
        else if ( ((AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageWidth",out AomAttribute attr))))
        {
          return Convert.ToInt32(attr.Default);
        }
        throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageWidth' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
      set
      {
        object oldValue;
        bool l_isDefaultValue=false;

        if ((!m_attributes.TryGetValue(IPAddressChangedTerminateMessageWidthSchemaName, out oldValue))
        &&(AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageWidth", out AomAttribute attr)))
        {
          oldValue = Convert.ToInt32(attr.Default);
          l_isDefaultValue=true;
        }

        PropertyArgs epcea = new PropertyArgs(this, IPAddressChangedTerminateMessageWidthSchemaName, true, value, oldValue, l_isDefaultValue);
        OnChanging(this, epcea );
        m_attributes[IPAddressChangedTerminateMessageWidthSchemaName] = value;

        Manager l_liveTransactionManager = this.TransactionManager;

        try
        {
          if (l_liveTransactionManager != null) {l_liveTransactionManager.BeginTransaction();}

          epcea.Type = ValroTro.Aom.Events.Action.Update;
          OnChanged(this, epcea );
          OnPropertyChanged(IPAddressChangedTerminateMessageWidthSchemaName);

          if (l_liveTransactionManager != null) {l_liveTransactionManager.Commit();}
        }
        catch (Exception e)
        {
          if ( e is AomBusinessRuleViolationException )
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Undo(); }
          }
          else
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Rollback(); }
          }
        
          throw e;
        }
      }
    }
    /// <summary>
    /// Start of the connecting-device-changed warning group, the third copy of the same caption,
    /// body, height and width pattern.
    /// </summary>
    [AomXmlAttribute]
    public string ConnectingDeviceChangedWarningMessageCaption
    {
      get
      {
        object o;
        if (m_attributes.TryGetValue(ConnectingDeviceChangedWarningMessageCaptionSchemaName, out o))
        {
          return Convert.ToString(o);
        }
        else if ( ((AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageCaption",out AomAttribute attr))))
        {
          return Convert.ToString(attr.Default);
        }
        throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageCaption' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
      set
      {
        object oldValue;
        bool l_isDefaultValue=false;

        if ((!m_attributes.TryGetValue(ConnectingDeviceChangedWarningMessageCaptionSchemaName, out oldValue))
        &&(AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageCaption", out AomAttribute attr)))
        {
          oldValue = Convert.ToString(attr.Default);
          l_isDefaultValue=true;
        }

        PropertyArgs epcea = new PropertyArgs(this, ConnectingDeviceChangedWarningMessageCaptionSchemaName, true, value, oldValue, l_isDefaultValue);
        OnChanging(this, epcea );
        m_attributes[ConnectingDeviceChangedWarningMessageCaptionSchemaName] = value;

        Manager l_liveTransactionManager = this.TransactionManager;

        try
        {
          if (l_liveTransactionManager != null) {l_liveTransactionManager.BeginTransaction();}

          epcea.Type = ValroTro.Aom.Events.Action.Update;
          OnChanged(this, epcea );
          OnPropertyChanged(ConnectingDeviceChangedWarningMessageCaptionSchemaName);

          if (l_liveTransactionManager != null) {l_liveTransactionManager.Commit();}
        }
        catch (Exception e)
        {
          if ( e is AomBusinessRuleViolationException )
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Undo(); }
          }
          else
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Rollback(); }
          }
        
          throw e;
        }
      }
    }
    /// <summary>
    /// Warning body for a connecting device change. It keeps the same null-to-empty-string
    /// behaviour on read.
    /// </summary>
    [AomXmlAttribute]
    public string ConnectingDeviceChangedWarningMessageBody
    {
      get
      {
        object o;
        if (m_attributes.TryGetValue(ConnectingDeviceChangedWarningMessageBodySchemaName, out o))
        {
          return Convert.ToString(o);
        }
        else if ( ((AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageBody",out AomAttribute attr))))
        {
          return Convert.ToString(attr.Default);
        }
        throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageBody' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
      set
      {
        object oldValue;
        bool l_isDefaultValue=false;

        if ((!m_attributes.TryGetValue(ConnectingDeviceChangedWarningMessageBodySchemaName, out oldValue))
        &&(AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageBody", out AomAttribute attr)))
        {
          oldValue = Convert.ToString(attr.Default);
          l_isDefaultValue=true;
        }

        PropertyArgs epcea = new PropertyArgs(this, ConnectingDeviceChangedWarningMessageBodySchemaName, true, value, oldValue, l_isDefaultValue);
        OnChanging(this, epcea );
        m_attributes[ConnectingDeviceChangedWarningMessageBodySchemaName] = value;

        Manager l_liveTransactionManager = this.TransactionManager;

        try
        {
          if (l_liveTransactionManager != null) {l_liveTransactionManager.BeginTransaction();}

          epcea.Type = ValroTro.Aom.Events.Action.Update;
          OnChanged(this, epcea );
          OnPropertyChanged(ConnectingDeviceChangedWarningMessageBodySchemaName);

          if (l_liveTransactionManager != null) {l_liveTransactionManager.Commit();}
        }
        catch (Exception e)
        {
          if ( e is AomBusinessRuleViolationException )
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Undo(); }
          }
          else
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Rollback(); }
          }
        
          throw e;
        }
      }
    }
    /// <summary>
    /// Warning height for a connecting device change. Until it is set, the event args flag the old
    /// value as the schema default.
    /// </summary>
    [AomXmlAttribute]
    public int ConnectingDeviceChangedWarningMessageHeight
    {
      get
      {
        object o;
        if (m_attributes.TryGetValue(ConnectingDeviceChangedWarningMessageHeightSchemaName, out o))
        {
          return Convert.ToInt32(o);
        }
        else if ( ((AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageHeight",out AomAttribute attr))))
        {
          return Convert.ToInt32(attr.Default);
        }
        throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageHeight' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
      set
      {
        object oldValue;
        bool l_isDefaultValue=false;

        if ((!m_attributes.TryGetValue(ConnectingDeviceChangedWarningMessageHeightSchemaName, out oldValue))
        &&(AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageHeight", out AomAttribute attr)))
        {
          oldValue = Convert.ToInt32(attr.Default);
          l_isDefaultValue=true;
        }

        PropertyArgs epcea = new PropertyArgs(this, ConnectingDeviceChangedWarningMessageHeightSchemaName, true, value, oldValue, l_isDefaultValue);
        OnChanging(this, epcea );
        m_attributes[ConnectingDeviceChangedWarningMessageHeightSchemaName] = value;

        Manager l_liveTransactionManager = this.TransactionManager;

        try
        {
          if (l_liveTransactionManager != null) {l_liveTransactionManager.BeginTransaction();}

          epcea.Type = ValroTro.Aom.Events.Action.Update;
          OnChanged(this, epcea );
          OnPropertyChanged(ConnectingDeviceChangedWarningMessageHeightSchemaName);

          if (l_liveTransactionManager != null) {l_liveTransactionManager.Commit();}
        }
        catch (Exception e)
        {
          if ( e is AomBusinessRuleViolationException )
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Undo(); }
          }
          else
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Rollback(); }
          }
        
          throw e;
        }
      }
    }
    /// <summary>
    /// Warning width for a connecting device change. There is no equality check, so setting the
    /// same width again still raises OnChanging and OnChanged.
    /// </summary>
    [AomXmlAttribute]
    public int ConnectingDeviceChangedWarningMessageWidth
    {
      get
      {
        object o;
        if (m_attributes.TryGetValue(ConnectingDeviceChangedWarningMessageWidthSchemaName, out o))
        {
          return Convert.ToInt32(o);
        }
        else if ( ((AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageWidth",out AomAttribute attr))))
        {
          return Convert.ToInt32(attr.Default);
        }
        throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageWidth' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
      set
      {
        object oldValue;
        bool l_isDefaultValue=false;

        if ((!m_attributes.TryGetValue(ConnectingDeviceChangedWarningMessageWidthSchemaName, out oldValue))
        &&(AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageWidth", out AomAttribute attr)))
        {
          oldValue = Convert.ToInt32(attr.Default);
          l_isDefaultValue=true;
        }

        PropertyArgs epcea = new PropertyArgs(this, ConnectingDeviceChangedWarningMessageWidthSchemaName, true, value, oldValue, l_isDefaultValue);
        OnChanging(this, epcea );
        m_attributes[ConnectingDeviceChangedWarningMessageWidthSchemaName] = value;

        Manager l_liveTransactionManager = this.TransactionManager;

        try
        {
          if (l_liveTransactionManager != null) {l_liveTransactionManager.BeginTransaction();}

          epcea.Type = ValroTro.Aom.Events.Action.Update;
          OnChanged(this, epcea );
          OnPropertyChanged(ConnectingDeviceChangedWarningMessageWidthSchemaName);

          if (l_liveTransactionManager != null) {l_liveTransactionManager.Commit();}
        }
        catch (Exception e)
        {
          if ( e is AomBusinessRuleViolationException )
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Undo(); }
          }
          else
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Rollback(); }
          }
        
          throw e;
        }
      }
    }
    /// <summary>
    /// Start of the connecting-device-changed terminate group, the last of the six message groups.
    /// </summary>
    [AomXmlAttribute]
    public string ConnectingDeviceChangedTerminateMessageCaption
    {
      get
      {
        object o;
        if (m_attributes.TryGetValue(ConnectingDeviceChangedTerminateMessageCaptionSchemaName, out o))
        {
          return Convert.ToString(o);
        }
        else if ( ((AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageCaption",out AomAttribute attr))))
        {
          return Convert.ToString(attr.Default);
        }
        throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageCaption' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
      set
      {
        object oldValue;
        bool l_isDefaultValue=false;

        if ((!m_attributes.TryGetValue(ConnectingDeviceChangedTerminateMessageCaptionSchemaName, out oldValue))
        &&(AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageCaption", out AomAttribute attr)))
        {
          oldValue = Convert.ToString(attr.Default);
          l_isDefaultValue=true;
        }

        PropertyArgs epcea = new PropertyArgs(this, ConnectingDeviceChangedTerminateMessageCaptionSchemaName, true, value, oldValue, l_isDefaultValue);
        OnChanging(this, epcea );
        m_attributes[ConnectingDeviceChangedTerminateMessageCaptionSchemaName] = value;

        Manager l_liveTransactionManager = this.TransactionManager;

        try
        {
          if (l_liveTransactionManager != null) {l_liveTransactionManager.BeginTransaction();}

          epcea.Type = ValroTro.Aom.Events.Action.Update;
          OnChanged(this, epcea );
          OnPropertyChanged(ConnectingDeviceChangedTerminateMessageCaptionSchemaName);

          if (l_liveTransactionManager != null) {l_liveTransactionManager.Commit();}
        }
        catch (Exception e)
        {
          if ( e is AomBusinessRuleViolationException )
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Undo(); }
          }
          else
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Rollback(); }
          }
        
          throw e;
        }
      }
    }
    /// <summary>
    /// Terminate body for a connecting device change. A business-rule violation raised by a handler
    /// leads to Undo, and any other exception leads to Rollback.
    /// </summary>
    [AomXmlAttribute]
    public string ConnectingDeviceChangedTerminateMessageBody
    {
      get
      {
        object o;
        if (m_attributes.TryGetValue(ConnectingDeviceChangedTerminateMessageBodySchemaName, out o))
        {
          return Convert.ToString(o);
        }
        else if ( ((AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageBody",out AomAttribute attr))))
        {
          return Convert.ToString(attr.Default);
        }
        throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageBody' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
      set
      {
        object oldValue;
        bool l_isDefaultValue=false;

        if ((!m_attributes.TryGetValue(ConnectingDeviceChangedTerminateMessageBodySchemaName, out oldValue))
        &&(AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageBody", out AomAttribute attr)))
        {
          oldValue = Convert.ToString(attr.Default);
          l_isDefaultValue=true;
        }

        PropertyArgs epcea = new PropertyArgs(this, ConnectingDeviceChangedTerminateMessageBodySchemaName, true, value, oldValue, l_isDefaultValue);
        OnChanging(this, epcea );
        m_attributes[ConnectingDeviceChangedTerminateMessageBodySchemaName] = value;

        Manager l_liveTransactionManager = this.TransactionManager;

        try
        {
          if (l_liveTransactionManager != null) {l_liveTransactionManager.BeginTransaction();}

          epcea.Type = ValroTro.Aom.Events.Action.Update;
          OnChanged(this, epcea );
          OnPropertyChanged(ConnectingDeviceChangedTerminateMessageBodySchemaName);

          if (l_liveTransactionManager != null) {l_liveTransactionManager.Commit();}
        }
        catch (Exception e)
        {
          if ( e is AomBusinessRuleViolationException )
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Undo(); }
          }
          else
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Rollback(); }
          }
        
          throw e;
        }
      }
    }
    /// <summary>
    /// Terminate height for a connecting device change. No range check applies, so any int is
    /// stored.
    /// </summary>
    [AomXmlAttribute]
    public int ConnectingDeviceChangedTerminateMessageHeight
    {
      get
      {
        object o;
        if (m_attributes.TryGetValue(ConnectingDeviceChangedTerminateMessageHeightSchemaName, out o))
        {
          return Convert.ToInt32(o);
        }
        else if ( ((AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageHeight",out AomAttribute attr))))
        {
          return Convert.ToInt32(attr.Default);
        }
        throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageHeight' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
      set
      {
        object oldValue;
        bool l_isDefaultValue=false;

        if ((!m_attributes.TryGetValue(ConnectingDeviceChangedTerminateMessageHeightSchemaName, out oldValue))
        &&(AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageHeight", out AomAttribute attr)))
        {
          oldValue = Convert.ToInt32(attr.Default);
          l_isDefaultValue=true;
        }

        PropertyArgs epcea = new PropertyArgs(this, ConnectingDeviceChangedTerminateMessageHeightSchemaName, true, value, oldValue, l_isDefaultValue);
        OnChanging(this, epcea );
        m_attributes[ConnectingDeviceChangedTerminateMessageHeightSchemaName] = value;

        Manager l_liveTransactionManager = this.TransactionManager;

        try
        {
          if (l_liveTransactionManager != null) {l_liveTransactionManager.BeginTransaction();}

          epcea.Type = ValroTro.Aom.Events.Action.Update;
          OnChanged(this, epcea );
          OnPropertyChanged(ConnectingDeviceChangedTerminateMessageHeightSchemaName);

          if (l_liveTransactionManager != null) {l_liveTransactionManager.Commit();}
        }
        catch (Exception e)
        {
          if ( e is AomBusinessRuleViolationException )
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Undo(); }
          }
          else
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Rollback(); }
          }
        
          throw e;
        }
      }
    }
    /// <summary>
    /// Terminate width for a connecting device change. A stored null reads as 0, and a default
    /// given as text is parsed on every read.
    /// </summary>
    [AomXmlAttribute]
    public int ConnectingDeviceChangedTerminateMessageWidth
    {
      get
      {
        object o;
        if (m_attributes.TryGetValue(ConnectingDeviceChangedTerminateMessageWidthSchemaName, out o))
        {
          return Convert.ToInt32(o);
        }
        else if ( ((AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageWidth",out AomAttribute attr))))
        {
          return Convert.ToInt32(attr.Default);
        }
        throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageWidth' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
      set
      {
        object oldValue;
        bool l_isDefaultValue=false;

        if ((!m_attributes.TryGetValue(ConnectingDeviceChangedTerminateMessageWidthSchemaName, out oldValue))
        &&(AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageWidth", out AomAttribute attr)))
        {
          oldValue = Convert.ToInt32(attr.Default);
          l_isDefaultValue=true;
        }

        PropertyArgs epcea = new PropertyArgs(this, ConnectingDeviceChangedTerminateMessageWidthSchemaName, true, value, oldValue, l_isDefaultValue);
        OnChanging(this, epcea );
        m_attributes[ConnectingDeviceChangedTerminateMessageWidthSchemaName] = value;

        Manager l_liveTransactionManager = this.TransactionManager;

        try
        {
          if (l_liveTransactionManager != null) {l_liveTransactionManager.BeginTransaction();}

          epcea.Type = ValroTro.Aom.Events.Action.Update;
          OnChanged(this, epcea );
          OnPropertyChanged(ConnectingDeviceChangedTerminateMessageWidthSchemaName);

          if (l_liveTransactionManager != null) {l_liveTransactionManager.Commit();}
        }
        catch (Exception e)
        {
          if ( e is AomBusinessRuleViolationException )
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Undo(); }
          }
          else
          {
            if ( l_liveTransactionManager != null ) { l_liveTransactionManager.Rollback(); }
          }
        
          throw e;
        }
      }
    }
    //end-public

    //public insertMethodsEtcHere
    public override string ToString()
    {
      // Returns whatever the base class's Xml property gives, so string formatting and logging
      // show that serialized content rather than a short label.
      return this.Xml;
    }
    //end-public
  }
}
