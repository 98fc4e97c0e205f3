/*
 * Holds WindowsStoreApp items in a map keyed by each item's Path, which SetKey and the
 * key-property overrides tie together. New elements come from WindowsStoreApp.ManufactureInstance.
 * ManufactureInstance here builds the map, case-insensitive by default, resets it and attaches a
 * fresh AomArray view. NextKey hands out unused names of the form New Windows Store App (n),
 * tracking n in NamingServiceCounter.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Reflection;

using ValroTro.Aom;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using System.ComponentModel;
using System.Security.Principal;

namespace Seldavo.AM
{
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.WindowsStoreAppDictionary")]
    public class WindowsStoreAppDictionary : AomMap<String, WindowsStoreApp>
    {
        /// <summary>
        /// As in WindowsStoreApp, setting both with a non-empty name makes ManufactureInstance
        /// build that subclass; here its factory is invoked with one argument, false.
        /// </summary>
        public static Assembly SubClassAssembly;
        public static String SubClassName;

		public static String NamingServicePattern = "New Windows Store App (*)";
		public static String AomStaticSchemaClassName = "AM.WindowsStoreAppDictionary";

        /// <summary>
        /// Next number NextKey tries; ResetNamingServiceCounter sets it back to 1.
        /// </summary>
        protected ulong NamingServiceCounter;
        protected WindowsStoreAppDictionary()
            : base()
        {

			SetKey("Path");

        }

        protected override void SetKeyProperty(AomObjectBase o, Object value)
        {
            ((WindowsStoreApp)o).Path = (System.String)value;
        }
        protected override Object GetKeyProperty(AomObjectBase o)
        {
            return ((WindowsStoreApp)o).Path;
        }

        protected override AomObjectBase ManufactureElementInstance()
        {
            return WindowsStoreApp.ManufactureInstance();

        }

        public WindowsStoreAppDictionary(IEqualityComparer<System.String> theComparer)
            :base(theComparer)
        {

			SetKey("Path");

        }
        public static new WindowsStoreAppDictionary ManufactureInstance()
        {
            WindowsStoreAppDictionary newInstance = null;
            AomArray<WindowsStoreApp> theArrayView;

            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type subType = SubClassAssembly.GetType(SubClassName);
                newInstance = subType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { false }) as WindowsStoreAppDictionary;
            }
            else
            {
                // InvariantCultureIgnoreCase makes paths that differ only in letter case the same
                // key, so adding "App" after "app" collides.
                newInstance = new WindowsStoreAppDictionary(StringComparer.InvariantCultureIgnoreCase);
            }


            if (newInstance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class WindowsStoreAppDictionary");
            }

            newInstance.Reset();
            theArrayView = AomArray<WindowsStoreApp>.ManufactureInstance(true);

            newInstance.ArrayView = theArrayView;

            return newInstance;
        }

		[Category("Aom Schema Definition")]
		public override String AomSchemaClassName
		{
			get
			{
				return "AM.WindowsStoreAppDictionary";
			}
		}

		[Category("Aom Schema Definition")]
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
		/// <summary>
		/// Example: with the counter at 1 and no such key present, returns New Windows Store App
		/// (1) and leaves the counter at 2. Each taken name is passed to
		/// AomMapNamingServiceString.Next and bumps the counter once more, so the counter advances
		/// by the number of names tried.
		/// </summary>
		protected override String NextKey()
		{
			String result = WindowsStoreAppDictionary.NamingServicePattern;
        	result = result.Replace("*", NamingServiceCounter.ToString());
			while (m_collection.ContainsKey(result))
			{
				result = AomMapNamingServiceString.Next(result, WindowsStoreAppDictionary.NamingServicePattern);
		        NamingServiceCounter++;
			}
    		NamingServiceCounter++;
			return result;
		}

        public override string ToString()
        {
            return Xml;
        }

    }

}
