using System;
using System.Collections.Generic;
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
    /// Root of audit event filtering: the Enabled switch plus the per-file filter map. It follows
    /// the same default fallback, event and transaction rules as AuditEventFilter.
    /// </summary>
    [Serializable()]
    [AomXmlClass(FullyQualifiedName = "AM.AuditEventFiltering")]
    public class AuditEventFiltering : AomObject
    {
        // Static class overriding attributes
        public static System.Reflection.Assembly SubClassAssembly;
        /// <summary>
        /// Overrides the factory in the same way; the override's ManufactureInstance is called with
        /// no arguments.
        /// </summary>
        public static string SubClassName;

        //
        // Attribute schema naming
        //
        public const string EnabledSchemaName = "Enabled";

        //
        // Attribute schema naming
        //
        public const string FilesSchemaName = "Files";


        //
        // Constructor
        //        
        protected AuditEventFiltering() : base()
        {
        }


        //
        // Manufacture instance
        //
        public static AuditEventFiltering ManufactureInstance()
        {
            AuditEventFiltering retval = null;
            // If there is a class to override this one then use that.           
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type subClassType = SubClassAssembly.GetType(SubClassName);
                // The override must return an AuditEventFiltering; any other type becomes null and
                // leads to the exception below.
                retval = subClassType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as AuditEventFiltering;
                if (retval == null)
                {
                    // fall through if we couldnt find any static constructors
                }
            }
            else
            {
                // Use the  normal one
                retval = new AuditEventFiltering();
            }
            if (retval == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class AuditEventFiltering");
            }
            // Cause the object to reset its self to the defaults
            retval.Reset();
            // Files is not created here; its getter creates it on first read.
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
                return "AM.AuditEventFiltering";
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
        public System.Boolean Enabled
        {
            get
            {
                object val;
                // If an override has been set in SetProperty then use that
                if (m_attributes.TryGetValue(EnabledSchemaName, out val))
                {
                    // Convert.ToBoolean accepts stored booleans and also strings such as "True" or
                    // "false", in any case.
                    return System.Convert.ToBoolean( val);
                }
                // If the property has not been overriden then try to retrieve the value from the static schema
                AomAttribute attribute;
                // If nothing is set and the schema has no default entry, reading Enabled throws
                // instead of returning false.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.AuditEventFiltering.Enabled", out attribute))
                {
                    // The property was found in the static schema so return the default value
                    return System.Convert.ToBoolean(attribute.Default);
                }
                // Throw an exception if the property has not been set with a value through the SetProperty and
                // other wise its not available in the schema definition.           
                throw new System.ApplicationException("ERROR: The attribute 'AM.AuditEventFiltering.Enabled' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object val;
                bool blnIsNull = false;
                // If the value has not been overriden then try to retrieve the value from the static schema and set as the default value              
                if (!m_attributes.TryGetValue(EnabledSchemaName, out val))
                {
                    // The value wasnt already set so use the default value.                   
                    AomAttribute attribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.AuditEventFiltering.Enabled", out attribute))
                    {
                        val = System.Convert.ToBoolean(attribute.Default);
                        // Flags the old value as the schema default rather than an explicit
                        // setting.
                        blnIsNull = true;
                    }
                   
                }
                // Create the arguments
                PropertyArgs args = new PropertyArgs(this, EnabledSchemaName, true, value, val, blnIsNull);

                // Raise the before value changed event which setting SetReject to true will cause an exception to be thrown
                OnChanging(this, args);

                // Set the value into the internal dictionary.
                m_attributes[EnabledSchemaName] = value;

                // Now raise the AomObject value changing event
                Manager transactionManager = TransactionManager;
                // The value is already in m_attributes; only the transaction manager can revert it
                // if a handler fails.
                try
                {
                    if (transactionManager != null)
                    {
                        transactionManager.BeginTransaction();
                    }
                    // As the value has now changed update the new value and mask
                    args.Type = ValroTro.Aom.Events.Action.Modified;
                    
                    OnChanged(this, args);
                    OnPropertyChanged(EnabledSchemaName);

                    if (transactionManager != null)
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // A business-rule violation is undone and anything else rolled back, and the
                    // exception is always rethrown.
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

        ///
        /// Sub objects
        ///
        [AomXmlObject()]
        [global::System.ComponentModel.Browsable(false)]
        public Eltator.AM.AuditEventFilterDictionary Files
        {
            // Reading Files never returns null in the normal path: on first read it builds an
            // empty map, stores it and subscribes to its events. The getter does this without
            // raising change events.
            get
            {
                object val;
                // First check if the value is set
                if( m_objects.TryGetValue(FilesSchemaName, out val ))
                {
                    return ( Eltator.AM.AuditEventFilterDictionary) val;
                }
               
                // Create a new instance of the object
                Eltator.AM.AuditEventFilterDictionary newVal = Eltator.AM.AuditEventFilterDictionary.ManufactureInstance();
                // On the normal path the factory either returns an object or throws, so this check
                // only protects against a null from elsewhere.
                if (newVal != null)
                {
                    // Add to the dictionary
                    m_objects[FilesSchemaName] = newVal;

                    //Subscribe to child objects notify events - used for event propogation
                    this.SubscribeToChildObject(FilesSchemaName, newVal);
                }
                return newVal;
            }
            // A map owned by another object is rejected before any event fires; null is allowed
            // and clears the entry.
            set
            {
                // Throw an exception if the value is not null and is already owned by another object.
                if (value != null && value.IsOwned)
                {
                
                    throw new AomObjectAlreadyOwnedException();
                }


                // Create the property args
                object oldValue;
                bool blnIsNull = false;
                m_objects.TryGetValue(FilesSchemaName, out oldValue);
                // The null flag comes from the object state, not from whether oldValue was found.
                blnIsNull = IsObjectNull(FilesSchemaName);
                
                // Create the arguments
                PropertyArgs args = new PropertyArgs(this, FilesSchemaName, true, value, oldValue, blnIsNull);

                // Raise the before value changed event which setting SetReject to true will cause an exception to be thrown
                OnChanging(this, args);


                // Unsubscribe from the child object held in the mask
                if (oldValue != null)
                {
                    // The old child is unsubscribed first, so its events no longer reach this
                    // object once it is replaced.
                    UnsubscribeFromChildObject(FilesSchemaName);
                }


                // Set the value into the internal dictionary
                m_objects[FilesSchemaName] = value;

   
                // Remove from the objects dictionary to keep the child collection empty until the object is actually needed.
                if (value == null)
                {
                    // Assigning null removes the entry, so the next read of Files builds a fresh
                    // empty map instead of returning null.
                    m_objects.Remove(FilesSchemaName);
                }

                // Now subscribe to the new child value
                if (value != null)
                {
                    SubscribeToChildObject(FilesSchemaName, value);
                }



                // Now raise the AomObject value changing event
                Manager transactionManager = TransactionManager;
                // The objects dictionary and subscriptions have already changed here; on failure
                // only the transaction manager restores them.
                try
                {
                    if (transactionManager != null)
                    {
                        transactionManager.BeginTransaction();
                    }
                    // As the value has now changed update the new value and mask
                    args.Type = ValroTro.Aom.Events.Action.Modified;
                    
                    OnChanged(this, args);
                    OnPropertyChanged(FilesSchemaName);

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
            return Xml;
        }


        //
        // My Schema class name
        //
        public static string AomStaticSchemaClassName = "AM.AuditEventFiltering";

    }
}
