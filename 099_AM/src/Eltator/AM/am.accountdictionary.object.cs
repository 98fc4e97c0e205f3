/*
 * Keeps Account objects in a map keyed by each account's DisplayName, for the AM.AccountDictionary
 * schema element. ManufactureInstance builds the map in one of two ways: through a static
 * ManufactureInstance on a subclass named by SubClassAssembly and SubClassName, or directly with
 * an invariant-culture, case-insensitive comparer. It then resets the map and attaches a fresh
 * AomArray as its ArrayView. The base map reads and writes keys through SetKeyProperty and
 * GetKeyProperty and gets new elements from ManufactureElementInstance. NextKey hands out unused
 * names built from NamingServicePattern and NamingServiceCounter.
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
    /// 'AccountDictionary' in the actual XML schema.
    /// </summary>

    [Serializable]
    [AomXmlClassAttribute(FullyQualifiedName="AM.AccountDictionary")]
    public class AccountDictionary : AomMap<string, Account >
    {
        /// <summary>
        /// When this and a non-empty SubClassName are both set, ManufactureInstance creates that
        /// subclass instead of this class.
        /// </summary>
        public static Assembly SubClassAssembly;
        public static String SubClassName;
        public static String AomStaticSchemaClassName = "AM.AccountDictionary";
        /// <summary>
        /// NextKey replaces the asterisk with NamingServiceCounter, so a counter of 3 gives "New
        /// Item (3)".
        /// </summary>
        public static String NamingServicePattern = "New Item (*)";

        #region Internal Variables/Class Constants

        /// <summary>
        /// Holds the number NextKey tries next. ResetNamingServiceCounter sets it to 1, and each
        /// NextKey call raises it at least once.
        /// </summary>
        protected UInt64 NamingServiceCounter;

        #endregion

        #region Constructors/CCs

        // ++++++ Protected ++++++++++++
        protected AccountDictionary() : base()
        {
            // Names DisplayName as the key property. The public constructor does the same, so both
            // ways of building the map key on it.
            SetKey("DisplayName");
        }


        /// <summary>
        /// The cast throws InvalidCastException if the element is not an Account.
        /// </summary>
        protected override void SetKeyProperty(AomObjectBase o, object value)
        {
            ((Account)o).DisplayName = (string)value;
        }

        protected override object GetKeyProperty(AomObjectBase o)
        {
            return ((Account)o).DisplayName;
        }

        protected override AomObjectBase ManufactureElementInstance()
        {
            return Account.ManufactureInstance();
        }

        public AccountDictionary(IEqualityComparer<string > theComparer)
            : base(theComparer)
        {
            SetKey("DisplayName");
        }

        // ++++++ Public ++++++++++++
        public static AccountDictionary ManufactureInstance()
        {
            AccountDictionary newAccountDictionary = null;
            // The subclass route is taken only when an assembly and a non-empty type name are both
            // set. Otherwise the base map receives InvariantCultureIgnoreCase, so keys such as
            // "Admin" and "admin" compare equal wherever it uses that comparer.
            if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
            {
                // Manufacture the instance using a dynamically loaded object assembly
                Type newAccountDictionaryType = SubClassAssembly.GetType(SubClassName);
                // Calls the subclass's static ManufactureInstance with a single argument, false.
                // The as cast turns a result of any other type into null, and the check below
                // reports that as an error.
                newAccountDictionary = newAccountDictionaryType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new Object[] { (Boolean)false, }) as AccountDictionary;
            }
            else
            {
                // Manufacture the instance as per normal
                newAccountDictionary = new AccountDictionary(StringComparer.InvariantCultureIgnoreCase);
            }
            if (newAccountDictionary == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class AccountDictionary");
            }
            // Reset runs on both routes before the ArrayView is attached.
            newAccountDictionary.Reset();
            AomArray<Account> arrayView = AomArray<Account>.ManufactureInstance(true);
            newAccountDictionary.ArrayView = arrayView;
            return newAccountDictionary;
        }
        #endregion
        #region Properties

        [CategoryAttribute("Aom Schema Definition")]
        public override String AomSchemaClassName
        {
            get
            {
                return "AM.AccountDictionary";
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
            // Each collision derives another candidate through AomMapNamingServiceString.Next and
            // raises the counter, so the loop ends at the first name that is not already a key.
            // Example: with the counter at 1 and "New Item (1)" unused, the loop is skipped, the
            // method returns "New Item (1)" and the counter ends at 2.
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
            // Returns the serialized Xml, not the type name.
            return Xml;
        }
        #endregion
    }
}
