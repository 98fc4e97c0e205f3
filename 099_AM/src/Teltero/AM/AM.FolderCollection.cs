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
    /// Keyed collection of Folder items indexed by their Path, with generated "New Item (n)" names
    /// for new entries.
    /// </summary>
    [Serializable]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName = "AM.FolderCollection")]
    public class FolderCollection : AomMap<string, Folder>
    {
        #region Static member variables
        // These variables are used by the ManufactureInstance method to create new instances of FolderCollection.  If SubClassAssembly is populated and SubClassName is
        // populated then the ManufactureInstance method will create instances based on the new type information.
        public static System.Reflection.Assembly SubClassAssembly;
        public static string SubClassName;

        // This variable is the AOM static schema class name and is used when serializing FolderCollection objects into XML. 
        // When a deriving class alters the value of this variable, the new value is serialized into XML instead of the value specified in this variable.
        // This enables the rehosting of the XML into the deriving class.
        public static string AomStaticSchemaClassName = "AM.FolderCollection";
        #endregion

        #region Member Variables
        protected UInt64 NamingServiceCounter;
        /// <summary>
        /// The "*" is replaced by the counter; for example a counter of 3 yields "New Item (3)".
        /// </summary>
        public static string NamingServicePattern = "New Item (*)";
        #endregion
        #region Constructors and Destructors

        protected FolderCollection()
            : base()
        {
            // Elements are keyed by the Path property, so two folders with the same Path cannot
            // coexist.
            SetKey("Path");
        }

        protected override void SetKeyProperty(ValroTro.Aom.AomObjectBase o, object value)
        {
            ((Folder)o).Path = (string)value;
        }

        protected override object GetKeyProperty(ValroTro.Aom.AomObjectBase o)
        {
            return ((Folder)o).Path;
        }

        protected override AomObjectBase ManufactureElementInstance()
        {
            return Folder.ManufactureInstance();
        }

        public FolderCollection(System.Collections.Generic.IEqualityComparer<string> theComparer)
            : base(theComparer)
        {
            SetKey("Path");
        }
        #endregion
        #region Class Consumer Methods

        public static FolderCollection ManufactureInstance()
        {
            FolderCollection newInstance = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                // Lookup the new factory type and call the manufacture instance factory method
                Type t = SubClassAssembly.GetType(SubClassName);
                // A subclass factory is called with one argument, false, so its
                // ManufactureInstance must accept a single parameter.
                Object[] methodParams = new Object[] { false };
                Object o = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, methodParams);
                newInstance = o as FolderCollection;
            }
            else
            {
                // The default instance compares keys ignoring case, so "C:\Apps" and "c:\apps"
                // count as the same Path.
                newInstance = new FolderCollection(StringComparer.InvariantCultureIgnoreCase);
            }

            if (newInstance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class FolderCollection");
            }

            newInstance.Reset();

            // The array view is attached after Reset so Reset does not clear it.
            AomArray<Folder> arrayView = AomArray<Folder>.ManufactureInstance(true);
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
                return "AM.FolderCollection";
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
            // Names start at 1, so the first generated key is "New Item (1)".
            NamingServiceCounter = 1;
        }

        protected override string NextKey()
        {
            string s = NamingServicePattern;
            s = s.Replace("*", NamingServiceCounter.ToString());
            // Skips names already in use; for example with "New Item (1)" taken, the loop moves on
            // and the counter advances past it.
            while (m_collection.ContainsKey(s))
            {
                s = AomMapNamingServiceString.Next(s, NamingServicePattern);
                NamingServiceCounter++;
            }
            // The counter advances after every issued name, so the next call starts beyond the one
            // just returned.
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
