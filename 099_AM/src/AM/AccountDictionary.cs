/*
 * Holds Account objects in a map keyed by each account's DisplayName. ManufactureInstance builds
 * the map, either through a configured subclass or with case-insensitive keys, then resets it and
 * attaches an array view. When items are added without a key, NextKey makes up names from the "New
 * Item (*)" pattern and skips any name already in use.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;
using ValroTro.Aom.Serialization.Attributes;
using System.Reflection;

namespace AM
{
	[AomXmlClassAttribute(FullyQualifiedName="AM.AccountDictionary")]
	[Serializable]
	public class AccountDictionary : AomMap<string, Account >
	{
		public static Assembly		SubClassAssembly;
		public static string		SubClassName = null;
		protected AccountDictionary()
		{
			base.SetKey("DisplayName");
		}

		protected override void SetKeyProperty(AomObjectBase o,object value)
		{
			((Account)o).DisplayName = (string)value;
		}

		protected override object GetKeyProperty(AomObjectBase o)
		{
			return ((Account)o).DisplayName;
		}

		static public AccountDictionary ManufactureInstance()
		{
			AccountDictionary o = null;
			// The subclass path runs only when an assembly and a non-empty class name are both
			// set; its static ManufactureInstance is called with the single argument false.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type subClassType = SubClassAssembly.GetType(SubClassName);
				o = subClassType.InvokeMember("ManufactureInstance",
					BindingFlags.InvokeMethod,
					null,
					null,
					new object[] { false }) as AccountDictionary;
			}
			else
			{
				// Keys compare without regard to case, so "Admin" and "admin" name the same entry.
				o = new AccountDictionary(StringComparer.InvariantCultureIgnoreCase);
			}
			// A subclass result that is not an AccountDictionary becomes null through the as cast
			// and ends here.
			if (null == o)
				throw new AomApplicationException("ERROR: Failed to create an instance of class AccountDictionary");

			o.Reset();


			AomArray<Account> arr = AomArray< Account >.ManufactureInstance(true );
			o.ArrayView = arr;

			return o;
		}

		public new static string AomStaticSchemaClassName = "AM.AccountDictionary";
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName { get {
			return "AM.AccountDictionary";
		} }
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get {
			return AMSchema.Definition;
		} }


		// Automatic naming pattern used when items are added without specifying a key
		public new static string NamingServicePattern = "New Item (*)";

		protected ulong NamingServiceCounter = 0;

		// Reset the naming counter used for this map	
		protected override void ResetNamingServiceCounter()	
		{
			NamingServiceCounter = 1;
		}

		// Provides the next key available	
		protected override string NextKey()
		{
			string key = NamingServicePattern; 

			// With the counter at 1 this tries "New Item (1)"; each name already taken moves to
			// the next candidate and raises the counter.
			key = key.Replace("*", NamingServiceCounter.ToString());

			while (m_collection.ContainsKey(key))
			{
				key = AomMapNamingServiceString.Next(key, NamingServicePattern);
				NamingServiceCounter++;
			}
			// The counter goes up once more after a free name is found, so the next call starts
			// past the name just given out.
			NamingServiceCounter++;
			return key;
		}
		public override string ToString() 
		{
			return Xml;
		}

		// Returns an instance of AM.Account
		protected override AomObjectBase ManufactureElementInstance()
		{
			return Account.ManufactureInstance();
		}

		public AccountDictionary(System.Collections.Generic.IEqualityComparer<string> theComparer) : base(theComparer)
		{
			base.SetKey("DisplayName");
		}
	}
}
