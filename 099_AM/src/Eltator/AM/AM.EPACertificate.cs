namespace Eltator.AM
{
    //
    // Class that represents the XML object AM.EPACertificate
    //
    [global::System.SerializableAttribute]
    [global::ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName = "AM.EPACertificate")]
    public class EPACertificate : global::ValroTro.Aom.Generic.AomObject
    {
        //
        // The assembly containing the class that represents the XML object AM.EPACertificate
        //
        public static System.Reflection.Assembly SubClassAssembly;
    
        //
        // The fully qualified name of the class that represents the XML object AM.EPACertificate
        //
        public static string SubClassName;
    
        //
        // Name of the EPACertIdentifier schema attribute
        //
        public const string EPACertIdentifierSchemaName = "EPACertIdentifier";
    
        //
        // Name of the Certificate schema object
        //
        public const string CertificateSchemaName = "Certificate";
    
        //
        // Default constructor
        //
        protected EPACertificate()
            : base()
        {
        }
    
        //
        // Used to manufacture a new instance of EPACertificate
        //
        public static EPACertificate ManufactureInstance()
        {
            // When both SubClassAssembly and a non-empty SubClassName are set, creation is
            // delegated to that type's static ManufactureInstance, so every factory path for this
            // class goes through any registered subclass.
            EPACertificate retval = null;
            if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
            {
                System.Type type = SubClassAssembly.GetType(SubClassName);
                // A subclass type that is not found makes type null and this call throws a
                // NullReferenceException; a subclass whose factory returns something that is not
                // an EPACertificate yields null here and is caught by the check below.
                retval = type.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as EPACertificate;
            }
            else
            {
                retval = new EPACertificate();
            }
            // Both creation paths can end here with null only through the reflection branch, since
            // the direct constructor never returns null.
            if (retval == null)
            {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class EPACertificate");
            }
            //
            // To improve startup performance and keep memory allocations to a minimum
            // we force the AOM object being manufactured to reset itself. This is 
            // preferable to relying on the constructor alone to load the property 
            // defaults because the constructor may be called by other code, such as
            // deserialization logic, when no reset is required.
            //
            retval.Reset();
            return retval;
        }
    
        //
        // Description of the class in the static schema
        //
        [global::System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.EPACertificate";
            }
        }
    
        //
        // The static schema definition
        //
        [global::System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }
        //
        // Property: EPACertIdentifier schema attribute
        //
        [global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
        public string EPACertIdentifier
        {
            get
            {
                object o;
                // A stored value wins over the schema default, so after the first read the
                // identifier stays fixed for this object until the setter changes it.
                if (m_attributes.TryGetValue(EPACertIdentifierSchemaName, out o))
                {
                    return (string)o;
                }
                ValroTro.Aom.Schema.Structures.AomAttribute defaultValue = null;
                // The schema default is normalised to a GUID string and written into m_attributes
                // on first read, so two reads return the same identifier instead of a fresh value
                // each time.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPACertificate.EPACertIdentifier", out defaultValue))
                {
                    string identifier;
                    global::ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString(defaultValue.Default, out identifier);
                    // This write bypasses OnChanging, OnChanged and the transaction, so reading
                    // the property changes stored state without raising any notification.
                    m_attributes[EPACertIdentifierSchemaName] = identifier;
                    return identifier;
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.EPACertificate.EPACertIdentifier' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                string identifier;
                // The incoming value is normalised to a GUID string before it is stored or
                // reported, so listeners see the normalised identifier rather than the raw input.
                global::ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString(value, out identifier);
                object oldValue;
                bool oldValueIsDefault = false;
                // The old value is looked up before the store so the change event can report it;
                // when nothing is stored yet, the raw schema default is reported with
                // oldValueIsDefault set.
                if (!m_attributes.TryGetValue(EPACertIdentifierSchemaName, out oldValue))
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute defaultValue = null;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPACertificate.EPACertIdentifier", out defaultValue))
                    {
                        oldValue = defaultValue.Default;
                        oldValueIsDefault = true;
                    }
                }
                ValroTro.Aom.Events.PropertyArgs e = new ValroTro.Aom.Events.PropertyArgs(this, EPACertIdentifierSchemaName, true, identifier, oldValue, oldValueIsDefault);
                // OnChanging runs before the store, so a handler that throws here leaves the
                // attribute unchanged and no transaction is opened.
                OnChanging(this, e);
                // The new value is stored before the transaction begins, so a failure after this
                // point relies on Undo or Rollback to restore the old value.
                m_attributes[EPACertIdentifierSchemaName] = identifier;
                global::ValroTro.Aom.Transactions.Manager transaction = base.TransactionManager;
                try
                {
                    //
                    // Check if this object is attached to an active transaction
                    //
                    if (transaction != null)
                    {
                        //
                        // Start a new transaction to cover the changed and changing
                        // events for the notification. Trapping the OnPropertyChanged()
                        // AOM event is probably the easist way to extend the property 
                        // changed and changing events to include your own application
                        // specific event code
                        //
                        transaction.BeginTransaction();
                    }
                    e.Type = ValroTro.Aom.Events.Action.SetProperty;
                    OnChanged(this, e);
                    OnPropertyChanged(EPACertIdentifierSchemaName);
    
                    //
                    // Commit the transaction we started earlier
                    //
                    if (transaction != null)
                    {
                        transaction.Commit();
                    }
                }
                catch (System.Exception ex)
                {
                    //
                    // In this catch block we will respond to rule violations 
                    // by undoing the AOM notification (by propgating OnPropertyChanged() exception we undo the last AOM change) and
                    // we will use a transaction level rollback for all other errors
                    //
                    if (ex is global::ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (transaction != null)
                        {
                            transaction.Undo();
                        }
                    }
                    else
                    {
                        if (transaction != null)
                        {
                            transaction.Rollback();
                        }
                    }
                    throw;
                }
            }
        }
        //
        // Object: Certificate
        //
    	[global::ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute()]
    	[System.ComponentModel.BrowsableAttribute(false)]
        public DigitalCertificate Certificate
        {
            get
            {
                //
                // Get the AomObject
                //
                object o;
                //
                // Check if the object has already been fetched (and cache in 
                // case the get property logic has already created it)
                //
                if (m_objects.TryGetValue(CertificateSchemaName, out o))
                {
                    return (DigitalCertificate)o;
                }
                //
                // Create a new instance of the required class with a reference
                // to the child object
                //
                DigitalCertificate retval = DigitalCertificate.ManufactureInstance();
    
                //
                // Put the reference to the new instance into the m_objects cache
                //
                if (retval != null)
                {
                    m_objects[CertificateSchemaName] = retval;
                    //
                    // If the object is an AomObject subscribe to the child object changing events
                    //
                    SubscribeToChildObject(CertificateSchemaName, retval);
                }
                return retval;
            }
            set
            {
                // A child can have only one owner; an owned object must be detached from its
                // current parent before it is assigned here.
                if ((value != null) && (value.IsOwned))
                {
                    throw new global::ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool oldValueIsDefault = false;
                m_objects.TryGetValue(CertificateSchemaName, out oldValue);
                //
                // Need to get the oldValueIsDefault early since this call will erase the object 
                // from the object cache if we don't
                //
                oldValueIsDefault = this.IsObjectNull(CertificateSchemaName);
                ValroTro.Aom.Events.PropertyArgs e = new ValroTro.Aom.Events.PropertyArgs(this, CertificateSchemaName, true, value, oldValue, oldValueIsDefault);
                //
                // Call changing methodsv
                //
                OnChanging(this, e);
                //
                // Unsubscribe this object's events from the existing child
                //
                if (oldValue != null)
                {
                    // The old child is unsubscribed before replacement so its later changes no
                    // longer notify this object.
                    UnsubscribeFromChildObject(CertificateSchemaName);
                }
                //
                // Set the object reference in the local cache of child references
                //
                m_objects[CertificateSchemaName] = value;
                if (value == null)
                {
                    //
                    // Remove the reference from the cache if it has been set to null
                    // since this force the get property code to re-intialise the property 
                    // to its default behaviour
                    //
                    m_objects.Remove(CertificateSchemaName);
                }
                //
                // If the value being set is not null and is an AomObject
                // subscribe to the child object changing events
                //
                if (value != null)
                {
                    SubscribeToChildObject(CertificateSchemaName, value);
                }
                global::ValroTro.Aom.Transactions.Manager transaction = base.TransactionManager;
                try
                {
                    //
                    // Check if this object is attached to an active transaction
                    //
                    if (transaction != null)
                    {
                        //
                        // Start a new transaction to cover the changed and changing
                        // events for the notification. Trapping the OnPropertyChanged()
                        // AOM event is probably the easist way to extend the property 
                        // changed and changing events to include your own application
                        // specific event code
                        //
                        transaction.BeginTransaction();
                    }
                    e.Type = ValroTro.Aom.Events.Action.SetProperty;
                    OnChanged(this, e);
                    OnPropertyChanged(CertificateSchemaName);
    
                    //
                    // Commit the transaction we started earlier
                    //
                    if (transaction != null)
                    {
                        transaction.Commit();
                    }
                }
                catch (System.Exception ex)
                {
                    //
                    // In this catch block we will respond to rule violations 
                    // by undoing the AOM notification (by propgating OnPropertyChanged() exception we undo the last AOM change) and
                    // we will use a transaction level rollback for all other errors
                    //
                    if (ex is global::ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (transaction != null)
                        {
                            transaction.Undo();
                        }
                    }
                    else
                    {
                        if (transaction != null)
                        {
                            transaction.Rollback();
                        }
                    }
                    throw;
                }
            }
        }
    
        //
        // Return a string representation of the object's XML encoding
        //
        public override string ToString()
        {
            return Xml;
        }
    
        //
        // The fully qualified name of the class in the static schema
        //
        public static string AomStaticSchemaClassName = "AM.EPACertificate";
    }
}
