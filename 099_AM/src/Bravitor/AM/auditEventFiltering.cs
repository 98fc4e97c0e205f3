/*
 * Holds the top-level audit settings: an Enabled flag kept in the attribute map with a schema
 * default, and a Files dictionary of AuditEventFilter entries kept in the child-object map.
 * Enabled follows the same pattern as the filter attributes: read the stored value or the schema
 * default, and on write store the value and then raise change events inside a TransactionManager
 * transaction. Files is created the first time it is read and subscribed as a child. Assigning
 * Files rejects a dictionary that already has an owner, moves the child subscription and clears
 * the slot on null. A failing change handler leads to Undo on a business-rule violation and to
 * Rollback otherwise.
 */
using System;
using System.Collections.Generic;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Events;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema.Structures;

namespace Bravitor.AM
{
    /// <summary>Singleton implementation for AuditEventFiltering.</summary>
    [Serializable]
    [AomXmlClassAttribute(FullyQualifiedName = "AM.AuditEventFiltering")]
    public class AuditEventFiltering:
        AomObject
    {
        /// <summary>
        /// Setting this together with a non-empty SubClassName makes ManufactureInstance delegate
        /// to that type's static ManufactureInstance.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        public static string SubClassName;

        #region Schema Names

        /// <summary>Schema constant for property Enabled.</summary>
        public const string EnabledSchemaName = "Enabled";

        /// <summary>Schema constant for property Files.</summary>
        public const string FilesSchemaName = "Files";

        #endregion

        #region Constructors

        /// <summary>Prevents a default instance of the <see cref="AuditEventFiltering"/> class from being created.</summary>
        protected AuditEventFiltering()
        :base()
        {
        }

        /// <summary>Factory method for AuditEventFiltering</summary>
        public static AuditEventFiltering ManufactureInstance()
        {
            AuditEventFiltering theInstance = null;
            if(SubClassAssembly != null && SubClassName != null && SubClassName.Length >0)
            {
                Type subClassType;
                subClassType = SubClassAssembly.GetType(SubClassName);
                // A factory result that is not an AuditEventFiltering turns into null here and
                // triggers the exception below.
                theInstance = subClassType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as AuditEventFiltering;
            }
            else
            {
                theInstance = new AuditEventFiltering();
            }

            // check manufacture successful
            if(theInstance == null)
            {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class " + "AuditEventFiltering");
            }

            // Called on both creation paths before the instance is handed out.
            theInstance.Reset();

            return theInstance;
        }

        #endregion

        #region Schema Definition

        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get {return AuditEventFiltering.AomStaticSchemaClassName;}
        }

        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get { return AMSchema.Definition;}
        }

        #endregion

        #region Attributes

        /// <summary>Enable or disable whether auditing takes place.</summary>
        [AomXmlAttributeAttribute]
        public bool Enabled
        {
            get 
            {
                // result is cached: This adds to construction costs
                object theVal;
                if(m_attributes.TryGetValue(EnabledSchemaName, out theVal))
                {
                    // Convert.ToBoolean accepts a stored bool or a "true"/"false" string; a stored
                    // null reads as false.
                    return Convert.ToBoolean(theVal);
                }
                AomAttribute theAttrib;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.AuditEventFiltering.Enabled", out theAttrib))
                {
                    // The schema default is converted the same way, so a default of "True" reads
                    // as true.
                    return Convert.ToBoolean(theAttrib.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute " +
                "'AM.AuditEventFiltering.Enabled" +
                "' is not defined in the static schema " +
                "Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem " +
                "with the code generator or you have manually modified the code. ");

            }

            set 
            {
                // Generic handling
                object curVal;
                bool use_default = false;
                // If no value is stored, the converted schema default is passed on as the previous
                // value and use_default is set.
                if(!m_attributes.TryGetValue(EnabledSchemaName,out curVal))
                {
                    AomAttribute theAttrib;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.AuditEventFiltering.Enabled", out theAttrib))
                    {
                        curVal = Convert.ToBoolean(theAttrib.Default);
                        use_default = true;
                    }
                }

                PropertyArgs eventArgs = new PropertyArgs(this, EnabledSchemaName, true, value,curVal,use_default);
                OnChanging(this, eventArgs);
                // The boxed bool is stored before the transaction begins, so OnChanged handlers
                // already read the new value through the getter.
                m_attributes[EnabledSchemaName] = value;
                
                Manager tm = TransactionManager;
                try
                {
                    if(tm != null)
                    {
                        tm.BeginTransaction();
                    }
                    eventArgs.Type = ValroTro.Aom.Events.Action.Modify;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(EnabledSchemaName);
                    if(tm != null)
                    {
                        tm.Commit();
                    }	
                }
                catch(Exception e)
                {
                    // Rollback any changes we just made if the exception is a validation exception else our object will be in an invalid state - SVRM-1309
                    if(e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        // Undo is used for a business-rule violation raised by a change handler,
                        // Rollback for any other exception; the exception is then rethrown either
                        // way.
                        if(tm != null)
                        {
                            tm.Undo();
                        }	
                    }
                    // roll back all changes in the branch for any other type of exception
                    else
                    {
                        if(tm != null)
                        {
                            tm.Rollback();
                        }	
                    }
                    throw e;
                }
            }
        }


        #endregion

        #region Objects
        /// <summary>List of files.</summary>
        [AomXmlObjectAttribute]
        [System.ComponentModel.Browsable(false)]
        public AuditEventFilterDictionary Files
        {
            get 
            {
                object result;
                // Once created or assigned, the same dictionary instance is returned on every
                // read.
                if (m_objects.TryGetValue(FilesSchemaName, out result))
                {
                    return (AuditEventFilterDictionary)result;
                }
                else
                {
                    // The dictionary factory, in its default path, compares keys with
                    // InvariantCultureIgnoreCase, so "a.log" and "A.LOG" name the same entry.
                    AuditEventFilterDictionary tempAuditEventFilterDictionary = AuditEventFilterDictionary.ManufactureInstance();
                    if(tempAuditEventFilterDictionary != null)
                    {
                        // Storing and subscribing here makes the first read create an owned, empty
                        // collection without raising OnChanging or OnChanged.
                        m_objects[FilesSchemaName] = tempAuditEventFilterDictionary;
                        SubscribeToChildObject(FilesSchemaName, tempAuditEventFilterDictionary);
                    }
                    return tempAuditEventFilterDictionary;
                }
            }

            set 
            {
                // A dictionary that already belongs to another parent is refused, so one instance
                // cannot sit under two owners.
                if(value != null && value.IsOwned)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
            
                object currentValue;
                bool last_in_default = false;

                m_objects.TryGetValue(FilesSchemaName,out currentValue);
                // Whether the slot was empty is captured before the change and passed as the last
                // argument of the event args.
                last_in_default = IsObjectNull(FilesSchemaName);

                PropertyArgs eventArgs = new PropertyArgs(this, FilesSchemaName, true, value,currentValue,last_in_default);
                OnChanging(this, eventArgs);

                // The old child's subscription is dropped before replacement so its later changes
                // no longer bubble up through this object.
                if(currentValue != null)
                {
                    UnsubscribeFromChildObject(FilesSchemaName);
                }

                m_objects[FilesSchemaName] = value;

                if(value == null)
                {
                    // Assigning null removes the slot entirely, so the next read of Files creates
                    // a fresh empty dictionary.
                    m_objects.Remove(FilesSchemaName);
                }
                if(value != null)
                {
                    // The new dictionary is subscribed before the change events run, so handlers
                    // already see it attached.
                    SubscribeToChildObject(FilesSchemaName, value);
                }

                Manager tm = TransactionManager;
                try
                {
                    if(tm != null)
                    {
                        tm.BeginTransaction();
                    }
                    eventArgs.Type = ValroTro.Aom.Events.Action.Modify;
                    // The args built before the swap still carry the old dictionary as the
                    // previous value.
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(FilesSchemaName);
                    if(tm != null)
                    {
                        tm.Commit();
                    }	
                }
                catch(Exception e)
                {
                    // Rollback any changes we just made if the exception is a validation exception else our object will be in an invalid state - SVRM-1309
                    if(e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if(tm != null)
                        {
                            tm.Undo();
                        }
                    }
                    // roll back all changes in the branch for any other type of exception
                    else
                    {
                        // For errors other than business-rule violations, Rollback is called; the
                        // dictionary swap above stays in place unless the manager restores it.
                        if(tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    throw e;
                }
            }
        }
        #endregion

        #region Overrides
        public override string ToString()
        {
            // Returns the Xml form, which includes the Files collection when it is serialized as a
            // child object.
            return Xml;
        }
        #endregion


        #region Static Schema Class Name


        public static string AomStaticSchemaClassName = "AM.AuditEventFiltering";
        #endregion
    }
}
