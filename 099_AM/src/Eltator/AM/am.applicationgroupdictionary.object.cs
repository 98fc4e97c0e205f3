/*
 * Keeps ApplicationGroup objects in a map keyed by each group's Path, for the
 * AM.ApplicationGroupDictionary schema element. ManufactureInstance builds the map either through
 * a subclass's static ManufactureInstance, found by reflection, or directly with an
 * invariant-culture, case-insensitive comparer. It then resets the map and gives it a fresh
 * AomArray as ArrayView. The base map uses the key accessors and ManufactureElementInstance to
 * read keys and create groups. NextKey produces unused names such as "New Group (1)".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Events;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;

namespace Eltator.AM
{
    /// <summary>
    /// This class contains a generic map class representing the XML element
    /// 'ApplicationGroupDictionary' in the actual XML schema.
    /// </summary>

    [Serializable]
    [AomXmlClassAttribute(FullyQualifiedName="AM.ApplicationGroupDictionary")]
    public class ApplicationGroupDictionary : AomMap<string, ApplicationGroup >
    {
        /// <summary>
        /// Setting this and a non-empty SubClassName redirects ManufactureInstance to that
        /// subclass.
        /// </summary>
        public static Assembly SubClassAssembly;
        public static String SubClassName;
        public static String AomStaticSchemaClassName = "AM.ApplicationGroupDictionary";
        /// <summary>
        /// The asterisk is replaced by NamingServiceCounter, so a counter of 2 yields "New Group
        /// (2)".
        /// </summary>
        public static String NamingServicePattern = "New Group (*)";

        #region Internal Variables/Class Constants

        /// <summary>
        /// Next number NextKey tries. ResetNamingServiceCounter starts it at 1.
        /// </summary>
        protected UInt64 NamingServiceCounter;

        #endregion

        #region Constructors/CCs

        // ++++++ Protected ++++++++++++
        protected ApplicationGroupDictionary() : base()
        {
            // Path is the key property on both constructors.
            SetKey("Path");
        }


        /// <summary>
        /// Writing a key sets the group's Path. A non-ApplicationGroup element makes the cast throw
        /// InvalidCastException.
        /// </summary>
        protected override void SetKeyProperty(AomObjectBase o, object value)
        {
            ((ApplicationGroup)o).Path = (string)value;
        }

        protected override object GetKeyProperty(AomObjectBase o)
        {
            return ((ApplicationGroup)o).Path;
        }

        protected override AomObjectBase ManufactureElementInstance()
        {
            // New elements come from ApplicationGroup's own factory, so its subclass redirection
            // applies here too.
            return ApplicationGroup.ManufactureInstance();
        }

        public ApplicationGroupDictionary(IEqualityComparer<string > theComparer)
            : base(theComparer)
        {
            SetKey("Path");
        }

        // ++++++ Public ++++++++++++
        public static ApplicationGroupDictionary ManufactureInstance()
        {
            ApplicationGroupDictionary newApplicationGroupDictionary = null;
            if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
            {
                // Manufacture the instance using a dynamically loaded object assembly
                Type newApplicationGroupDictionaryType = SubClassAssembly.GetType(SubClassName);
                // Passes a single false argument to the subclass factory. A result of the wrong
                // type becomes null and triggers the exception below.
                newApplicationGroupDictionary = newApplicationGroupDictionaryType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new Object[] { (Boolean)false, }) as ApplicationGroupDictionary;
            }
            else
            {
                // Manufacture the instance as per normal
                newApplicationGroupDictionary = new ApplicationGroupDictionary(StringComparer.InvariantCultureIgnoreCase);
            }
            if (newApplicationGroupDictionary == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class ApplicationGroupDictionary");
            }
            // Reset runs before the ArrayView is attached.
            newApplicationGroupDictionary.Reset();
            AomArray<ApplicationGroup> arrayView = AomArray<ApplicationGroup>.ManufactureInstance(true);
            newApplicationGroupDictionary.ArrayView = arrayView;
            return newApplicationGroupDictionary;
        }
        #endregion
        #region Properties

        [CategoryAttribute("Aom Schema Definition")]
        public override String AomSchemaClassName
        {
            get
            {
                return "AM.ApplicationGroupDictionary";
            }
        }

        [CategoryAttribute("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }

        #endregion

        #region Methods
        protected override void ResetNamingServiceCounter()
        {
            NamingServiceCounter = 1;
        }

        protected override String NextKey()
        {
            String result = NamingServicePattern;
            result = result.Replace("*", NamingServiceCounter.ToString());
            // Each collision calls AomMapNamingServiceString.Next for another candidate and raises
            // the counter. Example: with the counter at 1 and "New Group (1)" taken, one pass runs
            // and the counter ends at 3.
            while (m_collection.ContainsKey(result))
            {
                result = AomMapNamingServiceString.Next(result, NamingServicePattern);
                NamingServiceCounter++;
            }
            NamingServiceCounter++;
            return result;
        }

        // Override System.Object.ToString()
        public override String ToString()
        {
            // Returns the serialized Xml.
            return Xml;
        }
        #endregion
    }
}
