using System;
using System.ComponentModel;

namespace Teltero
{
    /// <summary>
    /// AMSchema contains the schema helper
    /// </summary>
    [Serializable]
    public class AMSchema
    {

        /// <summary>
        /// The schema helper used to manufacture AOM objects from schema names
        /// </summary>
        public  static AMSchemaHelper Definition = new AMSchemaHelper();
    }
}

namespace  Teltero.AM
{
    /// <summary>
    /// AOM class AccessTimes
    /// </summary>
    [Serializable]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClass(FullyQualifiedName = "AM.AccessTimes")] 
    public class AccessTimes : ValroTro.Aom.Generic.AomObject 
    {
        #region Ctor, Class Methods

        /// <summary>
        /// Protected so instances come from ManufactureInstance, which applies the subclass hook
        /// and Reset.
        /// </summary>
        protected  AccessTimes() {
        }
        /// <summary>
        /// Manufacture an instance of AccessTimes
        /// </summary>
        public static AccessTimes ManufactureInstance() 
        {
            AccessTimes obj=null;
            // A subclass is used only when both the assembly and a non-empty name are set. Setting
            // just one of them silently falls back to the base class.
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length>0) 
            {
                Type aType =SubClassAssembly.GetType(SubClassName);
                // If the type is not in SubClassAssembly, aType is null and this throws before the
                // null check below. The subclass must also define its own static
                // ManufactureInstance.
                obj = aType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null)
                    as AccessTimes;
            }
            else
                obj = new AccessTimes();

            // This also catches a subclass factory that returns something not derived from this
            // class, because the as cast yields null.
            if (obj == null) 
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class AccessTimes");
                
            // Reset runs for both the base and subclass paths, so every manufactured instance
            // starts in the same state.
            obj.Reset();
            return obj;
        }
        #endregion

        #region Aom Attributes, Objects

        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName 
        {
            // Must match the AomXmlClass name and AomStaticSchemaClassName, otherwise the
            // serializer and the schema helper resolve different types.
            get { return "AM.AccessTimes"; }
        }

        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition 
        {
            // All classes in this schema share the single static helper, including its type cache.
            get { return AMSchema.Definition; }
        }

        /// <summary>
        /// Sub-class Assembly - if you need to overload this generated class, set this field to your Assembly before calling ManufactureInstance
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly = null;
        /// <summary>
        /// Sub-class name - if you need to overload this generated class, set this field to the Full type name of your class before calling ManufactureInstance
        /// </summary>
        public  static string SubClassName = null;

        /// <summary>
        /// Schema class name of AccessTimes
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.AccessTimes";

        #endregion

        #region Accessor Methods

        /// <summary>
        /// Schema Name of MondayTimeRangeCollection
        /// </summary>
        public const string MondayTimeRangeCollectionSchemaName ="MondayTimeRangeCollection";

        /// <summary>
        /// Gets or sets the value of MondayTimeRangeCollection
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlObject]
        [Browsable(false)]
        public TimeRangeCollection MondayTimeRangeCollection
        {
            get 
            {
                object obj;
                // The cast assumes only TimeRangeCollection values are stored under this key,
                // which the setter's parameter type guarantees.
                if (m_objects.TryGetValue(MondayTimeRangeCollectionSchemaName, out obj))
                    return (TimeRangeCollection) obj;
                else
                {
                    // Reading an unset day creates and attaches an empty collection, so a getter
                    // call alone changes the object's contents and subscriptions without raising
                    // change events.
                    TimeRangeCollection newObject = TimeRangeCollection.ManufactureInstance();
                    // A null from the factory is returned without being stored, so the next read
                    // tries to create one again.
                    if (newObject != null)
                    {
                        m_objects[MondayTimeRangeCollectionSchemaName] = newObject;
                        SubscribeToChildObject(MondayTimeRangeCollectionSchemaName, newObject);
                    }
                    return newObject;
                }
                
            }
            set 
            {
         
                // A child can have only one owner, so an object already attached elsewhere must be
                // detached or copied before it is assigned here. Null skips the check and clears
                // the slot.
                if (value != null && value.IsOwned )
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();


                object oldValue;

                bool isNewValueDefault = false;
                // A missing key leaves oldValue null. The event then carries null as the previous
                // value and no unsubscribe happens.
                m_objects.TryGetValue(MondayTimeRangeCollectionSchemaName, out oldValue);

                // This is read before the slot is overwritten, so the event reports whether the
                // old state was the unset default, not the new one.
                isNewValueDefault = IsObjectNull(MondayTimeRangeCollectionSchemaName);
                ValroTro.Aom.Events.PropertyArgs eventArgs = new ValroTro.Aom.Events.PropertyArgs(this,MondayTimeRangeCollectionSchemaName,true, value, oldValue, isNewValueDefault);

                // Raise the OnChanging event
                OnChanging(this, eventArgs);

                 // Unsubscribe from the old TimeRangeCollection connection if there is one
                if (oldValue != null)
                    UnsubscribeFromChildObject(MondayTimeRangeCollectionSchemaName);

                // Set the new value
                m_objects[MondayTimeRangeCollectionSchemaName]  = value;

                // Null is stored and then removed, so an absent key, not a null entry, marks the
                // unset state. The getter depends on this to lazily rebuild an empty collection on
                // the next read.
                if (value == null)
                    m_objects.Remove(MondayTimeRangeCollectionSchemaName);

                // if the new value is not null, then subscribe to any evendts exposed by this new value
                if (value != null)
                    SubscribeToChildObject(MondayTimeRangeCollectionSchemaName, value);
     
                // The manager is read once, so the same instance that began the transaction is the
                // one that commits or rolls back.
                ValroTro.Aom.Transactions.Manager tm = TransactionManager;

                // Dictionary changes and subscriptions above happen before the transaction begins,
                // so neither Rollback nor Undo here can be relied on to restore them from this
                // code alone.
                try {

                    // Begin the transaction
                    if (tm != null)   
                        tm.BeginTransaction();


                  // Raise the event
                    eventArgs.Type = ValroTro.Aom.Events.Action.PropertySet;
                    // Setting Type to PropertySet distinguishes this notification from the
                    // OnChanging call, which used the same args object.
                    OnChanged(this, eventArgs);

                    // The generic property-changed notification follows the AOM event, still
                    // inside the transaction, so a failure here also rolls back.
                    OnPropertyChanged(MondayTimeRangeCollectionSchemaName);

                    // Commit the transaction
                    if (tm != null)   
                        tm.Commit();
                }
                catch (Exception e)
                {
                    // A business rule violation from a handler is undone, and any other failure is
                    // rolled back. In both cases the exception is raised again to the caller.
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (tm != null)   
                            tm.Undo();
                    }
                    else if (tm != null)
                        tm.Rollback();

                    // OnChanging runs outside the try, so an exception from it propagates before
                    // any state changes and without touching the transaction.
                    throw e;
                }   

            }
        }
        /// <summary>
        /// Schema Name of TuesdayTimeRangeCollection
        /// </summary>
        public const string TuesdayTimeRangeCollectionSchemaName ="TuesdayTimeRangeCollection";

        /// <summary>
        /// Gets or sets the value of TuesdayTimeRangeCollection
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlObject]
        [Browsable(false)]
        public TimeRangeCollection TuesdayTimeRangeCollection
        {
            get 
            {
                object obj;
                // Same lazy creation and setter rules as MondayTimeRangeCollection, keyed by the
                // Tuesday schema name.
                if (m_objects.TryGetValue(TuesdayTimeRangeCollectionSchemaName, out obj))
                    return (TimeRangeCollection) obj;
                else
                {
                    TimeRangeCollection newObject = TimeRangeCollection.ManufactureInstance();
                    if (newObject != null)
                    {
                        m_objects[TuesdayTimeRangeCollectionSchemaName] = newObject;
                        SubscribeToChildObject(TuesdayTimeRangeCollectionSchemaName, newObject);
                    }
                    return newObject;
                }
                
            }
            set 
            {
         
                if (value != null && value.IsOwned )
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();


                object oldValue;

                bool isNewValueDefault = false;
                m_objects.TryGetValue(TuesdayTimeRangeCollectionSchemaName, out oldValue);

                isNewValueDefault = IsObjectNull(TuesdayTimeRangeCollectionSchemaName);
                ValroTro.Aom.Events.PropertyArgs eventArgs = new ValroTro.Aom.Events.PropertyArgs(this,TuesdayTimeRangeCollectionSchemaName,true, value, oldValue, isNewValueDefault);

                // Raise the OnChanging event
                OnChanging(this, eventArgs);

                 // Unsubscribe from the old TimeRangeCollection connection if there is one
                if (oldValue != null)
                    UnsubscribeFromChildObject(TuesdayTimeRangeCollectionSchemaName);

                // Set the new value
                m_objects[TuesdayTimeRangeCollectionSchemaName]  = value;

                if (value == null)
                    m_objects.Remove(TuesdayTimeRangeCollectionSchemaName);

                // if the new value is not null, then subscribe to any evendts exposed by this new value
                if (value != null)
                    SubscribeToChildObject(TuesdayTimeRangeCollectionSchemaName, value);
     
                ValroTro.Aom.Transactions.Manager tm = TransactionManager;

                try {

                    // Begin the transaction
                    if (tm != null)   
                        tm.BeginTransaction();


                  // Raise the event
                    eventArgs.Type = ValroTro.Aom.Events.Action.PropertySet;
                    OnChanged(this, eventArgs);

                    OnPropertyChanged(TuesdayTimeRangeCollectionSchemaName);

                    // Commit the transaction
                    if (tm != null)   
                        tm.Commit();
                }
                catch (Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (tm != null)   
                            tm.Undo();
                    }
                    else if (tm != null)
                        tm.Rollback();

                    throw e;
                }   

            }
        }
        /// <summary>
        /// Schema Name of WednesdayTimeRangeCollection
        /// </summary>
        public const string WednesdayTimeRangeCollectionSchemaName ="WednesdayTimeRangeCollection";

        /// <summary>
        /// Gets or sets the value of WednesdayTimeRangeCollection
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlObject]
        [Browsable(false)]
        public TimeRangeCollection WednesdayTimeRangeCollection
        {
            get 
            {
                object obj;
                // Same lazy creation and setter rules as MondayTimeRangeCollection, keyed by the
                // Wednesday schema name.
                if (m_objects.TryGetValue(WednesdayTimeRangeCollectionSchemaName, out obj))
                    return (TimeRangeCollection) obj;
                else
                {
                    TimeRangeCollection newObject = TimeRangeCollection.ManufactureInstance();
                    if (newObject != null)
                    {
                        m_objects[WednesdayTimeRangeCollectionSchemaName] = newObject;
                        SubscribeToChildObject(WednesdayTimeRangeCollectionSchemaName, newObject);
                    }
                    return newObject;
                }
                
            }
            set 
            {
         
                if (value != null && value.IsOwned )
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();


                object oldValue;

                bool isNewValueDefault = false;
                m_objects.TryGetValue(WednesdayTimeRangeCollectionSchemaName, out oldValue);

                isNewValueDefault = IsObjectNull(WednesdayTimeRangeCollectionSchemaName);
                ValroTro.Aom.Events.PropertyArgs eventArgs = new ValroTro.Aom.Events.PropertyArgs(this,WednesdayTimeRangeCollectionSchemaName,true, value, oldValue, isNewValueDefault);

                // Raise the OnChanging event
                OnChanging(this, eventArgs);

                 // Unsubscribe from the old TimeRangeCollection connection if there is one
                if (oldValue != null)
                    UnsubscribeFromChildObject(WednesdayTimeRangeCollectionSchemaName);

                // Set the new value
                m_objects[WednesdayTimeRangeCollectionSchemaName]  = value;

                if (value == null)
                    m_objects.Remove(WednesdayTimeRangeCollectionSchemaName);

                // if the new value is not null, then subscribe to any evendts exposed by this new value
                if (value != null)
                    SubscribeToChildObject(WednesdayTimeRangeCollectionSchemaName, value);
     
                ValroTro.Aom.Transactions.Manager tm = TransactionManager;

                try {

                    // Begin the transaction
                    if (tm != null)   
                        tm.BeginTransaction();


                  // Raise the event
                    eventArgs.Type = ValroTro.Aom.Events.Action.PropertySet;
                    OnChanged(this, eventArgs);

                    OnPropertyChanged(WednesdayTimeRangeCollectionSchemaName);

                    // Commit the transaction
                    if (tm != null)   
                        tm.Commit();
                }
                catch (Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (tm != null)   
                            tm.Undo();
                    }
                    else if (tm != null)
                        tm.Rollback();

                    throw e;
                }   

            }
        }
        /// <summary>
        /// Schema Name of ThursdayTimeRangeCollection
        /// </summary>
        public const string ThursdayTimeRangeCollectionSchemaName ="ThursdayTimeRangeCollection";

        /// <summary>
        /// Gets or sets the value of ThursdayTimeRangeCollection
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlObject]
        [Browsable(false)]
        public TimeRangeCollection ThursdayTimeRangeCollection
        {
            get 
            {
                object obj;
                // Same lazy creation and setter rules as MondayTimeRangeCollection, keyed by the
                // Thursday schema name.
                if (m_objects.TryGetValue(ThursdayTimeRangeCollectionSchemaName, out obj))
                    return (TimeRangeCollection) obj;
                else
                {
                    TimeRangeCollection newObject = TimeRangeCollection.ManufactureInstance();
                    if (newObject != null)
                    {
                        m_objects[ThursdayTimeRangeCollectionSchemaName] = newObject;
                        SubscribeToChildObject(ThursdayTimeRangeCollectionSchemaName, newObject);
                    }
                    return newObject;
                }
                
            }
            set 
            {
         
                if (value != null && value.IsOwned )
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();


                object oldValue;

                bool isNewValueDefault = false;
                m_objects.TryGetValue(ThursdayTimeRangeCollectionSchemaName, out oldValue);

                isNewValueDefault = IsObjectNull(ThursdayTimeRangeCollectionSchemaName);
                ValroTro.Aom.Events.PropertyArgs eventArgs = new ValroTro.Aom.Events.PropertyArgs(this,ThursdayTimeRangeCollectionSchemaName,true, value, oldValue, isNewValueDefault);

                // Raise the OnChanging event
                OnChanging(this, eventArgs);

                 // Unsubscribe from the old TimeRangeCollection connection if there is one
                if (oldValue != null)
                    UnsubscribeFromChildObject(ThursdayTimeRangeCollectionSchemaName);

                // Set the new value
                m_objects[ThursdayTimeRangeCollectionSchemaName]  = value;

                if (value == null)
                    m_objects.Remove(ThursdayTimeRangeCollectionSchemaName);

                // if the new value is not null, then subscribe to any evendts exposed by this new value
                if (value != null)
                    SubscribeToChildObject(ThursdayTimeRangeCollectionSchemaName, value);
     
                ValroTro.Aom.Transactions.Manager tm = TransactionManager;

                try {

                    // Begin the transaction
                    if (tm != null)   
                        tm.BeginTransaction();


                  // Raise the event
                    eventArgs.Type = ValroTro.Aom.Events.Action.PropertySet;
                    OnChanged(this, eventArgs);

                    OnPropertyChanged(ThursdayTimeRangeCollectionSchemaName);

                    // Commit the transaction
                    if (tm != null)   
                        tm.Commit();
                }
                catch (Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (tm != null)   
                            tm.Undo();
                    }
                    else if (tm != null)
                        tm.Rollback();

                    throw e;
                }   

            }
        }
        /// <summary>
        /// Schema Name of FridayTimeRangeCollection
        /// </summary>
        public const string FridayTimeRangeCollectionSchemaName ="FridayTimeRangeCollection";

        /// <summary>
        /// Gets or sets the value of FridayTimeRangeCollection
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlObject]
        [Browsable(false)]
        public TimeRangeCollection FridayTimeRangeCollection
        {
            get 
            {
                object obj;
                // Same lazy creation and setter rules as MondayTimeRangeCollection, keyed by the
                // Friday schema name.
                if (m_objects.TryGetValue(FridayTimeRangeCollectionSchemaName, out obj))
                    return (TimeRangeCollection) obj;
                else
                {
                    TimeRangeCollection newObject = TimeRangeCollection.ManufactureInstance();
                    if (newObject != null)
                    {
                        m_objects[FridayTimeRangeCollectionSchemaName] = newObject;
                        SubscribeToChildObject(FridayTimeRangeCollectionSchemaName, newObject);
                    }
                    return newObject;
                }
                
            }
            set 
            {
         
                if (value != null && value.IsOwned )
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();


                object oldValue;

                bool isNewValueDefault = false;
                m_objects.TryGetValue(FridayTimeRangeCollectionSchemaName, out oldValue);

                isNewValueDefault = IsObjectNull(FridayTimeRangeCollectionSchemaName);
                ValroTro.Aom.Events.PropertyArgs eventArgs = new ValroTro.Aom.Events.PropertyArgs(this,FridayTimeRangeCollectionSchemaName,true, value, oldValue, isNewValueDefault);

                // Raise the OnChanging event
                OnChanging(this, eventArgs);

                 // Unsubscribe from the old TimeRangeCollection connection if there is one
                if (oldValue != null)
                    UnsubscribeFromChildObject(FridayTimeRangeCollectionSchemaName);

                // Set the new value
                m_objects[FridayTimeRangeCollectionSchemaName]  = value;

                if (value == null)
                    m_objects.Remove(FridayTimeRangeCollectionSchemaName);

                // if the new value is not null, then subscribe to any evendts exposed by this new value
                if (value != null)
                    SubscribeToChildObject(FridayTimeRangeCollectionSchemaName, value);
     
                ValroTro.Aom.Transactions.Manager tm = TransactionManager;

                try {

                    // Begin the transaction
                    if (tm != null)   
                        tm.BeginTransaction();


                  // Raise the event
                    eventArgs.Type = ValroTro.Aom.Events.Action.PropertySet;
                    OnChanged(this, eventArgs);

                    OnPropertyChanged(FridayTimeRangeCollectionSchemaName);

                    // Commit the transaction
                    if (tm != null)   
                        tm.Commit();
                }
                catch (Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (tm != null)   
                            tm.Undo();
                    }
                    else if (tm != null)
                        tm.Rollback();

                    throw e;
                }   

            }
        }
        /// <summary>
        /// Schema Name of SaturdayTimeRangeCollection
        /// </summary>
        public const string SaturdayTimeRangeCollectionSchemaName ="SaturdayTimeRangeCollection";

        /// <summary>
        /// Gets or sets the value of SaturdayTimeRangeCollection
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlObject]
        [Browsable(false)]
        public TimeRangeCollection SaturdayTimeRangeCollection
        {
            get 
            {
                object obj;
                // Same lazy creation and setter rules as MondayTimeRangeCollection, keyed by the
                // Saturday schema name.
                if (m_objects.TryGetValue(SaturdayTimeRangeCollectionSchemaName, out obj))
                    return (TimeRangeCollection) obj;
                else
                {
                    TimeRangeCollection newObject = TimeRangeCollection.ManufactureInstance();
                    if (newObject != null)
                    {
                        m_objects[SaturdayTimeRangeCollectionSchemaName] = newObject;
                        SubscribeToChildObject(SaturdayTimeRangeCollectionSchemaName, newObject);
                    }
                    return newObject;
                }
                
            }
            set 
            {
         
                if (value != null && value.IsOwned )
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();


                object oldValue;

                bool isNewValueDefault = false;
                m_objects.TryGetValue(SaturdayTimeRangeCollectionSchemaName, out oldValue);

                isNewValueDefault = IsObjectNull(SaturdayTimeRangeCollectionSchemaName);
                ValroTro.Aom.Events.PropertyArgs eventArgs = new ValroTro.Aom.Events.PropertyArgs(this,SaturdayTimeRangeCollectionSchemaName,true, value, oldValue, isNewValueDefault);

                // Raise the OnChanging event
                OnChanging(this, eventArgs);

                 // Unsubscribe from the old TimeRangeCollection connection if there is one
                if (oldValue != null)
                    UnsubscribeFromChildObject(SaturdayTimeRangeCollectionSchemaName);

                // Set the new value
                m_objects[SaturdayTimeRangeCollectionSchemaName]  = value;

                if (value == null)
                    m_objects.Remove(SaturdayTimeRangeCollectionSchemaName);

                // if the new value is not null, then subscribe to any evendts exposed by this new value
                if (value != null)
                    SubscribeToChildObject(SaturdayTimeRangeCollectionSchemaName, value);
     
                ValroTro.Aom.Transactions.Manager tm = TransactionManager;

                try {

                    // Begin the transaction
                    if (tm != null)   
                        tm.BeginTransaction();


                  // Raise the event
                    eventArgs.Type = ValroTro.Aom.Events.Action.PropertySet;
                    OnChanged(this, eventArgs);

                    OnPropertyChanged(SaturdayTimeRangeCollectionSchemaName);

                    // Commit the transaction
                    if (tm != null)   
                        tm.Commit();
                }
                catch (Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (tm != null)   
                            tm.Undo();
                    }
                    else if (tm != null)
                        tm.Rollback();

                    throw e;
                }   

            }
        }
        /// <summary>
        /// Schema Name of SundayTimeRangeCollection
        /// </summary>
        public const string SundayTimeRangeCollectionSchemaName ="SundayTimeRangeCollection";

        /// <summary>
        /// Gets or sets the value of SundayTimeRangeCollection
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlObject]
        [Browsable(false)]
        public TimeRangeCollection SundayTimeRangeCollection
        {
            get 
            {
                object obj;
                // Same lazy creation and setter rules as MondayTimeRangeCollection, keyed by the
                // Sunday schema name.
                if (m_objects.TryGetValue(SundayTimeRangeCollectionSchemaName, out obj))
                    return (TimeRangeCollection) obj;
                else
                {
                    TimeRangeCollection newObject = TimeRangeCollection.ManufactureInstance();
                    if (newObject != null)
                    {
                        m_objects[SundayTimeRangeCollectionSchemaName] = newObject;
                        SubscribeToChildObject(SundayTimeRangeCollectionSchemaName, newObject);
                    }
                    return newObject;
                }
                
            }
            set 
            {
         
                if (value != null && value.IsOwned )
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();


                object oldValue;

                bool isNewValueDefault = false;
                m_objects.TryGetValue(SundayTimeRangeCollectionSchemaName, out oldValue);

                isNewValueDefault = IsObjectNull(SundayTimeRangeCollectionSchemaName);
                ValroTro.Aom.Events.PropertyArgs eventArgs = new ValroTro.Aom.Events.PropertyArgs(this,SundayTimeRangeCollectionSchemaName,true, value, oldValue, isNewValueDefault);

                // Raise the OnChanging event
                OnChanging(this, eventArgs);

                 // Unsubscribe from the old TimeRangeCollection connection if there is one
                if (oldValue != null)
                    UnsubscribeFromChildObject(SundayTimeRangeCollectionSchemaName);

                // Set the new value
                m_objects[SundayTimeRangeCollectionSchemaName]  = value;

                if (value == null)
                    m_objects.Remove(SundayTimeRangeCollectionSchemaName);

                // if the new value is not null, then subscribe to any evendts exposed by this new value
                if (value != null)
                    SubscribeToChildObject(SundayTimeRangeCollectionSchemaName, value);
     
                ValroTro.Aom.Transactions.Manager tm = TransactionManager;

                try {

                    // Begin the transaction
                    if (tm != null)   
                        tm.BeginTransaction();


                  // Raise the event
                    eventArgs.Type = ValroTro.Aom.Events.Action.PropertySet;
                    OnChanged(this, eventArgs);

                    OnPropertyChanged(SundayTimeRangeCollectionSchemaName);

                    // Commit the transaction
                    if (tm != null)   
                        tm.Commit();
                }
                catch (Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (tm != null)   
                            tm.Undo();
                    }
                    else if (tm != null)
                        tm.Rollback();

                    throw e;
                }   

            }
        }


        #endregion

        /// <summary>
        /// Serialize in Xml format
        /// </summary>
        /// <returns>Xml Serialization</returns>
	    public override string ToString() 
        {
		    // Returns the XML serialization, so debugger views and string formatting show the full
		    // object tree.
		    return Xml;
	    }
    }
}
namespace  Teltero.AM
{
    /// <summary>
    /// AOM class Account
    /// </summary>
    [Serializable]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClass(FullyQualifiedName = "AM.Account")] 
    public class Account : ValroTro.Aom.Generic.AomObject 
    {
        #region Ctor, Class Methods

        /// <summary>
        /// Protected so instances come from ManufactureInstance, which applies the subclass hook
        /// and Reset.
        /// </summary>
        protected  Account() {
        }
        /// <summary>
        /// Manufacture an instance of Account
        /// </summary>
        public static Account ManufactureInstance() 
        {
            Account obj=null;
            // A subclass is used only when both the assembly and a non-empty name are set.
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length>0) 
            {
                Type aType =SubClassAssembly.GetType(SubClassName);
                obj = aType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null)
                    as Account;
            }
            else
                obj = new Account();

            // A missing subclass type throws earlier. A factory result of the wrong type arrives
            // here as null.
            if (obj == null) 
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class Account");
                
            obj.Reset();
            return obj;
        }
        #endregion

        #region Aom Attributes, Objects

        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName 
        {
            get { return "AM.Account"; }
        }

        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition 
        {
            get { return AMSchema.Definition; }
        }

        /// <summary>
        /// Sub-class Assembly - if you need to overload this generated class, set this field to your Assembly before calling ManufactureInstance
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly = null;
        /// <summary>
        /// Sub-class name - if you need to overload this generated class, set this field to the Full type name of your class before calling ManufactureInstance
        /// </summary>
        public  static string SubClassName = null;

        /// <summary>
        /// Schema class name of Account
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.Account";

        #endregion

        #region Accessor Methods

        #region Attributes
        /// <summary>
        /// Schema Name of DisplayName
        /// </summary>
        public const string DisplayNameSchemaName ="DisplayName";

        /// <summary>
        /// Gets or sets the value of DisplayName
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
        public string DisplayName
        {
            get
            {
                object val;
                if (m_attributes.TryGetValue(DisplayNameSchemaName, out val))
                    return Convert.ToString(val);
                else
                {
                    //Get the default value from the definition
                    ValroTro.Aom.Schema.Structures.AomAttribute schemaDefinition;
                    // An unset attribute falls back to the schema default, which is not stored, so
                    // reading does not make the attribute explicit.
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.Account.DisplayName",out schemaDefinition))
                        return Convert.ToString(schemaDefinition.Default);

                    // Reached only when the static schema has no entry for this key, so the key
                    // string must match the schema's full attribute name exactly.
                    throw new System.ApplicationException(@"ERROR: The attribute 'AM.Account.DisplayName' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
            }
            set
            {
                // First get the old Value
                object oldValue;
                bool isDefaultSet=false;

                // When the attribute is unset, the previous value reported is the schema default,
                // and isDefaultSet tells handlers it was never explicitly stored.
                if (!m_attributes.TryGetValue (DisplayNameSchemaName, out oldValue))
                {
                    //Get the default value from the definition
                    ValroTro.Aom.Schema.Structures.AomAttribute schemaDefinition;
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.Account.DisplayName",out schemaDefinition))
                    {
                        oldValue = Convert.ToString(schemaDefinition.Default);
                        isDefaultSet=true;
                    }
                }

                // If the schema lookup also fails, oldValue stays null and isDefaultSet stays
                // false.
                ValroTro.Aom.Events.PropertyArgs eventArgs = new ValroTro.Aom.Events.PropertyArgs(this,DisplayNameSchemaName, true, value, oldValue, isDefaultSet);

                // Raise the OnChanging event
                OnChanging(this, eventArgs);

                // Set the new value
				m_attributes[DisplayNameSchemaName] = value;

                // Unlike the object properties, a null value is stored as is, so null becomes an
                // explicit value here and later reads go through Convert.ToString rather than the
                // schema default.
                ValroTro.Aom.Transactions.Manager tm = TransactionManager;

                try
                {
                    // Begin the transaction
                    if (tm != null)   
                        tm.BeginTransaction();

                    // Raise the event
                    eventArgs.Type= ValroTro.Aom.Events.Action.PropertySet;
                    OnChanged(this, eventArgs);

                    OnPropertyChanged(DisplayNameSchemaName);
                    
                    // Commit the transaction
                    if (tm != null)   
                        tm.Commit();

                }
                catch (Exception e)
                {
                    // Same recovery as the other setters: Undo for business rule violations,
                    // Rollback otherwise, and the exception is rethrown.
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (tm != null)   
                            tm.Undo();
                    }
                    else if (tm != null)
                        tm.Rollback();

                    throw e;
                }
            }            
        }
        /// <summary>
        /// Schema Name of SID
        /// </summary>
        public const string SIDSchemaName ="SID";

        /// <summary>
        /// Gets or sets the value of SID
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
        public string SID
        {
            get
            {
                object val;
                if (m_attributes.TryGetValue(SIDSchemaName, out val))
                    return Convert.ToString(val);
                else
                {
                    //Get the default value from the definition
                    ValroTro.Aom.Schema.Structures.AomAttribute schemaDefinition;
                    // The SID default also comes from the static schema when it is not explicitly
                    // stored.
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.Account.SID",out schemaDefinition))
                        return Convert.ToString(schemaDefinition.Default);

                    throw new System.ApplicationException(@"ERROR: The attribute 'AM.Account.SID' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
            }
            set
            {
                // First get the old Value
                object oldValue;
                bool isDefaultSet=false;

                // SID follows the same old-value and default rules as DisplayName.
                if (!m_attributes.TryGetValue (SIDSchemaName, out oldValue))
                {
                    //Get the default value from the definition
                    ValroTro.Aom.Schema.Structures.AomAttribute schemaDefinition;
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.Account.SID",out schemaDefinition))
                    {
                        oldValue = Convert.ToString(schemaDefinition.Default);
                        isDefaultSet=true;
                    }
                }

                ValroTro.Aom.Events.PropertyArgs eventArgs = new ValroTro.Aom.Events.PropertyArgs(this,SIDSchemaName, true, value, oldValue, isDefaultSet);

                // Raise the OnChanging event
                OnChanging(this, eventArgs);

                // Set the new value
				m_attributes[SIDSchemaName] = value;

                // The new SID is already stored before this point, and change events fire inside
                // the transaction.
                ValroTro.Aom.Transactions.Manager tm = TransactionManager;

                try
                {
                    // Begin the transaction
                    if (tm != null)   
                        tm.BeginTransaction();

                    // Raise the event
                    eventArgs.Type= ValroTro.Aom.Events.Action.PropertySet;
                    OnChanged(this, eventArgs);

                    OnPropertyChanged(SIDSchemaName);
                    
                    // Commit the transaction
                    if (tm != null)   
                        tm.Commit();

                }
                catch (Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (tm != null)   
                            tm.Undo();
                    }
                    else if (tm != null)
                        tm.Rollback();

                    throw e;
                }
            }            
        }


        #endregion

        #endregion

        /// <summary>
        /// Serialize in Xml format
        /// </summary>
        /// <returns>Xml Serialization</returns>
	    public override string ToString() 
        {
		    // Returns the XML serialization of the account.
		    return Xml;
	    }
    }
}
