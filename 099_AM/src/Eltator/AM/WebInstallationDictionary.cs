/*
 * Keyed collection of WebInstallation items indexed by their Path. It is built through
 * ManufactureInstance, which compares keys case-insensitively, resets the map and attaches a fresh
 * AomArray as its ArrayView. NextKey generates unused names from NamingServicePattern, using
 * NamingServiceCounter.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.ComponentModel;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Transactions;
namespace Eltator.AM
{
	[Serializable()]
	[AomXmlClass(FullyQualifiedName = "AM.WebInstallationDictionary")]
	public class WebInstallationDictionary : AomMap<string, WebInstallation>
	{
		#region "Static"
		public static Assembly SubClassAssembly = null;
		public static string SubClassName = null;
		public static string AomStaticSchemaClassName = "AM.WebInstallationDictionary";
		/// <summary>
		/// The '*' is replaced by the current counter value.
		/// </summary>
		public static string NamingServicePattern = "New Item (*)";
		public static WebInstallationDictionary ManufactureInstance()
		{
			WebInstallationDictionary aoReturn = null;
			
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
				var subClass = SubClassAssembly.GetType(SubClassName);
			
				// A subclass factory receives a single false argument, unlike the parameterless
				// factory WebInstallation uses.
				aoReturn = subClass.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object [] { false }) as WebInstallationDictionary;
			} else {
				// With InvariantCultureIgnoreCase, paths that differ only in letter case, such as
				// "A" and "a", count as the same key.
				aoReturn = new Eltator.AM.WebInstallationDictionary(StringComparer.InvariantCultureIgnoreCase);
			}
			
			
			if (aoReturn == null) {
	 			throw new AomApplicationException("ERROR: Failed to create an instance of class WebInstallationDictionary");
			}
			
			
			aoReturn.Reset();
			// ArrayView is assigned after Reset on every instance, including instances made by a
			// subclass.
			AomArray<WebInstallation> v = AomArray<WebInstallation>.ManufactureInstance(true);
			
			aoReturn.ArrayView = v;
			return aoReturn;
		}
		#endregion
		#region "Static_AomSchema"
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName 
		{ 
			get { return AomStaticSchemaClassName; }
		}
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition 
		{ 
			get { return AMSchema.Definition;}
		}
		#endregion
		#region "Dictionary"
		/// <summary>
		/// Both constructors key items by Path; this one does not pass a comparer to the base
		/// class.
		/// </summary>
		protected WebInstallationDictionary()
		{
			SetKey("Path");
		}
		protected override void SetKeyProperty(AomObjectBase o, Object value)
		{
			((WebInstallation)o).Path = (string) value;		
		}
		protected override Object GetKeyProperty(AomObjectBase o)
		{
			return((WebInstallation)o).Path;
		}
		protected override AomObjectBase ManufactureElementInstance()
		{
			return WebInstallation.ManufactureInstance();
		}
		protected override void ResetNamingServiceCounter()
		{
			NamingServiceCounter = 1;
		}
		protected override string NextKey()
		{
			// For example, a counter of 1 gives "New Item (1)". If that key is taken, Next derives
			// another candidate and the counter rises. Once a free key is found, the counter
			// advances once more, so the next call starts past it.
			string theKey = (string)NamingServicePattern;
			theKey = theKey.Replace("*",NamingServiceCounter.ToString());
			while (m_collection.ContainsKey(theKey) == true)
			{
				theKey = AomMapNamingServiceString.Next(theKey, NamingServicePattern);
				NamingServiceCounter++;
			}
			NamingServiceCounter++;
			return theKey;
		}

		public override string ToString()
		{
			return Xml;
		}
		#endregion

		#region "NamingService"
		/// <summary>
		/// Stays 0 until ResetNamingServiceCounter sets it to 1.
		/// </summary>
		protected ulong NamingServiceCounter;
		#endregion
		
		public WebInstallationDictionary(IEqualityComparer<string> theComparer):base(theComparer)
		{
			SetKey("Path");
		}

	}
}
