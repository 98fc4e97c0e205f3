/*
 * Holds ApplicationGroupReference elements keyed by each element's Group string.
 * ManufactureInstance builds the map, either through a configured subclass or directly with
 * case-insensitive keys, then calls Reset and attaches a fresh AomArray as its ArrayView. Element
 * creation goes through ApplicationGroupReference.ManufactureInstance. NextKey produces unused
 * "New Item (n)" names from NamingServiceCounter.
 */
using System;
using System.Reflection;
using System.Xml;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Generic;

namespace Seldavo.AM {
	/// <summary>
	///  Class ApplicationGroupReferenceDictionary 
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.ApplicationGroupReferenceDictionary")]
	public class ApplicationGroupReferenceDictionary : AomMap<string, ApplicationGroupReference> {
		// constants, globals, and helpers
		public static string AomStaticSchemaClassName = "AM.ApplicationGroupReferenceDictionary";
		public static Assembly SubClassAssembly;
		public static string SubClassName;
		public static string NamingServicePattern="New Item (*)";
		protected ulong NamingServiceCounter;
		// end of constants, globals, and helpers
		// constructors
		protected ApplicationGroupReferenceDictionary() {
			// The key is the Group property, which SetKeyProperty and GetKeyProperty write and
			// read, so an element's key and its Group value stay the same string.
			SetKey( "Group" );
		}
		// methods
		protected override void SetKeyProperty( AomObjectBase o, object value) {
			((ApplicationGroupReference)o).Group = (string) value; 
		}
		protected override object GetKeyProperty( AomObjectBase o ) {
			return ((ApplicationGroupReference)o).Group;
		}
		protected override AomObjectBase ManufactureElementInstance() {
			return ApplicationGroupReference.ManufactureInstance();
		}
		public ApplicationGroupReferenceDictionary( IEqualityComparer<string> theComparer ) : base (theComparer) { 
			SetKey( "Group" );
		}
		// object manufacturing
		public static ApplicationGroupReferenceDictionary ManufactureInstance() {
			ApplicationGroupReferenceDictionary obj = null;
			if( SubClassAssembly!=null && SubClassName!=null && SubClassName.Length>0 ) {
				Type type = SubClassAssembly.GetType( SubClassName );
				// The subclass's static ManufactureInstance is called by reflection with the
				// single argument false; anything that is not an
				// ApplicationGroupReferenceDictionary becomes null and triggers the exception
				// below.
				obj = type.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false} ) as ApplicationGroupReferenceDictionary;
			} else {
				// Keys compare with invariant culture and ignore case, so "Admins" and "admins"
				// are the same key here.
				obj=new ApplicationGroupReferenceDictionary(StringComparer.InvariantCultureIgnoreCase);
			}
			if( obj == null ) {
				throw new AomApplicationException("ERROR: Failed to create an instance of class ApplicationGroupReferenceDictionary");
			}
			obj.Reset();
			AomArray<ApplicationGroupReference> inArray = AomArray<ApplicationGroupReference>.ManufactureInstance(true);
			obj.ArrayView = inArray;
			return obj;
		}

		/// <summary>
		/// Property AomSchemaClassName.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName {
			get {
				return  "AM.ApplicationGroupReferenceDictionary";
			}
		}

		/// <summary>
		/// Property AomSchemaDefinition.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition {
			get {
				return  AMSchema.Definition;
			}
		}

		protected override void ResetNamingServiceCounter() {
			NamingServiceCounter = 1;
		}
		/// <summary>
		/// With the counter at 1 and no "New Item (1)" in the map, this returns "New Item (1)" and
		/// leaves the counter at 2. Each name already taken is passed to
		/// AomMapNamingServiceString.Next and bumps the counter once more.
		/// </summary>
		protected override string NextKey() {
			string result = NamingServicePattern;
			result = result.Replace("*", NamingServiceCounter.ToString());
			while( m_collection.ContainsKey(result) ) {
				result = AomMapNamingServiceString.Next(result, NamingServicePattern);
				++NamingServiceCounter;
			}
			++NamingServiceCounter;
			return result;
		}
		public override string ToString() {
			return Xml;
		}
	}
}
