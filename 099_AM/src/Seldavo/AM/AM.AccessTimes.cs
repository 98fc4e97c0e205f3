/*
 * Holds one TimeRangeCollection per weekday as a schema object of type "AM.AccessTimes", built
 * through the static ManufactureInstance factory, which can hand construction to a subclass named
 * at runtime. Each day property keeps its collection in the base class's m_objects dictionary
 * under the day's key. A read creates, stores and subscribes to an empty collection the first
 * time. A write rejects an owned collection, raises OnChanging, swaps the child subscription, then
 * raises OnChanged and OnPropertyChanged inside a transaction when a manager is present.
 * AMSchemaHelper prefixes "Seldavo." to "AM.AccessTimes" to reach this class.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Events;
using System.Collections.Generic;
using ValroTro.Aom;
using Seldavo.AM;

namespace Seldavo.AM
{
  /// <summary>
  /// Original Name: AM.AccessTimes
  /// </summary>
  /// <remarks>
  /// Do not modify this file it will be automatically overwritten
  /// </remarks>
  [ Serializable ]
  [AomXmlClassAttribute(FullyQualifiedName="AM.AccessTimes")]
  public  class  AccessTimes : AomObject  {
    #region Code to support subclassing
    /// <summary>
    /// This works together with a non-empty SubClassName. ManufactureInstance then resolves that
    /// type in the given assembly and calls its static ManufactureInstance instead of constructing
    /// AccessTimes directly. Both fields are static, so the choice applies to every instance made
    /// afterwards.
    /// </summary>
    public static System.Reflection.Assembly SubClassAssembly = null;
    public static string SubClassName = null;
    #endregion

    #region members

        /// <summary>
        /// Each constant equals the dictionary key and property name used by the matching day
        /// property below. The property bodies repeat these strings as literals rather than reading
        /// the constants, so renaming a key means changing both places.
        /// </summary>
        public const string MondayTimeRangeCollectionSchemaName = "MondayTimeRangeCollection";
    public const string TuesdayTimeRangeCollectionSchemaName = "TuesdayTimeRangeCollection";
    public const string WednesdayTimeRangeCollectionSchemaName = "WednesdayTimeRangeCollection";
    public const string ThursdayTimeRangeCollectionSchemaName = "ThursdayTimeRangeCollection";
    public const string FridayTimeRangeCollectionSchemaName = "FridayTimeRangeCollection";
    public const string SaturdayTimeRangeCollectionSchemaName = "SaturdayTimeRangeCollection";
    public const string SundayTimeRangeCollectionSchemaName = "SundayTimeRangeCollection";

    #endregion
    #region constructor

    /// <summary>
    /// Protected so that callers go through ManufactureInstance, which also calls Reset on the new
    /// object.
    /// </summary>
    protected AccessTimes() : base() {}

    #endregion

    #region ManufactureInstance
    /// <summary>
    /// Factory method to create a new instance of class AccessTimes
    /// </summary>
    public static AccessTimes ManufactureInstance()
    {
      #region Check for a runtime instanciated subclass

      AccessTimes instance = null;
      // All three checks must pass for the subclass path. A null assembly or a null or empty
      // SubClassName falls through to a plain AccessTimes.
      if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
      {
        Type derived        = SubClassAssembly.GetType(SubClassName);

        // The subclass type must expose a public static ManufactureInstance with no parameters.
        // The 'as' cast turns a result that is not an AccessTimes into null, which the check below
        // reports.
        instance = derived.InvokeMember("ManufactureInstance",System.Reflection.BindingFlags.InvokeMethod,null,null,null) as AccessTimes;
      }
      else
      {
        instance = new AccessTimes();
      }

      #endregion

      // Reached only when the reflected factory returned null or an unrelated type, since the
      // direct constructor path cannot yield null.
      if (instance == null)
        throw new AomApplicationException("ERROR: Failed to create an instance of class AccessTimes");

      // Reset runs on whichever instance was produced, including one returned by a subclass
      // factory, before it is handed out.
      instance.Reset();

      return instance;
    }
    #endregion

    #region AomSchemaClassName

    /// <summary>
    /// Returns the schema name of AomObjectBase
    /// </summary>
    /// <returns>schemaname</returns>
    [ System.ComponentModel.Category("Aom Schema Definition") ]
    public override string AomSchemaClassName
    {
      get
      {
        // Must match the FullyQualifiedName in the class attribute and AomStaticSchemaClassName.
        // AMSchemaHelper.ManufactureInstance turns this name into the CLR type
        // Seldavo.AM.AccessTimes by prefixing "Seldavo.".
        return "AM.AccessTimes";
      }
    }
    #endregion

    #region AomSchemaDefinition

  /// <summary>
    /// Returns the schema definition for AomObject
    /// </summary>
    [ System.ComponentModel.Category("Aom Schema Definition") ]
    public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get{ return AMSchema.Definition; } }

  #endregion

#region MondayTimeRangeCollection property

      /// <summary>
      /// Monday's collection lives in m_objects under "MondayTimeRangeCollection". The other six
      /// day properties repeat this exact pattern with their own key, so a change to the flow must
      /// be copied into all seven.
      /// </summary>
      [ AomXmlObjectAttribute() ]
    /// <summary>
  /// Gets/sets the 'MondayTimeRangeCollection' object instance of the object instance.
  /// </summary>
  [System.ComponentModel.Browsable(false)]
  public TimeRangeCollection MondayTimeRangeCollection
  {
    // A stored entry is cast and returned. Otherwise a fresh collection is made, stored and
    // subscribed to, so a first read returns null only if TimeRangeCollection.ManufactureInstance
    // does. This creation raises no OnChanging or OnChanged event and opens no transaction.
    get
    {
      object objMondayTimeRangeCollection = null;

      if (m_objects.TryGetValue("MondayTimeRangeCollection",out objMondayTimeRangeCollection))
        return (TimeRangeCollection)objMondayTimeRangeCollection;

      // Reached on the very first read, or after the setter removed the entry because null was
      // assigned.
      TimeRangeCollection newObj = TimeRangeCollection.ManufactureInstance();
      if (newObj != null)
        {
          m_objects["MondayTimeRangeCollection"] = newObj;

          SubscribeToChildObject("MondayTimeRangeCollection",(AomObjectBase)newObj);
        }

      return newObj;
    }
    // The ownership check and OnChanging both run before m_objects is touched. An exception from
    // either leaves the stored collection and its subscription as they were.
    set
  {
    if( value != null )
    {
      if( value.IsOwned )
        throw new AomObjectAlreadyOwnedException();
    }

    Object objCurrent   = null;
    bool   usedefault = false;

    m_objects.TryGetValue("MondayTimeRangeCollection",out objCurrent);
    // usedefault records whether the base class saw the slot as empty before the change. It
    // travels to listeners in PropertyArgs together with objCurrent and the new value.
    usedefault = IsObjectNull("MondayTimeRangeCollection");

        PropertyArgs args = new PropertyArgs(this,"MondayTimeRangeCollection",true,value,objCurrent,usedefault);

    OnChanging(this,args );

    // The subscription on the outgoing collection is dropped, keyed by the day name, before the
    // slot is overwritten and the new value subscribed.
    if (objCurrent != null)
      {
        UnsubscribeFromChildObject("MondayTimeRangeCollection");
      }
    m_objects["MondayTimeRangeCollection"] = value;
    // A null value is written and then removed, leaving no entry. The next get therefore
    // manufactures a new empty collection instead of returning null.
    if (value == null)
      {
              m_objects.Remove("MondayTimeRangeCollection");
      }

      if (value != null)
      {
        SubscribeToChildObject("MondayTimeRangeCollection",(AomObjectBase)value);
      }

    // The dictionary and subscriptions are already updated at this point; only the notification
    // phase runs inside the transaction.
    ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;

    try
    {
      if( transactionManager != null )
        transactionManager.BeginTransaction();

      // The args are marked as a Modify action before OnChanged, even when the new value is null.
      args.Type = ValroTro.Aom.Events.Action.Modify;

      OnChanged(this,args );
      OnPropertyChanged("MondayTimeRangeCollection");

      if( transactionManager != null )
        transactionManager.Commit();
    }
    catch(Exception exc)
    {
      // A business rule violation raised while notifying is undone, and any other failure is
      // rolled back. In both cases the exception is rethrown to the caller.
      if( exc is AomBusinessRuleViolationException )
      {
        if( transactionManager != null )
          transactionManager.Undo();
      }
     else
      {
        if( transactionManager != null )
          transactionManager.Rollback();
      }

      throw exc;
    }
    }
  }

  #endregion
#region TuesdayTimeRangeCollection property

      /// <summary>
      /// Tuesday's slot, keyed by "TuesdayTimeRangeCollection", follows the same lazy read and
      /// transactional write as Monday.
      /// </summary>
      [ AomXmlObjectAttribute() ]
    /// <summary>
  /// Gets/sets the 'TuesdayTimeRangeCollection' object instance of the object instance.
  /// </summary>
  [System.ComponentModel.Browsable(false)]
  public TimeRangeCollection TuesdayTimeRangeCollection
  {
    get
    {
      object objTuesdayTimeRangeCollection = null;

      if (m_objects.TryGetValue("TuesdayTimeRangeCollection",out objTuesdayTimeRangeCollection))
        return (TimeRangeCollection)objTuesdayTimeRangeCollection;

      TimeRangeCollection newObj = TimeRangeCollection.ManufactureInstance();
      if (newObj != null)
        {
          m_objects["TuesdayTimeRangeCollection"] = newObj;

          SubscribeToChildObject("TuesdayTimeRangeCollection",(AomObjectBase)newObj);
        }

      return newObj;
    }
    set
  {
    if( value != null )
    {
      // Ownership is checked on the incoming value only, so assigning null always passes this
      // check.
      if( value.IsOwned )
        throw new AomObjectAlreadyOwnedException();
    }

    Object objCurrent   = null;
    bool   usedefault = false;

    m_objects.TryGetValue("TuesdayTimeRangeCollection",out objCurrent);
    usedefault = IsObjectNull("TuesdayTimeRangeCollection");

        PropertyArgs args = new PropertyArgs(this,"TuesdayTimeRangeCollection",true,value,objCurrent,usedefault);

    OnChanging(this,args );

    if (objCurrent != null)
      {
        UnsubscribeFromChildObject("TuesdayTimeRangeCollection");
      }
    m_objects["TuesdayTimeRangeCollection"] = value;
    if (value == null)
      {
              m_objects.Remove("TuesdayTimeRangeCollection");
      }

      if (value != null)
      {
        SubscribeToChildObject("TuesdayTimeRangeCollection",(AomObjectBase)value);
      }

    ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;

    try
    {
      if( transactionManager != null )
        transactionManager.BeginTransaction();

      args.Type = ValroTro.Aom.Events.Action.Modify;

      OnChanged(this,args );
      OnPropertyChanged("TuesdayTimeRangeCollection");

      if( transactionManager != null )
        transactionManager.Commit();
    }
    catch(Exception exc)
    {
      if( exc is AomBusinessRuleViolationException )
      {
        if( transactionManager != null )
          transactionManager.Undo();
      }
     else
      {
        if( transactionManager != null )
          transactionManager.Rollback();
      }

      throw exc;
    }
    }
  }

  #endregion
#region WednesdayTimeRangeCollection property

      /// <summary>
      /// Wednesday's slot uses the key "WednesdayTimeRangeCollection". Each day has its own key, so
      /// changing one day never touches another day's entry or subscription.
      /// </summary>
      [ AomXmlObjectAttribute() ]
    /// <summary>
  /// Gets/sets the 'WednesdayTimeRangeCollection' object instance of the object instance.
  /// </summary>
  [System.ComponentModel.Browsable(false)]
  public TimeRangeCollection WednesdayTimeRangeCollection
  {
    get
    {
      object objWednesdayTimeRangeCollection = null;

      if (m_objects.TryGetValue("WednesdayTimeRangeCollection",out objWednesdayTimeRangeCollection))
        return (TimeRangeCollection)objWednesdayTimeRangeCollection;

      TimeRangeCollection newObj = TimeRangeCollection.ManufactureInstance();
      if (newObj != null)
        {
          m_objects["WednesdayTimeRangeCollection"] = newObj;

          SubscribeToChildObject("WednesdayTimeRangeCollection",(AomObjectBase)newObj);
        }

      return newObj;
    }
    set
  {
    if( value != null )
    {
      if( value.IsOwned )
        throw new AomObjectAlreadyOwnedException();
    }

    Object objCurrent   = null;
    bool   usedefault = false;

    m_objects.TryGetValue("WednesdayTimeRangeCollection",out objCurrent);
    usedefault = IsObjectNull("WednesdayTimeRangeCollection");

        PropertyArgs args = new PropertyArgs(this,"WednesdayTimeRangeCollection",true,value,objCurrent,usedefault);

    OnChanging(this,args );

    if (objCurrent != null)
      {
        UnsubscribeFromChildObject("WednesdayTimeRangeCollection");
      }
    m_objects["WednesdayTimeRangeCollection"] = value;
    if (value == null)
      {
              // After this removal TryGetValue finds no entry for Wednesday, so a later read
              // builds a new collection.
              m_objects.Remove("WednesdayTimeRangeCollection");
      }

      if (value != null)
      {
        SubscribeToChildObject("WednesdayTimeRangeCollection",(AomObjectBase)value);
      }

    ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;

    try
    {
      if( transactionManager != null )
        transactionManager.BeginTransaction();

      args.Type = ValroTro.Aom.Events.Action.Modify;

      OnChanged(this,args );
      OnPropertyChanged("WednesdayTimeRangeCollection");

      if( transactionManager != null )
        transactionManager.Commit();
    }
    catch(Exception exc)
    {
      if( exc is AomBusinessRuleViolationException )
      {
        if( transactionManager != null )
          transactionManager.Undo();
      }
     else
      {
        if( transactionManager != null )
          transactionManager.Rollback();
      }

      throw exc;
    }
    }
  }

  #endregion
#region ThursdayTimeRangeCollection property

      /// <summary>
      /// Thursday's slot under "ThursdayTimeRangeCollection", handled like Monday.
      /// </summary>
      [ AomXmlObjectAttribute() ]
    /// <summary>
  /// Gets/sets the 'ThursdayTimeRangeCollection' object instance of the object instance.
  /// </summary>
  [System.ComponentModel.Browsable(false)]
  public TimeRangeCollection ThursdayTimeRangeCollection
  {
    get
    {
      object objThursdayTimeRangeCollection = null;

      if (m_objects.TryGetValue("ThursdayTimeRangeCollection",out objThursdayTimeRangeCollection))
        return (TimeRangeCollection)objThursdayTimeRangeCollection;

      TimeRangeCollection newObj = TimeRangeCollection.ManufactureInstance();
      if (newObj != null)
        {
          m_objects["ThursdayTimeRangeCollection"] = newObj;

          SubscribeToChildObject("ThursdayTimeRangeCollection",(AomObjectBase)newObj);
        }

      return newObj;
    }
    set
  {
    if( value != null )
    {
      if( value.IsOwned )
        throw new AomObjectAlreadyOwnedException();
    }

    Object objCurrent   = null;
    bool   usedefault = false;

    m_objects.TryGetValue("ThursdayTimeRangeCollection",out objCurrent);
    usedefault = IsObjectNull("ThursdayTimeRangeCollection");

        PropertyArgs args = new PropertyArgs(this,"ThursdayTimeRangeCollection",true,value,objCurrent,usedefault);

    // Listeners see the proposed value, the current one and the usedefault flag before anything in
    // m_objects changes.
    OnChanging(this,args );

    if (objCurrent != null)
      {
        UnsubscribeFromChildObject("ThursdayTimeRangeCollection");
      }
    m_objects["ThursdayTimeRangeCollection"] = value;
    if (value == null)
      {
              m_objects.Remove("ThursdayTimeRangeCollection");
      }

      if (value != null)
      {
        SubscribeToChildObject("ThursdayTimeRangeCollection",(AomObjectBase)value);
      }

    ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;

    try
    {
      if( transactionManager != null )
        transactionManager.BeginTransaction();

      args.Type = ValroTro.Aom.Events.Action.Modify;

      OnChanged(this,args );
      OnPropertyChanged("ThursdayTimeRangeCollection");

      if( transactionManager != null )
        transactionManager.Commit();
    }
    catch(Exception exc)
    {
      if( exc is AomBusinessRuleViolationException )
      {
        if( transactionManager != null )
          transactionManager.Undo();
      }
     else
      {
        if( transactionManager != null )
          transactionManager.Rollback();
      }

      throw exc;
    }
    }
  }

  #endregion
#region FridayTimeRangeCollection property

      /// <summary>
      /// Friday's slot, keyed by "FridayTimeRangeCollection" and built the same way as the other
      /// days.
      /// </summary>
      [ AomXmlObjectAttribute() ]
    /// <summary>
  /// Gets/sets the 'FridayTimeRangeCollection' object instance of the object instance.
  /// </summary>
  [System.ComponentModel.Browsable(false)]
  public TimeRangeCollection FridayTimeRangeCollection
  {
    get
    {
      object objFridayTimeRangeCollection = null;

      if (m_objects.TryGetValue("FridayTimeRangeCollection",out objFridayTimeRangeCollection))
        return (TimeRangeCollection)objFridayTimeRangeCollection;

      TimeRangeCollection newObj = TimeRangeCollection.ManufactureInstance();
      if (newObj != null)
        {
          m_objects["FridayTimeRangeCollection"] = newObj;

          SubscribeToChildObject("FridayTimeRangeCollection",(AomObjectBase)newObj);
        }

      return newObj;
    }
    set
  {
    if( value != null )
    {
      if( value.IsOwned )
        throw new AomObjectAlreadyOwnedException();
    }

    Object objCurrent   = null;
    bool   usedefault = false;

    m_objects.TryGetValue("FridayTimeRangeCollection",out objCurrent);
    usedefault = IsObjectNull("FridayTimeRangeCollection");

        PropertyArgs args = new PropertyArgs(this,"FridayTimeRangeCollection",true,value,objCurrent,usedefault);

    OnChanging(this,args );

    if (objCurrent != null)
      {
        UnsubscribeFromChildObject("FridayTimeRangeCollection");
      }
    m_objects["FridayTimeRangeCollection"] = value;
    if (value == null)
      {
              m_objects.Remove("FridayTimeRangeCollection");
      }

      if (value != null)
      {
        SubscribeToChildObject("FridayTimeRangeCollection",(AomObjectBase)value);
      }

    ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;

    try
    {
      // Without a transaction manager the events still fire, but a failure is only rethrown, with
      // no Undo or Rollback.
      if( transactionManager != null )
        transactionManager.BeginTransaction();

      args.Type = ValroTro.Aom.Events.Action.Modify;

      OnChanged(this,args );
      OnPropertyChanged("FridayTimeRangeCollection");

      if( transactionManager != null )
        transactionManager.Commit();
    }
    catch(Exception exc)
    {
      if( exc is AomBusinessRuleViolationException )
      {
        if( transactionManager != null )
          transactionManager.Undo();
      }
     else
      {
        if( transactionManager != null )
          transactionManager.Rollback();
      }

      throw exc;
    }
    }
  }

  #endregion
#region SaturdayTimeRangeCollection property

      /// <summary>
      /// Saturday's slot under "SaturdayTimeRangeCollection", handled like Monday.
      /// </summary>
      [ AomXmlObjectAttribute() ]
    /// <summary>
  /// Gets/sets the 'SaturdayTimeRangeCollection' object instance of the object instance.
  /// </summary>
  [System.ComponentModel.Browsable(false)]
  public TimeRangeCollection SaturdayTimeRangeCollection
  {
    get
    {
      object objSaturdayTimeRangeCollection = null;

      if (m_objects.TryGetValue("SaturdayTimeRangeCollection",out objSaturdayTimeRangeCollection))
        return (TimeRangeCollection)objSaturdayTimeRangeCollection;

      // A null from the collection factory is returned as is and nothing is stored, so the next
      // read tries again.
      TimeRangeCollection newObj = TimeRangeCollection.ManufactureInstance();
      if (newObj != null)
        {
          m_objects["SaturdayTimeRangeCollection"] = newObj;

          SubscribeToChildObject("SaturdayTimeRangeCollection",(AomObjectBase)newObj);
        }

      return newObj;
    }
    set
  {
    if( value != null )
    {
      if( value.IsOwned )
        throw new AomObjectAlreadyOwnedException();
    }

    Object objCurrent   = null;
    bool   usedefault = false;

    m_objects.TryGetValue("SaturdayTimeRangeCollection",out objCurrent);
    usedefault = IsObjectNull("SaturdayTimeRangeCollection");

        PropertyArgs args = new PropertyArgs(this,"SaturdayTimeRangeCollection",true,value,objCurrent,usedefault);

    OnChanging(this,args );

    if (objCurrent != null)
      {
        UnsubscribeFromChildObject("SaturdayTimeRangeCollection");
      }
    m_objects["SaturdayTimeRangeCollection"] = value;
    if (value == null)
      {
              m_objects.Remove("SaturdayTimeRangeCollection");
      }

      if (value != null)
      {
        SubscribeToChildObject("SaturdayTimeRangeCollection",(AomObjectBase)value);
      }

    ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;

    try
    {
      if( transactionManager != null )
        transactionManager.BeginTransaction();

      args.Type = ValroTro.Aom.Events.Action.Modify;

      OnChanged(this,args );
      OnPropertyChanged("SaturdayTimeRangeCollection");

      if( transactionManager != null )
        transactionManager.Commit();
    }
    catch(Exception exc)
    {
      if( exc is AomBusinessRuleViolationException )
      {
        if( transactionManager != null )
          transactionManager.Undo();
      }
     else
      {
        if( transactionManager != null )
          transactionManager.Rollback();
      }

      throw exc;
    }
    }
  }

  #endregion
#region SundayTimeRangeCollection property

      /// <summary>
      /// Sunday's slot, keyed by "SundayTimeRangeCollection" and built the same way as the other
      /// six days.
      /// </summary>
      [ AomXmlObjectAttribute() ]
    /// <summary>
  /// Gets/sets the 'SundayTimeRangeCollection' object instance of the object instance.
  /// </summary>
  [System.ComponentModel.Browsable(false)]
  public TimeRangeCollection SundayTimeRangeCollection
  {
    get
    {
      object objSundayTimeRangeCollection = null;

      if (m_objects.TryGetValue("SundayTimeRangeCollection",out objSundayTimeRangeCollection))
        return (TimeRangeCollection)objSundayTimeRangeCollection;

      TimeRangeCollection newObj = TimeRangeCollection.ManufactureInstance();
      if (newObj != null)
        {
          m_objects["SundayTimeRangeCollection"] = newObj;

          SubscribeToChildObject("SundayTimeRangeCollection",(AomObjectBase)newObj);
        }

      return newObj;
    }
    set
  {
    if( value != null )
    {
      if( value.IsOwned )
        throw new AomObjectAlreadyOwnedException();
    }

    Object objCurrent   = null;
    bool   usedefault = false;

    m_objects.TryGetValue("SundayTimeRangeCollection",out objCurrent);
    usedefault = IsObjectNull("SundayTimeRangeCollection");

        PropertyArgs args = new PropertyArgs(this,"SundayTimeRangeCollection",true,value,objCurrent,usedefault);

    OnChanging(this,args );

    if (objCurrent != null)
      {
        UnsubscribeFromChildObject("SundayTimeRangeCollection");
      }
    m_objects["SundayTimeRangeCollection"] = value;
    if (value == null)
      {
              m_objects.Remove("SundayTimeRangeCollection");
      }

      if (value != null)
      {
        SubscribeToChildObject("SundayTimeRangeCollection",(AomObjectBase)value);
      }

    ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;

    try
    {
      if( transactionManager != null )
        transactionManager.BeginTransaction();

      args.Type = ValroTro.Aom.Events.Action.Modify;

      OnChanged(this,args );
      // OnPropertyChanged follows OnChanged, so it is skipped when an OnChanged handler throws.
      OnPropertyChanged("SundayTimeRangeCollection");

      if( transactionManager != null )
        transactionManager.Commit();
    }
    catch(Exception exc)
    {
      if( exc is AomBusinessRuleViolationException )
      {
        if( transactionManager != null )
          transactionManager.Undo();
      }
     else
      {
        if( transactionManager != null )
          transactionManager.Rollback();
      }

      throw exc;
    }
    }
  }

  #endregion
  #region Standard method overrides

    /// <summary>
    /// Returns the xml presentation of the object instance
    /// </summary>
    /// <returns>Xml value as string</returns>
    public override string ToString() {
      // Returns the base class's Xml text, so string output shows the serialized form of the seven
      // collections.
      return Xml;
    }
    #endregion

    /// <summary>
    /// A static copy of the schema class name that can be read without an instance; it must stay
    /// equal to AomSchemaClassName.
    /// </summary>
    public static string AomStaticSchemaClassName = "AM.AccessTimes";
  }
}
