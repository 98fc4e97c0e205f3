using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Events;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Collections.Generic;
using UEMObjects.Schema;
namespace UEM
{   
    /// <summary>
    /// Container for the computer-level triggers. Each child object is stored in m_objects under
    /// its schema name and is built on first read. Assigning a child goes through change events
    /// and, when a transaction manager is present, a transaction.
    /// </summary>
    [Serializable]
    [AomXmlClassAttribute(FullyQualifiedName="UEM.ComputerEvents")]
    public class ComputerEvents :AomObject
    {      
        /// <summary>
        /// This static property is set by the AOM loaded when it is loaded.  It will be set in the event that a
        /// Ruler that has a different implementation of this class is loaded into an AM instance
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;

        /// <summary>
        /// This static property is set by the AOM loaded when it is loaded.  It will be set in the event that a
        /// Ruler that has a different implementation of this class is loaded into an AM instance.
        /// This property represents the name of the subclass to instantiate.
        /// </summary>
        public static string SubClassName;

        // Schema names of the child objects
        public const string StartupSchemaName = "Startup";
        /// <summary>
        /// These strings are the keys into m_objects and the names passed to the change events.
        /// Changing one alters the key that stored and notified children are looked up under.
        /// </summary>
        public const string NetworkAvailableSchemaName = "NetworkAvailable";
        public const string ShutdownSchemaName = "Shutdown";
        public const string ProcessStartedSchemaName = "ProcessStarted";
        public const string ProcessStoppedSchemaName = "ProcessStopped";
        public const string NetworkDisconnectedSchemaName = "NetworkDisconnected";
        public const string NetworkReconnectedSchemaName = "NetworkReconnected";
        // constructor
        /// <summary>
        /// Protected so that instances are created through ManufactureInstance
        /// </summary>
        protected ComputerEvents() : base() { }
        
        /// <summary>
        /// The factory method for ComputerEvents, use this method to create new instances of the object
        /// </summary>
        /// <returns>An instance of ComputerEvents</returns>
        public static ComputerEvents ManufactureInstance()  
        {     
            // When an assembly and a non-empty subclass name are both set, the subclass's own
            // static ManufactureInstance is called by reflection. Otherwise this class is
            // constructed directly.
            ComputerEvents newObject = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type t = SubClassAssembly.GetType(SubClassName);
                // The result is cast with "as", so a subclass factory that returns something other
                // than a ComputerEvents leaves newObject null. That case is caught by the check
                // below.
                newObject = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as ComputerEvents;
            }
            else
            {
                newObject = new ComputerEvents();
            }
            if (newObject == null)
            {
                // A null result from either path ends here, so callers never receive null from
                // this factory.
                throw new AomApplicationException("ERROR: Failed to create an instance of class ComputerEvents");
            }

            // Every instance, whether base or subclass, is reset before it is handed out, so both
            // paths start from the same state.
            newObject.Reset();
            return newObject; 
        }
        
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            // This must match the FullyQualifiedName in the class attribute and
            // AomStaticSchemaClassName for the schema lookup to line up.
            get { return "UEM.ComputerEvents"; }
        }
        
        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get { return UEMObjectsSchema.Definition; }
        }        
       
        /// <summary>
        /// Schema class name as defined in the AOM schema file.
        /// </summary>
		public new static string AomStaticSchemaClassName = "UEM.ComputerEvents";
             

        /// <summary>
        /// Gets or sets the child object of type Startup accessed via the schema name "Startup".
        /// </summary>
        [AomXmlObject()]
        [Browsable(false)]
        public Startup Startup
        {
            // Reading this property has a side effect: a missing Startup is created, stored and
            // subscribed to. Even a read-only caller therefore adds a child.
            get
            {
                // Ensure NEVER returns null - create an instance of the child object
                object objectFound;
                // A stored entry is returned as it is. The setter removes the key when given null,
                // so a null is not kept here.
                if (m_objects.TryGetValue(StartupSchemaName, out objectFound))
                {
                    return (Startup)objectFound;
                }
                // A new child is stored only if the factory returned one. The factory throws
                // rather than returning null, so a null return here is not expected.
                Startup newObject = UEM.Startup.ManufactureInstance();
                if (newObject != null)
                {
                    m_objects[StartupSchemaName] = newObject;        
                    // Subscribing lets this parent receive the child's notifications. It is undone
                    // in the setter before the child is replaced.
                    SubscribeToChildObject(StartupSchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                // Throw an exception if this new value is already owned by another AomObject
                if ((value != null) && (value.IsOwned))
                {
                    // A child can have only one owner. To move one from another parent, clear it
                    // there first.
                    throw new AomObjectAlreadyOwnedException();
                }

                // Raise the pre change event
                object oldValue;
                bool oldIsNull = false;
                m_objects.TryGetValue(StartupSchemaName, out oldValue);
                // The old value and its null state are captured before anything changes, so the
                // changing event describes the state before the assignment.
                oldIsNull = IsObjectNull(StartupSchemaName);
                PropertyArgs e = new PropertyArgs(this, StartupSchemaName, true, value, oldValue, oldIsNull);
                // OnChanging runs before the dictionary is touched. If it throws, the stored child
                // and its subscriptions stay as they were.
                OnChanging(this, e);

                // Unsubscribe from old value notifications
                if (oldValue != null)
                {
                    // Unsubscribe before overwriting, because the key is what identifies the
                    // subscription.
                    UnsubscribeFromChildObject(StartupSchemaName);
                }
                m_objects[StartupSchemaName] = value;
                if (value == null)
                {
                    // Assigning null removes the key instead of storing null. The next read of
                    // Startup then builds a fresh default child.
                    m_objects.Remove(StartupSchemaName);
                }
                // Subscribe to object notifications for the new value
                if (value != null)
                {
                    SubscribeToChildObject(StartupSchemaName, value);
                }
                // Raise object changed event
                Manager transaction = TransactionManager;

                // The stored value and subscriptions are already swapped at this point. Only the
                // changed-event work below runs inside the transaction.
                try
                {
                    if (transaction != null)
                    {
                        transaction.BeginTransaction();
                    }

                    // Raise the changed event, identifying the correct type of event as appropriate
                    e.Type = ValroTro.Aom.Events.Action.Modify;
                    // The args are reused from OnChanging with Type set to Modify, so handlers see
                    // the same old and new values for both events.
                    this.OnChanged(this, e);

                    // Ensure that property change events are recorded for databinding support
                    OnPropertyChanged(StartupSchemaName);

                    if (transaction != null)
                    {
                        // Commit runs only after the changed events and data-binding notification
                        // finish without throwing.
                        transaction.Commit();
                    }
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (transaction != null)
                        {
                            // A business rule violation from a handler is undone through the
                            // transaction. Any other exception is rolled back instead. Either way
                            // the exception is rethrown.
                            transaction.Undo();
                        }
                    }
                    else
                    {
                        if (transaction != null)
                        {
                            transaction.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Gets or sets the child object of type ComputerNetworkAvailable accessed via the schema name "NetworkAvailable".
        /// </summary>
        [AomXmlObject()]
        [Browsable(false)]
        public ComputerNetworkAvailable NetworkAvailable
        {
            // Same lazy-create pattern as Startup: reading creates, stores and subscribes to a
            // default ComputerNetworkAvailable when none is held.
            get
            {
                // Ensure NEVER returns null - create an instance of the child object
                object objectFound;
                if (m_objects.TryGetValue(NetworkAvailableSchemaName, out objectFound))
                {
                    return (ComputerNetworkAvailable)objectFound;
                }
                // The factory may return a subclass instance when a subclass assembly and name are
                // registered on ComputerNetworkAvailable.
                ComputerNetworkAvailable newObject = UEM.ComputerNetworkAvailable.ManufactureInstance();
                if (newObject != null)
                {
                    m_objects[NetworkAvailableSchemaName] = newObject;        
                    SubscribeToChildObject(NetworkAvailableSchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                // Throw an exception if this new value is already owned by another AomObject
                if ((value != null) && (value.IsOwned))
                {
                    // An already-owned child is refused before any event is raised or state
                    // changes.
                    throw new AomObjectAlreadyOwnedException();
                }

                // Raise the pre change event
                object oldValue;
                bool oldIsNull = false;
                m_objects.TryGetValue(NetworkAvailableSchemaName, out oldValue);
                oldIsNull = IsObjectNull(NetworkAvailableSchemaName);
                PropertyArgs e = new PropertyArgs(this, NetworkAvailableSchemaName, true, value, oldValue, oldIsNull);
                // Raised while the old child is still stored and subscribed.
                OnChanging(this, e);

                // Unsubscribe from old value notifications
                if (oldValue != null)
                {
                    UnsubscribeFromChildObject(NetworkAvailableSchemaName);
                }
                m_objects[NetworkAvailableSchemaName] = value;
                if (value == null)
                {
                    // Null clears the key, so the getter will recreate a default child on the next
                    // read.
                    m_objects.Remove(NetworkAvailableSchemaName);
                }
                // Subscribe to object notifications for the new value
                if (value != null)
                {
                    SubscribeToChildObject(NetworkAvailableSchemaName, value);
                }
                // Raise object changed event
                Manager transaction = TransactionManager;

                // A null TransactionManager skips begin, commit, undo and rollback. Events still
                // fire.
                try
                {
                    if (transaction != null)
                    {
                        transaction.BeginTransaction();
                    }

                    // Raise the changed event, identifying the correct type of event as appropriate
                    e.Type = ValroTro.Aom.Events.Action.Modify;
                    this.OnChanged(this, e);

                    // Ensure that property change events are recorded for databinding support
                    OnPropertyChanged(NetworkAvailableSchemaName);

                    if (transaction != null)
                    {
                        transaction.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // Business rule failures are undone, other failures are rolled back, and then
                    // the exception is rethrown.
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (transaction != null)
                        {
                            transaction.Undo();
                        }
                    }
                    else
                    {
                        if (transaction != null)
                        {
                            transaction.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Gets or sets the child object of type Shutdown accessed via the schema name "Shutdown".
        /// </summary>
        [AomXmlObject()]
        [Browsable(false)]
        public Shutdown Shutdown
        {
            // Same lazy-create pattern: a Shutdown child is made and subscribed on first read.
            get
            {
                // Ensure NEVER returns null - create an instance of the child object
                object objectFound;
                if (m_objects.TryGetValue(ShutdownSchemaName, out objectFound))
                {
                    return (Shutdown)objectFound;
                }
                // The factory throws instead of returning null, so the null guard normally passes.
                Shutdown newObject = UEM.Shutdown.ManufactureInstance();
                if (newObject != null)
                {
                    m_objects[ShutdownSchemaName] = newObject;        
                    SubscribeToChildObject(ShutdownSchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                // Throw an exception if this new value is already owned by another AomObject
                if ((value != null) && (value.IsOwned))
                {
                    // An owned value is rejected before OnChanging, so listeners never see a
                    // refused assignment.
                    throw new AomObjectAlreadyOwnedException();
                }

                // Raise the pre change event
                object oldValue;
                bool oldIsNull = false;
                m_objects.TryGetValue(ShutdownSchemaName, out oldValue);
                oldIsNull = IsObjectNull(ShutdownSchemaName);
                PropertyArgs e = new PropertyArgs(this, ShutdownSchemaName, true, value, oldValue, oldIsNull);
                // The pre-change event fires with the old value still stored.
                OnChanging(this, e);

                // Unsubscribe from old value notifications
                if (oldValue != null)
                {
                    UnsubscribeFromChildObject(ShutdownSchemaName);
                }
                m_objects[ShutdownSchemaName] = value;
                if (value == null)
                {
                    // Storing null is turned into removal, keeping absent and null the same to the
                    // getter.
                    m_objects.Remove(ShutdownSchemaName);
                }
                // Subscribe to object notifications for the new value
                if (value != null)
                {
                    SubscribeToChildObject(ShutdownSchemaName, value);
                }
                // Raise object changed event
                Manager transaction = TransactionManager;

                // Only the event and commit steps run under the transaction.
                try
                {
                    if (transaction != null)
                    {
                        transaction.BeginTransaction();
                    }

                    // Raise the changed event, identifying the correct type of event as appropriate
                    e.Type = ValroTro.Aom.Events.Action.Modify;
                    this.OnChanged(this, e);

                    // Ensure that property change events are recorded for databinding support
                    OnPropertyChanged(ShutdownSchemaName);

                    if (transaction != null)
                    {
                        transaction.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // The choice between undo and rollback depends only on the exception type.
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (transaction != null)
                        {
                            transaction.Undo();
                        }
                    }
                    else
                    {
                        if (transaction != null)
                        {
                            transaction.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Gets or sets the child object of type ComputerProcessStarted accessed via the schema name "ProcessStarted".
        /// </summary>
        [AomXmlObject()]
        [Browsable(false)]
        public ComputerProcessStarted ProcessStarted
        {
            // Same lazy-create pattern: a ComputerProcessStarted child is made and subscribed on
            // first read.
            get
            {
                // Ensure NEVER returns null - create an instance of the child object
                object objectFound;
                if (m_objects.TryGetValue(ProcessStartedSchemaName, out objectFound))
                {
                    return (ComputerProcessStarted)objectFound;
                }
                // Registered subclass settings on ComputerProcessStarted decide which type is
                // built here.
                ComputerProcessStarted newObject = UEM.ComputerProcessStarted.ManufactureInstance();
                if (newObject != null)
                {
                    m_objects[ProcessStartedSchemaName] = newObject;        
                    SubscribeToChildObject(ProcessStartedSchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                // Throw an exception if this new value is already owned by another AomObject
                if ((value != null) && (value.IsOwned))
                {
                    // A value owned elsewhere throws before any state changes.
                    throw new AomObjectAlreadyOwnedException();
                }

                // Raise the pre change event
                object oldValue;
                bool oldIsNull = false;
                m_objects.TryGetValue(ProcessStartedSchemaName, out oldValue);
                oldIsNull = IsObjectNull(ProcessStartedSchemaName);
                PropertyArgs e = new PropertyArgs(this, ProcessStartedSchemaName, true, value, oldValue, oldIsNull);
                // Raised before unsubscribing or replacing the stored child.
                OnChanging(this, e);

                // Unsubscribe from old value notifications
                if (oldValue != null)
                {
                    UnsubscribeFromChildObject(ProcessStartedSchemaName);
                }
                m_objects[ProcessStartedSchemaName] = value;
                if (value == null)
                {
                    // Null removes the entry, and the next read creates a default child.
                    m_objects.Remove(ProcessStartedSchemaName);
                }
                // Subscribe to object notifications for the new value
                if (value != null)
                {
                    SubscribeToChildObject(ProcessStartedSchemaName, value);
                }
                // Raise object changed event
                Manager transaction = TransactionManager;

                // The transaction, if any, covers the changed event, the property notification and
                // the commit.
                try
                {
                    if (transaction != null)
                    {
                        transaction.BeginTransaction();
                    }

                    // Raise the changed event, identifying the correct type of event as appropriate
                    e.Type = ValroTro.Aom.Events.Action.Modify;
                    this.OnChanged(this, e);

                    // Ensure that property change events are recorded for databinding support
                    OnPropertyChanged(ProcessStartedSchemaName);

                    if (transaction != null)
                    {
                        transaction.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // Undo for business rule violations, rollback for anything else, then rethrow.
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (transaction != null)
                        {
                            transaction.Undo();
                        }
                    }
                    else
                    {
                        if (transaction != null)
                        {
                            transaction.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Gets or sets the child object of type ComputerProcessStopped accessed via the schema name "ProcessStopped".
        /// </summary>
        [AomXmlObject()]
        [Browsable(false)]
        public ComputerProcessStopped ProcessStopped
        {
            // Same lazy-create pattern: a ComputerProcessStopped child is made and subscribed on
            // first read.
            get
            {
                // Ensure NEVER returns null - create an instance of the child object
                object objectFound;
                if (m_objects.TryGetValue(ProcessStoppedSchemaName, out objectFound))
                {
                    return (ComputerProcessStopped)objectFound;
                }
                // Built through the factory so that a registered subclass is honoured.
                ComputerProcessStopped newObject = UEM.ComputerProcessStopped.ManufactureInstance();
                if (newObject != null)
                {
                    m_objects[ProcessStoppedSchemaName] = newObject;        
                    SubscribeToChildObject(ProcessStoppedSchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                // Throw an exception if this new value is already owned by another AomObject
                if ((value != null) && (value.IsOwned))
                {
                    // Ownership is checked first, so a rejected value leaves no trace.
                    throw new AomObjectAlreadyOwnedException();
                }

                // Raise the pre change event
                object oldValue;
                bool oldIsNull = false;
                m_objects.TryGetValue(ProcessStoppedSchemaName, out oldValue);
                oldIsNull = IsObjectNull(ProcessStoppedSchemaName);
                PropertyArgs e = new PropertyArgs(this, ProcessStoppedSchemaName, true, value, oldValue, oldIsNull);
                // Handlers see the old value while it is still in place.
                OnChanging(this, e);

                // Unsubscribe from old value notifications
                if (oldValue != null)
                {
                    UnsubscribeFromChildObject(ProcessStoppedSchemaName);
                }
                m_objects[ProcessStoppedSchemaName] = value;
                if (value == null)
                {
                    // Null is stored as absence, so the getter will rebuild a default child.
                    m_objects.Remove(ProcessStoppedSchemaName);
                }
                // Subscribe to object notifications for the new value
                if (value != null)
                {
                    SubscribeToChildObject(ProcessStoppedSchemaName, value);
                }
                // Raise object changed event
                Manager transaction = TransactionManager;

                // Without a transaction manager the events still fire, with no undo or rollback.
                try
                {
                    if (transaction != null)
                    {
                        transaction.BeginTransaction();
                    }

                    // Raise the changed event, identifying the correct type of event as appropriate
                    e.Type = ValroTro.Aom.Events.Action.Modify;
                    this.OnChanged(this, e);

                    // Ensure that property change events are recorded for databinding support
                    OnPropertyChanged(ProcessStoppedSchemaName);

                    if (transaction != null)
                    {
                        transaction.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // Exception type picks undo or rollback before the rethrow.
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (transaction != null)
                        {
                            transaction.Undo();
                        }
                    }
                    else
                    {
                        if (transaction != null)
                        {
                            transaction.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Gets or sets the child object of type ComputerNetworkDisconnected accessed via the schema name "NetworkDisconnected".
        /// </summary>
        [AomXmlObject()]
        [Browsable(false)]
        public ComputerNetworkDisconnected NetworkDisconnected
        {
            // Same lazy-create pattern: a ComputerNetworkDisconnected child is made and subscribed
            // on first read.
            get
            {
                // Ensure NEVER returns null - create an instance of the child object
                object objectFound;
                if (m_objects.TryGetValue(NetworkDisconnectedSchemaName, out objectFound))
                {
                    return (ComputerNetworkDisconnected)objectFound;
                }
                // A subclass may be produced if one is registered for ComputerNetworkDisconnected.
                ComputerNetworkDisconnected newObject = UEM.ComputerNetworkDisconnected.ManufactureInstance();
                if (newObject != null)
                {
                    m_objects[NetworkDisconnectedSchemaName] = newObject;        
                    SubscribeToChildObject(NetworkDisconnectedSchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                // Throw an exception if this new value is already owned by another AomObject
                if ((value != null) && (value.IsOwned))
                {
                    // An owned value is refused before OnChanging.
                    throw new AomObjectAlreadyOwnedException();
                }

                // Raise the pre change event
                object oldValue;
                bool oldIsNull = false;
                m_objects.TryGetValue(NetworkDisconnectedSchemaName, out oldValue);
                oldIsNull = IsObjectNull(NetworkDisconnectedSchemaName);
                PropertyArgs e = new PropertyArgs(this, NetworkDisconnectedSchemaName, true, value, oldValue, oldIsNull);
                // Raised while the previous child is still stored.
                OnChanging(this, e);

                // Unsubscribe from old value notifications
                if (oldValue != null)
                {
                    UnsubscribeFromChildObject(NetworkDisconnectedSchemaName);
                }
                m_objects[NetworkDisconnectedSchemaName] = value;
                if (value == null)
                {
                    // Removal on null means the next read creates a fresh child.
                    m_objects.Remove(NetworkDisconnectedSchemaName);
                }
                // Subscribe to object notifications for the new value
                if (value != null)
                {
                    SubscribeToChildObject(NetworkDisconnectedSchemaName, value);
                }
                // Raise object changed event
                Manager transaction = TransactionManager;

                // Changed notifications and the commit run inside the optional transaction.
                try
                {
                    if (transaction != null)
                    {
                        transaction.BeginTransaction();
                    }

                    // Raise the changed event, identifying the correct type of event as appropriate
                    e.Type = ValroTro.Aom.Events.Action.Modify;
                    this.OnChanged(this, e);

                    // Ensure that property change events are recorded for databinding support
                    OnPropertyChanged(NetworkDisconnectedSchemaName);

                    if (transaction != null)
                    {
                        transaction.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // Undo for business rule violations, otherwise rollback, then rethrow.
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (transaction != null)
                        {
                            transaction.Undo();
                        }
                    }
                    else
                    {
                        if (transaction != null)
                        {
                            transaction.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Gets or sets the child object of type ComputerNetworkReconnected accessed via the schema name "NetworkReconnected".
        /// </summary>
        [AomXmlObject()]
        [Browsable(false)]
        public ComputerNetworkReconnected NetworkReconnected
        {
            // Same lazy-create pattern: a ComputerNetworkReconnected child is made and subscribed
            // on first read.
            get
            {
                // Ensure NEVER returns null - create an instance of the child object
                object objectFound;
                if (m_objects.TryGetValue(NetworkReconnectedSchemaName, out objectFound))
                {
                    return (ComputerNetworkReconnected)objectFound;
                }
                // Subclass registration on ComputerNetworkReconnected decides the concrete type.
                ComputerNetworkReconnected newObject = UEM.ComputerNetworkReconnected.ManufactureInstance();
                if (newObject != null)
                {
                    m_objects[NetworkReconnectedSchemaName] = newObject;        
                    SubscribeToChildObject(NetworkReconnectedSchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                // Throw an exception if this new value is already owned by another AomObject
                if ((value != null) && (value.IsOwned))
                {
                    // An owned value is refused before any event or state change.
                    throw new AomObjectAlreadyOwnedException();
                }

                // Raise the pre change event
                object oldValue;
                bool oldIsNull = false;
                m_objects.TryGetValue(NetworkReconnectedSchemaName, out oldValue);
                oldIsNull = IsObjectNull(NetworkReconnectedSchemaName);
                PropertyArgs e = new PropertyArgs(this, NetworkReconnectedSchemaName, true, value, oldValue, oldIsNull);
                // Raised with the old child still stored and subscribed.
                OnChanging(this, e);

                // Unsubscribe from old value notifications
                if (oldValue != null)
                {
                    UnsubscribeFromChildObject(NetworkReconnectedSchemaName);
                }
                m_objects[NetworkReconnectedSchemaName] = value;
                if (value == null)
                {
                    // Null clears the key, and the getter recreates a default child later.
                    m_objects.Remove(NetworkReconnectedSchemaName);
                }
                // Subscribe to object notifications for the new value
                if (value != null)
                {
                    SubscribeToChildObject(NetworkReconnectedSchemaName, value);
                }
                // Raise object changed event
                Manager transaction = TransactionManager;

                // Event raising and commit are grouped under the optional transaction.
                try
                {
                    if (transaction != null)
                    {
                        transaction.BeginTransaction();
                    }

                    // Raise the changed event, identifying the correct type of event as appropriate
                    e.Type = ValroTro.Aom.Events.Action.Modify;
                    this.OnChanged(this, e);

                    // Ensure that property change events are recorded for databinding support
                    OnPropertyChanged(NetworkReconnectedSchemaName);

                    if (transaction != null)
                    {
                        transaction.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // Business rule failures are undone, others rolled back, and the exception is
                    // rethrown.
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (transaction != null)
                        {
                            transaction.Undo();
                        }
                    }
                    else
                    {
                        if (transaction != null)
                        {
                            transaction.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }

        ///<summary>
        /// Returns an XML representation of the class.
        ///</summary>
        public override string ToString()
        {
            // The string form is the object's XML, so it follows whatever the serialiser emits.
            return this.Xml;
        }
    }
}
