/*
 * Models one audit filter entry: a File string and an Events string, both kept in the base
 * object's attribute map under their schema names. Reading an attribute returns the stored value,
 * or else the default declared in AMSchema.Definition.Static, and throws if the schema lacks the
 * entry. Writing stores the value first, then raises the change events inside a transaction of the
 * object's TransactionManager, which is undone or rolled back if a handler throws. Instances come
 * from ManufactureInstance, which can hand creation to a subclass named through the static fields
 * and calls Reset on the result before returning it.
 */
using System;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Events;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema.Structures;

namespace Bravitor.AM
{
    /// <summary>Naming service implementation for Audit Event File(*).</summary>
    [Serializable]
    [AomXmlClassAttribute(FullyQualifiedName = "AM.AuditEventFilter")]
    public class AuditEventFilter:
        AomObject
    {
        /// <summary>
        /// When this and SubClassName are both set and the name is non-empty, every
        /// ManufactureInstance call is routed to that type's ManufactureInstance instead of the
        /// protected constructor.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        public static string SubClassName;

        #region Schema Names

        /// <summary>Schema constant for property File.</summary>
        public const string FileSchemaName = "File";

        /// <summary>Schema constant for property Events.</summary>
        public const string EventsSchemaName = "Events";

        #endregion

        #region Constructors

        /// <summary>Prevents a default instance of the <see cref="AuditEventFilter"/> class from being created.</summary>
        protected AuditEventFilter()
        :base()
        {
        }

        /// <summary>Factory method for AuditEventFilter</summary>
        public static AuditEventFilter ManufactureInstance()
        {
            AuditEventFilter theInstance = null;
            // An empty SubClassName counts as unset, so creation falls through to the plain
            // constructor.
            if(SubClassAssembly != null && SubClassName != null && SubClassName.Length >0)
            {
                Type subClassType;
                subClassType = SubClassAssembly.GetType(SubClassName);
                // The subclass factory is invoked as a static method with no arguments; a result
                // that is not an AuditEventFilter becomes null through the as cast and is caught
                // by the check below.
                theInstance = subClassType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as AuditEventFilter;
            }
            else
            {
                theInstance = new AuditEventFilter();
            }

            // check manufacture successful
            if(theInstance == null)
            {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class " + "AuditEventFilter");
            }

            // Reset runs on both creation paths, so a subclass instance is reset here even if its
            // own factory already did so.
            theInstance.Reset();

            return theInstance;
        }

        #endregion

        #region Schema Definition

        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            // Reads the shared static field, so reassigning AomStaticSchemaClassName changes the
            // name reported by every instance.
            get {return AuditEventFilter.AomStaticSchemaClassName;}
        }

        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get { return AMSchema.Definition;}
        }

        #endregion

        #region Attributes

        /// <summary>The file that needs auditing.</summary>
        [AomXmlAttributeAttribute]
        public string File
        {
            get 
            {
                // result is cached: This adds to construction costs
                object theVal;
                // An explicitly stored value wins over the schema default. A stored null comes
                // back as an empty string, because Convert.ToString returns that for a null
                // object.
                if(m_attributes.TryGetValue(FileSchemaName, out theVal))
                {
                    return Convert.ToString(theVal);
                }
                AomAttribute theAttrib;
                // The schema is looked up by the fully qualified name, not by FileSchemaName, so
                // the two must stay in step.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.AuditEventFilter.File", out theAttrib))
                {
                    return Convert.ToString(theAttrib.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute " +
                "'AM.AuditEventFilter.File" +
                "' is not defined in the static schema " +
                "Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem " +
                "with the code generator or you have manually modified the code. ");

            }

            set 
            {
                // Generic handling
                object curVal;
                bool use_default = false;
                // When nothing is stored yet, the schema default is reported as the previous value
                // and use_default flags that case; if the schema has no entry, curVal stays null
                // and the flag stays false.
                if(!m_attributes.TryGetValue(FileSchemaName,out curVal))
                {
                    AomAttribute theAttrib;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.AuditEventFilter.File", out theAttrib))
                    {
                        curVal = Convert.ToString(theAttrib.Default);
                        use_default = true;
                    }
                }

                // The args carry the new value and the previous (or default) value, so handlers
                // can compare them.
                PropertyArgs eventArgs = new PropertyArgs(this, FileSchemaName, true, value,curVal,use_default);
                OnChanging(this, eventArgs);
                // The value is stored before the transaction starts; with no TransactionManager,
                // nothing in this setter undoes it if a handler throws.
                m_attributes[FileSchemaName] = value;
                
                Manager tm = TransactionManager;
                try
                {
                    if(tm != null)
                    {
                        tm.BeginTransaction();
                    }
                    // The same args object raised to OnChanging is reused for OnChanged, now
                    // marked as a Modify.
                    eventArgs.Type = ValroTro.Aom.Events.Action.Modify;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(FileSchemaName);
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
                        // A business-rule violation raised by a change handler leads to Undo on
                        // the manager, while any other exception leads to Rollback; in both cases
                        // the exception reaches the caller.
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


        /// <summary>The events to audit</summary>
        [AomXmlAttributeAttribute]
        public string Events
        {
            get 
            {
                // result is cached: This adds to construction costs
                object theVal;
                if(m_attributes.TryGetValue(EventsSchemaName, out theVal))
                {
                    return Convert.ToString(theVal);
                }
                AomAttribute theAttrib;
                // Same lookup as for File, keyed by "AM.AuditEventFilter.Events"; a schema without
                // this entry makes the getter throw rather than return a value.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.AuditEventFilter.Events", out theAttrib))
                {
                    return Convert.ToString(theAttrib.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute " +
                "'AM.AuditEventFilter.Events" +
                "' is not defined in the static schema " +
                "Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem " +
                "with the code generator or you have manually modified the code. ");

            }

            set 
            {
                // Generic handling
                object curVal;
                bool use_default = false;
                if(!m_attributes.TryGetValue(EventsSchemaName,out curVal))
                {
                    AomAttribute theAttrib;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.AuditEventFilter.Events", out theAttrib))
                    {
                        curVal = Convert.ToString(theAttrib.Default);
                        use_default = true;
                    }
                }

                PropertyArgs eventArgs = new PropertyArgs(this, EventsSchemaName, true, value,curVal,use_default);
                OnChanging(this, eventArgs);
                // As with File, Events is written before the transaction, and the catch path below
                // leaves restoring it to the manager.
                m_attributes[EventsSchemaName] = value;
                
                Manager tm = TransactionManager;
                try
                {
                    if(tm != null)
                    {
                        tm.BeginTransaction();
                    }
                    eventArgs.Type = ValroTro.Aom.Events.Action.Modify;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(EventsSchemaName);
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
            // Returns the object's Xml form, so string conversion yields the serialized object.
            return Xml;
        }
        #endregion


        #region Static Schema Class Name


        public static string AomStaticSchemaClassName = "AM.AuditEventFilter";
        #endregion
    }
}
