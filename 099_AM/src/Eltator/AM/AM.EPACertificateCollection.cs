namespace Eltator.AM
{
    //
    // Map class that represents the XML object AM.EPACertificateCollection
    //
    [global::System.SerializableAttribute]
    [global::ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName = "AM.EPACertificateCollection")]
    public class EPACertificateCollection : global::ValroTro.Aom.Generic.AomMap<string, EPACertificate>
    {
        //
        // The assembly containing the class that represents the XML object AM.EPACertificateCollection
        //
        public static System.Reflection.Assembly SubClassAssembly;
    
        //
        // The fully qualified name of the class that represents the XML object AM.EPACertificateCollection
        //
        public static string SubClassName;
    
        //
        // Constructor
        //
        protected EPACertificateCollection() : base()
        {
            // The map is keyed by each element's EPACertIdentifier, which GetKeyProperty and
            // SetKeyProperty read and write.
            SetKey("EPACertIdentifier");
        }
    
        //
        // Sets the value of the object's key property
        //
        protected override void SetKeyProperty(global::ValroTro.Aom.AomObjectBase o, object value)
        {
            ((EPACertificate)o).EPACertIdentifier = (string)value;
        }
    
        //
        // Gets the value of the object's key property
        //
        protected override object GetKeyProperty(global::ValroTro.Aom.AomObjectBase o)
        {
            return ((EPACertificate)o).EPACertIdentifier;
        }
    
        //
        // Create a new instance of a class to fill the collection
        //
        protected override global::ValroTro.Aom.AomObjectBase ManufactureElementInstance()
        {
            return EPACertificate.ManufactureInstance();
        }
    
        /// <summary>
        /// The comparer decides key equality, so the choice of comparer controls which identifiers
        /// count as duplicates.
        /// </summary>
        public EPACertificateCollection(System.Collections.Generic.IEqualityComparer<string> theComparer) : base(theComparer)
        {
            SetKey("EPACertIdentifier");
        }
    
        //
        // Used to manufacture a new instance of EPACertificateCollection
        //
        public static EPACertificateCollection ManufactureInstance()
        {
            EPACertificateCollection retval = null;
            if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
            {
                System.Type type = SubClassAssembly.GetType(SubClassName);
                // A subclass factory is called with a single false argument, so its
                // ManufactureInstance must accept one boolean parameter.
                retval = type.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] { false}) as EPACertificateCollection;
            }
            else
            {
                // Keys compare case-insensitively, so identifiers that differ only in letter case
                // are treated as the same key.
                retval = new EPACertificateCollection(System.StringComparer.InvariantCultureIgnoreCase);
            }
            if (retval == null)
            {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class EPACertificateCollection");
            }
            //
            // To improve startup performance and keep memory allocations to a minimum
            // we force the AOM object being manufactured to reset itself. This is 
            // preferable to relying on the constructor alone to load the property 
            // defaults because the constructor may be called by other code, such as
            // deserialization logic, when no reset is required.
            //
            retval.Reset();
            // The array view is attached after Reset, so a reset during manufacture cannot clear
            // it.
            global::ValroTro.Aom.Generic.AomArray<EPACertificate> viewArray = ValroTro.Aom.Generic.AomArray<EPACertificate>.ManufactureInstance(true);
            retval.ArrayView = viewArray;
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
                return "AM.EPACertificateCollection";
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
        // Generates a unique value for the object key
        //
        protected override string NextKey()
        {
            // New elements receive a GUID-based key from the naming service.
            return ValroTro.Aom.AomMapNamingServiceGuid.Next();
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
        public static string AomStaticSchemaClassName = "AM.EPACertificateCollection";
    }
}
