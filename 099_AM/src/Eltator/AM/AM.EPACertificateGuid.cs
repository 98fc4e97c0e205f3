namespace Eltator.AM
{
    //
    // Class that represents the XML object AM.EPACertificateGuid
    //
    [global::System.SerializableAttribute]
    [global::ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName = "AM.EPACertificateGuid")]
    public class EPACertificateGuid : global::ValroTro.Aom.Generic.AomObject
    {
        //
        // The assembly containing the class that represents the XML object AM.EPACertificateGuid
        //
        public static System.Reflection.Assembly SubClassAssembly;
    
        //
        // The fully qualified name of the class that represents the XML object AM.EPACertificateGuid
        //
        public static string SubClassName;
    
        //
        // Name of the Identifier schema attribute
        //
        public const string IdentifierSchemaName = "Identifier";
    
        //
        // Default constructor
        //
        protected EPACertificateGuid()
            : base()
        {
        }
    
        //
        // Used to manufacture a new instance of EPACertificateGuid
        //
        public static EPACertificateGuid ManufactureInstance()
        {
            EPACertificateGuid retval = null;
            if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
            {
                System.Type type = SubClassAssembly.GetType(SubClassName);
                retval = type.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as EPACertificateGuid;
            }
            else
            {
                retval = new EPACertificateGuid();
            }
            if (retval == null)
            {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class EPACertificateGuid");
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
                return "AM.EPACertificateGuid";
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
        // Property: Identifier schema attribute
        //
        [global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
        public string  Identifier
        {
            get
            {
                object o;
                if (m_attributes.TryGetValue(IdentifierSchemaName, out o))
                {
                    // Unlike the certificate identifier, this value is neither GUID-normalised nor
                    // cached on read; any stored object is converted with Convert.ToString, which
                    // turns null into an empty string.
                    return System.Convert.ToString(o);
                }
                ValroTro.Aom.Schema.Structures.AomAttribute defaultValue = null;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPACertificateGuid.Identifier", out defaultValue))
                {
                    // The schema default is returned without being stored, so reading never
                    // changes m_attributes.
                    return System.Convert.ToString(defaultValue.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.EPACertificateGuid.Identifier' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool oldValueIsDefault = false;
                // When nothing is stored yet, the schema default is reported as the old value and
                // flagged with oldValueIsDefault.
                if (!m_attributes.TryGetValue(IdentifierSchemaName, out oldValue))
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute defaultValue = null;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPACertificateGuid.Identifier", out defaultValue))
                    {
                        oldValue = System.Convert.ToString(defaultValue.Default);
                        oldValueIsDefault = true;
                    }
                }
                ValroTro.Aom.Events.PropertyArgs e = new ValroTro.Aom.Events.PropertyArgs(this, IdentifierSchemaName, true, value, oldValue, oldValueIsDefault);
                OnChanging(this, e);
                // The value is stored as given, with no normalisation, before notifications run; a
                // later failure relies on Undo or Rollback to restore the old value.
                m_attributes[IdentifierSchemaName] = value;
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
                    OnPropertyChanged(IdentifierSchemaName);
    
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
        public static string AomStaticSchemaClassName = "AM.EPACertificateGuid";
    }
}
