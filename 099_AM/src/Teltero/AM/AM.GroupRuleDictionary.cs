using System;
using System.Xml.Xsl;
using System.Resources;
using System.ComponentModel;
using System.Collections.Generic;

// AM Client Reference Classes
using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Generic;

namespace Teltero.AM
{
    /// <summary>
    /// Keyed collection of GroupRule items indexed by DisplayName, generating names of the form
    /// "Group Rule (n)".
    /// </summary>
    [Serializable]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName = "AM.GroupRuleDictionary")]
    public class GroupRuleDictionary : AomMap<string, GroupRule>
    {
        #region Static member variables
        // These variables are used by the ManufactureInstance method to create new instances of GroupRuleDictionary.  If SubClassAssembly is populated and SubClassName is
        // populated then the ManufactureInstance method will create instances based on the new type information.
        public static System.Reflection.Assembly SubClassAssembly;
        public static string SubClassName;

        // This variable is the AOM static schema class name and is used when serializing GroupRuleDictionary objects into XML. 
        // When a deriving class alters the value of this variable, the new value is serialized into XML instead of the value specified in this variable.
        // This enables the rehosting of the XML into the deriving class.
        public static string AomStaticSchemaClassName = "AM.GroupRuleDictionary";
        #endregion

        #region Member Variables
        protected UInt64 NamingServiceCounter;
        /// <summary>
        /// "*" is replaced by the counter; a counter of 2 gives "Group Rule (2)".
        /// </summary>
        public static string NamingServicePattern = "Group Rule (*)";
        #endregion
        #region Constructors and Destructors

        protected GroupRuleDictionary()
            : base()
        {
            // Keys come from DisplayName, so setting a rule's DisplayName determines where it sits
            // in the dictionary.
            SetKey("DisplayName");
        }

        protected override void SetKeyProperty(ValroTro.Aom.AomObjectBase o, object value)
        {
            ((GroupRule)o).DisplayName = (string)value;
        }

        protected override object GetKeyProperty(ValroTro.Aom.AomObjectBase o)
        {
            return ((GroupRule)o).DisplayName;
        }

        protected override AomObjectBase ManufactureElementInstance()
        {
            return GroupRule.ManufactureInstance();
        }

        public GroupRuleDictionary(System.Collections.Generic.IEqualityComparer<string> theComparer)
            : base(theComparer)
        {
            SetKey("DisplayName");
        }
        #endregion
        #region Class Consumer Methods

        public static GroupRuleDictionary ManufactureInstance()
        {
            GroupRuleDictionary newInstance = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                // Lookup the new factory type and call the manufacture instance factory method
                Type t = SubClassAssembly.GetType(SubClassName);
                // A subclass factory receives a single false argument and must take one parameter.
                Object[] methodParams = new Object[] { false };
                Object o = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, methodParams);
                newInstance = o as GroupRuleDictionary;
            }
            else
            {
                // Keys are compared ignoring case, so display names differing only in letter case
                // collide.
                newInstance = new GroupRuleDictionary(StringComparer.InvariantCultureIgnoreCase);
            }

            if (newInstance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class GroupRuleDictionary");
            }

            newInstance.Reset();

            // The array view is attached after Reset so Reset cannot discard it.
            AomArray<GroupRule> arrayView = AomArray<GroupRule>.ManufactureInstance(true);
            newInstance.ArrayView = arrayView;

            return newInstance;
        }
        #endregion

        #region AOM Properties
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.GroupRuleDictionary";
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
        #endregion

        protected override void ResetNamingServiceCounter()
        {
            // Generated names start from "Group Rule (1)".
            NamingServiceCounter = 1;
        }

        protected override string NextKey()
        {
            string s = NamingServicePattern;
            s = s.Replace("*", NamingServiceCounter.ToString());
            // Advances past names already present so the returned key is always unused in this
            // collection.
            while (m_collection.ContainsKey(s))
            {
                s = AomMapNamingServiceString.Next(s, NamingServicePattern);
                NamingServiceCounter++;
            }
            // Incremented once more after success so consecutive calls yield increasing numbers.
            NamingServiceCounter++;
            return s;
        }
        #region ToString Method
        public override String ToString()
        {
            return Xml;
        }
        #endregion

    }

}
