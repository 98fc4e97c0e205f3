/*
 * Builds and describes an XML-serializable schema class, where a subclass named at runtime in
 * another assembly can replace the base type when instances are created. Every created instance is
 * reset before return, and its string form is its XML.
 */
using System;


namespace TELVANO
{
    [Serializable]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClass(FullyQualifiedName="TELVANO.Interface")]
    public class Interface : ComBase
    {
        public static string AomStaticSchemaClassName = "TELVANO.Interface";

        /// <summary>
        /// ManufactureInstance uses this and SubClassName only when both are set and the name is
        /// non-empty; otherwise it builds the base class.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly = null;
        public static string SubClassName = null;



        protected Interface() { }

        public static Interface ManufactureInstance()
        {
            Interface retVal = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type subType = SubClassAssembly.GetType(SubClassName);
                // The subclass must offer a static, parameterless ManufactureInstance; a result
                // that isn't an Interface becomes null and raises the exception below.
                retVal = subType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as Interface;
            }
            else
            {
                retVal = new Interface();
            }

            if (retVal == null)
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class Interface");

            // Reset runs on subclass results as well as on base instances.
            retVal.Reset();
            return retVal;
        }

        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get { return "TELVANO.Interface"; }
        }

        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            {
                return SchemaDefinition.Definition;
            }
        }

        public override string ToString()
        {
            return Xml;
        }
    }
}
