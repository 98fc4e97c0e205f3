/*
 * Defines a string-keyed map of WellKnownControlPanelApplet items, keyed on each item's Path.
 * ManufactureInstance builds it with case-insensitive invariant-culture keys, or calls a
 * configured subclass factory with the argument false, then resets it and attaches a fresh
 * AomArray as its ArrayView. The base map reads and writes keys through SetKeyProperty and
 * GetKeyProperty, creates elements through ManufactureElementInstance, and asks NextKey for unused
 * keys built from NamingServicePattern and a counter.
 */
using System;

namespace Eltator.AM
{
    [System.Serializable]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName = "AM.WellKnownControlPanelAppletDictionary")]
    public class WellKnownControlPanelAppletDictionary : ValroTro.Aom.Generic.AomMap <string, WellKnownControlPanelApplet> 
    {
        public static System.Reflection.Assembly SubClassAssembly;
        public static string SubClassName;
        /// <summary>
        /// The counter supplies the number in generated keys; ResetNamingServiceCounter sets it to
        /// 1 and NextKey advances it.
        /// </summary>
        protected ulong NamingServiceCounter;
        protected WellKnownControlPanelAppletDictionary() : base()
        {
            // The key name "Path" matches the property that SetKeyProperty and GetKeyProperty read
            // and write.
            base.SetKey("Path");
        }
        protected override void SetKeyProperty(ValroTro.Aom.AomObjectBase o, object value)
        {
            ((WellKnownControlPanelApplet)o).Path = (string)value;
        }
        protected override object GetKeyProperty(ValroTro.Aom.AomObjectBase o)
        {
            return ((WellKnownControlPanelApplet)o).Path;
        }
        protected override ValroTro.Aom.AomObjectBase ManufactureElementInstance()
        {
            return WellKnownControlPanelApplet.ManufactureInstance();
        }
        public WellKnownControlPanelAppletDictionary(System.Collections.Generic.IEqualityComparer<string> theComparer) : base (theComparer)
        {
            base.SetKey("Path");
        }
        public static WellKnownControlPanelAppletDictionary ManufactureInstance()
        {
            WellKnownControlPanelAppletDictionary theManufacturedInstance = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type theClass = SubClassAssembly.GetType(SubClassName);
                // Unlike the applet factory, the subclass factory here is passed a single
                // argument, false.
                theManufacturedInstance = theClass.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[]{false}) as WellKnownControlPanelAppletDictionary;
            }
            else
            {
                // Keys compare ignoring case, so "Foo" and "foo" name the same entry.
                theManufacturedInstance = new WellKnownControlPanelAppletDictionary(StringComparer.InvariantCultureIgnoreCase);
            }
            if (theManufacturedInstance == null)
            {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class WellKnownControlPanelAppletDictionary");
            }
            theManufacturedInstance.Reset();
            ValroTro.Aom.Generic.AomArray<WellKnownControlPanelApplet> theArray = ValroTro.Aom.Generic.AomArray<WellKnownControlPanelApplet>.ManufactureInstance(true);
            theManufacturedInstance.ArrayView = theArray;
            return theManufacturedInstance;
        }
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.WellKnownControlPanelAppletDictionary";
            }
        }
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }
        protected override void ResetNamingServiceCounter()
        {
            NamingServiceCounter = 1;
        }
        protected override string NextKey()
        {
            // With the counter at 1, the first candidate is "New Item (1)"; if it is free it is
            // returned and the counter becomes 2.
            string newKey = NamingServicePattern;
            newKey = newKey.Replace("*", NamingServiceCounter.ToString());
            // While the candidate is taken, AomMapNamingServiceString.Next derives another one and
            // the counter advances with each try.
            while (m_collection.ContainsKey(newKey))
            {
                newKey = ValroTro.Aom.AomMapNamingServiceString.Next(newKey, NamingServicePattern);
                NamingServiceCounter++;
            }
            // The final increment makes the next call start past the number just handed out.
            NamingServiceCounter++;
            return newKey;
        }
        public override string ToString()
        {
            return Xml;
        }
        public static string AomStaticSchemaClassName = "AM.WellKnownControlPanelAppletDictionary";
        public static string NamingServicePattern = "New Item (*)";
    }
}
