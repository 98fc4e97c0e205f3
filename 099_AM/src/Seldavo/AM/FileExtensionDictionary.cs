using System;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema;
using Common.Auditing;

namespace Seldavo.AM
{
    ///<summary> class "FileExtensionDictionary"
    ///<para> Auto Generated via AomDotNetClassGenerator.exe </para>
    ///<para> AOM Schema Information:</para>
    ///<para> Version: 15.0.1541 SP4 Server (15.0.154.4) (XX.Y.ZZZZ.W) </para>
    ///<para> Source:AMSchemaFramework.15.00.xxxx.15_00_11326_Win32.161219.1524.LT.xml</para>
    ///</summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.FileExtensionDictionary")]
    public class FileExtensionDictionary : AomMap<string, FileExtension>
    {

        /// <summary> Specify an implementation of this schema class</summary>
        public static Assembly SubClassAssembly;
        /// <summary> Specify an implementation of this schema class</summary>
        public static string SubClassName;
        protected FileExtensionDictionary()
        {
            // Set a default key property, should work in more than 50% of cases
            SetKey("Name");
        }

        /// <summary> This override can help increase performance in code generated classes. </summary>
        protected override void SetKeyProperty(AomObjectBase o, object value)
        {
            ((FileExtension)o).Name = (string)value;
        }

        /// <summary> This override can help increase performance in code generated classes. </summary>
        protected override object GetKeyProperty(AomObjectBase o)
        {
            // Entries are keyed by their Name, matching the SetKey("Name") call in the
            // constructors.
            return ((FileExtension)o).Name;
        }

        /// <summary> This override can help increase performance in code generated classes. </summary>
        protected override AomObjectBase ManufactureElementInstance()
        {
            return FileExtension.ManufactureInstance();
        }
        /// <summary>
        /// The comparer decides how entry names are matched; ManufactureInstance passes the
        /// invariant-culture ignore-case comparer.
        /// </summary>
        public FileExtensionDictionary(IEqualityComparer<string> theComparer)
            : base(theComparer)
        {
            // Set a default key property, should work in more than 50% of cases
            SetKey("Name");
        }

        /// <summary> Constructs and returns an instance of FileExtensionDictionary</summary>
        public static FileExtensionDictionary ManufactureInstance()
        {
            FileExtensionDictionary o = null;
            // A subclass is used only when both the assembly and a non-empty class name are set;
            // otherwise the base type is built with a case-insensitive comparer, so "TXT" and
            // "txt" are the same key.
            if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
            {
                Type t = SubClassAssembly.GetType(SubClassName);
                // The subclass's static ManufactureInstance is invoked with a single false
                // argument. If it returns something that is not a FileExtensionDictionary, the
                // cast yields null and the check below throws.
                o = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { false }) as FileExtensionDictionary;
            }
            else
            {
                o = new FileExtensionDictionary(StringComparer.InvariantCultureIgnoreCase);
            }
            if (o == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class FileExtensionDictionary");
            }
            // Every instance, subclass or not, is reset and given a fresh array view before it is
            // returned.
            o.Reset();
            AomArray<FileExtension> o1 = AomArray<FileExtension>.ManufactureInstance(true);
            o.ArrayView = o1;
            return o;
        }

        /// <summary> Provides the schema class name.</summary>
        [Category("Aom Schema Definition")]
        public override String AomSchemaClassName
        {
            get
            {
                return AomStaticSchemaClassName;
            }
        }
        /// <summary> Statically retrieve AomStaticSchemaClassName.</summary>
        public static String AomStaticSchemaClassName = "AM.FileExtensionDictionary";

        /// <summary> Provides the schema definition.</summary>
        [Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }

        protected ulong NamingServiceCounter;
        protected override void ResetNamingServiceCounter()
        {
            // Numbering restarts at 1, so the first default name is "New Ext(1)".
            NamingServiceCounter = 1;
        }
        public static String NamingServicePattern = "New Ext(*)";

        protected override String NextKey()
        {
            String candidate = FileExtensionDictionary.NamingServicePattern;
            candidate = candidate.Replace("*", NamingServiceCounter.ToString());
            // Counter and candidate advance together, so each loop pass tries the next numbered
            // name until one is free in the map. With "New Ext(1)" and "New Ext(2)" taken and the
            // counter at 1, the result is "New Ext(3)" and the counter ends at 4.
            while (m_collection.ContainsKey(candidate))
            {
                candidate = AomMapNamingServiceString.Next(candidate, FileExtensionDictionary.NamingServicePattern);
                NamingServiceCounter++;
            }
            // Advancing past the returned name means the next call starts one higher instead of
            // retrying a name just handed out.
            NamingServiceCounter++;
            return candidate;
        }

        /// <summary> Returns the XML form of this class.</summary>
        public override string ToString()
        {
            return this.Xml;
        }
    }
}
