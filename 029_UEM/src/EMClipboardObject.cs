/*
 * Bundles two string attributes, the origin configuration name and ID, and seven child objects
 * (pre-trigger actions, actions, branches and four libraries) into one Aom object serialized
 * through the Aom XML attributes. Instances come from ManufactureInstance, which can hand
 * construction to a subclass registered through the static SubClassAssembly and SubClassName
 * fields, and every instance is Reset before it is returned. Attribute values live in the
 * inherited m_attributes dictionary and child objects in m_objects, both keyed by the SchemaName
 * constants. Getters fall back to the shared schema's defaults or create empty children on demand.
 * Every setter runs one sequence: build PropertyArgs, raise OnChanging, store the value, then
 * raise OnChanged and OnPropertyChanged inside an optional transaction, undoing or rolling back
 * and rethrowing on failure.
 */
namespace UEM
{
    using System;
    using System.Xml;
    using System.Xml.XPath;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Reflection;
    using System.ComponentModel;
    using ValroTro.Aom;
    using ValroTro.Aom.Generic;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Schema;
    using ValroTro.Aom.Transactions;
    using ValroTro.Aom.Serialization;
    using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema.Structures;
using AomObject = ValroTro.Aom.Generic.AomObject;
    using UEMObjects.Schema;

    #pragma warning disable 1591


    ///<summary>
    ///Aom Class: EMClipboardObject
    ///</summary><remarks>
    ///This object is used to place our object types, policies in the clip board
    ///</remarks>
    [Serializable()]
    [AomXmlClass(FullyQualifiedName="UEM.EMClipboardObject")]
    public class EMClipboardObject
        : AomObject
    {
        /// <summary>
        /// Shared by every instance. When it is set together with a non-empty SubClassName,
        /// ManufactureInstance builds the named type from this assembly instead of the base class.
        /// When it is left null, the factory uses the protected constructor.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        /// <summary>
        /// Full type name that ManufactureInstance looks up in SubClassAssembly. A null or empty
        /// string selects the base class even when an assembly is set.
        /// </summary>
        public static string SubClassName;


        #region AOM SCHEMA / XML GENERATED CONDITIONAL COMPILE DEFINITIONS

    #region OriginConfigFriendlyName

        ///<summary>
        ///Property: OriginConfigFriendlyName
        /// - Contains the Environment Manager Configurations name.
        ///Data Type: string
        ///</summary>
        public const string OriginConfigFriendlyNameSchemaName = "OriginConfigFriendlyName";


    #endregion

    #region OriginConfigID

        ///<summary>
        ///Property: OriginConfigID
        /// - Contains the Environment Manager Configurations ID.
        ///Data Type: guid
        ///</summary>
        public const string OriginConfigIDSchemaName = "OriginConfigID";


    #endregion

    #region PreTriggerActions

        ///<summary>
        ///Property: PreTriggerActions
        ///Data Type: object
        ///</summary>
        public const string PreTriggerActionsSchemaName = "PreTriggerActions";


    #endregion

    #region Actions

        ///<summary>
        ///Property: Actions
        /// - Contains the actions for this action
        ///Data Type: object
        ///</summary>
        public const string ActionsSchemaName = "Actions";


    #endregion

    #region Branches

        ///<summary>
        ///Property: Branches
        /// - This class contains the branches.
        ///Data Type: object
        ///</summary>
        public const string BranchesSchemaName = "Branches";


    #endregion

    #region Library

        ///<summary>
        ///Property: Library
        ///Data Type: object
        ///</summary>
        public const string LibrarySchemaName = "Library";


    #endregion

    #region BlockTextLibrary

        ///<summary>
        ///Property: BlockTextLibrary
        /// - This class contains the block text items.
        ///Data Type: object
        ///</summary>
        public const string BlockTextLibrarySchemaName = "BlockTextLibrary";


    #endregion

    #region BlockMessageLibrary

        ///<summary>
        ///Property: BlockMessageLibrary
        /// - A collection of the message lib contents
        ///Data Type: object
        ///</summary>
        public const string BlockMessageLibrarySchemaName = "BlockMessageLibrary";


    #endregion

    #region RunAsUserLibrary

        ///<summary>
        ///Property: RunAsUserLibrary
        /// - Contains Credentials. User Domain Passwords for RunAs.
        ///Data Type: object
        ///</summary>
        public const string RunAsUserLibrarySchemaName = "RunAsUserLibrary";


    #endregion
    #endregion


        /// <summary>
        /// Protected, so outside code goes through ManufactureInstance, which also calls Reset. A
        /// subclass can chain to it from its own factory. The constructor sets nothing itself.
        /// </summary>
        protected EMClipboardObject(
        )
        {
        }

        /// <summary>
        /// Factory for the class. With a subclass registered, it finds the type by name and invokes
        /// that type's static ManufactureInstance through reflection; otherwise it calls the
        /// protected constructor. A null result on either path raises AomApplicationException.
        /// Callers therefore get either a reset instance or an exception.
        /// </summary>
        public static EMClipboardObject ManufactureInstance()
        {
            // Stays null if the reflected call yields nothing usable, and the check after the
            // branch turns that into an exception.
            EMClipboardObject obj = null;
            // Create an instance of the specialised sub class derived from this class, provided there is one available and that it is a valid sub class.
            if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                // The name is looked up only inside the registered assembly, so the subclass must
                // be defined there.
                Type subClassType = SubClassAssembly.GetType(SubClassName);
                // Invokes a method named ManufactureInstance on the subclass type with no target
                // and no arguments. The as cast turns a result of an unrelated type into null, so
                // it fails the check below instead of throwing a cast exception here.
                obj = subClassType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as EMClipboardObject;
            }
            else
            {
                obj = new EMClipboardObject();
            }
            // Reached with null when the subclass factory returns null or returns an object that
            // is not an EMClipboardObject.
            if(obj == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class EMClipboardObject");
            }
            // Runs on both the subclass path and the base path, so a subclass factory's result is
            // reset here as well.
            obj.Reset();
            return (obj);
        }

        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            // Matches the FullyQualifiedName on the class attribute and AomStaticSchemaClassName.
            // The accessors below build their schema lookup keys from the same prefix, for example
            // UEM.EMClipboardObject.OriginConfigID.
            get
            {
                return "UEM.EMClipboardObject";
            }
        }

        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            // All instances share this static schema definition. Its Static.Attributes table
            // supplies the defaults that the attribute accessors read.
            get
            {
                return (UEMObjects.Schema.UEMObjectsSchema.Definition);
            }
        }

        #region AOM PROPERTY DEFINITIONS

    #region OriginConfigFriendlyName

        ///<summary>
        ///Aom property accessor: OriginConfigFriendlyName
        ///Data Type: string
        ///Description: Contains the Environment Manager Configurations name.
        ///</summary>
        [AomXmlAttribute()]
        public string OriginConfigFriendlyName
        {
            // Returns the stored value if there is one, else the schema default, else throws.
            // Unlike OriginConfigID, the default is returned without being written back, so
            // reading never changes m_attributes.
            get
            {
                object val;
                // Check the dictionary first to see whether or not an item is in there - that way default values get passed back if not.
                if(m_attributes.TryGetValue(OriginConfigFriendlyNameSchemaName, out val) == true)
                {
                    // val is typed object, so a stored null comes back through Convert.ToString as
                    // an empty string rather than null.
                    return (Convert.ToString(val));
                }
                AomAttribute attr = null;
                if(UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.EMClipboardObject.OriginConfigFriendlyName", out attr) == true)
                {
                    // The default is converted on every read that finds no stored value; nothing
                    // is cached.
                    return (Convert.ToString(attr.Default));
                }
                // Reached only when the key is neither stored nor defined in the static schema,
                // which means the class and the schema definition disagree.
                throw new ApplicationException("ERROR: The attribute 'UEM.EMClipboardObject.OriginConfigFriendlyName' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            // Captures the previous value for the change event, raises OnChanging, stores the new
            // value, then raises OnChanged and OnPropertyChanged. These last two run inside a
            // transaction when a TransactionManager is available.
            set
            {
                object val;
                // Stays false when a value is already stored. It is true only when the previous
                // value reported to handlers came from the schema default.
                bool isSchemaDefault = false;
                AomAttribute attr = null;
                // The old value for the event is the stored entry if there is one, else the schema
                // default. If neither exists, val stays null and the flag stays false, and no
                // exception is thrown here, unlike in the getter.
                if(m_attributes.TryGetValue(OriginConfigFriendlyNameSchemaName, out val) == false && UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.EMClipboardObject.OriginConfigFriendlyName", out attr) == true)
                {
                    val = Convert.ToString(attr.Default);
                    isSchemaDefault = true;
                }
                // Built before the write, so handlers of both events see the incoming value and
                // the previous value.
                ValroTro.Aom.Events.PropertyArgs e = new ValroTro.Aom.Events.PropertyArgs(this, OriginConfigFriendlyNameSchemaName, true, value, val, isSchemaDefault);
                // Raised outside the try and before the write. An exception from OnChanging
                // therefore leaves m_attributes unchanged and starts no transaction.
                OnChanging(this, e);
                // Stored unconverted, so a null is kept as a null entry, which the getter then
                // reads back as an empty string.
                m_attributes[OriginConfigFriendlyNameSchemaName] = value;
                // May be null. In that case the events below run with no transaction to commit,
                // undo or roll back.
                Manager transaction = TransactionManager;
                try
                {
                    // BeginTransaction runs after the write, so the new value is already in the
                    // dictionary when the transaction starts.
                    if(transaction != null)
                    {
                        transaction.BeginTransaction();
                    }
                    // Set after OnChanging, so OnChanging receives the args with their initial
                    // Type and only OnChanged sees PreventLogging.
                    e.Type = ValroTro.Aom.Events.Action.PreventLogging;
                    OnChanged(this, e);
                    OnPropertyChanged(OriginConfigFriendlyNameSchemaName);
                    if(transaction != null)
                    {
                        // Commit sits inside the try, so a failing commit also goes through the
                        // Rollback branch below.
                        transaction.Commit();
                    }
                }
                catch(Exception ex)
                {
                    // Business rule violations are undone and every other failure is rolled back,
                    // and the exception is rethrown in both cases. The dictionary write happened
                    // before the try, and this block does not touch m_attributes itself.
                    if(ex is AomBusinessRuleViolationException)
                    {
                        if(transaction != null)
                        {
                            transaction.Undo();
                        }
                    }
                    else
                    {
                        if(transaction != null)
                        {
                            transaction.Rollback();
                        }
                    }
                    // Rethrown after recovery, so the caller still sees the failure from
                    // OnChanged, OnPropertyChanged or Commit.
                    throw (ex);
                }
            }
        }

    #endregion

    #region OriginConfigID

        ///<summary>
        ///Aom property accessor: OriginConfigID
        ///Data Type: guid
        ///Description: Contains the Environment Manager Configurations ID.
        ///</summary>
        [AomXmlAttribute()]
        public string OriginConfigID
        {
            // Unlike the friendly name, a missing value is filled in from the schema default after
            // GUID.CreateGUIDStringFromString normalizes it. That normalized string is then cached
            // in m_attributes.
            get
            {
                object val;
                // Check the dictionary first to see whether or not an item is in there - that way default values get passed back if not.
                if(m_attributes.TryGetValue(OriginConfigIDSchemaName, out val) == true)
                {
                    // Uses a direct cast rather than Convert, because the setter below stores only
                    // the normalized string.
                    return ((string) val);
                }
                AomAttribute attr = null;
                if(UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.EMClipboardObject.OriginConfigID", out attr) == true)
                {
                    string defaultGuid;
                    ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString(attr.Default, out defaultGuid);
                    // Caching means the first read changes what a later set reports. Once a
                    // default has been read, the setter finds a stored value and passes
                    // isSchemaDefault as false. This write raises no change event.
                    m_attributes[OriginConfigIDSchemaName] = defaultGuid;
                    return (defaultGuid);
                }
                throw new ApplicationException("ERROR: The attribute 'UEM.EMClipboardObject.OriginConfigID' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                string guidValue;
                // The value is normalized first, so the event and the dictionary both receive
                // guidValue and never the raw input.
                ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString(value, out guidValue);
                object val;
                bool isSchemaDefault = false;
                AomAttribute attr = null;
                // The same two-step test as for the friendly name. A stored entry, including one
                // cached by an earlier get, takes precedence over the schema default.
                if(m_attributes.TryGetValue(OriginConfigIDSchemaName, out val) == false && UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.EMClipboardObject.OriginConfigID", out attr) == true)
                {
                    // The old value reported here is the raw schema default. It is not the
                    // normalized form that the getter returns for the same attribute.
                    val = attr.Default;
                    isSchemaDefault = true;
                }
                ValroTro.Aom.Events.PropertyArgs e = new ValroTro.Aom.Events.PropertyArgs(this, OriginConfigIDSchemaName, true, guidValue, val, isSchemaDefault);
                OnChanging(this, e);
                // Overwrites any default the getter cached earlier.
                m_attributes[OriginConfigIDSchemaName] = guidValue;
                Manager transaction = TransactionManager;
                try
                {
                    if(transaction != null)
                    {
                        transaction.BeginTransaction();
                    }
                    e.Type = ValroTro.Aom.Events.Action.PreventLogging;
                    OnChanged(this, e);
                    OnPropertyChanged(OriginConfigIDSchemaName);
                    if(transaction != null)
                    {
                        transaction.Commit();
                    }
                }
                catch(Exception ex)
                {
                    // Same recovery as for the friendly name: Undo for rule violations, Rollback
                    // for anything else, then rethrow.
                    if(ex is AomBusinessRuleViolationException)
                    {
                        if(transaction != null)
                        {
                            transaction.Undo();
                        }
                    }
                    else
                    {
                        if(transaction != null)
                        {
                            transaction.Rollback();
                        }
                    }
                    throw (ex);
                }
            }
        }

    #endregion

    #region PreTriggerActions

        /// <summary>
        /// Child collection of pre-trigger actions, serialized as a nested object and hidden from
        /// property grids by Browsable(false). Reading creates the collection on demand, and
        /// setting replaces or clears it. The ownership check and event sequence here are shared by
        /// the other child properties below.
        /// </summary>
        [AomXmlObject()]
        [Browsable(false)]
        public ActionBaseCollection PreTriggerActions
        {
            get
            {
                object val;
                // The first read manufactures an empty collection, stores it and subscribes to it.
                // A plain read can therefore alter m_objects, and it raises no change events when
                // it does.
                if(m_objects.TryGetValue(PreTriggerActionsSchemaName, out val))
                {
                    // Returns the stored instance, so repeated reads give the same collection and
                    // edits made through it stay attached to this object.
                    return ((ActionBaseCollection) val);
                }
                ActionBaseCollection newObj = ActionBaseCollection.ManufactureInstance();
                // If the factory returns null, nothing is stored and null is returned, so the next
                // read tries again.
                if(newObj != null)
                {
                    m_objects[PreTriggerActionsSchemaName] = newObj;
                    // Subscribed as soon as it is created, so a child made on demand is registered
                    // the same way as one assigned through the setter.
                    SubscribeToChildObject(PreTriggerActionsSchemaName, newObj);
                }
                return (newObj);
            }
            set
            {
                // A collection whose IsOwned is true is rejected before any event fires. Null is
                // allowed and clears the slot.
                if(value != null && value.IsOwned == true)
                {
                    throw (new AomObjectAlreadyOwnedException());
                }
                object oldVal;
                bool isSchemaDefault = false;
                m_objects.TryGetValue(PreTriggerActionsSchemaName, out oldVal);
                // Taken from the slot before it changes and passed to handlers as the
                // isSchemaDefault flag.
                isSchemaDefault = IsObjectNull(PreTriggerActionsSchemaName);
                ValroTro.Aom.Events.PropertyArgs e = new ValroTro.Aom.Events.PropertyArgs(this, PreTriggerActionsSchemaName, true, value, oldVal, isSchemaDefault);
                OnChanging(this, e);
                // Runs only when a child was stored, so clearing an empty slot skips the
                // unsubscribe.
                if(oldVal != null)
                {
                    UnsubscribeFromChildObject(PreTriggerActionsSchemaName);
                }
                // The value is written and then, for null, removed, so no null entry is left.
                // After a clear, the next read manufactures a fresh empty collection instead of
                // returning null.
                m_objects[PreTriggerActionsSchemaName] = value;
                if(value == null)
                {
                    m_objects.Remove(PreTriggerActionsSchemaName);
                }
                if(value != null)
                {
                    SubscribeToChildObject(PreTriggerActionsSchemaName, value);
                }
                // Fetched after the write and the subscription, so those steps happen before any
                // transaction started below.
                Manager transaction = TransactionManager;
                try
                {
                    if(transaction != null)
                    {
                        transaction.BeginTransaction();
                    }
                    e.Type = ValroTro.Aom.Events.Action.PreventLogging;
                    OnChanged(this, e);
                    OnPropertyChanged(PreTriggerActionsSchemaName);
                    if(transaction != null)
                    {
                        transaction.Commit();
                    }
                }
                catch(Exception ex)
                {
                    if(ex is AomBusinessRuleViolationException)
                    {
                        if(transaction != null)
                        {
                            transaction.Undo();
                        }
                    }
                    else
                    {
                        if(transaction != null)
                        {
                            transaction.Rollback();
                        }
                    }
                    throw (ex);
                }
            }
        }
    #endregion

    #region Actions

        ///<summary>
        ///Aom property accessor: Actions
        ///Data Type: object
        ///Description: Collection of default actions
        ///</summary>
        [AomXmlObject()]
        [Browsable(false)]
        public ActionBaseCollection Actions
        {
            // Same on-demand pattern as PreTriggerActions, but under the Actions key. Both
            // properties use ActionBaseCollection, and each keeps its own instance in m_objects.
            get
            {
                object val;
                if(m_objects.TryGetValue(ActionsSchemaName, out val))
                {
                    return ((ActionBaseCollection) val);
                }
                ActionBaseCollection newObj = ActionBaseCollection.ManufactureInstance();
                if(newObj != null)
                {
                    m_objects[ActionsSchemaName] = newObj;
                    SubscribeToChildObject(ActionsSchemaName, newObj);
                }
                return (newObj);
            }
            set
            {
                if(value != null && value.IsOwned == true)
                {
                    throw (new AomObjectAlreadyOwnedException());
                }
                object oldVal;
                bool isSchemaDefault = false;
                m_objects.TryGetValue(ActionsSchemaName, out oldVal);
                isSchemaDefault = IsObjectNull(ActionsSchemaName);
                ValroTro.Aom.Events.PropertyArgs e = new ValroTro.Aom.Events.PropertyArgs(this, ActionsSchemaName, true, value, oldVal, isSchemaDefault);
                OnChanging(this, e);
                if(oldVal != null)
                {
                    UnsubscribeFromChildObject(ActionsSchemaName);
                }
                // Example: on an object holding a collection, setting Actions to null unsubscribes
                // the old one, stores null, removes the key, raises the events and commits. A
                // later get then returns a new empty ActionBaseCollection.
                m_objects[ActionsSchemaName] = value;
                if(value == null)
                {
                    m_objects.Remove(ActionsSchemaName);
                }
                if(value != null)
                {
                    SubscribeToChildObject(ActionsSchemaName, value);
                }
                // As with the attributes, m_objects is already updated and the subscription
                // changed before this transaction begins.
                Manager transaction = TransactionManager;
                try
                {
                    if(transaction != null)
                    {
                        transaction.BeginTransaction();
                    }
                    e.Type = ValroTro.Aom.Events.Action.PreventLogging;
                    OnChanged(this, e);
                    OnPropertyChanged(ActionsSchemaName);
                    if(transaction != null)
                    {
                        transaction.Commit();
                    }
                }
                catch(Exception ex)
                {
                    if(ex is AomBusinessRuleViolationException)
                    {
                        if(transaction != null)
                        {
                            transaction.Undo();
                        }
                    }
                    else
                    {
                        if(transaction != null)
                        {
                            transaction.Rollback();
                        }
                    }
                    throw (ex);
                }
            }
        }
    #endregion

    #region Branches

        ///<summary>
        ///Aom property accessor: Branches
        ///Data Type: object
        ///Description: Branches
        ///</summary>
        [AomXmlObject()]
        [Browsable(false)]
        public BranchCollection Branches
        {
            // BranchCollection created on first read under the Branches key, with the same read
            // and write rules as the action collections.
            get
            {
                object val;
                if(m_objects.TryGetValue(BranchesSchemaName, out val))
                {
                    // This property's setter never leaves a null entry, so the cast here sees a
                    // stored BranchCollection.
                    return ((BranchCollection) val);
                }
                BranchCollection newObj = BranchCollection.ManufactureInstance();
                if(newObj != null)
                {
                    m_objects[BranchesSchemaName] = newObj;
                    SubscribeToChildObject(BranchesSchemaName, newObj);
                }
                return (newObj);
            }
            set
            {
                if(value != null && value.IsOwned == true)
                {
                    throw (new AomObjectAlreadyOwnedException());
                }
                object oldVal;
                bool isSchemaDefault = false;
                m_objects.TryGetValue(BranchesSchemaName, out oldVal);
                isSchemaDefault = IsObjectNull(BranchesSchemaName);
                ValroTro.Aom.Events.PropertyArgs e = new ValroTro.Aom.Events.PropertyArgs(this, BranchesSchemaName, true, value, oldVal, isSchemaDefault);
                OnChanging(this, e);
                if(oldVal != null)
                {
                    UnsubscribeFromChildObject(BranchesSchemaName);
                }
                m_objects[BranchesSchemaName] = value;
                if(value == null)
                {
                    m_objects.Remove(BranchesSchemaName);
                }
                if(value != null)
                {
                    SubscribeToChildObject(BranchesSchemaName, value);
                }
                Manager transaction = TransactionManager;
                try
                {
                    if(transaction != null)
                    {
                        transaction.BeginTransaction();
                    }
                    e.Type = ValroTro.Aom.Events.Action.PreventLogging;
                    OnChanged(this, e);
                    OnPropertyChanged(BranchesSchemaName);
                    if(transaction != null)
                    {
                        transaction.Commit();
                    }
                }
                catch(Exception ex)
                {
                    // A business rule violation raised from a handler ends in Undo. Any other
                    // exception, including one from Commit, ends in Rollback.
                    if(ex is AomBusinessRuleViolationException)
                    {
                        if(transaction != null)
                        {
                            transaction.Undo();
                        }
                    }
                    else
                    {
                        if(transaction != null)
                        {
                            transaction.Rollback();
                        }
                    }
                    throw (ex);
                }
            }
        }
    #endregion

    #region Library

        ///<summary>
        ///Aom property accessor: Library
        ///Data Type: object
        ///</summary>
        [AomXmlObject()]
        [Browsable(false)]
        public ReusableLibrary Library
        {
            // Holds a ReusableLibrary rather than a collection type. The getter still creates one
            // on first read through ReusableLibrary.ManufactureInstance.
            get
            {
                object val;
                if(m_objects.TryGetValue(LibrarySchemaName, out val))
                {
                    return ((ReusableLibrary) val);
                }
                ReusableLibrary newObj = ReusableLibrary.ManufactureInstance();
                if(newObj != null)
                {
                    m_objects[LibrarySchemaName] = newObj;
                    SubscribeToChildObject(LibrarySchemaName, newObj);
                }
                return (newObj);
            }
            set
            {
                if(value != null && value.IsOwned == true)
                {
                    throw (new AomObjectAlreadyOwnedException());
                }
                object oldVal;
                bool isSchemaDefault = false;
                m_objects.TryGetValue(LibrarySchemaName, out oldVal);
                isSchemaDefault = IsObjectNull(LibrarySchemaName);
                ValroTro.Aom.Events.PropertyArgs e = new ValroTro.Aom.Events.PropertyArgs(this, LibrarySchemaName, true, value, oldVal, isSchemaDefault);
                OnChanging(this, e);
                if(oldVal != null)
                {
                    UnsubscribeFromChildObject(LibrarySchemaName);
                }
                // Replaces the previous library in the same slot; the old one was unsubscribed
                // just above if it existed.
                m_objects[LibrarySchemaName] = value;
                if(value == null)
                {
                    m_objects.Remove(LibrarySchemaName);
                }
                if(value != null)
                {
                    SubscribeToChildObject(LibrarySchemaName, value);
                }
                Manager transaction = TransactionManager;
                try
                {
                    if(transaction != null)
                    {
                        transaction.BeginTransaction();
                    }
                    e.Type = ValroTro.Aom.Events.Action.PreventLogging;
                    OnChanged(this, e);
                    OnPropertyChanged(LibrarySchemaName);
                    if(transaction != null)
                    {
                        transaction.Commit();
                    }
                }
                catch(Exception ex)
                {
                    if(ex is AomBusinessRuleViolationException)
                    {
                        if(transaction != null)
                        {
                            transaction.Undo();
                        }
                    }
                    else
                    {
                        if(transaction != null)
                        {
                            transaction.Rollback();
                        }
                    }
                    throw (ex);
                }
            }
        }

    #endregion

    #region BlockTextLibrary

        ///<summary>
        ///Aom property accessor: BlockTextLibrary
        ///Data Type: object
        ///Description: list of block text items
        ///</summary>
        [AomXmlObject()]
        [Browsable(false)]
        public BlockTextLibraryItemCollection BlockTextLibrary
        {
            // BlockTextLibraryItemCollection created on first read under the BlockTextLibrary key.
            get
            {
                object val;
                if(m_objects.TryGetValue(BlockTextLibrarySchemaName, out val))
                {
                    return ((BlockTextLibraryItemCollection) val);
                }
                BlockTextLibraryItemCollection newObj = BlockTextLibraryItemCollection.ManufactureInstance();
                if(newObj != null)
                {
                    m_objects[BlockTextLibrarySchemaName] = newObj;
                    SubscribeToChildObject(BlockTextLibrarySchemaName, newObj);
                }
                return (newObj);
            }
            set
            {
                if(value != null && value.IsOwned == true)
                {
                    throw (new AomObjectAlreadyOwnedException());
                }
                object oldVal;
                bool isSchemaDefault = false;
                // Example: on a fresh object, setting BlockTextLibrary finds no oldVal and skips
                // unsubscribing. It then stores and subscribes the value, raises the events and
                // commits if a transaction manager exists.
                m_objects.TryGetValue(BlockTextLibrarySchemaName, out oldVal);
                isSchemaDefault = IsObjectNull(BlockTextLibrarySchemaName);
                ValroTro.Aom.Events.PropertyArgs e = new ValroTro.Aom.Events.PropertyArgs(this, BlockTextLibrarySchemaName, true, value, oldVal, isSchemaDefault);
                OnChanging(this, e);
                if(oldVal != null)
                {
                    UnsubscribeFromChildObject(BlockTextLibrarySchemaName);
                }
                m_objects[BlockTextLibrarySchemaName] = value;
                if(value == null)
                {
                    m_objects.Remove(BlockTextLibrarySchemaName);
                }
                if(value != null)
                {
                    SubscribeToChildObject(BlockTextLibrarySchemaName, value);
                }
                Manager transaction = TransactionManager;
                try
                {
                    if(transaction != null)
                    {
                        transaction.BeginTransaction();
                    }
                    e.Type = ValroTro.Aom.Events.Action.PreventLogging;
                    OnChanged(this, e);
                    OnPropertyChanged(BlockTextLibrarySchemaName);
                    if(transaction != null)
                    {
                        transaction.Commit();
                    }
                }
                catch(Exception ex)
                {
                    if(ex is AomBusinessRuleViolationException)
                    {
                        if(transaction != null)
                        {
                            transaction.Undo();
                        }
                    }
                    else
                    {
                        if(transaction != null)
                        {
                            transaction.Rollback();
                        }
                    }
                    throw (ex);
                }
            }
        }

    #endregion

    #region BlockMessageLibrary

        ///<summary>
        ///Aom property accessor: BlockMessageLibrary
        ///Data Type: object
        ///Description: Collection of blocking message items.
        ///</summary>
        [AomXmlObject()]
        [Browsable(false)]
        public BlockMessageLibraryCollection BlockMessageLibrary
        {
            // BlockMessageLibraryCollection created on first read under the BlockMessageLibrary
            // key, with the same ownership check and event sequence as the other children.
            get
            {
                object val;
                if(m_objects.TryGetValue(BlockMessageLibrarySchemaName, out val))
                {
                    return ((BlockMessageLibraryCollection) val);
                }
                BlockMessageLibraryCollection newObj = BlockMessageLibraryCollection.ManufactureInstance();
                if(newObj != null)
                {
                    m_objects[BlockMessageLibrarySchemaName] = newObj;
                    SubscribeToChildObject(BlockMessageLibrarySchemaName, newObj);
                }
                return (newObj);
            }
            set
            {
                if(value != null && value.IsOwned == true)
                {
                    throw (new AomObjectAlreadyOwnedException());
                }
                object oldVal;
                bool isSchemaDefault = false;
                m_objects.TryGetValue(BlockMessageLibrarySchemaName, out oldVal);
                isSchemaDefault = IsObjectNull(BlockMessageLibrarySchemaName);
                ValroTro.Aom.Events.PropertyArgs e = new ValroTro.Aom.Events.PropertyArgs(this, BlockMessageLibrarySchemaName, true, value, oldVal, isSchemaDefault);
                OnChanging(this, e);
                // Skipped when nothing was stored, for example when the previous value was cleared
                // to null.
                if(oldVal != null)
                {
                    UnsubscribeFromChildObject(BlockMessageLibrarySchemaName);
                }
                m_objects[BlockMessageLibrarySchemaName] = value;
                if(value == null)
                {
                    m_objects.Remove(BlockMessageLibrarySchemaName);
                }
                if(value != null)
                {
                    SubscribeToChildObject(BlockMessageLibrarySchemaName, value);
                }
                Manager transaction = TransactionManager;
                try
                {
                    if(transaction != null)
                    {
                        transaction.BeginTransaction();
                    }
                    e.Type = ValroTro.Aom.Events.Action.PreventLogging;
                    OnChanged(this, e);
                    OnPropertyChanged(BlockMessageLibrarySchemaName);
                    if(transaction != null)
                    {
                        transaction.Commit();
                    }
                }
                catch(Exception ex)
                {
                    if(ex is AomBusinessRuleViolationException)
                    {
                        if(transaction != null)
                        {
                            transaction.Undo();
                        }
                    }
                    else
                    {
                        if(transaction != null)
                        {
                            transaction.Rollback();
                        }
                    }
                    throw (ex);
                }
            }
        }

    #endregion

    #region RunAsUserLibrary

        /// <summary>
        /// Child whose property name matches its type name, RunAsUserLibrary. Otherwise it follows
        /// the same on-demand and replace rules as the other children.
        /// </summary>
        [AomXmlObject()]
        [Browsable(false)]
        public RunAsUserLibrary RunAsUserLibrary
        {
            get
            {
                object val;
                if(m_objects.TryGetValue(RunAsUserLibrarySchemaName, out val))
                {
                    return ((RunAsUserLibrary) val);
                }
                // Qualified with the namespace so the call names the type and not the property of
                // the same name.
                RunAsUserLibrary newObj = UEM.RunAsUserLibrary.ManufactureInstance();
                if(newObj != null)
                {
                    m_objects[RunAsUserLibrarySchemaName] = newObj;
                    SubscribeToChildObject(RunAsUserLibrarySchemaName, newObj);
                }
                return (newObj);
            }
            set
            {
                if(value != null && value.IsOwned == true)
                {
                    throw (new AomObjectAlreadyOwnedException());
                }
                object oldVal;
                bool isSchemaDefault = false;
                m_objects.TryGetValue(RunAsUserLibrarySchemaName, out oldVal);
                isSchemaDefault = IsObjectNull(RunAsUserLibrarySchemaName);
                ValroTro.Aom.Events.PropertyArgs e = new ValroTro.Aom.Events.PropertyArgs(this, RunAsUserLibrarySchemaName, true, value, oldVal, isSchemaDefault);
                OnChanging(this, e);
                if(oldVal != null)
                {
                    UnsubscribeFromChildObject(RunAsUserLibrarySchemaName);
                }
                m_objects[RunAsUserLibrarySchemaName] = value;
                if(value == null)
                {
                    // Example: setting RunAsUserLibrary to null leaves no key behind. IsObjectNull
                    // is consulted again on the next assignment, and the getter builds a new
                    // instance on the next read.
                    m_objects.Remove(RunAsUserLibrarySchemaName);
                }
                if(value != null)
                {
                    SubscribeToChildObject(RunAsUserLibrarySchemaName, value);
                }
                Manager transaction = TransactionManager;
                try
                {
                    if(transaction != null)
                    {
                        transaction.BeginTransaction();
                    }
                    e.Type = ValroTro.Aom.Events.Action.PreventLogging;
                    OnChanged(this, e);
                    OnPropertyChanged(RunAsUserLibrarySchemaName);
                    if(transaction != null)
                    {
                        transaction.Commit();
                    }
                }
                catch(Exception ex)
                {
                    if(ex is AomBusinessRuleViolationException)
                    {
                        if(transaction != null)
                        {
                            transaction.Undo();
                        }
                    }
                    else
                    {
                        if(transaction != null)
                        {
                            transaction.Rollback();
                        }
                    }
                    // Rethrown after Undo or Rollback, so the failed assignment still surfaces to
                    // the caller.
                    throw (ex);
                }
            }
        }
    #endregion
    #endregion
        #region ADDITIONAL MEMBERS
        /// <summary>
        /// Returns the inherited Xml property, so formatting or concatenating this object yields
        /// that text rather than the type name.
        /// </summary>
        public override string ToString()
        {
            return (Xml);
        }
        #endregion


        //Aom generation info render class name.
        public static string AomStaticSchemaClassName = "UEM.EMClipboardObject";
    }
}
