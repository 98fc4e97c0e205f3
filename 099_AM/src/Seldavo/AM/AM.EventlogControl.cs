/*
 * Defines an event-log control element of the AM schema model that holds one LogName attribute.
 * Instances come from ManufactureInstance, which can hand creation to a configured subclass and
 * resets whatever it returns. LogName reads its stored value from the inherited attribute map, or
 * else the schema default. Its setter raises a changing notification, stores the value, then
 * raises the changed notifications inside a transaction whenever a transaction manager is present.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using ComponentModelAttributes=System.ComponentModel.AttributeCollection;
using AomEvents=ValroTro.Aom.Events;
using AomExceptions=ValroTro.Aom.AomApplicationException;
using AomSerialization=ValroTro.Aom.Serialization.Attributes;
using AomTransactions=ValroTro.Aom.Transactions;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;

namespace Seldavo.AM
{
    [System.Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.EventlogControl")]
    public class EventlogControl : SystemControl
    {
        /// <summary>
        /// Together with SubClassName, this redirects ManufactureInstance to a static
        /// ManufactureInstance on the named type. Both must be set and the name must be non-empty;
        /// otherwise this class itself is built.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        public static string SubClassName;
        
        #region Constants and public static variables

        public static string AomStaticSchemaClassName = "AM.EventlogControl";

        /// <summary>
        ///Schema name for element: LogName
        /// </summary>
        public const string LogNameSchemaName = "LogName";

        #endregion

        
        #region Private constructors

        protected EventlogControl()
        {
        }

        #endregion

        
        #region Public static methods
        /// <summary>
        /// The subclass method is invoked with no arguments. If its result is not an
        /// EventlogControl, the "as" cast yields null and the method throws rather than returning
        /// null.
        /// </summary>
        public static EventlogControl ManufactureInstance()
        {
            EventlogControl newInstance = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type t = SubClassAssembly.GetType(SubClassName);
                newInstance = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as EventlogControl;
            }
            else
            {
                newInstance = new EventlogControl();
            }

            if (newInstance == null)
            {
				throw new AomExceptions("ERROR: Failed to create an instance of class EventlogControl");
            }
            // Reset runs on both creation paths, so every returned instance has been reset.
            newInstance.Reset();
            return newInstance;
        }

        #endregion

        
        #region Public class properties and methods

        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get { return AomStaticSchemaClassName; }
        }

        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get { return AMSchema.Definition; }
        }




        [AomXmlAttribute]
        public virtual string LogName
        {
            get
            {
                object tmp;
                // A stored value wins over the schema default. Convert.ToString turns a stored
                // null into an empty string.
                if (m_attributes.TryGetValue(LogNameSchemaName, out tmp))
                    return Convert.ToString(tmp);
                else
                {
                    AomAttribute attrib;
                    // The schema is keyed by the qualified "class.attribute" name, while
                    // m_attributes uses the short name.
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EventlogControl.LogName", out attrib))
                        return Convert.ToString(attrib.Default);
                    else
                        throw new ApplicationException
                            ("ERROR: The attribute 'AM.EventlogControl.LogName' is not defined in the static schema Seldavo.AMSchema.Definition.Static. " +
                                    "This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
            }
            set
            {
                // Declare a property change event args instance (this raises both cancelable and changed events)
                
                object oldVal;
                bool oldIsNull = false;
                // When nothing is stored, the event's old value is the schema default and
                // oldIsNull is true. If the schema also lacks the attribute, oldVal stays null and
                // oldIsNull stays false.
                if(! m_attributes.TryGetValue(LogNameSchemaName, out oldVal))
                {
                    AomAttribute attrib;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EventlogControl.LogName", out attrib))
                    {
                        oldVal = Convert.ToString(attrib.Default);
                        oldIsNull = true;
                    }
                }
                AomEvents.PropertyArgs e = new AomEvents.PropertyArgs(this, LogNameSchemaName, true, value, oldVal, oldIsNull);
                // Raised before the value is written and outside the transaction below.
                OnChanging(this, e);
                
                // The new value is already stored when the transaction begins, so only the changed
                // notifications run inside it.
                m_attributes[LogNameSchemaName] = value;

                AomTransactions.Manager tm = TransactionManager;
                try
                {
                    if(tm != null)
                        tm.BeginTransaction();
                    e.Type = AomEvents.Action.PropertyChanged;
                    OnChanged(this, e);
                    OnPropertyChanged(LogNameSchemaName);
                    if(tm != null)
                        tm.Commit();
                }
                catch (Exception exc)
                {
                    // A business-rule violation from the change handlers is undone, and any other
                    // exception rolls the transaction back. Either way the exception is rethrown
                    // to the caller.
                    if (exc is AomBusinessRuleViolationException)
                    {
                        if (tm != null)
                            tm.Undo();
                    }
                    else
                    {
                        if (tm != null)
                            tm.Rollback();
                    }

                    throw exc;
                }
            }
        }





        #endregion

        #region Generated Code

        /// <summary>
        /// Returns the dot net framework's xml serialization string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return this.Xml;
        }

        #endregion

    }

}
