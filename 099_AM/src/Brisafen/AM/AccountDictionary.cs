/*
 * Stores Account objects in an AomMap keyed by each account's DisplayName. ManufactureInstance is
 * the factory: it either delegates to a configured subclass or builds a map with case-insensitive
 * invariant key comparison, then resets it and attaches a fresh AomArray as its ArrayView.
 * Account.ManufactureInstance supplies new elements, and NextKey hands out unused placeholder keys
 * built from NamingServicePattern. NamingServiceCounter carries the next number between calls
 * until ResetNamingServiceCounter sets it back to 1.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

using ValroTro.Aom;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;

using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;

namespace Brisafen.AM
{
	[Serializable]
	[AomXmlClass(FullyQualifiedName = "AM.AccountDictionary")]
	public class AccountDictionary : AomMap<string, Account>
	{
		public static string AomStaticSchemaClassName = "AM.AccountDictionary";

		/// <summary>
		/// When SubClassAssembly is set and SubClassName is non-empty, ManufactureInstance builds
		/// the named type by reflection instead of this class.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		public static string NamingServicePattern = "New Item (*)";
		/// <summary>
		/// Per-instance number that replaces '*' in NamingServicePattern; NextKey advances it.
		/// </summary>
		protected ulong NamingServiceCounter = 1;

		#region Constructors
		protected AccountDictionary() : base()
		{
			// Map keys come from each Account's DisplayName, which GetKeyProperty reads and
			// SetKeyProperty writes.
			SetKey( "DisplayName" );
		}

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
			return(AomObjectBase)Account.ManufactureInstance();
		}

		public AccountDictionary( IEqualityComparer<string> theComparer) : base(theComparer)
		{
			SetKey( "DisplayName" );
		}
		#endregion

		public static AccountDictionary ManufactureInstance()
		{
			AccountDictionary result = null;
			if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
				Type t = SubClassAssembly.GetType( SubClassName );
				result = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[]{false} ) as AccountDictionary;
				if ( result == null )
				{
				}
			}
			else
			{
				// With invariant ignore-case comparison, names that differ only in letter case
				// count as the same key.
				result = new AccountDictionary( StringComparer.InvariantCultureIgnoreCase );
			}
			if ( result == null )
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class AccountDictionary");
			}
			// Reset runs before the array view is attached, and each map returned gets a new
			// AomArray<Account> of its own.
			result.Reset();
			AomArray<Account> p;
			p= AomArray<Account>.ManufactureInstance( true );
			result.ArrayView = p;
			return result;
		}

		[Category( "Aom Schema Definition" )]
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

		protected override void ResetNamingServiceCounter()
		{
			NamingServiceCounter = 1;
		}

		/// <summary>
		/// Example: with the counter at 1, an unused "New Item (1)" is returned and the counter
		/// becomes 2; if that key is taken, AomMapNamingServiceString.Next supplies the next
		/// candidate, and the counter rises once per collision plus once at the end.
		/// </summary>
		protected override string NextKey()
		{
			string key = NamingServicePattern;
			key = key.Replace("*", NamingServiceCounter.ToString());
			while (m_collection.ContainsKey(key))
			{
				key = AomMapNamingServiceString.Next( key, NamingServicePattern );
				NamingServiceCounter++;
			}
			NamingServiceCounter++;
			return key;
		}

		public override string ToString()
		{
			return base.Xml;
		}
		
}
}
