/*
 * Defines data classes bound to the AM schema: a list collection of EPAFileCertificateAssociation
 * elements, an EPAFileRequest object with three attributes and three child objects, and a map of
 * EPAFileRequest keyed by EPAFileIdentifier. Each type has a static ManufactureInstance that can
 * hand construction to a subclass named by SubClassAssembly and SubClassName through reflection,
 * and it calls Reset before returning. EPAFileRequest keeps attribute values in m_attributes and
 * child objects in m_objects, and falls back to AMSchema.Definition.Static when a value is absent.
 * Every setter raises OnChanging, stores the value, then raises OnChanged and OnPropertyChanged
 * inside an optional transaction.
 */
namespace Brisafen.AM
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Security;
    using System.Security.Permissions;
    using System.ComponentModel;
    using System.Xml;
    using System.Xml.Schema;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Reflection;
    using System.Resources;

    using ValroTro.Aom;
    using ValroTro.Aom.Attributes;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Generic;
    using AomObject = ValroTro.Aom.Generic.AomObject;
    using ValroTro.Aom.Schema;
    using ValroTro.Aom.Schema.Structures;
    using ValroTro.Aom.Serialization.Attributes;
}

namespace Brisafen.AM
{
    using System;
    using System.Reflection;
    using System.Security;
    using System.Xml;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;

    using ValroTro.Aom;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Generic;
    using ValroTro.Aom.Schema.Structures;
    using ValroTro.Aom.Serialization.Attributes;
    /// <summary>
    /// Generated from AMSchema.Definition.Static.xml
    /// </summary>
    [Serializable()]
    [AomXmlClass(FullyQualifiedName = "AM.EPAFileCertificateAssociationCollection")]
    public class EPAFileCertificateAssociationCollection : AomArray<EPAFileCertificateAssociation>
    {
        ///<summary>
        ///<para> Override the base class type manufacturing if required. </para>
        ///<para> Leave null if not overridden. </para>
        ///<para> "ManufactureInstance" static method must be defined accordingly in the overridden type. </para>
        ///</summary>
        public static System.Reflection.Assembly SubClassAssembly = null;
        /// <summary>
        /// The override takes effect only when SubClassAssembly is non-null and SubClassName is
        /// non-null and non-empty; otherwise ManufactureInstance builds this class directly. Both
        /// fields are static, so setting them redirects every later call in the process, not just
        /// one.
        /// </summary>
        public static System.String SubClassName = null;

    ///<summary>
    /// <para> Protected constructor to avoid instantiation via 'new'. </para>
    /// <para>Use the static method ManufactureInstance() to create an instance of this type. </para>
    ///</summary>
protected EPAFileCertificateAssociationCollection(bool isViewArray) : base(isViewArray)
{
        // Each instance gets its own empty list as backing store, and the indexer below reads and
        // writes this list directly.
        m_collection = new List<EPAFileCertificateAssociation>();
}

        /// <summary>
        /// Manufactures an instance of this type. 
        /// Throws an AomApplicationException if the instance cannot be created.
        /// If the schema is incorrectly defined, please regenerate the classes assuming that the schema (AMSchema.Definition.Static.xml) is defined correctly.
        /// </summary>
        public static EPAFileCertificateAssociationCollection ManufactureInstance()
        {
        // The parameterless overload always asks for a non-view array: it passes false both to the
        // subclass factory and to the constructor.
        EPAFileCertificateAssociationCollection o = null;
        if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
        {
            // The type is looked up by full name in the configured assembly, and its static
            // ManufactureInstance is called with no target object and one bool argument.
            Type subClassType = SubClassAssembly.GetType(SubClassName);
            // The result is cast with 'as', so a subclass factory that returns something not
            // derived from this collection leaves o null, which leads to the exception below.
            o = subClassType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] {false}) as EPAFileCertificateAssociationCollection;
        }
        else
        {
     // With no override configured, a normal collection is built directly with isViewArray false.
     o = new EPAFileCertificateAssociationCollection(false);
     if (o != null)
     {
   string strIndex = string.Empty;
   if (strIndex.Length > 0)
   {
    AomCommonBase aomCommonBase = null;
    AMSchema.Definition.IsIndexInInheritanceHierarchy("Brisafen.AM.EPAFileCertificateAssociation", "", out aomCommonBase);
    System.Reflection.PropertyInfo pi = typeof(EPAFileCertificateAssociation).GetProperty("");
    o.Indexes[""] = new AomIndex("", pi.PropertyType, o, aomCommonBase);
    o.m_indexProperty = strIndex;
   }
     }
        }
        // The reflective path is the only one that can produce null here, because a constructor
        // call never returns null.
        if (o == null)
        {
            throw new AomApplicationException("ERROR: Failed to create an instance of class EPAFileCertificateAssociationCollection");
        }
        // Reset runs on every instance that is returned, whichever path created it, so callers
        // always receive an object that has been through Reset.
        o.Reset();
        return o;
        }




        /// <summary>
        /// Manufactures an instance of this type. 
        /// Throws an AomApplicationException if the instance cannot be created.
        /// If the schema is incorrectly defined, please regenerate the classes assuming that the schema (AMSchema.Definition.Static.xml) is defined correctly.
        /// </summary>
        /// <param name="isViewArray">true to manufacture a view array, false if not</param>
        public static EPAFileCertificateAssociationCollection ManufactureInstance(bool isViewArray)
        {
        // Same flow as the parameterless overload, except that the caller's isViewArray flag is
        // forwarded to both the subclass factory and the constructor instead of a fixed false.
        EPAFileCertificateAssociationCollection o = null;
        if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
        {
            Type subClassType = SubClassAssembly.GetType(SubClassName);
            o = subClassType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] {isViewArray}) as EPAFileCertificateAssociationCollection;
        }
        else
        {
     o = new EPAFileCertificateAssociationCollection(isViewArray);
        }
        if (o == null)
        {
            throw new AomApplicationException("ERROR: Failed to create an instance of class EPAFileCertificateAssociationCollection");
        }
        // As in the other overload, Reset is applied after creation and before the instance is
        // returned.
        o.Reset();
        return o;
        }




        /// <summary>
        /// Supplies new elements for the AomArray base by calling EPAFileCertificateAssociation's
        /// own factory, so any subclass override configured on that element type is honored.
        /// </summary>
        protected override AomObjectBase ManufactureElementInstance()
        {
        return EPAFileCertificateAssociation.ManufactureInstance();
        }

        /// <summary>
        /// Returns the same schema name as the AomXmlClass attribute and AomStaticSchemaClassName,
        /// so all three must change together if the name changes.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName { get { return "AM.EPAFileCertificateAssociationCollection"; } }

        /// <summary>
        /// All three types here report the shared AMSchema.Definition as their schema definition.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return AMSchema.Definition; } }


        /// <summary>
        /// Static, writable copy of the schema class name that can be read without an instance.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.EPAFileCertificateAssociationCollection";






        /// <summary>
        /// The indexer works directly on m_collection and raises no change events itself. An index
        /// outside 0 to Count-1 throws ArgumentOutOfRangeException from List&lt;T&gt;; for example,
        /// index 3 on a two-element collection fails.
        /// </summary>
        public EPAFileCertificateAssociation this[int index]
        {
            get
            {
                // Returns the stored reference, so changes made to the returned element affect the
                // element held in the collection.
                return m_collection[index];
            }

            set
            {
                // Replaces the element at the slot without the IsOwned check that the object
                // setters in EPAFileRequest perform.
                m_collection[index] = value;
            }
        }

        /// <summary>
        /// Serializes an instance of this class into its XML-based representation.
        /// </summary>
        /// <returns>The XML data in string format</returns>
        public override string ToString()
        {
            // Printing an instance serializes it, because ToString returns the Xml property of the
            // base class.
            return Xml;
        }
    }
}

namespace Brisafen.AM
{
    using System;
    using System.Reflection;
    using System.Security;
    using System.Xml;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;

    using ValroTro.Aom;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Generic;
    using AomObject = ValroTro.Aom.Generic.AomObject;
    using ValroTro.Aom.Schema.Structures;
    using ValroTro.Aom.Serialization.Attributes;
    /// <summary>
    /// Generated from AMSchema.Definition.Static.xml
    /// </summary>
    [Serializable()]
    [AomXmlClass(FullyQualifiedName = "AM.EPAFileRequest")]
    public class EPAFileRequest : AomObject
    {
        ///<summary>
        ///<para> Override the base class type manufacturing if required. </para>
        ///<para> Leave null if not overridden. </para>
        ///<para> "ManufactureInstance" static method must be defined accordingly in the overridden type. </para>
        ///</summary>
        public static System.Reflection.Assembly SubClassAssembly = null;
        /// <summary>
        /// Same override pair as on the collection. For this type, the subclass's
        /// ManufactureInstance is invoked with no arguments.
        /// </summary>
        public static System.String SubClassName = null;


        /// <summary>
        /// <para> Protected constructor to avoid instantiation via 'new'. </para>
        /// <para>Use the static method ManufactureInstance() to create an instance of this type. </para>
        /// </summary>
        protected EPAFileRequest()
        {
        }


        /// <summary>
        /// Manufactures an instance of this type. 
        /// Throws an AomApplicationException if the instance cannot be created.
        /// If the schema is incorrectly defined, please regenerate the classes assuming that the schema (AMSchema.Definition.Static.xml) is defined correctly.
        /// </summary>
        public static EPAFileRequest ManufactureInstance()
        {
        // Creates the object through the override when both static fields are set, and otherwise
        // with the protected constructor. It then resets the object, and a null result throws
        // AomApplicationException.
        EPAFileRequest o = null;
        if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
        {
            Type subClassType = SubClassAssembly.GetType(SubClassName);
            // A null argument array makes InvokeMember call the parameterless static
            // ManufactureInstance of the named type.
            o = subClassType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as EPAFileRequest;
        }
        else
        {
     o = new EPAFileRequest();
        }
        if (o == null)
        {
            throw new AomApplicationException("ERROR: Failed to create an instance of class EPAFileRequest");
        }
        // Reset is applied on both creation paths before the object is returned.
        o.Reset();
        return o;
        }




        /// <summary>
        /// Matches the AomXmlClass FullyQualifiedName and AomStaticSchemaClassName of this class.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName { get { return "AM.EPAFileRequest"; } }

        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return AMSchema.Definition; } }


        /// <summary>
        /// Static copy of the schema class name, usable without an instance.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.EPAFileRequest";



        #region Attributes
        
        /// <summary>
        /// These three names are the keys for values in m_attributes and the property names passed
        /// in change events. The static schema is searched with the longer form, which adds the
        /// 'AM.EPAFileRequest.' prefix.
        /// </summary>
        public const string EPAFileIdentifierSchemaName = "EPAFileIdentifier";
        
        public const string FrequencySchemaName = "Frequency";
        
        public const string HashSchemaName = "Hash";
        
        #endregion



        #region Objects
        
        /// <summary>
        /// These three names are the keys for child objects in m_objects, and they are also passed
        /// in the change events of the object setters.
        /// </summary>
        public const string FileDataSchemaName = "FileData";
        
        public const string FileOwnerSchemaName = "FileOwner";
        
        public const string CertificateGuidsSchemaName = "CertificateGuids";
        
        #endregion





        #region Attribute Properties
        
        /// <summary>
        /// The identifier is held as a GUID string. The getter and setter both pass values through
        /// GUID.CreateGUIDStringFromString, and EPAFileRequestCollection uses this property as its
        /// map key.
        /// </summary>
        [AomXmlAttribute()]
        public System.String EPAFileIdentifier
        {
            get
            {
                object value;
                // A value already stored is returned as it is, cast to string.
                if (m_attributes.TryGetValue(EPAFileIdentifierSchemaName, out value))
                {
                return (string)value;
                }
                else
                {
                    AomAttribute aomAttribute;
            // When no value is stored, the schema default is converted to a GUID string and
            // written into m_attributes. A first read therefore changes the instance's stored
            // state, and later reads return the cached value without converting it again.
            if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.EPAFileRequest.EPAFileIdentifier", out aomAttribute))
            {
                    string value_;
                    ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString(aomAttribute.Default, out value_);
                    m_attributes[EPAFileIdentifierSchemaName] = value_;
                    return value_;
                } 
                else
                {
                    // Thrown only when the static schema has no entry for this attribute.
                    throw new System.ApplicationException(@"ERROR: The attribute 'AM.EPAFileRequest.EPAFileIdentifier' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
                }
            }

            set
            {
                string value_;
                // The incoming value is normalized first, so the change events and the storage
                // both receive the converted string rather than the raw input.
                ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString(value, out value_);

                object temp;
                bool wasNull = false;
                // temp becomes the previous value: the stored one if present, otherwise the schema
                // default, with wasNull set to true to show that the instance had no value of its
                // own.
                if (!m_attributes.TryGetValue(EPAFileIdentifierSchemaName, out temp)
                    && AMSchema.Definition.Static.Attributes.ContainsKey(@"AM.EPAFileRequest.EPAFileIdentifier"))
                {
                temp = ((AomAttribute)AMSchema.Definition.Static.Attributes[@"AM.EPAFileRequest.EPAFileIdentifier"]).Default;
                    wasNull = true;
                }
                PropertyArgs eventArgs = new PropertyArgs(this, EPAFileIdentifierSchemaName, true, value_, temp, wasNull);
                // OnChanging fires while the old value is still stored and outside the try block.
                // An exception thrown from it leaves the value unchanged and starts no
                // transaction.
                this.OnChanging(this, eventArgs);

                        // The new value is stored before any transaction begins. The setter itself
                        // never puts the old value back, so any reversal depends on the
                        // transaction manager's Undo or Rollback.
                        m_attributes[EPAFileIdentifierSchemaName] = value_;

                // TransactionManager may be null. In that case every transactional step is
                // skipped, but both change notifications are still raised.
                ValroTro.Aom.Transactions.Manager transFrags = this.TransactionManager;
                try
                {
                    if (transFrags != null)
                    {
                        transFrags.BeginTransaction();
                    }

                    // The same eventArgs object is reused; its Type is set to Set for the
                    // notification sent after the change.
                    eventArgs.Type = ValroTro.Aom.Events.Action.Set;
                    this.OnChanged(this, eventArgs);

                    // OnPropertyChanged follows OnChanged and receives the short schema name, not
                    // the prefixed schema path.
                    this.OnPropertyChanged(EPAFileIdentifierSchemaName);


                    // Commit is reached only if both notifications complete without throwing.
                    if (transFrags != null)
                    {
                        transFrags.Commit();
                    }
                }
                catch(Exception ex)
                {
                    // A business rule violation leads to Undo, and any other exception leads to
                    // Rollback. Either way the exception is rethrown to the caller, and the new
                    // value remains in m_attributes unless the transaction manager restores it.
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (transFrags != null)
                        {
                            transFrags.Undo();
                        }
                    }
                    else
                    {
                        if (transFrags != null)
                        {
                            transFrags.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Unlike EPAFileIdentifier, this getter does not cache the schema default. An unset
        /// Frequency returns the converted default on every read and leaves m_attributes untouched.
        /// </summary>
        [AomXmlAttribute()]
        public System.Int32 Frequency
        {
            get
            {
                object value;
                if (m_attributes.TryGetValue(FrequencySchemaName, out value))
                {
                // Convert.ToInt32 accepts any stored numeric or numeric-string form. For example,
                // a stored long 7 and a stored string "7" both read as 7, while a value outside
                // the Int32 range throws OverflowException.
                return Convert.ToInt32(value);
                }
                else
                {
       // Attribute is not present in of this instance.
            AomAttribute aomCommonBase;
            if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.EPAFileRequest.Frequency", out aomCommonBase))
            {
                    // The default is converted again on each read, so a default that cannot be
                    // converted to Int32 fails on every access to an unset Frequency.
                    return System.Convert.ToInt32(((AomAttribute)aomCommonBase).Default);
                 } 
                else
                {
                    throw new System.ApplicationException(@"ERROR: The attribute 'AM.EPAFileRequest.Frequency' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
                  
                }
            }

            set
            {
                object temp;
                bool wasNull = false;
                if (!m_attributes.TryGetValue(FrequencySchemaName, out temp)
                    && AMSchema.Definition.Static.Attributes.ContainsKey(@"AM.EPAFileRequest.Frequency"))
                {
                    temp = Convert.ToInt32(((AomAttribute)AMSchema.Definition.Static.Attributes[@"AM.EPAFileRequest.Frequency"]).Default); // convert to support long, short and byte
                    wasNull = true;
                }
                // The new value is boxed as Int32 both into eventArgs and into m_attributes, so
                // later reads take the stored-value branch.
                PropertyArgs eventArgs = new PropertyArgs(this, FrequencySchemaName, true, (System.Int32)value, temp, wasNull);
                this.OnChanging(this, eventArgs);

                        m_attributes[FrequencySchemaName] = (System.Int32)value;

                // Transactions, notifications and exception handling follow the same order as in
                // the EPAFileIdentifier setter.
                ValroTro.Aom.Transactions.Manager transFrags = this.TransactionManager;
                try
                {
                    if (transFrags != null)
                    {
                        transFrags.BeginTransaction();
                    }

                    eventArgs.Type = ValroTro.Aom.Events.Action.Set;
                    this.OnChanged(this, eventArgs);

                    this.OnPropertyChanged(FrequencySchemaName);


                    if (transFrags != null)
                    {
                        transFrags.Commit();
                    }
                }
                catch(Exception ex)
                {
                    // As for EPAFileIdentifier, a business rule violation triggers Undo, other
                    // failures trigger Rollback, and the exception is always rethrown.
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (transFrags != null)
                        {
                            transFrags.Undo();
                        }
                    }
                    else
                    {
                        if (transFrags != null)
                        {
                            transFrags.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Stored and returned as a plain string with no GUID normalization, unlike
        /// EPAFileIdentifier. An unset Hash reads the schema default through Convert.ToString on
        /// every access and does not cache it.
        /// </summary>
        [AomXmlAttribute()]
        public System.String Hash
        {
            get
            {
                object value;
                if (m_attributes.TryGetValue(HashSchemaName, out value))
                {
                return Convert.ToString(value);
                }
                else
                {
       // Attribute is not present in of this instance.
            AomAttribute aomCommonBase;
            // The default is looked up by the prefixed schema path, and nothing is written to
            // m_attributes.
            if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.EPAFileRequest.Hash", out aomCommonBase))
            {
                    return System.Convert.ToString(((AomAttribute)aomCommonBase).Default);
                 } 
                else
                {
                    throw new System.ApplicationException(@"ERROR: The attribute 'AM.EPAFileRequest.Hash' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
                  
                }
            }

            set
            {
                object temp;
                bool wasNull = false;
                if (!m_attributes.TryGetValue(HashSchemaName, out temp)
                    && AMSchema.Definition.Static.Attributes.ContainsKey(@"AM.EPAFileRequest.Hash"))
                {
                    temp = Convert.ToString(((AomAttribute)AMSchema.Definition.Static.Attributes[@"AM.EPAFileRequest.Hash"]).Default);
                    wasNull = true;
                }
                // Null is accepted and stored as an entry, so later reads take the stored-value
                // branch rather than falling back to the schema default.
                PropertyArgs eventArgs = new PropertyArgs(this, HashSchemaName, true, (System.String)value, temp, wasNull);
                this.OnChanging(this, eventArgs);

                        m_attributes[HashSchemaName] = (System.String)value;

                // Transaction handling, notification order and rethrow are the same as in the
                // other attribute setters.
                ValroTro.Aom.Transactions.Manager transFrags = this.TransactionManager;
                try
                {
                    if (transFrags != null)
                    {
                        transFrags.BeginTransaction();
                    }

                    eventArgs.Type = ValroTro.Aom.Events.Action.Set;
                    this.OnChanged(this, eventArgs);

                    this.OnPropertyChanged(HashSchemaName);


                    if (transFrags != null)
                    {
                        transFrags.Commit();
                    }
                }
                catch(Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (transFrags != null)
                        {
                            transFrags.Undo();
                        }
                    }
                    else
                    {
                        if (transFrags != null)
                        {
                            transFrags.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        #endregion

        /// <summary>
        /// Serializes an instance of this class into its XML-based representation.
        /// </summary>
        /// <returns>The XML data in string format</returns>
        override
        public System.String ToString()
        {
            // Returns the base class's Xml property, so calling ToString serializes the whole
            // request, including any child objects present.
            return Xml;
        }

        #region Property List
        
        #region Objects

        /// <summary>
        /// Child objects are created on demand. Reading an absent FileData manufactures a File,
        /// stores and subscribes it, and returns it; the first read on a fresh request therefore
        /// adds a child without raising any change event.
        /// </summary>
        [AomXmlObject()]
        [Browsable(false)]
        public File FileData
        {
            get
            {
                object value;
                if (m_objects.TryGetValue(FileDataSchemaName, out value))
                {
                    return (File)value;
                }
        File anFile = File.ManufactureInstance();
        if (anFile != null)
        {
           // The new child is stored and subscribed in the same way as a child assigned through
           // the setter.
           m_objects[FileDataSchemaName] = anFile;
           this.SubscribeToChildObject(FileDataSchemaName, anFile);
        }
        return anFile;
            }

            set
            {
        // An object whose IsOwned is true cannot be attached a second time; assigning one throws
        // AomObjectAlreadyOwnedException before any event fires or state changes. Null skips this
        // check.
        if (value != null)
        {
           if( ((AomObjectBase)value).IsOwned )
           {
              throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
           }
        }
                object temp;
                bool wasNull = false;
                // temp receives the current child, or null if there is none. wasNull, however,
                // comes from IsObjectNull rather than from temp.
                m_objects.TryGetValue(FileDataSchemaName, out temp);
                wasNull = IsObjectNull(FileDataSchemaName);
                PropertyArgs eventArgs = new PropertyArgs(this, FileDataSchemaName, true, value, temp, wasNull);
                // OnChanging runs before the old child is unsubscribed or replaced, so a listener
                // that throws here leaves the existing child attached.
                this.OnChanging(this, eventArgs);

                // The old child is unsubscribed before its slot is overwritten, so the replaced
                // object is no longer subscribed under this name.
                if(temp != null)
                {
                    this.UnsubscribeFromChildObject(FileDataSchemaName);
                }
                // Assigning null writes null and then removes the key. A later read finds no entry
                // and manufactures a fresh File, so setting null does not make FileData read as
                // null afterwards.
                m_objects[FileDataSchemaName] = value;
                if (value == null)
                {
                    m_objects.Remove(FileDataSchemaName);
                }
                if(value != null)
                {
                    // Only a non-null new child is subscribed, which matches the removal of the
                    // entry for null.
                    this.SubscribeToChildObject(FileDataSchemaName, value);
                }

                // The transaction wraps only the notifications. The swap of child objects and
                // subscriptions has already happened when it begins.
                ValroTro.Aom.Transactions.Manager transFrags = this.TransactionManager;
                try
                {
                    if (transFrags != null)
                    {
                        transFrags.BeginTransaction();
                    }

                    eventArgs.Type = ValroTro.Aom.Events.Action.Set;
                    this.OnChanged(this, eventArgs);

                    this.OnPropertyChanged(FileDataSchemaName);


                    if (transFrags != null)
                    {
                        transFrags.Commit();
                    }
                }
                catch(Exception ex)
                {
                    // A business rule violation leads to Undo, and any other exception leads to
                    // Rollback. The exception is then rethrown with the new child already in
                    // place.
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (transFrags != null)
                        {
                            transFrags.Undo();
                        }
                    }
                    else
                    {
                        if (transFrags != null)
                        {
                            transFrags.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        

        /// <summary>
        /// Uses the same on-demand creation, ownership check and subscription handling as FileData,
        /// for an Account child.
        /// </summary>
        [AomXmlObject()]
        [Browsable(false)]
        public Account FileOwner
        {
            get
            {
                object value;
                if (m_objects.TryGetValue(FileOwnerSchemaName, out value))
                {
                    return (Account)value;
                }
        // The first read of an unset FileOwner creates, stores and subscribes a new Account, so
        // the getter changes m_objects.
        Account anAccount = Account.ManufactureInstance();
        if (anAccount != null)
        {
           m_objects[FileOwnerSchemaName] = anAccount;
           this.SubscribeToChildObject(FileOwnerSchemaName, anAccount);
        }
        return anAccount;
            }

            set
            {
        if (value != null)
        {
           // An Account that is already owned elsewhere is rejected before OnChanging fires.
           if( ((AomObjectBase)value).IsOwned )
           {
              throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
           }
        }
                object temp;
                bool wasNull = false;
                m_objects.TryGetValue(FileOwnerSchemaName, out temp);
                wasNull = IsObjectNull(FileOwnerSchemaName);
                PropertyArgs eventArgs = new PropertyArgs(this, FileOwnerSchemaName, true, value, temp, wasNull);
                this.OnChanging(this, eventArgs);

                if(temp != null)
                {
                    this.UnsubscribeFromChildObject(FileOwnerSchemaName);
                }
                // As with FileData, null removes the entry, so the next read returns a newly
                // manufactured Account rather than null.
                m_objects[FileOwnerSchemaName] = value;
                if (value == null)
                {
                    m_objects.Remove(FileOwnerSchemaName);
                }
                if(value != null)
                {
                    this.SubscribeToChildObject(FileOwnerSchemaName, value);
                }

                // The transaction handling and rethrow match the FileData setter.
                ValroTro.Aom.Transactions.Manager transFrags = this.TransactionManager;
                try
                {
                    if (transFrags != null)
                    {
                        transFrags.BeginTransaction();
                    }

                    eventArgs.Type = ValroTro.Aom.Events.Action.Set;
                    this.OnChanged(this, eventArgs);

                    this.OnPropertyChanged(FileOwnerSchemaName);


                    if (transFrags != null)
                    {
                        transFrags.Commit();
                    }
                }
                catch(Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (transFrags != null)
                        {
                            transFrags.Undo();
                        }
                    }
                    else
                    {
                        if (transFrags != null)
                        {
                            transFrags.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        

        /// <summary>
        /// Uses the same on-demand creation, ownership check and subscription handling, for the
        /// EPACertificateGuids child.
        /// </summary>
        [AomXmlObject()]
        [Browsable(false)]
        public EPACertificateGuids CertificateGuids
        {
            get
            {
                object value;
                if (m_objects.TryGetValue(CertificateGuidsSchemaName, out value))
                {
                    return (EPACertificateGuids)value;
                }
        // Reading an unset CertificateGuids creates and attaches an empty EPACertificateGuids, so
        // the getter never returns null unless the factory itself does.
        EPACertificateGuids anEPACertificateGuids = EPACertificateGuids.ManufactureInstance();
        if (anEPACertificateGuids != null)
        {
           m_objects[CertificateGuidsSchemaName] = anEPACertificateGuids;
           this.SubscribeToChildObject(CertificateGuidsSchemaName, anEPACertificateGuids);
        }
        return anEPACertificateGuids;
            }

            set
            {
        if (value != null)
        {
           // An owned EPACertificateGuids cannot be shared between two requests; assigning one
           // throws before any change takes place.
           if( ((AomObjectBase)value).IsOwned )
           {
              throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
           }
        }
                object temp;
                bool wasNull = false;
                m_objects.TryGetValue(CertificateGuidsSchemaName, out temp);
                wasNull = IsObjectNull(CertificateGuidsSchemaName);
                PropertyArgs eventArgs = new PropertyArgs(this, CertificateGuidsSchemaName, true, value, temp, wasNull);
                this.OnChanging(this, eventArgs);

                if(temp != null)
                {
                    this.UnsubscribeFromChildObject(CertificateGuidsSchemaName);
                }
                // Null removes the entry after writing it, so the getter later creates a fresh
                // EPACertificateGuids.
                m_objects[CertificateGuidsSchemaName] = value;
                if (value == null)
                {
                    m_objects.Remove(CertificateGuidsSchemaName);
                }
                if(value != null)
                {
                    this.SubscribeToChildObject(CertificateGuidsSchemaName, value);
                }

                // The transaction handling matches the other object setters: Undo on a business
                // rule violation, Rollback otherwise, and a rethrow in both cases.
                ValroTro.Aom.Transactions.Manager transFrags = this.TransactionManager;
                try
                {
                    if (transFrags != null)
                    {
                        transFrags.BeginTransaction();
                    }

                    eventArgs.Type = ValroTro.Aom.Events.Action.Set;
                    this.OnChanged(this, eventArgs);

                    this.OnPropertyChanged(CertificateGuidsSchemaName);


                    if (transFrags != null)
                    {
                        transFrags.Commit();
                    }
                }
                catch(Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (transFrags != null)
                        {
                            transFrags.Undo();
                        }
                    }
                    else
                    {
                        if (transFrags != null)
                        {
                            transFrags.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        #endregion

        
        #endregion
    }
}

namespace Brisafen.AM
{
    using System;
    using System.Reflection;
    using System.Security;
    using System.Xml;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;

    using ValroTro.Aom;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Generic;
    using ValroTro.Aom.Schema.Structures;
    using ValroTro.Aom.Serialization.Attributes;
    /// <summary>
    /// Generated from AMSchema.Definition.Static.xml
    /// </summary>
    [Serializable()]
    [AomXmlClass(FullyQualifiedName = "AM.EPAFileRequestCollection")]
    public class EPAFileRequestCollection : AomMap<System.String, EPAFileRequest>
    {
        ///<summary>
        ///<para> Override the base class type manufacturing if required. </para>
        ///<para> Leave null if not overridden. </para>
        ///<para> "ManufactureInstance" static method must be defined accordingly in the overridden type. </para>
        ///</summary>
        public static System.Reflection.Assembly SubClassAssembly = null;
        /// <summary>
        /// Override pair for the map. When both fields are set, the named type's
        /// ManufactureInstance is invoked with a single false argument.
        /// </summary>
        public static System.String SubClassName = null;

    ///<summary>
    /// <para> Protected constructor to avoid instantiation via 'new'. </para>
    /// <para>Use the static method ManufactureInstance() to create an instance of this type. </para>
    ///</summary>
        protected EPAFileRequestCollection()
        {
            // Declares EPAFileIdentifier as the key property. This protected constructor passes no
            // comparer to the base.
            SetKey("EPAFileIdentifier");
        }

        /// <summary>
        /// Writes a key back onto an element through the EPAFileIdentifier setter, so the key is
        /// GUID-normalized and the element raises its change events.
        /// </summary>
        protected override void SetKeyProperty(AomObjectBase o, Object value)
        {
            ((EPAFileRequest)o).EPAFileIdentifier = (string)value;
        }

        /// <summary>
        /// Reads an element's key from EPAFileIdentifier. For an element with no stored identifier,
        /// that getter caches the schema default on the element as a side effect.
        /// </summary>
        protected override Object GetKeyProperty(AomObjectBase o)
        {
            return ((EPAFileRequest)o).EPAFileIdentifier;
        }

        /// <summary>
        /// New elements come from EPAFileRequest's factory, so any subclass override configured
        /// there also applies to map entries.
        /// </summary>
        protected override AomObjectBase ManufactureElementInstance()
        {
        return EPAFileRequest.ManufactureInstance();
        }

        /// <summary>
        /// A public constructor that lets callers choose the key comparer. It sets the key property
        /// like the protected one, but unlike ManufactureInstance it does not call Reset or assign
        /// an ArrayView.
        /// </summary>
        public EPAFileRequestCollection(IEqualityComparer<System.String> theComparer)
            : base(theComparer)
        {
            SetKey("EPAFileIdentifier");
        }

        /// <summary>
        /// Manufactures an instance of this type. 
        /// Throws an AomApplicationException if the instance cannot be created.
        /// If the schema is incorrectly defined, please regenerate the classes assuming that the schema (AMSchema.Definition.Static.xml) is defined correctly.
        /// </summary>
        public static EPAFileRequestCollection ManufactureInstance()
        {
        // Creates through the override when configured, and otherwise with a case-insensitive
        // comparer. It then resets the map and attaches a view array before returning.
        EPAFileRequestCollection o = null;
        if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
        {
            Type subClassType = SubClassAssembly.GetType(SubClassName);
            o = subClassType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] {false}) as EPAFileRequestCollection;
        }
        else
        {
     // With StringComparer.InvariantCultureIgnoreCase, keys that differ only in letter case, such
     // as "ab" and "AB", refer to the same entry.
     o = new EPAFileRequestCollection(StringComparer.InvariantCultureIgnoreCase);
        }
        if (o == null)
        {
            throw new AomApplicationException("ERROR: Failed to create an instance of class EPAFileRequestCollection");
        }
        // Reset runs before the view array is attached, so the ArrayView assigned next is not
        // affected by Reset.
        o.Reset();
        // A fresh view array is attached on both creation paths, including maps returned by a
        // subclass factory, through AomArray's factory with isViewArray set to true.
        AomArray<EPAFileRequest> array = AomArray<EPAFileRequest>.ManufactureInstance(true); // creating this as a view object is critical
        o.ArrayView = array;
        return o;
        }




        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName { get { return "AM.EPAFileRequestCollection"; } }

        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return AMSchema.Definition; } }


        public static string AomStaticSchemaClassName = "AM.EPAFileRequestCollection";

        /// <summary>
        /// Keys produced by NextKey come from AomMapNamingServiceGuid.Next and not from any
        /// element's data.
        /// </summary>
        protected override String NextKey()
        {
            return ValroTro.Aom.AomMapNamingServiceGuid.Next();
        }
        /// <summary>
        /// Serializes an instance of this class into its XML-based representation.
        /// </summary>
        /// <returns>The XML data in string format</returns>
        public override string ToString()
        {
            // Returns the base class's Xml property, so printing the map serializes all of its
            // entries.
            return Xml;
        }
    }
}
