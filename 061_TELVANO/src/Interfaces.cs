/*
 * Builds and holds one AOM object whose children are named schema objects, each kept in the
 * inherited m_objects dictionary under its schema-name constant. New instances come from
 * ManufactureInstance: when the static SubClassAssembly and SubClassName are both set, it invokes
 * ManufactureInstance on the named type by reflection; otherwise it constructs this class. Either
 * way it calls Reset before returning the instance. Each property getter returns the stored child,
 * or manufactures, stores and subscribes to a new one. Each setter checks ownership, raises
 * OnChanging, swaps the entry and its subscription, then raises OnChanged and OnPropertyChanged
 * inside an optional transaction that is committed, undone or rolled back. Children are typed
 * Interface, DualInterface or DispInterface depending on the property.
 */
namespace TELVANO
{
    using System.Collections.Generic;
    using System;
    using System.Xml;
    using ValroTro.Aom.Serialization;
    using ValroTro.Aom.Generic;
    using ValroTro.Aom.Schema;
    using ValroTro.Aom;
    using ValroTro.Aom.Serialization.Attributes;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Transactions;
    
    
    /// <summary>
    /// Transactional version of AomObjectCore class for Interfaces - A class containing all of the Interfaces supported by AOM.
    /// </summary>
    [AomXmlClass(FullyQualifiedName="TELVANO.Interfaces")]
    [global::System.Serializable()]
    public class Interfaces : ValroTro.Aom.Generic.AomObject
    {
        
        /// <summary>
        /// Schema property SubClassAssembly
        /// Specifies the concrete assembly which is used for deriving instances of this class
        /// </summary>
        public static global::System.Reflection.Assembly SubClassAssembly;
        
        /// <summary>
        /// Schema property SubClassName
        /// Specifies the concrete class which is used for deriving instances of this class
        /// </summary>
        public static string SubClassName;
        
        /// <summary>
        /// The schema name of the property IAOMInternalObjectBase
        /// </summary>
        public const string IAOMInternalObjectBaseSchemaName = "IAOMInternalObjectBase";

        /// <summary>
        /// The schema name of the property IAOMInternalMapBSTR
        /// </summary>
        public const string IAOMInternalMapBSTRSchemaName = "IAOMInternalMapBSTR";

        /// <summary>
        /// The schema name of the property IAOMInternalMapCHAR
        /// </summary>
        public const string IAOMInternalMapCHARSchemaName = "IAOMInternalMapCHAR";

        /// <summary>
        /// The schema name of the property IAOMInternalMapBYTE
        /// </summary>
        public const string IAOMInternalMapBYTESchemaName = "IAOMInternalMapBYTE";

        /// <summary>
        /// The schema name of the property IAOMInternalMapSHORT
        /// </summary>
        public const string IAOMInternalMapSHORTSchemaName = "IAOMInternalMapSHORT";

        /// <summary>
        /// The schema name of the property IAOMInternalMapUSHORT
        /// </summary>
        public const string IAOMInternalMapUSHORTSchemaName = "IAOMInternalMapUSHORT";

        /// <summary>
        /// The schema name of the property IAOMInternalMapLONG
        /// </summary>
        public const string IAOMInternalMapLONGSchemaName = "IAOMInternalMapLONG";

        /// <summary>
        /// The schema name of the property IAOMInternalMapULONG
        /// </summary>
        public const string IAOMInternalMapULONGSchemaName = "IAOMInternalMapULONG";

        /// <summary>
        /// The schema name of the property IAOMInternalMapLONGLONG
        /// </summary>
        public const string IAOMInternalMapLONGLONGSchemaName = "IAOMInternalMapLONGLONG";

        /// <summary>
        /// The schema name of the property IAOMInternalMapULONGLONG
        /// </summary>
        public const string IAOMInternalMapULONGLONGSchemaName = "IAOMInternalMapULONGLONG";

        /// <summary>
        /// The schema name of the property ISynchronizationManager
        /// </summary>
        public const string ISynchronizationManagerSchemaName = "ISynchronizationManager";

        /// <summary>
        /// The schema name of the property IAOMCOMCPPObjectMappingManager
        /// </summary>
        public const string IAOMCOMCPPObjectMappingManagerSchemaName = "IAOMCOMCPPObjectMappingManager";

        /// <summary>
        /// The schema name of the property IAOMObjectNULL
        /// </summary>
        public const string IAOMObjectNULLSchemaName = "IAOMObjectNULL";

        /// <summary>
        /// The schema name of the property IAOMEvent
        /// </summary>
        public const string IAOMEventSchemaName = "IAOMEvent";

        /// <summary>
        /// The schema name of the property IAOMMapBSTR
        /// </summary>
        public const string IAOMMapBSTRSchemaName = "IAOMMapBSTR";

        /// <summary>
        /// The schema name of the property IAOMMapCHAR
        /// </summary>
        public const string IAOMMapCHARSchemaName = "IAOMMapCHAR";

        /// <summary>
        /// The schema name of the property IAOMObjectBase
        /// </summary>
        public const string IAOMObjectBaseSchemaName = "IAOMObjectBase";

        /// <summary>
        /// The schema name of the property IAOMMapSHORT
        /// </summary>
        public const string IAOMMapSHORTSchemaName = "IAOMMapSHORT";

        /// <summary>
        /// The schema name of the property IAOMMapUSHORT
        /// </summary>
        public const string IAOMMapUSHORTSchemaName = "IAOMMapUSHORT";

        /// <summary>
        /// The schema name of the property IAOMMapULONG
        /// </summary>
        public const string IAOMMapULONGSchemaName = "IAOMMapULONG";

        /// <summary>
        /// The schema name of the property IAOMMapLONG
        /// </summary>
        public const string IAOMMapLONGSchemaName = "IAOMMapLONG";

        /// <summary>
        /// The schema name of the property IAOMMapLONGLONG
        /// </summary>
        public const string IAOMMapLONGLONGSchemaName = "IAOMMapLONGLONG";

        /// <summary>
        /// The schema name of the property IAOMMapULONGLONG
        /// </summary>
        public const string IAOMMapULONGLONGSchemaName = "IAOMMapULONGLONG";

        /// <summary>
        /// The schema name of the property IAOMHostedApplication
        /// </summary>
        public const string IAOMHostedApplicationSchemaName = "IAOMHostedApplication";

        /// <summary>
        /// The schema name of the property IAgentBase
        /// </summary>
        public const string IAgentBaseSchemaName = "IAgentBase";

        /// <summary>
        /// The schema name of the property IAOMMapBYTE
        /// </summary>
        public const string IAOMMapBYTESchemaName = "IAOMMapBYTE";

        /// <summary>
        /// The schema name of the property IAOMCoordinator
        /// </summary>
        public const string IAOMCoordinatorSchemaName = "IAOMCoordinator";

        /// <summary>
        /// The schema name of the property IAOMArray
        /// </summary>
        public const string IAOMArraySchemaName = "IAOMArray";

        /// <summary>
        /// The schema name of the property IAOMSuspendResumeHelper
        /// </summary>
        public const string IAOMSuspendResumeHelperSchemaName = "IAOMSuspendResumeHelper";

        /// <summary>
        /// The schema name of the property ISynchronizationManagerObject
        /// </summary>
        public const string ISynchronizationManagerObjectSchemaName = "ISynchronizationManagerObject";

        /// <summary>
        /// The schema name of the property IAOMInternalArray
        /// </summary>
        public const string IAOMInternalArraySchemaName = "IAOMInternalArray";

        /// <summary>
        /// The schema name of the property IAOMGenericObjectEvents
        /// </summary>
        public const string IAOMGenericObjectEventsSchemaName = "IAOMGenericObjectEvents";

        /// <summary>
        /// Constructor
        /// </summary>
        protected Interfaces()
        {
        }
        
        /// <summary>
        /// Constructs a new instance of Interfaces with no AomSchemaClassName defined
        /// </summary>
        public static TELVANO.Interfaces ManufactureInstance()
        {
            // Starts as null so that a reflective creation yielding something other than an
            // Interfaces falls through to the null check below instead of being returned.
            TELVANO.Interfaces instance = null;
            // The subclass route needs both static fields set and a non-empty name. If either
            // field is null, or SubClassName is empty, the protected constructor of this class is
            // used instead.
            if ((SubClassAssembly != null) && (SubClassName != null) && SubClassName.Length > 0)
            {
                // Looks the type up by name in SubClassAssembly and invokes its
                // ManufactureInstance with no target object and no arguments. The 'as' cast turns
                // a result of an unrelated type into null rather than throwing, so such a result
                // ends at the exception below.
                instance = SubClassAssembly.GetType(SubClassName).InvokeMember("ManufactureInstance", global::System.Reflection.BindingFlags.InvokeMethod, null, null, null) as TELVANO.Interfaces;
            }
            else
            {
                // The constructor is protected, so outside code can only get an instance through
                // this factory or a derived type.
                instance = new TELVANO.Interfaces();
            }
            // Only the reflective branch can leave instance null here, because direct construction
            // always yields an object.
            if (instance == null)
            {
                // Failure is reported by throwing rather than by returning null, so a caller of
                // this method never receives null.
                throw new AomApplicationException(
                    "ERROR: Failed to create an instance of class Interfaces");
            }
            // Reset runs on every instance before it is handed out, whichever branch built it,
            // including an instance a subclass factory has already prepared.
            instance.Reset();
            return instance;
        }
        
        /// <summary>
        /// Get the schema XML name of the class
        /// </summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                // This literal matches the FullyQualifiedName in the class attribute and
                // AomStaticSchemaClassName at the end of the class. Renaming one without the
                // others would make the three disagree.
                return "TELVANO.Interfaces";
            }
        }
        
        /// <summary>
        /// Get the schema definition of the class
        /// </summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            {
                // Every instance returns the same static SchemaDefinition.Definition, so the
                // definition is shared by all instances rather than held per object.
                return SchemaDefinition.Definition;
            }
        }
        
        /// <summary>
        /// Schema class IAOMInternalObjectBase
        /// </summary>
        [AomXmlObject()]
        [System.ComponentModel.Browsable(false)]
        public Interface IAOMInternalObjectBase
        {
            // Reading this property can change the object: on a miss it creates and stores a
            // child, but raises no OnChanging or OnChanged and opens no transaction.
            get
            {
                object schemaProperty;
                // The inherited m_objects dictionary is shared by every property of this class.
                // Each property reads and writes only under its own schema-name constant, and the
                // constants are distinct strings, so the entries never collide.
                if (this.m_objects.TryGetValue(IAOMInternalObjectBaseSchemaName, out schemaProperty))
                {
                    return ((TELVANO.Interface)(schemaProperty));
                }
                // On a miss the child is created on first read. Reading IAOMInternalObjectBase on
                // a fresh instance finds no key, calls Interface.ManufactureInstance, stores the
                // result and subscribes to it, so every later read returns that same object.
                Interface newObject = Interface.ManufactureInstance();
                // A null from the factory is neither stored nor subscribed. The getter then
                // returns null, and the next read tries the factory again.
                if ((newObject != null))
                {
                    this.m_objects[IAOMInternalObjectBaseSchemaName] = newObject;
					SubscribeToChildObject(IAOMInternalObjectBaseSchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                // The ownership check runs before any state is read or changed, so rejecting an
                // owned child leaves this object exactly as it was. A null value passes the check
                // and clears the property.
                if (((null != value) 
                            && value.IsOwned))
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                // The previous child and its IsObjectNull flag are captured before anything
                // changes, because the event arguments must describe the state as it was.
                // TryGetValue leaves oldValue null when the key is absent.
                object oldValue;
                bool oldValueIsObjectNull = false;
                this.m_objects.TryGetValue(IAOMInternalObjectBaseSchemaName, out oldValue);
                oldValueIsObjectNull = this.IsObjectNull(IAOMInternalObjectBaseSchemaName);
                // One argument object is built here and reused for both the changing and the
                // changed notification. Every setter in this class passes the literal true in the
                // same position.
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, IAOMInternalObjectBaseSchemaName, true, value, oldValue, oldValueIsObjectNull);
                // OnChanging runs outside the try block and before the swap. An exception thrown
                // from it leaves the dictionary and the subscriptions untouched and never reaches
                // the transaction handling.
                base.OnChanging(this, args);
                // Unsubscribing only when an old child exists keeps the subscriptions for this key
                // in step with the dictionary entry.
                if ((null != oldValue))
                {
                    this.UnsubscribeFromChildObject(IAOMInternalObjectBaseSchemaName);
                }
                // Assigning and then removing on null leaves no key at all. A cleared property
                // therefore reads as absent, and the next get manufactures a fresh child instead
                // of returning null.
                this.m_objects[IAOMInternalObjectBaseSchemaName] = value;
                if ((null == value))
                {
                    this.m_objects.Remove(IAOMInternalObjectBaseSchemaName);
                }
                if ((null != value))
                {
                    this.SubscribeToChildObject(IAOMInternalObjectBaseSchemaName, value);
                }
                // The manager is read once into a local so that begin, commit, undo and rollback
                // all go to the same manager. When it is null, the change and the notifications
                // run without any transaction.
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if (!(transactionManager == null))
                    {
                        // The dictionary swap and the subscriptions above are already done when
                        // the transaction begins; only the notifications and the commit run inside
                        // it.
                        transactionManager.BeginTransaction();
                    }
                    // The action type is AddOrUpdateProperty even when value is null, so a clear
                    // is reported with the same action as an assignment. Listeners can tell the
                    // two apart only by the new value carried in args.
                    args.Type = ValroTro.Aom.Events.Action.AddOrUpdateProperty; 
                    // OnChanged receives the full argument object first, then OnPropertyChanged
                    // receives just the schema name.
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(IAOMInternalObjectBaseSchemaName);
                    if (!(transactionManager == null))
                    {
                        // Commit is reached only when both notifications have returned without
                        // throwing.
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex) {
                    // An AomBusinessRuleViolationException is answered with Undo, and any other
                    // exception with Rollback. In both cases the exception is rethrown to the
                    // caller. With no manager, nothing in this code reverts the swap already made
                    // in m_objects.
                    if (ex is AomBusinessRuleViolationException) {
                        if (!(transactionManager == null)) {
                            transactionManager.Undo();
                        }
                    } else {
                        if (!(transactionManager == null)) {
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Schema class IAOMInternalMapBSTR
        /// </summary>
        [AomXmlObject()]
        [System.ComponentModel.Browsable(false)]
        public Interface IAOMInternalMapBSTR
        {
            // Reading IAOMInternalMapBSTR never raises change notifications, not even on the first
            // read that creates the child, because that path bypasses the setter.
            get
            {
                object schemaProperty;
                if (this.m_objects.TryGetValue(IAOMInternalMapBSTRSchemaName, out schemaProperty))
                {
                    return ((TELVANO.Interface)(schemaProperty));
                }
                // The factory is Interface.ManufactureInstance, matching the property type. The
                // object it returns is the one the cast above hands back on every later hit.
                Interface newObject = Interface.ManufactureInstance();
                if ((newObject != null))
                {
                    this.m_objects[IAOMInternalMapBSTRSchemaName] = newObject;
					SubscribeToChildObject(IAOMInternalMapBSTRSchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                // Trace of replacing child A with B. B is accepted only if B.IsOwned is false.
                // oldValue becomes A, and OnChanging sees B as new and A as old. A is
                // unsubscribed, B is stored and subscribed, and then OnChanged, OnPropertyChanged
                // and Commit follow.
                if (((null != value) 
                            && value.IsOwned))
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool oldValueIsObjectNull = false;
                this.m_objects.TryGetValue(IAOMInternalMapBSTRSchemaName, out oldValue);
                oldValueIsObjectNull = this.IsObjectNull(IAOMInternalMapBSTRSchemaName);
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, IAOMInternalMapBSTRSchemaName, true, value, oldValue, oldValueIsObjectNull);
                base.OnChanging(this, args);
                if ((null != oldValue))
                {
                    // The subscription to A is dropped before the key is overwritten, so A stops
                    // being tracked under this key before B takes its place.
                    this.UnsubscribeFromChildObject(IAOMInternalMapBSTRSchemaName);
                }
                this.m_objects[IAOMInternalMapBSTRSchemaName] = value;
                if ((null == value))
                {
                    this.m_objects.Remove(IAOMInternalMapBSTRSchemaName);
                }
                if ((null != value))
                {
                    // Subscribing after the store means the subscription refers to the object that
                    // is now in the dictionary under IAOMInternalMapBSTR.
                    this.SubscribeToChildObject(IAOMInternalMapBSTRSchemaName, value);
                }
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if (!(transactionManager == null))
                    {
                        transactionManager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.AddOrUpdateProperty; 
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(IAOMInternalMapBSTRSchemaName);
                    if (!(transactionManager == null))
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex) {
                    // Both recovery paths end by rethrowing, so the caller of the setter sees
                    // every failure raised by the notifications or by Commit.
                    if (ex is AomBusinessRuleViolationException) {
                        if (!(transactionManager == null)) {
                            transactionManager.Undo();
                        }
                    } else {
                        if (!(transactionManager == null)) {
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Schema class IAOMInternalMapCHAR
        /// </summary>
        [AomXmlObject()]
        [System.ComponentModel.Browsable(false)]
        public Interface IAOMInternalMapCHAR
        {
            // Trace of a hit: after a child has been stored under IAOMInternalMapCHAR, each read
            // finds it and returns it through the cast, without manufacturing or subscribing
            // again.
            get
            {
                object schemaProperty;
                if (this.m_objects.TryGetValue(IAOMInternalMapCHARSchemaName, out schemaProperty))
                {
                    return ((TELVANO.Interface)(schemaProperty));
                }
                Interface newObject = Interface.ManufactureInstance();
                if ((newObject != null))
                {
                    this.m_objects[IAOMInternalMapCHARSchemaName] = newObject;
					SubscribeToChildObject(IAOMInternalMapCHARSchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                // Passing null skips the ownership test, because the short-circuit condition asks
                // for IsOwned only on a non-null value.
                if (((null != value) 
                            && value.IsOwned))
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                // Trace of clearing IAOMInternalMapCHAR that held child A: oldValue is A, the flag
                // comes from IsObjectNull for the key, and OnChanging receives null as the new
                // value and A as the old one.
                object oldValue;
                bool oldValueIsObjectNull = false;
                this.m_objects.TryGetValue(IAOMInternalMapCHARSchemaName, out oldValue);
                oldValueIsObjectNull = this.IsObjectNull(IAOMInternalMapCHARSchemaName);
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, IAOMInternalMapCHARSchemaName, true, value, oldValue, oldValueIsObjectNull);
                base.OnChanging(this, args);
                if ((null != oldValue))
                {
                    this.UnsubscribeFromChildObject(IAOMInternalMapCHARSchemaName);
                }
                // With value null, the indexer first stores null and the next step removes the
                // key. After a clear, TryGetValue misses and the getter manufactures a new child.
                this.m_objects[IAOMInternalMapCHARSchemaName] = value;
                if ((null == value))
                {
                    this.m_objects.Remove(IAOMInternalMapCHARSchemaName);
                }
                if ((null != value))
                {
                    // No subscription is made for null, so after a clear this key has neither a
                    // dictionary entry nor a subscription.
                    this.SubscribeToChildObject(IAOMInternalMapCHARSchemaName, value);
                }
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if (!(transactionManager == null))
                    {
                        transactionManager.BeginTransaction();
                    }
                    // A clear is still reported as AddOrUpdateProperty, with null as the new value
                    // in the arguments.
                    args.Type = ValroTro.Aom.Events.Action.AddOrUpdateProperty; 
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(IAOMInternalMapCHARSchemaName);
                    if (!(transactionManager == null))
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex) {
                    if (ex is AomBusinessRuleViolationException) {
                        if (!(transactionManager == null)) {
                            transactionManager.Undo();
                        }
                    } else {
                        if (!(transactionManager == null)) {
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Schema class IAOMInternalMapBYTE
        /// </summary>
        [AomXmlObject()]
        [System.ComponentModel.Browsable(false)]
        public Interface IAOMInternalMapBYTE
        {
            // Trace: the first read on a new Interfaces finds no IAOMInternalMapBYTE key, so it
            // manufactures an Interface, stores it and subscribes to it. A second read hits the
            // dictionary and returns the same object.
            get
            {
                object schemaProperty;
                if (this.m_objects.TryGetValue(IAOMInternalMapBYTESchemaName, out schemaProperty))
                {
                    // The cast relies on the entry under this key being an Interface. This
                    // property's setter and getter only store values of that type, and the setter
                    // removes the key when given null.
                    return ((TELVANO.Interface)(schemaProperty));
                }
                Interface newObject = Interface.ManufactureInstance();
                if ((newObject != null))
                {
                    this.m_objects[IAOMInternalMapBYTESchemaName] = newObject;
					SubscribeToChildObject(IAOMInternalMapBYTESchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                // The test looks only at the incoming value; the child currently stored under this
                // key is not consulted here.
                if (((null != value) 
                            && value.IsOwned))
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool oldValueIsObjectNull = false;
                this.m_objects.TryGetValue(IAOMInternalMapBYTESchemaName, out oldValue);
                oldValueIsObjectNull = this.IsObjectNull(IAOMInternalMapBYTESchemaName);
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, IAOMInternalMapBYTESchemaName, true, value, oldValue, oldValueIsObjectNull);
                base.OnChanging(this, args);
                if ((null != oldValue))
                {
                    this.UnsubscribeFromChildObject(IAOMInternalMapBYTESchemaName);
                }
                // The indexer overwrites any existing entry, so at most one child is held under
                // IAOMInternalMapBYTE at any time.
                this.m_objects[IAOMInternalMapBYTESchemaName] = value;
                if ((null == value))
                {
                    this.m_objects.Remove(IAOMInternalMapBYTESchemaName);
                }
                if ((null != value))
                {
                    this.SubscribeToChildObject(IAOMInternalMapBYTESchemaName, value);
                }
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if (!(transactionManager == null))
                    {
                        transactionManager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.AddOrUpdateProperty; 
                    base.OnChanged(this, args);
                    // OnPropertyChanged receives the key string, which is the same text as the
                    // property name, so name-based listeners see IAOMInternalMapBYTE.
                    base.OnPropertyChanged(IAOMInternalMapBYTESchemaName);
                    if (!(transactionManager == null))
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex) {
                    if (ex is AomBusinessRuleViolationException) {
                        if (!(transactionManager == null)) {
                            transactionManager.Undo();
                        }
                    } else {
                        if (!(transactionManager == null)) {
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Schema class IAOMInternalMapSHORT
        /// </summary>
        [AomXmlObject()]
        [System.ComponentModel.Browsable(false)]
        public Interface IAOMInternalMapSHORT
        {
            // Like its siblings, this getter stores what it creates, so reading
            // IAOMInternalMapSHORT twice yields one instance, not two.
            get
            {
                object schemaProperty;
                if (this.m_objects.TryGetValue(IAOMInternalMapSHORTSchemaName, out schemaProperty))
                {
                    return ((TELVANO.Interface)(schemaProperty));
                }
                Interface newObject = Interface.ManufactureInstance();
                if ((newObject != null))
                {
                    this.m_objects[IAOMInternalMapSHORTSchemaName] = newObject;
					SubscribeToChildObject(IAOMInternalMapSHORTSchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                // Trace with an owned value: if value.IsOwned is true, the exception is thrown at
                // once. oldValue is never read, no events fire, and the child already stored under
                // IAOMInternalMapSHORT stays in place and subscribed.
                if (((null != value) 
                            && value.IsOwned))
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool oldValueIsObjectNull = false;
                // oldValue is declared as object because m_objects holds its values as object, and
                // it is passed to PropertyArgs without a cast.
                this.m_objects.TryGetValue(IAOMInternalMapSHORTSchemaName, out oldValue);
                oldValueIsObjectNull = this.IsObjectNull(IAOMInternalMapSHORTSchemaName);
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, IAOMInternalMapSHORTSchemaName, true, value, oldValue, oldValueIsObjectNull);
                base.OnChanging(this, args);
                if ((null != oldValue))
                {
                    this.UnsubscribeFromChildObject(IAOMInternalMapSHORTSchemaName);
                }
                this.m_objects[IAOMInternalMapSHORTSchemaName] = value;
                if ((null == value))
                {
                    // Removing the entry right after the indexer store keeps the rule that the
                    // dictionary never holds null under this key.
                    this.m_objects.Remove(IAOMInternalMapSHORTSchemaName);
                }
                if ((null != value))
                {
                    this.SubscribeToChildObject(IAOMInternalMapSHORTSchemaName, value);
                }
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                // The try block covers only the transaction and the notifications. The ownership
                // check, OnChanging and the swap come before it, and nothing in the catch below
                // reverses them.
                try {
                    if (!(transactionManager == null))
                    {
                        transactionManager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.AddOrUpdateProperty; 
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(IAOMInternalMapSHORTSchemaName);
                    if (!(transactionManager == null))
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex) {
                    // A business-rule violation raised by a listener during OnChanged or
                    // OnPropertyChanged lands here and is answered with Undo.
                    if (ex is AomBusinessRuleViolationException) {
                        if (!(transactionManager == null)) {
                            transactionManager.Undo();
                        }
                    } else {
                        if (!(transactionManager == null)) {
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Schema class IAOMInternalMapUSHORT
        /// </summary>
        [AomXmlObject()]
        [System.ComponentModel.Browsable(false)]
        public Interface IAOMInternalMapUSHORT
        {
            get
            {
                object schemaProperty;
                // TryGetValue tests for the key and fetches the child in one lookup. A stored
                // entry is returned as it is, without subscribing to it again.
                if (this.m_objects.TryGetValue(IAOMInternalMapUSHORTSchemaName, out schemaProperty))
                {
                    return ((TELVANO.Interface)(schemaProperty));
                }
                Interface newObject = Interface.ManufactureInstance();
                if ((newObject != null))
                {
                    this.m_objects[IAOMInternalMapUSHORTSchemaName] = newObject;
					// Subscribing right after the store means a child created lazily by a read is
					// subscribed in the same way as one assigned through the setter.
					SubscribeToChildObject(IAOMInternalMapUSHORTSchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                if (((null != value) 
                            && value.IsOwned))
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool oldValueIsObjectNull = false;
                this.m_objects.TryGetValue(IAOMInternalMapUSHORTSchemaName, out oldValue);
                oldValueIsObjectNull = this.IsObjectNull(IAOMInternalMapUSHORTSchemaName);
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, IAOMInternalMapUSHORTSchemaName, true, value, oldValue, oldValueIsObjectNull);
                // Trace where OnChanging throws for IAOMInternalMapUSHORT: the ownership check has
                // passed and args are built, but the exception leaves before the unsubscribe. The
                // old child stays stored and subscribed, and no transaction has begun.
                base.OnChanging(this, args);
                if ((null != oldValue))
                {
                    this.UnsubscribeFromChildObject(IAOMInternalMapUSHORTSchemaName);
                }
                this.m_objects[IAOMInternalMapUSHORTSchemaName] = value;
                if ((null == value))
                {
                    this.m_objects.Remove(IAOMInternalMapUSHORTSchemaName);
                }
                if ((null != value))
                {
                    this.SubscribeToChildObject(IAOMInternalMapUSHORTSchemaName, value);
                }
                // TransactionManager is read after the swap, so the manager used for the
                // transaction is the one in effect at this point.
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if (!(transactionManager == null))
                    {
                        transactionManager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.AddOrUpdateProperty; 
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(IAOMInternalMapUSHORTSchemaName);
                    if (!(transactionManager == null))
                    {
                        // Commit closes the transaction only on the success path; on failure the
                        // catch below chooses between Undo and Rollback instead.
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex) {
                    if (ex is AomBusinessRuleViolationException) {
                        if (!(transactionManager == null)) {
                            transactionManager.Undo();
                        }
                    } else {
                        if (!(transactionManager == null)) {
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Schema class IAOMInternalMapLONG
        /// </summary>
        [AomXmlObject()]
        [System.ComponentModel.Browsable(false)]
        public Interface IAOMInternalMapLONG
        {
            get
            {
                object schemaProperty;
                if (this.m_objects.TryGetValue(IAOMInternalMapLONGSchemaName, out schemaProperty))
                {
                    return ((TELVANO.Interface)(schemaProperty));
                }
                // A child manufactured on read is stored before it is returned, so two reads of
                // IAOMInternalMapLONG on the same object yield the same instance.
                Interface newObject = Interface.ManufactureInstance();
                if ((newObject != null))
                {
                    this.m_objects[IAOMInternalMapLONGSchemaName] = newObject;
					SubscribeToChildObject(IAOMInternalMapLONGSchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                if (((null != value) 
                            && value.IsOwned))
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool oldValueIsObjectNull = false;
                this.m_objects.TryGetValue(IAOMInternalMapLONGSchemaName, out oldValue);
                // The IsObjectNull flag is taken before the swap, so it describes the key as it
                // was. Taken after the swap, it would describe the new value instead.
                oldValueIsObjectNull = this.IsObjectNull(IAOMInternalMapLONGSchemaName);
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, IAOMInternalMapLONGSchemaName, true, value, oldValue, oldValueIsObjectNull);
                base.OnChanging(this, args);
                if ((null != oldValue))
                {
                    this.UnsubscribeFromChildObject(IAOMInternalMapLONGSchemaName);
                }
                // The new child is stored before any transaction exists, so the transaction opened
                // below does not enclose this write.
                this.m_objects[IAOMInternalMapLONGSchemaName] = value;
                if ((null == value))
                {
                    this.m_objects.Remove(IAOMInternalMapLONGSchemaName);
                }
                if ((null != value))
                {
                    this.SubscribeToChildObject(IAOMInternalMapLONGSchemaName, value);
                }
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if (!(transactionManager == null))
                    {
                        transactionManager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.AddOrUpdateProperty; 
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(IAOMInternalMapLONGSchemaName);
                    if (!(transactionManager == null))
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex) {
                    // Trace where a listener rejects the new IAOMInternalMapLONG child by throwing
                    // an AomBusinessRuleViolationException during OnChanged: OnPropertyChanged and
                    // Commit are skipped, Undo is called if a manager exists, and the exception
                    // reaches the caller of the setter.
                    if (ex is AomBusinessRuleViolationException) {
                        if (!(transactionManager == null)) {
                            transactionManager.Undo();
                        }
                    } else {
                        if (!(transactionManager == null)) {
                            transactionManager.Rollback();
                        }
                    }
                    // The catch rethrows the caught exception object rather than wrapping it, so
                    // callers can still test for AomBusinessRuleViolationException.
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Schema class IAOMInternalMapULONG
        /// </summary>
        [AomXmlObject()]
        [System.ComponentModel.Browsable(false)]
        public Interface IAOMInternalMapULONG
        {
            get
            {
                object schemaProperty;
                if (this.m_objects.TryGetValue(IAOMInternalMapULONGSchemaName, out schemaProperty))
                {
                    return ((TELVANO.Interface)(schemaProperty));
                }
                // Here too the creation on read goes through the class factory rather than a
                // constructor, so any subclass configured for Interface is what ends up stored
                // under IAOMInternalMapULONG.
                Interface newObject = Interface.ManufactureInstance();
                if ((newObject != null))
                {
                    this.m_objects[IAOMInternalMapULONGSchemaName] = newObject;
					SubscribeToChildObject(IAOMInternalMapULONGSchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                // value is typed Interface, so only Interface objects can be assigned to this
                // property, and the test uses their IsOwned member.
                if (((null != value) 
                            && value.IsOwned))
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool oldValueIsObjectNull = false;
                this.m_objects.TryGetValue(IAOMInternalMapULONGSchemaName, out oldValue);
                oldValueIsObjectNull = this.IsObjectNull(IAOMInternalMapULONGSchemaName);
                // PropertyArgs receives this object, the key, true, the new value, the old value
                // and the old null flag, in that order; the same order is used by every setter of
                // this class.
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, IAOMInternalMapULONGSchemaName, true, value, oldValue, oldValueIsObjectNull);
                base.OnChanging(this, args);
                if ((null != oldValue))
                {
                    this.UnsubscribeFromChildObject(IAOMInternalMapULONGSchemaName);
                }
                this.m_objects[IAOMInternalMapULONGSchemaName] = value;
                if ((null == value))
                {
                    this.m_objects.Remove(IAOMInternalMapULONGSchemaName);
                }
                if ((null != value))
                {
                    this.SubscribeToChildObject(IAOMInternalMapULONGSchemaName, value);
                }
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if (!(transactionManager == null))
                    {
                        // Commit is inside the try, so a failure in Commit also lands in the catch
                        // below, and an exception from Commit that is not a business-rule
                        // violation leads to Rollback.
                        transactionManager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.AddOrUpdateProperty; 
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(IAOMInternalMapULONGSchemaName);
                    if (!(transactionManager == null))
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex) {
                    // Trace where OnPropertyChanged throws an ordinary exception after OnChanged
                    // succeeded for IAOMInternalMapULONG: the business-rule test fails, so
                    // Rollback is called when a manager exists, and the exception is rethrown.
                    if (ex is AomBusinessRuleViolationException) {
                        if (!(transactionManager == null)) {
                            transactionManager.Undo();
                        }
                    } else {
                        if (!(transactionManager == null)) {
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Schema class IAOMInternalMapLONGLONG
        /// </summary>
        [AomXmlObject()]
        [System.ComponentModel.Browsable(false)]
        public Interface IAOMInternalMapLONGLONG
        {
            get
            {
                object schemaProperty;
                // A hit returns the stored child with no null test, which works because the setter
                // removes the key rather than keep a null under IAOMInternalMapLONGLONG.
                if (this.m_objects.TryGetValue(IAOMInternalMapLONGLONGSchemaName, out schemaProperty))
                {
                    return ((TELVANO.Interface)(schemaProperty));
                }
                Interface newObject = Interface.ManufactureInstance();
                if ((newObject != null))
                {
                    this.m_objects[IAOMInternalMapLONGLONGSchemaName] = newObject;
					SubscribeToChildObject(IAOMInternalMapLONGLONGSchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                if (((null != value) 
                            && value.IsOwned))
                {
                    // Throwing here, before the old value is captured, means a rejected assignment
                    // produces no OnChanging, so listeners never see an attempt that was refused
                    // for ownership.
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool oldValueIsObjectNull = false;
                this.m_objects.TryGetValue(IAOMInternalMapLONGLONGSchemaName, out oldValue);
                oldValueIsObjectNull = this.IsObjectNull(IAOMInternalMapLONGLONGSchemaName);
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, IAOMInternalMapLONGLONGSchemaName, true, value, oldValue, oldValueIsObjectNull);
                base.OnChanging(this, args);
                if ((null != oldValue))
                {
                    this.UnsubscribeFromChildObject(IAOMInternalMapLONGLONGSchemaName);
                }
                // After this store, a read of IAOMInternalMapLONGLONG made by a listener during
                // the notifications below already returns the new child.
                this.m_objects[IAOMInternalMapLONGLONGSchemaName] = value;
                if ((null == value))
                {
                    this.m_objects.Remove(IAOMInternalMapLONGLONGSchemaName);
                }
                if ((null != value))
                {
                    this.SubscribeToChildObject(IAOMInternalMapLONGLONGSchemaName, value);
                }
                // Trace with no transaction manager: the swap and both notifications run. If a
                // notification throws, the catch finds no manager to call, so the exception
                // propagates and the new child stays stored and subscribed under
                // IAOMInternalMapLONGLONG.
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if (!(transactionManager == null))
                    {
                        transactionManager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.AddOrUpdateProperty; 
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(IAOMInternalMapLONGLONGSchemaName);
                    if (!(transactionManager == null))
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex) {
                    if (ex is AomBusinessRuleViolationException) {
                        if (!(transactionManager == null)) {
                            transactionManager.Undo();
                        }
                    } else {
                        if (!(transactionManager == null)) {
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Schema class IAOMInternalMapULONGLONG
        /// </summary>
        [AomXmlObject()]
        [System.ComponentModel.Browsable(false)]
        public Interface IAOMInternalMapULONGLONG
        {
            get
            {
                object schemaProperty;
                if (this.m_objects.TryGetValue(IAOMInternalMapULONGLONGSchemaName, out schemaProperty))
                {
                    return ((TELVANO.Interface)(schemaProperty));
                }
                Interface newObject = Interface.ManufactureInstance();
                if ((newObject != null))
                {
                    // Creation on read writes straight to m_objects and so skips the ownership
                    // check that the setter applies.
                    this.m_objects[IAOMInternalMapULONGLONGSchemaName] = newObject;
					SubscribeToChildObject(IAOMInternalMapULONGLONGSchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                if (((null != value) 
                            && value.IsOwned))
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool oldValueIsObjectNull = false;
                // Trace of the first assignment to an empty IAOMInternalMapULONGLONG: TryGetValue
                // finds no key and leaves oldValue null, so the unsubscribe below is skipped and
                // PropertyArgs receives null as the old value.
                this.m_objects.TryGetValue(IAOMInternalMapULONGLONGSchemaName, out oldValue);
                oldValueIsObjectNull = this.IsObjectNull(IAOMInternalMapULONGLONGSchemaName);
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, IAOMInternalMapULONGLONGSchemaName, true, value, oldValue, oldValueIsObjectNull);
                base.OnChanging(this, args);
                // The null test on oldValue guards against unsubscribing a key that was never
                // subscribed, which is the case on a first assignment.
                if ((null != oldValue))
                {
                    this.UnsubscribeFromChildObject(IAOMInternalMapULONGLONGSchemaName);
                }
                this.m_objects[IAOMInternalMapULONGLONGSchemaName] = value;
                if ((null == value))
                {
                    this.m_objects.Remove(IAOMInternalMapULONGLONGSchemaName);
                }
                if ((null != value))
                {
                    // For a non-null value the net effect of the two tests above is store then
                    // subscribe; for null it is store, remove, and nothing else.
                    this.SubscribeToChildObject(IAOMInternalMapULONGLONGSchemaName, value);
                }
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if (!(transactionManager == null))
                    {
                        transactionManager.BeginTransaction();
                    }
                    // Setting Type here, after OnChanging has already used args, means the
                    // changing notification saw whatever Type the PropertyArgs constructor set,
                    // and only the changed notifications see AddOrUpdateProperty.
                    args.Type = ValroTro.Aom.Events.Action.AddOrUpdateProperty; 
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(IAOMInternalMapULONGLONGSchemaName);
                    if (!(transactionManager == null))
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex) {
                    if (ex is AomBusinessRuleViolationException) {
                        if (!(transactionManager == null)) {
                            transactionManager.Undo();
                        }
                    } else {
                        if (!(transactionManager == null)) {
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Schema class ISynchronizationManager
        /// </summary>
        [AomXmlObject()]
        [System.ComponentModel.Browsable(false)]
        public Interface ISynchronizationManager
        {
            get
            {
                object schemaProperty;
                // ISynchronizationManager is read from the same dictionary as every other child;
                // its key, the constant ISynchronizationManagerSchemaName, is the only thing that
                // separates it from the others.
                if (this.m_objects.TryGetValue(ISynchronizationManagerSchemaName, out schemaProperty))
                {
                    return ((TELVANO.Interface)(schemaProperty));
                }
                Interface newObject = Interface.ManufactureInstance();
                if ((newObject != null))
                {
                    // The entry is written before SubscribeToChildObject runs, so if subscribing
                    // throws, the new child stays stored but unsubscribed, and no later read will
                    // subscribe it again.
                    this.m_objects[ISynchronizationManagerSchemaName] = newObject;
					SubscribeToChildObject(ISynchronizationManagerSchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                if (((null != value) 
                            && value.IsOwned))
                {
                    // AomObjectAlreadyOwnedException carries no message argument here; the
                    // exception type alone signals the refusal.
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool oldValueIsObjectNull = false;
                this.m_objects.TryGetValue(ISynchronizationManagerSchemaName, out oldValue);
                oldValueIsObjectNull = this.IsObjectNull(ISynchronizationManagerSchemaName);
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ISynchronizationManagerSchemaName, true, value, oldValue, oldValueIsObjectNull);
                base.OnChanging(this, args);
                if ((null != oldValue))
                {
                    this.UnsubscribeFromChildObject(ISynchronizationManagerSchemaName);
                }
                // Replacing ISynchronizationManager with the very child it already holds still
                // goes through unsubscribe, store and subscribe, and all the notifications fire.
                this.m_objects[ISynchronizationManagerSchemaName] = value;
                if ((null == value))
                {
                    this.m_objects.Remove(ISynchronizationManagerSchemaName);
                }
                if ((null != value))
                {
                    this.SubscribeToChildObject(ISynchronizationManagerSchemaName, value);
                }
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if (!(transactionManager == null))
                    {
                        transactionManager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.AddOrUpdateProperty; 
                    // OnChanged is raised through base, which keeps the notification on the
                    // AomObject implementation.
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(ISynchronizationManagerSchemaName);
                    if (!(transactionManager == null))
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex) {
                    if (ex is AomBusinessRuleViolationException) {
                        if (!(transactionManager == null)) {
                            transactionManager.Undo();
                        }
                    } else {
                        if (!(transactionManager == null)) {
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Schema class IAOMCOMCPPObjectMappingManager
        /// </summary>
        [AomXmlObject()]
        [System.ComponentModel.Browsable(false)]
        public Interface IAOMCOMCPPObjectMappingManager
        {
            get
            {
                object schemaProperty;
                if (this.m_objects.TryGetValue(IAOMCOMCPPObjectMappingManagerSchemaName, out schemaProperty))
                {
                    return ((TELVANO.Interface)(schemaProperty));
                }
                // Trace where Interface.ManufactureInstance returns null: nothing is stored, no
                // subscription is made, and null is returned, so the next read of
                // IAOMCOMCPPObjectMappingManager calls the factory again.
                Interface newObject = Interface.ManufactureInstance();
                if ((newObject != null))
                {
                    this.m_objects[IAOMCOMCPPObjectMappingManagerSchemaName] = newObject;
					SubscribeToChildObject(IAOMCOMCPPObjectMappingManagerSchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                // Ownership is checked on the object being assigned, not on this Interfaces, so a
                // child that IsOwned reports as owned must be released by its current holder
                // before it can be assigned here.
                if (((null != value) 
                            && value.IsOwned))
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool oldValueIsObjectNull = false;
                this.m_objects.TryGetValue(IAOMCOMCPPObjectMappingManagerSchemaName, out oldValue);
                oldValueIsObjectNull = this.IsObjectNull(IAOMCOMCPPObjectMappingManagerSchemaName);
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, IAOMCOMCPPObjectMappingManagerSchemaName, true, value, oldValue, oldValueIsObjectNull);
                base.OnChanging(this, args);
                if ((null != oldValue))
                {
                    // Unsubscribe takes only the key, so it acts on whatever subscription is
                    // recorded under IAOMCOMCPPObjectMappingManager, independent of the oldValue
                    // object.
                    this.UnsubscribeFromChildObject(IAOMCOMCPPObjectMappingManagerSchemaName);
                }
                this.m_objects[IAOMCOMCPPObjectMappingManagerSchemaName] = value;
                if ((null == value))
                {
                    // Clearing IAOMCOMCPPObjectMappingManager takes two dictionary operations, an
                    // indexer store and a Remove, and both happen before any transaction begins.
                    this.m_objects.Remove(IAOMCOMCPPObjectMappingManagerSchemaName);
                }
                if ((null != value))
                {
                    this.SubscribeToChildObject(IAOMCOMCPPObjectMappingManagerSchemaName, value);
                }
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if (!(transactionManager == null))
                    {
                        // BeginTransaction is called only when a manager is present; without one,
                        // the notifications below run with no enclosing transaction.
                        transactionManager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.AddOrUpdateProperty; 
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(IAOMCOMCPPObjectMappingManagerSchemaName);
                    if (!(transactionManager == null))
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex) {
                    if (ex is AomBusinessRuleViolationException) {
                        if (!(transactionManager == null)) {
                            transactionManager.Undo();
                        }
                    } else {
                        if (!(transactionManager == null)) {
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Schema class IAOMObjectNULL
        /// </summary>
        [AomXmlObject()]
        [System.ComponentModel.Browsable(false)]
        public Interface IAOMObjectNULL
        {
            get
            {
                object schemaProperty;
                // IAOMObjectNULL follows the same lazy-create rule as the other children: it is
                // present in m_objects only after it has been read or assigned.
                if (this.m_objects.TryGetValue(IAOMObjectNULLSchemaName, out schemaProperty))
                {
                    return ((TELVANO.Interface)(schemaProperty));
                }
                Interface newObject = Interface.ManufactureInstance();
                if ((newObject != null))
                {
                    this.m_objects[IAOMObjectNULLSchemaName] = newObject;
					SubscribeToChildObject(IAOMObjectNULLSchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                if (((null != value) 
                            && value.IsOwned))
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool oldValueIsObjectNull = false;
                this.m_objects.TryGetValue(IAOMObjectNULLSchemaName, out oldValue);
                // IsObjectNull is asked about this key even when TryGetValue found nothing, so
                // PropertyArgs always receives the flag.
                oldValueIsObjectNull = this.IsObjectNull(IAOMObjectNULLSchemaName);
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, IAOMObjectNULLSchemaName, true, value, oldValue, oldValueIsObjectNull);
                base.OnChanging(this, args);
                if ((null != oldValue))
                {
                    this.UnsubscribeFromChildObject(IAOMObjectNULLSchemaName);
                }
                // The store happens whether or not the value equals the current child, so
                // assigning the current child again still counts as a change and raises the
                // notifications.
                this.m_objects[IAOMObjectNULLSchemaName] = value;
                if ((null == value))
                {
                    this.m_objects.Remove(IAOMObjectNULLSchemaName);
                }
                if ((null != value))
                {
                    // Only a non-null value is subscribed, so the subscription state for
                    // IAOMObjectNULL always matches whether a child is stored.
                    this.SubscribeToChildObject(IAOMObjectNULLSchemaName, value);
                }
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if (!(transactionManager == null))
                    {
                        transactionManager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.AddOrUpdateProperty; 
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(IAOMObjectNULLSchemaName);
                    if (!(transactionManager == null))
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex) {
                    // The test uses the run-time type of the exception, so a subclass of
                    // AomBusinessRuleViolationException is also answered with Undo.
                    if (ex is AomBusinessRuleViolationException) {
                        if (!(transactionManager == null)) {
                            transactionManager.Undo();
                        }
                    } else {
                        if (!(transactionManager == null)) {
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Schema class IAOMEvent
        /// </summary>
        [AomXmlObject()]
        [System.ComponentModel.Browsable(false)]
        public DualInterface IAOMEvent
        {
            // IAOMEvent holds a DualInterface rather than an Interface; the lookup, lazy creation
            // and subscription are otherwise the same as for the Interface-typed children.
            get
            {
                object schemaProperty;
                if (this.m_objects.TryGetValue(IAOMEventSchemaName, out schemaProperty))
                {
                    // The cast is to DualInterface, and the setter below stores only DualInterface
                    // values under IAOMEventSchemaName, so every entry this property writes
                    // matches the cast.
                    return ((TELVANO.DualInterface)(schemaProperty));
                }
                // DualInterface.ManufactureInstance is the factory here, so configuration that
                // affects how DualInterface instances are created also affects what this getter
                // stores.
                DualInterface newObject = DualInterface.ManufactureInstance();
                if ((newObject != null))
                {
                    this.m_objects[IAOMEventSchemaName] = newObject;
					SubscribeToChildObject(IAOMEventSchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                // The setter takes a DualInterface and applies the same IsOwned test before
                // touching m_objects.
                if (((null != value) 
                            && value.IsOwned))
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool oldValueIsObjectNull = false;
                this.m_objects.TryGetValue(IAOMEventSchemaName, out oldValue);
                oldValueIsObjectNull = this.IsObjectNull(IAOMEventSchemaName);
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, IAOMEventSchemaName, true, value, oldValue, oldValueIsObjectNull);
                base.OnChanging(this, args);
                if ((null != oldValue))
                {
                    this.UnsubscribeFromChildObject(IAOMEventSchemaName);
                }
                // Once stored, the new DualInterface is what the getter above returns on its next
                // read of IAOMEvent.
                this.m_objects[IAOMEventSchemaName] = value;
                if ((null == value))
                {
                    this.m_objects.Remove(IAOMEventSchemaName);
                }
                if ((null != value))
                {
                    this.SubscribeToChildObject(IAOMEventSchemaName, value);
                }
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if (!(transactionManager == null))
                    {
                        transactionManager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.AddOrUpdateProperty; 
                    // The changed notification receives the same args object that OnChanging
                    // received, now with Type set to AddOrUpdateProperty.
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(IAOMEventSchemaName);
                    if (!(transactionManager == null))
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex) {
                    if (ex is AomBusinessRuleViolationException) {
                        if (!(transactionManager == null)) {
                            transactionManager.Undo();
                        }
                    } else {
                        if (!(transactionManager == null)) {
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Schema class IAOMMapBSTR
        /// </summary>
        [AomXmlObject()]
        [System.ComponentModel.Browsable(false)]
        public DualInterface IAOMMapBSTR
        {
            get
            {
                object schemaProperty;
                // Lookup by IAOMMapBSTRSchemaName, which is a different key from
                // IAOMInternalMapBSTRSchemaName, so the two BSTR-named children are stored
                // separately.
                if (this.m_objects.TryGetValue(IAOMMapBSTRSchemaName, out schemaProperty))
                {
                    return ((TELVANO.DualInterface)(schemaProperty));
                }
                // Trace: reading IAOMMapBSTR on a fresh object manufactures a DualInterface,
                // stores it and subscribes to it; reading IAOMInternalMapBSTR afterwards still
                // finds no entry of its own and manufactures an Interface.
                DualInterface newObject = DualInterface.ManufactureInstance();
                if ((newObject != null))
                {
                    this.m_objects[IAOMMapBSTRSchemaName] = newObject;
					SubscribeToChildObject(IAOMMapBSTRSchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                if (((null != value) 
                            && value.IsOwned))
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool oldValueIsObjectNull = false;
                // Capturing oldValue through TryGetValue never throws for a missing key; the
                // captured value is null in that case.
                this.m_objects.TryGetValue(IAOMMapBSTRSchemaName, out oldValue);
                oldValueIsObjectNull = this.IsObjectNull(IAOMMapBSTRSchemaName);
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, IAOMMapBSTRSchemaName, true, value, oldValue, oldValueIsObjectNull);
                base.OnChanging(this, args);
                if ((null != oldValue))
                {
                    this.UnsubscribeFromChildObject(IAOMMapBSTRSchemaName);
                }
                // The order unsubscribe, store, subscribe means that at no point are two children
                // subscribed under IAOMMapBSTR.
                this.m_objects[IAOMMapBSTRSchemaName] = value;
                if ((null == value))
                {
                    this.m_objects.Remove(IAOMMapBSTRSchemaName);
                }
                if ((null != value))
                {
                    this.SubscribeToChildObject(IAOMMapBSTRSchemaName, value);
                }
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if (!(transactionManager == null))
                    {
                        transactionManager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.AddOrUpdateProperty; 
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(IAOMMapBSTRSchemaName);
                    if (!(transactionManager == null))
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex) {
                    if (ex is AomBusinessRuleViolationException) {
                        if (!(transactionManager == null)) {
                            // Undo is used instead of Rollback only for business-rule violations;
                            // which of the two the manager applies is the sole difference between
                            // the branches.
                            transactionManager.Undo();
                        }
                    } else {
                        if (!(transactionManager == null)) {
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Schema class IAOMMapCHAR
        /// </summary>
        [AomXmlObject()]
        [System.ComponentModel.Browsable(false)]
        public DualInterface IAOMMapCHAR
        {
            get
            {
                object schemaProperty;
                // Trace of a hit for IAOMMapCHAR: the entry is found and cast to DualInterface,
                // and the factory and subscription are skipped.
                if (this.m_objects.TryGetValue(IAOMMapCHARSchemaName, out schemaProperty))
                {
                    return ((TELVANO.DualInterface)(schemaProperty));
                }
                DualInterface newObject = DualInterface.ManufactureInstance();
                if ((newObject != null))
                {
                    this.m_objects[IAOMMapCHARSchemaName] = newObject;
					SubscribeToChildObject(IAOMMapCHARSchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                // A refusal here happens before OnChanging, so listeners observing IAOMMapCHAR
                // receive no event for an assignment rejected because of ownership.
                if (((null != value) 
                            && value.IsOwned))
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool oldValueIsObjectNull = false;
                this.m_objects.TryGetValue(IAOMMapCHARSchemaName, out oldValue);
                oldValueIsObjectNull = this.IsObjectNull(IAOMMapCHARSchemaName);
                // The args object is built after both old-state reads, so it holds the old child
                // and its flag exactly as they were when the setter was entered.
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, IAOMMapCHARSchemaName, true, value, oldValue, oldValueIsObjectNull);
                base.OnChanging(this, args);
                if ((null != oldValue))
                {
                    this.UnsubscribeFromChildObject(IAOMMapCHARSchemaName);
                }
                this.m_objects[IAOMMapCHARSchemaName] = value;
                if ((null == value))
                {
                    // After this Remove, IAOMMapCHAR reads as unset, and the following get returns
                    // a newly manufactured DualInterface.
                    this.m_objects.Remove(IAOMMapCHARSchemaName);
                }
                if ((null != value))
                {
                    this.SubscribeToChildObject(IAOMMapCHARSchemaName, value);
                }
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if (!(transactionManager == null))
                    {
                        transactionManager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.AddOrUpdateProperty; 
                    // Listeners raised here run while the transaction, if any, is open, so a
                    // business-rule violation they throw is answered with Undo.
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(IAOMMapCHARSchemaName);
                    if (!(transactionManager == null))
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex) {
                    if (ex is AomBusinessRuleViolationException) {
                        if (!(transactionManager == null)) {
                            transactionManager.Undo();
                        }
                    } else {
                        if (!(transactionManager == null)) {
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Schema class IAOMObjectBase
        /// </summary>
        [AomXmlObject()]
        [System.ComponentModel.Browsable(false)]
        public DualInterface IAOMObjectBase
        {
            get
            {
                object schemaProperty;
                // IAOMObjectBase and IAOMInternalObjectBase use different keys and different child
                // types, DualInterface and Interface, and never share an entry.
                if (this.m_objects.TryGetValue(IAOMObjectBaseSchemaName, out schemaProperty))
                {
                    return ((TELVANO.DualInterface)(schemaProperty));
                }
                // The factory result is null-checked before storing, which keeps m_objects free of
                // null entries on the lazy path, matching the setter's rule.
                DualInterface newObject = DualInterface.ManufactureInstance();
                if ((newObject != null))
                {
                    this.m_objects[IAOMObjectBaseSchemaName] = newObject;
					SubscribeToChildObject(IAOMObjectBaseSchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                // Ownership is checked before OnChanging, so the two refusals have a fixed order:
                // an owned value is refused without an event, and a value vetoed by OnChanging is
                // refused after one.
                if (((null != value) 
                            && value.IsOwned))
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool oldValueIsObjectNull = false;
                this.m_objects.TryGetValue(IAOMObjectBaseSchemaName, out oldValue);
                oldValueIsObjectNull = this.IsObjectNull(IAOMObjectBaseSchemaName);
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, IAOMObjectBaseSchemaName, true, value, oldValue, oldValueIsObjectNull);
                base.OnChanging(this, args);
                if ((null != oldValue))
                {
                    // Skipping this unsubscribe for a previously empty key avoids asking the base
                    // class to drop a subscription that was never made.
                    this.UnsubscribeFromChildObject(IAOMObjectBaseSchemaName);
                }
                this.m_objects[IAOMObjectBaseSchemaName] = value;
                if ((null == value))
                {
                    this.m_objects.Remove(IAOMObjectBaseSchemaName);
                }
                if ((null != value))
                {
                    this.SubscribeToChildObject(IAOMObjectBaseSchemaName, value);
                }
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if (!(transactionManager == null))
                    {
                        transactionManager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.AddOrUpdateProperty; 
                    base.OnChanged(this, args);
                    // The name passed to OnPropertyChanged is the schema constant, so a rename of
                    // the property alone would not change what listeners receive.
                    base.OnPropertyChanged(IAOMObjectBaseSchemaName);
                    if (!(transactionManager == null))
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex) {
                    if (ex is AomBusinessRuleViolationException) {
                        if (!(transactionManager == null)) {
                            transactionManager.Undo();
                        }
                    } else {
                        if (!(transactionManager == null)) {
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Schema class IAOMMapSHORT
        /// </summary>
        [AomXmlObject()]
        [System.ComponentModel.Browsable(false)]
        public DualInterface IAOMMapSHORT
        {
            get
            {
                object schemaProperty;
                // Reading IAOMMapSHORT by reflection, for example from a designer, triggers the
                // same lazy creation; the Browsable(false) attribute only hides the property from
                // property grids.
                if (this.m_objects.TryGetValue(IAOMMapSHORTSchemaName, out schemaProperty))
                {
                    return ((TELVANO.DualInterface)(schemaProperty));
                }
                // Trace: with nothing stored under IAOMMapSHORT, a read stores one new
                // DualInterface; a second read returns it, and no third object is created until
                // the key is cleared.
                DualInterface newObject = DualInterface.ManufactureInstance();
                if ((newObject != null))
                {
                    this.m_objects[IAOMMapSHORTSchemaName] = newObject;
					SubscribeToChildObject(IAOMMapSHORTSchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                if (((null != value) 
                            && value.IsOwned))
                {
                    // The exception leaves the transaction manager untouched, because it is thrown
                    // before the manager is even read.
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool oldValueIsObjectNull = false;
                this.m_objects.TryGetValue(IAOMMapSHORTSchemaName, out oldValue);
                oldValueIsObjectNull = this.IsObjectNull(IAOMMapSHORTSchemaName);
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, IAOMMapSHORTSchemaName, true, value, oldValue, oldValueIsObjectNull);
                base.OnChanging(this, args);
                if ((null != oldValue))
                {
                    this.UnsubscribeFromChildObject(IAOMMapSHORTSchemaName);
                }
                // The new entry for IAOMMapSHORT is written regardless of whether a transaction
                // manager exists; the manager affects only the notification phase.
                this.m_objects[IAOMMapSHORTSchemaName] = value;
                if ((null == value))
                {
                    this.m_objects.Remove(IAOMMapSHORTSchemaName);
                }
                if ((null != value))
                {
                    this.SubscribeToChildObject(IAOMMapSHORTSchemaName, value);
                }
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if (!(transactionManager == null))
                    {
                        transactionManager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.AddOrUpdateProperty; 
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(IAOMMapSHORTSchemaName);
                    if (!(transactionManager == null))
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex) {
                    if (ex is AomBusinessRuleViolationException) {
                        if (!(transactionManager == null)) {
                            // Undo runs before the rethrow, so by the time the caller catches the
                            // exception the manager has already been told to undo.
                            transactionManager.Undo();
                        }
                    } else {
                        if (!(transactionManager == null)) {
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Schema class IAOMMapUSHORT
        /// </summary>
        [AomXmlObject()]
        [System.ComponentModel.Browsable(false)]
        public DualInterface IAOMMapUSHORT
        {
            get
            {
                object schemaProperty;
                // IAOMMapUSHORT uses the same getter shape as every other child: hit, cast and
                // return, or create, store, subscribe and return.
                if (this.m_objects.TryGetValue(IAOMMapUSHORTSchemaName, out schemaProperty))
                {
                    return ((TELVANO.DualInterface)(schemaProperty));
                }
                DualInterface newObject = DualInterface.ManufactureInstance();
                if ((newObject != null))
                {
                    this.m_objects[IAOMMapUSHORTSchemaName] = newObject;
					// SubscribeToChildObject is called with the key and the object, so the base
					// class records the subscription under IAOMMapUSHORT.
					SubscribeToChildObject(IAOMMapUSHORTSchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                if (((null != value) 
                            && value.IsOwned))
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool oldValueIsObjectNull = false;
                this.m_objects.TryGetValue(IAOMMapUSHORTSchemaName, out oldValue);
                // The null flag comes from the base class for this key and is passed on unchanged;
                // this setter does not test it itself.
                oldValueIsObjectNull = this.IsObjectNull(IAOMMapUSHORTSchemaName);
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, IAOMMapUSHORTSchemaName, true, value, oldValue, oldValueIsObjectNull);
                base.OnChanging(this, args);
                if ((null != oldValue))
                {
                    this.UnsubscribeFromChildObject(IAOMMapUSHORTSchemaName);
                }
                this.m_objects[IAOMMapUSHORTSchemaName] = value;
                if ((null == value))
                {
                    // A cleared IAOMMapUSHORT leaves m_objects one entry smaller, which matters to
                    // any code that counts or enumerates the dictionary.
                    this.m_objects.Remove(IAOMMapUSHORTSchemaName);
                }
                if ((null != value))
                {
                    this.SubscribeToChildObject(IAOMMapUSHORTSchemaName, value);
                }
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if (!(transactionManager == null))
                    {
                        transactionManager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.AddOrUpdateProperty; 
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(IAOMMapUSHORTSchemaName);
                    if (!(transactionManager == null))
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex) {
                    if (ex is AomBusinessRuleViolationException) {
                        if (!(transactionManager == null)) {
                            transactionManager.Undo();
                        }
                    } else {
                        if (!(transactionManager == null)) {
                            // Rollback covers every exception that is not a business-rule
                            // violation, including ones thrown by Commit itself.
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Schema class IAOMMapULONG
        /// </summary>
        [AomXmlObject()]
        [System.ComponentModel.Browsable(false)]
        public DualInterface IAOMMapULONG
        {
            get
            {
                object schemaProperty;
                // Lookup for IAOMMapULONG; the sibling IAOMMapLONG uses its own constant, so the
                // signed and unsigned children are kept apart.
                if (this.m_objects.TryGetValue(IAOMMapULONGSchemaName, out schemaProperty))
                {
                    return ((TELVANO.DualInterface)(schemaProperty));
                }
                DualInterface newObject = DualInterface.ManufactureInstance();
                if ((newObject != null))
                {
                    this.m_objects[IAOMMapULONGSchemaName] = newObject;
					SubscribeToChildObject(IAOMMapULONGSchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                // Trace: assigning a DualInterface whose IsOwned is false proceeds; assigning the
                // same object to a second Interfaces afterwards depends on what IsOwned reports by
                // then, which this setter does not change directly.
                if (((null != value) 
                            && value.IsOwned))
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool oldValueIsObjectNull = false;
                this.m_objects.TryGetValue(IAOMMapULONGSchemaName, out oldValue);
                oldValueIsObjectNull = this.IsObjectNull(IAOMMapULONGSchemaName);
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, IAOMMapULONGSchemaName, true, value, oldValue, oldValueIsObjectNull);
                base.OnChanging(this, args);
                if ((null != oldValue))
                {
                    this.UnsubscribeFromChildObject(IAOMMapULONGSchemaName);
                }
                // From this store onward, reads of IAOMMapULONG inside listener code observe the
                // new child, even though the transaction has not begun yet.
                this.m_objects[IAOMMapULONGSchemaName] = value;
                if ((null == value))
                {
                    this.m_objects.Remove(IAOMMapULONGSchemaName);
                }
                if ((null != value))
                {
                    this.SubscribeToChildObject(IAOMMapULONGSchemaName, value);
                }
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if (!(transactionManager == null))
                    {
                        transactionManager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.AddOrUpdateProperty; 
                    base.OnChanged(this, args);
                    // OnPropertyChanged fires only after OnChanged has returned, so a listener
                    // that throws in OnChanged prevents the property-changed notification for
                    // IAOMMapULONG.
                    base.OnPropertyChanged(IAOMMapULONGSchemaName);
                    if (!(transactionManager == null))
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex) {
                    if (ex is AomBusinessRuleViolationException) {
                        if (!(transactionManager == null)) {
                            transactionManager.Undo();
                        }
                    } else {
                        if (!(transactionManager == null)) {
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Schema class IAOMMapLONG
        /// </summary>
        [AomXmlObject()]
        [System.ComponentModel.Browsable(false)]
        public DualInterface IAOMMapLONG
        {
            get
            {
                object schemaProperty;
                // For IAOMMapLONG, a stored entry is returned as is; nothing re-validates or
                // re-subscribes it on each read.
                if (this.m_objects.TryGetValue(IAOMMapLONGSchemaName, out schemaProperty))
                {
                    return ((TELVANO.DualInterface)(schemaProperty));
                }
                // If DualInterface.ManufactureInstance throws, the exception passes straight out
                // of the getter and nothing is stored under IAOMMapLONG.
                DualInterface newObject = DualInterface.ManufactureInstance();
                if ((newObject != null))
                {
                    this.m_objects[IAOMMapLONGSchemaName] = newObject;
					SubscribeToChildObject(IAOMMapLONGSchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                if (((null != value) 
                            && value.IsOwned))
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool oldValueIsObjectNull = false;
                this.m_objects.TryGetValue(IAOMMapLONGSchemaName, out oldValue);
                // Computing the flag does not alter the entry, so it is taken whether or not the
                // assignment later succeeds.
                oldValueIsObjectNull = this.IsObjectNull(IAOMMapLONGSchemaName);
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, IAOMMapLONGSchemaName, true, value, oldValue, oldValueIsObjectNull);
                base.OnChanging(this, args);
                if ((null != oldValue))
                {
                    this.UnsubscribeFromChildObject(IAOMMapLONGSchemaName);
                }
                this.m_objects[IAOMMapLONGSchemaName] = value;
                if ((null == value))
                {
                    this.m_objects.Remove(IAOMMapLONGSchemaName);
                }
                if ((null != value))
                {
                    this.SubscribeToChildObject(IAOMMapLONGSchemaName, value);
                }
                // A fresh read of TransactionManager per assignment means different assignments
                // may run under different managers if the property changes between them.
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if (!(transactionManager == null))
                    {
                        transactionManager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.AddOrUpdateProperty; 
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(IAOMMapLONGSchemaName);
                    if (!(transactionManager == null))
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex) {
                    if (ex is AomBusinessRuleViolationException) {
                        if (!(transactionManager == null)) {
                            // After Undo, the exception is rethrown unchanged, so a business-rule
                            // veto of IAOMMapLONG still surfaces as an
                            // AomBusinessRuleViolationException.
                            transactionManager.Undo();
                        }
                    } else {
                        if (!(transactionManager == null)) {
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Schema class IAOMMapLONGLONG
        /// </summary>
        [AomXmlObject()]
        [System.ComponentModel.Browsable(false)]
        public DualInterface IAOMMapLONGLONG
        {
            get
            {
                object schemaProperty;
                // IAOMMapLONGLONG holds a DualInterface, while IAOMInternalMapLONGLONG holds an
                // Interface; the two keys are independent.
                if (this.m_objects.TryGetValue(IAOMMapLONGLONGSchemaName, out schemaProperty))
                {
                    return ((TELVANO.DualInterface)(schemaProperty));
                }
                DualInterface newObject = DualInterface.ManufactureInstance();
                if ((newObject != null))
                {
                    this.m_objects[IAOMMapLONGLONGSchemaName] = newObject;
					SubscribeToChildObject(IAOMMapLONGLONGSchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                if (((null != value) 
                            && value.IsOwned))
                {
                    // Because the throw precedes everything else, a refused assignment to
                    // IAOMMapLONGLONG costs no dictionary lookups and leaves the current
                    // subscription as it was.
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool oldValueIsObjectNull = false;
                this.m_objects.TryGetValue(IAOMMapLONGLONGSchemaName, out oldValue);
                oldValueIsObjectNull = this.IsObjectNull(IAOMMapLONGLONGSchemaName);
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, IAOMMapLONGLONGSchemaName, true, value, oldValue, oldValueIsObjectNull);
                base.OnChanging(this, args);
                if ((null != oldValue))
                {
                    this.UnsubscribeFromChildObject(IAOMMapLONGLONGSchemaName);
                }
                // Trace: replacing child A with B under IAOMMapLONGLONG ends with B in m_objects
                // and subscribed and A unsubscribed, before any transaction call.
                this.m_objects[IAOMMapLONGLONGSchemaName] = value;
                if ((null == value))
                {
                    this.m_objects.Remove(IAOMMapLONGLONGSchemaName);
                }
                if ((null != value))
                {
                    this.SubscribeToChildObject(IAOMMapLONGLONGSchemaName, value);
                }
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if (!(transactionManager == null))
                    {
                        transactionManager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.AddOrUpdateProperty; 
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(IAOMMapLONGLONGSchemaName);
                    if (!(transactionManager == null))
                    {
                        // Commit is the last step of a successful assignment; once it returns, the
                        // setter has nothing more to do.
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex) {
                    if (ex is AomBusinessRuleViolationException) {
                        if (!(transactionManager == null)) {
                            transactionManager.Undo();
                        }
                    } else {
                        if (!(transactionManager == null)) {
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Schema class IAOMMapULONGLONG
        /// </summary>
        [AomXmlObject()]
        [System.ComponentModel.Browsable(false)]
        public DualInterface IAOMMapULONGLONG
        {
            get
            {
                object schemaProperty;
                // A null cast result cannot occur on a hit, since entries under IAOMMapULONGLONG
                // are never null.
                if (this.m_objects.TryGetValue(IAOMMapULONGLONGSchemaName, out schemaProperty))
                {
                    return ((TELVANO.DualInterface)(schemaProperty));
                }
                // The lazily created DualInterface is subscribed under IAOMMapULONGLONGSchemaName,
                // the same key the setter later unsubscribes when it replaces the child.
                DualInterface newObject = DualInterface.ManufactureInstance();
                if ((newObject != null))
                {
                    this.m_objects[IAOMMapULONGLONGSchemaName] = newObject;
					SubscribeToChildObject(IAOMMapULONGLONGSchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                if (((null != value) 
                            && value.IsOwned))
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool oldValueIsObjectNull = false;
                this.m_objects.TryGetValue(IAOMMapULONGLONGSchemaName, out oldValue);
                oldValueIsObjectNull = this.IsObjectNull(IAOMMapULONGLONGSchemaName);
                // Trace: clearing an IAOMMapULONGLONG that was never read or set gives oldValue
                // null and skips the unsubscribe, yet OnChanging, OnChanged and OnPropertyChanged
                // still fire with null as both old and new values.
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, IAOMMapULONGLONGSchemaName, true, value, oldValue, oldValueIsObjectNull);
                base.OnChanging(this, args);
                if ((null != oldValue))
                {
                    this.UnsubscribeFromChildObject(IAOMMapULONGLONGSchemaName);
                }
                this.m_objects[IAOMMapULONGLONGSchemaName] = value;
                if ((null == value))
                {
                    this.m_objects.Remove(IAOMMapULONGLONGSchemaName);
                }
                if ((null != value))
                {
                    this.SubscribeToChildObject(IAOMMapULONGLONGSchemaName, value);
                }
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if (!(transactionManager == null))
                    {
                        transactionManager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.AddOrUpdateProperty; 
                    // Even when old and new are both null, OnChanged is raised; the setter does
                    // not compare the two values before notifying.
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(IAOMMapULONGLONGSchemaName);
                    if (!(transactionManager == null))
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex) {
                    if (ex is AomBusinessRuleViolationException) {
                        if (!(transactionManager == null)) {
                            transactionManager.Undo();
                        }
                    } else {
                        if (!(transactionManager == null)) {
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Schema class IAOMHostedApplication
        /// </summary>
        [AomXmlObject()]
        [System.ComponentModel.Browsable(false)]
        public DualInterface IAOMHostedApplication
        {
            get
            {
                object schemaProperty;
                // IAOMHostedApplication follows the common pattern; its entry appears in m_objects
                // only after the first read or assignment.
                if (this.m_objects.TryGetValue(IAOMHostedApplicationSchemaName, out schemaProperty))
                {
                    return ((TELVANO.DualInterface)(schemaProperty));
                }
                DualInterface newObject = DualInterface.ManufactureInstance();
                if ((newObject != null))
                {
                    this.m_objects[IAOMHostedApplicationSchemaName] = newObject;
					SubscribeToChildObject(IAOMHostedApplicationSchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                if (((null != value) 
                            && value.IsOwned))
                {
                    // An owned DualInterface is refused here with no change to
                    // IAOMHostedApplication.
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool oldValueIsObjectNull = false;
                this.m_objects.TryGetValue(IAOMHostedApplicationSchemaName, out oldValue);
                oldValueIsObjectNull = this.IsObjectNull(IAOMHostedApplicationSchemaName);
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, IAOMHostedApplicationSchemaName, true, value, oldValue, oldValueIsObjectNull);
                base.OnChanging(this, args);
                if ((null != oldValue))
                {
                    this.UnsubscribeFromChildObject(IAOMHostedApplicationSchemaName);
                }
                // Trace: assigning B to IAOMHostedApplication while A is held replaces A in a
                // single indexer write, so no reader sees an empty key in between.
                this.m_objects[IAOMHostedApplicationSchemaName] = value;
                if ((null == value))
                {
                    this.m_objects.Remove(IAOMHostedApplicationSchemaName);
                }
                if ((null != value))
                {
                    this.SubscribeToChildObject(IAOMHostedApplicationSchemaName, value);
                }
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if (!(transactionManager == null))
                    {
                        transactionManager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.AddOrUpdateProperty; 
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(IAOMHostedApplicationSchemaName);
                    if (!(transactionManager == null))
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex) {
                    if (ex is AomBusinessRuleViolationException) {
                        if (!(transactionManager == null)) {
                            // Undo applies only when a manager was captured at the start of the
                            // transaction phase; without one, the business-rule exception
                            // propagates with nothing undone.
                            transactionManager.Undo();
                        }
                    } else {
                        if (!(transactionManager == null)) {
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Schema class IAgentBase
        /// </summary>
        [AomXmlObject()]
        [System.ComponentModel.Browsable(false)]
        public DualInterface IAgentBase
        {
            get
            {
                object schemaProperty;
                // IAgentBase is the one child here whose key does not begin with IAOM or
                // ISynchronizationManager, but it is stored and typed as a DualInterface like its
                // neighbours.
                if (this.m_objects.TryGetValue(IAgentBaseSchemaName, out schemaProperty))
                {
                    return ((TELVANO.DualInterface)(schemaProperty));
                }
                // Trace: a first read of IAgentBase creates, stores and subscribes one
                // DualInterface and returns it; if the factory returns null, the read returns null
                // and stores nothing.
                DualInterface newObject = DualInterface.ManufactureInstance();
                if ((newObject != null))
                {
                    this.m_objects[IAgentBaseSchemaName] = newObject;
					SubscribeToChildObject(IAgentBaseSchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                if (((null != value) 
                            && value.IsOwned))
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool oldValueIsObjectNull = false;
                this.m_objects.TryGetValue(IAgentBaseSchemaName, out oldValue);
                oldValueIsObjectNull = this.IsObjectNull(IAgentBaseSchemaName);
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, IAgentBaseSchemaName, true, value, oldValue, oldValueIsObjectNull);
                base.OnChanging(this, args);
                if ((null != oldValue))
                {
                    this.UnsubscribeFromChildObject(IAgentBaseSchemaName);
                }
                // The stored object is the caller's own DualInterface reference; later changes
                // made through that reference are seen through this property.
                this.m_objects[IAgentBaseSchemaName] = value;
                if ((null == value))
                {
                    this.m_objects.Remove(IAgentBaseSchemaName);
                }
                if ((null != value))
                {
                    this.SubscribeToChildObject(IAgentBaseSchemaName, value);
                }
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if (!(transactionManager == null))
                    {
                        transactionManager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.AddOrUpdateProperty; 
                    base.OnChanged(this, args);
                    // The notification name is IAgentBaseSchemaName, matching both the key and the
                    // property name.
                    base.OnPropertyChanged(IAgentBaseSchemaName);
                    if (!(transactionManager == null))
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex) {
                    if (ex is AomBusinessRuleViolationException) {
                        if (!(transactionManager == null)) {
                            transactionManager.Undo();
                        }
                    } else {
                        if (!(transactionManager == null)) {
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Schema class IAOMMapBYTE
        /// </summary>
        [AomXmlObject()]
        [System.ComponentModel.Browsable(false)]
        public DualInterface IAOMMapBYTE
        {
            get
            {
                object schemaProperty;
                // IAOMMapBYTE and IAOMInternalMapBYTE are distinct entries with distinct child
                // types, DualInterface and Interface.
                if (this.m_objects.TryGetValue(IAOMMapBYTESchemaName, out schemaProperty))
                {
                    return ((TELVANO.DualInterface)(schemaProperty));
                }
                DualInterface newObject = DualInterface.ManufactureInstance();
                if ((newObject != null))
                {
                    this.m_objects[IAOMMapBYTESchemaName] = newObject;
					SubscribeToChildObject(IAOMMapBYTESchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                if (((null != value) 
                            && value.IsOwned))
                {
                    // The refusal leaves IAOMMapBYTE as it was, including any child that was
                    // created lazily by an earlier read.
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool oldValueIsObjectNull = false;
                this.m_objects.TryGetValue(IAOMMapBYTESchemaName, out oldValue);
                oldValueIsObjectNull = this.IsObjectNull(IAOMMapBYTESchemaName);
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, IAOMMapBYTESchemaName, true, value, oldValue, oldValueIsObjectNull);
                base.OnChanging(this, args);
                if ((null != oldValue))
                {
                    this.UnsubscribeFromChildObject(IAOMMapBYTESchemaName);
                }
                this.m_objects[IAOMMapBYTESchemaName] = value;
                if ((null == value))
                {
                    // After removal, the next read of IAOMMapBYTE manufactures a replacement
                    // child, so code that clears the property and then reads it gets a new object,
                    // not null.
                    this.m_objects.Remove(IAOMMapBYTESchemaName);
                }
                if ((null != value))
                {
                    this.SubscribeToChildObject(IAOMMapBYTESchemaName, value);
                }
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if (!(transactionManager == null))
                    {
                        transactionManager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.AddOrUpdateProperty; 
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(IAOMMapBYTESchemaName);
                    if (!(transactionManager == null))
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex) {
                    if (ex is AomBusinessRuleViolationException) {
                        if (!(transactionManager == null)) {
                            transactionManager.Undo();
                        }
                    } else {
                        if (!(transactionManager == null)) {
                            // A non-business-rule failure during the notifications for IAOMMapBYTE
                            // leads to Rollback, then the same exception is rethrown.
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Schema class IAOMCoordinator
        /// </summary>
        [AomXmlObject()]
        [System.ComponentModel.Browsable(false)]
        public DualInterface IAOMCoordinator
        {
            get
            {
                object schemaProperty;
                // IAOMCoordinator is looked up under its own constant and cast to DualInterface on
                // a hit.
                if (this.m_objects.TryGetValue(IAOMCoordinatorSchemaName, out schemaProperty))
                {
                    return ((TELVANO.DualInterface)(schemaProperty));
                }
                // Creation on read gives IAOMCoordinator a default child without any notification,
                // which differs from assigning one through the setter.
                DualInterface newObject = DualInterface.ManufactureInstance();
                if ((newObject != null))
                {
                    this.m_objects[IAOMCoordinatorSchemaName] = newObject;
					SubscribeToChildObject(IAOMCoordinatorSchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                if (((null != value) 
                            && value.IsOwned))
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool oldValueIsObjectNull = false;
                this.m_objects.TryGetValue(IAOMCoordinatorSchemaName, out oldValue);
                oldValueIsObjectNull = this.IsObjectNull(IAOMCoordinatorSchemaName);
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, IAOMCoordinatorSchemaName, true, value, oldValue, oldValueIsObjectNull);
                // OnChanging sees the proposed IAOMCoordinator child before it is stored, so a
                // listener can still veto by throwing, and the store below is then never reached.
                base.OnChanging(this, args);
                if ((null != oldValue))
                {
                    this.UnsubscribeFromChildObject(IAOMCoordinatorSchemaName);
                }
                this.m_objects[IAOMCoordinatorSchemaName] = value;
                if ((null == value))
                {
                    this.m_objects.Remove(IAOMCoordinatorSchemaName);
                }
                if ((null != value))
                {
                    this.SubscribeToChildObject(IAOMCoordinatorSchemaName, value);
                }
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if (!(transactionManager == null))
                    {
                        transactionManager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.AddOrUpdateProperty; 
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(IAOMCoordinatorSchemaName);
                    if (!(transactionManager == null))
                    {
                        // Only the success path reaches Commit; a veto raised by OnChanging
                        // earlier never opened a transaction in the first place.
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex) {
                    if (ex is AomBusinessRuleViolationException) {
                        if (!(transactionManager == null)) {
                            transactionManager.Undo();
                        }
                    } else {
                        if (!(transactionManager == null)) {
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Schema class IAOMArray
        /// </summary>
        [AomXmlObject()]
        [System.ComponentModel.Browsable(false)]
        public DualInterface IAOMArray
        {
            get
            {
                object schemaProperty;
                // IAOMArray and IAOMInternalArray are separate DualInterface children stored under
                // separate keys.
                if (this.m_objects.TryGetValue(IAOMArraySchemaName, out schemaProperty))
                {
                    return ((TELVANO.DualInterface)(schemaProperty));
                }
                DualInterface newObject = DualInterface.ManufactureInstance();
                if ((newObject != null))
                {
                    this.m_objects[IAOMArraySchemaName] = newObject;
					SubscribeToChildObject(IAOMArraySchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                if (((null != value) 
                            && value.IsOwned))
                {
                    // As in every setter here, ownership is the only check made on the incoming
                    // value; its type is enforced by the DualInterface parameter.
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool oldValueIsObjectNull = false;
                this.m_objects.TryGetValue(IAOMArraySchemaName, out oldValue);
                oldValueIsObjectNull = this.IsObjectNull(IAOMArraySchemaName);
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, IAOMArraySchemaName, true, value, oldValue, oldValueIsObjectNull);
                base.OnChanging(this, args);
                if ((null != oldValue))
                {
                    this.UnsubscribeFromChildObject(IAOMArraySchemaName);
                }
                // Trace: assigning a DualInterface D to IAOMArray stores D, subscribes to D,
                // raises OnChanged and OnPropertyChanged with the name IAOMArray, and commits if a
                // manager exists.
                this.m_objects[IAOMArraySchemaName] = value;
                if ((null == value))
                {
                    this.m_objects.Remove(IAOMArraySchemaName);
                }
                if ((null != value))
                {
                    this.SubscribeToChildObject(IAOMArraySchemaName, value);
                }
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if (!(transactionManager == null))
                    {
                        transactionManager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.AddOrUpdateProperty; 
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(IAOMArraySchemaName);
                    if (!(transactionManager == null))
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex) {
                    if (ex is AomBusinessRuleViolationException) {
                        if (!(transactionManager == null)) {
                            transactionManager.Undo();
                        }
                    } else {
                        if (!(transactionManager == null)) {
                            // After Rollback, the exception is rethrown, so the caller learns of
                            // the failure even though the manager has already been asked to roll
                            // back.
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Schema class IAOMSuspendResumeHelper
        /// </summary>
        [AomXmlObject()]
        [System.ComponentModel.Browsable(false)]
        public DualInterface IAOMSuspendResumeHelper
        {
            get
            {
                object schemaProperty;
                // IAOMSuspendResumeHelper is read from m_objects like the others; a hit returns
                // without side effects.
                if (this.m_objects.TryGetValue(IAOMSuspendResumeHelperSchemaName, out schemaProperty))
                {
                    return ((TELVANO.DualInterface)(schemaProperty));
                }
                // On a miss the new DualInterface is created through its class factory, so a
                // configured subclass of DualInterface is what gets stored.
                DualInterface newObject = DualInterface.ManufactureInstance();
                if ((newObject != null))
                {
                    this.m_objects[IAOMSuspendResumeHelperSchemaName] = newObject;
					SubscribeToChildObject(IAOMSuspendResumeHelperSchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                if (((null != value) 
                            && value.IsOwned))
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool oldValueIsObjectNull = false;
                this.m_objects.TryGetValue(IAOMSuspendResumeHelperSchemaName, out oldValue);
                oldValueIsObjectNull = this.IsObjectNull(IAOMSuspendResumeHelperSchemaName);
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, IAOMSuspendResumeHelperSchemaName, true, value, oldValue, oldValueIsObjectNull);
                // This is the only notification raised before the swap, and it runs with no
                // transaction open.
                base.OnChanging(this, args);
                if ((null != oldValue))
                {
                    this.UnsubscribeFromChildObject(IAOMSuspendResumeHelperSchemaName);
                }
                this.m_objects[IAOMSuspendResumeHelperSchemaName] = value;
                if ((null == value))
                {
                    this.m_objects.Remove(IAOMSuspendResumeHelperSchemaName);
                }
                if ((null != value))
                {
                    this.SubscribeToChildObject(IAOMSuspendResumeHelperSchemaName, value);
                }
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if (!(transactionManager == null))
                    {
                        transactionManager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.AddOrUpdateProperty; 
                    base.OnChanged(this, args);
                    // Raising OnPropertyChanged inside the transaction means a failure there is
                    // handled by the same Undo or Rollback choice as a failure in OnChanged.
                    base.OnPropertyChanged(IAOMSuspendResumeHelperSchemaName);
                    if (!(transactionManager == null))
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex) {
                    if (ex is AomBusinessRuleViolationException) {
                        if (!(transactionManager == null)) {
                            transactionManager.Undo();
                        }
                    } else {
                        if (!(transactionManager == null)) {
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Schema class ISynchronizationManagerObject
        /// </summary>
        [AomXmlObject()]
        [System.ComponentModel.Browsable(false)]
        public DualInterface ISynchronizationManagerObject
        {
            get
            {
                object schemaProperty;
                // ISynchronizationManagerObject is a DualInterface child, while
                // ISynchronizationManager above is an Interface child; their keys differ, so both
                // can be held at once.
                if (this.m_objects.TryGetValue(ISynchronizationManagerObjectSchemaName, out schemaProperty))
                {
                    return ((TELVANO.DualInterface)(schemaProperty));
                }
                DualInterface newObject = DualInterface.ManufactureInstance();
                if ((newObject != null))
                {
                    this.m_objects[ISynchronizationManagerObjectSchemaName] = newObject;
					SubscribeToChildObject(ISynchronizationManagerObjectSchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                if (((null != value) 
                            && value.IsOwned))
                {
                    // Refusing an owned child keeps it from being stored under
                    // ISynchronizationManagerObject while it is also held elsewhere.
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool oldValueIsObjectNull = false;
                this.m_objects.TryGetValue(ISynchronizationManagerObjectSchemaName, out oldValue);
                oldValueIsObjectNull = this.IsObjectNull(ISynchronizationManagerObjectSchemaName);
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ISynchronizationManagerObjectSchemaName, true, value, oldValue, oldValueIsObjectNull);
                base.OnChanging(this, args);
                if ((null != oldValue))
                {
                    this.UnsubscribeFromChildObject(ISynchronizationManagerObjectSchemaName);
                }
                // Trace: clearing ISynchronizationManagerObject after it held A unsubscribes A,
                // stores and then removes null, subscribes nothing, and reports
                // AddOrUpdateProperty with null as the new value.
                this.m_objects[ISynchronizationManagerObjectSchemaName] = value;
                if ((null == value))
                {
                    this.m_objects.Remove(ISynchronizationManagerObjectSchemaName);
                }
                if ((null != value))
                {
                    this.SubscribeToChildObject(ISynchronizationManagerObjectSchemaName, value);
                }
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if (!(transactionManager == null))
                    {
                        transactionManager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.AddOrUpdateProperty; 
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(ISynchronizationManagerObjectSchemaName);
                    if (!(transactionManager == null))
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex) {
                    if (ex is AomBusinessRuleViolationException) {
                        if (!(transactionManager == null)) {
                            // For ISynchronizationManagerObject as for every other child, Undo
                            // runs only for AomBusinessRuleViolationException.
                            transactionManager.Undo();
                        }
                    } else {
                        if (!(transactionManager == null)) {
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Schema class IAOMInternalArray
        /// </summary>
        [AomXmlObject()]
        [System.ComponentModel.Browsable(false)]
        public DualInterface IAOMInternalArray
        {
            get
            {
                object schemaProperty;
                // IAOMInternalArray is the last DualInterface child; its getter matches the others
                // apart from its key.
                if (this.m_objects.TryGetValue(IAOMInternalArraySchemaName, out schemaProperty))
                {
                    return ((TELVANO.DualInterface)(schemaProperty));
                }
                // Trace: if DualInterface.ManufactureInstance succeeds, IAOMInternalArray gains an
                // entry and a subscription; if it returns null, the getter returns null and the
                // key stays absent.
                DualInterface newObject = DualInterface.ManufactureInstance();
                if ((newObject != null))
                {
                    this.m_objects[IAOMInternalArraySchemaName] = newObject;
					SubscribeToChildObject(IAOMInternalArraySchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                if (((null != value) 
                            && value.IsOwned))
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool oldValueIsObjectNull = false;
                this.m_objects.TryGetValue(IAOMInternalArraySchemaName, out oldValue);
                oldValueIsObjectNull = this.IsObjectNull(IAOMInternalArraySchemaName);
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, IAOMInternalArraySchemaName, true, value, oldValue, oldValueIsObjectNull);
                // A listener that throws in OnChanging leaves IAOMInternalArray with its previous
                // child and its previous subscription.
                base.OnChanging(this, args);
                if ((null != oldValue))
                {
                    this.UnsubscribeFromChildObject(IAOMInternalArraySchemaName);
                }
                this.m_objects[IAOMInternalArraySchemaName] = value;
                if ((null == value))
                {
                    this.m_objects.Remove(IAOMInternalArraySchemaName);
                }
                if ((null != value))
                {
                    this.SubscribeToChildObject(IAOMInternalArraySchemaName, value);
                }
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if (!(transactionManager == null))
                    {
                        transactionManager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.AddOrUpdateProperty; 
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(IAOMInternalArraySchemaName);
                    if (!(transactionManager == null))
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex) {
                    if (ex is AomBusinessRuleViolationException) {
                        if (!(transactionManager == null)) {
                            transactionManager.Undo();
                        }
                    } else {
                        if (!(transactionManager == null)) {
                            transactionManager.Rollback();
                        }
                    }
                    // The rethrow follows whichever recovery call ran, or no call at all when no
                    // manager was captured.
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Schema class IAOMGenericObjectEvents
        /// </summary>
        [AomXmlObject()]
        [System.ComponentModel.Browsable(false)]
        public DispInterface IAOMGenericObjectEvents
        {
            // IAOMGenericObjectEvents is the only child typed DispInterface; its getter and setter
            // otherwise follow the same pattern as the Interface and DualInterface children.
            get
            {
                object schemaProperty;
                if (this.m_objects.TryGetValue(IAOMGenericObjectEventsSchemaName, out schemaProperty))
                {
                    // The cast is to DispInterface, matching the only type the setter below stores
                    // under IAOMGenericObjectEventsSchemaName.
                    return ((TELVANO.DispInterface)(schemaProperty));
                }
                // DispInterface.ManufactureInstance supplies the lazily created child, so this
                // property depends on a third factory besides those of Interface and
                // DualInterface.
                DispInterface newObject = DispInterface.ManufactureInstance();
                if ((newObject != null))
                {
                    this.m_objects[IAOMGenericObjectEventsSchemaName] = newObject;
					SubscribeToChildObject(IAOMGenericObjectEventsSchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                // The setter takes a DispInterface, and the same IsOwned refusal applies before
                // anything changes.
                if (((null != value) 
                            && value.IsOwned))
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool oldValueIsObjectNull = false;
                this.m_objects.TryGetValue(IAOMGenericObjectEventsSchemaName, out oldValue);
                oldValueIsObjectNull = this.IsObjectNull(IAOMGenericObjectEventsSchemaName);
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, IAOMGenericObjectEventsSchemaName, true, value, oldValue, oldValueIsObjectNull);
                base.OnChanging(this, args);
                if ((null != oldValue))
                {
                    this.UnsubscribeFromChildObject(IAOMGenericObjectEventsSchemaName);
                }
                // Trace: assigning a DispInterface E stores E under IAOMGenericObjectEvents,
                // subscribes to it and raises both changed notifications; assigning null
                // afterwards removes the key again.
                this.m_objects[IAOMGenericObjectEventsSchemaName] = value;
                if ((null == value))
                {
                    this.m_objects.Remove(IAOMGenericObjectEventsSchemaName);
                }
                if ((null != value))
                {
                    this.SubscribeToChildObject(IAOMGenericObjectEventsSchemaName, value);
                }
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if (!(transactionManager == null))
                    {
                        transactionManager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.AddOrUpdateProperty; 
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(IAOMGenericObjectEventsSchemaName);
                    if (!(transactionManager == null))
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex) {
                    if (ex is AomBusinessRuleViolationException) {
                        if (!(transactionManager == null)) {
                            transactionManager.Undo();
                        }
                    } else {
                        if (!(transactionManager == null)) {
                            // For the last child, as for all the others, Rollback answers any
                            // failure that is not a business-rule violation, and the exception is
                            // then rethrown.
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        public override string ToString()
        {
            // ToString returns the inherited Xml property, so printing or logging an Interfaces
            // yields its XML form rather than the type name.
            return this.Xml;
        }
        
        /// <summary>
        /// Holds the same schema class name as AomSchemaClassName and the class attribute, and can
        /// be read without an instance. It is a plain static field rather than a constant, so it
        /// can be reassigned at run time, while AomSchemaClassName keeps returning its literal.
        /// </summary>
        public static string AomStaticSchemaClassName = "TELVANO.Interfaces";
    }
}
