/*
 * Schema-backed File item that keeps its scalar settings in the inherited m_attributes dictionary
 * and its child objects in m_objects, each keyed by the SchemaName constants. Getters return the
 * stored value or fall back to the default declared for "AM.File.<name>" in AMSchema's static
 * schema, and throw if that entry is absent. Each setter follows one order: capture the old value
 * and whether it was a default, raise OnChanging, store, then raise OnChanged and
 * OnPropertyChanged inside a transaction when a TransactionManager exists. Failures are reverted
 * with Undo for business-rule violations and Rollback otherwise, then rethrown.
 */
using System;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
namespace Brisafen.AM {
    [Serializable]
    [AomXmlClass(FullyQualifiedName="AM.File")]
    public class File : RuleItemWithArguments {
        ///<summary>The name of the assembly to load when creating a new instance</summary>
        /// <remarks>Set this static to override the creation of AM.File with a different subclass</remarks>
        public static System.Reflection.Assembly SubClassAssembly;
        ///<summary>The name of the sub class to create</summary>
        /// <remarks>Set this static to override the creation of AM.File with a different subclass</remarks>
        public static string SubClassName;
        public static string AomStaticSchemaClassName = "AM.File";
        /// <summary>
        /// These constants are the keys into m_attributes and m_objects and the property names
        /// reported in change events; the static schema lookups use the longer "AM.File." forms.
        /// </summary>
        public const string ApplyAccessTimesSchemaName = "ApplyAccessTimes";
        public const string TrustedOwnershipCheckingSchemaName = "TrustedOwnershipChecking";
        public const string ApplicationLimitSchemaName = "ApplicationLimit";
        public const string AccessTimesSchemaName = "AccessTimes";
        public const string MetadataSchemaName = "Metadata";
        #region Static Methods and Properties
        #endregion Static Methods and Properties
        #region Member Variables

        #endregion Member Variables
        #region Constructors
        /// <summary>
        /// Protected, so callers go through ManufactureInstance, which also runs Reset.
        /// </summary>
        protected File(){
            
        }
        #endregion Constructors
        #region Manufacturer
        public static File ManufactureInstance() {
            File instance = null;
            // When both statics are set, the named type is looked up in SubClassAssembly and its
            // ManufactureInstance is invoked with no arguments. A result that is not a File
            // becomes null and triggers the exception below.
            if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
                System.Type subClassType = SubClassAssembly.GetType(SubClassName);
                instance = subClassType.InvokeMember("ManufactureInstance",System.Reflection.BindingFlags.InvokeMethod,null,null,null) as File;
                if (instance == null) {
                }
            }
            else {
                instance = new File();
            }
            if(instance == null) {
                throw new AomApplicationException("ERROR: Failed to create an instance of class File");
            }
            // Reset runs for instances from either path before they are returned.
            instance.Reset();
            return instance;
        }
        #endregion Manufacturer
        #region Public Methods

        #endregion Public Methods
        #region Public Properties
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName{
            get {
                return  "AM.File";
            }
        }
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition{
            get {
                return  AMSchema.Definition;
            }
        }
        [AomXmlAttribute()]
        public bool ApplyAccessTimes {
            // A value stored by the setter wins. Otherwise the schema default is converted and
            // returned, so an unset attribute reads as the default without anything being written
            // to m_attributes.
            get {
                object value;
                if(m_attributes.TryGetValue(ApplyAccessTimesSchemaName, out value)) {
                    return System.Convert.ToBoolean(value);
                }
                AomAttribute schemaAttribute;
                if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.File.ApplyAccessTimes", out schemaAttribute)) {
                    return System.Convert.ToBoolean(schemaAttribute.Default);
                }
                else {
throw new System.ApplicationException("ERROR: The attribute 'AM.File.ApplyAccessTimes' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
            }
            // If nothing is stored yet, the event reports the schema default as the old value and
            // sets oldIsDefault to true; if the schema entry is missing as well, the old value
            // stays null.
            set {
                object oldValue;
                bool oldIsDefault = false;
                if(!m_attributes.TryGetValue(ApplyAccessTimesSchemaName, out oldValue)) {
                    AomAttribute schemaAttribute;
                        if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.File.ApplyAccessTimes", out schemaAttribute)) {
                            oldValue = System.Convert.ToBoolean(schemaAttribute.Default);
                            oldIsDefault = true;
                    }
                }
                PropertyArgs args = new PropertyArgs(this, ApplyAccessTimesSchemaName, true, value, oldValue, oldIsDefault);
                // OnChanging runs before the store, so an exception thrown from it leaves
                // m_attributes unchanged and never reaches the transaction block.
                OnChanging(this, args);
                // The value is stored before the transaction starts, so OnChanged handlers see the
                // new value. With no transaction manager, an exception from those handlers
                // propagates and the new value stays stored.
                m_attributes[ApplyAccessTimesSchemaName] = value;
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if(transactionManager!= null) {
                        transactionManager.BeginTransaction();
                    }
                    // The same args object is reused, marked Changed before it is passed to
                    // OnChanged.
                    args.Type = ValroTro.Aom.Events.Action.Changed;
                    OnChanged(this, args);
                    OnPropertyChanged(ApplyAccessTimesSchemaName);
                    if(transactionManager!=null) {
                        transactionManager.Commit();
                    }
                }
                catch (System.Exception e) {
                    // AomBusinessRuleViolationException selects Undo and any other exception
                    // selects Rollback; either way the exception is rethrown to the caller of the
                    // setter.
                    if(e is AomBusinessRuleViolationException) {
                        if(transactionManager!= null) {
                            transactionManager.Undo();
                        }
                    }
                    else {
                        if(transactionManager!= null) {
                            transactionManager.Rollback();
                        }
                    }
                    throw e;
                }
            }
        }
        [AomXmlAttribute()]
        public bool TrustedOwnershipChecking {
            // Same lookup order as ApplyAccessTimes: a stored value, else the
            // "AM.File.TrustedOwnershipChecking" schema default, else an ApplicationException.
            get {
                object value;
                if(m_attributes.TryGetValue(TrustedOwnershipCheckingSchemaName, out value)) {
                    return System.Convert.ToBoolean(value);
                }
                AomAttribute schemaAttribute;
                if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.File.TrustedOwnershipChecking", out schemaAttribute)) {
                    return System.Convert.ToBoolean(schemaAttribute.Default);
                }
                else {
throw new System.ApplicationException("ERROR: The attribute 'AM.File.TrustedOwnershipChecking' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
            }
            set {
                object oldValue;
                bool oldIsDefault = false;
                // The old value comes from m_attributes or, when unset, from the schema default,
                // which also sets oldIsDefault.
                if(!m_attributes.TryGetValue(TrustedOwnershipCheckingSchemaName, out oldValue)) {
                    AomAttribute schemaAttribute;
                        if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.File.TrustedOwnershipChecking", out schemaAttribute)) {
                            oldValue = System.Convert.ToBoolean(schemaAttribute.Default);
                            oldIsDefault = true;
                    }
                }
                PropertyArgs args = new PropertyArgs(this, TrustedOwnershipCheckingSchemaName, true, value, oldValue, oldIsDefault);
                OnChanging(this, args);
                m_attributes[TrustedOwnershipCheckingSchemaName] = value;
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if(transactionManager!= null) {
                        transactionManager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.Changed;
                    OnChanged(this, args);
                    OnPropertyChanged(TrustedOwnershipCheckingSchemaName);
                    if(transactionManager!=null) {
                        transactionManager.Commit();
                    }
                }
                catch (System.Exception e) {
                    if(e is AomBusinessRuleViolationException) {
                        if(transactionManager!= null) {
                            transactionManager.Undo();
                        }
                    }
                    else {
                        if(transactionManager!= null) {
                            transactionManager.Rollback();
                        }
                    }
                    throw e;
                }
            }
        }
        [AomXmlAttribute()]
        public int ApplicationLimit {
            // Stored and default values both go through Convert.ToInt32, so a default held as the
            // string "5" reads as 5, and a value outside the Int32 range throws OverflowException.
            get {
                object value;
                if(m_attributes.TryGetValue(ApplicationLimitSchemaName, out value)) {
                    return System.Convert.ToInt32(value);
                }
                AomAttribute schemaAttribute;
                if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.File.ApplicationLimit", out schemaAttribute)) {
                    return System.Convert.ToInt32(schemaAttribute.Default);
                }
                else {
throw new System.ApplicationException("ERROR: The attribute 'AM.File.ApplicationLimit' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
            }
            set {
                object oldValue;
                bool oldIsDefault = false;
                if(!m_attributes.TryGetValue(ApplicationLimitSchemaName, out oldValue)) {
                    AomAttribute schemaAttribute;
                        if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.File.ApplicationLimit", out schemaAttribute)) {
                            oldValue = System.Convert.ToInt32(schemaAttribute.Default);
                            oldIsDefault = true;
                    }
                }
                PropertyArgs args = new PropertyArgs(this, ApplicationLimitSchemaName, true, value, oldValue, oldIsDefault);
                OnChanging(this, args);
                // This setter does no range check; zero or negative limits are stored as given.
                m_attributes[ApplicationLimitSchemaName] = value;
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if(transactionManager!= null) {
                        transactionManager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.Changed;
                    OnChanged(this, args);
                    OnPropertyChanged(ApplicationLimitSchemaName);
                    if(transactionManager!=null) {
                        transactionManager.Commit();
                    }
                }
                catch (System.Exception e) {
                    if(e is AomBusinessRuleViolationException) {
                        if(transactionManager!= null) {
                            transactionManager.Undo();
                        }
                    }
                    else {
                        if(transactionManager!= null) {
                            transactionManager.Rollback();
                        }
                    }
                    throw e;
                }
            }
        }
        [AomXmlObjectAttribute()]
        [System.ComponentModel.Browsable(false)]
        public AccessTimes AccessTimes {
            // If no child is stored, a new AccessTimes is manufactured, stored under
            // AccessTimesSchemaName and subscribed to. The first read therefore adds a child
            // without raising OnChanging or OnChanged.
            get {
                object objectHolder;
                if(m_objects.TryGetValue(AccessTimesSchemaName, out objectHolder)) {
                    return (AccessTimes)objectHolder;
                }
                // See if we should create a new instance
                AccessTimes child = AccessTimes.ManufactureInstance();
                if(child != null) {
                    m_objects[AccessTimesSchemaName] = child;
                    SubscribeToChildObject(AccessTimesSchemaName, child);
                }
                return child;
            }
            set {
                // An object already owned elsewhere is rejected before any state changes or
                // events.
                if(value != null && value.IsOwned) {
                    throw new AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool oldIsDefault = false;
                m_objects.TryGetValue(AccessTimesSchemaName, out oldValue);
                // Here oldIsDefault comes from IsObjectNull for the slot, not from a schema
                // default.
                oldIsDefault = IsObjectNull(AccessTimesSchemaName);
                PropertyArgs args = new PropertyArgs(this, AccessTimesSchemaName, true, value, oldValue, oldIsDefault);
                OnChanging(this, args);
                // Unsubscribing before replacement keeps the subscription paired with whichever
                // child is stored.
                if(oldValue != null) {
                    UnsubscribeFromChildObject(AccessTimesSchemaName);
                }
                m_objects[AccessTimesSchemaName] = value;
                // Assigning null removes the entry instead of storing null, so a later read of
                // AccessTimes manufactures a fresh child.
                if (value == null) {
                    m_objects.Remove(AccessTimesSchemaName);
                }
                if(value != null) {
                    SubscribeToChildObject(AccessTimesSchemaName ,value);
                }
                // Event and transaction handling match the scalar setters: Undo on a business-rule
                // violation, Rollback on any other exception, then rethrow. By this point the new
                // child is already stored and subscribed.
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if(transactionManager!= null) {
                        transactionManager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.Changed;
                    OnChanged(this, args);
                    OnPropertyChanged(AccessTimesSchemaName);
                    if(transactionManager!=null) {
                        transactionManager.Commit();
                    }
                }
                catch (System.Exception e) {
                    if(e is AomBusinessRuleViolationException) {
                        if(transactionManager!= null) {
                            transactionManager.Undo();
                        }
                    }
                    else {
                        if(transactionManager!= null) {
                            transactionManager.Rollback();
                        }
                    }
                    throw e;
                }
            }
        }
        [AomXmlObjectAttribute()]
        [System.ComponentModel.Browsable(false)]
        public FileMetadata Metadata {
            // As with AccessTimes, a first read creates, stores and subscribes a FileMetadata
            // child under MetadataSchemaName.
            get {
                object objectHolder;
                if(m_objects.TryGetValue(MetadataSchemaName, out objectHolder)) {
                    return (FileMetadata)objectHolder;
                }
                // See if we should create a new instance
                FileMetadata child = FileMetadata.ManufactureInstance();
                if(child != null) {
                    m_objects[MetadataSchemaName] = child;
                    SubscribeToChildObject(MetadataSchemaName, child);
                }
                return child;
            }
            set {
                // The ownership check, unsubscribing the old child, removing the entry on null and
                // subscribing the new child follow the same order as the AccessTimes setter.
                if(value != null && value.IsOwned) {
                    throw new AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool oldIsDefault = false;
                m_objects.TryGetValue(MetadataSchemaName, out oldValue);
                oldIsDefault = IsObjectNull(MetadataSchemaName);
                PropertyArgs args = new PropertyArgs(this, MetadataSchemaName, true, value, oldValue, oldIsDefault);
                OnChanging(this, args);
                if(oldValue != null) {
                    UnsubscribeFromChildObject(MetadataSchemaName);
                }
                m_objects[MetadataSchemaName] = value;
                if (value == null) {
                    m_objects.Remove(MetadataSchemaName);
                }
                if(value != null) {
                    SubscribeToChildObject(MetadataSchemaName ,value);
                }
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if(transactionManager!= null) {
                        transactionManager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.Changed;
                    OnChanged(this, args);
                    OnPropertyChanged(MetadataSchemaName);
                    if(transactionManager!=null) {
                        transactionManager.Commit();
                    }
                }
                catch (System.Exception e) {
                    if(e is AomBusinessRuleViolationException) {
                        if(transactionManager!= null) {
                            transactionManager.Undo();
                        }
                    }
                    else {
                        if(transactionManager!= null) {
                            transactionManager.Rollback();
                        }
                    }
                    throw e;
                }
            }
        }

        #endregion Public Properties
        #region Event Triggers

        #endregion Event Triggers
        #region Event Handlers

        #endregion Event Handlers
        #region Event Delegates

        #endregion Event Delegates
        #region Query Method Override
        #endregion Query Method Override
        #region ToString Method Override
        /// <summary>
        /// Returns the Xml property, so printing or logging a File yields its serialized form.
        /// </summary>
        public override string ToString() {
            return Xml;
        }
        #endregion ToString Method Override
    }
}
