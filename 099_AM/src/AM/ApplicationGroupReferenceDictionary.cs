/*
 * Keeps ApplicationGroupReference items in a map keyed by each item's Group string, compared
 * case-insensitively when built through ManufactureInstance. Its overrides let the base map read
 * and write an item's key through the Group property, create new elements with
 * ApplicationGroupReference.ManufactureInstance, and obtain an unused key built from
 * NamingServicePattern and NamingServiceCounter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;

namespace AM
{
	[Serializable]
	[AomXmlClass( FullyQualifiedName="AM.ApplicationGroupReferenceDictionary" )]
	public class ApplicationGroupReferenceDictionary : AomMap<string,AM.ApplicationGroupReference>
	{
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName;

		public static string AomStaticSchemaClassName = "AM.ApplicationGroupReferenceDictionary";

		public static string NamingServicePattern = "New Item (*)";
		protected ulong NamingServiceCounter;
		
		protected ApplicationGroupReferenceDictionary() :
			base()
		{
			// Names Group as the key attribute, matching GetKeyProperty and SetKeyProperty.
			SetKey( "Group" );
		}

		// *************** SetKeyProperty

		protected override void SetKeyProperty( AomObjectBase o, object value )
		{
			((ApplicationGroupReference)o).Group = (string)value;
		}

		// *************** GetKeyProperty

		protected override object GetKeyProperty( AomObjectBase o )
		{
			// Goes through the Group getter, so an item with no stored Group yields the schema
			// default as its key; an element of another type fails the cast.
			return ((ApplicationGroupReference)o).Group;
		}

		// *************** ManufactureElementInstance

		protected override AomObjectBase ManufactureElementInstance()
		{
			return ApplicationGroupReference.ManufactureInstance();
		}

		/// <summary>
		/// With StringComparer.InvariantCultureIgnoreCase, as ManufactureInstance passes, "Admins"
		/// and "ADMINS" count as the same key.
		/// </summary>
		public ApplicationGroupReferenceDictionary(IEqualityComparer<string> theComparer)
			: base( theComparer )
		{
			SetKey( "Group" );
		}

		public static ApplicationGroupReferenceDictionary ManufactureInstance()
		{
			ApplicationGroupReferenceDictionary theInstance = null;
			if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
				Type subClassType = SubClassAssembly.GetType( SubClassName );
				// Unlike the element factory, the subclass factory here is invoked with one
				// argument, false.
				theInstance = subClassType.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[1]{false} ) as ApplicationGroupReferenceDictionary;
			}
			else
			{
				theInstance = new ApplicationGroupReferenceDictionary( StringComparer.InvariantCultureIgnoreCase );
			}

			if ( theInstance == null )
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class ApplicationGroupReferenceDictionary" );
			}

			theInstance.Reset();
			
			// Each instance this method returns gets a new AomArray as its ArrayView, assigned
			// after Reset.
			AomArray<AM.ApplicationGroupReference> arrayView = AomArray<AM.ApplicationGroupReference>.ManufactureInstance(true);
			
			theInstance.ArrayView = arrayView;
			
			return theInstance;
		}

		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.ApplicationGroupReferenceDictionary";
			}
		}

		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		
		// *************** ResetNamingServiceCounter

		protected override void ResetNamingServiceCounter()
		{
			// Restarting at 1 makes the first generated key "New Item (1)".
			NamingServiceCounter = 1;
		}
		protected override string NextKey()
		{
			// Example with counter 1 and no clash: the * becomes 1, giving "New Item (1)", the
			// loop is skipped and the counter ends at 2. Each clash advances the counter once more
			// inside the loop.
			string nextKey = NamingServicePattern;
			nextKey = nextKey.Replace("*", NamingServiceCounter.ToString());
			while ( m_collection.ContainsKey(nextKey) )
			{
				nextKey = AomMapNamingServiceString.Next(nextKey, NamingServicePattern);
				NamingServiceCounter++;
			}
			NamingServiceCounter++;
			return nextKey;
		}

		public override string ToString()
		{
			return Xml;
		}
	}
}
