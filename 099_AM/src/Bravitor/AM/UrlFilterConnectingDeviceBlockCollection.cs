/*
 * Provides an ordered list of UrlFilterConnectingDeviceToBlock elements, backed by a List created
 * in the constructor. Two factories create it. The parameterless one passes false for isViewArray
 * to a configured subclass or to the constructor, while the overload passes the caller's value
 * through. Both reset the result and throw when creation yields null. The int indexer reads and
 * writes the backing list directly.
 */
using System;
using System.Collections.Generic;
using ValroTro.Aom;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;

namespace Bravitor.AM
{
    /// <summary>
    /// AM.UrlFilterConnectingDeviceBlockCollection
    /// </summary>
    /// <ref-aom-file-last-modified-date>Wed May 04 16:33:08 BST 2011</ref-aom-file-last-modified-date>
    [System.Serializable]
    [AomXmlClass(FullyQualifiedName="AM.UrlFilterConnectingDeviceBlockCollection")]
    public class UrlFilterConnectingDeviceBlockCollection : AomArray<UrlFilterConnectingDeviceToBlock>
    {
        /// <summary>
        /// Static subclass setting consulted by both factory overloads. The subclass's
        /// ManufactureInstance must take a single bool.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        public static System.String SubClassName;
        // constructors
        protected UrlFilterConnectingDeviceBlockCollection(bool isViewArray) : base(isViewArray) {m_collection = new List<UrlFilterConnectingDeviceToBlock>();}
                
        /// <summary>
        /// Builds a non-view array; a configured subclass receives false.
        /// </summary>
        public static UrlFilterConnectingDeviceBlockCollection ManufactureInstance()
        {    
            UrlFilterConnectingDeviceBlockCollection retval = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                // instantiate an application specific subclass
                System.Type type = SubClassAssembly.GetType(SubClassName);
                retval = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] {false}) as UrlFilterConnectingDeviceBlockCollection;
            }
            else
            {
                // instantiate the code generated AomObject subclass
                retval = new UrlFilterConnectingDeviceBlockCollection(false);
                if (retval != null)
                {
                    System.String index_property = "";
                    if (index_property.Length > 0)
                    {
                       AomCommonBase index_type = null;
                       AMSchema.Definition.IsIndexInInheritanceHierarchy("Bravitor.AM.UrlFilterConnectingDeviceToBlock","", out index_type );
                       PropertyInfo pi = typeof(UrlFilterConnectingDeviceToBlock).GetProperty("");
                       retval.Indexes[""] = new AomIndex("",pi.PropertyType, retval, index_type);
                       retval.m_indexProperty = index_property;
                    }
                }
            }
            if (retval == null) throw new AomApplicationException("ERROR: Failed to create an instance of class UrlFilterConnectingDeviceBlockCollection");
            retval.Reset();
            return retval;
        }
                
        /// <summary>
        /// Lets the caller choose whether the array is a view. The flag goes unchanged to either
        /// the subclass factory or the constructor.
        /// </summary>
        public static UrlFilterConnectingDeviceBlockCollection ManufactureInstance(bool isViewArray)
        {    
            UrlFilterConnectingDeviceBlockCollection retval = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                // instantiate an application specific subclass
                System.Type type = SubClassAssembly.GetType(SubClassName);
                retval = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] {isViewArray}) as UrlFilterConnectingDeviceBlockCollection;
            }
            else
            {
                // instantiate the code generated AomObject subclass
                retval = new UrlFilterConnectingDeviceBlockCollection(isViewArray);
            }
            if (retval == null) throw new AomApplicationException("ERROR: Failed to create an instance of class UrlFilterConnectingDeviceBlockCollection");
            // Reset runs before return, as in the parameterless factory.
            retval.Reset();
            return retval;
        }
                
        /// <summary>
        /// Elements the base class creates come from
        /// UrlFilterConnectingDeviceToBlock.ManufactureInstance.
        /// </summary>
        protected override AomObjectBase ManufactureElementInstance() { return UrlFilterConnectingDeviceToBlock.ManufactureInstance(); }
      
        [CategoryAttribute("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.UrlFilterConnectingDeviceBlockCollection";
            }
        }

        [CategoryAttribute("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }  
        
        /// <summary>
        /// Goes straight to the List: an index outside 0 to Count-1 throws
        /// ArgumentOutOfRangeException. The setter replaces an element without the OnChanging and
        /// OnChanged calls made by the property setters elsewhere in this document.
        /// </summary>
        public UrlFilterConnectingDeviceToBlock this[int index] 
        {
             get { return m_collection[index];}
             set { m_collection[index] = value;}
        }
        public static System.String AomStaticSchemaClassName = "AM.UrlFilterConnectingDeviceBlockCollection";

        // toString
        public override string ToString()
        {
            // Returns the inherited Xml text.
            return Xml;
        }
    } // auto generated code, do not change
}
