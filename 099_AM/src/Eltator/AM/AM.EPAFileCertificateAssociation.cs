namespace Eltator.AM
{
    //
    // Class that represents the XML object AM.EPAFileCertificateAssociation
    //
    [global::System.SerializableAttribute]
    [global::ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName = "AM.EPAFileCertificateAssociation")]
    public class EPAFileCertificateAssociation : global::ValroTro.Aom.Generic.AomObject
    {
        //
        // The assembly containing the class that represents the XML object AM.EPAFileCertificateAssociation
        //
        public static System.Reflection.Assembly SubClassAssembly;
    
        //
        // The fully qualified name of the class that represents the XML object AM.EPAFileCertificateAssociation
        //
        public static string SubClassName;
    
        //
        // Name of the FileCertificateAssociationUniqueId schema attribute
        //
        public const string FileCertificateAssociationUniqueIdSchemaName = "FileCertificateAssociationUniqueId";
    
        //
        // Name of the File schema attribute
        //
        public const string FileSchemaName = "File";
    
        //
        // Name of the Certificate schema attribute
        //
        public const string CertificateSchemaName = "Certificate";
    
        //
        // Default constructor
        //
        protected EPAFileCertificateAssociation()
            : base()
        {
        }
    
        //
        // Used to manufacture a new instance of EPAFileCertificateAssociation
        //
        public static EPAFileCertificateAssociation ManufactureInstance()
        {
            EPAFileCertificateAssociation retval = null;
            if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
            {
                System.Type type = SubClassAssembly.GetType(SubClassName);
                retval = type.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as EPAFileCertificateAssociation;
            }
            else
            {
                retval = new EPAFileCertificateAssociation();
            }
            if (retval == null)
            {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class EPAFileCertificateAssociation");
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
                return "AM.EPAFileCertificateAssociation";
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
        // Property: FileCertificateAssociationUniqueId schema attribute
        //
        [global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
        public string FileCertificateAssociationUniqueId
        {
            get
            {
                object o;
                if (m_attributes.TryGetValue(FileCertificateAssociationUniqueIdSchemaName, out o))
                {
                    return (string)o;
                }
                ValroTro.Aom.Schema.Structures.AomAttribute defaultValue = null;
                // The first read stores a GUID-normalised schema default, so the association keeps
                // one stable identifier across reads, and this initial store raises no events.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileCertificateAssociation.FileCertificateAssociationUniqueId", out defaultValue))
                {
                    string identifier;
                    global::ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString(defaultValue.Default, out identifier);
                    m_attributes[FileCertificateAssociationUniqueIdSchemaName] = identifier;
                    return identifier;
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.EPAFileCertificateAssociation.FileCertificateAssociationUniqueId' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                string identifier;
                // Assigned values are normalised to GUID strings before they are stored or
                // reported.
                global::ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString(value, out identifier);
                object oldValue;
                bool oldValueIsDefault = false;
                if (!m_attributes.TryGetValue(FileCertificateAssociationUniqueIdSchemaName, out oldValue))
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute defaultValue = null;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileCertificateAssociation.FileCertificateAssociationUniqueId", out defaultValue))
                    {
                        oldValue = defaultValue.Default;
                        oldValueIsDefault = true;
                    }
                }
                // The event reports the normalised identifier as the new value, while an unset old
                // value is reported as the raw schema default.
                ValroTro.Aom.Events.PropertyArgs e = new ValroTro.Aom.Events.PropertyArgs(this, FileCertificateAssociationUniqueIdSchemaName, true, identifier, oldValue, oldValueIsDefault);
                OnChanging(this, e);
                m_attributes[FileCertificateAssociationUniqueIdSchemaName] = identifier;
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
                    OnPropertyChanged(FileCertificateAssociationUniqueIdSchemaName);
    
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
        // Property: File schema attribute
        //
        [global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
        public string  File
        {
            get
            {
                object o;
                if (m_attributes.TryGetValue(FileSchemaName, out o))
                {
                    // File is a plain string with no GUID normalisation; a stored null reads back
                    // as an empty string.
                    return System.Convert.ToString(o);
                }
                ValroTro.Aom.Schema.Structures.AomAttribute defaultValue = null;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileCertificateAssociation.File", out defaultValue))
                {
                    // The default is returned without being cached, so m_attributes stays empty
                    // until a value is assigned.
                    return System.Convert.ToString(defaultValue.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.EPAFileCertificateAssociation.File' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool oldValueIsDefault = false;
                // An unset old value is reported as the schema default, converted to a string,
                // with oldValueIsDefault set.
                if (!m_attributes.TryGetValue(FileSchemaName, out oldValue))
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute defaultValue = null;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileCertificateAssociation.File", out defaultValue))
                    {
                        oldValue = System.Convert.ToString(defaultValue.Default);
                        oldValueIsDefault = true;
                    }
                }
                ValroTro.Aom.Events.PropertyArgs e = new ValroTro.Aom.Events.PropertyArgs(this, FileSchemaName, true, value, oldValue, oldValueIsDefault);
                OnChanging(this, e);
                // The value is stored before the transaction begins, so OnChanged handlers already
                // see the new value.
                m_attributes[FileSchemaName] = value;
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
                    OnPropertyChanged(FileSchemaName);
    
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
        // Property: Certificate schema attribute
        //
        [global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
        public string  Certificate
        {
            get
            {
                object o;
                if (m_attributes.TryGetValue(CertificateSchemaName, out o))
                {
                    return System.Convert.ToString(o);
                }
                ValroTro.Aom.Schema.Structures.AomAttribute defaultValue = null;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileCertificateAssociation.Certificate", out defaultValue))
                {
                    // The default is returned without being cached, so reading never alters stored
                    // attributes.
                    return System.Convert.ToString(defaultValue.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.EPAFileCertificateAssociation.Certificate' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool oldValueIsDefault = false;
                // An unset old value is reported as the schema default, converted to a string,
                // with oldValueIsDefault set.
                if (!m_attributes.TryGetValue(CertificateSchemaName, out oldValue))
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute defaultValue = null;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileCertificateAssociation.Certificate", out defaultValue))
                    {
                        oldValue = System.Convert.ToString(defaultValue.Default);
                        oldValueIsDefault = true;
                    }
                }
                ValroTro.Aom.Events.PropertyArgs e = new ValroTro.Aom.Events.PropertyArgs(this, CertificateSchemaName, true, value, oldValue, oldValueIsDefault);
                OnChanging(this, e);
                // The value is stored as given before notifications run; a later failure relies on
                // Undo or Rollback to restore the old value.
                m_attributes[CertificateSchemaName] = value;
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
        public static string AomStaticSchemaClassName = "AM.EPAFileCertificateAssociation";
    }
}
