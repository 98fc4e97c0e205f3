/*
 * Holds three Boolean and three string settings as schema-backed attributes of an AomObject. Each
 * property reads its value from the inherited m_attributes map under its short schema name. When
 * nothing is stored there, it falls back to the default declared in AMSchema.Definition.Static
 * under the class schema name plus the property name. Every setter follows one sequence: work out
 * the old value, raise OnChanging, store the new value, then raise OnChanged and OnPropertyChanged
 * inside a transaction when a TransactionManager is present. Instances come from
 * ManufactureInstance, which can hand creation to a subclass named at run time.
 */
namespace Bravitor.AM
{
    using ValroTro.Aom;
    using ValroTro.Aom.Serialization;
    using ValroTro.Aom.Serialization.Attributes;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Generic;
    using AomObject = ValroTro.Aom.Generic.AomObject;
    using ValroTro.Aom.Schema;
    using ValroTro.Aom.Schema.Structures;
    using ValroTro.Aom.Transactions;
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Xml;
    using System.Xml.Serialization;
    using Action = ValroTro.Aom.Events.Action;
    
    
    
    /// <summary>
    /// Serializable and tagged with the schema name AM.OnDemandConfigChangeUserInteractionSetup.
    /// The same string is returned by AomSchemaClassName, held in AomStaticSchemaClassName and used
    /// as the prefix of every static-schema lookup key below, so the copies have to stay in step.
    /// </summary>
    [System.Serializable()]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName="AM.OnDemandConfigChangeUserInteractionSetup")]
    public class OnDemandConfigChangeUserInteractionSetup : AomObject
    {
        
        /// <summary>
        /// Together with SubClassName, this selects a replacement type for ManufactureInstance.
        /// Both fields are static, so setting them affects every later call in the process. If
        /// either is null, or SubClassName is empty, the factory constructs this class directly.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        
        public static System.String SubClassName;
        
        /// <summary>
        /// These constants are the keys for values in m_attributes and the names passed to
        /// PropertyArgs and OnPropertyChanged. Schema defaults are looked up under a longer key:
        /// the class schema name, a dot, then this name.
        /// </summary>
        public const System.String AllowLinkFromAMDeniedSchemaName = "AllowLinkFromAMDenied";
        
        public const System.String AMDeniedLinkTextSchemaName = "AMDeniedLinkText";
        
        public const System.String ShowShellMenuSchemaName = "ShowShellMenu";
        
        public const System.String ShellMenuTextSchemaName = "ShellMenuText";
        
        public const System.String ShowDesktopIconSchemaName = "ShowDesktopIcon";
        
        public const System.String DesktopIconTextSchemaName = "DesktopIconText";
        
        /// <summary>
        /// Being protected, this constructor is reachable only from this class and its subclasses;
        /// other code obtains instances through ManufactureInstance, which also calls Reset.
        /// </summary>
        protected OnDemandConfigChangeUserInteractionSetup()
        {
        }
        
        /// <summary>
        /// Creates an instance directly or, when a subclass is configured, by invoking that type's
        /// static ManufactureInstance through reflection. If the result cannot be cast to
        /// OnDemandConfigChangeUserInteractionSetup, the as cast yields null and the
        /// AomApplicationException below is thrown.
        /// </summary>
        public static OnDemandConfigChangeUserInteractionSetup ManufactureInstance()
        {
            OnDemandConfigChangeUserInteractionSetup obj = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                // Assembly.GetType searches SubClassAssembly only, by full type name, so
                // SubClassName has to include the namespace.
                Type tp = SubClassAssembly.GetType(SubClassName);
                // The null target and null argument array call a static ManufactureInstance that
                // takes no parameters on the subclass type.
                obj = tp.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as OnDemandConfigChangeUserInteractionSetup;
                if (obj == null)
                {
                    // This code deliberately left empty!
                }
            }
            else
            {
                obj = new OnDemandConfigChangeUserInteractionSetup();
            }

            if (obj == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class OnDemandConfigChangeUserInteractionSetup");
            }
            
            // Reset runs on both creation paths, including objects returned by a subclass factory,
            // before the caller receives the object.
            obj.Reset();

            return obj;
        }
         
        /// <summary>
        /// Returns the same literal as AomStaticSchemaClassName; the override answers for an
        /// instance, while the static field can be read without one.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override System.String AomSchemaClassName
        {
            get
            {
                return "AM.OnDemandConfigChangeUserInteractionSetup";
            }
        }

        /// <summary>
        /// The property getters and setters read defaults from AMSchema.Definition.Static directly,
        /// not through this property, so overriding it in a subclass leaves those defaults
        /// unchanged.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }

        /// <summary>
        /// A static, non-readonly copy of the schema class name. Assigning it changes nothing else
        /// in this class, because the getters, setters and AomSchemaClassName use their own
        /// literals.
        /// </summary>
        public static System.String AomStaticSchemaClassName = "AM.OnDemandConfigChangeUserInteractionSetup";
        
      
        /// <summary>
        /// Serialized as an XML attribute. The getter converts the stored value with
        /// Convert.ToBoolean, so a stored string "true" also reads as true. With nothing stored it
        /// returns the static-schema default, and with no default either it throws
        /// ApplicationException.
        /// </summary>
        [AomXmlAttributeAttribute()]
        public System.Boolean AllowLinkFromAMDenied
        {
            get
            {
                object value;
                if (m_attributes.TryGetValue(AllowLinkFromAMDeniedSchemaName, out value))
                {
                    return System.Convert.ToBoolean(value);
                }

                AomAttribute attr;
                // A default is found only if the static schema declares exactly this key,
                // AM.OnDemandConfigChangeUserInteractionSetup followed by .AllowLinkFromAMDenied;
                // a renamed schema attribute ends up at the throw below.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeUserInteractionSetup.AllowLinkFromAMDenied", out attr))
                {
                    return System.Convert.ToBoolean(attr.Default);
                }
                
                throw new System.ApplicationException("ERROR: The attribute 'AM.OnDemandConfigChangeUserInteractionSetup.AllowLinkFromAMDenied' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            // The new value is not compared with the old one, so every assignment fires the events
            // and, when present, a transaction, even when the value does not change.
            set
            {
                object oldValue;
                
                Boolean isDefault = false;
                // The old value is the stored entry if there is one. Otherwise it is the schema
                // default, and isDefault is set to true to mark that it came from the schema. If
                // the schema has no entry either, oldValue stays null and isDefault stays false.
                if (!m_attributes.TryGetValue(AllowLinkFromAMDeniedSchemaName, out oldValue))
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeUserInteractionSetup.AllowLinkFromAMDenied", out attr))
                    {
                        oldValue = System.Convert.ToBoolean(attr.Default);
                        isDefault = true;
                    }
                }
                
                PropertyArgs args = new PropertyArgs(this, AllowLinkFromAMDeniedSchemaName, true, value, oldValue, isDefault);
                // OnChanging runs before anything is stored or any transaction begins. If it
                // throws, m_attributes is untouched and neither Undo nor Rollback is called.
                OnChanging(this, args);
                
                // The write happens before BeginTransaction, and the catch block below does not
                // remove or restore the entry itself.
                m_attributes[AllowLinkFromAMDeniedSchemaName] = value;
                
                // With no TransactionManager, the events still fire and exceptions still
                // propagate, but nothing is begun, committed, undone or rolled back.
                Manager tm = TransactionManager;
                try
                {
                    if (tm != null)
                    {
                        tm.BeginTransaction();
                    }

                    // OnChanging has already received these same args before Type is set to
                    // Modified here; only OnChanged sees the Modified type.
                    args.Type = Action.Modified;
                    OnChanged(this, args);
                    OnPropertyChanged(AllowLinkFromAMDeniedSchemaName);
                    
                    if (tm != null)
                    {
                        tm.Commit();
                    }
                }
                catch (Exception e)
                {
                    // An AomBusinessRuleViolationException raised by the change handlers or by
                    // Commit leads to Undo. Any other exception leads to Rollback. In both cases
                    // the exception is then rethrown to the caller.
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (tm != null)
                        {
                            tm.Undo();
                        }
                    }
                    else
                    { 
                        if (tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    throw e;
                }
            }
        }
        
      
        /// <summary>
        /// Follows the same read pattern as AllowLinkFromAMDenied, but converts with
        /// Convert.ToString; the default is looked up under
        /// AM.OnDemandConfigChangeUserInteractionSetup.AMDeniedLinkText.
        /// </summary>
        [AomXmlAttributeAttribute()]
        public System.String AMDeniedLinkText
        {
            get
            {
                object value;
                if (m_attributes.TryGetValue(AMDeniedLinkTextSchemaName, out value))
                {
                    return System.Convert.ToString(value);
                }

                AomAttribute attr;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeUserInteractionSetup.AMDeniedLinkText", out attr))
                {
                    return System.Convert.ToString(attr.Default);
                }
                
                throw new System.ApplicationException("ERROR: The attribute 'AM.OnDemandConfigChangeUserInteractionSetup.AMDeniedLinkText' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                
                Boolean isDefault = false;
                // As in the Boolean setters, a missing stored value is replaced by the schema
                // default with isDefault true, or left null with isDefault false when the schema
                // lacks the key.
                if (!m_attributes.TryGetValue(AMDeniedLinkTextSchemaName, out oldValue))
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeUserInteractionSetup.AMDeniedLinkText", out attr))
                    {
                        oldValue = System.Convert.ToString(attr.Default);
                        isDefault = true;
                    }
                }
                
                // The old and new values travel to listeners through this PropertyArgs. The new
                // value is passed as the string given, and the old one is the stored object or the
                // converted default.
                PropertyArgs args = new PropertyArgs(this, AMDeniedLinkTextSchemaName, true, value, oldValue, isDefault);
                OnChanging(this, args);
                
                m_attributes[AMDeniedLinkTextSchemaName] = value;
                
                Manager tm = TransactionManager;
                try
                {
                    if (tm != null)
                    {
                        tm.BeginTransaction();
                    }

                    args.Type = Action.Modified;
                    OnChanged(this, args);
                    OnPropertyChanged(AMDeniedLinkTextSchemaName);
                    
                    if (tm != null)
                    {
                        tm.Commit();
                    }
                }
                catch (Exception e)
                {
                    // Business-rule violations are undone and all other failures rolled back, and
                    // only when a TransactionManager exists; the value written to m_attributes
                    // above stays in the map as far as this block is concerned.
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (tm != null)
                        {
                            tm.Undo();
                        }
                    }
                    else
                    { 
                        if (tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    throw e;
                }
            }
        }
        
      
        /// <summary>
        /// A Boolean setting stored under ShowShellMenu. An unset value reads as the schema
        /// default, and a missing default makes the read throw rather than return false.
        /// </summary>
        [AomXmlAttributeAttribute()]
        public System.Boolean ShowShellMenu
        {
            get
            {
                object value;
                if (m_attributes.TryGetValue(ShowShellMenuSchemaName, out value))
                {
                    return System.Convert.ToBoolean(value);
                }

                AomAttribute attr;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeUserInteractionSetup.ShowShellMenu", out attr))
                {
                    return System.Convert.ToBoolean(attr.Default);
                }
                
                throw new System.ApplicationException("ERROR: The attribute 'AM.OnDemandConfigChangeUserInteractionSetup.ShowShellMenu' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                
                Boolean isDefault = false;
                if (!m_attributes.TryGetValue(ShowShellMenuSchemaName, out oldValue))
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeUserInteractionSetup.ShowShellMenu", out attr))
                    {
                        oldValue = System.Convert.ToBoolean(attr.Default);
                        isDefault = true;
                    }
                }
                
                PropertyArgs args = new PropertyArgs(this, ShowShellMenuSchemaName, true, value, oldValue, isDefault);
                // OnChanging sees the old value and the isDefault flag before m_attributes
                // changes, so a handler that throws here prevents the store.
                OnChanging(this, args);
                
                m_attributes[ShowShellMenuSchemaName] = value;
                
                Manager tm = TransactionManager;
                try
                {
                    if (tm != null)
                    {
                        tm.BeginTransaction();
                    }

                    args.Type = Action.Modified;
                    OnChanged(this, args);
                    OnPropertyChanged(ShowShellMenuSchemaName);
                    
                    if (tm != null)
                    {
                        tm.Commit();
                    }
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (tm != null)
                        {
                            tm.Undo();
                        }
                    }
                    else
                    { 
                        if (tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    throw e;
                }
            }
        }
        
      
        /// <summary>
        /// A string setting stored under ShellMenuText, read and written exactly like
        /// AMDeniedLinkText but with its own static-schema key.
        /// </summary>
        [AomXmlAttributeAttribute()]
        public System.String ShellMenuText
        {
            get
            {
                object value;
                if (m_attributes.TryGetValue(ShellMenuTextSchemaName, out value))
                {
                    return System.Convert.ToString(value);
                }

                AomAttribute attr;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeUserInteractionSetup.ShellMenuText", out attr))
                {
                    return System.Convert.ToString(attr.Default);
                }
                
                throw new System.ApplicationException("ERROR: The attribute 'AM.OnDemandConfigChangeUserInteractionSetup.ShellMenuText' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                
                Boolean isDefault = false;
                if (!m_attributes.TryGetValue(ShellMenuTextSchemaName, out oldValue))
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeUserInteractionSetup.ShellMenuText", out attr))
                    {
                        oldValue = System.Convert.ToString(attr.Default);
                        isDefault = true;
                    }
                }
                
                PropertyArgs args = new PropertyArgs(this, ShellMenuTextSchemaName, true, value, oldValue, isDefault);
                OnChanging(this, args);
                
                m_attributes[ShellMenuTextSchemaName] = value;
                
                // The transaction, when present, wraps only the OnChanged and OnPropertyChanged
                // notifications and Commit; the map write on the line above has already happened.
                Manager tm = TransactionManager;
                try
                {
                    if (tm != null)
                    {
                        tm.BeginTransaction();
                    }

                    args.Type = Action.Modified;
                    OnChanged(this, args);
                    OnPropertyChanged(ShellMenuTextSchemaName);
                    
                    if (tm != null)
                    {
                        tm.Commit();
                    }
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (tm != null)
                        {
                            tm.Undo();
                        }
                    }
                    else
                    { 
                        if (tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    throw e;
                }
            }
        }
        
      
        /// <summary>
        /// A Boolean setting stored under ShowDesktopIcon, with the same stored-value,
        /// schema-default, then exception order on read.
        /// </summary>
        [AomXmlAttributeAttribute()]
        public System.Boolean ShowDesktopIcon
        {
            get
            {
                object value;
                if (m_attributes.TryGetValue(ShowDesktopIconSchemaName, out value))
                {
                    return System.Convert.ToBoolean(value);
                }

                AomAttribute attr;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeUserInteractionSetup.ShowDesktopIcon", out attr))
                {
                    return System.Convert.ToBoolean(attr.Default);
                }
                
                throw new System.ApplicationException("ERROR: The attribute 'AM.OnDemandConfigChangeUserInteractionSetup.ShowDesktopIcon' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                
                Boolean isDefault = false;
                if (!m_attributes.TryGetValue(ShowDesktopIconSchemaName, out oldValue))
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeUserInteractionSetup.ShowDesktopIcon", out attr))
                    {
                        oldValue = System.Convert.ToBoolean(attr.Default);
                        isDefault = true;
                    }
                }
                
                PropertyArgs args = new PropertyArgs(this, ShowDesktopIconSchemaName, true, value, oldValue, isDefault);
                // Raised before the store, as in every setter of this class, so handlers observe
                // the previous state of m_attributes.
                OnChanging(this, args);
                
                m_attributes[ShowDesktopIconSchemaName] = value;
                
                Manager tm = TransactionManager;
                try
                {
                    if (tm != null)
                    {
                        tm.BeginTransaction();
                    }

                    args.Type = Action.Modified;
                    OnChanged(this, args);
                    OnPropertyChanged(ShowDesktopIconSchemaName);
                    
                    if (tm != null)
                    {
                        tm.Commit();
                    }
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (tm != null)
                        {
                            tm.Undo();
                        }
                    }
                    else
                    { 
                        if (tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    throw e;
                }
            }
        }
        
      
        /// <summary>
        /// A string setting stored under DesktopIconText, with its default taken from
        /// AM.OnDemandConfigChangeUserInteractionSetup.DesktopIconText.
        /// </summary>
        [AomXmlAttributeAttribute()]
        public System.String DesktopIconText
        {
            get
            {
                object value;
                if (m_attributes.TryGetValue(DesktopIconTextSchemaName, out value))
                {
                    return System.Convert.ToString(value);
                }

                AomAttribute attr;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeUserInteractionSetup.DesktopIconText", out attr))
                {
                    return System.Convert.ToString(attr.Default);
                }
                
                throw new System.ApplicationException("ERROR: The attribute 'AM.OnDemandConfigChangeUserInteractionSetup.DesktopIconText' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                
                Boolean isDefault = false;
                if (!m_attributes.TryGetValue(DesktopIconTextSchemaName, out oldValue))
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeUserInteractionSetup.DesktopIconText", out attr))
                    {
                        oldValue = System.Convert.ToString(attr.Default);
                        isDefault = true;
                    }
                }
                
                PropertyArgs args = new PropertyArgs(this, DesktopIconTextSchemaName, true, value, oldValue, isDefault);
                OnChanging(this, args);
                
                m_attributes[DesktopIconTextSchemaName] = value;
                
                Manager tm = TransactionManager;
                try
                {
                    if (tm != null)
                    {
                        tm.BeginTransaction();
                    }

                    args.Type = Action.Modified;
                    OnChanged(this, args);
                    OnPropertyChanged(DesktopIconTextSchemaName);
                    
                    if (tm != null)
                    {
                        tm.Commit();
                    }
                }
                catch (Exception e)
                {
                    // The exception type decides between Undo and Rollback. After either call the
                    // same exception object is thrown again, so callers of the setter see the
                    // original failure.
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (tm != null)
                        {
                            tm.Undo();
                        }
                    }
                    else
                    { 
                        if (tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    throw e;
                }
            }
        }
        
      
        /// <summary>
        /// Returns the inherited Xml text, so string conversion and debugger displays show the
        /// serialized form of the object.
        /// </summary>
        public override string ToString()
        {
            return Xml;
        }
    }
}
