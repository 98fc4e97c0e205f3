using ValroTro.Aom.Serialization.Attributes;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;
using ValroTro.Aom.Generic;

namespace Eltator.AM
{
    /// <summary>
    ///  Contains details about the EPA device along with some file and parent child relations.
    /// </summary>
    [AomXmlClass(FullyQualifiedName = "AM.EPAInfo")]
    [Serializable()]
    public class EPAInfo : AomObject
    {

        // Schema definition item name constants.

        /// <summary>
        ///  Defines the schema object name for HostName.
        /// </summary>
        public const string HostNameSchemaName = "HostName";

        /// <summary>
        ///  List of all IP addresses of the EPA device
        /// </summary>
        public const string IPAddressesSchemaName = "IPAddresses";

        /// <summary>
        ///  List of all the files that are stored on the EPA device and required for pluging
        /// </summary>
        public const string FileRequestsSchemaName = "FileRequests";

        /// <summary>
        ///  List of all the certificates that are referenced in the Environment Manager and stored on the relevant EPA devices.
        /// </summary>
        public const string CertificatesSchemaName = "Certificates";

        /// <summary>
        ///  Maintain parent-child relations for the files which require to be downloaded on EPA
        /// </summary>
        public const string ParentChildAssociationsSchemaName = "ParentChildAssociations";

        /// <summary>
        ///  Defines the static schema class name of this class.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.EPAInfo";



        #region Subclass Support Members

        /// <summary>
        ///  Contains the assembly that contains the class to be used when manufacturing instances of this class
        /// </summary>
        /// <remarks>
        ///  If SubClassAssembly and SubClassName are defined then the ManufactureInstance() method will attempt to use these values
        ///  to manufacture an instance of the subclassing class.
        /// </remarks>
        public static System.Reflection.Assembly SubClassAssembly;

        /// <summary>
        ///  Contains the name of class to be used when manufacturing instances of this class
        /// </summary>
        /// <remarks>
        ///  If SubClassAssembly and SubClassName are defined then the ManufactureInstance() method will attempt to use these values
        ///  to manufacture an instance of the subclassing class.
        /// </remarks>
        public static string SubClassName;
        #endregion



        /// <summary>
        /// Class constructor, class cannot be instantiate normally like normal c# class so protected
        /// constructor prevents external parties from instantiating the class. New instances are created
        /// using the ManufactureInstance factory method. Make sure that any automatic initialization
        /// that is performed by this class is done within the Reset() method so state is reset after
        /// ManufactureInstance().
        /// </summary>
        protected EPAInfo()
        {
            // Don't perform initialisation here, use Reset()

        }

        // Class factory method.



        public static EPAInfo ManufactureInstance()
        {

            // The factory is the only way to obtain an instance because the constructor is
            // protected; every path ends in Reset() so a subclass instance and a base instance
            // start from the same state.
            EPAInfo m = null;

            // A subclass is used only when both SubClassAssembly and a non-empty SubClassName are
            // set; setting just one of them silently falls back to the base class.
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                // GetType returns null when SubClassName is not found in the assembly, so a
                // misspelled name fails on the next line rather than falling back to this class.
                Type typ = SubClassAssembly.GetType(SubClassName);
                // The subclass must expose its own public static parameterless
                // ManufactureInstance; if it returns something that is not an EPAInfo, the "as"
                // cast yields null and the check below throws.
                m = typ.InvokeMember("ManufactureInstance", BindingFlags.Public | BindingFlags.Static | BindingFlags.InvokeMethod, null, null, null) as EPAInfo;
            }
            else
            {
                // If no subclass is defined then manufacture an instance of this class.
                m = new EPAInfo();
            }

            // Reached with null only from the subclass path, since the direct constructor call
            // cannot yield null.
            if (m == null)
            {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class " + "EPAInfo");
            }

            // Reset runs here, after construction, so initialisation placed in Reset also applies
            // to instances built through a subclass factory.
            m.Reset();

            return m;

        }


        /// <summary>
        /// Defines the schema class name of this implementation. If this class cannot be manufactured for
        /// any reason then the class identified via AomXmlClassAttribute is instead used, e.g. the static schema definition will be associated with
        /// an instance of  AM.EPAInfo
        /// </summary>
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                // This literal must match the AomXmlClass FullyQualifiedName and
                // AomStaticSchemaClassName, otherwise serialisation and schema lookup would
                // disagree about the class.
                return ("AM.EPAInfo");
            }
        }


        /// <summary>
        /// Defines the schema definition that should be used when processing instances of this class.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            {
                return (AMSchema.Definition);
            }
        }




        #region Object Property Methods

        /// <summary>
        /// Get/set accessor for the property HostName.
        /// </summary>
        [AomXmlObject()]
        [Browsable(false)]
        public Device HostName
        {

            get
            {

                object m;
                // The getter creates the child on first read, so reading HostName never returns a
                // stored null; after the setter clears it, the next read builds a fresh empty
                // Device.
                if (m_objects.TryGetValue(HostNameSchemaName, out m))
                {
                    return (Device)m;
                }

                // The new child is stored and subscribed without raising OnChanging or OnChanged
                // and without a transaction, so lazy creation is not an undoable change.
                Device child = Device.ManufactureInstance();
                if (child != null )
                {
                    m_objects[HostNameSchemaName] = child;
                    SubscribeToChildObject(HostNameSchemaName, child);
                }

                return (child);
            }


            set
            {

                // An object can belong to only one parent; passing a child that is already
                // attached elsewhere is rejected before any event fires or state changes.
                if (value != null && value.IsOwned)
                {
                    throw (new ValroTro.Aom.AomObjectAlreadyOwnedException());
                }

                object m;

                // Fetch the original values.
                bool b = false;
                // m stays null when no child was ever created, so the change arguments then report
                // a null old value.
                m_objects.TryGetValue(HostNameSchemaName, out m);
                b = IsObjectNull(HostNameSchemaName);

                ValroTro.Aom.Events.PropertyArgs a = new ValroTro.Aom.Events.PropertyArgs(this, HostNameSchemaName, true, value, m, b);
                // OnChanging runs before the dictionary is touched, so a handler that throws here
                // cancels the assignment with the old child still in place and still subscribed.
                OnChanging(this, a);

                if (m != null )
                {
                    // The old child is unsubscribed before it is replaced, so it stops forwarding
                    // its events to this parent.
                    UnsubscribeFromChildObject(HostNameSchemaName);
                }

                // The value is written first and removed again when null, so a null assignment
                // leaves no key at all and the getter later builds a new default child instead of
                // returning null.
                m_objects[HostNameSchemaName] = value;

                // If the object is null remove it - deleted the key.
                if (value == null)
                {
                    m_objects.Remove(HostNameSchemaName);
                }

                if (value != null)
                {
                    SubscribeToChildObject(HostNameSchemaName, value);
                }


                // The stored value is already changed before the transaction begins; only the
                // change notifications run inside it.
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try
                {
                    if (transactionManager != null)
                    {
                        transactionManager.BeginTransaction();
                    }

                    a.Type = ValroTro.Aom.Events.Action.Change;
                    OnChanged(this, a);
                    OnPropertyChanged(HostNameSchemaName);
                    if (transactionManager != null)
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // A business-rule violation raised by a change handler is undone, while any
                    // other failure is rolled back; in both cases the exception is rethrown to the
                    // caller.
                    if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Undo();
                        }
                    }
                    else
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Rollback();
                        }
                    }
                    // "throw ex" rethrows the same exception object but resets its stack trace to
                    // this point.
                    throw ex;
                }


            }
        }


        /// <summary>
        /// Get/set accessor for the property IPAddresses.
        /// </summary>
        [AomXmlObject()]
        [Browsable(false)]
        public DeviceDictionary IPAddresses
        {

            get
            {

                object m;
                // Same lazy-create rule as HostName: reading never returns a stored null, and the
                // created dictionary is added without events or a transaction.
                if (m_objects.TryGetValue(IPAddressesSchemaName, out m))
                {
                    return (DeviceDictionary)m;
                }

                DeviceDictionary child = DeviceDictionary.ManufactureInstance();
                if (child != null )
                {
                    m_objects[IPAddressesSchemaName] = child;
                    SubscribeToChildObject(IPAddressesSchemaName, child);
                }

                return (child);
            }


            set
            {

                // Rejects a dictionary already owned by another parent before anything changes.
                if (value != null && value.IsOwned)
                {
                    throw (new ValroTro.Aom.AomObjectAlreadyOwnedException());
                }

                object m;

                // Fetch the original values.
                bool b = false;
                m_objects.TryGetValue(IPAddressesSchemaName, out m);
                b = IsObjectNull(IPAddressesSchemaName);

                ValroTro.Aom.Events.PropertyArgs a = new ValroTro.Aom.Events.PropertyArgs(this, IPAddressesSchemaName, true, value, m, b);
                // Fires before the swap; a handler that throws leaves the old dictionary attached.
                OnChanging(this, a);

                if (m != null )
                {
                    UnsubscribeFromChildObject(IPAddressesSchemaName);
                }

                // A null assignment drops the key, so the next read manufactures an empty
                // DeviceDictionary.
                m_objects[IPAddressesSchemaName] = value;

                // If the object is null remove it - deleted the key.
                if (value == null)
                {
                    m_objects.Remove(IPAddressesSchemaName);
                }

                if (value != null)
                {
                    SubscribeToChildObject(IPAddressesSchemaName, value);
                }


                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try
                {
                    if (transactionManager != null)
                    {
                        transactionManager.BeginTransaction();
                    }

                    a.Type = ValroTro.Aom.Events.Action.Change;
                    OnChanged(this, a);
                    OnPropertyChanged(IPAddressesSchemaName);
                    if (transactionManager != null)
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // Rule violations are undone and other errors rolled back; the exception
                    // always propagates.
                    if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Undo();
                        }
                    }
                    else
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }


            }
        }


        /// <summary>
        /// Get/set accessor for the property FileRequests.
        /// </summary>
        [AomXmlObject()]
        [Browsable(false)]
        public EPAFileRequestCollection FileRequests
        {

            get
            {

                object m;
                // Reading FileRequests always yields a collection, created empty on first access.
                if (m_objects.TryGetValue(FileRequestsSchemaName, out m))
                {
                    return (EPAFileRequestCollection)m;
                }

                EPAFileRequestCollection child = EPAFileRequestCollection.ManufactureInstance();
                if (child != null )
                {
                    m_objects[FileRequestsSchemaName] = child;
                    SubscribeToChildObject(FileRequestsSchemaName, child);
                }

                return (child);
            }


            set
            {

                // A collection owned by another parent cannot be assigned here.
                if (value != null && value.IsOwned)
                {
                    throw (new ValroTro.Aom.AomObjectAlreadyOwnedException());
                }

                object m;

                // Fetch the original values.
                bool b = false;
                m_objects.TryGetValue(FileRequestsSchemaName, out m);
                b = IsObjectNull(FileRequestsSchemaName);

                ValroTro.Aom.Events.PropertyArgs a = new ValroTro.Aom.Events.PropertyArgs(this, FileRequestsSchemaName, true, value, m, b);
                OnChanging(this, a);

                if (m != null )
                {
                    UnsubscribeFromChildObject(FileRequestsSchemaName);
                }

                // Assigning null removes the key rather than storing null.
                m_objects[FileRequestsSchemaName] = value;

                // If the object is null remove it - deleted the key.
                if (value == null)
                {
                    m_objects.Remove(FileRequestsSchemaName);
                }

                if (value != null)
                {
                    SubscribeToChildObject(FileRequestsSchemaName, value);
                }


                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try
                {
                    if (transactionManager != null)
                    {
                        transactionManager.BeginTransaction();
                    }

                    a.Type = ValroTro.Aom.Events.Action.Change;
                    OnChanged(this, a);
                    OnPropertyChanged(FileRequestsSchemaName);
                    if (transactionManager != null)
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // Same undo-or-rollback split as the other setters; the exception is rethrown
                    // either way.
                    if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Undo();
                        }
                    }
                    else
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }


            }
        }


        /// <summary>
        /// Get/set accessor for the property Certificates.
        /// </summary>
        [AomXmlObject()]
        [Browsable(false)]
        public EPACertificateCollection Certificates
        {

            get
            {

                object m;
                // Reading Certificates always yields a collection, created empty on first access.
                if (m_objects.TryGetValue(CertificatesSchemaName, out m))
                {
                    return (EPACertificateCollection)m;
                }

                EPACertificateCollection child = EPACertificateCollection.ManufactureInstance();
                if (child != null )
                {
                    m_objects[CertificatesSchemaName] = child;
                    SubscribeToChildObject(CertificatesSchemaName, child);
                }

                return (child);
            }


            set
            {

                // A collection owned by another parent cannot be assigned here.
                if (value != null && value.IsOwned)
                {
                    throw (new ValroTro.Aom.AomObjectAlreadyOwnedException());
                }

                object m;

                // Fetch the original values.
                bool b = false;
                m_objects.TryGetValue(CertificatesSchemaName, out m);
                b = IsObjectNull(CertificatesSchemaName);

                ValroTro.Aom.Events.PropertyArgs a = new ValroTro.Aom.Events.PropertyArgs(this, CertificatesSchemaName, true, value, m, b);
                OnChanging(this, a);

                if (m != null )
                {
                    UnsubscribeFromChildObject(CertificatesSchemaName);
                }

                // Assigning null removes the key rather than storing null.
                m_objects[CertificatesSchemaName] = value;

                // If the object is null remove it - deleted the key.
                if (value == null)
                {
                    m_objects.Remove(CertificatesSchemaName);
                }

                if (value != null)
                {
                    SubscribeToChildObject(CertificatesSchemaName, value);
                }


                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try
                {
                    if (transactionManager != null)
                    {
                        transactionManager.BeginTransaction();
                    }

                    a.Type = ValroTro.Aom.Events.Action.Change;
                    OnChanged(this, a);
                    OnPropertyChanged(CertificatesSchemaName);
                    if (transactionManager != null)
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex)
                {
                    if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Undo();
                        }
                    }
                    else
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }


            }
        }


        /// <summary>
        /// Get/set accessor for the property ParentChildAssociations.
        /// </summary>
        [AomXmlObject()]
        [Browsable(false)]
        public EPAParentChildAssociationCollection ParentChildAssociations
        {

            get
            {

                object m;
                // Reading ParentChildAssociations always yields a collection, created empty on
                // first access.
                if (m_objects.TryGetValue(ParentChildAssociationsSchemaName, out m))
                {
                    return (EPAParentChildAssociationCollection)m;
                }

                EPAParentChildAssociationCollection child = EPAParentChildAssociationCollection.ManufactureInstance();
                if (child != null )
                {
                    m_objects[ParentChildAssociationsSchemaName] = child;
                    SubscribeToChildObject(ParentChildAssociationsSchemaName, child);
                }

                return (child);
            }


            set
            {

                // A collection owned by another parent cannot be assigned here.
                if (value != null && value.IsOwned)
                {
                    throw (new ValroTro.Aom.AomObjectAlreadyOwnedException());
                }

                object m;

                // Fetch the original values.
                bool b = false;
                m_objects.TryGetValue(ParentChildAssociationsSchemaName, out m);
                b = IsObjectNull(ParentChildAssociationsSchemaName);

                ValroTro.Aom.Events.PropertyArgs a = new ValroTro.Aom.Events.PropertyArgs(this, ParentChildAssociationsSchemaName, true, value, m, b);
                OnChanging(this, a);

                if (m != null )
                {
                    UnsubscribeFromChildObject(ParentChildAssociationsSchemaName);
                }

                // Assigning null removes the key rather than storing null.
                m_objects[ParentChildAssociationsSchemaName] = value;

                // If the object is null remove it - deleted the key.
                if (value == null)
                {
                    m_objects.Remove(ParentChildAssociationsSchemaName);
                }

                if (value != null)
                {
                    SubscribeToChildObject(ParentChildAssociationsSchemaName, value);
                }


                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try
                {
                    if (transactionManager != null)
                    {
                        transactionManager.BeginTransaction();
                    }

                    a.Type = ValroTro.Aom.Events.Action.Change;
                    OnChanged(this, a);
                    OnPropertyChanged(ParentChildAssociationsSchemaName);
                    if (transactionManager != null)
                    {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // Same undo-or-rollback split as the other setters; the exception is rethrown
                    // either way.
                    if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Undo();
                        }
                    }
                    else
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }


            }
        }


        #endregion



        /// <summary>
        /// Stringifies an instance of this object.
        /// </summary>
        public override string ToString()
        {
            // The string form is the object's serialised XML, so it can be large and its content
            // depends on the current state.
            return this.Xml;
        }

    }






}
