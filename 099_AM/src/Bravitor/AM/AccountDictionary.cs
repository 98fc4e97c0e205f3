/*
 * A string-keyed map of Account objects in which each account's DisplayName is its key, compared
 * case-insensitively by default. ManufactureInstance builds and resets the map, then attaches an
 * array view. NextKey produces unused display names from a numbered pattern, tracked by
 * NamingServiceCounter, which ResetNamingServiceCounter sets back to 1. The base map calls
 * SetKeyProperty, GetKeyProperty and ManufactureElementInstance to tie each element's DisplayName
 * to its key and to create new elements.
 */
using System;
using System.Collections; 
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml; 
using System.Reflection; 
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom; 
using ValroTro.Aom.Events; 
using ValroTro.Aom.Generic;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema;
using System.Resources; 



namespace Bravitor.AM
{
    [SerializableAttribute()]
    [AomXmlClassAttribute(FullyQualifiedName="AM.AccountDictionary")]
    public class AccountDictionary : AomMap<string, Account>
    {
        /// <summary>
        /// Was created for internal use only. 
        /// </summary>
        protected AccountDictionary()
            : base()
        {
            // Names the element property that acts as the key; the two key-property overrides
            // below read and write that same property.
            SetKey("DisplayName");
        }

        protected override void SetKeyProperty(AomObjectBase o, object value)
        {
            ((Account)o).DisplayName = ((string)(value));
        }

        protected override object GetKeyProperty(AomObjectBase o)
        {
            return ((Account)o).DisplayName;
        }

        protected override AomObjectBase ManufactureElementInstance()
        {
            return Account.ManufactureInstance();
        }

        public AccountDictionary(IEqualityComparer<string> theComparer)
            : base(theComparer)
        {
            SetKey("DisplayName");
        }

        public static AccountDictionary ManufactureInstance()
        {
            AccountDictionary instance = null;
            // When both static fields register a subclass type, its static ManufactureInstance is
            // invoked by reflection with one argument, false. If it returns another type, the
            // as-cast yields null and the check below turns that into an exception.
            if ((SubClassAssembly != null) && (SubClassName != null && SubClassName.Length > 0))
            {
                Type c = SubClassAssembly.GetType(SubClassName);
                instance = c.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { false }) as AccountDictionary;
            }
            else
            {
                instance = new AccountDictionary(StringComparer.InvariantCultureIgnoreCase);
            }
            if (instance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class AccountDictionary");
            }
            // Reset is applied to subclass and default instances alike, before the array view is
            // set.
            instance.Reset();
            AomArray<Account> subobject;
            subobject = (AomArray<Account>)AomArray<Account>.ManufactureInstance(true);
            instance.ArrayView = subobject;
            return instance;
        }

        
        public static string AomStaticSchemaClassName = "AM.AccountDictionary";
        
        public static string NamingServicePattern = "New Item (*)";
        
        public static System.Reflection.Assembly SubClassAssembly;
        
        public static string SubClassName;

        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.AccountDictionary"; 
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

        protected ulong NamingServiceCounter;

        protected override void ResetNamingServiceCounter()
        {
   			NamingServiceCounter = 1;
        }

        /// <summary>
        /// Example: with the counter at 1 and no "New Item (1)" in the map, this returns "New Item
        /// (1)" and leaves the counter at 2. Each collision calls AomMapNamingServiceString.Next
        /// for another candidate and advances the counter once more.
        /// </summary>
        protected override string NextKey()
        {
			string newKey = NamingServicePattern;
			newKey = newKey.Replace("*", NamingServiceCounter.ToString());
			while (m_collection.ContainsKey(newKey))
			{
				newKey = AomMapNamingServiceString.Next(newKey, NamingServicePattern);
    			NamingServiceCounter++;
			}
    		NamingServiceCounter++;
			return newKey;
        }

        public override String ToString()
        {
            return this.Xml; 
        }
    }
}
