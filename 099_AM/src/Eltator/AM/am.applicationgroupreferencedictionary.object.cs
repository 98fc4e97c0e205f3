/*
 * Keeps ApplicationGroupReference objects in a map keyed by each reference's Group attribute, for
 * the AM.ApplicationGroupReferenceDictionary schema element. ManufactureInstance picks between a
 * reflected subclass factory and direct construction with an invariant-culture, case-insensitive
 * comparer. It then resets the map and attaches a fresh AomArray as ArrayView. Through the key
 * accessors the map key and an element's Group value stay the same string. NextKey produces unused
 * names from "New Item (*)" and NamingServiceCounter.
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
    /// 'ApplicationGroupReferenceDictionary' in the actual XML schema.
    /// </summary>

    [Serializable]
    [AomXmlClassAttribute(FullyQualifiedName="AM.ApplicationGroupReferenceDictionary")]
    public class ApplicationGroupReferenceDictionary : AomMap<string, ApplicationGroupReference >
    {
        /// <summary>
        /// Setting this and a non-empty SubClassName redirects ManufactureInstance to that
        /// subclass.
        /// </summary>
        public static Assembly SubClassAssembly;
        public static String SubClassName;
        public static String AomStaticSchemaClassName = "AM.ApplicationGroupReferenceDictionary";
        /// <summary>
        /// The asterisk becomes NamingServiceCounter, so a counter of 1 gives "New Item (1)".
        /// </summary>
        public static String NamingServicePattern = "New Item (*)";

        #region Internal Variables/Class Constants

        /// <summary>
        /// Next number NextKey tries. ResetNamingServiceCounter sets it to 1, and every NextKey
        /// call raises it.
        /// </summary>
        protected UInt64 NamingServiceCounter;

        #endregion

        #region Constructors/CCs

        // ++++++ Protected ++++++++++++
        protected ApplicationGroupReferenceDictionary() : base()
        {
            // Group is the key property on both constructors.
            SetKey("Group");
        }


        /// <summary>
        /// Writing a key assigns Group, which runs that setter's change events and transaction.
        /// </summary>
        protected override void SetKeyProperty(AomObjectBase o, object value)
        {
            ((ApplicationGroupReference)o).Group = (string)value;
        }

        protected override object GetKeyProperty(AomObjectBase o)
        {
            // Reading a key goes through the Group getter, so an element with no stored Group
            // reports the schema default.
            return ((ApplicationGroupReference)o).Group;
        }

        protected override AomObjectBase ManufactureElementInstance()
        {
            // New elements come from ApplicationGroupReference's factory, including its subclass
            // redirection.
            return ApplicationGroupReference.ManufactureInstance();
        }

        public ApplicationGroupReferenceDictionary(IEqualityComparer<string > theComparer)
            : base(theComparer)
        {
            SetKey("Group");
        }

        // ++++++ Public ++++++++++++
        public static ApplicationGroupReferenceDictionary ManufactureInstance()
        {
            ApplicationGroupReferenceDictionary newApplicationGroupReferenceDictionary = null;
            if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
            {
                // Manufacture the instance using a dynamically loaded object assembly
                Type newApplicationGroupReferenceDictionaryType = SubClassAssembly.GetType(SubClassName);
                // Passes a single false argument to the subclass factory. A wrong result type
                // becomes null and raises the exception below.
                newApplicationGroupReferenceDictionary = newApplicationGroupReferenceDictionaryType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new Object[] { (Boolean)false, }) as ApplicationGroupReferenceDictionary;
            }
            else
            {
                // Manufacture the instance as per normal
                newApplicationGroupReferenceDictionary = new ApplicationGroupReferenceDictionary(StringComparer.InvariantCultureIgnoreCase);
            }
            if (newApplicationGroupReferenceDictionary == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class ApplicationGroupReferenceDictionary");
            }
            // Reset runs before the ArrayView is attached.
            newApplicationGroupReferenceDictionary.Reset();
            AomArray<ApplicationGroupReference> arrayView = AomArray<ApplicationGroupReference>.ManufactureInstance(true);
            newApplicationGroupReferenceDictionary.ArrayView = arrayView;
            return newApplicationGroupReferenceDictionary;
        }
        #endregion
        #region Properties

        [CategoryAttribute("Aom Schema Definition")]
        public override String AomSchemaClassName
        {
            get
            {
                return "AM.ApplicationGroupReferenceDictionary";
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
            // Each taken name leads to another candidate from AomMapNamingServiceString.Next and
            // one counter increment. The increment after the loop means the next call never starts
            // from a number already handed out.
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
