using System;
using System.ComponentModel;
using System.Xml;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Events;
using ValroTro.Aom.Serialization.Attributes;
using System.Xml.Schema;
using System.Xml.Serialization;
using UEMObjects.Schema;
namespace UEM
{   
    /// <summary>
    /// Trigger raised when the network becomes available. It adds only factory and schema identity
    /// to Trigger.
    /// </summary>
    [Serializable]
    [AomXmlClassAttribute(FullyQualifiedName="UEM.ComputerNetworkAvailable")]
    public class ComputerNetworkAvailable : UEM.Trigger
    {        
        /// <summary>
        /// This static property is set by the AOM loaded when it is loaded.  It will be set in the event that a
        /// Ruler that has a different implementation of this class is loaded into an AM instance
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;

        /// <summary>
        /// This static property is set by the AOM loaded when it is loaded.  It will be set in the event that a
        /// Ruler that has a different implementation of this class is loaded into an AM instance.
        /// This property represents the name of the subclass to instantiate.
        /// </summary>
        public static string SubClassName;

        // constructor
        /// <summary>
        /// Protected so that instances are created through ManufactureInstance
        /// </summary>
        protected ComputerNetworkAvailable() : base() { }
        
        /// <summary>
        /// The factory method for ComputerNetworkAvailable, use this method to create new instances of the object
        /// </summary>
        /// <returns>An instance of ComputerNetworkAvailable</returns>
        public static ComputerNetworkAvailable ManufactureInstance()  
        {     
            // When an assembly and a non-empty subclass name are set, the subclass's static
            // ManufactureInstance is used through reflection. Otherwise this class is constructed
            // directly.
            ComputerNetworkAvailable newObject = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type t = SubClassAssembly.GetType(SubClassName);
                // The "as" cast yields null for a wrong type, and that null is rejected below.
                newObject = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as ComputerNetworkAvailable;
            }
            else
            {
                newObject = new ComputerNetworkAvailable();
            }
            if (newObject == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class ComputerNetworkAvailable");
            }

            // Reset runs on every instance returned, base or subclass.
            newObject.Reset();
            return newObject; 
        }
        
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            // Must match the attribute's FullyQualifiedName and AomStaticSchemaClassName.
            get { return "UEM.ComputerNetworkAvailable"; }
        }
        
        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get { return UEMObjectsSchema.Definition; }
        }        
       
        /// <summary>
        /// Schema class name as defined in the AOM schema file.
        /// </summary>
		public new static string AomStaticSchemaClassName = "UEM.ComputerNetworkAvailable";
             

        ///<summary>
        /// Returns an XML representation of the class.
        ///</summary>
        public override string ToString()
        {
            return this.Xml;
        }
    }
}
