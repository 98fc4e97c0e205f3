/*
 * Holds one configuration record made of seventeen boolean switches, one file-extension filtering
 * scope and two child dictionaries. Each value lives in the AomObject base stores m_attributes,
 * m_enums and m_objects, keyed by the short schema-name constants declared below. A value that was
 * never written is absent from its store, and reads then fall back to the default kept in
 * AMSchema.Definition.Static under "AM.DefaultRules." plus that name. Every setter runs
 * OnChanging, writes the store, then raises OnChanged and OnPropertyChanged and commits inside a
 * transaction, calling Undo or Rollback before rethrowing on failure. Instances come from
 * ManufactureInstance, which can hand construction to a configured subclass and calls Reset on
 * what it returns.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Events;
using ValroTro.Aom.Serialization.Attributes;
using Common.Auditing;
using System.DirectoryServices.AccountManagement;
using Action = ValroTro.Aom.Events.Action;
using Transactions = ValroTro.Aom.Transactions;


namespace Brisafen.AM
{
  /// <summary>
  /// The XML class name, AomSchemaClassName, AomStaticSchemaClassName and the prefix of every
  /// static-schema key in this class all spell "AM.DefaultRules". Renaming one of them means
  /// changing all of them together, or the default lookups below stop finding their entries.
  /// </summary>
  [Serializable]
  [AomXmlClass(FullyQualifiedName="AM.DefaultRules")]
  public class DefaultRules : AomObject
  {
    /// <summary>
    /// Assembly holding a subclass to manufacture instead of this class, if any
    /// </summary>
    public static Assembly SubClassAssembly;

    /// <summary>
    /// Full name of a subclass to manufacture instead of this class, if any
    /// </summary>
    public static string SubClassName;

    #region Constructors

    /// <summary>
    /// Protected constructor for the class
    /// </summary>
    protected DefaultRules()
      : base()
    {
    }
    
    
    /// <summary>
    /// Manufacture an instance of this class with the correct type (see TypeNameReflection)
    /// </summary>
    /// <remarks>
    /// Manufacturing objects through this method ensures that the correct constructors are called
    /// </remarks>
    public static DefaultRules ManufactureInstance()
    {
      // Stays null when the reflected factory returns an object that is not a DefaultRules,
      // because the result is cast with as. The null check further down therefore covers both a
      // null return and a wrong type.
      DefaultRules obj = null;
         
      // Redirection needs both static fields set and a non-empty name. Example: SubClassAssembly
      // set but SubClassName equal to "" fails the Length test, so the base class is built with
      // new DefaultRules() instead.
      if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
      {
        // The name is looked up inside the given assembly, so it has to be the subclass's full
        // type name. The next call then runs a member of that type named ManufactureInstance.
        Type type = SubClassAssembly.GetType(SubClassName);
        
        // No target object and no arguments are passed, so the member is reached as a static,
        // parameterless method. Its result is cast with as, so a return value of any unrelated
        // type becomes null here rather than throwing a cast exception.
        obj = type.InvokeMember("ManufactureInstance",
                                BindingFlags.InvokeMethod,
                                null,
                                null,
                                null) as DefaultRules;
      }
      else
      {
        // The constructor is protected, so apart from subclasses this factory is the only place
        // that can create a plain DefaultRules.
        obj = new DefaultRules();
      }
      
      // Guards against a null or wrongly typed subclass result, so a caller never gets null back
      // from this factory.
      if (obj == null)
      {
        throw new AomApplicationException("ERROR: Failed to create an instance of class DefaultRules");
      }  

      // Reset runs on every object this method returns, including one already produced by a
      // subclass's own factory. A subclass factory that also calls Reset therefore has it called
      // twice.
      obj.Reset();
      return obj;
    }
    
    #endregion
    
    #region Schema Properties
    
    /// <summary>
    /// The fully qualifed schema class name that represents this AomObject, if applicable
    /// </summary>
    [Category("Aom Schema Definition")]
    public override string AomSchemaClassName
    {
      // Returns the same text as AomStaticSchemaClassName and the AomXmlClass name, and matches
      // the prefix used for the static-schema default keys.
      get
      {
        return("AM.DefaultRules");
      }
    }
    
    /// <summary>
    /// The definition of the schema class that represents this AomObject, if applicable
    /// </summary>
    [Category("Aom Schema Definition")]
    public override Definition AomSchemaDefinition
    {
      get
      {
        // All instances share the one AMSchema.Definition. The getters below read its Static part
        // whenever a value has not been stored on this object.
        return(AMSchema.Definition);
      }
    }
    #endregion
    
    #region Static String Constants
  
    /// <summary>
    /// &lt;value>Defines the string constant that represents the name of the attribute TrustedOwnershipChecking&lt;/value>
    /// </summary>
    public const string TrustedOwnershipCheckingSchemaName   = "TrustedOwnershipChecking";
    /// <summary>
    /// &lt;value>Defines the string constant that represents the name of the attribute ChangeFileOwnershipOnOverwriteOrRename&lt;/value>
    /// </summary>
    public const string ChangeFileOwnershipOnOverwriteOrRenameSchemaName   = "ChangeFileOwnershipOnOverwriteOrRename";
    /// <summary>
    /// &lt;value>Defines the string constant that represents the name of the attribute LocalDrivesAccessible&lt;/value>
    /// </summary>
    public const string LocalDrivesAccessibleSchemaName   = "LocalDrivesAccessible";
    /// <summary>
    /// &lt;value>Defines the string constant that represents the name of the attribute IgnoreRestrictionsDuringLogon&lt;/value>
    /// </summary>
    public const string IgnoreRestrictionsDuringLogonSchemaName   = "IgnoreRestrictionsDuringLogon";
    /// <summary>
    /// &lt;value>Defines the string constant that represents the name of the attribute AllowCMDForBatchFiles&lt;/value>
    /// </summary>
    public const string AllowCMDForBatchFilesSchemaName   = "AllowCMDForBatchFiles";
    /// <summary>
    /// &lt;value>Defines the string constant that represents the name of the attribute ExtractSelfExtractingZIPFiles&lt;/value>
    /// </summary>
    public const string ExtractSelfExtractingZIPFilesSchemaName   = "ExtractSelfExtractingZIPFiles";
    /// <summary>
    /// &lt;value>Defines the string constant that represents the name of the attribute ValidateSystemProcesses&lt;/value>
    /// </summary>
    public const string ValidateSystemProcessesSchemaName   = "ValidateSystemProcesses";
    /// <summary>
    /// &lt;value>Defines the string constant that represents the name of the attribute ValidateMSI&lt;/value>
    /// </summary>
    public const string ValidateMSISchemaName   = "ValidateMSI";
    /// <summary>
    /// &lt;value>Defines the string constant that represents the name of the attribute ValidateWSH&lt;/value>
    /// </summary>
    public const string ValidateWSHSchemaName   = "ValidateWSH";
    /// <summary>
    /// &lt;value>Defines the string constant that represents the name of the attribute ValidateREG&lt;/value>
    /// </summary>
    public const string ValidateREGSchemaName   = "ValidateREG";
    /// <summary>
    /// &lt;value>Defines the string constant that represents the name of the attribute DoExtensionFiltering&lt;/value>
    /// </summary>
    public const string DoExtensionFilteringSchemaName   = "DoExtensionFiltering";
    /// <summary>
    /// &lt;value>Defines the string constant that represents the name of the attribute TrustedAppsCheckAllDeniedRequests&lt;/value>
    /// </summary>
    public const string TrustedAppsCheckAllDeniedRequestsSchemaName   = "TrustedAppsCheckAllDeniedRequests";
    /// <summary>
    /// &lt;value>Defines the string constant that represents the name of the attribute ApplicationAccessEnabled&lt;/value>
    /// </summary>
    public const string ApplicationAccessEnabledSchemaName   = "ApplicationAccessEnabled";
    /// <summary>
    /// &lt;value>Defines the string constant that represents the name of the attribute ANACEnabled&lt;/value>
    /// </summary>
    public const string ANACEnabledSchemaName   = "ANACEnabled";
    /// <summary>
    /// &lt;value>Defines the string constant that represents the name of the attribute URMEnabled&lt;/value>
    /// </summary>
    public const string URMEnabledSchemaName   = "URMEnabled";
    /// <summary>
    /// &lt;value>Defines the string constant that represents the name of the attribute IgnoreRestrictionsDuringActiveSetup&lt;/value>
    /// </summary>
    public const string IgnoreRestrictionsDuringActiveSetupSchemaName   = "IgnoreRestrictionsDuringActiveSetup";
    /// <summary>
    /// &lt;value>Defines the string constant that represents the name of the attribute ProhibitFilesOnRemovableMedia&lt;/value>
    /// </summary>
    public const string ProhibitFilesOnRemovableMediaSchemaName   = "ProhibitFilesOnRemovableMedia";
    /// <summary>
    /// &lt;value>Defines the string constant that represents the name of the enum ExtensionFilteringScope&lt;/value>
    /// </summary>
    public const string ExtensionFilteringScopeSchemaName   = "ExtensionFilteringScope";
    /// <summary>
    /// &lt;value>Defines the string constant that represents the name of the object TrustedOwners&lt;/value>
    /// </summary>
    public const string TrustedOwnersSchemaName   = "TrustedOwners";
    /// <summary>
    /// &lt;value>Defines the string constant that represents the name of the object FileExtensions&lt;/value>
    /// </summary>
    public const string FileExtensionsSchemaName   = "FileExtensions";
    /// <summary>
    /// &lt;value>Defines the string constant that represents the static schema class for this class&lt;/value>
    /// </summary>
    public static string AomStaticSchemaClassName   = "AM.DefaultRules";
  
    #endregion
    
    #region AomObject Standard Properties
   
    /// <summary>
    /// &lt;value>TrustedOwnershipChecking property&lt;/value>
    /// </summary>
    [AomXmlAttribute]
    public bool TrustedOwnershipChecking
    {
      // A read never writes m_attributes, so a switch that was never assigned stays absent from
      // the store and keeps reporting whatever the schema default is.
      get
      {
        object theValue;
        // The store key is the short name "TrustedOwnershipChecking", while the schema lookup
        // below uses the qualified key; the two must not be swapped.
        if (m_attributes.TryGetValue(TrustedOwnershipCheckingSchemaName, out theValue))
        {
          // Convert.ToBoolean passes a stored bool through unchanged, parses a string such as
          // "True" or "false" without regard to case, and turns any non-zero number into true.
          return(Convert.ToBoolean(theValue));
        }
        else
        {
                  AomAttribute aomAttribute;
        // Fallback path: the static schema keeps defaults under class name plus attribute name.
        // Here the key is "AM.DefaultRules.TrustedOwnershipChecking".
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.TrustedOwnershipChecking", out aomAttribute))
        {
          // The schema default goes through the same Convert.ToBoolean rules as a stored value.
          return(Convert.ToBoolean(aomAttribute.Default));
        }
        // Reached only when the value is neither stored on this object nor present in the static
        // schema, so the getter has no value at all to return.
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.TrustedOwnershipChecking' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
        }
      }
      // The setter has no equality check, so assigning the current value still stores it and
      // raises every notification. It also does not touch the TrustedOwners dictionary further
      // down.
      set
      {
        //Get the old property value
        object oldPropertyValue = null;
        // True only when nothing was stored and the schema supplied the old value. Listeners can
        // use it to tell an inherited default apart from an explicit earlier setting.
        bool oldValueIsDefault = false;
        AomAttribute aomAttribute;
        // The && short-circuits, so the schema is consulted only when the store has no entry. If
        // both lookups fail, oldPropertyValue stays null and oldValueIsDefault stays false; unlike
        // the getter, the setter does not throw in that case.
        if (!(m_attributes.TryGetValue(TrustedOwnershipCheckingSchemaName, out oldPropertyValue)) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.TrustedOwnershipChecking", out aomAttribute))
        {
          // Example: on a fresh object whose schema default is false, the first assignment reports
          // oldPropertyValue false with oldValueIsDefault true. A second assignment then finds the
          // stored value and skips this branch.
          oldPropertyValue = Convert.ToBoolean(aomAttribute.Default);
          oldValueIsDefault = true;
        }        

        //Create a property changed event
        PropertyArgs propertyChangedEvent = new PropertyArgs(this, TrustedOwnershipCheckingSchemaName, true, value, oldPropertyValue, oldValueIsDefault);
      
        // OnChanging runs before the write and outside the try. If it throws, the store is
        // untouched and no transaction is opened. Handlers receive the event before its Type is
        // set to Action.Modified.
        OnChanging(this, propertyChangedEvent);
        // From this point the store already holds the new value, including while OnChanged runs.
        // This setter never writes the old value back; if anything restores it on failure, that is
        // Undo or Rollback.
        m_attributes[TrustedOwnershipCheckingSchemaName] = value;
        
        // Try to commit the transaction                
        Transactions.Manager tm = TransactionManager;
        
        // The manager is read once into tm, so the same instance begins, commits, undoes or rolls
        // back this one change.
        try
        {
          //Wrap our event in a transaction
          if (tm != null)
          {
            // The transaction opens after the store write, so it wraps only the OnChanged and
            // OnPropertyChanged notifications and the commit.
            tm.BeginTransaction();
          }
          
          {
            // Type is set just before OnChanged, on the same event object that OnChanging already
            // received.
            propertyChangedEvent.Type = Action.Modified;
            OnChanged(this, propertyChangedEvent);
          }

          // OnPropertyChanged receives the short schema name, the same key used in m_attributes.
          OnPropertyChanged(TrustedOwnershipCheckingSchemaName);

          // Without a manager the notifications still run, but nothing is committed, undone or
          // rolled back.
          if (tm != null)
          {
            // Commit sits inside the try, so an exception from Commit itself also reaches the
            // catch below and leads to Rollback, unless it is a business-rule violation.
            tm.Commit();
          }
        }
        catch (Exception e)
        {
          // A business-rule violation leads to Undo, and any other exception leads to Rollback. In
          // both cases the caught exception is thrown again to the caller.
          if (e is AomBusinessRuleViolationException)
          {
            if (tm != null)
            {
              tm.Undo();
            }
          }
          else
          {
            if (tm != null)
            {
              tm.Rollback();
            }
          }
          // The same exception object is rethrown, so callers can still catch
          // AomBusinessRuleViolationException by its type.
          throw e;
        }
      }
    }
     
    /// <summary>
    /// &lt;value>ChangeFileOwnershipOnOverwriteOrRename property&lt;/value>
    /// </summary>
    [AomXmlAttribute]
    public bool ChangeFileOwnershipOnOverwriteOrRename
    {
      get
      {
        object theValue;
        // Same order as TrustedOwnershipChecking: a value stored under the short name wins, and
        // otherwise the qualified static-schema default is used.
        if (m_attributes.TryGetValue(ChangeFileOwnershipOnOverwriteOrRenameSchemaName, out theValue))
        {
          return(Convert.ToBoolean(theValue));
        }
        else
        {
                  AomAttribute aomAttribute;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ChangeFileOwnershipOnOverwriteOrRename", out aomAttribute))
        {
          return(Convert.ToBoolean(aomAttribute.Default));
        }
        // Thrown only for a key missing from both the store and the static schema. The setter for
        // this switch tolerates the same situation and continues.
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.ChangeFileOwnershipOnOverwriteOrRename' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
        }
      }
      set
      {
        //Get the old property value
        object oldPropertyValue = null;
        bool oldValueIsDefault = false;
        AomAttribute aomAttribute;
        // An explicitly stored false is reported as the old value with oldValueIsDefault left
        // false, because the schema branch is skipped whenever the store has an entry.
        if (!(m_attributes.TryGetValue(ChangeFileOwnershipOnOverwriteOrRenameSchemaName, out oldPropertyValue)) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ChangeFileOwnershipOnOverwriteOrRename", out aomAttribute))
        {
          oldPropertyValue = Convert.ToBoolean(aomAttribute.Default);
          oldValueIsDefault = true;
        }        

        //Create a property changed event
        PropertyArgs propertyChangedEvent = new PropertyArgs(this, ChangeFileOwnershipOnOverwriteOrRenameSchemaName, true, value, oldPropertyValue, oldValueIsDefault);
      
        // A handler that throws here stops the assignment before the new value is stored.
        OnChanging(this, propertyChangedEvent);
        // The boolean is stored boxed under the short name; the getter reads it back through
        // Convert.ToBoolean.
        m_attributes[ChangeFileOwnershipOnOverwriteOrRenameSchemaName] = value;
        
        // Try to commit the transaction                
        Transactions.Manager tm = TransactionManager;
        
        try
        {
          //Wrap our event in a transaction
          if (tm != null)
          {
            tm.BeginTransaction();
          }
          
          {
            propertyChangedEvent.Type = Action.Modified;
            OnChanged(this, propertyChangedEvent);
          }

          OnPropertyChanged(ChangeFileOwnershipOnOverwriteOrRenameSchemaName);

          if (tm != null)
          {
            tm.Commit();
          }
        }
        catch (Exception e)
        {
          // Undo is reserved for business-rule violations; failures of any other kind, including
          // one from Commit, go through Rollback.
          if (e is AomBusinessRuleViolationException)
          {
            if (tm != null)
            {
              tm.Undo();
            }
          }
          else
          {
            if (tm != null)
            {
              tm.Rollback();
            }
          }
          throw e;
        }
      }
    }
     
    /// <summary>
    /// &lt;value>LocalDrivesAccessible property&lt;/value>
    /// </summary>
    [AomXmlAttribute]
    public bool LocalDrivesAccessible
    {
      get
      {
        object theValue;
        // Once a key has been written it stays in m_attributes, because nothing in this class
        // removes boolean keys. After the first assignment the schema default for this switch is
        // no longer read.
        if (m_attributes.TryGetValue(LocalDrivesAccessibleSchemaName, out theValue))
        {
          return(Convert.ToBoolean(theValue));
        }
        else
        {
                  AomAttribute aomAttribute;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.LocalDrivesAccessible", out aomAttribute))
        {
          return(Convert.ToBoolean(aomAttribute.Default));
        }
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.LocalDrivesAccessible' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
        }
      }
      set
      {
        //Get the old property value
        object oldPropertyValue = null;
        bool oldValueIsDefault = false;
        AomAttribute aomAttribute;
        // Example of a second assignment: the first one stored true, so TryGetValue succeeds,
        // oldPropertyValue becomes true and oldValueIsDefault stays false.
        if (!(m_attributes.TryGetValue(LocalDrivesAccessibleSchemaName, out oldPropertyValue)) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.LocalDrivesAccessible", out aomAttribute))
        {
          oldPropertyValue = Convert.ToBoolean(aomAttribute.Default);
          oldValueIsDefault = true;
        }        

        //Create a property changed event
        PropertyArgs propertyChangedEvent = new PropertyArgs(this, LocalDrivesAccessibleSchemaName, true, value, oldPropertyValue, oldValueIsDefault);
      
        // OnChanging receives oldPropertyValue already resolved, so a handler can compare old and
        // new before anything is written.
        OnChanging(this, propertyChangedEvent);
        m_attributes[LocalDrivesAccessibleSchemaName] = value;
        
        // Try to commit the transaction                
        Transactions.Manager tm = TransactionManager;
        
        try
        {
          //Wrap our event in a transaction
          if (tm != null)
          {
            // Both BeginTransaction and Commit are guarded by the same null test, so a missing
            // manager skips transaction handling entirely.
            tm.BeginTransaction();
          }
          
          {
            propertyChangedEvent.Type = Action.Modified;
            OnChanged(this, propertyChangedEvent);
          }

          OnPropertyChanged(LocalDrivesAccessibleSchemaName);

          if (tm != null)
          {
            tm.Commit();
          }
        }
        catch (Exception e)
        {
          if (e is AomBusinessRuleViolationException)
          {
            if (tm != null)
            {
              tm.Undo();
            }
          }
          else
          {
            if (tm != null)
            {
              tm.Rollback();
            }
          }
          // The caller sees the original exception after Undo or Rollback has run.
          throw e;
        }
      }
    }
     
    /// <summary>
    /// &lt;value>IgnoreRestrictionsDuringLogon property&lt;/value>
    /// </summary>
    [AomXmlAttribute]
    public bool IgnoreRestrictionsDuringLogon
    {
      get
      {
        object theValue;
        // The store is checked before the schema, so an explicit setting always takes precedence
        // over the static default.
        if (m_attributes.TryGetValue(IgnoreRestrictionsDuringLogonSchemaName, out theValue))
        {
          return(Convert.ToBoolean(theValue));
        }
        else
        {
                  AomAttribute aomAttribute;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.IgnoreRestrictionsDuringLogon", out aomAttribute))
        {
          return(Convert.ToBoolean(aomAttribute.Default));
        }
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.IgnoreRestrictionsDuringLogon' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
        }
      }
      set
      {
        //Get the old property value
        object oldPropertyValue = null;
        bool oldValueIsDefault = false;
        AomAttribute aomAttribute;
        // With no stored value and a schema default of true, the event reports an old value of
        // true marked as a default, even if the new value is also true.
        if (!(m_attributes.TryGetValue(IgnoreRestrictionsDuringLogonSchemaName, out oldPropertyValue)) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.IgnoreRestrictionsDuringLogon", out aomAttribute))
        {
          oldPropertyValue = Convert.ToBoolean(aomAttribute.Default);
          oldValueIsDefault = true;
        }        

        //Create a property changed event
        PropertyArgs propertyChangedEvent = new PropertyArgs(this, IgnoreRestrictionsDuringLogonSchemaName, true, value, oldPropertyValue, oldValueIsDefault);
      
        // Handlers can refuse the assignment by throwing, and the store then keeps its earlier
        // state.
        OnChanging(this, propertyChangedEvent);
        m_attributes[IgnoreRestrictionsDuringLogonSchemaName] = value;
        
        // Try to commit the transaction                
        Transactions.Manager tm = TransactionManager;
        
        try
        {
          //Wrap our event in a transaction
          if (tm != null)
          {
            tm.BeginTransaction();
          }
          
          {
            propertyChangedEvent.Type = Action.Modified;
            OnChanged(this, propertyChangedEvent);
          }

          // The notification is raised even when the value did not actually change.
          OnPropertyChanged(IgnoreRestrictionsDuringLogonSchemaName);

          if (tm != null)
          {
            tm.Commit();
          }
        }
        catch (Exception e)
        {
          if (e is AomBusinessRuleViolationException)
          {
            if (tm != null)
            {
              tm.Undo();
            }
          }
          else
          {
            if (tm != null)
            {
              tm.Rollback();
            }
          }
          // Rethrown after the transaction handling above, so the failure surfaces from the
          // property assignment itself.
          throw e;
        }
      }
    }
     
    /// <summary>
    /// &lt;value>AllowCMDForBatchFiles property&lt;/value>
    /// </summary>
    [AomXmlAttribute]
    public bool AllowCMDForBatchFiles
    {
      get
      {
        object theValue;
        // Returns the stored switch when present; otherwise the static default
        // "AM.DefaultRules.AllowCMDForBatchFiles" is used.
        if (m_attributes.TryGetValue(AllowCMDForBatchFilesSchemaName, out theValue))
        {
          return(Convert.ToBoolean(theValue));
        }
        else
        {
                  AomAttribute aomAttribute;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.AllowCMDForBatchFiles", out aomAttribute))
        {
          return(Convert.ToBoolean(aomAttribute.Default));
        }
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.AllowCMDForBatchFiles' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
        }
      }
      set
      {
        //Get the old property value
        object oldPropertyValue = null;
        bool oldValueIsDefault = false;
        AomAttribute aomAttribute;
        // The old-value rules are the same as for the other switches: an explicit entry takes
        // precedence, the schema default comes second, and null comes last.
        if (!(m_attributes.TryGetValue(AllowCMDForBatchFilesSchemaName, out oldPropertyValue)) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.AllowCMDForBatchFiles", out aomAttribute))
        {
          oldPropertyValue = Convert.ToBoolean(aomAttribute.Default);
          oldValueIsDefault = true;
        }        

        //Create a property changed event
        PropertyArgs propertyChangedEvent = new PropertyArgs(this, AllowCMDForBatchFilesSchemaName, true, value, oldPropertyValue, oldValueIsDefault);
      
        OnChanging(this, propertyChangedEvent);
        // Assigning the value that is already stored still writes it and raises OnChanging,
        // OnChanged and OnPropertyChanged; there is no equality short-cut.
        m_attributes[AllowCMDForBatchFilesSchemaName] = value;
        
        // Try to commit the transaction                
        Transactions.Manager tm = TransactionManager;
        
        try
        {
          //Wrap our event in a transaction
          if (tm != null)
          {
            tm.BeginTransaction();
          }
          
          {
            propertyChangedEvent.Type = Action.Modified;
            OnChanged(this, propertyChangedEvent);
          }

          OnPropertyChanged(AllowCMDForBatchFilesSchemaName);

          if (tm != null)
          {
            tm.Commit();
          }
        }
        catch (Exception e)
        {
          // Business-rule violations are told apart from other failures by type alone.
          if (e is AomBusinessRuleViolationException)
          {
            if (tm != null)
            {
              tm.Undo();
            }
          }
          else
          {
            if (tm != null)
            {
              tm.Rollback();
            }
          }
          throw e;
        }
      }
    }
     
    /// <summary>
    /// &lt;value>ExtractSelfExtractingZIPFiles property&lt;/value>
    /// </summary>
    [AomXmlAttribute]
    public bool ExtractSelfExtractingZIPFiles
    {
      get
      {
        object theValue;
        // The short constant ExtractSelfExtractingZIPFilesSchemaName is the store key. Keep it in
        // step with the qualified key in the fallback.
        if (m_attributes.TryGetValue(ExtractSelfExtractingZIPFilesSchemaName, out theValue))
        {
          return(Convert.ToBoolean(theValue));
        }
        else
        {
                  AomAttribute aomAttribute;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ExtractSelfExtractingZIPFiles", out aomAttribute))
        {
          return(Convert.ToBoolean(aomAttribute.Default));
        }
        // The message carries the qualified key, which is what has to be present in
        // AMSchema.Definition.Static.
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.ExtractSelfExtractingZIPFiles' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
        }
      }
      set
      {
        //Get the old property value
        object oldPropertyValue = null;
        bool oldValueIsDefault = false;
        AomAttribute aomAttribute;
        // The schema default is converted with Convert.ToBoolean here as well, so listeners get a
        // bool old value whether it came from the store or from the schema.
        if (!(m_attributes.TryGetValue(ExtractSelfExtractingZIPFilesSchemaName, out oldPropertyValue)) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ExtractSelfExtractingZIPFiles", out aomAttribute))
        {
          oldPropertyValue = Convert.ToBoolean(aomAttribute.Default);
          oldValueIsDefault = true;
        }        

        //Create a property changed event
        PropertyArgs propertyChangedEvent = new PropertyArgs(this, ExtractSelfExtractingZIPFilesSchemaName, true, value, oldPropertyValue, oldValueIsDefault);
      
        // Runs before the store write and outside transaction handling.
        OnChanging(this, propertyChangedEvent);
        m_attributes[ExtractSelfExtractingZIPFilesSchemaName] = value;
        
        // Try to commit the transaction                
        Transactions.Manager tm = TransactionManager;
        
        try
        {
          //Wrap our event in a transaction
          if (tm != null)
          {
            // Commit, Undo and Rollback are each guarded the same way, so a null manager never
            // dereferences tm here.
            tm.BeginTransaction();
          }
          
          {
            propertyChangedEvent.Type = Action.Modified;
            OnChanged(this, propertyChangedEvent);
          }

          OnPropertyChanged(ExtractSelfExtractingZIPFilesSchemaName);

          if (tm != null)
          {
            tm.Commit();
          }
        }
        catch (Exception e)
        {
          if (e is AomBusinessRuleViolationException)
          {
            if (tm != null)
            {
              tm.Undo();
            }
          }
          else
          {
            if (tm != null)
            {
              tm.Rollback();
            }
          }
          throw e;
        }
      }
    }
     
    /// <summary>
    /// &lt;value>ValidateSystemProcesses property&lt;/value>
    /// </summary>
    [AomXmlAttribute]
    public bool ValidateSystemProcesses
    {
      get
      {
        object theValue;
        // Example: with no stored entry and a schema default of "True", this getter returns true.
        if (m_attributes.TryGetValue(ValidateSystemProcessesSchemaName, out theValue))
        {
          return(Convert.ToBoolean(theValue));
        }
        else
        {
                  AomAttribute aomAttribute;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateSystemProcesses", out aomAttribute))
        {
          return(Convert.ToBoolean(aomAttribute.Default));
        }
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.ValidateSystemProcesses' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
        }
      }
      set
      {
        //Get the old property value
        object oldPropertyValue = null;
        bool oldValueIsDefault = false;
        AomAttribute aomAttribute;
        // If only the schema lacks the entry, the assignment still succeeds and the event carries
        // a null old value.
        if (!(m_attributes.TryGetValue(ValidateSystemProcessesSchemaName, out oldPropertyValue)) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateSystemProcesses", out aomAttribute))
        {
          oldPropertyValue = Convert.ToBoolean(aomAttribute.Default);
          oldValueIsDefault = true;
        }        

        //Create a property changed event
        PropertyArgs propertyChangedEvent = new PropertyArgs(this, ValidateSystemProcessesSchemaName, true, value, oldPropertyValue, oldValueIsDefault);
      
        OnChanging(this, propertyChangedEvent);
        // The value is written before the transaction begins, so listeners of OnChanged already
        // read the new value through the getter.
        m_attributes[ValidateSystemProcessesSchemaName] = value;
        
        // Try to commit the transaction                
        Transactions.Manager tm = TransactionManager;
        
        try
        {
          //Wrap our event in a transaction
          if (tm != null)
          {
            tm.BeginTransaction();
          }
          
          {
            propertyChangedEvent.Type = Action.Modified;
            OnChanged(this, propertyChangedEvent);
          }

          OnPropertyChanged(ValidateSystemProcessesSchemaName);

          if (tm != null)
          {
            // A successful commit is the only path that leaves without an exception.
            tm.Commit();
          }
        }
        catch (Exception e)
        {
          // Any exception from OnChanged, OnPropertyChanged or Commit ends up here.
          if (e is AomBusinessRuleViolationException)
          {
            if (tm != null)
            {
              tm.Undo();
            }
          }
          else
          {
            if (tm != null)
            {
              tm.Rollback();
            }
          }
          throw e;
        }
      }
    }
     
    /// <summary>
    /// &lt;value>ValidateMSI property&lt;/value>
    /// </summary>
    [AomXmlAttribute]
    public bool ValidateMSI
    {
      get
      {
        object theValue;
        // A stored value takes precedence; otherwise the static default
        // "AM.DefaultRules.ValidateMSI" applies.
        if (m_attributes.TryGetValue(ValidateMSISchemaName, out theValue))
        {
          return(Convert.ToBoolean(theValue));
        }
        else
        {
                  AomAttribute aomAttribute;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateMSI", out aomAttribute))
        {
          return(Convert.ToBoolean(aomAttribute.Default));
        }
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.ValidateMSI' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
        }
      }
      set
      {
        //Get the old property value
        object oldPropertyValue = null;
        bool oldValueIsDefault = false;
        AomAttribute aomAttribute;
        // The old value is taken from the store if present, otherwise from the schema, otherwise
        // it stays null.
        if (!(m_attributes.TryGetValue(ValidateMSISchemaName, out oldPropertyValue)) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateMSI", out aomAttribute))
        {
          oldPropertyValue = Convert.ToBoolean(aomAttribute.Default);
          oldValueIsDefault = true;
        }        

        //Create a property changed event
        PropertyArgs propertyChangedEvent = new PropertyArgs(this, ValidateMSISchemaName, true, value, oldPropertyValue, oldValueIsDefault);
      
        OnChanging(this, propertyChangedEvent);
        // The boolean is written under the short key "ValidateMSI".
        m_attributes[ValidateMSISchemaName] = value;
        
        // Try to commit the transaction                
        Transactions.Manager tm = TransactionManager;
        
        try
        {
          //Wrap our event in a transaction
          if (tm != null)
          {
            tm.BeginTransaction();
          }
          
          {
            propertyChangedEvent.Type = Action.Modified;
            OnChanged(this, propertyChangedEvent);
          }

          OnPropertyChanged(ValidateMSISchemaName);

          if (tm != null)
          {
            tm.Commit();
          }
        }
        catch (Exception e)
        {
          if (e is AomBusinessRuleViolationException)
          {
            // Undo runs only for business-rule violations, and only when a manager exists.
            if (tm != null)
            {
              tm.Undo();
            }
          }
          else
          {
            if (tm != null)
            {
              tm.Rollback();
            }
          }
          throw e;
        }
      }
    }
     
    /// <summary>
    /// &lt;value>ValidateWSH property&lt;/value>
    /// </summary>
    [AomXmlAttribute]
    public bool ValidateWSH
    {
      get
      {
        object theValue;
        // Read order: stored value first, then the static schema default, and an exception if
        // neither exists.
        if (m_attributes.TryGetValue(ValidateWSHSchemaName, out theValue))
        {
          return(Convert.ToBoolean(theValue));
        }
        else
        {
                  AomAttribute aomAttribute;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateWSH", out aomAttribute))
        {
          return(Convert.ToBoolean(aomAttribute.Default));
        }
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.ValidateWSH' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
        }
      }
      set
      {
        //Get the old property value
        object oldPropertyValue = null;
        bool oldValueIsDefault = false;
        AomAttribute aomAttribute;
        // Produces the same old-value and default-flag pair as the other switch setters.
        if (!(m_attributes.TryGetValue(ValidateWSHSchemaName, out oldPropertyValue)) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateWSH", out aomAttribute))
        {
          oldPropertyValue = Convert.ToBoolean(aomAttribute.Default);
          oldValueIsDefault = true;
        }        

        //Create a property changed event
        PropertyArgs propertyChangedEvent = new PropertyArgs(this, ValidateWSHSchemaName, true, value, oldPropertyValue, oldValueIsDefault);
      
        OnChanging(this, propertyChangedEvent);
        // Written before notification, so the new value is visible while OnChanged and
        // OnPropertyChanged run.
        m_attributes[ValidateWSHSchemaName] = value;
        
        // Try to commit the transaction                
        Transactions.Manager tm = TransactionManager;
        
        try
        {
          //Wrap our event in a transaction
          if (tm != null)
          {
            tm.BeginTransaction();
          }
          
          {
            propertyChangedEvent.Type = Action.Modified;
            OnChanged(this, propertyChangedEvent);
          }

          OnPropertyChanged(ValidateWSHSchemaName);

          if (tm != null)
          {
            tm.Commit();
          }
        }
        catch (Exception e)
        {
          // Without a manager the exception is still rethrown, with no undo or rollback.
          if (e is AomBusinessRuleViolationException)
          {
            if (tm != null)
            {
              tm.Undo();
            }
          }
          else
          {
            if (tm != null)
            {
              tm.Rollback();
            }
          }
          throw e;
        }
      }
    }
     
    /// <summary>
    /// &lt;value>ValidateREG property&lt;/value>
    /// </summary>
    [AomXmlAttribute]
    public bool ValidateREG
    {
      get
      {
        object theValue;
        // Reading does not add a key, so an unread and unwritten switch leaves m_attributes
        // unchanged.
        if (m_attributes.TryGetValue(ValidateREGSchemaName, out theValue))
        {
          return(Convert.ToBoolean(theValue));
        }
        else
        {
                  AomAttribute aomAttribute;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateREG", out aomAttribute))
        {
          return(Convert.ToBoolean(aomAttribute.Default));
        }
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.ValidateREG' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
        }
      }
      set
      {
        //Get the old property value
        object oldPropertyValue = null;
        bool oldValueIsDefault = false;
        AomAttribute aomAttribute;
        // On the first assignment the schema default is reported as the old value, and on later
        // ones the stored value is.
        if (!(m_attributes.TryGetValue(ValidateREGSchemaName, out oldPropertyValue)) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateREG", out aomAttribute))
        {
          oldPropertyValue = Convert.ToBoolean(aomAttribute.Default);
          oldValueIsDefault = true;
        }        

        //Create a property changed event
        PropertyArgs propertyChangedEvent = new PropertyArgs(this, ValidateREGSchemaName, true, value, oldPropertyValue, oldValueIsDefault);
      
        OnChanging(this, propertyChangedEvent);
        // The new value is kept even when a later notification fails, unless the transaction
        // manager reverses it.
        m_attributes[ValidateREGSchemaName] = value;
        
        // Try to commit the transaction                
        Transactions.Manager tm = TransactionManager;
        
        try
        {
          //Wrap our event in a transaction
          if (tm != null)
          {
            tm.BeginTransaction();
          }
          
          {
            propertyChangedEvent.Type = Action.Modified;
            OnChanged(this, propertyChangedEvent);
          }

          OnPropertyChanged(ValidateREGSchemaName);

          if (tm != null)
          {
            tm.Commit();
          }
        }
        catch (Exception e)
        {
          if (e is AomBusinessRuleViolationException)
          {
            if (tm != null)
            {
              tm.Undo();
            }
          }
          else
          {
            if (tm != null)
            {
              tm.Rollback();
            }
          }
          throw e;
        }
      }
    }
     
    /// <summary>
    /// &lt;value>DoExtensionFiltering property&lt;/value>
    /// </summary>
    [AomXmlAttribute]
    public bool DoExtensionFiltering
    {
      get
      {
        object theValue;
        // This switch is stored and read on its own. Its getter and setter do not read or change
        // ExtensionFilteringScope or FileExtensions.
        if (m_attributes.TryGetValue(DoExtensionFilteringSchemaName, out theValue))
        {
          return(Convert.ToBoolean(theValue));
        }
        else
        {
                  AomAttribute aomAttribute;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.DoExtensionFiltering", out aomAttribute))
        {
          return(Convert.ToBoolean(aomAttribute.Default));
        }
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.DoExtensionFiltering' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
        }
      }
      set
      {
        //Get the old property value
        object oldPropertyValue = null;
        bool oldValueIsDefault = false;
        AomAttribute aomAttribute;
        // Uses the same two-step old-value lookup: stored value first, static default second.
        if (!(m_attributes.TryGetValue(DoExtensionFilteringSchemaName, out oldPropertyValue)) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.DoExtensionFiltering", out aomAttribute))
        {
          oldPropertyValue = Convert.ToBoolean(aomAttribute.Default);
          oldValueIsDefault = true;
        }        

        //Create a property changed event
        PropertyArgs propertyChangedEvent = new PropertyArgs(this, DoExtensionFilteringSchemaName, true, value, oldPropertyValue, oldValueIsDefault);
      
        OnChanging(this, propertyChangedEvent);
        // Only this boolean is written; the filtering scope and the extension dictionary keep
        // their own state.
        m_attributes[DoExtensionFilteringSchemaName] = value;
        
        // Try to commit the transaction                
        Transactions.Manager tm = TransactionManager;
        
        try
        {
          //Wrap our event in a transaction
          if (tm != null)
          {
            tm.BeginTransaction();
          }
          
          {
            propertyChangedEvent.Type = Action.Modified;
            OnChanged(this, propertyChangedEvent);
          }

          OnPropertyChanged(DoExtensionFilteringSchemaName);

          if (tm != null)
          {
            tm.Commit();
          }
        }
        catch (Exception e)
        {
          // Violations lead to Undo, and other failures lead to Rollback.
          if (e is AomBusinessRuleViolationException)
          {
            if (tm != null)
            {
              tm.Undo();
            }
          }
          else
          {
            if (tm != null)
            {
              tm.Rollback();
            }
          }
          throw e;
        }
      }
    }
     
    /// <summary>
    /// &lt;value>TrustedAppsCheckAllDeniedRequests property&lt;/value>
    /// </summary>
    [AomXmlAttribute]
    public bool TrustedAppsCheckAllDeniedRequests
    {
      get
      {
        object theValue;
        // The stored value takes precedence over the static default for
        // "AM.DefaultRules.TrustedAppsCheckAllDeniedRequests".
        if (m_attributes.TryGetValue(TrustedAppsCheckAllDeniedRequestsSchemaName, out theValue))
        {
          return(Convert.ToBoolean(theValue));
        }
        else
        {
                  AomAttribute aomAttribute;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.TrustedAppsCheckAllDeniedRequests", out aomAttribute))
        {
          return(Convert.ToBoolean(aomAttribute.Default));
        }
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.TrustedAppsCheckAllDeniedRequests' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
        }
      }
      set
      {
        //Get the old property value
        object oldPropertyValue = null;
        bool oldValueIsDefault = false;
        AomAttribute aomAttribute;
        // oldValueIsDefault is set only in the branch where the schema supplied the value.
        if (!(m_attributes.TryGetValue(TrustedAppsCheckAllDeniedRequestsSchemaName, out oldPropertyValue)) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.TrustedAppsCheckAllDeniedRequests", out aomAttribute))
        {
          oldPropertyValue = Convert.ToBoolean(aomAttribute.Default);
          oldValueIsDefault = true;
        }        

        //Create a property changed event
        PropertyArgs propertyChangedEvent = new PropertyArgs(this, TrustedAppsCheckAllDeniedRequestsSchemaName, true, value, oldPropertyValue, oldValueIsDefault);
      
        OnChanging(this, propertyChangedEvent);
        // Written under the short key, in the same store as the other switches.
        m_attributes[TrustedAppsCheckAllDeniedRequestsSchemaName] = value;
        
        // Try to commit the transaction                
        Transactions.Manager tm = TransactionManager;
        
        try
        {
          //Wrap our event in a transaction
          if (tm != null)
          {
            tm.BeginTransaction();
          }
          
          {
            propertyChangedEvent.Type = Action.Modified;
            OnChanged(this, propertyChangedEvent);
          }

          OnPropertyChanged(TrustedAppsCheckAllDeniedRequestsSchemaName);

          if (tm != null)
          {
            tm.Commit();
          }
        }
        catch (Exception e)
        {
          if (e is AomBusinessRuleViolationException)
          {
            if (tm != null)
            {
              tm.Undo();
            }
          }
          else
          {
            if (tm != null)
            {
              tm.Rollback();
            }
          }
          throw e;
        }
      }
    }
     
    /// <summary>
    /// &lt;value>ApplicationAccessEnabled property&lt;/value>
    /// </summary>
    [AomXmlAttribute]
    public bool ApplicationAccessEnabled
    {
      get
      {
        object theValue;
        // Falls back to the static default whenever nothing has been stored under
        // "ApplicationAccessEnabled".
        if (m_attributes.TryGetValue(ApplicationAccessEnabledSchemaName, out theValue))
        {
          return(Convert.ToBoolean(theValue));
        }
        else
        {
                  AomAttribute aomAttribute;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ApplicationAccessEnabled", out aomAttribute))
        {
          return(Convert.ToBoolean(aomAttribute.Default));
        }
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.ApplicationAccessEnabled' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
        }
      }
      set
      {
        //Get the old property value
        object oldPropertyValue = null;
        bool oldValueIsDefault = false;
        AomAttribute aomAttribute;
        // The schema branch runs only when the store has no entry for this switch.
        if (!(m_attributes.TryGetValue(ApplicationAccessEnabledSchemaName, out oldPropertyValue)) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ApplicationAccessEnabled", out aomAttribute))
        {
          oldPropertyValue = Convert.ToBoolean(aomAttribute.Default);
          oldValueIsDefault = true;
        }        

        //Create a property changed event
        PropertyArgs propertyChangedEvent = new PropertyArgs(this, ApplicationAccessEnabledSchemaName, true, value, oldPropertyValue, oldValueIsDefault);
      
        OnChanging(this, propertyChangedEvent);
        // Stored before the transaction, so the write itself is outside BeginTransaction.
        m_attributes[ApplicationAccessEnabledSchemaName] = value;
        
        // Try to commit the transaction                
        Transactions.Manager tm = TransactionManager;
        
        try
        {
          //Wrap our event in a transaction
          if (tm != null)
          {
            tm.BeginTransaction();
          }
          
          {
            propertyChangedEvent.Type = Action.Modified;
            OnChanged(this, propertyChangedEvent);
          }

          OnPropertyChanged(ApplicationAccessEnabledSchemaName);

          if (tm != null)
          {
            tm.Commit();
          }
        }
        catch (Exception e)
        {
          if (e is AomBusinessRuleViolationException)
          {
            if (tm != null)
            {
              tm.Undo();
            }
          }
          else
          {
            if (tm != null)
            {
              tm.Rollback();
            }
          }
          throw e;
        }
      }
    }
     
    /// <summary>
    /// &lt;value>ANACEnabled property&lt;/value>
    /// </summary>
    [AomXmlAttribute]
    public bool ANACEnabled
    {
      get
      {
        object theValue;
        // The stored value comes first; the qualified key "AM.DefaultRules.ANACEnabled" is the
        // fallback.
        if (m_attributes.TryGetValue(ANACEnabledSchemaName, out theValue))
        {
          return(Convert.ToBoolean(theValue));
        }
        else
        {
                  AomAttribute aomAttribute;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ANACEnabled", out aomAttribute))
        {
          return(Convert.ToBoolean(aomAttribute.Default));
        }
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.ANACEnabled' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
        }
      }
      set
      {
        //Get the old property value
        object oldPropertyValue = null;
        bool oldValueIsDefault = false;
        AomAttribute aomAttribute;
        // Example: after ANACEnabled = true on a fresh object, assigning false reports old true
        // and new false with oldValueIsDefault false.
        if (!(m_attributes.TryGetValue(ANACEnabledSchemaName, out oldPropertyValue)) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ANACEnabled", out aomAttribute))
        {
          oldPropertyValue = Convert.ToBoolean(aomAttribute.Default);
          oldValueIsDefault = true;
        }        

        //Create a property changed event
        PropertyArgs propertyChangedEvent = new PropertyArgs(this, ANACEnabledSchemaName, true, value, oldPropertyValue, oldValueIsDefault);
      
        OnChanging(this, propertyChangedEvent);
        // Written unconditionally, with no comparison against the current value.
        m_attributes[ANACEnabledSchemaName] = value;
        
        // Try to commit the transaction                
        Transactions.Manager tm = TransactionManager;
        
        try
        {
          //Wrap our event in a transaction
          if (tm != null)
          {
            tm.BeginTransaction();
          }
          
          {
            propertyChangedEvent.Type = Action.Modified;
            OnChanged(this, propertyChangedEvent);
          }

          OnPropertyChanged(ANACEnabledSchemaName);

          if (tm != null)
          {
            tm.Commit();
          }
        }
        catch (Exception e)
        {
          if (e is AomBusinessRuleViolationException)
          {
            if (tm != null)
            {
              tm.Undo();
            }
          }
          else
          {
            if (tm != null)
            {
              tm.Rollback();
            }
          }
          throw e;
        }
      }
    }
     
    /// <summary>
    /// &lt;value>URMEnabled property&lt;/value>
    /// </summary>
    [AomXmlAttribute]
    public bool URMEnabled
    {
      get
      {
        object theValue;
        // Stored value first, then the static default for "AM.DefaultRules.URMEnabled".
        if (m_attributes.TryGetValue(URMEnabledSchemaName, out theValue))
        {
          return(Convert.ToBoolean(theValue));
        }
        else
        {
                  AomAttribute aomAttribute;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.URMEnabled", out aomAttribute))
        {
          return(Convert.ToBoolean(aomAttribute.Default));
        }
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.URMEnabled' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
        }
      }
      set
      {
        //Get the old property value
        object oldPropertyValue = null;
        bool oldValueIsDefault = false;
        AomAttribute aomAttribute;
        // A missing schema entry is tolerated here, and the event then carries a null old value.
        if (!(m_attributes.TryGetValue(URMEnabledSchemaName, out oldPropertyValue)) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.URMEnabled", out aomAttribute))
        {
          oldPropertyValue = Convert.ToBoolean(aomAttribute.Default);
          oldValueIsDefault = true;
        }        

        //Create a property changed event
        PropertyArgs propertyChangedEvent = new PropertyArgs(this, URMEnabledSchemaName, true, value, oldPropertyValue, oldValueIsDefault);
      
        OnChanging(this, propertyChangedEvent);
        // Stored under "URMEnabled", the same name later passed to OnPropertyChanged.
        m_attributes[URMEnabledSchemaName] = value;
        
        // Try to commit the transaction                
        Transactions.Manager tm = TransactionManager;
        
        try
        {
          //Wrap our event in a transaction
          if (tm != null)
          {
            tm.BeginTransaction();
          }
          
          {
            propertyChangedEvent.Type = Action.Modified;
            OnChanged(this, propertyChangedEvent);
          }

          OnPropertyChanged(URMEnabledSchemaName);

          if (tm != null)
          {
            tm.Commit();
          }
        }
        catch (Exception e)
        {
          if (e is AomBusinessRuleViolationException)
          {
            if (tm != null)
            {
              tm.Undo();
            }
          }
          else
          {
            if (tm != null)
            {
              tm.Rollback();
            }
          }
          throw e;
        }
      }
    }
     
    /// <summary>
    /// &lt;value>IgnoreRestrictionsDuringActiveSetup property&lt;/value>
    /// </summary>
    [AomXmlAttribute]
    public bool IgnoreRestrictionsDuringActiveSetup
    {
      get
      {
        object theValue;
        // Same store-then-schema order as every other switch in this class.
        if (m_attributes.TryGetValue(IgnoreRestrictionsDuringActiveSetupSchemaName, out theValue))
        {
          return(Convert.ToBoolean(theValue));
        }
        else
        {
                  AomAttribute aomAttribute;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.IgnoreRestrictionsDuringActiveSetup", out aomAttribute))
        {
          return(Convert.ToBoolean(aomAttribute.Default));
        }
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.IgnoreRestrictionsDuringActiveSetup' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
        }
      }
      set
      {
        //Get the old property value
        object oldPropertyValue = null;
        bool oldValueIsDefault = false;
        AomAttribute aomAttribute;
        // The old value is resolved before OnChanging so that handlers receive it.
        if (!(m_attributes.TryGetValue(IgnoreRestrictionsDuringActiveSetupSchemaName, out oldPropertyValue)) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.IgnoreRestrictionsDuringActiveSetup", out aomAttribute))
        {
          oldPropertyValue = Convert.ToBoolean(aomAttribute.Default);
          oldValueIsDefault = true;
        }        

        //Create a property changed event
        PropertyArgs propertyChangedEvent = new PropertyArgs(this, IgnoreRestrictionsDuringActiveSetupSchemaName, true, value, oldPropertyValue, oldValueIsDefault);
      
        OnChanging(this, propertyChangedEvent);
        // Stored before notification, so a failure in OnChanged does not remove it here.
        m_attributes[IgnoreRestrictionsDuringActiveSetupSchemaName] = value;
        
        // Try to commit the transaction                
        Transactions.Manager tm = TransactionManager;
        
        try
        {
          //Wrap our event in a transaction
          if (tm != null)
          {
            tm.BeginTransaction();
          }
          
          {
            propertyChangedEvent.Type = Action.Modified;
            OnChanged(this, propertyChangedEvent);
          }

          OnPropertyChanged(IgnoreRestrictionsDuringActiveSetupSchemaName);

          if (tm != null)
          {
            tm.Commit();
          }
        }
        catch (Exception e)
        {
          if (e is AomBusinessRuleViolationException)
          {
            if (tm != null)
            {
              tm.Undo();
            }
          }
          else
          {
            if (tm != null)
            {
              tm.Rollback();
            }
          }
          throw e;
        }
      }
    }
     
    /// <summary>
    /// &lt;value>ProhibitFilesOnRemovableMedia property&lt;/value>
    /// </summary>
    [AomXmlAttribute]
    public bool ProhibitFilesOnRemovableMedia
    {
      get
      {
        object theValue;
        // The stored value takes precedence; otherwise
        // "AM.DefaultRules.ProhibitFilesOnRemovableMedia" supplies the default.
        if (m_attributes.TryGetValue(ProhibitFilesOnRemovableMediaSchemaName, out theValue))
        {
          return(Convert.ToBoolean(theValue));
        }
        else
        {
                  AomAttribute aomAttribute;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ProhibitFilesOnRemovableMedia", out aomAttribute))
        {
          return(Convert.ToBoolean(aomAttribute.Default));
        }
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.ProhibitFilesOnRemovableMedia' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
        }
      }
      set
      {
        //Get the old property value
        object oldPropertyValue = null;
        bool oldValueIsDefault = false;
        AomAttribute aomAttribute;
        // The default flag is true only for the first assignment on an object with no stored
        // entry.
        if (!(m_attributes.TryGetValue(ProhibitFilesOnRemovableMediaSchemaName, out oldPropertyValue)) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ProhibitFilesOnRemovableMedia", out aomAttribute))
        {
          oldPropertyValue = Convert.ToBoolean(aomAttribute.Default);
          oldValueIsDefault = true;
        }        

        //Create a property changed event
        PropertyArgs propertyChangedEvent = new PropertyArgs(this, ProhibitFilesOnRemovableMediaSchemaName, true, value, oldPropertyValue, oldValueIsDefault);
      
        OnChanging(this, propertyChangedEvent);
        // Written under the short key, like the sixteen other switches.
        m_attributes[ProhibitFilesOnRemovableMediaSchemaName] = value;
        
        // Try to commit the transaction                
        Transactions.Manager tm = TransactionManager;
        
        try
        {
          //Wrap our event in a transaction
          if (tm != null)
          {
            tm.BeginTransaction();
          }
          
          {
            propertyChangedEvent.Type = Action.Modified;
            OnChanged(this, propertyChangedEvent);
          }

          OnPropertyChanged(ProhibitFilesOnRemovableMediaSchemaName);

          if (tm != null)
          {
            tm.Commit();
          }
        }
        catch (Exception e)
        {
          if (e is AomBusinessRuleViolationException)
          {
            if (tm != null)
            {
              tm.Undo();
            }
          }
          else
          {
            if (tm != null)
            {
              tm.Rollback();
            }
          }
          // This ends the last boolean switch; the enum and object properties below follow the
          // same event order with their own checks.
          throw e;
        }
      }
    }
    #endregion

    #region Enums
    /// <summary>
    /// The value lives in m_enums, separate from the boolean store, and the serialization attribute
    /// declares its XML type as Integer.
    /// </summary>
    [AomXmlEnum(Type="Integer")]
    public FileExtensionFilteringScope ExtensionFilteringScope
    {
      get
      {
        object theValue;
        if (m_enums.TryGetValue(ExtensionFilteringScopeSchemaName, out theValue))
        {
          // The stored object is converted to text and parsed, so it may be the enum itself, its
          // member name or a numeric string. Example: a stored value whose text is "1" parses to
          // the member with value 1, and text that is neither a name nor a number makes Enum.Parse
          // throw.
          return((FileExtensionFilteringScope)Enum.Parse(typeof(FileExtensionFilteringScope), theValue.ToString()));
        }
        else
        {
          AomEnum e;
          // Schema enums expose Value rather than Default, and that value goes through the same
          // ToString-then-Parse path.
          if (AMSchema.Definition.Static.Enums.TryGetValue("AM.DefaultRules.ExtensionFilteringScope", out e))
          {
            return((FileExtensionFilteringScope)Enum.Parse(typeof(FileExtensionFilteringScope), e.Value.ToString()));
          }
          // Thrown only when the store and the static schema both lack this enum.
          throw new ApplicationException("ERROR: The enum 'AM.DefaultRules.ExtensionFilteringScope' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
        }
      }
      set
      {    
        // Validation comes first, so a rejected value raises no events and leaves m_enums
        // untouched.
        if (!(FileExtensionFilteringScopeHelpers.IsValid(value)))
        {
          // The message lists FileExtensionFilteringScopeHelpers.AllowedValues so the caller can
          // see the permitted values.
          throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + FileExtensionFilteringScopeHelpers.AllowedValues);
        }
      
        //Get the old property value
        object oldPropertyValue = null;
        bool oldValueIsDefault = false;
        // The schema lookup is nested inside the store miss. If the schema also lacks the enum,
        // the old value stays null and the default flag stays false.
        if (!(m_enums.TryGetValue(ExtensionFilteringScopeSchemaName, out oldPropertyValue)))
        {
          AomEnum e;
          if (AMSchema.Definition.Static.Enums.TryGetValue("AM.DefaultRules.ExtensionFilteringScope", out e))
          {
            oldValueIsDefault = true;
            // The default is parsed into FileExtensionFilteringScope, so listeners get the same
            // type whether the old value was stored or inherited.
            oldPropertyValue = (FileExtensionFilteringScope)Enum.Parse(typeof(FileExtensionFilteringScope), e.Value.ToString());
          }
        }
      
        //Create a property changed event
        PropertyArgs propertyChangedEvent = new PropertyArgs(this, ExtensionFilteringScopeSchemaName, true, value, oldPropertyValue, oldValueIsDefault);
      
        // Runs after validation and before the write, so a handler sees an already validated new
        // value.
        OnChanging(this, propertyChangedEvent);
        // The validated enum value is stored as passed, and the getter's ToString-and-Parse path
        // reads it back as the same member.
        m_enums[ExtensionFilteringScopeSchemaName] = value;
        
        // Try to commit the transaction                
        Transactions.Manager tm = TransactionManager;
        
        try
        {
          //Wrap our event in a transaction
          if (tm != null)
          {
            tm.BeginTransaction();
          }
          
          // The event Type is set before OnChanged, as in the boolean setters.
          propertyChangedEvent.Type = Action.Modified;
          OnChanged(this, propertyChangedEvent);

          OnPropertyChanged(ExtensionFilteringScopeSchemaName);

          if (tm != null)
          {
            tm.Commit();
          }
        }
        catch (Exception e)
        {
          // Undo is used for business-rule violations and Rollback for anything else, before the
          // exception is rethrown.
          if (e is AomBusinessRuleViolationException)
          {
            if (tm != null)
            {
              tm.Undo();
            }
          }
          else
          {
            if (tm != null)
            {
              tm.Rollback();
            }
          }
          throw e;
        }
      }
    }
    #endregion
    
    #region Objects
    /// <summary>
    /// This child dictionary is held in m_objects. Browsable(false) keeps it out of property grids,
    /// where the scalar settings above remain visible.
    /// </summary>
    [AomXmlObject]
    [Browsable(false)]
    public TrustedOwnerDictionary TrustedOwners
    {
      get
      {
      	object theValue;
      	// An existing child is returned as is, cast to TrustedOwnerDictionary.
      	if (m_objects.TryGetValue(TrustedOwnersSchemaName, out theValue))
        {
          return((TrustedOwnerDictionary)theValue);
        }
        else
        {
          // Reading a missing child creates one, stores it and subscribes to it. A get can
          // therefore change m_objects without raising OnChanging or OnChanged.
          TrustedOwnerDictionary rv = TrustedOwnerDictionary.ManufactureInstance();
          // If the factory returns null, nothing is stored and null is returned, so the next read
          // tries again.
          if (rv != null)
          {
            m_objects[TrustedOwnersSchemaName] = rv;
            // The subscription is keyed by the schema name; the setter later passes the same name
            // to UnsubscribeFromChildObject.
            SubscribeToChildObject(TrustedOwnersSchemaName, rv);
          }
          return(rv);
        }
      }
      set
      {
        // A dictionary already owned by some object is refused before any event. Null is allowed
        // and clears the child.
        if (value != null && value.IsOwned)
        {
          throw new AomObjectAlreadyOwnedException();
        }
      	
      	//Get the old property value
     	object oldPropertyValue = null;
      	// The return value is ignored; when no child exists, the out parameter comes back null.
      	m_objects.TryGetValue(TrustedOwnersSchemaName, out oldPropertyValue);
      	// For objects, the default flag comes from the base class's IsObjectNull rather than from
      	// the static schema.
      	bool oldValueIsDefault = IsObjectNull(TrustedOwnersSchemaName);
      
        //Create a property changed event
        PropertyArgs propertyChangedEvent = new PropertyArgs(this, TrustedOwnersSchemaName, true, value, oldPropertyValue, oldValueIsDefault);
      
        // Fires while the old child is still stored and subscribed, so a throwing handler leaves
        // the old child in place.
        OnChanging(this, propertyChangedEvent);
       
        // Unsubscribing is skipped when there was no previous child, for example on a fresh object
        // that was never read.
        if (oldPropertyValue != null)
        {
          UnsubscribeFromChildObject(TrustedOwnersSchemaName);
        }
        
        // Null is written and then removed, so clearing leaves no key behind. A later get then
        // manufactures a new empty dictionary instead of returning null.
        m_objects[TrustedOwnersSchemaName] = value;
        if (value == null)
        {
          m_objects.Remove(TrustedOwnersSchemaName);
        }
				
				if (value != null)
				{ 
				  // The new child is subscribed before OnChanged runs, so listeners already see it
				  // wired to this object.
				  SubscribeToChildObject(TrustedOwnersSchemaName, value);
        }
       
        // Try to commit the transaction                
        Transactions.Manager tm = TransactionManager;
        
        // The child swap above happens outside the try, so a failure in OnChanged leaves the new
        // child stored and subscribed unless Undo or Rollback reverses it.
        try
        {
          //Wrap our event in a transaction
          if (tm != null)
          {
            tm.BeginTransaction();
          }
          
          propertyChangedEvent.Type = Action.Modified;
          OnChanged(this, propertyChangedEvent);

          // Notifies under "TrustedOwners", the same key used in m_objects.
          OnPropertyChanged(TrustedOwnersSchemaName);
     

          if (tm != null)
          {
            tm.Commit();
          }
        }
        catch (Exception e)
        {
          // Handled like the scalar setters: Undo for violations, Rollback otherwise, then
          // rethrow.
          if (e is AomBusinessRuleViolationException)
          {
            if (tm != null)
            {
              tm.Undo();
            }
          }
          else
          {
            if (tm != null)
            {
              tm.Rollback();
            }
          }
          throw e;
        }
      }
    }
  
    /// <summary>
    /// This second child dictionary follows the same lazy-creation and swap sequence as
    /// TrustedOwners, under the key "FileExtensions".
    /// </summary>
    [AomXmlObject]
    [Browsable(false)]
    public FileExtensionDictionary FileExtensions
    {
      get
      {
      	object theValue;
      	if (m_objects.TryGetValue(FileExtensionsSchemaName, out theValue))
        {
          return((FileExtensionDictionary)theValue);
        }
        else
        {
          // A missing child is manufactured on first read and stored without firing change events.
          FileExtensionDictionary rv = FileExtensionDictionary.ManufactureInstance();
          if (rv != null)
          {
            // Stored before subscribing, so m_objects and the subscription both use
            // "FileExtensions".
            m_objects[FileExtensionsSchemaName] = rv;
            SubscribeToChildObject(FileExtensionsSchemaName, rv);
          }
          return(rv);
        }
      }
      set
      {
        // An already owned dictionary is rejected with AomObjectAlreadyOwnedException before
        // OnChanging runs.
        if (value != null && value.IsOwned)
        {
          throw new AomObjectAlreadyOwnedException();
        }
      	
      	//Get the old property value
     	object oldPropertyValue = null;
      	m_objects.TryGetValue(FileExtensionsSchemaName, out oldPropertyValue);
      	// The default flag reflects IsObjectNull for this key at the moment before the swap.
      	bool oldValueIsDefault = IsObjectNull(FileExtensionsSchemaName);
      
        //Create a property changed event
        PropertyArgs propertyChangedEvent = new PropertyArgs(this, FileExtensionsSchemaName, true, value, oldPropertyValue, oldValueIsDefault);
      
        OnChanging(this, propertyChangedEvent);
       
        // The old child is unsubscribed only after OnChanging has accepted the change.
        if (oldPropertyValue != null)
        {
          UnsubscribeFromChildObject(FileExtensionsSchemaName);
        }
        
        m_objects[FileExtensionsSchemaName] = value;
        if (value == null)
        {
          // Removing the key after a null assignment means the next read manufactures a fresh
          // dictionary.
          m_objects.Remove(FileExtensionsSchemaName);
        }
				
				if (value != null)
				{ 
				  // Only a non-null child is subscribed.
				  SubscribeToChildObject(FileExtensionsSchemaName, value);
        }
       
        // Try to commit the transaction                
        Transactions.Manager tm = TransactionManager;
        
        try
        {
          //Wrap our event in a transaction
          if (tm != null)
          {
            tm.BeginTransaction();
          }
          
          // Type is set to Action.Modified whether the child was replaced or cleared.
          propertyChangedEvent.Type = Action.Modified;
          OnChanged(this, propertyChangedEvent);

          OnPropertyChanged(FileExtensionsSchemaName);
     

          if (tm != null)
          {
            tm.Commit();
          }
        }
        catch (Exception e)
        {
          // Undo for business-rule violations, Rollback for other failures, then the exception is
          // thrown again.
          if (e is AomBusinessRuleViolationException)
          {
            if (tm != null)
            {
              tm.Undo();
            }
          }
          else
          {
            if (tm != null)
            {
              tm.Rollback();
            }
          }
          throw e;
        }
      }
    }
  
    #endregion
    
    #region ToString

    /// <summary>
    /// Overridden version of ToString() method
    /// </summary>
    public override string ToString()
    {
      // Returns the base class's Xml property, so printing or logging the object shows its
      // serialized XML instead of the type name.
      return(Xml);
    }

    #endregion
  }
}
