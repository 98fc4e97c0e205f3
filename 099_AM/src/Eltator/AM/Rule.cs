/*
 * Defines the AM.Rule object. A static factory builds either this class or a configured subclass
 * and then calls Reset on the result. Scalar values live in the inherited m_attributes and m_enums
 * dictionaries, and child objects live in m_objects, each keyed by the matching SchemaName
 * constant. On a read, a missing scalar falls back to its default in the static AMSchema
 * definition, and a missing child is created empty on the spot. Each setter captures the old
 * value, raises OnChanging and stores the new value. It then raises OnChanged and
 * OnPropertyChanged inside a transaction of the optional TransactionManager. On failure it calls
 * Undo for a business-rule violation or Rollback for any other exception, and rethrows.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
using System.Security.Principal;

using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Events;
using ValroTro.Aom.Serialization.Attributes;
using Eltator.AM;

namespace Eltator.AM
{
  /// <summary>
  /// AM.Rule Class
  /// </summary>
  [Serializable]
  [AomXmlClass( FullyQualifiedName = "AM.Rule" )]
  public class Rule : AomObject
  {
    /// <summary>
    /// Describes which sub-class assembly to use, when AOM publishes objects of this class. A sub-class assembly may implement some additional properties, methods and events when compared to this class. Therefore, for default behaviour, we should use the same class as the published object.
    /// By default, we want to use this class if the published class is AM.Rule and not any class inheriting from AM.Rule. However, if the published class is a sub-class of
    /// AM.Rule, this class should use the sub-class itself (as it is sure to have the same API).
    /// </summary>
    public static Assembly SubClassAssembly = null;

    /// <summary>
    /// Describes which sub-class to use, when AOM publishes objects of this class.
    /// </summary>
    public static string SubClassName = null;

    /// <summary>
    /// Factory Method for this class. Use this instead of class constructors, as AOM will determine which assmebly/sub-class to instantiate based on the schemas published from the server and the contents of App Portal.
    /// </summary>
    public static Rule ManufactureInstance()
    {
      // The subclass path is taken only when the assembly is set and the class name is non-empty.
      // A null or empty SubClassName falls back to this class even when SubClassAssembly is set.
      // Both statics are shared by every caller, so they must be assigned before the first
      // instance is manufactured if a subclass is wanted.
      Rule instance = null;
      if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
      {
        // Assembly.GetType resolves the name inside the configured assembly only. It matches the
        // full type name, namespace included, not a short class name.
        Type subclass = SubClassAssembly.GetType( SubClassName );
        // InvokeMember with InvokeMethod is called with no binder, no target and no arguments.
        // This calls a static parameterless ManufactureInstance on the subclass, so that class's
        // own factory decides how the object is built. The 'as' cast turns any result that is not
        // a Rule into null, which the check below then reports.
        instance = subclass.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, null ) as Rule;
      }
      else
      {
        // Default path. The protected constructor is reachable here because the factory is a
        // member of the class itself.
        instance = new Rule();
      }

      // This can only be true on the subclass path, when that factory returned null or an object
      // that is not a Rule. A direct construction never yields null.
      if( instance == null )
      {
        throw new AomApplicationException( "ERROR: Failed to create an instance of class Rule" );
      }

      // Set up attributes, objects and enum values
      instance.Reset();

      // Reset has already run on the instance by this point, whichever path created it. So a
      // subclass-built object is also reset here after its own factory finished.
      return instance;
    }

    /// <summary>
    /// Protected constructor - object must be created using the factory method
    /// </summary>
    protected Rule() : base()
    {
    }

    /// <summary>
    /// The fully qualified AOM schema name for this class
    /// </summary>
    [Category("Aom Schema Definition")]
    public override string AomSchemaClassName
    {
      // This literal equals the FullyQualifiedName in the AomXmlClass attribute and the static
      // AomStaticSchemaClassName field. Changing one of the three without the others would make
      // them disagree.
      get
      {
        return "AM.Rule";
      }
    }

    /// <summary>
    /// The schema definition that defines this class
    /// </summary>
    [Category("Aom Schema Definition")]
    public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
    {
      get
      {
        // Returns the shared AMSchema.Definition. Its Static part supplies the attribute and enum
        // defaults that the getters and setters below fall back on.
        return AMSchema.Definition;
      }
    }

    /// <summary>
    /// Schema Property Name
    /// </summary>
    public const string NameSchemaName = "Name";
    /// <summary>
    /// AOM Property Name
    /// </summary>
    [AomXmlAttribute]
    public string Name
    {
      // Lookup order: a value stored in m_attributes wins. Otherwise the static schema default for
      // 'AM.Rule.Name' is used. If neither exists the getter throws instead of returning null.
      get
      {
        object value;
        if( m_attributes.TryGetValue( Rule.NameSchemaName, out value ) )
        {
          // Convert.ToString turns a stored null into an empty string, so a Name explicitly set to
          // null reads back as empty, not null.
          return Convert.ToString( value );
        }
        else
        {
          AomAttribute attribute;
          // The schema table is keyed by the fully qualified 'AM.Rule.Name', whereas m_attributes
          // uses the short NameSchemaName. The two keys are not interchangeable.
          if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.Rule.Name", out attribute ) )
          {
            return Convert.ToString( attribute.Default );
          }
        }
        // Only reached for an object with no stored Name whose static schema also lacks the
        // attribute.
        throw new ApplicationException( "ERROR: The attribute 'AM.Rule.Name' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
      }
      // There is no validation. Any string, including null, is accepted and stored as given.
      set
      {
        object oldValue;
        bool usedDefault = false; AomAttribute attribute;
        // The schema default stands in as the old value only when nothing has been stored yet, and
        // usedDefault carries that fact into the args. If the schema lacks the attribute too,
        // oldValue stays null and usedDefault stays false.
        if( !m_attributes.TryGetValue( Rule.NameSchemaName, out oldValue ) && AMSchema.Definition.Static.Attributes.TryGetValue( "AM.Rule.Name", out attribute ) )
        {
          oldValue = Convert.ToString( attribute.Default );
          usedDefault = true;
        }
        // One args object serves both the Changing and the Changed notification; only its Type is
        // switched further down.
        PropertyArgs args = new PropertyArgs( this, Rule.NameSchemaName, true, value, oldValue, usedDefault );
        // OnChanging runs before the store. An exception thrown from it leaves m_attributes
        // untouched and the transaction is never begun.
        OnChanging( this, args );
        // The write happens before the transaction starts, so Changed handlers and
        // OnPropertyChanged already read the new Name.
        m_attributes[Rule.NameSchemaName] = value;
        // TransactionManager may be null, and every manager call below is guarded. Without a
        // manager the notifications still run, but nothing is begun, committed, undone or rolled
        // back here.
        Manager manager = TransactionManager;
        try
        {
          if( manager != null )
          {
            manager.BeginTransaction();
          }
          // Switching Type turns the same args into the after-change notification.
          args.Type = ValroTro.Aom.Events.Action.Changed;
          OnChanged( this, args );
          OnPropertyChanged( Rule.NameSchemaName );
          if( manager != null )
          {
            manager.Commit();
          }
        }
        catch( Exception e )
        {
          // Exceptions raised by the Changed notifications are split in two. A business-rule
          // violation is answered with Undo, and anything else with Rollback. In both cases the
          // exception is rethrown to the setter's caller.
          if( e is AomBusinessRuleViolationException )
          {
            if( manager != null )
            {
              manager.Undo();
            }
          }
          else
          {
            if( manager != null )
            {
              manager.Rollback();
            }
          }
          throw e;
        }
      }
    }

    /// <summary>
    /// Schema Property Name
    /// </summary>
    public const string SecurityLevelSchemaName = "SecurityLevel";
    /// <summary>
    /// AOM Property Name
    /// </summary>
    [AomXmlEnum( Type = "Integer" )]
    public SecurityLevel SecurityLevel
    {
      // Same lookup order as Name, but against m_enums and the schema's Enums table.
      get
      {
        object value;
        if( m_enums.TryGetValue( Rule.SecurityLevelSchemaName, out value ) )
        {
          // The stored value is round-tripped through its string form. Enum.Parse accepts a member
          // name or a numeric string, so a stored enum parses back to the same member, and a
          // stored integer 2 parses to the SecurityLevel whose underlying value is 2.
          return ( SecurityLevel )Enum.Parse( typeof( SecurityLevel ), value.ToString() );
        }
        else
        {
          AomEnum enum_definition;
          if( AMSchema.Definition.Static.Enums.TryGetValue( "AM.Rule.SecurityLevel", out enum_definition ) )
          {
            // The default comes from the schema entry's Value, parsed the same way as a stored
            // value.
            return ( SecurityLevel )Enum.Parse( typeof( SecurityLevel ), enum_definition.Value.ToString() );
          }
        }
        throw new ApplicationException( "ERROR: The enum 'AM.Rule.SecurityLevel' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
      }
      set
      {
        // Validation comes first, before the old value is read or any event is raised. An
        // out-of-range value therefore throws ArgumentOutOfRangeException with no change to this
        // object.
        if( !SecurityLevelHelpers.IsValid(value) )
        {
          throw new ArgumentOutOfRangeException( "value", "The 'value' parameter is invalid. It must be one of the following: " + SecurityLevelHelpers.AllowedValues );
        }
        object oldValue;
        bool usedDefault = false; AomEnum enum_definition;
        if( !m_enums.TryGetValue( Rule.SecurityLevelSchemaName, out oldValue ) && AMSchema.Definition.Static.Enums.TryGetValue( "AM.Rule.SecurityLevel", out enum_definition ) )
        {
          usedDefault = true;
          oldValue = ( SecurityLevel ) Enum.Parse( typeof( SecurityLevel ), enum_definition.Value.ToString() );
        }
        PropertyArgs args = new PropertyArgs( this, Rule.SecurityLevelSchemaName, true, value, oldValue, usedDefault );
        OnChanging( this, args );
        // The enum value itself is stored; the getter's string round-trip turns it back into a
        // SecurityLevel on read.
        m_enums[Rule.SecurityLevelSchemaName] = value;
        // From here the transaction handling matches the Name setter.
        Manager manager = TransactionManager;
        try
        {
          if( manager != null )
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.Changed;
          OnChanged( this, args );
          OnPropertyChanged( Rule.SecurityLevelSchemaName );
          if( manager != null )
          {
            manager.Commit();
          }
        }
        catch( Exception e )
        {
          // A business-rule violation undoes through the manager; other failures roll back. Either
          // way the caller still receives the exception.
          if( e is AomBusinessRuleViolationException )
          {
            if( manager != null )
            {
              manager.Undo();
            }
          }
          else
          {
            if( manager != null )
            {
              manager.Rollback();
            }
          }
          throw e;
        }
      }
    }

    /// <summary>
    /// Schema Property Name
    /// </summary>
    public const string AccessibleFilesSchemaName = "AccessibleFiles";
    /// <summary>
    /// AOM Property Name
    /// </summary>
    [AomXmlObject]
    [Browsable( false )]
    public FileCollection AccessibleFiles
    {
      // A read never reports a missing child. When the key is absent, a new empty FileCollection
      // is manufactured, cached under the key and subscribed, so later reads return that same
      // instance. This lazy creation raises no Changing or Changed events.
      get
      {
        object value;
        if( m_objects.TryGetValue( Rule.AccessibleFilesSchemaName, out value ) )
        {
          return ( FileCollection ) value;
        }
        else
        {
          // The collection's own factory is used, so any subclass configured for FileCollection is
          // honoured here as well.
          FileCollection aomobject = FileCollection.ManufactureInstance();
          // If the factory yields null, nothing is cached and null is returned, so the next read
          // tries again.
          if( aomobject != null )
          {
            m_objects[Rule.AccessibleFilesSchemaName] = aomobject;
            SubscribeToChildObject( Rule.AccessibleFilesSchemaName, aomobject );
          }
          return aomobject;
        }
      }
      // Order matters in this setter. It checks ownership, raises Changing, swaps the
      // subscription, stores the value, and only then opens the transaction for the Changed
      // notifications.
      set
      {
        // Only a value already reporting IsOwned is rejected. Null passes this check and clears
        // the child.
        if( value != null && value.IsOwned )
        {
          throw new AomObjectAlreadyOwnedException();  // Trying to attached an AomObject that is already owned
        }
        object old_value;
        bool was_null = false;
        // TryGetValue leaves old_value null when no child has been created yet; that is why the
        // unsubscribe below is guarded.
        m_objects.TryGetValue( Rule.AccessibleFilesSchemaName, out old_value );
        // The IsObjectNull result goes into the args slot that the scalar setters fill with
        // usedDefault.
        was_null = IsObjectNull( Rule.AccessibleFilesSchemaName );
        PropertyArgs args = new PropertyArgs( this, Rule.AccessibleFilesSchemaName, true, value, old_value, was_null );
        // Changing is raised before any subscription or storage change. A throwing handler
        // therefore leaves the old child stored and subscribed.
        OnChanging( this, args );
        // The outgoing child is unsubscribed before the new one is stored under the same key, so
        // the key never carries two subscriptions.
        if( old_value != null )
        {
          UnsubscribeFromChildObject( Rule.AccessibleFilesSchemaName );
        }
        // Storing null and then removing the key leaves no entry at all. The next read of
        // AccessibleFiles will manufacture a fresh empty collection rather than return null.
        m_objects[Rule.AccessibleFilesSchemaName] = value;
        if( value == null )
        {
          m_objects.Remove( Rule.AccessibleFilesSchemaName );
        }
        if( value != null )
        {
          // The new child is subscribed before the Changed notifications, so handlers see it
          // attached.
          SubscribeToChildObject( Rule.AccessibleFilesSchemaName, value );
        }
        // Only the notifications run inside the transaction; the store and the subscription swap
        // are already done when it begins.
        Manager manager = TransactionManager;
        try
        {
          if( manager != null )
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.Changed;
          // Changed and then OnPropertyChanged, in that order, both inside the transaction.
          OnChanged( this, args );
          OnPropertyChanged( Rule.AccessibleFilesSchemaName );
          if( manager != null )
          {
            manager.Commit();
          }
        }
        catch( Exception e )
        {
          // The failure split matches the scalar setters: Undo for a business-rule violation,
          // Rollback otherwise, then rethrow.
          if( e is AomBusinessRuleViolationException )
          {
            if( manager != null )
            {
              manager.Undo();
            }
          }
          else
          {
            if( manager != null )
            {
              manager.Rollback();
            }
          }
          throw e;
        }
      }
    }

    /// <summary>
    /// Schema Property Name
    /// </summary>
    public const string AccessibleFoldersSchemaName = "AccessibleFolders";
    /// <summary>
    /// AOM Property Name
    /// </summary>
    [AomXmlObject]
    [Browsable( false )]
    public FolderCollection AccessibleFolders
    {
      // Works like AccessibleFiles but for a FolderCollection under its own key. The first read
      // creates, caches and subscribes an empty collection without raising events.
      get
      {
        object value;
        if( m_objects.TryGetValue( Rule.AccessibleFoldersSchemaName, out value ) )
        {
          return ( FolderCollection ) value;
        }
        else
        {
          // Built through FolderCollection's factory; a null result is returned without being
          // cached.
          FolderCollection aomobject = FolderCollection.ManufactureInstance();
          if( aomobject != null )
          {
            m_objects[Rule.AccessibleFoldersSchemaName] = aomobject;
            SubscribeToChildObject( Rule.AccessibleFoldersSchemaName, aomobject );
          }
          return aomobject;
        }
      }
      // Same sequence as the other child setters: ownership check, Changing, unsubscribe old,
      // store or remove, subscribe new, then the Changed notifications in a transaction.
      set
      {
        // A collection already owned elsewhere is refused before any state changes.
        if( value != null && value.IsOwned )
        {
          throw new AomObjectAlreadyOwnedException();  // Trying to attached an AomObject that is already owned
        }
        object old_value;
        bool was_null = false;
        // old_value stays null when the folder collection was never read or assigned.
        m_objects.TryGetValue( Rule.AccessibleFoldersSchemaName, out old_value );
        was_null = IsObjectNull( Rule.AccessibleFoldersSchemaName );
        PropertyArgs args = new PropertyArgs( this, Rule.AccessibleFoldersSchemaName, true, value, old_value, was_null );
        OnChanging( this, args );
        if( old_value != null )
        {
          UnsubscribeFromChildObject( Rule.AccessibleFoldersSchemaName );
        }
        // Assigning null removes the key, so a later read yields a new empty FolderCollection.
        m_objects[Rule.AccessibleFoldersSchemaName] = value;
        if( value == null )
        {
          m_objects.Remove( Rule.AccessibleFoldersSchemaName );
        }
        if( value != null )
        {
          SubscribeToChildObject( Rule.AccessibleFoldersSchemaName, value );
        }
        // Without a manager, the Changed notifications still run but no transaction wraps them.
        Manager manager = TransactionManager;
        try
        {
          if( manager != null )
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.Changed;
          OnChanged( this, args );
          OnPropertyChanged( Rule.AccessibleFoldersSchemaName );
          if( manager != null )
          {
            manager.Commit();
          }
        }
        catch( Exception e )
        {
          // A business-rule violation leads to Undo; any other exception leads to Rollback; both
          // rethrow.
          if( e is AomBusinessRuleViolationException )
          {
            if( manager != null )
            {
              manager.Undo();
            }
          }
          else
          {
            if( manager != null )
            {
              manager.Rollback();
            }
          }
          throw e;
        }
      }
    }

    /// <summary>
    /// Schema Property Name
    /// </summary>
    public const string AccessibleDrivesSchemaName = "AccessibleDrives";
    /// <summary>
    /// AOM Property Name
    /// </summary>
    [AomXmlObject]
    [Browsable( false )]
    public DriveCollection AccessibleDrives
    {
      // DriveCollection child with lazy creation on first read, cached under
      // AccessibleDrivesSchemaName.
      get
      {
        object value;
        if( m_objects.TryGetValue( Rule.AccessibleDrivesSchemaName, out value ) )
        {
          return ( DriveCollection ) value;
        }
        else
        {
          // The created collection becomes the cached child only if the factory returned non-null.
          DriveCollection aomobject = DriveCollection.ManufactureInstance();
          if( aomobject != null )
          {
            m_objects[Rule.AccessibleDrivesSchemaName] = aomobject;
            SubscribeToChildObject( Rule.AccessibleDrivesSchemaName, aomobject );
          }
          return aomobject;
        }
      }
      // Setter follows the shared child-assignment order; OnChanging sees the old and new
      // collections before anything is swapped.
      set
      {
        if( value != null && value.IsOwned )
        {
          throw new AomObjectAlreadyOwnedException();  // Trying to attached an AomObject that is already owned
        }
        object old_value;
        bool was_null = false;
        // No child yet means old_value is null and no unsubscribe happens.
        m_objects.TryGetValue( Rule.AccessibleDrivesSchemaName, out old_value );
        was_null = IsObjectNull( Rule.AccessibleDrivesSchemaName );
        PropertyArgs args = new PropertyArgs( this, Rule.AccessibleDrivesSchemaName, true, value, old_value, was_null );
        OnChanging( this, args );
        if( old_value != null )
        {
          UnsubscribeFromChildObject( Rule.AccessibleDrivesSchemaName );
        }
        // The write is followed by removal when the value is null, so the map never holds a null
        // entry for this key.
        m_objects[Rule.AccessibleDrivesSchemaName] = value;
        if( value == null )
        {
          m_objects.Remove( Rule.AccessibleDrivesSchemaName );
        }
        if( value != null )
        {
          SubscribeToChildObject( Rule.AccessibleDrivesSchemaName, value );
        }
        // Manager calls are skipped when TransactionManager is null.
        Manager manager = TransactionManager;
        try
        {
          if( manager != null )
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.Changed;
          OnChanged( this, args );
          OnPropertyChanged( Rule.AccessibleDrivesSchemaName );
          if( manager != null )
          {
            manager.Commit();
          }
        }
        catch( Exception e )
        {
          // Undo answers business-rule violations; Rollback answers everything else.
          if( e is AomBusinessRuleViolationException )
          {
            if( manager != null )
            {
              manager.Undo();
            }
          }
          else
          {
            if( manager != null )
            {
              manager.Rollback();
            }
          }
          throw e;
        }
      }
    }

    /// <summary>
    /// Schema Property Name
    /// </summary>
    public const string AccessibleSignaturesSchemaName = "AccessibleSignatures";
    /// <summary>
    /// AOM Property Name
    /// </summary>
    [AomXmlObject]
    [Browsable( false )]
    public SignatureFileCollection AccessibleSignatures
    {
      // SignatureFileCollection child, created empty and subscribed on first read if absent.
      get
      {
        object value;
        if( m_objects.TryGetValue( Rule.AccessibleSignaturesSchemaName, out value ) )
        {
          return ( SignatureFileCollection ) value;
        }
        else
        {
          // A null from the factory is passed back to the caller uncached.
          SignatureFileCollection aomobject = SignatureFileCollection.ManufactureInstance();
          if( aomobject != null )
          {
            m_objects[Rule.AccessibleSignaturesSchemaName] = aomobject;
            SubscribeToChildObject( Rule.AccessibleSignaturesSchemaName, aomobject );
          }
          return aomobject;
        }
      }
      // Ownership is checked before Changing, so a refused collection raises no events.
      set
      {
        if( value != null && value.IsOwned )
        {
          throw new AomObjectAlreadyOwnedException();  // Trying to attached an AomObject that is already owned
        }
        object old_value;
        bool was_null = false;
        m_objects.TryGetValue( Rule.AccessibleSignaturesSchemaName, out old_value );
        was_null = IsObjectNull( Rule.AccessibleSignaturesSchemaName );
        PropertyArgs args = new PropertyArgs( this, Rule.AccessibleSignaturesSchemaName, true, value, old_value, was_null );
        OnChanging( this, args );
        // The old child's subscription is dropped before the key is overwritten.
        if( old_value != null )
        {
          UnsubscribeFromChildObject( Rule.AccessibleSignaturesSchemaName );
        }
        // A null assignment ends with the key removed; reading afterwards manufactures a new empty
        // collection.
        m_objects[Rule.AccessibleSignaturesSchemaName] = value;
        if( value == null )
        {
          m_objects.Remove( Rule.AccessibleSignaturesSchemaName );
        }
        if( value != null )
        {
          SubscribeToChildObject( Rule.AccessibleSignaturesSchemaName, value );
        }
        // The Changed notifications for this key run under the manager's transaction when one is
        // present.
        Manager manager = TransactionManager;
        try
        {
          if( manager != null )
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.Changed;
          OnChanged( this, args );
          OnPropertyChanged( Rule.AccessibleSignaturesSchemaName );
          if( manager != null )
          {
            manager.Commit();
          }
        }
        catch( Exception e )
        {
          if( e is AomBusinessRuleViolationException )
          {
            if( manager != null )
            {
              manager.Undo();
            }
          }
          else
          {
            if( manager != null )
            {
              manager.Rollback();
            }
          }
          throw e;
        }
      }
    }

    /// <summary>
    /// Schema Property Name
    /// </summary>
    public const string AccessibleNetworkConnectionsSchemaName = "AccessibleNetworkConnections";
    /// <summary>
    /// AOM Property Name
    /// </summary>
    [AomXmlObject]
    [Browsable( false )]
    public NetworkConnectionCollection AccessibleNetworkConnections
    {
      // NetworkConnectionCollection child, lazily created and subscribed under its own key.
      get
      {
        object value;
        if( m_objects.TryGetValue( Rule.AccessibleNetworkConnectionsSchemaName, out value ) )
        {
          return ( NetworkConnectionCollection ) value;
        }
        else
        {
          // Only a non-null result from the factory is stored and subscribed.
          NetworkConnectionCollection aomobject = NetworkConnectionCollection.ManufactureInstance();
          if( aomobject != null )
          {
            m_objects[Rule.AccessibleNetworkConnectionsSchemaName] = aomobject;
            SubscribeToChildObject( Rule.AccessibleNetworkConnectionsSchemaName, aomobject );
          }
          return aomobject;
        }
      }
      // Same ordering as the other child setters; the ownership check runs first and blocks any
      // change.
      set
      {
        if( value != null && value.IsOwned )
        {
          throw new AomObjectAlreadyOwnedException();  // Trying to attached an AomObject that is already owned
        }
        object old_value;
        bool was_null = false;
        m_objects.TryGetValue( Rule.AccessibleNetworkConnectionsSchemaName, out old_value );
        was_null = IsObjectNull( Rule.AccessibleNetworkConnectionsSchemaName );
        PropertyArgs args = new PropertyArgs( this, Rule.AccessibleNetworkConnectionsSchemaName, true, value, old_value, was_null );
        OnChanging( this, args );
        if( old_value != null )
        {
          UnsubscribeFromChildObject( Rule.AccessibleNetworkConnectionsSchemaName );
        }
        // Null is stored and then removed, leaving no entry; non-null values stay and are
        // subscribed next.
        m_objects[Rule.AccessibleNetworkConnectionsSchemaName] = value;
        if( value == null )
        {
          m_objects.Remove( Rule.AccessibleNetworkConnectionsSchemaName );
        }
        if( value != null )
        {
          SubscribeToChildObject( Rule.AccessibleNetworkConnectionsSchemaName, value );
        }
        // An exception from Changed or OnPropertyChanged is routed to Undo or Rollback and then
        // rethrown.
        Manager manager = TransactionManager;
        try
        {
          if( manager != null )
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.Changed;
          OnChanged( this, args );
          OnPropertyChanged( Rule.AccessibleNetworkConnectionsSchemaName );
          if( manager != null )
          {
            manager.Commit();
          }
        }
        catch( Exception e )
        {
          if( e is AomBusinessRuleViolationException )
          {
            if( manager != null )
            {
              manager.Undo();
            }
          }
          else
          {
            if( manager != null )
            {
              manager.Rollback();
            }
          }
          throw e;
        }
      }
    }

    /// <summary>
    /// Schema Property Name
    /// </summary>
    public const string AccessibleApplicationGroupsSchemaName = "AccessibleApplicationGroups";
    /// <summary>
    /// AOM Property Name
    /// </summary>
    [AomXmlObject]
    [Browsable( false )]
    public ApplicationGroupReferenceDictionary AccessibleApplicationGroups
    {
      // ApplicationGroupReferenceDictionary child, created empty on first read and kept under
      // AccessibleApplicationGroupsSchemaName.
      get
      {
        object value;
        if( m_objects.TryGetValue( Rule.AccessibleApplicationGroupsSchemaName, out value ) )
        {
          return ( ApplicationGroupReferenceDictionary ) value;
        }
        else
        {
          // The dictionary's own factory builds the instance; a null result is not cached.
          ApplicationGroupReferenceDictionary aomobject = ApplicationGroupReferenceDictionary.ManufactureInstance();
          if( aomobject != null )
          {
            m_objects[Rule.AccessibleApplicationGroupsSchemaName] = aomobject;
            SubscribeToChildObject( Rule.AccessibleApplicationGroupsSchemaName, aomobject );
          }
          return aomobject;
        }
      }
      // Assignment raises Changing with the previous dictionary, or null if none was ever created.
      set
      {
        if( value != null && value.IsOwned )
        {
          throw new AomObjectAlreadyOwnedException();  // Trying to attached an AomObject that is already owned
        }
        object old_value;
        bool was_null = false;
        m_objects.TryGetValue( Rule.AccessibleApplicationGroupsSchemaName, out old_value );
        was_null = IsObjectNull( Rule.AccessibleApplicationGroupsSchemaName );
        PropertyArgs args = new PropertyArgs( this, Rule.AccessibleApplicationGroupsSchemaName, true, value, old_value, was_null );
        OnChanging( this, args );
        if( old_value != null )
        {
          UnsubscribeFromChildObject( Rule.AccessibleApplicationGroupsSchemaName );
        }
        // After this write and the null removal, the key holds either the new dictionary or
        // nothing.
        m_objects[Rule.AccessibleApplicationGroupsSchemaName] = value;
        if( value == null )
        {
          m_objects.Remove( Rule.AccessibleApplicationGroupsSchemaName );
        }
        if( value != null )
        {
          SubscribeToChildObject( Rule.AccessibleApplicationGroupsSchemaName, value );
        }
        // The transaction wraps only the Changed and PropertyChanged notifications.
        Manager manager = TransactionManager;
        try
        {
          if( manager != null )
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.Changed;
          OnChanged( this, args );
          OnPropertyChanged( Rule.AccessibleApplicationGroupsSchemaName );
          if( manager != null )
          {
            manager.Commit();
          }
        }
        catch( Exception e )
        {
          if( e is AomBusinessRuleViolationException )
          {
            if( manager != null )
            {
              manager.Undo();
            }
          }
          else
          {
            if( manager != null )
            {
              manager.Rollback();
            }
          }
          throw e;
        }
      }
    }

    /// <summary>
    /// Schema Property Name
    /// </summary>
    public const string ProhibitedFilesSchemaName = "ProhibitedFiles";
    /// <summary>
    /// AOM Property Name
    /// </summary>
    [AomXmlObject]
    [Browsable( false )]
    public FileCollection ProhibitedFiles
    {
      // Uses the same FileCollection type as AccessibleFiles but its own key, so the two are
      // separate objects with separate subscriptions.
      get
      {
        object value;
        if( m_objects.TryGetValue( Rule.ProhibitedFilesSchemaName, out value ) )
        {
          return ( FileCollection ) value;
        }
        else
        {
          // Created through FileCollection's factory on first read; cached and subscribed only
          // when non-null.
          FileCollection aomobject = FileCollection.ManufactureInstance();
          if( aomobject != null )
          {
            m_objects[Rule.ProhibitedFilesSchemaName] = aomobject;
            SubscribeToChildObject( Rule.ProhibitedFilesSchemaName, aomobject );
          }
          return aomobject;
        }
      }
      // A collection is rejected here if it already reports IsOwned, for example if it is still
      // held elsewhere.
      set
      {
        if( value != null && value.IsOwned )
        {
          throw new AomObjectAlreadyOwnedException();  // Trying to attached an AomObject that is already owned
        }
        object old_value;
        bool was_null = false;
        m_objects.TryGetValue( Rule.ProhibitedFilesSchemaName, out old_value );
        was_null = IsObjectNull( Rule.ProhibitedFilesSchemaName );
        PropertyArgs args = new PropertyArgs( this, Rule.ProhibitedFilesSchemaName, true, value, old_value, was_null );
        OnChanging( this, args );
        if( old_value != null )
        {
          UnsubscribeFromChildObject( Rule.ProhibitedFilesSchemaName );
        }
        // Setting null removes the key; the next read returns a fresh empty FileCollection.
        m_objects[Rule.ProhibitedFilesSchemaName] = value;
        if( value == null )
        {
          m_objects.Remove( Rule.ProhibitedFilesSchemaName );
        }
        if( value != null )
        {
          SubscribeToChildObject( Rule.ProhibitedFilesSchemaName, value );
        }
        Manager manager = TransactionManager;
        try
        {
          if( manager != null )
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.Changed;
          OnChanged( this, args );
          OnPropertyChanged( Rule.ProhibitedFilesSchemaName );
          if( manager != null )
          {
            manager.Commit();
          }
        }
        catch( Exception e )
        {
          if( e is AomBusinessRuleViolationException )
          {
            if( manager != null )
            {
              manager.Undo();
            }
          }
          else
          {
            if( manager != null )
            {
              manager.Rollback();
            }
          }
          throw e;
        }
      }
    }

    /// <summary>
    /// Schema Property Name
    /// </summary>
    public const string ProhibitedFoldersSchemaName = "ProhibitedFolders";
    /// <summary>
    /// AOM Property Name
    /// </summary>
    [AomXmlObject]
    [Browsable( false )]
    public FolderCollection ProhibitedFolders
    {
      // FolderCollection under its own key, independent of AccessibleFolders.
      get
      {
        object value;
        if( m_objects.TryGetValue( Rule.ProhibitedFoldersSchemaName, out value ) )
        {
          return ( FolderCollection ) value;
        }
        else
        {
          // A first read both creates and subscribes the collection, without any change events.
          FolderCollection aomobject = FolderCollection.ManufactureInstance();
          if( aomobject != null )
          {
            m_objects[Rule.ProhibitedFoldersSchemaName] = aomobject;
            SubscribeToChildObject( Rule.ProhibitedFoldersSchemaName, aomobject );
          }
          return aomobject;
        }
      }
      // Same assignment order: ownership, Changing, unsubscribe, store or remove, subscribe, then
      // the transaction.
      set
      {
        if( value != null && value.IsOwned )
        {
          throw new AomObjectAlreadyOwnedException();  // Trying to attached an AomObject that is already owned
        }
        object old_value;
        bool was_null = false;
        m_objects.TryGetValue( Rule.ProhibitedFoldersSchemaName, out old_value );
        was_null = IsObjectNull( Rule.ProhibitedFoldersSchemaName );
        PropertyArgs args = new PropertyArgs( this, Rule.ProhibitedFoldersSchemaName, true, value, old_value, was_null );
        OnChanging( this, args );
        if( old_value != null )
        {
          UnsubscribeFromChildObject( Rule.ProhibitedFoldersSchemaName );
        }
        // A null value leaves no entry behind, so reads fall back to lazy creation again.
        m_objects[Rule.ProhibitedFoldersSchemaName] = value;
        if( value == null )
        {
          m_objects.Remove( Rule.ProhibitedFoldersSchemaName );
        }
        if( value != null )
        {
          SubscribeToChildObject( Rule.ProhibitedFoldersSchemaName, value );
        }
        Manager manager = TransactionManager;
        try
        {
          if( manager != null )
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.Changed;
          OnChanged( this, args );
          OnPropertyChanged( Rule.ProhibitedFoldersSchemaName );
          if( manager != null )
          {
            manager.Commit();
          }
        }
        catch( Exception e )
        {
          if( e is AomBusinessRuleViolationException )
          {
            if( manager != null )
            {
              manager.Undo();
            }
          }
          else
          {
            if( manager != null )
            {
              manager.Rollback();
            }
          }
          throw e;
        }
      }
    }

    /// <summary>
    /// Schema Property Name
    /// </summary>
    public const string ProhibitedDrivesSchemaName = "ProhibitedDrives";
    /// <summary>
    /// AOM Property Name
    /// </summary>
    [AomXmlObject]
    [Browsable( false )]
    public DriveCollection ProhibitedDrives
    {
      // DriveCollection under its own key, kept separate from AccessibleDrives.
      get
      {
        object value;
        if( m_objects.TryGetValue( Rule.ProhibitedDrivesSchemaName, out value ) )
        {
          return ( DriveCollection ) value;
        }
        else
        {
          // Cached only when the factory returns an instance.
          DriveCollection aomobject = DriveCollection.ManufactureInstance();
          if( aomobject != null )
          {
            m_objects[Rule.ProhibitedDrivesSchemaName] = aomobject;
            SubscribeToChildObject( Rule.ProhibitedDrivesSchemaName, aomobject );
          }
          return aomobject;
        }
      }
      // OnChanging runs before any swap, so a handler that throws keeps the previous collection in
      // place.
      set
      {
        if( value != null && value.IsOwned )
        {
          throw new AomObjectAlreadyOwnedException();  // Trying to attached an AomObject that is already owned
        }
        object old_value;
        bool was_null = false;
        m_objects.TryGetValue( Rule.ProhibitedDrivesSchemaName, out old_value );
        was_null = IsObjectNull( Rule.ProhibitedDrivesSchemaName );
        PropertyArgs args = new PropertyArgs( this, Rule.ProhibitedDrivesSchemaName, true, value, old_value, was_null );
        OnChanging( this, args );
        if( old_value != null )
        {
          UnsubscribeFromChildObject( Rule.ProhibitedDrivesSchemaName );
        }
        // After storing, a null value is removed rather than kept as a null entry.
        m_objects[Rule.ProhibitedDrivesSchemaName] = value;
        if( value == null )
        {
          m_objects.Remove( Rule.ProhibitedDrivesSchemaName );
        }
        if( value != null )
        {
          SubscribeToChildObject( Rule.ProhibitedDrivesSchemaName, value );
        }
        Manager manager = TransactionManager;
        try
        {
          if( manager != null )
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.Changed;
          OnChanged( this, args );
          OnPropertyChanged( Rule.ProhibitedDrivesSchemaName );
          if( manager != null )
          {
            manager.Commit();
          }
        }
        catch( Exception e )
        {
          if( e is AomBusinessRuleViolationException )
          {
            if( manager != null )
            {
              manager.Undo();
            }
          }
          else
          {
            if( manager != null )
            {
              manager.Rollback();
            }
          }
          throw e;
        }
      }
    }

    /// <summary>
    /// Schema Property Name
    /// </summary>
    public const string ProhibitedSignaturesSchemaName = "ProhibitedSignatures";
    /// <summary>
    /// AOM Property Name
    /// </summary>
    [AomXmlObject]
    [Browsable( false )]
    public SignatureFileCollection ProhibitedSignatures
    {
      // SignatureFileCollection under its own key, separate from AccessibleSignatures.
      get
      {
        object value;
        if( m_objects.TryGetValue( Rule.ProhibitedSignaturesSchemaName, out value ) )
        {
          return ( SignatureFileCollection ) value;
        }
        else
        {
          // Lazy creation here adds a subscription as a side effect of reading.
          SignatureFileCollection aomobject = SignatureFileCollection.ManufactureInstance();
          if( aomobject != null )
          {
            m_objects[Rule.ProhibitedSignaturesSchemaName] = aomobject;
            SubscribeToChildObject( Rule.ProhibitedSignaturesSchemaName, aomobject );
          }
          return aomobject;
        }
      }
      // The ownership check precedes every other step of the assignment.
      set
      {
        if( value != null && value.IsOwned )
        {
          throw new AomObjectAlreadyOwnedException();  // Trying to attached an AomObject that is already owned
        }
        object old_value;
        bool was_null = false;
        m_objects.TryGetValue( Rule.ProhibitedSignaturesSchemaName, out old_value );
        was_null = IsObjectNull( Rule.ProhibitedSignaturesSchemaName );
        PropertyArgs args = new PropertyArgs( this, Rule.ProhibitedSignaturesSchemaName, true, value, old_value, was_null );
        OnChanging( this, args );
        if( old_value != null )
        {
          UnsubscribeFromChildObject( Rule.ProhibitedSignaturesSchemaName );
        }
        // Null assignment removes the key; a later read produces a new empty collection.
        m_objects[Rule.ProhibitedSignaturesSchemaName] = value;
        if( value == null )
        {
          m_objects.Remove( Rule.ProhibitedSignaturesSchemaName );
        }
        if( value != null )
        {
          SubscribeToChildObject( Rule.ProhibitedSignaturesSchemaName, value );
        }
        Manager manager = TransactionManager;
        try
        {
          if( manager != null )
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.Changed;
          OnChanged( this, args );
          OnPropertyChanged( Rule.ProhibitedSignaturesSchemaName );
          if( manager != null )
          {
            manager.Commit();
          }
        }
        catch( Exception e )
        {
          if( e is AomBusinessRuleViolationException )
          {
            if( manager != null )
            {
              manager.Undo();
            }
          }
          else
          {
            if( manager != null )
            {
              manager.Rollback();
            }
          }
          throw e;
        }
      }
    }

    /// <summary>
    /// Schema Property Name
    /// </summary>
    public const string ProhibitedNetworkConnectionsSchemaName = "ProhibitedNetworkConnections";
    /// <summary>
    /// AOM Property Name
    /// </summary>
    [AomXmlObject]
    [Browsable( false )]
    public NetworkConnectionCollection ProhibitedNetworkConnections
    {
      // NetworkConnectionCollection under its own key, separate from AccessibleNetworkConnections.
      get
      {
        object value;
        if( m_objects.TryGetValue( Rule.ProhibitedNetworkConnectionsSchemaName, out value ) )
        {
          return ( NetworkConnectionCollection ) value;
        }
        else
        {
          // Built by the collection's factory; a null result is returned without caching.
          NetworkConnectionCollection aomobject = NetworkConnectionCollection.ManufactureInstance();
          if( aomobject != null )
          {
            m_objects[Rule.ProhibitedNetworkConnectionsSchemaName] = aomobject;
            SubscribeToChildObject( Rule.ProhibitedNetworkConnectionsSchemaName, aomobject );
          }
          return aomobject;
        }
      }
      // Same assignment sequence as every other child property in this class.
      set
      {
        if( value != null && value.IsOwned )
        {
          throw new AomObjectAlreadyOwnedException();  // Trying to attached an AomObject that is already owned
        }
        object old_value;
        bool was_null = false;
        m_objects.TryGetValue( Rule.ProhibitedNetworkConnectionsSchemaName, out old_value );
        was_null = IsObjectNull( Rule.ProhibitedNetworkConnectionsSchemaName );
        PropertyArgs args = new PropertyArgs( this, Rule.ProhibitedNetworkConnectionsSchemaName, true, value, old_value, was_null );
        OnChanging( this, args );
        if( old_value != null )
        {
          UnsubscribeFromChildObject( Rule.ProhibitedNetworkConnectionsSchemaName );
        }
        // After this, the key holds the new collection or, for null, no entry at all.
        m_objects[Rule.ProhibitedNetworkConnectionsSchemaName] = value;
        if( value == null )
        {
          m_objects.Remove( Rule.ProhibitedNetworkConnectionsSchemaName );
        }
        if( value != null )
        {
          SubscribeToChildObject( Rule.ProhibitedNetworkConnectionsSchemaName, value );
        }
        Manager manager = TransactionManager;
        try
        {
          if( manager != null )
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.Changed;
          OnChanged( this, args );
          OnPropertyChanged( Rule.ProhibitedNetworkConnectionsSchemaName );
          if( manager != null )
          {
            manager.Commit();
          }
        }
        catch( Exception e )
        {
          if( e is AomBusinessRuleViolationException )
          {
            if( manager != null )
            {
              manager.Undo();
            }
          }
          else
          {
            if( manager != null )
            {
              manager.Rollback();
            }
          }
          throw e;
        }
      }
    }

    /// <summary>
    /// Schema Property Name
    /// </summary>
    public const string ProhibitedApplicationGroupsSchemaName = "ProhibitedApplicationGroups";
    /// <summary>
    /// AOM Property Name
    /// </summary>
    [AomXmlObject]
    [Browsable( false )]
    public ApplicationGroupReferenceDictionary ProhibitedApplicationGroups
    {
      // ApplicationGroupReferenceDictionary under its own key, separate from
      // AccessibleApplicationGroups.
      get
      {
        object value;
        if( m_objects.TryGetValue( Rule.ProhibitedApplicationGroupsSchemaName, out value ) )
        {
          return ( ApplicationGroupReferenceDictionary ) value;
        }
        else
        {
          // On first read a new dictionary is cached and subscribed without raising change events.
          ApplicationGroupReferenceDictionary aomobject = ApplicationGroupReferenceDictionary.ManufactureInstance();
          if( aomobject != null )
          {
            m_objects[Rule.ProhibitedApplicationGroupsSchemaName] = aomobject;
            SubscribeToChildObject( Rule.ProhibitedApplicationGroupsSchemaName, aomobject );
          }
          return aomobject;
        }
      }
      // Rejects an owned dictionary before raising Changing.
      set
      {
        if( value != null && value.IsOwned )
        {
          throw new AomObjectAlreadyOwnedException();  // Trying to attached an AomObject that is already owned
        }
        object old_value;
        bool was_null = false;
        m_objects.TryGetValue( Rule.ProhibitedApplicationGroupsSchemaName, out old_value );
        was_null = IsObjectNull( Rule.ProhibitedApplicationGroupsSchemaName );
        PropertyArgs args = new PropertyArgs( this, Rule.ProhibitedApplicationGroupsSchemaName, true, value, old_value, was_null );
        OnChanging( this, args );
        if( old_value != null )
        {
          UnsubscribeFromChildObject( Rule.ProhibitedApplicationGroupsSchemaName );
        }
        // A null value is removed right after being stored.
        m_objects[Rule.ProhibitedApplicationGroupsSchemaName] = value;
        if( value == null )
        {
          m_objects.Remove( Rule.ProhibitedApplicationGroupsSchemaName );
        }
        if( value != null )
        {
          SubscribeToChildObject( Rule.ProhibitedApplicationGroupsSchemaName, value );
        }
        Manager manager = TransactionManager;
        try
        {
          if( manager != null )
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.Changed;
          OnChanged( this, args );
          OnPropertyChanged( Rule.ProhibitedApplicationGroupsSchemaName );
          if( manager != null )
          {
            manager.Commit();
          }
        }
        catch( Exception e )
        {
          if( e is AomBusinessRuleViolationException )
          {
            if( manager != null )
            {
              manager.Undo();
            }
          }
          else
          {
            if( manager != null )
            {
              manager.Rollback();
            }
          }
          throw e;
        }
      }
    }

    /// <summary>
    /// Schema Property Name
    /// </summary>
    public const string TrustedVendorsSchemaName = "TrustedVendors";
    /// <summary>
    /// AOM Property Name
    /// </summary>
    [AomXmlObject]
    [Browsable( false )]
    public DigitalCertificateCollection TrustedVendors
    {
      // DigitalCertificateCollection child, created empty and subscribed on first read.
      get
      {
        object value;
        if( m_objects.TryGetValue( Rule.TrustedVendorsSchemaName, out value ) )
        {
          return ( DigitalCertificateCollection ) value;
        }
        else
        {
          // The certificate collection's factory decides the concrete type; null results are not
          // cached.
          DigitalCertificateCollection aomobject = DigitalCertificateCollection.ManufactureInstance();
          if( aomobject != null )
          {
            m_objects[Rule.TrustedVendorsSchemaName] = aomobject;
            SubscribeToChildObject( Rule.TrustedVendorsSchemaName, aomobject );
          }
          return aomobject;
        }
      }
      // Assignment follows the shared child order; old_value is null if the child was never read
      // or set.
      set
      {
        if( value != null && value.IsOwned )
        {
          throw new AomObjectAlreadyOwnedException();  // Trying to attached an AomObject that is already owned
        }
        object old_value;
        bool was_null = false;
        m_objects.TryGetValue( Rule.TrustedVendorsSchemaName, out old_value );
        was_null = IsObjectNull( Rule.TrustedVendorsSchemaName );
        PropertyArgs args = new PropertyArgs( this, Rule.TrustedVendorsSchemaName, true, value, old_value, was_null );
        OnChanging( this, args );
        if( old_value != null )
        {
          UnsubscribeFromChildObject( Rule.TrustedVendorsSchemaName );
        }
        // With null, the key is removed, so the next read manufactures a fresh empty collection.
        m_objects[Rule.TrustedVendorsSchemaName] = value;
        if( value == null )
        {
          m_objects.Remove( Rule.TrustedVendorsSchemaName );
        }
        if( value != null )
        {
          SubscribeToChildObject( Rule.TrustedVendorsSchemaName, value );
        }
        Manager manager = TransactionManager;
        try
        {
          if( manager != null )
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.Changed;
          OnChanged( this, args );
          OnPropertyChanged( Rule.TrustedVendorsSchemaName );
          if( manager != null )
          {
            manager.Commit();
          }
        }
        catch( Exception e )
        {
          if( e is AomBusinessRuleViolationException )
          {
            if( manager != null )
            {
              manager.Undo();
            }
          }
          else
          {
            if( manager != null )
            {
              manager.Rollback();
            }
          }
          throw e;
        }
      }
    }

    /// <summary>
    /// Schema Property Name
    /// </summary>
    public const string UserRightsRulesSchemaName = "UserRightsRules";
    /// <summary>
    /// AOM Property Name
    /// </summary>
    [AomXmlObject]
    [Browsable( false )]
    public URMRules UserRightsRules
    {
      // URMRules child, created through its factory and subscribed when first read.
      get
      {
        object value;
        if( m_objects.TryGetValue( Rule.UserRightsRulesSchemaName, out value ) )
        {
          return ( URMRules ) value;
        }
        else
        {
          // A non-null result becomes the cached child for UserRightsRulesSchemaName.
          URMRules aomobject = URMRules.ManufactureInstance();
          if( aomobject != null )
          {
            m_objects[Rule.UserRightsRulesSchemaName] = aomobject;
            SubscribeToChildObject( Rule.UserRightsRulesSchemaName, aomobject );
          }
          return aomobject;
        }
      }
      // An already-owned URMRules is refused before any events or changes.
      set
      {
        if( value != null && value.IsOwned )
        {
          throw new AomObjectAlreadyOwnedException();  // Trying to attached an AomObject that is already owned
        }
        object old_value;
        bool was_null = false;
        m_objects.TryGetValue( Rule.UserRightsRulesSchemaName, out old_value );
        was_null = IsObjectNull( Rule.UserRightsRulesSchemaName );
        PropertyArgs args = new PropertyArgs( this, Rule.UserRightsRulesSchemaName, true, value, old_value, was_null );
        OnChanging( this, args );
        if( old_value != null )
        {
          UnsubscribeFromChildObject( Rule.UserRightsRulesSchemaName );
        }
        // After a null assignment, no entry remains for this key.
        m_objects[Rule.UserRightsRulesSchemaName] = value;
        if( value == null )
        {
          m_objects.Remove( Rule.UserRightsRulesSchemaName );
        }
        if( value != null )
        {
          SubscribeToChildObject( Rule.UserRightsRulesSchemaName, value );
        }
        Manager manager = TransactionManager;
        try
        {
          if( manager != null )
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.Changed;
          OnChanged( this, args );
          OnPropertyChanged( Rule.UserRightsRulesSchemaName );
          if( manager != null )
          {
            manager.Commit();
          }
        }
        catch( Exception e )
        {
          if( e is AomBusinessRuleViolationException )
          {
            if( manager != null )
            {
              manager.Undo();
            }
          }
          else
          {
            if( manager != null )
            {
              manager.Rollback();
            }
          }
          throw e;
        }
      }
    }

    /// <summary>
    /// Schema Property Name
    /// </summary>
    public const string SelfElevationRulesSchemaName = "SelfElevationRules";
    /// <summary>
    /// AOM Property Name
    /// </summary>
    [AomXmlObject]
    [Browsable( false )]
    public SelfElevationRules SelfElevationRules
    {
      // SelfElevationRules child under SelfElevationRulesSchemaName, created lazily on first read
      // like the other children.
      get
      {
        object value;
        if( m_objects.TryGetValue( Rule.SelfElevationRulesSchemaName, out value ) )
        {
          return ( SelfElevationRules ) value;
        }
        else
        {
          // Cached and subscribed only when the factory returns an instance.
          SelfElevationRules aomobject = SelfElevationRules.ManufactureInstance();
          if( aomobject != null )
          {
            m_objects[Rule.SelfElevationRulesSchemaName] = aomobject;
            SubscribeToChildObject( Rule.SelfElevationRulesSchemaName, aomobject );
          }
          return aomobject;
        }
      }
      // Same ordering as the other child setters: ownership, Changing, subscription swap, store,
      // then the transaction.
      set
      {
        if( value != null && value.IsOwned )
        {
          throw new AomObjectAlreadyOwnedException();  // Trying to attached an AomObject that is already owned
        }
        object old_value;
        bool was_null = false;
        m_objects.TryGetValue( Rule.SelfElevationRulesSchemaName, out old_value );
        was_null = IsObjectNull( Rule.SelfElevationRulesSchemaName );
        PropertyArgs args = new PropertyArgs( this, Rule.SelfElevationRulesSchemaName, true, value, old_value, was_null );
        OnChanging( this, args );
        if( old_value != null )
        {
          UnsubscribeFromChildObject( Rule.SelfElevationRulesSchemaName );
        }
        // A null value is stored and immediately removed, so reads afterwards create a new empty
        // object.
        m_objects[Rule.SelfElevationRulesSchemaName] = value;
        if( value == null )
        {
          m_objects.Remove( Rule.SelfElevationRulesSchemaName );
        }
        if( value != null )
        {
          SubscribeToChildObject( Rule.SelfElevationRulesSchemaName, value );
        }
        Manager manager = TransactionManager;
        try
        {
          if( manager != null )
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.Changed;
          OnChanged( this, args );
          OnPropertyChanged( Rule.SelfElevationRulesSchemaName );
          if( manager != null )
          {
            manager.Commit();
          }
        }
        catch( Exception e )
        {
          // A business-rule violation is undone through the manager; other exceptions are rolled
          // back; both are rethrown.
          if( e is AomBusinessRuleViolationException )
          {
            if( manager != null )
            {
              manager.Undo();
            }
          }
          else
          {
            if( manager != null )
            {
              manager.Rollback();
            }
          }
          throw e;
        }
      }
    }

    /// <summary>
    /// Delegates to the inherited Xml property, so converting a Rule to a string yields that
    /// property's text rather than the type name.
    /// </summary>
    public override string ToString()
    {
      return Xml;
    }

    /// <summary>
    /// A public static field that is not readonly, so other code can reassign it. It holds the same
    /// schema name as AomSchemaClassName, but callers can reach it without an instance.
    /// </summary>
    public static string AomStaticSchemaClassName = "AM.Rule";
  }
}
