/*
 * Exposes three AM schema classes: reporting-server settings, a process rule holding two file
 * collections, and a map of process rules keyed by Name. Scalar settings sit in the base class's
 * m_attributes under their short schema names and fall back to AMSchema.Definition defaults when
 * unset, while child collections sit in m_objects and are created on first read. Each setter calls
 * OnChanging before storing, then raises OnChanged and OnPropertyChanged inside a transaction when
 * a manager is present, undoing or rolling back on failure. Static ManufactureInstance methods
 * build and Reset instances, optionally redirected to a subclass named in public static fields.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Serialization.Attributes;

namespace Seldavo.AM
{
/// <summary>
/// Class: PDMReportingServer
/// </summary>
[Serializable]
[ValroTro.Aom.Serialization.Attributes.AomXmlClass(FullyQualifiedName="AM.PDMReportingServer")]
public class PDMReportingServer : AomObject
    {
        /// <summary>
        /// Creates an instance of the class PDMReportingServer
        /// </summary>
        /// <returns>An instance of the class PDMReportingServer</returns>
        public static PDMReportingServer ManufactureInstance()
        {
            // Builds a ready-to-use object in two steps: choose the concrete type, then call Reset
            // on it. Because SubClassAssembly and SubClassName are static, setting them redirects
            // every later call in the process, including calls from code that only refers to this
            // class.
            PDMReportingServer retVal = null;

            // The redirect needs both an assembly and a non-empty type name; if either is missing
            // the plain class is built instead, so setting SubClassName to null or to a
            // zero-length string turns the hook off.
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                // SubClassName must be a type name that Assembly.GetType can resolve inside
                // SubClassAssembly, such as a namespace-qualified class name.
                Type t = SubClassAssembly.GetType(SubClassName);

                // Calls the subclass's own static ManufactureInstance through reflection with no
                // arguments. The 'as' cast turns a result that is not a PDMReportingServer into
                // null, which the check below reports as a creation failure.
                retVal = t.InvokeMember("ManufactureInstance",
                    System.Reflection.BindingFlags.InvokeMethod,
                    null,
                    null,
                    null) as PDMReportingServer;
            }
            else
            {
                // The protected constructor is reachable here because this static method is
                // declared inside the class.
                retVal = new PDMReportingServer();
            }

            // A null result can come only from the reflection path, when the invoked method
            // returns null or an object of an unrelated type.
            if (retVal == null) throw new AomApplicationException("ERROR: Failed to create an instance of class PDMReportingServer");

            // Reset runs on the object from either path before it is returned, including an object
            // already built by a subclass's factory.
            retVal.Reset();

            return retVal;
        }

        /// <summary>
        /// Protected constructor for PDMReportingServer.
        /// </summary>
        protected PDMReportingServer()
        { }

        /// <summary>
        /// ReportingServerName
        /// </summary>
        public const string ReportingServerNameSchemaName = "ReportingServerName";
        /// <summary>
        /// ReportingServerHttpPort
        /// </summary>
        public const string ReportingServerHttpPortSchemaName = "ReportingServerHttpPort";
        /// <summary>
        /// ReportingServerSecureHttpPort
        /// </summary>
        public const string ReportingServerSecureHttpPortSchemaName = "ReportingServerSecureHttpPort";
        /// <summary>
        /// ReportingServerSecureConnection
        /// </summary>
        public const string ReportingServerSecureConnectionSchemaName = "ReportingServerSecureConnection";
        /// <summary>
        /// ReportingServerIgnoreCertificateErrors
        /// </summary>
        public const string ReportingServerIgnoreCertificateErrorsSchemaName = "ReportingServerIgnoreCertificateErrors";

        /// <summary>
        /// A static reference to the static schema class name
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.PDMReportingServer";

        /// <summary>
        /// The Subclass Assembly field.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;

        /// <summary>
        /// The Subclass Name
        /// </summary>
        public static string SubClassName;

        /// <summary>
        /// AomSchemaClassName refers to the name of the schema class that describes this AOM object
        /// </summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName { get { return "AM.PDMReportingServer"; } }

        /// <summary>
        /// This property provides a reference to the static PDMReportingServerSchema object.
        /// </summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return AMSchema.Definition; } }

        /// <summary>
        /// Accesses the ReportingServerName attribute.
        /// </summary>
        [AomXmlAttribute]
        
        public System.String ReportingServerName
        {
            // Returns the stored value if one was set, otherwise the schema default; the default
            // is not written back into m_attributes, so the schema lookup is repeated on every get
            // until a value is assigned.
            get
            {
                object o;
                // m_attributes is keyed by the short schema name, e.g. 'ReportingServerName',
                // while the schema lookup below uses the class-qualified form
                // 'AM.PDMReportingServer.ReportingServerName'. Convert.ToString turns whatever
                // object was stored into text.
                if (m_attributes.TryGetValue(ReportingServerNameSchemaName, out o))
                {
                    return Convert.ToString(o);
                }
                else
                {
                    // The attribute hasn't been set yet so use the default value 
                    AomAttribute retVal;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerName", out retVal))
                    {
                        // The default goes through the same Convert call as a stored value, so
                        // both are returned as the same type.
                        return Convert.ToString(retVal.Default);
                    }
                    else
                    {
                        // Thrown only when neither a stored value nor a schema attribute exists,
                        // which means the static schema and this wrapper disagree on the attribute
                        // name.
                        throw new System.ApplicationException ("ERROR: The attribute 'AM.PDMReportingServer.ReportingServerName' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            // Captures the old value, calls OnChanging, stores the new value, then raises
            // OnChanged and OnPropertyChanged inside a transaction when a TransactionManager is
            // present.
            set
            {
            
                object oldValue;
                bool defaulted = false;

                // When nothing was stored yet, the schema default stands in as the old value and
                // defaulted records that it came from the schema. If the schema lacks the
                // attribute, oldValue stays null and defaulted stays false.
                if (!m_attributes.TryGetValue(ReportingServerNameSchemaName, out oldValue))
                {
                    AomAttribute retVal;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerName", out retVal))
                    {
                        oldValue = Convert.ToString(retVal.Default);
                        defaulted = true;
                    }
                }

                // The args carry the property name, new value, old value and defaulted flag; the
                // same instance is passed to OnChanged below after its Type is switched to Set.
                PropertyArgs args = new PropertyArgs(this, ReportingServerNameSchemaName, true, value, oldValue, defaulted);

                // Any exception from OnChanging propagates before the store below, so m_attributes
                // keeps its previous contents and no transaction is opened.
                OnChanging(this, args);

                // if we get this far then we can set the new value
                m_attributes[ReportingServerNameSchemaName] = value;
                
                // Read once into a local so the begin, commit and undo or rollback calls below all
                // go to the same manager. With a null manager the events are still raised, just
                // without a transaction.
                Manager transManager = TransactionManager;

                try
                {
                    if (transManager != null)
                    {
                        // The transaction is opened after the value is already in m_attributes, so
                        // it wraps only the change notifications.
                        transManager.BeginTransaction();
                    }

                    // Marks the args as describing a completed set before they reach OnChanged
                    // listeners.
                    args.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged(this, args);

                    // OnPropertyChanged receives only the short schema name, the same key used in
                    // m_attributes.
                    OnPropertyChanged(ReportingServerNameSchemaName);
                    
                    if (transManager != null)
                    {
                        // Commit is reached only if both change notifications returned without
                        // throwing.
                        transManager.Commit();
                    }
                }
                catch (System.Exception ex)
                {
                    // A business-rule violation raised inside the try is answered with Undo; any
                    // other exception gets Rollback. Neither branch touches m_attributes directly,
                    // so whether the stored value is reverted depends on the manager.
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (transManager != null)
                        {
                            transManager.Undo();
                        }
                    }
                    else
                    {
                        if (transManager != null)
                        {
                            transManager.Rollback();
                        }
                    }

                    // The exception is rethrown after the transaction cleanup, so callers still
                    // see the failure.
                    throw ex;

                }

                }
        }

        /// <summary>
        /// Accesses the ReportingServerHttpPort attribute.
        /// </summary>
        [AomXmlAttribute]
        
        public System.UInt16 ReportingServerHttpPort
        {
            // Same lookup as ReportingServerName, but both stored and default values go through
            // Convert.ToUInt16, which throws OverflowException for numbers outside 0 to 65535 and
            // FormatException for text that is not a number.
            get
            {
                object o;
                if (m_attributes.TryGetValue(ReportingServerHttpPortSchemaName, out o))
                {
                    return Convert.ToUInt16(o);
                }
                else
                {
                    // The attribute hasn't been set yet so use the default value 
                    AomAttribute retVal;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerHttpPort", out retVal))
                    {
                        return Convert.ToUInt16(retVal.Default);
                    }
                    else
                    {
                        throw new System.ApplicationException ("ERROR: The attribute 'AM.PDMReportingServer.ReportingServerHttpPort' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            // Follows the same sequence as the ReportingServerName setter, with a range check
            // placed before the old value is captured.
            set
            {
            
                object oldValue;
                bool defaulted = false;

                AomMinValueOutOfRangeException e;

				if (value < (ushort) 0)
				{
					e = new AomMinValueOutOfRangeException(this, ReportingServerHttpPortSchemaName, value);
					throw (e);
				}

                if (!m_attributes.TryGetValue(ReportingServerHttpPortSchemaName, out oldValue))
                {
                    AomAttribute retVal;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerHttpPort", out retVal))
                    {
                        // Boxes the schema default as a UInt16, so PropertyArgs receives old and
                        // new values of the same type when the attribute was unset.
                        oldValue = Convert.ToUInt16(retVal.Default);
                        defaulted = true;
                    }
                }

                PropertyArgs args = new PropertyArgs(this, ReportingServerHttpPortSchemaName, true, value, oldValue, defaulted);

                OnChanging(this, args);

                // if we get this far then we can set the new value
                m_attributes[ReportingServerHttpPortSchemaName] = value;
                
                Manager transManager = TransactionManager;

                try
                {
                    if (transManager != null)
                    {
                        transManager.BeginTransaction();
                    }

                    args.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged(this, args);

                    OnPropertyChanged(ReportingServerHttpPortSchemaName);
                    
                    if (transManager != null)
                    {
                        transManager.Commit();
                    }
                }
                catch (System.Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (transManager != null)
                        {
                            transManager.Undo();
                        }
                    }
                    else
                    {
                        if (transManager != null)
                        {
                            transManager.Rollback();
                        }
                    }

                    throw ex;

                }

                }
        }

        /// <summary>
        /// Accesses the ReportingServerSecureHttpPort attribute.
        /// </summary>
        [AomXmlAttribute]
        
        public System.UInt16 ReportingServerSecureHttpPort
        {
            // Identical to ReportingServerHttpPort except that it reads the
            // ReportingServerSecureHttpPort entry and its own schema default.
            get
            {
                object o;
                if (m_attributes.TryGetValue(ReportingServerSecureHttpPortSchemaName, out o))
                {
                    return Convert.ToUInt16(o);
                }
                else
                {
                    // The attribute hasn't been set yet so use the default value 
                    AomAttribute retVal;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerSecureHttpPort", out retVal))
                    {
                        return Convert.ToUInt16(retVal.Default);
                    }
                    else
                    {
                        throw new System.ApplicationException ("ERROR: The attribute 'AM.PDMReportingServer.ReportingServerSecureHttpPort' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            // Mirrors the ReportingServerHttpPort setter for the secure port; the two ports are
            // stored and notified independently, with no check comparing them.
            set
            {
            
                object oldValue;
                bool defaulted = false;

                AomMinValueOutOfRangeException e;

				if (value < (ushort) 0)
				{
					e = new AomMinValueOutOfRangeException(this, ReportingServerSecureHttpPortSchemaName, value);
					throw (e);
				}

                if (!m_attributes.TryGetValue(ReportingServerSecureHttpPortSchemaName, out oldValue))
                {
                    AomAttribute retVal;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerSecureHttpPort", out retVal))
                    {
                        oldValue = Convert.ToUInt16(retVal.Default);
                        defaulted = true;
                    }
                }

                PropertyArgs args = new PropertyArgs(this, ReportingServerSecureHttpPortSchemaName, true, value, oldValue, defaulted);

                OnChanging(this, args);

                // if we get this far then we can set the new value
                m_attributes[ReportingServerSecureHttpPortSchemaName] = value;
                
                Manager transManager = TransactionManager;

                try
                {
                    if (transManager != null)
                    {
                        transManager.BeginTransaction();
                    }

                    args.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged(this, args);

                    OnPropertyChanged(ReportingServerSecureHttpPortSchemaName);
                    
                    if (transManager != null)
                    {
                        transManager.Commit();
                    }
                }
                catch (System.Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (transManager != null)
                        {
                            transManager.Undo();
                        }
                    }
                    else
                    {
                        if (transManager != null)
                        {
                            transManager.Rollback();
                        }
                    }

                    throw ex;

                }

                }
        }

        /// <summary>
        /// Accesses the ReportingServerSecureConnection attribute.
        /// </summary>
        [AomXmlAttribute]
        
        public System.Boolean ReportingServerSecureConnection
        {
            // Returns the stored flag or the schema default via Convert.ToBoolean, which accepts a
            // bool, a number (non-zero is true) or the text True or False in any letter case, and
            // throws FormatException for other text.
            get
            {
                object o;
                if (m_attributes.TryGetValue(ReportingServerSecureConnectionSchemaName, out o))
                {
                    return Convert.ToBoolean(o);
                }
                else
                {
                    // The attribute hasn't been set yet so use the default value 
                    AomAttribute retVal;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerSecureConnection", out retVal))
                    {
                        return Convert.ToBoolean(retVal.Default);
                    }
                    else
                    {
                        throw new System.ApplicationException ("ERROR: The attribute 'AM.PDMReportingServer.ReportingServerSecureConnection' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            // Same setter sequence as ReportingServerName, with no range check since both Boolean
            // values are valid.
            set
            {
            
                object oldValue;
                bool defaulted = false;

                if (!m_attributes.TryGetValue(ReportingServerSecureConnectionSchemaName, out oldValue))
                {
                    AomAttribute retVal;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerSecureConnection", out retVal))
                    {
                        // The default is converted to bool so PropertyArgs sees the same type for
                        // old and new values.
                        oldValue = Convert.ToBoolean(retVal.Default);
                        defaulted = true;
                    }
                }

                PropertyArgs args = new PropertyArgs(this, ReportingServerSecureConnectionSchemaName, true, value, oldValue, defaulted);

                OnChanging(this, args);

                // if we get this far then we can set the new value
                m_attributes[ReportingServerSecureConnectionSchemaName] = value;
                
                Manager transManager = TransactionManager;

                try
                {
                    if (transManager != null)
                    {
                        transManager.BeginTransaction();
                    }

                    args.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged(this, args);

                    OnPropertyChanged(ReportingServerSecureConnectionSchemaName);
                    
                    if (transManager != null)
                    {
                        transManager.Commit();
                    }
                }
                catch (System.Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (transManager != null)
                        {
                            transManager.Undo();
                        }
                    }
                    else
                    {
                        if (transManager != null)
                        {
                            transManager.Rollback();
                        }
                    }

                    throw ex;

                }

                }
        }

        /// <summary>
        /// Accesses the ReportingServerIgnoreCertificateErrors attribute.
        /// </summary>
        [AomXmlAttribute]
        
        public System.Boolean ReportingServerIgnoreCertificateErrors
        {
            // Read like ReportingServerSecureConnection; the two flags are independent entries in
            // m_attributes with separate schema defaults.
            get
            {
                object o;
                if (m_attributes.TryGetValue(ReportingServerIgnoreCertificateErrorsSchemaName, out o))
                {
                    return Convert.ToBoolean(o);
                }
                else
                {
                    // The attribute hasn't been set yet so use the default value 
                    AomAttribute retVal;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerIgnoreCertificateErrors", out retVal))
                    {
                        return Convert.ToBoolean(retVal.Default);
                    }
                    else
                    {
                        throw new System.ApplicationException ("ERROR: The attribute 'AM.PDMReportingServer.ReportingServerIgnoreCertificateErrors' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            // Same setter sequence as the other Boolean attribute, keyed by
            // ReportingServerIgnoreCertificateErrorsSchemaName; nothing here reads or changes
            // ReportingServerSecureConnection.
            set
            {
            
                object oldValue;
                bool defaulted = false;

                if (!m_attributes.TryGetValue(ReportingServerIgnoreCertificateErrorsSchemaName, out oldValue))
                {
                    AomAttribute retVal;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerIgnoreCertificateErrors", out retVal))
                    {
                        oldValue = Convert.ToBoolean(retVal.Default);
                        defaulted = true;
                    }
                }

                PropertyArgs args = new PropertyArgs(this, ReportingServerIgnoreCertificateErrorsSchemaName, true, value, oldValue, defaulted);

                OnChanging(this, args);

                // if we get this far then we can set the new value
                m_attributes[ReportingServerIgnoreCertificateErrorsSchemaName] = value;
                
                Manager transManager = TransactionManager;

                try
                {
                    if (transManager != null)
                    {
                        transManager.BeginTransaction();
                    }

                    args.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged(this, args);

                    OnPropertyChanged(ReportingServerIgnoreCertificateErrorsSchemaName);
                    
                    if (transManager != null)
                    {
                        transManager.Commit();
                    }
                }
                catch (System.Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (transManager != null)
                        {
                            transManager.Undo();
                        }
                    }
                    else
                    {
                        if (transManager != null)
                        {
                            transManager.Rollback();
                        }
                    }

                    throw ex;

                }

                }
        }

        /// <summary>
        /// ToString method used to override object.ToString
        /// </summary>
        public override string ToString()
        {
            // Returns the base class's Xml string, so string formatting shows the object's XML
            // form instead of the type name.
            return Xml;
        }

    }
/// <summary>
/// Class: ProcessRule
/// </summary>
[Serializable]
[ValroTro.Aom.Serialization.Attributes.AomXmlClass(FullyQualifiedName="AM.ProcessRule")]
public class ProcessRule : Seldavo.AM.Rule
    {
        /// <summary>
        /// Creates an instance of the class ProcessRule
        /// </summary>
        /// <returns>An instance of the class ProcessRule</returns>
        public static ProcessRule ManufactureInstance()
        {
            // Same factory pattern as PDMReportingServer, but with its own SubClassAssembly and
            // SubClassName statics, so redirecting one class does not affect the other.
            ProcessRule retVal = null;

            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type t = SubClassAssembly.GetType(SubClassName);

                // The reflected result must be a ProcessRule or a subclass of it; otherwise the
                // cast yields null and creation fails below.
                retVal = t.InvokeMember("ManufactureInstance",
                    System.Reflection.BindingFlags.InvokeMethod,
                    null,
                    null,
                    null) as ProcessRule;
            }
            else
            {
                retVal = new ProcessRule();
            }

            if (retVal == null) throw new AomApplicationException("ERROR: Failed to create an instance of class ProcessRule");

            // Reset runs before the object is returned, as in the other factories.
            retVal.Reset();

            return retVal;
        }

        /// <summary>
        /// Protected constructor for ProcessRule.
        /// </summary>
        protected ProcessRule()
        { }

        /// <summary>
        /// FileProcessItems
        /// </summary>
        public const string FileProcessItemsSchemaName = "FileProcessItems";
        /// <summary>
        /// SignatureProcessItems
        /// </summary>
        public const string SignatureProcessItemsSchemaName = "SignatureProcessItems";

        /// <summary>
        /// A static reference to the static schema class name
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.ProcessRule";

        /// <summary>
        /// The Subclass Assembly field.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;

        /// <summary>
        /// The Subclass Name
        /// </summary>
        public static string SubClassName;

        /// <summary>
        /// AomSchemaClassName refers to the name of the schema class that describes this AOM object
        /// </summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName { get { return "AM.ProcessRule"; } }

        /// <summary>
        /// This property provides a reference to the static ProcessRuleSchema object.
        /// </summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return AMSchema.Definition; } }

        /// <summary>
        /// Accesses the FileProcessItems object.
        /// </summary>
        [AomXmlObject]
        [Browsable (false)]
        public FileCollection FileProcessItems
        {
            // Creates the collection lazily on first read, stores it in m_objects and subscribes
            // to it through SubscribeToChildObject, so later reads return that same instance.
            get
            {
                object retVal;
                
                if (m_objects.TryGetValue(FileProcessItemsSchemaName, out retVal))
                {
                    // Both writes in this class store a FileCollection under this key, which is
                    // what the cast relies on.
                    return (FileCollection) retVal;
                }
                else
                {
                    // Uses FileCollection's own factory rather than a constructor.
                    FileCollection coll = FileCollection.ManufactureInstance();
                    
                    // If the factory returns null, nothing is stored and null is returned, so the
                    // next read tries to create the collection again.
                    if (coll != null) 
                    {
                        m_objects[FileProcessItemsSchemaName] = coll;
                        // Subscription follows the store, giving the lazily created collection the
                        // same wiring the setter gives an assigned one, but without raising
                        // OnChanging or OnChanged.
                        SubscribeToChildObject(FileProcessItemsSchemaName, coll);
                    }

                    return coll;
                }
            }
            
            // Replaces the whole collection: an owned collection is rejected up front; otherwise
            // the old one is unsubscribed, the new one stored and subscribed, and change events
            // raised inside an optional transaction.
            set
            {
                // A collection whose IsOwned is already true cannot be attached here; null is
                // allowed and clears the slot.
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool isConceptuallyNull = false;

                
                // oldValue is null when the collection was never read or assigned, because the
                // getter creates it only on demand.
                m_objects.TryGetValue(FileProcessItemsSchemaName, out oldValue);
                                
                // IsObjectNull is evaluated before anything changes, so it describes the old
                // state; it goes where the scalar setters pass their defaulted flag.
                isConceptuallyNull = IsObjectNull(FileProcessItemsSchemaName);

                
                PropertyArgs args = new PropertyArgs(this, FileProcessItemsSchemaName, true, value, oldValue, isConceptuallyNull);
                // An exception from OnChanging leaves the old collection stored and still
                // subscribed.
                OnChanging(this, args);

                if (oldValue != null)
                {
                    // The old collection loses its subscription before it is replaced, and only
                    // when one exists.
                    UnsubscribeFromChildObject(FileProcessItemsSchemaName);
                }
                
                // if we get this far then we can set the new value
                m_objects[FileProcessItemsSchemaName] = value;
                
                if (value == null)
                {
                    // Assigning null removes the key instead of keeping a null entry, so the next
                    // get manufactures a fresh collection.
                    m_objects.Remove(FileProcessItemsSchemaName);
                }
                
                if (value != null)
                {
                    // Only a non-null collection is subscribed, and only after it is stored,
                    // matching the order in the getter.
                    SubscribeToChildObject(FileProcessItemsSchemaName, value);
                }
                
                Manager transManager = TransactionManager;

                // From here the transaction handling matches the scalar setters: Undo on a
                // business-rule violation, Rollback on other exceptions, then rethrow.
                try
                {
                    if (transManager != null)
                    {
                        transManager.BeginTransaction();
                    }

                    args.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged(this, args);

                    OnPropertyChanged(FileProcessItemsSchemaName);
                    
                    if (transManager != null)
                    {
                        transManager.Commit();
                    }
                }
                catch (System.Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (transManager != null)
                        {
                            transManager.Undo();
                        }
                    }
                    else
                    {
                        if (transManager != null)
                        {
                            transManager.Rollback();
                        }
                    }

                    throw ex;

                }

            }
        }
        /// <summary>
        /// Accesses the SignatureProcessItems object.
        /// </summary>
        [AomXmlObject]
        [Browsable (false)]
        public SignatureFileCollection SignatureProcessItems
        {
            // Lazily creates and subscribes a SignatureFileCollection the same way
            // FileProcessItems does; the two collections live under separate keys in m_objects.
            get
            {
                object retVal;
                
                if (m_objects.TryGetValue(SignatureProcessItemsSchemaName, out retVal))
                {
                    return (SignatureFileCollection) retVal;
                }
                else
                {
                    SignatureFileCollection coll = SignatureFileCollection.ManufactureInstance();
                    
                    // A null factory result is returned without being stored.
                    if (coll != null) 
                    {
                        m_objects[SignatureProcessItemsSchemaName] = coll;
                        SubscribeToChildObject(SignatureProcessItemsSchemaName, coll);
                    }

                    return coll;
                }
            }
            
            // Same replacement sequence as the FileProcessItems setter: ownership check,
            // OnChanging, unsubscribe old, store or remove, subscribe new, then notify inside an
            // optional transaction.
            set
            {
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool isConceptuallyNull = false;

                
                m_objects.TryGetValue(SignatureProcessItemsSchemaName, out oldValue);
                                
                isConceptuallyNull = IsObjectNull(SignatureProcessItemsSchemaName);

                
                PropertyArgs args = new PropertyArgs(this, SignatureProcessItemsSchemaName, true, value, oldValue, isConceptuallyNull);
                OnChanging(this, args);

                if (oldValue != null)
                {
                    UnsubscribeFromChildObject(SignatureProcessItemsSchemaName);
                }
                
                // if we get this far then we can set the new value
                m_objects[SignatureProcessItemsSchemaName] = value;
                
                if (value == null)
                {
                    m_objects.Remove(SignatureProcessItemsSchemaName);
                }
                
                if (value != null)
                {
                    SubscribeToChildObject(SignatureProcessItemsSchemaName, value);
                }
                
                Manager transManager = TransactionManager;

                try
                {
                    if (transManager != null)
                    {
                        transManager.BeginTransaction();
                    }

                    args.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged(this, args);

                    OnPropertyChanged(SignatureProcessItemsSchemaName);
                    
                    if (transManager != null)
                    {
                        transManager.Commit();
                    }
                }
                catch (System.Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (transManager != null)
                        {
                            transManager.Undo();
                        }
                    }
                    else
                    {
                        if (transManager != null)
                        {
                            transManager.Rollback();
                        }
                    }

                    throw ex;

                }

            }
        }

        /// <summary>
        /// ToString method used to override object.ToString
        /// </summary>
        public override string ToString()
        {
            // Returns the base class's Xml string, as PDMReportingServer does.
            return Xml;
        }

    }
/// <summary>
/// Class: ProcessRuleDictionary
/// </summary>
[Serializable]
[ValroTro.Aom.Serialization.Attributes.AomXmlClass(FullyQualifiedName="AM.ProcessRuleDictionary")]
public class ProcessRuleDictionary : AomMap <string, ProcessRule>
    {
        /// <summary>
        /// Creates an instance of the class ProcessRuleDictionary
        /// </summary>
        /// <returns>An instance of the class ProcessRuleDictionary</returns>
        public static ProcessRuleDictionary ManufactureInstance()
        {
            // Builds the dictionary through the same redirect hook, then resets it and attaches a
            // new array view.
            ProcessRuleDictionary retVal = null;
        
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type t = SubClassAssembly.GetType(SubClassName);

                // The reflection path passes a single argument, false, to the subclass's static
                // ManufactureInstance, unlike the two object factories above, which pass none.
                retVal = t.InvokeMember("ManufactureInstance",
                    System.Reflection.BindingFlags.InvokeMethod,
                    null,
                    null,
                    new object [] { false }) as ProcessRuleDictionary;
            }
            else
            {
                // The default path compares keys with InvariantCultureIgnoreCase, so 'Rule A' and
                // 'rule a' count as the same key regardless of the machine's culture settings.
                retVal = new ProcessRuleDictionary (StringComparer.InvariantCultureIgnoreCase);
            }

            if (retVal == null) throw new AomApplicationException("ERROR: Failed to create an instance of class ProcessRuleDictionary");

            retVal.Reset();
            // The array view is created and assigned after Reset on both paths, so a redirected
            // subclass also ends up with a new AomArray view built by
            // AomArray<ProcessRule>.ManufactureInstance(true).
            AomArray<ProcessRule> arrayView = AomArray<ProcessRule>.ManufactureInstance(true);
            retVal.ArrayView = arrayView;

            return retVal;
        }

        /// <summary>
        /// Protected constructor for ProcessRuleDictionary.
        /// </summary>
        protected ProcessRuleDictionary()
        {
            // Registers 'Name' as the key, matching the Name property that GetKeyProperty and
            // SetKeyProperty below read and write.
            SetKey("Name");
        }

        /// <summary>
        /// ProcessRuleDictionary
        /// IEqualityComparer comparer constructor required when using a keyed dictionary
        /// </summary>
        public ProcessRuleDictionary(IEqualityComparer<string> theComparer) : base(theComparer)
        {
            // This comparer constructor, used by ManufactureInstance, hands the comparer to the
            // base map and registers the same 'Name' key.
            SetKey("Name");
        }
        
        /// <summary>
        /// protected SetKeyProperty method
        /// </summary>
        /// <param name="o"></param>
        /// <param name="value"></param>
        protected override void SetKeyProperty(AomObjectBase o, object value)
        {
            ((ProcessRule)o).Name = (string)value;
        }

        /// <summary>
        /// protected GetKeyProperty method
        /// </summary>
        protected override object GetKeyProperty(AomObjectBase o)
        {
            // Casts to ProcessRule, so passing any other AomObjectBase type throws
            // InvalidCastException.
            return ((ProcessRule)o).Name;
        }

        /// <summary>
        /// ManufactureElementInstance
        /// </summary>
        protected override AomObjectBase ManufactureElementInstance()
        {
            // Elements are created through ProcessRule.ManufactureInstance, so a subclass redirect
            // set on ProcessRule also applies to the elements this dictionary manufactures.
            return ProcessRule.ManufactureInstance();
        }
        
        /// <summary>
        /// A static reference to the static schema class name
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.ProcessRuleDictionary";

        /// <summary>
        /// NamingServicePattern
        /// </summary>
        public static string NamingServicePattern = "Process Rule ("+@"*"+")";
        
        /// <summary>
        /// NamingServiceCounter
        /// </summary>
        protected ulong NamingServiceCounter;

        /// <summary>
        /// The Subclass Assembly field.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;

        /// <summary>
        /// The Subclass Name
        /// </summary>
        public static string SubClassName;

        /// <summary>
        /// AomSchemaClassName refers to the name of the schema class that describes this AOM object
        /// </summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName { get { return "AM.ProcessRuleDictionary"; } }

        /// <summary>
        /// This property provides a reference to the static ProcessRuleDictionarySchema object.
        /// </summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return AMSchema.Definition; } }

        /// <summary>
        /// ResetNamingServiceCounter method
        /// </summary>
        protected override void ResetNamingServiceCounter()
        {
            // Numbering restarts at 1, so the first key tried afterwards is 'Process Rule (1)'.
            NamingServiceCounter = 1;
        }

        /// <summary>
        /// Return a unique name to use as the key.  
        /// If an object in the collection already has this key then keep generating a new one until we get a unique one
        /// </summary>
        protected override string NextKey()
        {
            // Starts from the pattern 'Process Rule (*)' and puts the current counter in place of
            // '*'; with a counter of 3 the first candidate is 'Process Rule (3)'.
            string potentialNextKey = NamingServicePattern;
            potentialNextKey = potentialNextKey.Replace("*",NamingServiceCounter.ToString());

            // Each candidate already present in m_collection is replaced by
            // AomMapNamingServiceString.Next, which receives the current candidate and the
            // pattern, and the counter advances once per collision.
            while (m_collection.ContainsKey(potentialNextKey))
            {
                potentialNextKey = AomMapNamingServiceString.Next(potentialNextKey, NamingServicePattern);
                NamingServiceCounter++;
            }
        
            // The counter advances once more for the returned key. Trace: with the counter at 1
            // and no 'Process Rule (1)' in the map, that name is returned and the counter becomes
            // 2; one collision leaves it at 3.
            NamingServiceCounter++;

            return potentialNextKey;
        }

        /// <summary>
        /// ToString method used to override object.ToString
        /// </summary>
        public override string ToString()
        {
            // Returns the base class's Xml string, as the other two classes do.
            return Xml;
        }

    }
}
