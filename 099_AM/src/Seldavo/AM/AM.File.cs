/*
 * Defines a file rule item of the AM schema model with three scalar attributes and two owned child
 * objects. The scalars are kept in the inherited attribute map and fall back to schema defaults
 * when unset. The children live in the inherited object map and are created on first read. Every
 * setter follows the same order: raise the changing notification, write the map, then raise the
 * changed notifications inside a transaction when a manager exists. A business-rule violation
 * triggers an undo and any other failure a rollback before rethrowing.
 */
using System;
using System.Collections.Generic;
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
    [AomXmlClass(FullyQualifiedName = "AM.File")]
    public class File : RuleItemWithArguments
    {
        /// <summary>
        /// When this and a non-empty SubClassName are set, ManufactureInstance calls the named
        /// type's static ManufactureInstance instead of this class's constructor.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        public static string SubClassName;
        
        #region Constants and public static variables

        public static string AomStaticSchemaClassName = "AM.File";

        /// <summary>
        ///Schema name for element: ApplyAccessTimes
        /// </summary>
        public const string ApplyAccessTimesSchemaName = "ApplyAccessTimes";

        /// <summary>
        ///Schema name for element: TrustedOwnershipChecking
        /// </summary>
        public const string TrustedOwnershipCheckingSchemaName = "TrustedOwnershipChecking";

        /// <summary>
        ///Schema name for element: ApplicationLimit
        /// </summary>
        public const string ApplicationLimitSchemaName = "ApplicationLimit";

        /// <summary>
        ///Schema name for element: AccessTimes
        /// </summary>
        public const string AccessTimesSchemaName = "AccessTimes";

        /// <summary>
        ///Schema name for element: Metadata
        /// </summary>
        public const string MetadataSchemaName = "Metadata";

        #endregion

        
        #region Private constructors

        protected File()
        {
        }

        #endregion

        
        #region Public static methods
        public static File ManufactureInstance()
        {
            File newInstance = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type t = SubClassAssembly.GetType(SubClassName);
                // If the subclass result is not a File, the cast gives null and the check below
                // throws.
                newInstance = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as File;
            }
            else
            {
                newInstance = new File();
            }

            if (newInstance == null)
            {
				throw new AomExceptions("ERROR: Failed to create an instance of class File");
            }
            // Every instance, from either path, is reset before it is returned.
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
        public bool ApplyAccessTimes
        {
            get
            {
                object tmp;
                // A stored value wins; Convert.ToBoolean reads a stored null as false.
                if (m_attributes.TryGetValue(ApplyAccessTimesSchemaName, out tmp))
                    return Convert.ToBoolean(tmp);
                else
                {
                    AomAttribute attrib;
                    // The fallback is the schema default, looked up by the qualified name. A
                    // missing schema entry is treated as a generation error and throws.
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.File.ApplyAccessTimes", out attrib))
                        return Convert.ToBoolean(attrib.Default);
                    else
                        throw new ApplicationException
                            ("ERROR: The attribute 'AM.File.ApplyAccessTimes' is not defined in the static schema Seldavo.AMSchema.Definition.Static. " +
                                    "This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
            }
            set
            {
                // Declare a property change event args instance (this raises both cancelable and changed events)
                
                object oldVal;
                bool oldIsNull = false;
                // With nothing stored, the event reports the schema default as the old value and
                // marks oldIsNull true. If the schema lacks the entry too, oldVal stays null and
                // oldIsNull false.
                if(! m_attributes.TryGetValue(ApplyAccessTimesSchemaName, out oldVal))
                {
                    AomAttribute attrib;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.File.ApplyAccessTimes", out attrib))
                    {
                        oldVal = Convert.ToBoolean(attrib.Default);
                        oldIsNull = true;
                    }
                }
                AomEvents.PropertyArgs e = new AomEvents.PropertyArgs(this, ApplyAccessTimesSchemaName, true, value, oldVal, oldIsNull);
                // This notification fires before the map is written and outside the transaction.
                OnChanging(this, e);
                
                // The value is boxed into the attribute map before the transaction starts, so only
                // the changed notifications are covered by it.
                m_attributes[ApplyAccessTimesSchemaName] = value;

                AomTransactions.Manager tm = TransactionManager;
                try
                {
                    if(tm != null)
                        tm.BeginTransaction();
                    e.Type = AomEvents.Action.PropertyChanged;
                    OnChanged(this, e);
                    OnPropertyChanged(ApplyAccessTimesSchemaName);
                    if(tm != null)
                        tm.Commit();
                }
                catch (Exception exc)
                {
                    // A business-rule violation is undone and any other exception is rolled back;
                    // in both cases the exception propagates to the caller.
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



        [AomXmlAttribute]
        public bool TrustedOwnershipChecking
        {
            get
            {
                object tmp;
                // Same lookup order as ApplyAccessTimes: stored value first, then the
                // "AM.File.TrustedOwnershipChecking" schema default.
                if (m_attributes.TryGetValue(TrustedOwnershipCheckingSchemaName, out tmp))
                    return Convert.ToBoolean(tmp);
                else
                {
                    AomAttribute attrib;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.File.TrustedOwnershipChecking", out attrib))
                        return Convert.ToBoolean(attrib.Default);
                    else
                        throw new ApplicationException
                            ("ERROR: The attribute 'AM.File.TrustedOwnershipChecking' is not defined in the static schema Seldavo.AMSchema.Definition.Static. " +
                                    "This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
            }
            set
            {
                // Declare a property change event args instance (this raises both cancelable and changed events)
                
                object oldVal;
                bool oldIsNull = false;
                // The old value for the event comes from the map or, failing that, the schema
                // default, and oldIsNull records which source was used.
                if(! m_attributes.TryGetValue(TrustedOwnershipCheckingSchemaName, out oldVal))
                {
                    AomAttribute attrib;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.File.TrustedOwnershipChecking", out attrib))
                    {
                        oldVal = Convert.ToBoolean(attrib.Default);
                        oldIsNull = true;
                    }
                }
                AomEvents.PropertyArgs e = new AomEvents.PropertyArgs(this, TrustedOwnershipCheckingSchemaName, true, value, oldVal, oldIsNull);
                // Raised before the write, outside the transaction that wraps the changed
                // notifications.
                OnChanging(this, e);
                
                m_attributes[TrustedOwnershipCheckingSchemaName] = value;

                AomTransactions.Manager tm = TransactionManager;
                try
                {
                    if(tm != null)
                        tm.BeginTransaction();
                    e.Type = AomEvents.Action.PropertyChanged;
                    OnChanged(this, e);
                    OnPropertyChanged(TrustedOwnershipCheckingSchemaName);
                    if(tm != null)
                        tm.Commit();
                }
                catch (Exception exc)
                {
                    // The undo-versus-rollback choice depends only on whether the exception is an
                    // AomBusinessRuleViolationException.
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



        [AomXmlAttribute]
        public int ApplicationLimit
        {
            get
            {
                object tmp;
                // Convert.ToInt32 reads a stored null as 0; otherwise the stored value or the
                // schema default is converted.
                if (m_attributes.TryGetValue(ApplicationLimitSchemaName, out tmp))
                    return Convert.ToInt32(tmp);
                else
                {
                    AomAttribute attrib;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.File.ApplicationLimit", out attrib))
                        return Convert.ToInt32(attrib.Default);
                    else
                        throw new ApplicationException
                            ("ERROR: The attribute 'AM.File.ApplicationLimit' is not defined in the static schema Seldavo.AMSchema.Definition.Static. " +
                                    "This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
            }
            set
            {
                // Declare a property change event args instance (this raises both cancelable and changed events)
                
                object oldVal;
                bool oldIsNull = false;
                // Example: setting ApplicationLimit to 5 when nothing is stored sends the event a
                // new value of 5, the schema default converted to int as the old value, and
                // oldIsNull true.
                if(! m_attributes.TryGetValue(ApplicationLimitSchemaName, out oldVal))
                {
                    AomAttribute attrib;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.File.ApplicationLimit", out attrib))
                    {
                        oldVal = Convert.ToInt32(attrib.Default);
                        oldIsNull = true;
                    }
                }
                AomEvents.PropertyArgs e = new AomEvents.PropertyArgs(this, ApplicationLimitSchemaName, true, value, oldVal, oldIsNull);
                // Raised before the write and outside the transaction.
                OnChanging(this, e);
                
                m_attributes[ApplicationLimitSchemaName] = value;

                AomTransactions.Manager tm = TransactionManager;
                try
                {
                    if(tm != null)
                        tm.BeginTransaction();
                    e.Type = AomEvents.Action.PropertyChanged;
                    OnChanged(this, e);
                    OnPropertyChanged(ApplicationLimitSchemaName);
                    if(tm != null)
                        tm.Commit();
                }
                catch (Exception exc)
                {
                    // Business-rule violations are undone, other failures rolled back, then
                    // rethrown.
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




        /// <summary>
        /// The object properties differ from the scalars: the getter creates a missing child
        /// instead of using a schema default, and the setter manages ownership and event
        /// subscriptions.
        /// </summary>
        [AomXmlObject] [Browsable(false)]
        public AccessTimes AccessTimes
        {
            get
            {
                object tmp;
                // An existing child is returned as is; only a missing entry leads to creation.
                if (m_objects.TryGetValue(AccessTimesSchemaName, out tmp))
                {
                    return ((AccessTimes)tmp);
                }
                else
                {
                    // Reading the property has side effects: a missing child is manufactured,
                    // cached and subscribed to, without raising any change notification.
                    AccessTimes newInstance = Seldavo.AM.AccessTimes.ManufactureInstance();

                    // If the factory returns null, nothing is cached and null is returned to the
                    // caller.
                    if (newInstance != null)
                    {
                        m_objects[AccessTimesSchemaName] = newInstance;
                        SubscribeToChildObject(AccessTimesSchemaName, newInstance);
                    }
                    return newInstance;
                }
            }
            set
            {
                // A value that already reports IsOwned is rejected before any event fires or any
                // state changes; null is accepted.
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }

                object oldValue;
                bool oldIsNull = false;
                
                m_objects.TryGetValue(AccessTimesSchemaName, out oldValue);
                // oldIsNull is taken from IsObjectNull, not from whether the lookup found an
                // entry.
                oldIsNull = IsObjectNull(AccessTimesSchemaName);

                AomEvents.PropertyArgs e = new AomEvents.PropertyArgs(this, AccessTimesSchemaName, true, value, oldValue, oldIsNull);
                OnChanging(this, e);

                // The old child is unsubscribed only after the changing notification.
                if (oldValue != null)
                {
                    UnsubscribeFromChildObject(AccessTimesSchemaName);
                }

                // Assigning null stores and then removes the entry, so the next read manufactures
                // a fresh AccessTimes.
                m_objects[AccessTimesSchemaName] = value;
                if (value == null)
                    m_objects.Remove(AccessTimesSchemaName);


                // Subscribing lets the new child's events reach this object.
                if (value != null)
                {
                    SubscribeToChildObject(AccessTimesSchemaName, (AomObjectBase)value);
                }

                // The child swap above is complete before the transaction starts; only the changed
                // notifications run inside it.
                AomTransactions.Manager tm = TransactionManager;
                try
                {
                    if (tm != null)
                        tm.BeginTransaction();
                    e.Type = AomEvents.Action.PropertyChanged;
                    OnChanged(this, e);
                    OnPropertyChanged(AccessTimesSchemaName);
                    if (tm != null)
                        tm.Commit();
                }

                catch (Exception exc)
                {
                    // Business-rule violations are undone, other exceptions rolled back, and the
                    // exception is rethrown.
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


        /// <summary>
        /// Follows the same lazy-creation and ownership pattern as AccessTimes, for a FileMetadata
        /// child.
        /// </summary>
        [AomXmlObject] [Browsable(false)]
        public FileMetadata Metadata
        {
            get
            {
                object tmp;
                // A cached child is returned directly.
                if (m_objects.TryGetValue(MetadataSchemaName, out tmp))
                {
                    return ((FileMetadata)tmp);
                }
                else
                {
                    // A missing child is manufactured, cached and subscribed to on first read.
                    FileMetadata newInstance = Seldavo.AM.FileMetadata.ManufactureInstance();

                    if (newInstance != null)
                    {
                        m_objects[MetadataSchemaName] = newInstance;
                        SubscribeToChildObject(MetadataSchemaName, newInstance);
                    }
                    return newInstance;
                }
            }
            set
            {
                // Rejects a value that already reports IsOwned before anything changes.
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }

                object oldValue;
                bool oldIsNull = false;
                
                m_objects.TryGetValue(MetadataSchemaName, out oldValue);
                oldIsNull = IsObjectNull(MetadataSchemaName);

                AomEvents.PropertyArgs e = new AomEvents.PropertyArgs(this, MetadataSchemaName, true, value, oldValue, oldIsNull);
                OnChanging(this, e);

                if (oldValue != null)
                {
                    UnsubscribeFromChildObject(MetadataSchemaName);
                }

                // A null assignment leaves no entry, so a later read creates a new FileMetadata.
                m_objects[MetadataSchemaName] = value;
                if (value == null)
                    m_objects.Remove(MetadataSchemaName);


                if (value != null)
                {
                    SubscribeToChildObject(MetadataSchemaName, (AomObjectBase)value);
                }

                // The transaction covers only the changed notifications, not the swap of the
                // child.
                AomTransactions.Manager tm = TransactionManager;
                try
                {
                    if (tm != null)
                        tm.BeginTransaction();
                    e.Type = AomEvents.Action.PropertyChanged;
                    OnChanged(this, e);
                    OnPropertyChanged(MetadataSchemaName);
                    if (tm != null)
                        tm.Commit();
                }

                catch (Exception exc)
                {
                    // Business-rule violations are undone, anything else rolled back, then
                    // rethrown.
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
