using System;
using System.Reflection;
using System.ComponentModel;

using UEMObjects.Schema;

using ValroTro.Aom;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Events;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;

namespace UEM
{
    /// <summary>
    /// Logon trigger. It adds no settings of its own beyond the schema name and the creation hook.
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "UEM.Logon")]
    public class Logon : Trigger
    {
        #region declarations

        public static string AomStaticSchemaClassName = "UEM.Logon";

        /// <summary>
        /// Gets/Sets the assembly that holds a class derived from <see cref="Logon"/> whose static
        /// ManufactureInstance function is used to create new instances. Used together with <see cref="SubClassName"/>.
        /// </summary>  
        public static Assembly SubClassAssembly = null;

        /// <summary>
        /// Gets/Sets the full class name that gets used to manufacture new instances of this aom class. 
        /// </summary>  
        public static string SubClassName = null;
        #endregion

        #region constructors

        /// <summary>
        /// Constructor. Do not use! use ManufactureInstance instead.
        /// </summary>  
        protected Logon() : base()
		{
		}
		
        /// <summary>
        /// Creates an instance of the object using the class defined by UEM.Logon unless the 
        /// SubClassAssembly and SubClassName are set to point to a different class! 
        /// Because object instances owned by other aom objects are created via this static member function you can
        /// redifine that function and effectivly overload operator new for this class. 
        /// The default behaviour is to create an instance of this class.
        /// </summary>  
        public static Logon ManufactureInstance()
        {
            // The subclass hook is used only when both SubClassAssembly and a non-empty
            // SubClassName are set. Otherwise this class is created.
            Logon instance = null;
            if (SubClassAssembly != null && 
                SubClassName != null && 
                SubClassName.Length > 0)
            {
                Type type = SubClassAssembly.GetType(SubClassName);
                // The named type needs a static parameterless ManufactureInstance returning a
                // Logon. Any other result becomes null and throws below.
                instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as Logon;
            }
            else
            {
                instance = new Logon();
            }
            if (instance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class Logon");
            }
            // Reset runs on every instance before it is returned.
            instance.Reset();
            return instance;
        }
        #endregion
        #region public members

        #region public string AomSchemaClassName Property Definition
        
        /// <summary>
        /// Gets the AOMSchema static class name of the object. 
        /// </summary>  
        [CategoryAttribute("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get 
            { 
                // Must match AomStaticSchemaClassName and the AomXmlClass name.
                return "UEM.Logon"; 
            }
        }
        #endregion

        #region public Definition AomSchemaDefinition Property Definition
        
        /// <summary>
        /// Gets the definition of the AOMSchema associated with the object.
        /// </summary>  
        [CategoryAttribute("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get 
            { 
                return UEMObjectsSchema.Definition; 
            }
        }
        #endregion

        /// <summary>
        /// The function overrides object to return xml
        /// </summary>  
        public override string ToString()
        {
            // Returns the XML serialization, not a display name.
            return Xml;
        }
        #endregion
    } // Logon
} // UEM
