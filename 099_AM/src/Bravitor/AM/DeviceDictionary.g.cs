using System ;
    using ValroTro.Aom ;
    using ValroTro.Aom.Events ;
    using ValroTro.Aom.Generic ;
    using System.ComponentModel ;
    using System.Collections ;
    using System.Collections.Generic ;
    using System.Reflection ;
    using ValroTro.Aom.Serialization.Attributes ;

namespace Bravitor.AM
{
    /// <summary>This class represents the generic base type for all types which implement AM.DeviceDictionary</summary>
    [Serializable]
    [AomXmlClass( FullyQualifiedName = "AM.DeviceDictionary" )]
    public class DeviceDictionary : AomMap<System.String, Device>
    {
        /// <summary>This is the assembly which will be used by the capability of manufacturing a new instance of a derived class</summary>
        public static Assembly SubClassAssembly ;
        /// <summary>This is the name of the class which will be used by the capability of manufacturing a new instance of a derived class</summary>
        public static string SubClassName ;
        
        /// <summary>
        /// Defines the capability for a map instance to allow people to insert 
        /// elements into it and generate temporary keys using a unique naming 
        /// service.
        /// </summary>
        public static string NamingServicePattern = "New Item (*)";

        /// <summary>Defines the capability for an element of this class to keep track of the amount of naming service generated keys that have been used on it.</summary>
        protected UInt64 NamingServiceCounter ;

        /// <summary>
        /// Defines the capability of preventing any other code from instantiating this 
        /// class directly by using the "new" keyword.
        /// </summary>
        protected DeviceDictionary()
        {
            SetKey("Host");
        }

        /// <summary>Defines the capability to set the element of this collection that is mapped by the map.</summary>
        protected override void SetKeyProperty(AomObjectBase o, object value)
        {
            (( Device ) o).Host = (String) value;
        }

        /// <summary>Defines the capability to return the element of this collection that is mapped by the map.</summary>
        protected override object GetKeyProperty(AomObjectBase o)
        {
            return (( Device ) o).Host;
        }

        /// <summary>Defines the capability to create a new element instance for the map.</summary>
        protected override AomObjectBase ManufactureElementInstance()
        {
            return Device.ManufactureInstance();
        }

        /// <summary>
        /// Defines the capability of preventing any other code from instantiating this class 
        /// directly by using the "new" and allowing a subclass to specify the collection comparer 
        /// to use for lookups and inserts.
        /// </summary>
        public DeviceDictionary( IEqualityComparer<String> theComparer) : base( theComparer )
        {
            SetKey("Host");
        }

        /// <summary>
        /// Manufacturing factory method allows object instances to be created based 
        /// on subclasses provided by embedding assembly.  This allows the embedding 
        /// assembly to replace instances of this class without having to modify the 
        /// code in the serialization engine.
        /// </summary>
        public static DeviceDictionary ManufactureInstance()
        {
            DeviceDictionary newInstance = null ;

            // check to see if the manufacturing assembly and class are defined.  
            // If they're null then just create a new instance in-place
            if ( SubClassAssembly != null && SubClassName != null && 
                SubClassName.Length > 0 ) 
            {
                // If the class and assembly are defined then we want to use type 
                // information to create an instance of the subclass
                Type subClass = SubClassAssembly.GetType( SubClassName ) ;

                newInstance = subClass.InvokeMember( "ManufactureInstance", 
                    BindingFlags.InvokeMethod, null, null, new object[]{false}) as DeviceDictionary;

                if ( newInstance == null )
                {
                    // DEVNOTE: in debug mode, we can use an assertion here to allow the 
                    // developer to attach and debug right away, which would probably be 
                    // a good thing.  In retail code, we should probably throw an exception, 
                    // but i've chosen not to do this just to be lenient with the consumer 
                    // for now.
                }

            } else 
            {
                // If no sub-class or assembly is specified then we just create an instance 
                // of the class directly.
                newInstance = new DeviceDictionary(StringComparer.InvariantCultureIgnoreCase );
            }

            if ( newInstance == null ) 
            {
                throw new AomApplicationException( "ERROR: Failed to create an instance of class DeviceDictionary" );
            }

            newInstance.Reset() ;

            AomArray<Device> arr = AomArray<Device>.ManufactureInstance(true);
            newInstance.ArrayView = arr;

            return newInstance;
        }

        #region Schema Parameters
        /// <summary>Contains the name of the class as defined in the schema, which will also be used in its serialized representation</summary>
        public static string AomStaticSchemaClassName = "AM.DeviceDictionary";
        #endregion

        /// <summary>The full AM Schema class name for this class</summary>
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.DeviceDictionary";
            }
        }

        /// <summary>The default aom schema definition for this class</summary>
        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }

        /// <summary>Defines the capability of allowing the generic map to reset its naming service counter so it can be reused generate unique temporary names.</summary>
        protected override void ResetNamingServiceCounter()
        {
            NamingServiceCounter = 1;
        }

        /// <summary>Defines the capability to generate the next unique temporary key using the naming service.</summary>
        protected override string NextKey()
        {				
            string next = NamingServicePattern;

            next = next.Replace("*",NamingServiceCounter.ToString());
                        
            while(m_collection.ContainsKey(next))
            {
                next = AomMapNamingServiceString.Next(next, NamingServicePattern);

                NamingServiceCounter++;
            }
				
            NamingServiceCounter++;

            return next;
        }

        /// <summary>The Xml schema definition for the entire class</summary>
        public override string ToString() 
        {
            return Xml;
        }
    }
    
}
