namespace Eltator.AM
{
    //
    // Array class that represents the XML object AM.EPACertificateGuids
    //
    [global::System.SerializableAttribute]
    [global::ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName = "AM.EPACertificateGuids")]
    public class EPACertificateGuids : global::ValroTro.Aom.Generic.AomArray<EPACertificateGuid>
    {
        //
        // The assembly containing the class that represents the XML object AM.EPACertificateGuids
        //
        public static System.Reflection.Assembly SubClassAssembly;
    
        //
        // The fully qualified name of the class that represents the XML object AM.EPACertificateGuids
        //
        public static string SubClassName;
    
        //
        // Constructor
        //
    	protected EPACertificateGuids(bool isViewArray) : base(isViewArray)
        {
            // Each instance gets its own empty backing list, so the indexer addresses only
            // elements of this array.
            m_collection = new global::System.Collections.Generic.List<EPACertificateGuid>();
        }
    
        //
        // Used to manufacture a new instance of EPACertificateGuids
        //
        public static EPACertificateGuids ManufactureInstance()
        {
            EPACertificateGuids retval = null;
            if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
            {
                System.Type type = SubClassAssembly.GetType(SubClassName);
                // The parameterless overload always asks the subclass for a non-view array.
                retval = type.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[1]{ false}) as EPACertificateGuids;
            }
            else
            {
                retval = new EPACertificateGuids(false);
            }
            if (retval == null)
            {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class EPACertificateGuids");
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
        // Used to manufacture a new instance of EPACertificateGuids
        //
        public static EPACertificateGuids ManufactureInstance(bool isViewArray)
        {
            EPACertificateGuids retval = null;
            if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
            {
                System.Type type = SubClassAssembly.GetType(SubClassName);
                // The view flag is passed through to the subclass factory, which must accept one
                // boolean parameter.
                retval = type.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[1]{ isViewArray}) as EPACertificateGuids;
            }
            else
            {
                retval = new EPACertificateGuids(isViewArray);
            }
            if (retval == null)
            {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class EPACertificateGuids");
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
        // Create a new instance of a class to fill the collection
        //
        protected override global::ValroTro.Aom.AomObjectBase ManufactureElementInstance()
        {
            return EPACertificateGuid.ManufactureInstance();
        }
        //
        // Description of the class in the static schema
        //
        [global::System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.EPACertificateGuids";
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
        // Direct addressing of the elements in the collection
        //
        public EPACertificateGuid this[ int index ]
        {
            get
            {
               // Indexing outside the range 0 to Count minus 1 throws ArgumentOutOfRangeException
               // from the list.
               return m_collection[index];
            }
            set
            {
                // This replaces the element directly in the list, raising no change events and
                // opening no transaction, unlike the property setters.
                m_collection[index] = value;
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
        public static string AomStaticSchemaClassName = "AM.EPACertificateGuids";
    }
}
