/*
 * Provides a string-keyed map of EventlogControl elements in which each element's Path property is
 * its key, compared case-insensitively by default. The factory builds the map, resets it and
 * attaches a fresh AomArray as its array view. The overridden hooks let the base map read and
 * write an element's key and create new elements through EventlogControl.ManufactureInstance. They
 * also generate default keys from NamingServicePattern and a per-instance counter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;
using ComponentModelAttributes=System.ComponentModel.AttributeCollection;
using AomEvents=ValroTro.Aom.Events;
using AomExceptions=ValroTro.Aom.AomApplicationException;
using AomSerialization=ValroTro.Aom.Serialization.Attributes;
using AomTransactions=ValroTro.Aom.Transactions;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;

namespace Seldavo.AM
{
    [System.Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.EventlogControlDictionary")]
    public class EventlogControlDictionary : AomMap<string, EventlogControl>
    {
        /// <summary>
        /// When SubClassAssembly and a non-empty SubClassName are both set, ManufactureInstance
        /// delegates to the named type's static ManufactureInstance.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        public static string SubClassName;
        
        #region Constants and public static variables

        public static string AomStaticSchemaClassName = "AM.EventlogControlDictionary";

        /// <summary>
        /// A public static field, so a change applies to every map of this type; "*" marks where
        /// the counter is inserted.
        /// </summary>
        public static string NamingServicePattern = "New Item (*)";

        /// <summary>
        /// Holds the next number to substitute for "*". ResetNamingServiceCounter sets it to 1 and
        /// NextKey advances it.
        /// </summary>
        protected ulong NamingServiceCounter;

        /// <summary>
        /// Sets the property for the key
        /// </summary>
        /// <param name="o"></param>
        /// <param name="value"></param>
        protected override void SetKeyProperty(AomObjectBase o, object value)
        {
            ((EventlogControl)o).Path = (string)value;
        }

        /// <summary>
        /// Gets the value of the property that is used as the key
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        protected override object GetKeyProperty(AomObjectBase o)
        {
            return ((EventlogControl) o).Path;
        }

        /// <summary>
        /// Creates an instance of the collection element type
        /// </summary>
        /// <returns></returns>
        protected override AomObjectBase ManufactureElementInstance()
        {
            return EventlogControl.ManufactureInstance();
        }

        #endregion

        #region Private constructors



        /// <summary>
        /// Protected constructor: instances are created through the ManufactureInstance factory method
        /// </summary>
        protected EventlogControlDictionary()
        {
            // Names the element property used as the key; GetKeyProperty and SetKeyProperty read
            // and write that same Path property.
            SetKey("Path");
        }

        public EventlogControlDictionary(IEqualityComparer<string> theComparer) : base(theComparer)
        {
            SetKey("Path");
        }

        #endregion

        #region Public static methods
        public static EventlogControlDictionary ManufactureInstance()
        {
            EventlogControlDictionary newInstance = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type t = SubClassAssembly.GetType(SubClassName);
                // Unlike the element factory, the subclass method is called with one argument,
                // false.
                newInstance = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false}) as EventlogControlDictionary;
            }
            else
            {
                // InvariantCultureIgnoreCase makes keys such as "App" and "app" collide in the
                // default map.
                newInstance = new EventlogControlDictionary(StringComparer.InvariantCultureIgnoreCase);
            }

            if (newInstance == null)
            {
				throw new AomExceptions("ERROR: Failed to create an instance of class EventlogControlDictionary");
            }
            newInstance.Reset();

            // Attached after Reset on both creation paths.
            AomArray<EventlogControl> theArray = AomArray<EventlogControl>.ManufactureInstance(true);
            newInstance.ArrayView = theArray;

            return newInstance;
        }

        #endregion

        #region Public class properties and methods

        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get { return AomStaticSchemaClassName; }
        }

        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get { return AMSchema.Definition; }
        }


        #endregion

        #region Naming Service


        /// <summary>
        /// Resets the naming service counter
        /// </summary>
        protected override void ResetNamingServiceCounter()
        {
            NamingServiceCounter = (ulong) 1;
        }


        /// <summary>
        /// Next key as specified by a pattern (defaults to "New Item (*)")
        /// </summary>
        /// <returns></returns>
        protected override string NextKey()
        {
            // Example: with the counter at 1 and no "New Item (1)" key, this returns "New Item
            // (1)" and leaves the counter at 2. If that key exists, each loop pass asks
            // AomMapNamingServiceString.Next for another candidate and bumps the counter once, and
            // the final increment still runs.
            string pattern = NamingServicePattern;
            pattern = pattern.Replace("*", NamingServiceCounter.ToString());
            // A pattern without "*" produces the same string every time, so uniqueness then
            // depends entirely on Next.
            while (m_collection.ContainsKey(pattern))
            {
                pattern = AomMapNamingServiceString.Next(pattern, NamingServicePattern);
                NamingServiceCounter++;
            }
            NamingServiceCounter++;
            return pattern;
        }

        #endregion


        #region Generated Code

        /// <summary>
        /// Returns the dot net framework's xml serialization string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return this.Xml;
        }

        #endregion

    }

}
