/*
 * Holds one audit event definition as an object driven by a schema, with its values kept in the
 * base class's keyed stores: scalars in m_attributes, Severity in m_enums and the Parameters child
 * in m_objects. Each getter reads the stored value. When nothing was set, it falls back to the
 * default in CommonAuditingSchema.Definition.Static, and it throws if the schema lacks the entry.
 * Each setter captures the old value, raises OnChanging, stores the new value, then raises
 * OnChanged and OnPropertyChanged inside a TransactionManager transaction when one exists.
 * Instances come from ManufactureInstance, which can hand construction to a subclass and calls
 * Reset before returning.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using Common.Auditing.Schema;

namespace Common.Auditing
{
    ///<summary>
    ///generated code for Aom class
    ///</summary>
    [AomXmlClass (FullyQualifiedName = "Common.Auditing.EventDefinition")]
    [Serializable]
    public class EventDefinition : AomObject
    {
        /// <summary>
        /// When SubClassAssembly is set and SubClassName is non-empty, ManufactureInstance builds
        /// that type instead of EventDefinition. Both fields are static, so the choice applies to
        /// every later call in the process, including the elements EventDefinitionDictionary
        /// creates through ManufactureElementInstance.
        /// </summary>
        public static Assembly SubClassAssembly;     
        public static String SubClassName;

        /// <summary>
        /// Returned by AomSchemaClassName. Its text matches the FullyQualifiedName on the class
        /// attribute and the prefix of every static schema lookup key below.
        /// </summary>
        public static string AomStaticSchemaClassName = "Common.Auditing.EventDefinition";
        /// <summary>
        /// These names are the keys under which values sit in the base class's dictionaries, and
        /// the names passed in PropertyArgs and OnPropertyChanged. The static schema lookups use
        /// the same names prefixed by the class name, and EventDefinitionDictionary registers
        /// EventIDSchemaName as its key property.
        /// </summary>
        public const string SymbolicNameSchemaName = "SymbolicName";
        public const string EventIDSchemaName = "EventID";
        public const string HighVolumeSchemaName = "HighVolume";
        public const string SeveritySchemaName = "Severity";
        public const string ParametersSchemaName = "Parameters";


        /// <summary>
        /// The constructor is protected, so outside code creates instances through
        /// ManufactureInstance, which also runs Reset.
        /// </summary>
        protected EventDefinition()
        {
        }

        public static EventDefinition ManufactureInstance()
        {           
            EventDefinition result = null;
            
            // All three checks must pass to use the subclass; a null or empty name falls back to a
            // plain EventDefinition.
            if (SubClassAssembly != null && SubClassName != null  && SubClassName.Length > 0)
            {   
                Type t = SubClassAssembly.GetType(SubClassName);
                // Invokes the subclass's own ManufactureInstance with no target object and no
                // arguments, so it has to be a static parameterless method. The as cast turns a
                // result of any other type into null, which the check below reports as a failed
                // creation.
                result = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as EventDefinition;
            }
            else
            {
                result = new EventDefinition();
            }   
            if (result == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class EventDefinition");
            }            
            // Reset runs on both paths, so callers receive a reset instance whichever factory
            // built it.
            result.Reset();           
            return result;    
        }


        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get { return AomStaticSchemaClassName; }            
        }
        
        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            // Returns the shared schema whose Static section supplies the defaults every getter
            // below falls back to.
            get { return CommonAuditingSchema.Definition; }
        }
        
        /// <summary>
        /// Property Reference to AomSchema object
        /// </summary>      
        [AomXmlAttribute]
        public string SymbolicName
        {   
            //Get the string representation by finding the value for the key stored.
            get
            {
                object value;
                // A stored value wins; otherwise the schema default is converted, so an unset
                // property reads the same as one explicitly set to that default.
                if (m_attributes.TryGetValue(SymbolicNameSchemaName, out value))
                {
                    return System.Convert.ToString(value);
                }
                else
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute staticAttr;
                    if (CommonAuditingSchema.Definition.Static.Attributes.TryGetValue("Common.Auditing.EventDefinition.SymbolicName", out staticAttr))
                    {
                        return System.Convert.ToString(staticAttr.Default);
                    }
                    else
                    {
                        // Reached only when the value was never set and the schema has no entry
                        // for it, so a missing schema entry surfaces on the first read of an unset
                        // property, not at construction.
                        throw new ApplicationException("ERROR: The attribute 'Common.Auditing.EventDefinition.SymbolicName' is not defined in the static schema Common.Auditing.Schema.CommonAuditingSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            
            //Set the string representation by converting to the underlying value. 
            set
            {
                object oldValue;
                bool usingDefault = false;
                // If nothing is stored and the schema has no entry either, oldValue stays null and
                // usingDefault stays false; the setter carries on instead of throwing as the
                // getter does.
                if (!m_attributes.TryGetValue(SymbolicNameSchemaName, out oldValue))
                {
                    //Attribute wasn't explicitly set. The old value must therefore be the default.
                    //Find the static object so we can get the default.
                    ValroTro.Aom.Schema.Structures.AomAttribute staticAttr;
                    if (CommonAuditingSchema.Definition.Static.Attributes.TryGetValue("Common.Auditing.EventDefinition.SymbolicName", out staticAttr))
                    {
                        oldValue = System.Convert.ToString(staticAttr.Default);
                        usingDefault = true;
                    }
                }
                PropertyArgs e = new PropertyArgs (this, SymbolicNameSchemaName, true, value, oldValue, usingDefault);
                // OnChanging runs before the store, so an exception thrown from it leaves
                // m_attributes unchanged and no transaction is started.
                OnChanging(this, e);
                // The write sits outside the try block; only the Undo or Rollback calls in the
                // catch block respond when OnChanged or OnPropertyChanged fails afterwards.
                m_attributes[SymbolicNameSchemaName] = value;
                Manager tm = TransactionManager;
                try
                {
                    // With no TransactionManager the events still fire, but on failure the catch
                    // block only rethrows and nothing is committed or reverted.
                    if (tm!=null)
                    {
                        tm.BeginTransaction();
                    }
                    // The same PropertyArgs object given to OnChanging is reused, with its Type
                    // set to Update, for the notifications after the change.
                    e.Type = ValroTro.Aom.Events.Action.Update;
                    OnChanged(this, e);
                    OnPropertyChanged(SymbolicNameSchemaName);
                    if (tm!=null)
                    {
                        tm.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // Business-rule violations call Undo and every other exception calls Rollback;
                    // in both cases the exception is rethrown to the caller.
                    if (ex is AomBusinessRuleViolationException)
                    {
                        //Restore previous xml representation.
                        if (tm!=null)
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if (tm!=null)
                        {
                            tm.Rollback();
                        }
                    }
                    throw ex;
                }
            }                                                                           
        }
        /// <summary>
        /// Property Reference to AomSchema object
        /// </summary>        
        [AomXmlAttribute]
        public int EventID
        {   
            //Get the integer representation by finding the value for the key stored.
            get
            {
                object value;
                if (m_attributes.TryGetValue(EventIDSchemaName, out value))
                {
                    // Convert.ToInt32 converts any convertible stored value on read, so a value
                    // held in another numeric or string form still reads as an int; a non-numeric
                    // string throws FormatException here.
                    return System.Convert.ToInt32(value);
                }
                else
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute staticAttr;
                    if (CommonAuditingSchema.Definition.Static.Attributes.TryGetValue("Common.Auditing.EventDefinition.EventID", out staticAttr))
                    {
                        return System.Convert.ToInt32(staticAttr.Default);
                    }
                    else
                    {
                        throw new ApplicationException("ERROR: The attribute 'Common.Auditing.EventDefinition.EventID' is not defined in the static schema Common.Auditing.Schema.CommonAuditingSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            
            //Set the integer representation by converting to the underlying value. 
            set
            {
                object oldValue;
                bool usingDefault = false;
                if (!m_attributes.TryGetValue(EventIDSchemaName, out oldValue))
                {
                    //Attribute wasn't explicitly set. The old value must therefore be the default.
                    //Find the static object so we can get the default.
                    ValroTro.Aom.Schema.Structures.AomAttribute staticAttr;
                    if (CommonAuditingSchema.Definition.Static.Attributes.TryGetValue("Common.Auditing.EventDefinition.EventID", out staticAttr))
                    {
                        oldValue = System.Convert.ToInt32(staticAttr.Default);
                        usingDefault = true;
                    }
                }
                // EventID follows the same sequence as SymbolicName. It is also the value
                // EventDefinitionDictionary reads through GetKeyProperty, so it identifies this
                // object as an entry there.
                PropertyArgs e = new PropertyArgs (this, EventIDSchemaName, true, value, oldValue, usingDefault);
                OnChanging(this, e);
                m_attributes[EventIDSchemaName] = value;
                Manager tm = TransactionManager;
                try
                {
                    if (tm!=null)
                    {
                        tm.BeginTransaction();
                    }
                    e.Type = ValroTro.Aom.Events.Action.Update;
                    OnChanged(this, e);
                    OnPropertyChanged(EventIDSchemaName);
                    if (tm!=null)
                    {
                        tm.Commit();
                    }
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        //Restore previous xml representation.
                        if (tm!=null)
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if (tm!=null)
                        {
                            tm.Rollback();
                        }
                    }
                    throw ex;
                }
            }                                                                           
        }
        /// <summary>
        /// Property Reference to AomSchema object
        /// </summary>        
        [AomXmlAttribute]
        public bool HighVolume
        {   
            //Get the boolean representation by finding the value for the key stored.
            get
            {
                object value;
                if (m_attributes.TryGetValue(HighVolumeSchemaName, out value))
                {
                    // Convert.ToBoolean accepts the strings True and False in any case and treats
                    // any nonzero number as true. For example, a stored 0 reads as false.
                    return System.Convert.ToBoolean(value);
                }
                else
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute staticAttr;
                    if (CommonAuditingSchema.Definition.Static.Attributes.TryGetValue("Common.Auditing.EventDefinition.HighVolume", out staticAttr))
                    {
                        return System.Convert.ToBoolean(staticAttr.Default);
                    }
                    else
                    {
                        throw new ApplicationException("ERROR: The attribute 'Common.Auditing.EventDefinition.HighVolume' is not defined in the static schema Common.Auditing.Schema.CommonAuditingSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            
            //Set the boolean representation by converting to the underlying value. 
            set
            {
                object oldValue;
                bool usingDefault = false;
                if (!m_attributes.TryGetValue(HighVolumeSchemaName, out oldValue))
                {
                    //Attribute wasn't explicitly set. The old value must therefore be the default.
                    //Find the static object so we can get the default.
                    ValroTro.Aom.Schema.Structures.AomAttribute staticAttr;
                    if (CommonAuditingSchema.Definition.Static.Attributes.TryGetValue("Common.Auditing.EventDefinition.HighVolume", out staticAttr))
                    {
                        oldValue = System.Convert.ToBoolean(staticAttr.Default);
                        usingDefault = true;
                    }
                }
                PropertyArgs e = new PropertyArgs (this, HighVolumeSchemaName, true, value, oldValue, usingDefault);
                OnChanging(this, e);
                m_attributes[HighVolumeSchemaName] = value;
                Manager tm = TransactionManager;
                try
                {
                    if (tm!=null)
                    {
                        tm.BeginTransaction();
                    }
                    e.Type = ValroTro.Aom.Events.Action.Update;
                    OnChanged(this, e);
                    OnPropertyChanged(HighVolumeSchemaName);
                    if (tm!=null)
                    {
                        tm.Commit();
                    }
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        //Restore previous xml representation.
                        if (tm!=null)
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if (tm!=null)
                        {
                            tm.Rollback();
                        }
                    }
                    throw ex;
                }
            }                                                                           
        }
        /// <summary>
        /// Property Reference to AomSchema object
        /// </summary>        
        [AomXmlEnum (Type = "Integer")]
        public Severity Severity
        {   
            //Get the Severity representation by finding the value for the key stored.
            get
            {
                object value;
                if (m_enums.TryGetValue(SeveritySchemaName, out value))
                {
                    // Enum.Parse on ToString() accepts either a member name or its numeric text,
                    // so a stored Severity and a raw integer parse to the same member. Text
                    // matching neither throws ArgumentException.
                    return (Severity) Enum.Parse(typeof(Severity), value.ToString());
                }
                else
                {
                    ValroTro.Aom.Schema.Structures.AomEnum staticEnum;
                    if (CommonAuditingSchema.Definition.Static.Enums.TryGetValue("Common.Auditing.EventDefinition.Severity", out staticEnum))
                    {
                        // Unlike the attribute getters, the enum default comes from the schema
                        // entry's Value, not from a Default.
                        return (Severity) Enum.Parse(typeof(Severity), staticEnum.Value.ToString());
                    }
                    else
                    {
                        throw new ApplicationException("ERROR: The enum 'Common.Auditing.EventDefinition.Severity' is not defined in the static schema Common.Auditing.Schema.CommonAuditingSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            
            //Validate the value and then store it. 
            set
            {                   
                // Validation comes first, so an invalid Severity raises
                // ArgumentOutOfRangeException with no events, storage or transaction. The message
                // lists SeverityHelpers.AllowedValues.
                if (!SeverityHelpers.IsValid(value))
                {
                    throw new System.ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + SeverityHelpers.AllowedValues);
                }
                object oldValue;
                bool usingDefault = false;
                if (!m_enums.TryGetValue(SeveritySchemaName, out oldValue))
                {
                    //Attribute wasn't explicitly set. The old value must therefore be the default.
                    //Find the static object so we can get the default.
                    ValroTro.Aom.Schema.Structures.AomEnum staticEnum;
                    if (CommonAuditingSchema.Definition.Static.Enums.TryGetValue("Common.Auditing.EventDefinition.Severity", out staticEnum))
                    {
                        usingDefault = true;
                        oldValue = (Severity)Enum.Parse(typeof(Severity), staticEnum.Value.ToString());
                    }
                }
                PropertyArgs e = new PropertyArgs (this, SeveritySchemaName, true, value, oldValue, usingDefault);
                OnChanging(this, e);
                // Stored in m_enums rather than m_attributes, matching the store the getter reads.
                m_enums[SeveritySchemaName] = value;
                Manager tm = TransactionManager;
                try
                {
                    if (tm!=null)
                    {
                        tm.BeginTransaction();
                    }
                    e.Type = ValroTro.Aom.Events.Action.Update;
                    OnChanged(this, e);
                    OnPropertyChanged(SeveritySchemaName);
                    if (tm!=null)
                    {
                        tm.Commit();
                    }
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        //Restore previous xml representation.
                        if (tm!=null)
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if (tm!=null)
                        {
                            tm.Rollback();
                        }
                    }
                    throw ex;
                }
            }              
        }
        /// <summary>
        /// Reference used to perform the reset of the Object property called Parameters
        /// </summary>
        [AomXmlObject()]      
        [Browsable(false)]
        public EventParameterDictionary Parameters
        {
            get
            {                           
                object value;
                // A stored child is returned as it is. On the first read with nothing stored, a
                // new dictionary is manufactured, stored and subscribed, so later reads return
                // that same instance.
                if (m_objects.TryGetValue(ParametersSchemaName, out value))
                {
                    return (EventParameterDictionary)value;
                }
                else
                {                        
                    EventParameterDictionary value2 = EventParameterDictionary.ManufactureInstance();
                    // If the factory yields null, nothing is stored and null is returned, so the
                    // next read tries to manufacture again.
                    if (value2 != null)
                    {
                        m_objects[ParametersSchemaName] = value2;                         
                        SubscribeToChildObject(ParametersSchemaName, value2);
                    }
                    return value2;
                }                
            }
            set
            {
                // A child that already belongs to an owner is rejected with
                // AomObjectAlreadyOwnedException before any event fires; null passes this check
                // and clears the property.
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                else
                {                    
                    object oldValue;
                    bool usingDefault = false;
                    m_objects.TryGetValue(ParametersSchemaName, out oldValue);                        
                    // usingDefault comes from IsObjectNull rather than from a schema default,
                    // because this object property has no static default lookup.
                    usingDefault = IsObjectNull(ParametersSchemaName);                       
                    PropertyArgs e = new PropertyArgs (this, ParametersSchemaName, true, value, oldValue, usingDefault);
                    OnChanging(this, e);  
                    // The old child is unsubscribed before it is replaced, so it no longer stays
                    // attached to this object.
                    if (oldValue != null)
                    {
                        UnsubscribeFromChildObject(ParametersSchemaName);
                    }
                    m_objects[ParametersSchemaName] = value;
                    // Assigning null removes the key entirely. For example, after Parameters =
                    // null, the next read of Parameters finds no entry and manufactures a fresh
                    // dictionary instead of returning null.
                    if (value == null)
                    {
                        m_objects.Remove(ParametersSchemaName);                      
                    }

                    // Subscribing happens before the transaction begins, so if OnChanged fails the
                    // new child stays stored and subscribed unless Undo or Rollback reverts it.
                    if (value != null)
                    {
                        SubscribeToChildObject(ParametersSchemaName, value);
                    } 
                    Manager tm = TransactionManager;
                    try
                    {
                        if (tm!=null)
                        {
                            tm.BeginTransaction();
                        }
                        e.Type = ValroTro.Aom.Events.Action.Update;
                        OnChanged(this, e);
                        OnPropertyChanged(ParametersSchemaName);   
                        if (tm!=null)
                        {
                            tm.Commit();
                        }
                    }
                    catch (Exception ex)
                    {
                        if (ex is AomBusinessRuleViolationException)
                        {
                            if (tm!=null)
                            {
                                tm.Undo();
                            }
                        }
                        else
                        {
                            if (tm!=null)
                            {
                                tm.Rollback();
                            }
                        }
                        throw ex;
                    } 
                }
            }
        }

        public override string ToString()
        {
            // Returns the object's XML form from the base class, so printing an instance shows its
            // serialized content.
            return base.Xml;
        }
           
    }
}
