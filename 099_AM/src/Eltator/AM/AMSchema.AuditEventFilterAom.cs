using System;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;

#pragma warning disable 1591, 0168

using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;


namespace Eltator.AM
{
    /// <summary>
    /// A single audit event filter: one file and the events to keep for it. Attribute values live
    /// in m_attributes only once set; until then getters fall back to the schema default, and
    /// setters raise changing and changed events and commit or roll back through the transaction
    /// manager.
    /// </summary>
    [Serializable()]
    [AomXmlClass(FullyQualifiedName = "AM.AuditEventFilter")]
    public class AuditEventFilter : AomObject
    {
        // Static class overriding attributes
        public static System.Reflection.Assembly SubClassAssembly;
        /// <summary>
        /// When both SubClassAssembly and a non-empty SubClassName are set, ManufactureInstance
        /// builds that type instead, so every factory caller picks up the override.
        /// </summary>
        public static string SubClassName;

        //
        // Attribute schema naming
        //
        public const string FileSchemaName = "File";
        public const string EventsSchemaName = "Events";

        //
        // Constructor
        //        
        protected AuditEventFilter() : base()
        {
        }


        //
        // Manufacture instance
        //
        public static AuditEventFilter ManufactureInstance()
        {
            AuditEventFilter retval = null;
            // If there is a class to override this one then use that.           
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                // GetType returns null for an unknown name, so a wrong SubClassName fails here on
                // InvokeMember rather than at the null check below.
                Type subClassType = SubClassAssembly.GetType(SubClassName);
                // The override type must expose a static parameterless ManufactureInstance
                // returning an AuditEventFilter; any other return type becomes null through the
                // "as" cast.
                retval = subClassType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as AuditEventFilter;
                if (retval == null)
                {
                    // fall through if we couldnt find any static constructors
                }
            }
            else
            {
                // Use the  normal one
                retval = new AuditEventFilter();
            }
            // Both paths meet here, so an override that yields null is reported the same way as a
            // failed construction.
            if (retval == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class AuditEventFilter");
            }
            // Cause the object to reset its self to the defaults
            retval.Reset();
            // Reset has already run, so callers always receive an object holding schema defaults.
            return retval;
        }


        //
        // Class name property
        //
        [global::System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.AuditEventFilter";
            }
        }


        //
        // Schema definition property
        //
        [global::System.ComponentModel.Category("Aom Schema Definition")]      
        public override Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }

        //
        // Attributes
        //
        [AomXmlAttribute()]
        public System.String File
        {
            // Reads in order: an explicitly set value, then the schema default, else an exception.
            // An unset File therefore never reads as null unless the schema default is null.
            get
            {
                object val;
                // If an override has been set in SetProperty then use that
                if (m_attributes.TryGetValue(FileSchemaName, out val))
                {
                    return System.Convert.ToString( val);
                }
                // If the property has not been overriden then try to retrieve the value from the static schema
                AomAttribute attribute;
                // The lookup key is the fully qualified "Class.Attribute" name, which must match
                // the schema entry exactly or the getter throws.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.AuditEventFilter.File", out attribute))
                {
                    // The property was found in the static schema so return the default value
                    return System.Convert.ToString(attribute.Default);
                }
                // Throw an exception if the property has not been set with a value through the SetProperty and
                // other wise its not available in the schema definition.           
                throw new System.ApplicationException("ERROR: The attribute 'AM.AuditEventFilter.File' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                // When no value is set yet, the schema default stands in as the old value so
                // change handlers see what the property read before.
                object val;
                bool blnIsNull = false;
                // If the value has not been overriden then try to retrieve the value from the static schema and set as the default value              
                if (!m_attributes.TryGetValue(FileSchemaName, out val))
                {
                    // The value wasnt already set so use the default value.                   
                    AomAttribute attribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.AuditEventFilter.File", out attribute))
                    {
                        val = System.Convert.ToString(attribute.Default);
                        // Marks the old value as a default rather than an explicit setting, so
                        // handlers can tell a first assignment from an overwrite.
                        blnIsNull = true;
                    }
                   
                }
                // Create the arguments
                PropertyArgs args = new PropertyArgs(this, FileSchemaName, true, value, val, blnIsNull);

                // Raise the before value changed event which setting SetReject to true will cause an exception to be thrown
                OnChanging(this, args);

                // Set the value into the internal dictionary.
                m_attributes[FileSchemaName] = value;

                // Now raise the AomObject value changing event
                Manager transactionManager = TransactionManager;
                // The value is already stored before this block opens, so a rollback or undo must
                // come from the transaction manager; this setter never restores the previous entry
                // itself.
                try
                {
                    if (transactionManager != null)
                    {
                        transactionManager.BeginTransaction();
                    }
                    // As the value has now changed update the new value and mask
                    args.Type = ValroTro.Aom.Events.Action.Modified;
                    
                    // Changed and PropertyChanged fire inside the transaction, so work done by
                    // their handlers is committed or rolled back together with the new value.
                    OnChanged(this, args);
                    OnPropertyChanged(FileSchemaName);

                    if (transactionManager != null)
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // A business-rule violation is undone while any other failure is rolled back;
                    // either way the exception is rethrown to the caller.
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Undo();
                        }
                    }
                    else
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Rollback();
                        }
                    }

                    // Rethrow the original exception.
                    throw;
                }
            }
        }
        [AomXmlAttribute()]
        public System.String Events
        {
            // Same fallback order as File: the set value, then the schema default for
            // "AM.AuditEventFilter.Events", else an exception.
            get
            {
                object val;
                // If an override has been set in SetProperty then use that
                if (m_attributes.TryGetValue(EventsSchemaName, out val))
                {
                    return System.Convert.ToString( val);
                }
                // If the property has not been overriden then try to retrieve the value from the static schema
                AomAttribute attribute;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.AuditEventFilter.Events", out attribute))
                {
                    // The property was found in the static schema so return the default value
                    return System.Convert.ToString(attribute.Default);
                }
                // Throw an exception if the property has not been set with a value through the SetProperty and
                // other wise its not available in the schema definition.           
                throw new System.ApplicationException("ERROR: The attribute 'AM.AuditEventFilter.Events' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                // The default stands in as the old value when nothing is set, matching the File
                // setter.
                object val;
                bool blnIsNull = false;
                // If the value has not been overriden then try to retrieve the value from the static schema and set as the default value              
                if (!m_attributes.TryGetValue(EventsSchemaName, out val))
                {
                    // The value wasnt already set so use the default value.                   
                    AomAttribute attribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.AuditEventFilter.Events", out attribute))
                    {
                        val = System.Convert.ToString(attribute.Default);
                        blnIsNull = true;
                    }
                   
                }
                // Create the arguments
                PropertyArgs args = new PropertyArgs(this, EventsSchemaName, true, value, val, blnIsNull);

                // Raise the before value changed event which setting SetReject to true will cause an exception to be thrown
                OnChanging(this, args);

                // Set the value into the internal dictionary.
                m_attributes[EventsSchemaName] = value;

                // Now raise the AomObject value changing event
                Manager transactionManager = TransactionManager;
                // Same transaction pattern as File: the value is stored first, and handlers run
                // inside the transaction that commits or reverts it.
                try
                {
                    if (transactionManager != null)
                    {
                        transactionManager.BeginTransaction();
                    }
                    // As the value has now changed update the new value and mask
                    args.Type = ValroTro.Aom.Events.Action.Modified;
                    
                    OnChanged(this, args);
                    OnPropertyChanged(EventsSchemaName);

                    if (transactionManager != null)
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Undo();
                        }
                    }
                    else
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Rollback();
                        }
                    }

                    // Rethrow the original exception.
                    throw;
                }
            }
        }


        //
        // ToString
        //
        public override string ToString()
        {
            // The string form is the object's XML serialization rather than a short label.
            return Xml;
        }


        //
        // My Schema class name
        //
        public static string AomStaticSchemaClassName = "AM.AuditEventFilter";

    }
}
