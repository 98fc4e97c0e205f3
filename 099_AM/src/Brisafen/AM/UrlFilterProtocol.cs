/*
 * Holds one URL-filter protocol record as a schema-backed object: three scalar settings live in
 * the inherited m_attributes dictionary and three child collections in m_objects, each keyed by
 * the SchemaName constants. When nothing is stored, reads fall back to the default declared in
 * AMSchema.Definition.Static, and child collections are created and subscribed lazily on first
 * read. Each setter follows one sequence: build PropertyArgs with the old value, raise OnChanging,
 * store the new value, then raise OnChanged and PropertyChanged inside a transaction when a
 * TransactionManager is present, committing on success. Instances come from ManufactureInstance,
 * since the constructor is protected.
 */
namespace Brisafen.AM
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Reflection;
    using ValroTro.Aom;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Generic;
    using AomObject = ValroTro.Aom.Generic.AomObject;
    using ValroTro.Aom.Schema;
    using ValroTro.Aom.Schema.Structures;
    using ValroTro.Aom.Serialization.Attributes;
    using ValroTro.Aom.Transactions;
    using Action = ValroTro.Aom.Events.Action;

    [Serializable()]
    [AomXmlClass(FullyQualifiedName = "AM.UrlFilterProtocol")]
    public class UrlFilterProtocol : AomObject
    {
        /// <summary>
        /// When both this and SubClassName are set, ManufactureInstance builds the named type from
        /// this assembly instead of this class.
        /// </summary>
        public static Assembly SubClassAssembly;

        public static string SubClassName;

        /// <summary>
        /// Holds the same text that AomSchemaClassName returns as a literal. The property does not
        /// read this field, so changing one leaves the other unchanged.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.UrlFilterProtocol";

        /// <summary>
        /// These names key the stored values in m_attributes and m_objects and are passed in
        /// PropertyArgs. They match the literal names raised through OnPropertyChanged.
        /// </summary>
        public const string NameSchemaName = "Name";

        public const string EnableIPAndPortBasedBlockingSchemaName = "EnableIPAndPortBasedBlocking";

        public const string EnableConnectingDeviceBasedBlockingSchemaName = "EnableConnectingDeviceBasedBlocking";

        public const string BlockedUrlsSchemaName = "BlockedUrls";

        public const string IPsAndPortsToBlockSchemaName = "IPsAndPortsToBlock";

        public const string ConnectingDevicesToBlockSchemaName = "ConnectingDevicesToBlock";

        /// <summary>
        /// Being protected, it is reachable from unrelated classes only through
        /// ManufactureInstance, which also calls Reset.
        /// </summary>
        protected UrlFilterProtocol() : 
                base()
        {
        }

        /// <summary>
        /// Builds an instance, either by reflection or directly, then resets it. The reflected path
        /// calls a static ManufactureInstance on the named subclass. The as cast turns a result of
        /// any other type into null, which then raises AomApplicationException rather than
        /// returning null.
        /// </summary>
        public static new UrlFilterProtocol ManufactureInstance()
        {
            UrlFilterProtocol instance = null;
            // All three conditions must hold; an empty SubClassName falls through to the direct
            // constructor.
            if (((SubClassAssembly != null) 
                        && ((SubClassName != null) 
                            && (SubClassName.Length > 0))))
            {
                Type type = SubClassAssembly.GetType(SubClassName);
                // InvokeMember with BindingFlags.InvokeMethod and a null target calls a static
                // method with no arguments, so the subclass must expose a parameterless
                // ManufactureInstance for this call to resolve.
                instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as UrlFilterProtocol;
            }
            else
            {
                instance = new UrlFilterProtocol();
            }
            if (instance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class UrlFilterProtocol");
            }
            // Reset runs on both paths before return, so every returned object has had Reset
            // called on it once, whichever path built it.
            instance.Reset();
            return instance;
        }

        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.UrlFilterProtocol";
            }
        }

        /// <summary>
        /// Both schema properties tie this class to AMSchema.Definition, whose Static attribute
        /// table supplies every default read below.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }

        /// <summary>
        /// Name is a plain string attribute. It is also the property UrlFilterProtocolCollection
        /// selects as its key through SetKey("Name").
        /// </summary>
        [AomXmlAttribute()]
        public string Name
        {
            get
            {
                object attributeValue;
                // A stored entry wins even when it holds null: Convert.ToString turns that null
                // into an empty string rather than falling back to the schema default.
                if (m_attributes.TryGetValue(NameSchemaName, out attributeValue))
                {
                    return Convert.ToString(attributeValue);
                }
                AomAttribute attrDef;
                // The fully qualified schema key is consulted only when nothing is stored. If the
                // schema lacks it too, the getter throws instead of returning a value.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilterProtocol.Name", out attrDef))
                {
                    return Convert.ToString(attrDef.Default);
                }
                // Reaching this throw means the schema and this class disagree on the attribute
                // name.
                throw new ApplicationException(@"ERROR: The attribute 'AM.UrlFilterProtocol.Name' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object originalValue;
                // isset becomes true only when no value was stored yet and the original value
                // handed to PropertyArgs is the schema default. If neither exists, originalValue
                // stays null and isset stays false.
                bool isset = false;
                if (!m_attributes.TryGetValue(NameSchemaName, out originalValue))
                {
                    AomAttribute attrDef;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilterProtocol.Name", out attrDef))
                    {
                        originalValue = Convert.ToString(attrDef.Default);
                        isset = true;
                    }
                }
                PropertyArgs args = new PropertyArgs(this, NameSchemaName, true, value, originalValue, isset);
                // OnChanging runs before anything is stored and before any transaction starts, so
                // an exception from it leaves the stored value unchanged.
                OnChanging(this, args);
                // The new value is stored before the transaction begins, and nothing in this
                // setter restores it. When there is no manager, the new value stays in place while
                // the exception propagates.
                m_attributes[NameSchemaName] = value;
                // TransactionManager is read once into a local, so the same manager begins,
                // commits or reverses this change.
                Manager manager = TransactionManager;
                try
                {
                    if ((manager != null))
                    {
                        manager.BeginTransaction();
                    }
                    // args.Type is switched to Set only after storage, so OnChanging handlers saw
                    // the args before this assignment.
                    args.Type = Action.Set;
                    OnChanged(this, args);
                    // The literal here must equal the property name for PropertyChanged listeners.
                    // It is raised after OnChanged and inside the transaction, so a throw from a
                    // listener also leads to Undo or Rollback.
                    this.OnPropertyChanged("Name");
                    if ((manager != null))
                    {
                        manager.Commit();
                    }
                }
                catch (Exception e)
                {
                    // A business-rule violation raised inside the try block is reversed with Undo;
                    // any other exception is reversed with Rollback. Either way the exception is
                    // rethrown to the caller, and with a null manager it is only rethrown.
                    if (e is AomBusinessRuleViolationException)
                    {
                        if ((manager != null))
                        {
                            manager.Undo();
                        }
                    }
                    else
                    {
                        if ((manager != null))
                        {
                            manager.Rollback();
                        }
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// The boolean attributes follow the same read, default and write steps as Name, but
        /// convert with Convert.ToBoolean, so a stored or default null reads as false.
        /// </summary>
        [AomXmlAttribute()]
        public bool EnableIPAndPortBasedBlocking
        {
            get
            {
                object attributeValue;
                if (m_attributes.TryGetValue(EnableIPAndPortBasedBlockingSchemaName, out attributeValue))
                {
                    return Convert.ToBoolean(attributeValue);
                }
                AomAttribute attrDef;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilterProtocol.EnableIPAndPortBasedBlocking", out attrDef))
                {
                    return Convert.ToBoolean(attrDef.Default);
                }
                throw new ApplicationException(@"ERROR: The attribute 'AM.UrlFilterProtocol.EnableIPAndPortBasedBlocking' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object originalValue;
                bool isset = false;
                if (!m_attributes.TryGetValue(EnableIPAndPortBasedBlockingSchemaName, out originalValue))
                {
                    AomAttribute attrDef;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilterProtocol.EnableIPAndPortBasedBlocking", out attrDef))
                    {
                        // The default is converted to bool before being recorded as the original
                        // value, so PropertyArgs receives a bool here rather than the raw schema
                        // default.
                        originalValue = Convert.ToBoolean(attrDef.Default);
                        isset = true;
                    }
                }
                PropertyArgs args = new PropertyArgs(this, EnableIPAndPortBasedBlockingSchemaName, true, value, originalValue, isset);
                OnChanging(this, args);
                m_attributes[EnableIPAndPortBasedBlockingSchemaName] = value;
                Manager manager = TransactionManager;
                try
                {
                    if ((manager != null))
                    {
                        manager.BeginTransaction();
                    }
                    args.Type = Action.Set;
                    OnChanged(this, args);
                    this.OnPropertyChanged("EnableIPAndPortBasedBlocking");
                    if ((manager != null))
                    {
                        manager.Commit();
                    }
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if ((manager != null))
                        {
                            manager.Undo();
                        }
                    }
                    else
                    {
                        if ((manager != null))
                        {
                            manager.Rollback();
                        }
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as EnableIPAndPortBasedBlocking, with its own schema key and
        /// change name.
        /// </summary>
        [AomXmlAttribute()]
        public bool EnableConnectingDeviceBasedBlocking
        {
            get
            {
                object attributeValue;
                if (m_attributes.TryGetValue(EnableConnectingDeviceBasedBlockingSchemaName, out attributeValue))
                {
                    return Convert.ToBoolean(attributeValue);
                }
                AomAttribute attrDef;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilterProtocol.EnableConnectingDeviceBasedBlocking", out attrDef))
                {
                    return Convert.ToBoolean(attrDef.Default);
                }
                throw new ApplicationException(@"ERROR: The attribute 'AM.UrlFilterProtocol.EnableConnectingDeviceBasedBlocking' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object originalValue;
                bool isset = false;
                if (!m_attributes.TryGetValue(EnableConnectingDeviceBasedBlockingSchemaName, out originalValue))
                {
                    AomAttribute attrDef;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilterProtocol.EnableConnectingDeviceBasedBlocking", out attrDef))
                    {
                        originalValue = Convert.ToBoolean(attrDef.Default);
                        isset = true;
                    }
                }
                PropertyArgs args = new PropertyArgs(this, EnableConnectingDeviceBasedBlockingSchemaName, true, value, originalValue, isset);
                OnChanging(this, args);
                m_attributes[EnableConnectingDeviceBasedBlockingSchemaName] = value;
                Manager manager = TransactionManager;
                try
                {
                    if ((manager != null))
                    {
                        manager.BeginTransaction();
                    }
                    args.Type = Action.Set;
                    OnChanged(this, args);
                    this.OnPropertyChanged("EnableConnectingDeviceBasedBlocking");
                    if ((manager != null))
                    {
                        manager.Commit();
                    }
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if ((manager != null))
                        {
                            manager.Undo();
                        }
                    }
                    else
                    {
                        if ((manager != null))
                        {
                            manager.Rollback();
                        }
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// The child collection properties are hidden from property-grid browsing and stored in
        /// m_objects rather than m_attributes. A null assignment removes the entry, so the next
        /// read creates a fresh collection instead of returning null.
        /// </summary>
        [AomXmlObject()]
        [Browsable(false)]
        public UrlFilterBlockedUrlCollection BlockedUrls
        {
            get
            {
                object childObject;
                if (m_objects.TryGetValue(BlockedUrlsSchemaName, out childObject))
                {
                    return ((UrlFilterBlockedUrlCollection)(childObject));
                }
                // First access manufactures the collection, caches it and subscribes to it, so
                // later reads return the same instance. A null result is returned without caching,
                // so the next read tries again.
                UrlFilterBlockedUrlCollection newChildObject = UrlFilterBlockedUrlCollection.ManufactureInstance();
                if ((newChildObject != null))
                {
                    m_objects[BlockedUrlsSchemaName] = newChildObject;
                    this.SubscribeToChildObject(BlockedUrlsSchemaName, newChildObject);
                }
                return newChildObject;
            }
            set
            {
                // A non-null value whose IsOwned is true is refused before any event fires or
                // anything is stored.
                if (((value != null) 
                            && value.IsOwned))
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                object originalValue;
                bool isnull = false;
                m_objects.TryGetValue(BlockedUrlsSchemaName, out originalValue);
                // isnull reflects the current slot as the base class judges it. It fills the same
                // PropertyArgs position that isset fills in the scalar setters.
                isnull = this.IsObjectNull(BlockedUrlsSchemaName);
                PropertyArgs args = new PropertyArgs(this, BlockedUrlsSchemaName, true, value, originalValue, isnull);
                OnChanging(this, args);
                // The old child is unsubscribed before the slot is overwritten and the new child
                // is subscribed after, so only the current child stays subscribed under this
                // schema name.
                if ((originalValue != null))
                {
                    this.UnsubscribeFromChildObject(BlockedUrlsSchemaName);
                }
                m_objects[BlockedUrlsSchemaName] = value;
                // Assigning and then removing makes null mean "no entry", which the getter treats
                // as not yet created.
                if ((value == null))
                {
                    m_objects.Remove(BlockedUrlsSchemaName);
                }
                if ((value != null))
                {
                    this.SubscribeToChildObject(BlockedUrlsSchemaName, value);
                }
                // From here on, the transaction, Undo and Rollback handling matches the scalar
                // setters.
                Manager manager = TransactionManager;
                try
                {
                    if ((manager != null))
                    {
                        manager.BeginTransaction();
                    }
                    args.Type = Action.Set;
                    OnChanged(this, args);
                    this.OnPropertyChanged("BlockedUrls");
                    if ((manager != null))
                    {
                        manager.Commit();
                    }
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if ((manager != null))
                        {
                            manager.Undo();
                        }
                    }
                    else
                    {
                        if ((manager != null))
                        {
                            manager.Rollback();
                        }
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Holds the blocked IP-and-port entries. It behaves like BlockedUrls, including a null
        /// assignment leading to a fresh collection on the next read.
        /// </summary>
        [AomXmlObject()]
        [Browsable(false)]
        public UrlFilterIPAndPortToBlockCollection IPsAndPortsToBlock
        {
            get
            {
                object childObject;
                if (m_objects.TryGetValue(IPsAndPortsToBlockSchemaName, out childObject))
                {
                    return ((UrlFilterIPAndPortToBlockCollection)(childObject));
                }
                // Uses the same lazy creation as BlockedUrls, with the IP-and-port collection's
                // own factory.
                UrlFilterIPAndPortToBlockCollection newChildObject = UrlFilterIPAndPortToBlockCollection.ManufactureInstance();
                if ((newChildObject != null))
                {
                    m_objects[IPsAndPortsToBlockSchemaName] = newChildObject;
                    this.SubscribeToChildObject(IPsAndPortsToBlockSchemaName, newChildObject);
                }
                return newChildObject;
            }
            set
            {
                // Uses the same ownership check and subscription swap as BlockedUrls.
                if (((value != null) 
                            && value.IsOwned))
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                object originalValue;
                bool isnull = false;
                m_objects.TryGetValue(IPsAndPortsToBlockSchemaName, out originalValue);
                isnull = this.IsObjectNull(IPsAndPortsToBlockSchemaName);
                PropertyArgs args = new PropertyArgs(this, IPsAndPortsToBlockSchemaName, true, value, originalValue, isnull);
                OnChanging(this, args);
                if ((originalValue != null))
                {
                    this.UnsubscribeFromChildObject(IPsAndPortsToBlockSchemaName);
                }
                m_objects[IPsAndPortsToBlockSchemaName] = value;
                if ((value == null))
                {
                    m_objects.Remove(IPsAndPortsToBlockSchemaName);
                }
                if ((value != null))
                {
                    this.SubscribeToChildObject(IPsAndPortsToBlockSchemaName, value);
                }
                Manager manager = TransactionManager;
                try
                {
                    if ((manager != null))
                    {
                        manager.BeginTransaction();
                    }
                    args.Type = Action.Set;
                    OnChanged(this, args);
                    this.OnPropertyChanged("IPsAndPortsToBlock");
                    if ((manager != null))
                    {
                        manager.Commit();
                    }
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if ((manager != null))
                        {
                            manager.Undo();
                        }
                    }
                    else
                    {
                        if ((manager != null))
                        {
                            manager.Rollback();
                        }
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Holds the connecting-device block entries, with the same lazy creation, ownership check
        /// and null handling as BlockedUrls.
        /// </summary>
        [AomXmlObject()]
        [Browsable(false)]
        public UrlFilterConnectingDeviceBlockCollection ConnectingDevicesToBlock
        {
            get
            {
                object childObject;
                if (m_objects.TryGetValue(ConnectingDevicesToBlockSchemaName, out childObject))
                {
                    return ((UrlFilterConnectingDeviceBlockCollection)(childObject));
                }
                // Uses the same lazy creation as the other two collections, under
                // ConnectingDevicesToBlockSchemaName.
                UrlFilterConnectingDeviceBlockCollection newChildObject = UrlFilterConnectingDeviceBlockCollection.ManufactureInstance();
                if ((newChildObject != null))
                {
                    m_objects[ConnectingDevicesToBlockSchemaName] = newChildObject;
                    this.SubscribeToChildObject(ConnectingDevicesToBlockSchemaName, newChildObject);
                }
                return newChildObject;
            }
            set
            {
                // Follows the same sequence as the other collection setters: ownership check,
                // OnChanging, unsubscribe, store or remove, subscribe, then the transactional
                // change events.
                if (((value != null) 
                            && value.IsOwned))
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                object originalValue;
                bool isnull = false;
                m_objects.TryGetValue(ConnectingDevicesToBlockSchemaName, out originalValue);
                isnull = this.IsObjectNull(ConnectingDevicesToBlockSchemaName);
                PropertyArgs args = new PropertyArgs(this, ConnectingDevicesToBlockSchemaName, true, value, originalValue, isnull);
                OnChanging(this, args);
                if ((originalValue != null))
                {
                    this.UnsubscribeFromChildObject(ConnectingDevicesToBlockSchemaName);
                }
                m_objects[ConnectingDevicesToBlockSchemaName] = value;
                if ((value == null))
                {
                    m_objects.Remove(ConnectingDevicesToBlockSchemaName);
                }
                if ((value != null))
                {
                    this.SubscribeToChildObject(ConnectingDevicesToBlockSchemaName, value);
                }
                Manager manager = TransactionManager;
                try
                {
                    if ((manager != null))
                    {
                        manager.BeginTransaction();
                    }
                    args.Type = Action.Set;
                    OnChanged(this, args);
                    this.OnPropertyChanged("ConnectingDevicesToBlock");
                    if ((manager != null))
                    {
                        manager.Commit();
                    }
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if ((manager != null))
                        {
                            manager.Undo();
                        }
                    }
                    else
                    {
                        if ((manager != null))
                        {
                            manager.Rollback();
                        }
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Returns the base class's Xml text, so string conversion and debugger display show the
        /// serialized form.
        /// </summary>
        public override string ToString()
        {
            return Xml;
        }
    }
}
