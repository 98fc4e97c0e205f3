using System;
using System.ComponentModel;

using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

using System.Collections;

using Common.Auditing;

using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;


using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;

using ValroTro.Aom.Generic;

namespace Bravitor.AM
{
    /// <summary>
    /// Map of WindowsStoreApp entries keyed by each entry's Path. The default instance compares
    /// keys case-insensitively with the invariant culture, so paths differing only in case collide.
    /// </summary>
    [Serializable()]
    [AomXmlClass(FullyQualifiedName = "AM.WindowsStoreAppDictionary")]
    public class WindowsStoreAppDictionary : AomMap<System.String, WindowsStoreApp>
    {
        /// <summary>
        /// This static variable allows you to override which what assembly your subclass will be loaded from
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        /// <summary>
        /// This static variable allows you to override which the Fully Qualifed Name of your subclass, so that the System can instantiate your class rather than the default class using the the ManufactureInstance() method
        /// </summary>
        public static string SubClassName;

        /// <summary>
        /// Next number to try in NamingServicePattern. It resets to 1 and only grows within one
        /// naming run.
        /// </summary>
        protected ulong NamingServiceCounter;


        protected WindowsStoreAppDictionary() : base()
        {

            // MAP KEY ASSIGNMENT //
            SetKey("Path");
        }

        /// <summary>
        /// The map writes the key into the element's Path, so the key and Path cannot drift apart.
        /// </summary>
        protected override void SetKeyProperty(AomObjectBase o, object value)
        {
            ((WindowsStoreApp)o).Path = (System.String)value;
        }

        protected override object GetKeyProperty(AomObjectBase o)
        {
            return (((WindowsStoreApp)o).Path);
        }

        protected override AomObjectBase ManufactureElementInstance()
        {
            return (WindowsStoreApp.ManufactureInstance());
        }

        /// <summary>
        /// The comparer decides key equality for the whole map. ManufactureInstance passes
        /// InvariantCultureIgnoreCase.
        /// </summary>
        public WindowsStoreAppDictionary(IEqualityComparer<System.String> theComparer)
		: base(theComparer)
        {
            // MAP KEY ASSIGNMENT //
            SetKey("Path");
        }

        public static WindowsStoreAppDictionary ManufactureInstance()
        {
            WindowsStoreAppDictionary o = null;

            // Check to see whether we need to create an instance of a subclass, rather than the actual class
            if (WindowsStoreAppDictionary.SubClassAssembly != null && WindowsStoreAppDictionary.SubClassName != null && WindowsStoreAppDictionary.SubClassName.Length > 0)
            {
                // Create an instance of user-specified subclass
                Type t = WindowsStoreAppDictionary.SubClassAssembly.GetType(WindowsStoreAppDictionary.SubClassName);
                // Unlike the element factory, this calls the subclass's ManufactureInstance with a
                // single false argument, so the subclass must declare a matching one-parameter
                // static method.
                o = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] {false}) as WindowsStoreAppDictionary;
                if (o == null)
                {
                    // EleMent instance of class does not exist
                }
            }
            else
            {
                // Create an instance of the default class
                o = new WindowsStoreAppDictionary(System.StringComparer.InvariantCultureIgnoreCase);
            }

            if (o == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class WindowsStoreAppDictionary");
            }

            // Reset happens before ArrayView is attached, so the map's reset does not act on the
            // new array.
            o.Reset();

            // Manufacture instance of the Array
            AomArray<WindowsStoreApp> array = AomArray<WindowsStoreApp>.ManufactureInstance(true);

            // Tell the new map instance to use this Array
            o.ArrayView = array;

            return o;
        }

        [System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.WindowsStoreAppDictionary";
            }
        }

        [System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }
        /// <summary>
        /// "*" is replaced by the counter. With the counter at 1 the first candidate is "New
        /// Windows Store App (1)".
        /// </summary>
        public static string NamingServicePattern = @"New Windows Store App (*)";


        public static string AomStaticSchemaClassName = "AM.WindowsStoreAppDictionary";

        protected override void ResetNamingServiceCounter()
        {
            NamingServiceCounter = 1;
        }

        /// <summary>
        /// Returns the first pattern-based key not already in the map. For example, if "(1)" and
        /// "(2)" exist and the counter is 1, it probes "(1)" and "(2)", returns "(3)", and leaves
        /// the counter at 4.
        /// </summary>
        protected override string NextKey()
        {

            // start the counter off at the correct point
            string nextID = NamingServicePattern;
            nextID = nextID.Replace("*", NamingServiceCounter.ToString());
            // The lookup uses the map's comparer, so a case-only variant of an existing key also
            // counts as taken.
            while (m_collection.ContainsKey(nextID))
            {
                nextID = AomMapNamingServiceString.Next(nextID, NamingServicePattern);
                NamingServiceCounter++;
            }
            // The counter advances past the key being returned, so the next call starts after it
            // even if this key is never added.
            NamingServiceCounter++;

            return (nextID);
        }


        public override System.String ToString()
        {
            return (Xml);
        }
    }

}
