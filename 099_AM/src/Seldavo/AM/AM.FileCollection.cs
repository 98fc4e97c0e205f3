/*
 * Provides a string-keyed map of File elements in which each element's CommandLine property is its
 * key, compared case-insensitively by default. ManufactureInstance builds the map, resets it and
 * attaches a new AomArray of File as its array view. The overridden hooks let the base map get and
 * set an element's key and create elements through File.ManufactureInstance. They also produce
 * default keys from NamingServicePattern and a per-instance counter.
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
    [AomXmlClass(FullyQualifiedName = "AM.FileCollection")]
    public class FileCollection : AomMap<string, File>
    {
        /// <summary>
        /// If SubClassAssembly and a non-empty SubClassName are set, ManufactureInstance calls the
        /// named type's static ManufactureInstance with the argument false.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        public static string SubClassName;
        
        #region Constants and public static variables

        public static string AomStaticSchemaClassName = "AM.FileCollection";

        /// <summary>
        /// Shared by all FileCollection instances because it is static; "*" is replaced by the
        /// counter value.
        /// </summary>
        public static string NamingServicePattern = "New Item (*)";

        /// <summary>
        /// Per-instance counter for generated keys, set to 1 by ResetNamingServiceCounter.
        /// </summary>
        protected ulong NamingServiceCounter;

        /// <summary>
        /// Sets the property for the key
        /// </summary>
        /// <param name="o"></param>
        /// <param name="value"></param>
        protected override void SetKeyProperty(AomObjectBase o, object value)
        {
            ((File)o).CommandLine = (string)value;
        }

        /// <summary>
        /// Gets the value of the property that is used as the key
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        protected override object GetKeyProperty(AomObjectBase o)
        {
            return ((File) o).CommandLine;
        }

        /// <summary>
        /// Creates an instance of the collection element type
        /// </summary>
        /// <returns></returns>
        protected override AomObjectBase ManufactureElementInstance()
        {
            return File.ManufactureInstance();
        }

        #endregion

        #region Private constructors



        /// <summary>
        /// Protected constructor: instances are created through the ManufactureInstance factory method
        /// </summary>
        protected FileCollection()
        {
            // Declares CommandLine as the key property, matching GetKeyProperty and
            // SetKeyProperty.
            SetKey("CommandLine");
        }

        public FileCollection(IEqualityComparer<string> theComparer) : base(theComparer)
        {
            SetKey("CommandLine");
        }

        #endregion

        #region Public static methods
        public static FileCollection ManufactureInstance()
        {
            FileCollection newInstance = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type t = SubClassAssembly.GetType(SubClassName);
                // A result that is not a FileCollection becomes null and triggers the exception
                // below.
                newInstance = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false}) as FileCollection;
            }
            else
            {
                // With InvariantCultureIgnoreCase, two command lines that differ only in letter
                // case count as the same key in the default map.
                newInstance = new FileCollection(StringComparer.InvariantCultureIgnoreCase);
            }

            if (newInstance == null)
            {
				throw new AomExceptions("ERROR: Failed to create an instance of class FileCollection");
            }
            newInstance.Reset();

            AomArray< File> theArray = AomArray< File>.ManufactureInstance(true);
            // The array view is attached after Reset on both creation paths.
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
            // Example: with the counter at 1 and "New Item (1)" unused, this returns "New Item
            // (1)" and leaves the counter at 2. Each collision makes
            // AomMapNamingServiceString.Next propose another candidate and adds one to the counter
            // before the final increment.
            string pattern = NamingServicePattern;
            pattern = pattern.Replace("*", NamingServiceCounter.ToString());
            // If the pattern has no "*", every call starts from the same string, and only Next can
            // make it unique.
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
