/*
 * Defines a schema-backed rule item that keeps its scalar settings in the inherited m_attributes
 * store and its one child object in m_objects. Instances come from ManufactureInstance, which can
 * redirect construction to a subclass found by reflection and calls Reset on whatever it returns.
 * Each scalar getter uses the stored value first, then the default declared for that attribute in
 * the static AM schema, and throws if the schema has no entry. Each setter raises a changing
 * notification and stores the value. It then raises the changed and property-changed notifications
 * inside a transaction when a transaction manager is present, reverting and rethrowing on failure.
 * The Application child is created on first read and registered through SubscribeToChildObject
 * whenever it is stored.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;

using ValroTro.Aom.Serialization.Attributes;
using Eltator.AM;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Transactions;

namespace Eltator.AM
{
    /// <summary>
    /// Serialized under the schema name AM.URMRuleItem; the same literal is returned by
    /// AomStaticSchemaClassName and AomSchemaClassName, so the three must change together.
    /// </summary>
    [Serializable]
    [AomXmlClassAttribute (FullyQualifiedName="AM.URMRuleItem")]
    public class URMRuleItem : 
        AomObject
    {
        public static string AomStaticSchemaClassName = @"AM.URMRuleItem";
        /// <summary>
        /// Static, so a value set here affects every later ManufactureInstance call. When this and
        /// a non-empty SubClassName are both set, the factory builds the named type instead of this
        /// class. The named type must then expose a static ManufactureInstance that takes no
        /// arguments.
        /// </summary>
        public static Assembly SubClassAssembly;
        public static string SubClassName;
        /// <summary>
        /// Protected so outside code goes through ManufactureInstance, which also runs Reset before
        /// handing the object out.
        /// </summary>
        protected URMRuleItem() 
        {
        }
        
        /// <summary>
        /// With both subclass fields set, the type named by SubClassName is looked up in
        /// SubClassAssembly and its static ManufactureInstance is invoked with no arguments. A
        /// result that is not a URMRuleItem becomes null through the as cast and leads to the
        /// AomApplicationException below; without the fields, a plain URMRuleItem is built.
        /// </summary>
        public static URMRuleItem ManufactureInstance() 
        {
            URMRuleItem newinst = null;
            if ((SubClassAssembly != null) && (SubClassName != null) &&(SubClassName.Length > 0))
            {
                Type type = SubClassAssembly.GetType(SubClassName);
                newinst = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod,null,null,null) as URMRuleItem;
                if (newinst == null) {
                }
            }
            else 
            {
                newinst = new URMRuleItem();
            }
            if (newinst == null) {
                throw new AomApplicationException("ERROR: Failed to create an instance of class URMRuleItem");
            }
            // Reset runs on every returned instance, including one that a subclass factory already
            // set up.
            newinst.Reset();
            return newinst;
        }

        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName 
        {
            get
            {
              // Same literal as AomStaticSchemaClassName; being an override, it lets code holding
              // a base-typed reference read the schema name of the actual object.
              return "AM.URMRuleItem";
            }
        }

        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
           get
           {
              // Every class in these files returns Eltator.AMSchema.Definition; its
              // Static.Attributes table supplies the defaults that the property getters fall back
              // to.
              return Eltator.AMSchema.Definition;
           }
        }


        #region AomXmlAttribute KeyPath Implementation
        /// <summary>
        /// Key used both in m_attributes and in change notifications, while schema lookups use the
        /// qualified form AM.URMRuleItem.KeyPath.
        /// </summary>
        public const string KeyPathSchemaName = "KeyPath";
        [AomXmlAttribute()]
        public string KeyPath
        {
            // Lookup order is stored value, then schema default, else ApplicationException. An
            // unset KeyPath therefore reports the schema default, and Convert.ToString turns a
            // stored null into an empty string.
            get
            {
                 object value;
                 if (m_attributes.TryGetValue("KeyPath", out value))
                 {
                     return Convert.ToString(value);
                 }
                 AomAttribute aomAttribute;
                 if (Eltator.AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.URMRuleItem.KeyPath", out aomAttribute))
                 {
                     return Convert.ToString(aomAttribute.Default);
                 } 
                 throw new System.ApplicationException("ERROR: The attribute 'AM.URMRuleItem.KeyPath' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                // The old value is captured before storing so listeners receive both values. With
                // nothing stored yet, the schema default is reported as the old value with
                // isDefaultOldValue true. If the schema also lacks the entry, the old value stays
                // null and the flag stays false.
                object oldValue;
                bool isDefaultOldValue = false;
                if (!(m_attributes.TryGetValue(KeyPathSchemaName, out oldValue)))
                {
                    AomAttribute aomAttribute;
                    if ((Eltator.AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.URMRuleItem.KeyPath", out aomAttribute)))
                    {
                          oldValue = Convert.ToString(aomAttribute.Default);
                          isDefaultOldValue = true;
                    }
                };
                PropertyArgs eventArgs = new PropertyArgs(this, KeyPathSchemaName, true, value, oldValue, isDefaultOldValue);
                // OnChanging runs before the store, so if it throws, the attribute keeps its
                // previous contents and no transaction is started.
                OnChanging(this, eventArgs);
                // The value is written before the transaction begins; only the changed
                // notifications and the commit run inside it.
                m_attributes[KeyPathSchemaName] = value;
                Manager localTransactionManager = TransactionManager;
                try
                {
                    if (localTransactionManager != null)
                    {
                        localTransactionManager.BeginTransaction();
                    }
                    // Every assignment is reported with Action.add, whether or not a value was
                    // already stored.
                    eventArgs.Type = ValroTro.Aom.Events.Action.add;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(KeyPathSchemaName);
                    if (localTransactionManager != null)
                    {
                        localTransactionManager.Commit();
                    }
                }
                catch(Exception exception)
                {
                     // A business-rule violation leads to Undo and any other exception to
                     // Rollback; either way the exception goes back to the setter's caller. With
                     // no transaction manager, nothing is reverted here.
                     if (exception is AomBusinessRuleViolationException)
                     {
                        if (localTransactionManager != null) 
                        {
                        localTransactionManager.Undo();
                        }
                     }
                     else if (localTransactionManager != null)
                     {
                        localTransactionManager.Rollback();
                     }
                     throw exception;
                }
            }
        }  
        #endregion AomXmlAttribute KeyPath Implementation
        #region AomXmlAttribute ApplyToOpenSave Implementation
        /// <summary>
        /// ApplyToOpenSave follows the KeyPath pattern step for step, except that values and
        /// defaults pass through Convert.ToBoolean.
        /// </summary>
        public const string ApplyToOpenSaveSchemaName = "ApplyToOpenSave";
        [AomXmlAttribute()]
        public bool ApplyToOpenSave
        {
            get
            {
                 object value;
                 if (m_attributes.TryGetValue(ApplyToOpenSaveSchemaName, out value))
                 {
                     // Convert.ToBoolean accepts a stored bool or a convertible value such as the
                     // string "True"; a value it cannot convert makes the getter throw
                     // FormatException or InvalidCastException.
                     return Convert.ToBoolean(value);
                 }
                 AomAttribute aomAttribute;
                 if (Eltator.AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.URMRuleItem.ApplyToOpenSave", out aomAttribute))
                 {
                     return Convert.ToBoolean(aomAttribute.Default);
                 } 
                 throw new System.ApplicationException("ERROR: The attribute 'AM.URMRuleItem.ApplyToOpenSave' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool isDefaultOldValue = false;
                if (!(m_attributes.TryGetValue(ApplyToOpenSaveSchemaName, out oldValue)))
                {
                    AomAttribute aomAttribute;
                    if ((Eltator.AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.URMRuleItem.ApplyToOpenSave", out aomAttribute)))
                    {
                          // The default is converted to bool here as well, so listeners receive a
                          // bool old value whatever form the schema default takes.
                          oldValue = Convert.ToBoolean(aomAttribute.Default);
                          isDefaultOldValue = true;
                    }
                };
                PropertyArgs eventArgs = new PropertyArgs(this, ApplyToOpenSaveSchemaName, true, value, oldValue, isDefaultOldValue);
                OnChanging(this, eventArgs);
                m_attributes[ApplyToOpenSaveSchemaName] = value;
                Manager localTransactionManager = TransactionManager;
                try
                {
                    if (localTransactionManager != null)
                    {
                        localTransactionManager.BeginTransaction();
                    }
                    eventArgs.Type = ValroTro.Aom.Events.Action.add;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(ApplyToOpenSaveSchemaName);
                    if (localTransactionManager != null)
                    {
                        localTransactionManager.Commit();
                    }
                }
                catch(Exception exception)
                {
                     if (exception is AomBusinessRuleViolationException)
                     {
                        if (localTransactionManager != null) 
                        {
                        localTransactionManager.Undo();
                        }
                     }
                     else if (localTransactionManager != null)
                     {
                        localTransactionManager.Rollback();
                     }
                     throw exception;
                }
            }
        }  
        #endregion AomXmlAttribute ApplyToOpenSave Implementation
        #region AomXmlAttribute ApplyToChildProcesses Implementation
        /// <summary>
        /// Same stored-then-default-then-throw reading and the same notify-and-transaction writing
        /// as ApplyToOpenSave.
        /// </summary>
        public const string ApplyToChildProcessesSchemaName = "ApplyToChildProcesses";
        [AomXmlAttribute()]
        public bool ApplyToChildProcesses
        {
            get
            {
                 object value;
                 if (m_attributes.TryGetValue(ApplyToChildProcessesSchemaName, out value))
                 {
                     return Convert.ToBoolean(value);
                 }
                 AomAttribute aomAttribute;
                 if (Eltator.AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.URMRuleItem.ApplyToChildProcesses", out aomAttribute))
                 {
                     return Convert.ToBoolean(aomAttribute.Default);
                 } 
                 throw new System.ApplicationException("ERROR: The attribute 'AM.URMRuleItem.ApplyToChildProcesses' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool isDefaultOldValue = false;
                if (!(m_attributes.TryGetValue(ApplyToChildProcessesSchemaName, out oldValue)))
                {
                    AomAttribute aomAttribute;
                    if ((Eltator.AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.URMRuleItem.ApplyToChildProcesses", out aomAttribute)))
                    {
                          oldValue = Convert.ToBoolean(aomAttribute.Default);
                          isDefaultOldValue = true;
                    }
                };
                PropertyArgs eventArgs = new PropertyArgs(this, ApplyToChildProcessesSchemaName, true, value, oldValue, isDefaultOldValue);
                OnChanging(this, eventArgs);
                m_attributes[ApplyToChildProcessesSchemaName] = value;
                Manager localTransactionManager = TransactionManager;
                try
                {
                    if (localTransactionManager != null)
                    {
                        localTransactionManager.BeginTransaction();
                    }
                    eventArgs.Type = ValroTro.Aom.Events.Action.add;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(ApplyToChildProcessesSchemaName);
                    if (localTransactionManager != null)
                    {
                        localTransactionManager.Commit();
                    }
                }
                catch(Exception exception)
                {
                     if (exception is AomBusinessRuleViolationException)
                     {
                        if (localTransactionManager != null) 
                        {
                        localTransactionManager.Undo();
                        }
                     }
                     else if (localTransactionManager != null)
                     {
                        localTransactionManager.Rollback();
                     }
                     throw exception;
                }
            }
        }  
        #endregion AomXmlAttribute ApplyToChildProcesses Implementation
        #region AomXmlAttribute ChangeOwnershipToAdmin Implementation
        /// <summary>
        /// Same stored-then-default-then-throw reading and the same notify-and-transaction writing
        /// as ApplyToOpenSave.
        /// </summary>
        public const string ChangeOwnershipToAdminSchemaName = "ChangeOwnershipToAdmin";
        [AomXmlAttribute()]
        public bool ChangeOwnershipToAdmin
        {
            get
            {
                 object value;
                 if (m_attributes.TryGetValue(ChangeOwnershipToAdminSchemaName, out value))
                 {
                     return Convert.ToBoolean(value);
                 }
                 AomAttribute aomAttribute;
                 if (Eltator.AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.URMRuleItem.ChangeOwnershipToAdmin", out aomAttribute))
                 {
                     return Convert.ToBoolean(aomAttribute.Default);
                 } 
                 throw new System.ApplicationException("ERROR: The attribute 'AM.URMRuleItem.ChangeOwnershipToAdmin' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool isDefaultOldValue = false;
                if (!(m_attributes.TryGetValue(ChangeOwnershipToAdminSchemaName, out oldValue)))
                {
                    AomAttribute aomAttribute;
                    if ((Eltator.AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.URMRuleItem.ChangeOwnershipToAdmin", out aomAttribute)))
                    {
                          oldValue = Convert.ToBoolean(aomAttribute.Default);
                          isDefaultOldValue = true;
                    }
                };
                PropertyArgs eventArgs = new PropertyArgs(this, ChangeOwnershipToAdminSchemaName, true, value, oldValue, isDefaultOldValue);
                OnChanging(this, eventArgs);
                m_attributes[ChangeOwnershipToAdminSchemaName] = value;
                Manager localTransactionManager = TransactionManager;
                try
                {
                    if (localTransactionManager != null)
                    {
                        localTransactionManager.BeginTransaction();
                    }
                    eventArgs.Type = ValroTro.Aom.Events.Action.add;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(ChangeOwnershipToAdminSchemaName);
                    if (localTransactionManager != null)
                    {
                        localTransactionManager.Commit();
                    }
                }
                catch(Exception exception)
                {
                     if (exception is AomBusinessRuleViolationException)
                     {
                        if (localTransactionManager != null) 
                        {
                        localTransactionManager.Undo();
                        }
                     }
                     else if (localTransactionManager != null)
                     {
                        localTransactionManager.Rollback();
                     }
                     throw exception;
                }
            }
        }  
        #endregion AomXmlAttribute ChangeOwnershipToAdmin Implementation
        #region AomXmlObject Application Implementation
        /// <summary>
        /// Key of the Application child in m_objects and in change notifications.
        /// </summary>
        public const string ApplicationSchemaName = "Application";
        [AomXmlObject ()]
        [Browsable(false)]
        public RuleItem Application 
        {
            // Unlike the scalar getters, this never falls back to a schema default. The first read
            // manufactures a RuleItem, stores it and subscribes to it, so reading has a side
            // effect and later reads return that same instance.
            get
            {
                object value;
                if (m_objects.TryGetValue(ApplicationSchemaName, out value))
                {
                    return (RuleItem) value;
                }
                RuleItem ret;
                ret = RuleItem.ManufactureInstance();
                if (ret != null)
                {
                    m_objects[ApplicationSchemaName] = ret;
                    SubscribeToChildObject(ApplicationSchemaName, ret);
                }
                return ret;
            }
            set
            {
                // An object already owned elsewhere is rejected before any notification is raised;
                // null is accepted and clears the slot.
                if ((value != null) && (value.IsOwned))
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool isDefaultOldValue = false;
                m_objects.TryGetValue(ApplicationSchemaName, out oldValue);
                // isDefaultOldValue comes from IsObjectNull rather than from whether the lookup
                // found an entry.
                isDefaultOldValue = IsObjectNull(ApplicationSchemaName);
                PropertyArgs eventArgs = new PropertyArgs(this, ApplicationSchemaName, true, value, oldValue, isDefaultOldValue);
                OnChanging(this, eventArgs);
                if (oldValue != null)
                {
                    // The old child is unsubscribed before the replacement is stored, so it is no
                    // longer registered under this name.
                    UnsubscribeFromChildObject(ApplicationSchemaName);
                }
                m_objects[ApplicationSchemaName] = value;
                if (value == null)
                {
                  // Storing null and then removing the key leaves no entry, so the next read of
                  // Application manufactures a fresh RuleItem instead of returning null.
                  m_objects.Remove(ApplicationSchemaName) ;
                }
                if (value != null)
                {
                    SubscribeToChildObject(ApplicationSchemaName, value);
                }
                Manager localTransactionManager = TransactionManager;
                try
                {
                    if (localTransactionManager != null)
                    {
                        localTransactionManager.BeginTransaction();
                    }
                    // As with the scalar attributes, the child assignment is reported as
                    // Action.add and wrapped in a transaction when a manager exists.
                    eventArgs.Type = ValroTro.Aom.Events.Action.add;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(ApplicationSchemaName);
                    if (localTransactionManager != null)
                    {
                        localTransactionManager.Commit();
                    }
                }
                catch(Exception exception)
                {
                     if (exception is AomBusinessRuleViolationException)
                     {
                        if (localTransactionManager != null) 
                        {
                        localTransactionManager.Undo();
                        }
                     }
                     else if (localTransactionManager != null)
                     {
                        localTransactionManager.Rollback();
                     }
                     throw exception;
                }
            }
        }  
        #endregion #region AomXmlObject Application Implementation


        /// <summary>
        /// Returns the Xml form, so logging or displaying an item shows its full serialized
        /// content.
        /// </summary>
        public override string ToString()
        {
            return Xml;
        }
    }
}
