/*
 * Defines a schema-backed data object whose values live in two base-class dictionaries:
 * m_attributes holds the scalar values and m_objects holds the child objects. Instances come from
 * ManufactureInstance, which can hand creation to a configured subclass and always calls Reset
 * before returning. Scalar getters fall back to the default in AMSchema.Definition.Static when no
 * value is stored. Child getters create, cache and subscribe to a fresh child when none is stored.
 * Every setter raises OnChanging, stores the value, then raises OnChanged and OnPropertyChanged
 * inside an optional transaction that is undone or rolled back if a handler throws.
 */
namespace AM {
    using System;
    using System.Reflection;
    using ValroTro.Aom;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Generic;
    using AomObject = ValroTro.Aom.Generic.AomObject;
    using ValroTro.Aom.Schema;
    using ValroTro.Aom.Schema.Structures;
    using ValroTro.Aom.Serialization;
    using ValroTro.Aom.Serialization.Attributes;
    using ValroTro.Aom.Transactions;
    using Common.Auditing;

    /// <summary>
    /// <para>
    ///         <b>Class:</b> EPAFileRequest
    ///     </para>
    /// <para>
    ///         <b>Full name:</b> AM.EPAFileRequest
    ///     </para>
    /// <para>
    ///         <b>Immediate super class:</b> ValroTro.Aom.Generic.AomObject
    ///     </para>
    /// <para>
    ///         <b>Attributes: </b>
    ///         <list type="table">
    ///             <listheader>
    ///                 <term>Attribute</term>
    ///                 <term>Required?</term>
    ///                 <term>Type</term>
    ///             </listheader>
    ///             <item>
    ///                 <term>EPAFileIdentifier</term>
    ///                 <term>Yes</term>
    ///                 <term>String</term>
    ///             </item>
    ///             <item>
    ///                 <term>Frequency</term>
    ///                 <term>No</term>
    ///                 <term>Long</term>
    ///             </item>
    ///             <item>
    ///                 <term>Hash</term>
    ///                 <term>Yes</term>
    ///                 <term>String</term>
    ///             </item>
    ///         </list>
    ///     </para>
    /// </summary>
    [Serializable, AomXmlClass(FullyQualifiedName="AM.EPAFileRequest")]
    public class EPAFileRequest : AomObject
    {
        /// <summary>
        /// Process-wide creation hook shared by every caller. When both this and SubClassName are
        /// set, ManufactureInstance builds the instance through the named type instead of calling
        /// this class's constructor.
        /// </summary>
        public static Assembly SubClassAssembly = null;
        /// <summary>
        /// Name of the type that SubClassAssembly.GetType looks up. A null or zero-length value
        /// turns the hook off, even when an assembly is set.
        /// </summary>
        public static string SubClassName = null;

        /// <summary>
        /// Dictionary keys for m_attributes and m_objects, also passed as property names in change
        /// events. The getters and setters key their schema lookups by the full names, such as
        /// "AM.EPAFileRequest.Hash", not by these constants.
        /// </summary>
        public const string EPAFileIdentifierSchemaName = "EPAFileIdentifier";
        public const string FrequencySchemaName = "Frequency";
        public const string HashSchemaName = "Hash";
        public const string FileDataSchemaName = "FileData";
        public const string FileOwnerSchemaName = "FileOwner";
        public const string CertificateGuidsSchemaName = "CertificateGuids";

        /// <summary>
        /// The constructor is protected.
        /// Please use the ManufactureInstance method to create an instance of this object.
        /// </summary>
        protected EPAFileRequest()
            : base()
        {
        }

        /// <summary>
        ///    Method to manufacture instance of the EPAFileRequest class.
        /// </summary>
        public static EPAFileRequest ManufactureInstance()
        {
            EPAFileRequest result = null;
            // The subclass route runs only when all three conditions hold. Otherwise a plain
            // EPAFileRequest is built through the protected constructor.
            if ((SubClassAssembly != null) && (SubClassName != null) &&
                (SubClassName.Length > 0))
            {
                // For the separation of concerns, use a factory to create the object
                Type theType = SubClassAssembly.GetType(SubClassName);
                // Invokes a member named ManufactureInstance on the subclass type with no target
                // and no arguments. The `as` cast turns any result that is not an EPAFileRequest
                // into null, and the check below then rejects it.
                result = theType.InvokeMember(
                           "ManufactureInstance",
                           BindingFlags.InvokeMethod,
                           null,
                           null,
                           null) as EPAFileRequest;
            }
            else
                result = new EPAFileRequest();

            // Catches a factory that returned nothing or returned an object of the wrong type, so
            // callers never receive null.
            if (result == null)
            {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class EPAFileRequest");
            }
            // Reset runs on both creation routes, so even an instance built by the subclass
            // factory is reset before it is returned.
            result.Reset();

            return result;
        }
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override System.String AomSchemaClassName
        {
            // Must match AomStaticSchemaClassName at the end of the class and the class name given
            // in the AomXmlClass attribute.
            get { return "AM.EPAFileRequest"; }
        }

        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            // Every schema default lookup in this class reads from AMSchema.Definition.Static, so
            // this property and those lookups refer to the same schema.
            get { return AMSchema.Definition; }
        }

        /// <summary>
        /// <para>
        ///     <b>Attribute name:</b> AM.EPAFileRequest.EPAFileIdentifier
        /// </para>
        /// <para>
        ///     <b>Type:</b> String
        /// </para>
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
        public System.String EPAFileIdentifier
        {
            get
            {
                object val;

                // A stored value wins, and it is cast directly. A stored null is returned as null.
                if (m_attributes.TryGetValue(EPAFileIdentifierSchemaName, out val))
                    return (System.String)val;

                AomAttribute theAttribute;
                // With nothing stored, the value comes from the schema default for the fully
                // qualified attribute name.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileRequest.EPAFileIdentifier", out theAttribute))
                {
                    System.String result;
                    // The default passes through GUID.CreateGUIDStringFromString and is cached in
                    // m_attributes. Later reads then hit the dictionary and return the same
                    // string. Unlike the setter, this write raises no change events.
                    GUID.CreateGUIDStringFromString(theAttribute.Default, out result);
                    m_attributes[EPAFileIdentifierSchemaName] = result;
                    return result;
                }
                // Reached only when the static schema has no entry under this exact name, so a
                // renamed attribute must be renamed in the schema too.
                throw new System.ApplicationException("ERROR: The attribute 'AM.EPAFileRequest.EPAFileIdentifier' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }

            set
            {
                System.String newValue;
                // Incoming values go through the same GUID.CreateGUIDStringFromString call as the
                // default in the getter. The converted string is what gets stored and reported to
                // handlers, not the raw value.
                GUID.CreateGUIDStringFromString(value, out newValue);
                object oldValue;
                bool oldisnull = false;
                // A missing entry means the property was never set. The schema default then stands
                // in as the old value, and oldisnull tells handlers it was not a real stored
                // value.
                if (!(m_attributes.TryGetValue(EPAFileIdentifierSchemaName, out oldValue)))
                {
                    // Try to apply default value if old value is not found
                    AomAttribute theAttribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileRequest.EPAFileIdentifier", out theAttribute))
                    {
                        oldValue = theAttribute.Default;
                        oldisnull = true;
                    }
                }
                // The event arguments carry the converted new value, the old value and the
                // oldisnull flag. The same object is reused for OnChanged after its Type is set.
                PropertyArgs args = new PropertyArgs(this, EPAFileIdentifierSchemaName, true, newValue, oldValue, oldisnull);
                // OnChanging runs before the dictionary write. If a handler throws here, the write
                // never happens and no transaction is started.
                OnChanging(this, args);
                // The new value is stored before the transaction opens, so OnChanged and
                // OnPropertyChanged handlers read the updated value through the getter.
                m_attributes[EPAFileIdentifierSchemaName] = newValue;

                // Read once into a local, so the same manager instance handles begin, commit, undo
                // and rollback. With no manager, the handlers run without any transaction.
                ValroTro.Aom.Transactions.Manager tm = TransactionManager;
                try
                {
                    if (tm != null)
                        tm.BeginTransaction();

                    // The action type is set only after OnChanging, so OnChanging handlers see the
                    // arguments as constructed and OnChanged handlers see ActionModify.
                    args.Type = ValroTro.Aom.Events.Action.ActionModify;

                    OnChanged(this, args);
                    OnPropertyChanged(EPAFileIdentifierSchemaName);

                    // Commit is reached only if both change notifications return without throwing.
                    if (tm != null)
                        tm.Commit();
                }
                catch (Exception ex)
                {
                    // A business rule violation raised by a handler is answered with Undo. Any
                    // other exception is answered with Rollback. Either way the exception goes
                    // back to the caller.
                    if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (tm != null) tm.Undo();
                    }
                    else
                    {
                        if (tm != null) tm.Rollback();
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// <para>
        ///     <b>Attribute name:</b> AM.EPAFileRequest.Frequency
        /// </para>
        /// <para>
        ///     <b>Type:</b> Long
        /// </para>
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
        public System.Int32 Frequency
        {
            get
            {
                object val;

                // Convert.ToInt32 accepts any convertible stored type. A stored null reads as 0.
                if (m_attributes.TryGetValue(FrequencySchemaName, out val)) return Convert.ToInt32(val);

                AomAttribute theAttribute;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileRequest.Frequency", out theAttribute))
                {
                    // Unlike EPAFileIdentifier, the default is converted on every read and never
                    // cached, so an unset Frequency stays absent from m_attributes. A default of
                    // "5" reads as 5.
                    return Convert.ToInt32(theAttribute.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.EPAFileRequest.Frequency' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }

            set
            {
                object oldValue;
                bool oldisnull = false;
                if (!(m_attributes.TryGetValue(FrequencySchemaName, out oldValue)))
                {
                    // Try to apply default value if old value is not found
                    AomAttribute theAttribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileRequest.Frequency", out theAttribute))
                    {
                        // The old value reported for an unset property is the converted default,
                        // here an int, not the raw schema value.
                        oldValue = Convert.ToInt32(theAttribute.Default);
                        oldisnull = true;
                    }
                }
                // The raw int is passed to the event arguments and then stored without conversion,
                // so later reads convert an int.
                PropertyArgs args = new PropertyArgs(this, FrequencySchemaName, true, value, oldValue, oldisnull);
                OnChanging(this, args);
                m_attributes[FrequencySchemaName] = value;

                ValroTro.Aom.Transactions.Manager tm = TransactionManager;
                try
                {
                    if (tm != null)
                        tm.BeginTransaction();

                    args.Type = ValroTro.Aom.Events.Action.ActionModify;

                    OnChanged(this, args);
                    OnPropertyChanged(FrequencySchemaName);

                    if (tm != null)
                        tm.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (tm != null) tm.Undo();
                    }
                    else
                    {
                        if (tm != null) tm.Rollback();
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// <para>
        ///     <b>Attribute name:</b> AM.EPAFileRequest.Hash
        /// </para>
        /// <para>
        ///     <b>Type:</b> String
        /// </para>
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
        public System.String Hash
        {
            get
            {
                object val;

                // Convert.ToString is used here instead of a direct cast, so a stored value of any
                // type reads back as its string form.
                if (m_attributes.TryGetValue(HashSchemaName, out val)) return Convert.ToString(val);

                AomAttribute theAttribute;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileRequest.Hash", out theAttribute))
                {
                    // The default is converted on every read and not cached, the same as
                    // Frequency.
                    return Convert.ToString(theAttribute.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.EPAFileRequest.Hash' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }

            set
            {
                object oldValue;
                bool oldisnull = false;
                if (!(m_attributes.TryGetValue(HashSchemaName, out oldValue)))
                {
                    // Try to apply default value if old value is not found
                    AomAttribute theAttribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileRequest.Hash", out theAttribute))
                    {
                        // For an unset Hash, handlers receive the default converted to a string as
                        // the old value, with oldisnull set.
                        oldValue = Convert.ToString(theAttribute.Default);
                        oldisnull = true;
                    }
                }
                PropertyArgs args = new PropertyArgs(this, HashSchemaName, true, value, oldValue, oldisnull);
                OnChanging(this, args);
                m_attributes[HashSchemaName] = value;

                ValroTro.Aom.Transactions.Manager tm = TransactionManager;
                try
                {
                    if (tm != null)
                        tm.BeginTransaction();

                    args.Type = ValroTro.Aom.Events.Action.ActionModify;

                    OnChanged(this, args);
                    OnPropertyChanged(HashSchemaName);

                    if (tm != null)
                        tm.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (tm != null) tm.Undo();
                    }
                    else
                    {
                        if (tm != null) tm.Rollback();
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// <para>
        ///     <b>Object net name:</b> AM.EPAFileRequest.FileData
        /// </para>
        /// <para>
        ///     <b>Type:</b> AM.File
        /// </para>
        /// </summary>
        [AomXmlObject]
        [System.ComponentModel.Browsable(false)]
        public File FileData
        {
            get
            {
                object val;
                // A cached child is returned as it is, so repeated reads return the same instance.
                if (m_objects.TryGetValue(FileDataSchemaName, out val))
                    return (File)val;

                // With no child stored, reading creates one through File's factory and caches it.
                // Reading the property therefore changes the object's state without raising change
                // events. If the factory returns null, nothing is cached and the next read tries
                // again.
                File theObject = File.ManufactureInstance();
                if (theObject != null)
                {
                    m_objects[FileDataSchemaName] = theObject;
                    // The subscription is made together with the caching. The setter relies on
                    // this pairing when it unsubscribes the old child.
                    SubscribeToChildObject(FileDataSchemaName, theObject);
                }
                return theObject;
            }
            set
            {
                // A child that IsOwned reports as owned is rejected before any event is raised or
                // any state changes. A null value is allowed and clears the child.
                if (value != null && value.IsOwned)
                    throw new AomObjectAlreadyOwnedException();
                object oldValue;
                bool oldisnull = false;
                m_objects.TryGetValue(FileDataSchemaName, out oldValue);
                // Handlers learn from IsObjectNull whether a child was stored, separately from the
                // oldValue looked up just above.
                oldisnull = IsObjectNull(FileDataSchemaName);

                PropertyArgs args = new PropertyArgs(this, FileDataSchemaName, true, value, oldValue, oldisnull);
                OnChanging(this, args);

                // The old child is unsubscribed before the replacement is stored, so it no longer
                // sends notifications to this object.
                if (oldValue != null)
                    UnsubscribeFromChildObject(FileDataSchemaName);
                // Assigning null and then removing the key leaves no entry behind. The next read
                // therefore creates a fresh default child instead of returning null.
                m_objects[FileDataSchemaName] = value;
                if (value == null)
                    m_objects.Remove(FileDataSchemaName);

                // Only a non-null child is subscribed. After the subscription, the transaction and
                // event sequence matches the scalar setters.
                if (value != null)
                    SubscribeToChildObject(FileDataSchemaName, value);

                ValroTro.Aom.Transactions.Manager tm = TransactionManager;
                try
                {
                    if (tm != null)
                        tm.BeginTransaction();

                    args.Type = ValroTro.Aom.Events.Action.ActionModify;

                    OnChanged(this, args);
                    OnPropertyChanged(FileDataSchemaName);

                    if (tm != null)
                        tm.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (tm != null) tm.Undo();
                    }
                    else
                    {
                        if (tm != null) tm.Rollback();
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// <para>
        ///     <b>Object net name:</b> AM.EPAFileRequest.FileOwner
        /// </para>
        /// <para>
        ///     <b>Type:</b> AM.Account
        /// </para>
        /// </summary>
        [AomXmlObject]
        [System.ComponentModel.Browsable(false)]
        public Account FileOwner
        {
            get
            {
                object val;
                if (m_objects.TryGetValue(FileOwnerSchemaName, out val))
                    return (Account)val;

                // The same lazy pattern as FileData: an Account is created, cached and subscribed
                // on first read if none is stored.
                Account theObject = Account.ManufactureInstance();
                if (theObject != null)
                {
                    m_objects[FileOwnerSchemaName] = theObject;
                    SubscribeToChildObject(FileOwnerSchemaName, theObject);
                }
                return theObject;
            }
            set
            {
                // The ownership check, unsubscribe, store and subscribe steps below follow the
                // same order as in FileData.
                if (value != null && value.IsOwned)
                    throw new AomObjectAlreadyOwnedException();
                object oldValue;
                bool oldisnull = false;
                m_objects.TryGetValue(FileOwnerSchemaName, out oldValue);
                oldisnull = IsObjectNull(FileOwnerSchemaName);

                PropertyArgs args = new PropertyArgs(this, FileOwnerSchemaName, true, value, oldValue, oldisnull);
                OnChanging(this, args);

                if (oldValue != null)
                    UnsubscribeFromChildObject(FileOwnerSchemaName);
                m_objects[FileOwnerSchemaName] = value;
                if (value == null)
                    m_objects.Remove(FileOwnerSchemaName);

                if (value != null)
                    SubscribeToChildObject(FileOwnerSchemaName, value);

                ValroTro.Aom.Transactions.Manager tm = TransactionManager;
                try
                {
                    if (tm != null)
                        tm.BeginTransaction();

                    args.Type = ValroTro.Aom.Events.Action.ActionModify;

                    OnChanged(this, args);
                    OnPropertyChanged(FileOwnerSchemaName);

                    if (tm != null)
                        tm.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (tm != null) tm.Undo();
                    }
                    else
                    {
                        if (tm != null) tm.Rollback();
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// <para>
        ///     <b>Object net name:</b> AM.EPAFileRequest.CertificateGuids
        /// </para>
        /// <para>
        ///     <b>Type:</b> AM.EPACertificateGuids
        /// </para>
        /// </summary>
        [AomXmlObject]
        [System.ComponentModel.Browsable(false)]
        public EPACertificateGuids CertificateGuids
        {
            get
            {
                object val;
                if (m_objects.TryGetValue(CertificateGuidsSchemaName, out val))
                    return (EPACertificateGuids)val;

                // The same lazy pattern again: a missing child is created through
                // EPACertificateGuids.ManufactureInstance, cached and subscribed on first read.
                EPACertificateGuids theObject = EPACertificateGuids.ManufactureInstance();
                if (theObject != null)
                {
                    m_objects[CertificateGuidsSchemaName] = theObject;
                    SubscribeToChildObject(CertificateGuidsSchemaName, theObject);
                }
                return theObject;
            }
            set
            {
                if (value != null && value.IsOwned)
                    throw new AomObjectAlreadyOwnedException();
                object oldValue;
                bool oldisnull = false;
                // The old child, if any, is read only for the event arguments and the unsubscribe
                // decision. The check on oldValue below decides whether to unsubscribe.
                m_objects.TryGetValue(CertificateGuidsSchemaName, out oldValue);
                oldisnull = IsObjectNull(CertificateGuidsSchemaName);

                PropertyArgs args = new PropertyArgs(this, CertificateGuidsSchemaName, true, value, oldValue, oldisnull);
                OnChanging(this, args);

                if (oldValue != null)
                    UnsubscribeFromChildObject(CertificateGuidsSchemaName);
                m_objects[CertificateGuidsSchemaName] = value;
                if (value == null)
                    m_objects.Remove(CertificateGuidsSchemaName);

                if (value != null)
                    SubscribeToChildObject(CertificateGuidsSchemaName, value);

                ValroTro.Aom.Transactions.Manager tm = TransactionManager;
                try
                {
                    if (tm != null)
                        tm.BeginTransaction();

                    args.Type = ValroTro.Aom.Events.Action.ActionModify;

                    OnChanged(this, args);
                    OnPropertyChanged(CertificateGuidsSchemaName);

                    if (tm != null)
                        tm.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (tm != null) tm.Undo();
                    }
                    else
                    {
                        if (tm != null) tm.Rollback();
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Returns the Xml representation of this object.
        /// </summary>
        public override string ToString()
        {
            // The text comes from the base class's Xml property, so debugger views and string
            // formatting show the serialized form.
            return Xml;
        }

        /// <summary>
        /// Hides the inherited static member of the same name, so the schema class name can be read
        /// without an instance. The value matches AomSchemaClassName.
        /// </summary>
        public new static string AomStaticSchemaClassName = "AM.EPAFileRequest";
    }

} // AM
