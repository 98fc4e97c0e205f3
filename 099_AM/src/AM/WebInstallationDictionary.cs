/*
 * Holds WebInstallation objects in a map keyed by each item's Path string. ManufactureInstance
 * either hands creation to a configured subclass found by reflection, or builds a map whose keys
 * compare with invariant-culture, case-insensitive rules. In both cases it then resets the map and
 * attaches a fresh AomArray as its ArrayView. NextKey makes unused keys from NamingServicePattern
 * by advancing NamingServiceCounter, which ResetNamingServiceCounter sets back to 1.
 */
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using System.Security.Cryptography;
using System.DirectoryServices;
using Microsoft.Win32;
using System;
using System.IO;
using System.Reflection;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;

namespace AM {
	/// <summary>
	/// Class Version: 15.0.154.0
	/// Schema Version: 15.0.154.0
	/// </summary>
	[System.Serializable]
	[AomXmlClassAttribute(FullyQualifiedName="AM.WebInstallationDictionary")]
	public class  WebInstallationDictionary : AomMap< string , WebInstallation >
	{
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;
		protected   ulong NamingServiceCounter = 0;
		public static string AomStaticSchemaClassName = "AM.WebInstallationDictionary";
			public static string NamingServicePattern = "New Item (*)";
		 /// <summary>
		 /// The key is stored on the element itself, so setting a key writes the item's Path and
		 /// reading one returns Path; the cast fails for any object that is not a WebInstallation.
		 /// </summary>
		 protected override void SetKeyProperty(AomObjectBase o, object value) {((WebInstallation)o).Path = (string)value;}
		 protected override object GetKeyProperty(AomObjectBase o) { return ((WebInstallation)o).Path;}
		 protected   WebInstallationDictionary() { SetKey("Path");}
		 protected override AomObjectBase ManufactureElementInstance() { return (WebInstallation.ManufactureInstance());}
		  public WebInstallationDictionary( System.Collections.Generic.IEqualityComparer< string> theComparer) :base(theComparer) {SetKey("Path");}
		 public static WebInstallationDictionary ManufactureInstance() {
			WebInstallationDictionary ReturnObject = null;
			// A subclass is used only when both the assembly and a non-empty type name are set;
			// otherwise the default comparer treats keys such as "/App" and "/app" as the same
			// entry.
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type asmType = SubClassAssembly.GetType(SubClassName);
				ReturnObject = asmType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { false }) as WebInstallationDictionary;
				if(ReturnObject == null)
				{
				}
			}
			else
			{
				  ReturnObject = new WebInstallationDictionary(StringComparer.InvariantCultureIgnoreCase);
			}
			if(ReturnObject == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class WebInstallationDictionary");
			}
			// Both creation paths reach this point, so a subclass instance is also Reset and given
			// a new array view.
			ReturnObject.Reset();
			 AomArray< AM.WebInstallation> theArray = AomArray< AM.WebInstallation>.ManufactureInstance(true);
			ReturnObject.ArrayView = theArray;
			return ReturnObject;
		}
		[System.ComponentModel.Category("Aom Schema Definition")] public override string AomSchemaClassName {get {return "AM.WebInstallationDictionary";}}
		[System.ComponentModel.Category("Aom Schema Definition")] public override Definition AomSchemaDefinition {get {return AMSchema.Definition;}}
		protected override void ResetNamingServiceCounter() { NamingServiceCounter = 1;}
		/// <summary>
		/// Example: with the counter at 1 the first candidate is "New Item (1)". If that key
		/// exists, one call to Next produces the following candidate and the counter becomes 2.
		/// Once a free key is found, the counter is bumped again to 3 before returning.
		/// </summary>
		protected override string NextKey() {
			string ReturnString = NamingServicePattern;
			ReturnString = ReturnString.Replace("*",NamingServiceCounter.ToString());
			// Loop through till we get to the next number that is not used
			while (m_collection.ContainsKey(ReturnString))
			{
				ReturnString = AomMapNamingServiceString.Next(ReturnString, NamingServicePattern);
				NamingServiceCounter++;
			}
			NamingServiceCounter++;
			return ReturnString;
		}
		public override String ToString() { return Xml;}
	} // end class WebInstallationDictionary
} // end namespace AM
