/*
 * Defines a serializable AOM business object for one rule item. It holds five scalar attributes
 * (KeyPath and four flags) in the base class's m_attributes map and a RuleItem child in m_objects.
 * Instances come from ManufactureInstance, which can hand creation to a type named through static
 * fields and calls Reset on every instance it returns. Getters fall back to the defaults in
 * AMSchema.Definition.Static when nothing is stored. Setters raise OnChanging, store the value,
 * then raise OnChanged and OnPropertyChanged inside a transaction that is committed, undone or
 * rolled back, and ToString returns the object's XML.
 */
using System;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
namespace Seldavo.AM
{
    #region URMRuleItem

    [Serializable]
    [AomXmlClass(FullyQualifiedName="AM.URMRuleItem")]
    public class URMRuleItem : AomObject
    {
        #region  Constructors

        /// <summary>
        /// Protected, so outside code gets instances from ManufactureInstance, which also resets
        /// them, while subclasses can still chain to it.
        /// </summary>
        protected URMRuleItem() {}

        /// <summary>This function creates typed AOM Business Objects.
        /// <para>
        /// The only reason that this function is not the constructor of this class
        /// is that it possible to swap subclass implementations by reassigning the
        /// constructor function.
        /// </para>
        /// </summary>
        public static URMRuleItem ManufactureInstance()
        {
            URMRuleItem o = null;
            // Creation is redirected only when SubClassAssembly is set and SubClassName is
            // non-empty; the named type is then asked, through reflection with no target and no
            // arguments, to run its own static ManufactureInstance.
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length>0) {
                Type t = SubClassAssembly.GetType(SubClassName);
                // The as cast yields null when the reflected method returns something that is not
                // a URMRuleItem, and the null check below turns that into an
                // AomApplicationException.
                o = t.InvokeMember("ManufactureInstance",System.Reflection.BindingFlags.InvokeMethod,null,null,null) as URMRuleItem;
            } else {
                o = new URMRuleItem();
            }
            if (o == null) {
                throw new AomApplicationException("ERROR: Failed to create an instance of class URMRuleItem");
            }
            // Reset runs on every instance returned, including one built by the redirected
            // factory.
            o.Reset();
            return o;
        }        

        #endregion

        #region  Properties

        [System.ComponentModel.Category("Aom Schema Definition")]
        public override String AomSchemaClassName { get { return "AM.URMRuleItem"; } }

        /// <summary>
        /// The getters below read attribute defaults from the Static part of this same
        /// AMSchema.Definition.
        /// </summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return AMSchema.Definition; } }
            

        /// <summary>
        /// Each schema name is both the key into m_attributes or m_objects and the property name
        /// passed in change events; the full schema key prefixes it with "AM.URMRuleItem.".
        /// </summary>
        public const string KeyPathSchemaName="KeyPath";
        [AomXmlAttribute]
        public string KeyPath
        {
            get
            {                
                object o;
                // if the attribute is null then get the default
                if (m_attributes.TryGetValue(KeyPathSchemaName, out o)){
                    return Convert.ToString(o);
                }
                else
                {
                    AomAttribute att;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMRuleItem.KeyPath", out att)) {
                        return Convert.ToString(att.Default);
                    }
                    else
                    {
                        // Reached only when nothing is stored and the static schema has no
                        // attribute named AM.URMRuleItem.KeyPath.
                        throw new System.ApplicationException("ERROR: The attribute 'AM.URMRuleItem.KeyPath' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }                                
            }
            set
            {
                // Store the by value attribute
                object currentValue, newValue = value;
                bool isDefault = false;
                // currentValue becomes the stored value, or else the schema default with isDefault
                // set to true; if neither exists it stays null and isDefault stays false.
                if (!m_attributes.TryGetValue(KeyPathSchemaName, out currentValue)) {
                    AomAttribute att;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMRuleItem.KeyPath", out att)) {
                        currentValue = Convert.ToString(att.Default);
                        isDefault = true;
                    }
                }

                // Raise the Changed events.
                PropertyArgs pargs = new PropertyArgs(this, KeyPathSchemaName, true, newValue, currentValue, isDefault);
                // OnChanging runs before the value is stored and outside any transaction, so an
                // exception from it leaves m_attributes unchanged and starts no transaction.
                OnChanging(this, pargs);
                // The new value is stored without comparing it to currentValue, so assigning the
                // same value again still raises every event.
                m_attributes[KeyPathSchemaName] = value;
                // Raise the events within a transaction.
                ValroTro.Aom.Transactions.Manager manager = TransactionManager;
                try {
                    // With no TransactionManager the events are still raised, but nothing is
                    // begun, committed or reversed.
                    if (manager != null) {manager.BeginTransaction();}
                    // The same args object was passed to OnChanging; only now is it marked as an
                    // Update, just before OnChanged sees it.
                    pargs.Type = ValroTro.Aom.Events.Action.Update;
                    OnChanged(this, pargs);
                    OnPropertyChanged(KeyPathSchemaName);
                                        
                    if (manager != null) {manager.Commit();}
                } catch (System.Exception ex){
                    // A business-rule violation from a change handler leads to Undo and any other
                    // exception to Rollback; in both cases the exception is rethrown to the caller
                    // of the setter.
                    if (ex is AomBusinessRuleViolationException) {
                        if (manager != null) {manager.Undo();}
                    } else {
                        if (manager != null) {manager.Rollback();}
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// The four flags below repeat KeyPath's storage, default and event pattern, using
        /// Convert.ToBoolean instead of Convert.ToString and storing the value as a boxed bool.
        /// </summary>
        public const string ApplyToOpenSaveSchemaName="ApplyToOpenSave";
        [AomXmlAttribute]
        public bool ApplyToOpenSave
        {
            get
            {                
                object o;
                // if the attribute is null then get the default
                if (m_attributes.TryGetValue(ApplyToOpenSaveSchemaName, out o)){
                    // Convert.ToBoolean accepts a boxed bool as well as text such as "True" or
                    // "false".
                    return Convert.ToBoolean(o);
                }
                else
                {
                    AomAttribute att;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMRuleItem.ApplyToOpenSave", out att)) {
                        return Convert.ToBoolean(att.Default);
                    }
                    else
                    {
                        throw new System.ApplicationException("ERROR: The attribute 'AM.URMRuleItem.ApplyToOpenSave' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }                                
            }
            set
            {
                // Store the by value attribute
                object currentValue, newValue = value;
                bool isDefault = false;
                if (!m_attributes.TryGetValue(ApplyToOpenSaveSchemaName, out currentValue)) {
                    AomAttribute att;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMRuleItem.ApplyToOpenSave", out att)) {
                        // The default is converted before it is passed as the old value, so change
                        // handlers receive a bool whether it came from storage or from the schema.
                        currentValue = Convert.ToBoolean(att.Default);
                        isDefault = true;
                    }
                }

                // Raise the Changed events.
                PropertyArgs pargs = new PropertyArgs(this, ApplyToOpenSaveSchemaName, true, newValue, currentValue, isDefault);
                OnChanging(this, pargs);
                m_attributes[ApplyToOpenSaveSchemaName] = value;
                // Raise the events within a transaction.
                ValroTro.Aom.Transactions.Manager manager = TransactionManager;
                try {
                    if (manager != null) {manager.BeginTransaction();}
                    pargs.Type = ValroTro.Aom.Events.Action.Update;
                    OnChanged(this, pargs);
                    OnPropertyChanged(ApplyToOpenSaveSchemaName);
                                        
                    if (manager != null) {manager.Commit();}
                } catch (System.Exception ex){
                    if (ex is AomBusinessRuleViolationException) {
                        if (manager != null) {manager.Undo();}
                    } else {
                        if (manager != null) {manager.Rollback();}
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Same pattern as ApplyToOpenSave; only the schema name and the schema key
        /// AM.URMRuleItem.ApplyToChildProcesses differ.
        /// </summary>
        public const string ApplyToChildProcessesSchemaName="ApplyToChildProcesses";
        [AomXmlAttribute]
        public bool ApplyToChildProcesses
        {
            get
            {                
                object o;
                // if the attribute is null then get the default
                if (m_attributes.TryGetValue(ApplyToChildProcessesSchemaName, out o)){
                    return Convert.ToBoolean(o);
                }
                else
                {
                    AomAttribute att;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMRuleItem.ApplyToChildProcesses", out att)) {
                        return Convert.ToBoolean(att.Default);
                    }
                    else
                    {
                        throw new System.ApplicationException("ERROR: The attribute 'AM.URMRuleItem.ApplyToChildProcesses' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }                                
            }
            set
            {
                // Store the by value attribute
                object currentValue, newValue = value;
                bool isDefault = false;
                if (!m_attributes.TryGetValue(ApplyToChildProcessesSchemaName, out currentValue)) {
                    AomAttribute att;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMRuleItem.ApplyToChildProcesses", out att)) {
                        currentValue = Convert.ToBoolean(att.Default);
                        isDefault = true;
                    }
                }

                // Raise the Changed events.
                PropertyArgs pargs = new PropertyArgs(this, ApplyToChildProcessesSchemaName, true, newValue, currentValue, isDefault);
                OnChanging(this, pargs);
                m_attributes[ApplyToChildProcessesSchemaName] = value;
                // Raise the events within a transaction.
                ValroTro.Aom.Transactions.Manager manager = TransactionManager;
                try {
                    if (manager != null) {manager.BeginTransaction();}
                    pargs.Type = ValroTro.Aom.Events.Action.Update;
                    OnChanged(this, pargs);
                    OnPropertyChanged(ApplyToChildProcessesSchemaName);
                                        
                    if (manager != null) {manager.Commit();}
                } catch (System.Exception ex){
                    if (ex is AomBusinessRuleViolationException) {
                        if (manager != null) {manager.Undo();}
                    } else {
                        if (manager != null) {manager.Rollback();}
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Same pattern as ApplyToOpenSave, keyed by ChangeOwnershipToAdmin in storage and by
        /// AM.URMRuleItem.ChangeOwnershipToAdmin in the schema.
        /// </summary>
        public const string ChangeOwnershipToAdminSchemaName="ChangeOwnershipToAdmin";
        [AomXmlAttribute]
        public bool ChangeOwnershipToAdmin
        {
            get
            {                
                object o;
                // if the attribute is null then get the default
                if (m_attributes.TryGetValue(ChangeOwnershipToAdminSchemaName, out o)){
                    return Convert.ToBoolean(o);
                }
                else
                {
                    AomAttribute att;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMRuleItem.ChangeOwnershipToAdmin", out att)) {
                        return Convert.ToBoolean(att.Default);
                    }
                    else
                    {
                        throw new System.ApplicationException("ERROR: The attribute 'AM.URMRuleItem.ChangeOwnershipToAdmin' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }                                
            }
            set
            {
                // Store the by value attribute
                object currentValue, newValue = value;
                bool isDefault = false;
                if (!m_attributes.TryGetValue(ChangeOwnershipToAdminSchemaName, out currentValue)) {
                    AomAttribute att;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMRuleItem.ChangeOwnershipToAdmin", out att)) {
                        currentValue = Convert.ToBoolean(att.Default);
                        isDefault = true;
                    }
                }

                // Raise the Changed events.
                PropertyArgs pargs = new PropertyArgs(this, ChangeOwnershipToAdminSchemaName, true, newValue, currentValue, isDefault);
                OnChanging(this, pargs);
                m_attributes[ChangeOwnershipToAdminSchemaName] = value;
                // Raise the events within a transaction.
                ValroTro.Aom.Transactions.Manager manager = TransactionManager;
                try {
                    if (manager != null) {manager.BeginTransaction();}
                    pargs.Type = ValroTro.Aom.Events.Action.Update;
                    OnChanged(this, pargs);
                    OnPropertyChanged(ChangeOwnershipToAdminSchemaName);
                                        
                    if (manager != null) {manager.Commit();}
                } catch (System.Exception ex){
                    if (ex is AomBusinessRuleViolationException) {
                        if (manager != null) {manager.Undo();}
                    } else {
                        if (manager != null) {manager.Rollback();}
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Same pattern as ApplyToOpenSave, keyed by MakeAccessible in storage and by
        /// AM.URMRuleItem.MakeAccessible in the schema.
        /// </summary>
        public const string MakeAccessibleSchemaName="MakeAccessible";
        [AomXmlAttribute]
        public bool MakeAccessible
        {
            get
            {                
                object o;
                // if the attribute is null then get the default
                if (m_attributes.TryGetValue(MakeAccessibleSchemaName, out o)){
                    return Convert.ToBoolean(o);
                }
                else
                {
                    AomAttribute att;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMRuleItem.MakeAccessible", out att)) {
                        return Convert.ToBoolean(att.Default);
                    }
                    else
                    {
                        throw new System.ApplicationException("ERROR: The attribute 'AM.URMRuleItem.MakeAccessible' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }                                
            }
            set
            {
                // Store the by value attribute
                object currentValue, newValue = value;
                bool isDefault = false;
                if (!m_attributes.TryGetValue(MakeAccessibleSchemaName, out currentValue)) {
                    AomAttribute att;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMRuleItem.MakeAccessible", out att)) {
                        currentValue = Convert.ToBoolean(att.Default);
                        isDefault = true;
                    }
                }

                // Raise the Changed events.
                PropertyArgs pargs = new PropertyArgs(this, MakeAccessibleSchemaName, true, newValue, currentValue, isDefault);
                OnChanging(this, pargs);
                m_attributes[MakeAccessibleSchemaName] = value;
                // Raise the events within a transaction.
                ValroTro.Aom.Transactions.Manager manager = TransactionManager;
                try {
                    if (manager != null) {manager.BeginTransaction();}
                    pargs.Type = ValroTro.Aom.Events.Action.Update;
                    OnChanged(this, pargs);
                    OnPropertyChanged(MakeAccessibleSchemaName);
                                        
                    if (manager != null) {manager.Commit();}
                } catch (System.Exception ex){
                    if (ex is AomBusinessRuleViolationException) {
                        if (manager != null) {manager.Undo();}
                    } else {
                        if (manager != null) {manager.Rollback();}
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Application is a child object rather than a scalar attribute, so it lives in m_objects
        /// and has no schema default.
        /// </summary>
        public const string ApplicationSchemaName="Application";

        [AomXmlObject]
        [System.ComponentModel.Browsable(false)]
        public RuleItem Application
        {
            get
            {
                // Return the object if is not null or manufacture a new instance if null.
                object o;
                // A missing child is not returned as null: the first read manufactures a RuleItem,
                // stores it and subscribes to its events, so merely reading the property adds a
                // child to this object.
                if (m_objects.TryGetValue(ApplicationSchemaName, out o)){
                    return (RuleItem)o;
                } else {
                    RuleItem n = RuleItem.ManufactureInstance();
                    // If the factory yields null, nothing is stored or subscribed and null is
                    // returned.
                    if (n != null) {
                        m_objects[ApplicationSchemaName]=n;
                        SubscribeToChildObject(ApplicationSchemaName,n);
                    }
                    return n;
                }
            }
                        
            set
            {
                // Check to see if the object is already owned.
                if ((value != null) && value.IsOwned) {
                    // A value already owned by another parent is rejected before any event fires
                    // or any state changes.
                    throw new AomObjectAlreadyOwnedException();
                }
                                
                // First unsubscribe events from the old baby, then subscribe to the new baby.
                object currentValue;
                bool isDefault = false;
                m_objects.TryGetValue(ApplicationSchemaName, out currentValue);
                // For an object property isDefault comes from IsObjectNull instead of a schema
                // default, and currentValue is null when no child is stored.
                isDefault=IsObjectNull(ApplicationSchemaName);

                PropertyArgs pargs = new PropertyArgs(this, ApplicationSchemaName, true, value, currentValue, isDefault);
                OnChanging(this, pargs);
                // The old child is unsubscribed before it is replaced, so its later events no
                // longer reach this object.
                if (currentValue != null) {
                    UnsubscribeFromChildObject(ApplicationSchemaName);
                }
                m_objects[ApplicationSchemaName] = value;
                // Assigning null removes the key instead of keeping a null entry, so the next read
                // manufactures a fresh child; for example, setting Application to null and then
                // reading Application returns a new RuleItem, not null.
                if (value == null) {m_objects.Remove(ApplicationSchemaName);}
                if (value != null) {
                    SubscribeToChildObject(ApplicationSchemaName, value);
                }
                
                // Raise the events within a transaction.
                ValroTro.Aom.Transactions.Manager manager = TransactionManager;
                // Events are raised in a transaction exactly as in the scalar setters, after the
                // child has already been swapped.
                try {
                    if (manager != null) {manager.BeginTransaction();}
                    pargs.Type = ValroTro.Aom.Events.Action.Update;
                    OnChanged(this, pargs);
                    OnPropertyChanged(ApplicationSchemaName);
                                        
                    if (manager != null) {manager.Commit();}
                }
                catch (System.Exception ex) {
                    if (ex is AomBusinessRuleViolationException) { 
                        if (manager != null) {manager.Undo();}
                    } else {
                        if (manager != null) {manager.Rollback();}
                    }
                    throw ex;
                }
            }
        }
            

        #endregion

        #region  Public Methods
       
        /// <Summary> This method generates the xml. </Summary>
        public override String ToString()
        {
            // ToString returns the XML built by the base class, so formatting or logging the
            // object emits its XML.
            return base.Xml;
        }            
            
        #endregion

        #region  Statics

        /// <summary>
        /// Setting both SubClassAssembly and SubClassName makes ManufactureInstance, and with it
        /// URMRuleItemDictionary when it manufactures elements, produce the named type instead.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        public static string SubClassName;
        /// <summary>
        /// A static copy of the AomSchemaClassName string, readable without an instance.
        /// </summary>
        public static string AomStaticSchemaClassName="AM.URMRuleItem";

        #endregion

    }
    #endregion
}
