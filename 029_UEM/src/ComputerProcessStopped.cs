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
    /// Trigger for the process-stopped event. Apart from its names it has the same factory and
    /// schema shape as the other triggers.
    /// </summary>
    [Serializable]
    [AomXmlClassAttribute(FullyQualifiedName="UEM.ComputerProcessStopped")]
    public class ComputerProcessStopped : UEM.Trigger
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
        protected ComputerProcessStopped() : base() { }
        
        /// <summary>
        /// The factory method for ComputerProcessStopped, use this method to create new instances of the object
        /// </summary>
        /// <returns>An instance of ComputerProcessStopped</returns>
        public static ComputerProcessStopped ManufactureInstance()  
        {     
            // When an assembly and a non-empty subclass name are set, the subclass's static
            // ManufactureInstance is used through reflection. Otherwise this class is constructed
            // directly.
            ComputerProcessStopped newObject = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type t = SubClassAssembly.GetType(SubClassName);
                // A wrong result type becomes null through "as" and makes the factory throw.
                newObject = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as ComputerProcessStopped;
            }
            else
            {
                newObject = new ComputerProcessStopped();
            }
            if (newObject == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class ComputerProcessStopped");
            }

            // Both creation paths reset the instance before returning it.
            newObject.Reset();
            return newObject; 
        }
        
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            // Must match the attribute's FullyQualifiedName and AomStaticSchemaClassName.
            get { return "UEM.ComputerProcessStopped"; }
        }
        
        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get { return UEMObjectsSchema.Definition; }
        }        
       
        /// <summary>
        /// Schema class name as defined in the AOM schema file.
        /// </summary>
		public new static string AomStaticSchemaClassName = "UEM.ComputerProcessStopped";
             

        ///<summary>
        /// Returns an XML representation of the class.
        ///</summary>
        public override string ToString()
        {
            return this.Xml;
        }
    }
}
