/*
 * Holds FileExtension objects in a map keyed by each object's Name, and builds new names for
 * entries that don't have one yet. ManufactureInstance is the factory. It either calls a static
 * ManufactureInstance on a subclass found by reflection, or it builds a map that ignores case. It
 * then resets the map and attaches a new array view. The key and element overrides connect the
 * base map to FileExtension.Name. NextKey fills in the "New Ext(*)" pattern using a counter.
 */
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using Common.Auditing;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Bravitor.AM
{
    [Serializable]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClass(FullyQualifiedName = "AM.FileExtensionDictionary")]
    public class FileExtensionDictionary : AomMap<string, FileExtension>
    {
        public static string AomStaticSchemaClassName = "AM.FileExtensionDictionary";

        public static string NamingServicePattern = "New Ext(*)";

        #region Sub-Class Infrastructure
        public static System.Reflection.Assembly SubClassAssembly;
        public static string SubClassName;

        #endregion

        #region Construction & Initialization
        protected FileExtensionDictionary()
        {

            SetKey("Name");

        }

        protected override void SetKeyProperty(AomObjectBase o, Object value)
        {
            ((FileExtension)o).Name = (string)value;
        }

        protected override Object GetKeyProperty(AomObjectBase o)
        {
            return ((FileExtension)o).Name;
        }

        protected override AomObjectBase ManufactureElementInstance()
        {
            return FileExtension.ManufactureInstance();
        }
        public FileExtensionDictionary(IEqualityComparer<string> theComparer) : base(theComparer)
        {

            SetKey("Name");

        }
        public static FileExtensionDictionary ManufactureInstance()
        {
            FileExtensionDictionary obj = null;
            // A subclass is used only when both static fields are set and the name is non-empty.
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                System.Type type = SubClassAssembly.GetType(SubClassName);
                object[] parms = { (bool)false };
                // The subclass must expose a static ManufactureInstance that takes one bool. If
                // the result isn't a FileExtensionDictionary, obj stays null and the check below
                // throws.
                obj = type.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, parms) as FileExtensionDictionary;
            }
            else
            {
                // Keys compare with invariant culture and ignore case, so "TXT" and "txt" are the
                // same key.
                obj = new FileExtensionDictionary(StringComparer.InvariantCultureIgnoreCase);
            }
            if (obj == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class FileExtensionDictionary");
            }
            obj.Reset();
            AomArray<FileExtension> collection = AomArray<FileExtension>.ManufactureInstance(true);
            obj.ArrayView = collection;

            return obj;
        }
        #endregion

        /// <summary>
        /// [AM.FileExtensionDictionary] (AOM generated XML) 
        /// </summary>
        /// <returns>string</returns>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get {return "AM.FileExtensionDictionary";}
        }

        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get {return AMSchema.Definition;}
        }

        protected override void ResetNamingServiceCounter()
        {
            // With the counter at 1, the first generated name is "New Ext(1)".
            NamingServiceCounter = 1;
        }

        protected override string NextKey()
        {
            string nextKey = NamingServicePattern.Replace("*", NamingServiceCounter.ToString());

            // If the name is taken, AomMapNamingServiceString.Next derives another candidate and
            // the counter advances with it. The counter then advances once more, so the next call
            // starts past the name returned here. For example, if "New Ext(1)" is taken and the
            // counter is 1, the loop moves it to 2 and the line after the loop moves it to 3.
            while (m_collection.ContainsKey(nextKey))
            {
                nextKey = AomMapNamingServiceString.Next(nextKey, NamingServicePattern);
                NamingServiceCounter++;
            }
            NamingServiceCounter++;

            return nextKey;
        }
        public override string ToString()
        {
            return base.Xml;
        }



        protected ulong NamingServiceCounter;
    }

}
