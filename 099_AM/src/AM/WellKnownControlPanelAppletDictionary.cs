/*
 * Holds WellKnownControlPanelApplet items in a map keyed by each applet's Path string.
 * ManufactureInstance uses a configured subclass found by reflection when one is set, and
 * otherwise builds a map with invariant-culture, case-insensitive key comparison. Either way the
 * map is Reset and given a new AomArray as its ArrayView. NextKey generates unused keys of the
 * form "New Item (n)" from NamingServiceCounter.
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
	[AomXmlClassAttribute(FullyQualifiedName="AM.WellKnownControlPanelAppletDictionary")]
	public class  WellKnownControlPanelAppletDictionary : AomMap< string , WellKnownControlPanelApplet >
	{
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;
		protected   ulong NamingServiceCounter = 0;
		public static string AomStaticSchemaClassName = "AM.WellKnownControlPanelAppletDictionary";
			public static string NamingServicePattern = "New Item (*)";
		 /// <summary>
		 /// Keys live on the elements: assigning a key writes the applet's Path and reading a key
		 /// returns Path.
		 /// </summary>
		 protected override void SetKeyProperty(AomObjectBase o, object value) {((WellKnownControlPanelApplet)o).Path = (string)value;}
		 protected override object GetKeyProperty(AomObjectBase o) { return ((WellKnownControlPanelApplet)o).Path;}
		 /// <summary>
		 /// Both constructors register Path as the key property; only the one that takes a comparer
		 /// is public.
		 /// </summary>
		 protected   WellKnownControlPanelAppletDictionary() { SetKey("Path");}
		 protected override AomObjectBase ManufactureElementInstance() { return (WellKnownControlPanelApplet.ManufactureInstance());}
		  public WellKnownControlPanelAppletDictionary( System.Collections.Generic.IEqualityComparer< string> theComparer) :base(theComparer) {SetKey("Path");}
		 public static WellKnownControlPanelAppletDictionary ManufactureInstance() {
			WellKnownControlPanelAppletDictionary ReturnObject = null;
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type asmType = SubClassAssembly.GetType(SubClassName);
				ReturnObject = asmType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { false }) as WellKnownControlPanelAppletDictionary;
				if(ReturnObject == null)
				{
				}
			}
			else
			{
				  // With this comparer, keys that differ only in letter case, such as "Panel" and
				  // "panel", count as one entry.
				  ReturnObject = new WellKnownControlPanelAppletDictionary(StringComparer.InvariantCultureIgnoreCase);
			}
			if(ReturnObject == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class WellKnownControlPanelAppletDictionary");
			}
			ReturnObject.Reset();
			 AomArray< AM.WellKnownControlPanelApplet> theArray = AomArray< AM.WellKnownControlPanelApplet>.ManufactureInstance(true);
			ReturnObject.ArrayView = theArray;
			return ReturnObject;
		}
		[System.ComponentModel.Category("Aom Schema Definition")] public override string AomSchemaClassName {get {return "AM.WellKnownControlPanelAppletDictionary";}}
		[System.ComponentModel.Category("Aom Schema Definition")] public override Definition AomSchemaDefinition {get {return AMSchema.Definition;}}
		/// <summary>
		/// After a reset, the next generated key starts from "New Item (1)".
		/// </summary>
		protected override void ResetNamingServiceCounter() { NamingServiceCounter = 1;}
		/// <summary>
		/// Example: a counter of 4 yields "New Item (4)". Each collision replaces the candidate via
		/// AomMapNamingServiceString.Next and adds 1 to the counter. The final increment leaves the
		/// counter one past the last try, e.g. 5 when the first try is free.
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
	} // end class WellKnownControlPanelAppletDictionary
} // end namespace AM
