/*
 * Stores ApplicationGroup objects in an AomMap keyed by each group's Path. ManufactureInstance
 * either delegates to a configured subclass or builds a map that compares paths case-insensitively
 * with invariant rules. It then resets the map and attaches a new AomArray as its ArrayView. New
 * elements come from ApplicationGroup.ManufactureInstance. NextKey produces unused placeholder
 * paths from NamingServicePattern and NamingServiceCounter.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.IO;

using ValroTro.Aom;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;

using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;

namespace Brisafen.AM
{
	[Serializable]
	[AomXmlClass(FullyQualifiedName = "AM.ApplicationGroupDictionary")]
	public class ApplicationGroupDictionary : AomMap<string, ApplicationGroup>
	{
		public static string AomStaticSchemaClassName = "AM.ApplicationGroupDictionary";

		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		/// <summary>
		/// The '*' is replaced with NamingServiceCounter, so a first generated key on an empty map
		/// is "New Group (1)".
		/// </summary>
		public static string NamingServicePattern = "New Group (*)";
		protected ulong NamingServiceCounter = 1;

		#region Constructors
		protected ApplicationGroupDictionary() : base()
		{
			// Entries are keyed by the group's Path, which GetKeyProperty reads and SetKeyProperty
			// writes.
			SetKey( "Path" );
		}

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
			return(AomObjectBase)ApplicationGroup.ManufactureInstance();
		}

		public ApplicationGroupDictionary( IEqualityComparer<string> theComparer) : base(theComparer)
		{
			SetKey( "Path" );
		}
		#endregion

		public static ApplicationGroupDictionary ManufactureInstance()
		{
			ApplicationGroupDictionary result = null;
			if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
				Type t = SubClassAssembly.GetType( SubClassName );
				// A subclass result of the wrong type becomes null through the as cast and leads
				// to the exception below.
				result = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[]{false} ) as ApplicationGroupDictionary;
				if ( result == null )
				{
				}
			}
			else
			{
				// Paths that differ only in letter case map to the same entry.
				result = new ApplicationGroupDictionary( StringComparer.InvariantCultureIgnoreCase );
			}
			if ( result == null )
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class ApplicationGroupDictionary");
			}
			// Reset runs first; then every dictionary returned here gets its own new
			// AomArray<ApplicationGroup> view.
			result.Reset();
			AomArray<ApplicationGroup> p;
			p= AomArray<ApplicationGroup>.ManufactureInstance( true );
			result.ArrayView = p;
			return result;
		}

		[Category( "Aom Schema Definition" )]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.ApplicationGroupDictionary";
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
		/// A candidate that is already present is replaced through AomMapNamingServiceString.Next,
		/// and the counter rises once per collision. The counter also rises once more before the
		/// key is returned, so the next call starts past the number just used.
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
