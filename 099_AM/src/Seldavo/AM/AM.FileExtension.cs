/*
 * Defines a file-extension element of the AM schema model that carries one Name attribute.
 * Instances are built through ManufactureInstance, which can delegate to a configured subclass and
 * always resets the result. Name returns the value stored in the inherited attribute map, or the
 * schema default when nothing is stored. Its setter raises a changing notification, stores the
 * value, then raises the changed notifications inside a transaction when a transaction manager
 * exists. The transaction is undone or rolled back on failure.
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
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;

namespace Seldavo.AM
{
    [System.Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.FileExtension")]
    public class FileExtension : AomObject
    {
        /// <summary>
        /// With SubClassName set to a non-empty type name, this assembly supplies the type whose
        /// static ManufactureInstance is called instead of the constructor.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        public static string SubClassName;
        
        #region Constants and public static variables

        public static string AomStaticSchemaClassName = "AM.FileExtension";

        /// <summary>
        ///Schema name for element: Name
        /// </summary>
        public const string NameSchemaName = "Name";

        #endregion

        
        #region Private constructors

        protected FileExtension()
        {
        }

        #endregion

        
        #region Public static methods
        /// <summary>
        /// The subclass method is called with no arguments. A result that is not a FileExtension
        /// makes the cast yield null, which throws instead of returning null.
        /// </summary>
        public static FileExtension ManufactureInstance()
        {
            FileExtension newInstance = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type t = SubClassAssembly.GetType(SubClassName);
                newInstance = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as FileExtension;
            }
            else
            {
                newInstance = new FileExtension();
            }

            if (newInstance == null)
            {
				throw new AomExceptions("ERROR: Failed to create an instance of class FileExtension");
            }
            // Both creation paths reset the instance before returning it.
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
        public string Name
        {
            get
            {
                object tmp;
                // A stored value wins; Convert.ToString returns an empty string for a stored null.
                if (m_attributes.TryGetValue(NameSchemaName, out tmp))
                    return Convert.ToString(tmp);
                else
                {
                    AomAttribute attrib;
                    // Falls back to the schema default under the qualified name
                    // "AM.FileExtension.Name", and throws if the schema lacks that entry.
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileExtension.Name", out attrib))
                        return Convert.ToString(attrib.Default);
                    else
                        throw new ApplicationException
                            ("ERROR: The attribute 'AM.FileExtension.Name' is not defined in the static schema Seldavo.AMSchema.Definition.Static. " +
                                    "This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
            }
            set
            {
                // Declare a property change event args instance (this raises both cancelable and changed events)
                
                object oldVal;
                bool oldIsNull = false;
                // Without a stored value, the event's old value is the schema default and
                // oldIsNull is true. If the schema also lacks the entry, oldVal remains null and
                // oldIsNull false.
                if(! m_attributes.TryGetValue(NameSchemaName, out oldVal))
                {
                    AomAttribute attrib;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileExtension.Name", out attrib))
                    {
                        oldVal = Convert.ToString(attrib.Default);
                        oldIsNull = true;
                    }
                }
                AomEvents.PropertyArgs e = new AomEvents.PropertyArgs(this, NameSchemaName, true, value, oldVal, oldIsNull);
                // The changing notification fires before the write and outside the transaction.
                OnChanging(this, e);
                
                // Stored before the transaction begins, so the transaction wraps only the changed
                // notifications.
                m_attributes[NameSchemaName] = value;

                AomTransactions.Manager tm = TransactionManager;
                try
                {
                    if(tm != null)
                        tm.BeginTransaction();
                    e.Type = AomEvents.Action.PropertyChanged;
                    OnChanged(this, e);
                    OnPropertyChanged(NameSchemaName);
                    if(tm != null)
                        tm.Commit();
                }
                catch (Exception exc)
                {
                    // A business-rule violation is undone and any other exception rolled back; the
                    // exception is then rethrown.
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
