/*
 * Models the AM.EPAInfo schema object, which holds five child objects: a Device, a
 * DeviceDictionary and three EPA collections. Each child is kept in the inherited m_objects
 * dictionary under its schema-name constant. Instances come from ManufactureInstance, which either
 * calls the protected constructor or, when configured, asks a subclass's own ManufactureInstance
 * through reflection; either way it calls Reset before returning. Every child getter creates and
 * stores a missing child on first read, so a plain read can add an entry to m_objects. Every child
 * setter follows the same sequence: refuse an owned value, raise OnChanging, swap event
 * subscriptions, store or remove the entry, then raise OnChanged and OnPropertyChanged inside a
 * transaction that is committed, undone or rolled back.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using Events = ValroTro.Aom.Events;
using EventProperty = ValroTro.Aom.Events;

namespace Brisafen.AM
{
    /// <summary>
    /// The FullyQualifiedName here, AomStaticSchemaClassName and AomSchemaClassName all carry the
    /// same string, AM.EPAInfo.
    /// </summary>
    [AomXmlClass(FullyQualifiedName = "AM.EPAInfo")]
    [Serializable]
    public class EPAInfo : AomObject
    {
        #region "Constructors"
        /// <summary>
        /// Protected, so outside code obtains instances only through ManufactureInstance or a
        /// subclass. It sets nothing itself and leaves setup to base() and to the Reset call in the
        /// factory.
        /// </summary>
        protected EPAInfo()
            : base()
        {
        }

        /// <summary>
        /// Together with SubClassName, this redirects ManufactureInstance to a subclass. Both
        /// fields are static, so one setting applies to every EPAInfo created after it is made.
        /// </summary>
        public static Assembly SubClassAssembly;
        /// <summary>
        /// Redirection happens only when this is non-null and non-empty and SubClassAssembly is
        /// also set; in every other case the plain class is built.
        /// </summary>
        public static string SubClassName;
        /// <summary>
        /// Looks up SubClassName in SubClassAssembly and invokes that type's factory when
        /// redirection is configured, keeping the result only if it is an EPAInfo. Otherwise it
        /// calls the protected constructor.
        /// </summary>
        public static EPAInfo ManufactureInstance()
        {
            EPAInfo obj = null;
            if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
            {
                Type ObjType = SubClassAssembly.GetType(SubClassName);
                // A null target and a null argument array call a parameterless ManufactureInstance
                // on the type itself, so the subclass must declare its own static factory with
                // that name.
                object tmpObj = ObjType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null);
                // The as cast turns a result of the wrong type into null, which the check below
                // reports as an AomApplicationException rather than an invalid cast.
                obj = tmpObj as EPAInfo;
                if (obj == null)
                {
                    // The user has specified a subclass which does not inherit correctly from this base class!
                }
            }
            else
            {
                obj = new EPAInfo();
            }

            // Only the subclass path can reach this branch, because the direct constructor call
            // always yields an object.
            if (obj == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class EPAInfo");
            }
            else
            {
                // Reset runs on every instance, whichever path created it, before the instance is
                // handed to the caller.
                obj.Reset();
                return obj;
            }
        }
        #endregion
        #region "Static Meta-Data"
        /// <summary>
        /// Static counterpart of AomSchemaClassName, readable without an instance.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.EPAInfo";
        #endregion
        #region "Instance Meta-Data"
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.EPAInfo";
            }
        }

        /// <summary>
        /// Each class in this namespace shown here returns the same AMSchema.Definition, so they
        /// all share one schema object.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }
        #endregion
        #region "Aom Objects"
        #region "HostName"
        /// <summary>
        /// Key under which the Device child is stored in m_objects, and the property name passed to
        /// the change events and OnPropertyChanged.
        /// </summary>
        public const string HostNameSchemaName = "HostName";
        [AomXmlObject()]
        [Browsable(false)]
        public Device HostName
        {
            // When the key is missing, the getter builds a Device through
            // Device.ManufactureInstance, stores it and subscribes to it. The first read therefore
            // adds an entry without raising OnChanging or OnChanged, and later reads return that
            // same stored object.
            get
            {
                {
                    object obj;
                    bool gotIt = m_objects.TryGetValue(HostNameSchemaName, out obj);
                    if (gotIt)
                    {
                        return (Device)obj;
                    }
                    else
                    {
                        Device newObj = Device.ManufactureInstance();
                        // If the factory returns null, nothing is stored and null is returned, so
                        // the next read tries to create the child again.
                        if (newObj != null)
                        {
                            m_objects[HostNameSchemaName] = newObj;
                            SubscribeToChildObject(HostNameSchemaName, newObj);
                        }
                        return newObj;
                    }
                }
            }
            set
            {
                // A child that is already owned is refused before any event or state change. Null
                // passes this check and clears the property.
                if ((value != null) && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                else
                {
                    object oldValue;
                    m_objects.TryGetValue(HostNameSchemaName, out oldValue);
                    // IsObjectNull is read before the dictionary changes, so the event arguments
                    // describe the state as it was before the assignment.
                    bool oldIsNull = IsObjectNull(HostNameSchemaName);
                    Events.PropertyArgs eventArgs = new Events.PropertyArgs(this, HostNameSchemaName, true, value, oldValue, oldIsNull);
                    // OnChanging fires before anything is modified, so an exception from a handler
                    // leaves the stored child and its subscriptions as they were.
                    OnChanging(this, eventArgs);
                    if (oldValue != null)
                    {
                        // Unsubscribe from old child object events since parent is about to change
                        UnsubscribeFromChildObject(HostNameSchemaName);
                    }
                    // Assigning first and then removing on null means that, for example, HostName
                    // = null deletes the key. The next read of HostName then builds a fresh Device
                    // instead of returning null.
                    m_objects[HostNameSchemaName] = value;
                    if (value == null)
                    {
                        m_objects.Remove(HostNameSchemaName);
                    }

                    if (value != null)
                    {
                        SubscribeToChildObject(HostNameSchemaName, value); // Need to subscribe to new child object events now that parent has changed
                    }
                    // The manager may be null, and each call on it is guarded. Without a manager
                    // the events still fire, but nothing is committed or reverted.
                    ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
                    try
                    {
                        if (manager != null)
                        {
                            manager.BeginTransaction();
                        }
                        // The same PropertyArgs object that went to OnChanging is reused here,
                        // with its Type switched to EPropertyChanged.
                        eventArgs.Type = EventProperty.Action.EPropertyChanged;
                        OnChanged(this, eventArgs);
                        OnPropertyChanged(HostNameSchemaName);
                        if (manager != null)
                        {
                            manager.Commit();
                        }
                    }
                    catch (Exception ex)
                    {
                        // A business-rule violation raised during the notifications is reverted
                        // with Undo; any other exception uses Rollback. In both cases the
                        // exception is then thrown on to the caller.
                        if (ex is AomBusinessRuleViolationException)
                        {
                            if (manager != null)
                            {
                                manager.Undo();
                            }
                        }
                        else
                        {
                            if (manager != null)
                            {
                                manager.Rollback();
                            }
                        }
                        throw ex;
                    }
                }
            }
        }
        #endregion
        #region "IPAddresses"
        /// <summary>
        /// Key for the DeviceDictionary child; the getter and setter below repeat the HostName
        /// pattern with this key and type.
        /// </summary>
        public const string IPAddressesSchemaName = "IPAddresses";
        [AomXmlObject()]
        [Browsable(false)]
        public DeviceDictionary IPAddresses
        {
            get
            {
                {
                    object obj;
                    bool gotIt = m_objects.TryGetValue(IPAddressesSchemaName, out obj);
                    if (gotIt)
                    {
                        return (DeviceDictionary)obj;
                    }
                    else
                    {
                        // Example: on a fresh object, two reads in a row create one
                        // DeviceDictionary on the first read and return that same instance on the
                        // second.
                        DeviceDictionary newObj = DeviceDictionary.ManufactureInstance();
                        if (newObj != null)
                        {
                            m_objects[IPAddressesSchemaName] = newObj;
                            SubscribeToChildObject(IPAddressesSchemaName, newObj);
                        }
                        return newObj;
                    }
                }
            }
            set
            {
                // The ownership check runs before oldValue is captured, so a refused assignment
                // raises no events at all.
                if ((value != null) && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                else
                {
                    object oldValue;
                    // TryGetValue leaves oldValue null when no dictionary is stored, and the event
                    // then reports null as the previous value.
                    m_objects.TryGetValue(IPAddressesSchemaName, out oldValue);
                    bool oldIsNull = IsObjectNull(IPAddressesSchemaName);
                    Events.PropertyArgs eventArgs = new Events.PropertyArgs(this, IPAddressesSchemaName, true, value, oldValue, oldIsNull);
                    OnChanging(this, eventArgs);
                    // UnsubscribeFromChildObject is called only when an old child was stored under
                    // this key.
                    if (oldValue != null)
                    {
                        // Unsubscribe from old child object events since parent is about to change
                        UnsubscribeFromChildObject(IPAddressesSchemaName);
                    }
                    m_objects[IPAddressesSchemaName] = value;
                    if (value == null)
                    {
                        // After removal the key is absent, so IsObjectNull and TryGetValue see the
                        // property as unset until the next read or assignment.
                        m_objects.Remove(IPAddressesSchemaName);
                    }

                    if (value != null)
                    {
                        SubscribeToChildObject(IPAddressesSchemaName, value); // Need to subscribe to new child object events now that parent has changed
                    }
                    // The transaction is opened only around the notifications; the dictionary and
                    // subscriptions were updated before it began.
                    ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
                    try
                    {
                        if (manager != null)
                        {
                            manager.BeginTransaction();
                        }
                        eventArgs.Type = EventProperty.Action.EPropertyChanged;
                        OnChanged(this, eventArgs);
                        OnPropertyChanged(IPAddressesSchemaName);
                        if (manager != null)
                        {
                            manager.Commit();
                        }
                    }
                    catch (Exception ex)
                    {
                        if (ex is AomBusinessRuleViolationException)
                        {
                            if (manager != null)
                            {
                                manager.Undo();
                            }
                        }
                        else
                        {
                            if (manager != null)
                            {
                                manager.Rollback();
                            }
                        }
                        throw ex;
                    }
                }
            }
        }
        #endregion
        #region "FileRequests"
        /// <summary>
        /// Key for the EPAFileRequestCollection child, handled with the same lazy-create getter and
        /// evented setter.
        /// </summary>
        public const string FileRequestsSchemaName = "FileRequests";
        [AomXmlObject()]
        [Browsable(false)]
        public EPAFileRequestCollection FileRequests
        {
            get
            {
                {
                    object obj;
                    bool gotIt = m_objects.TryGetValue(FileRequestsSchemaName, out obj);
                    if (gotIt)
                    {
                        // The cast assumes only an EPAFileRequestCollection is ever stored under
                        // this key, which both this getter and the setter ensure.
                        return (EPAFileRequestCollection)obj;
                    }
                    else
                    {
                        EPAFileRequestCollection newObj = EPAFileRequestCollection.ManufactureInstance();
                        if (newObj != null)
                        {
                            m_objects[FileRequestsSchemaName] = newObj;
                            SubscribeToChildObject(FileRequestsSchemaName, newObj);
                        }
                        return newObj;
                    }
                }
            }
            set
            {
                // Ownership is checked on the incoming collection before anything else, so a
                // refused assignment raises no events.
                if ((value != null) && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                else
                {
                    object oldValue;
                    m_objects.TryGetValue(FileRequestsSchemaName, out oldValue);
                    bool oldIsNull = IsObjectNull(FileRequestsSchemaName);
                    Events.PropertyArgs eventArgs = new Events.PropertyArgs(this, FileRequestsSchemaName, true, value, oldValue, oldIsNull);
                    // Handlers of OnChanging see both the new collection and the one it replaces,
                    // through the event arguments built just above.
                    OnChanging(this, eventArgs);
                    if (oldValue != null)
                    {
                        // Unsubscribe from old child object events since parent is about to change
                        UnsubscribeFromChildObject(FileRequestsSchemaName);
                    }
                    // After this block and the subscription below, the dictionary holds only the
                    // new collection, and only it is subscribed under FileRequestsSchemaName.
                    m_objects[FileRequestsSchemaName] = value;
                    if (value == null)
                    {
                        m_objects.Remove(FileRequestsSchemaName);
                    }

                    if (value != null)
                    {
                        SubscribeToChildObject(FileRequestsSchemaName, value); // Need to subscribe to new child object events now that parent has changed
                    }
                    ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
                    try
                    {
                        if (manager != null)
                        {
                            manager.BeginTransaction();
                        }
                        eventArgs.Type = EventProperty.Action.EPropertyChanged;
                        OnChanged(this, eventArgs);
                        OnPropertyChanged(FileRequestsSchemaName);
                        // Commit runs only after both OnChanged and OnPropertyChanged return
                        // without throwing.
                        if (manager != null)
                        {
                            manager.Commit();
                        }
                    }
                    catch (Exception ex)
                    {
                        if (ex is AomBusinessRuleViolationException)
                        {
                            if (manager != null)
                            {
                                manager.Undo();
                            }
                        }
                        else
                        {
                            if (manager != null)
                            {
                                manager.Rollback();
                            }
                        }
                        // The caught exception object is thrown again after Undo or Rollback, so
                        // callers see the original exception type.
                        throw ex;
                    }
                }
            }
        }
        #endregion
        #region "Certificates"
        /// <summary>
        /// Key for the EPACertificateCollection child.
        /// </summary>
        public const string CertificatesSchemaName = "Certificates";
        [AomXmlObject()]
        [Browsable(false)]
        public EPACertificateCollection Certificates
        {
            get
            {
                {
                    object obj;
                    bool gotIt = m_objects.TryGetValue(CertificatesSchemaName, out obj);
                    if (gotIt)
                    {
                        return (EPACertificateCollection)obj;
                    }
                    else
                    {
                        // On first read a new collection is manufactured and stored, so
                        // Certificates never returns null unless the factory does.
                        EPACertificateCollection newObj = EPACertificateCollection.ManufactureInstance();
                        if (newObj != null)
                        {
                            m_objects[CertificatesSchemaName] = newObj;
                            SubscribeToChildObject(CertificatesSchemaName, newObj);
                        }
                        return newObj;
                    }
                }
            }
            set
            {
                if ((value != null) && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                else
                {
                    object oldValue;
                    m_objects.TryGetValue(CertificatesSchemaName, out oldValue);
                    bool oldIsNull = IsObjectNull(CertificatesSchemaName);
                    Events.PropertyArgs eventArgs = new Events.PropertyArgs(this, CertificatesSchemaName, true, value, oldValue, oldIsNull);
                    // Handlers of OnChanging receive the certificate collection that is about to
                    // be replaced, while it is still stored and subscribed.
                    OnChanging(this, eventArgs);
                    if (oldValue != null)
                    {
                        // Unsubscribe from old child object events since parent is about to change
                        UnsubscribeFromChildObject(CertificatesSchemaName);
                    }
                    // Null and non-null values take the same path up to this point; only the value
                    // decides whether the key is kept.
                    m_objects[CertificatesSchemaName] = value;
                    if (value == null)
                    {
                        m_objects.Remove(CertificatesSchemaName);
                    }

                    if (value != null)
                    {
                        SubscribeToChildObject(CertificatesSchemaName, value); // Need to subscribe to new child object events now that parent has changed
                    }
                    ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
                    try
                    {
                        if (manager != null)
                        {
                            manager.BeginTransaction();
                        }
                        // Events are raised as EPropertyChanged only after the new collection is
                        // stored and subscribed.
                        eventArgs.Type = EventProperty.Action.EPropertyChanged;
                        OnChanged(this, eventArgs);
                        OnPropertyChanged(CertificatesSchemaName);
                        if (manager != null)
                        {
                            manager.Commit();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Undo is chosen only for AomBusinessRuleViolationException; every other
                        // exception type leads to Rollback.
                        if (ex is AomBusinessRuleViolationException)
                        {
                            if (manager != null)
                            {
                                manager.Undo();
                            }
                        }
                        else
                        {
                            if (manager != null)
                            {
                                manager.Rollback();
                            }
                        }
                        throw ex;
                    }
                }
            }
        }
        #endregion
        #region "ParentChildAssociations"
        /// <summary>
        /// Key for the EPAParentChildAssociationCollection child, whose elements are
        /// EPAParentChildAssociation objects.
        /// </summary>
        public const string ParentChildAssociationsSchemaName = "ParentChildAssociations";
        [AomXmlObject()]
        [Browsable(false)]
        public EPAParentChildAssociationCollection ParentChildAssociations
        {
            get
            {
                {
                    object obj;
                    bool gotIt = m_objects.TryGetValue(ParentChildAssociationsSchemaName, out obj);
                    if (gotIt)
                    {
                        return (EPAParentChildAssociationCollection)obj;
                    }
                    else
                    {
                        // Made by the collection's parameterless ManufactureInstance, which
                        // requests a non-view array.
                        EPAParentChildAssociationCollection newObj = EPAParentChildAssociationCollection.ManufactureInstance();
                        if (newObj != null)
                        {
                            m_objects[ParentChildAssociationsSchemaName] = newObj;
                            SubscribeToChildObject(ParentChildAssociationsSchemaName, newObj);
                        }
                        return newObj;
                    }
                }
            }
            set
            {
                if ((value != null) && value.IsOwned)
                {
                    // Refusing an owned collection keeps one collection from being stored under
                    // two parents through this setter.
                    throw new AomObjectAlreadyOwnedException();
                }
                else
                {
                    object oldValue;
                    m_objects.TryGetValue(ParentChildAssociationsSchemaName, out oldValue);
                    bool oldIsNull = IsObjectNull(ParentChildAssociationsSchemaName);
                    Events.PropertyArgs eventArgs = new Events.PropertyArgs(this, ParentChildAssociationsSchemaName, true, value, oldValue, oldIsNull);
                    OnChanging(this, eventArgs);
                    if (oldValue != null)
                    {
                        // Unsubscribe from old child object events since parent is about to change
                        UnsubscribeFromChildObject(ParentChildAssociationsSchemaName);
                    }
                    m_objects[ParentChildAssociationsSchemaName] = value;
                    if (value == null)
                    {
                        // Removing the key lets the getter later create a new, empty collection in
                        // its place.
                        m_objects.Remove(ParentChildAssociationsSchemaName);
                    }

                    if (value != null)
                    {
                        SubscribeToChildObject(ParentChildAssociationsSchemaName, value); // Need to subscribe to new child object events now that parent has changed
                    }
                    ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
                    try
                    {
                        if (manager != null)
                        {
                            manager.BeginTransaction();
                        }
                        eventArgs.Type = EventProperty.Action.EPropertyChanged;
                        // OnChanged and OnPropertyChanged both run inside the transaction, so an
                        // exception from either one reverts the transaction.
                        OnChanged(this, eventArgs);
                        OnPropertyChanged(ParentChildAssociationsSchemaName);
                        if (manager != null)
                        {
                            manager.Commit();
                        }
                    }
                    catch (Exception ex)
                    {
                        if (ex is AomBusinessRuleViolationException)
                        {
                            if (manager != null)
                            {
                                manager.Undo();
                            }
                        }
                        else
                        {
                            if (manager != null)
                            {
                                manager.Rollback();
                            }
                        }
                        throw ex;
                    }
                }
            }
        }
        #endregion
        #endregion
        #region "ToString()"
        /// <summary>
        /// Returns the inherited Xml property, so printing or debugging an instance shows that text
        /// rather than the type name.
        /// </summary>
        public override string ToString()
        {
            return Xml;
        }
        #endregion
    }
}
