/*
 * A dictionary of FileExtension objects keyed by their Name, which by default compares keys
 * case-insensitively using the invariant culture. ManufactureInstance builds an instance either
 * through a configured subclass found by reflection or directly, then resets it and attaches a
 * fresh AomArray as its array view. NextKey creates unused names for new elements by filling a
 * counter into the "New Ext(*)" pattern.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Generic;

namespace AM 
{ 
	#region FileExtensionDictionary
	[Serializable]
	[AomXmlClass(FullyQualifiedName = "AM.FileExtensionDictionary")]
	public  class FileExtensionDictionary : ValroTro.Aom.Generic.AomMap<string, FileExtension> 
	{
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;
		public static string AomStaticSchemaClassName = "AM.FileExtensionDictionary";

		/// <summary>
		/// The key property is set to "Name" so that the GetKeyProperty and SetKeyProperty
		/// overrides below read and write that property.
		/// </summary>
		protected  FileExtensionDictionary() : base() { this.SetKey("Name"); }
		protected override void SetKeyProperty(ValroTro.Aom.AomObjectBase o, 
 object value) { ((FileExtension)o).Name = (string)value; }
		protected override object GetKeyProperty(ValroTro.Aom.AomObjectBase o) { return ((FileExtension)o).Name; }
		protected override ValroTro.Aom.AomObjectBase ManufactureElementInstance() { return(FileExtension.ManufactureInstance()); }
		public  FileExtensionDictionary(IEqualityComparer<string> theComparer) : base(theComparer) { this.SetKey("Name"); }
		public static FileExtensionDictionary ManufactureInstance()
		{
			FileExtensionDictionary theObject = null;

			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				System.Type subClassType = SubClassAssembly.GetType(SubClassName);
				// The subclass must expose a static ManufactureInstance that takes one bool; if
				// its result is not a FileExtensionDictionary, the as-cast yields null and the
				// check below throws.
				theObject = subClassType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] {false}) as FileExtensionDictionary;
			}
			else
			{
				theObject = new FileExtensionDictionary(StringComparer.InvariantCultureIgnoreCase);
			}

			if(theObject == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class FileExtensionDictionary");
			}

			// Both creation paths are reset and given a new array view, so a subclass instance
			// gets the same setup as a direct one.
			theObject.Reset();
			AomArray<FileExtension> theArray = AomArray<FileExtension>.ManufactureInstance(true);
			theObject.ArrayView = theArray;

			return(theObject);
		}
		public static string NamingServicePattern = "New Ext(*)";

		
		#region Extensions
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get { return "AM.FileExtensionDictionary"; }
		}
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get { return AMSchema.Definition; }
		}
		protected override void ResetNamingServiceCounter()
		{
			this.NamingServiceCounter = 1;
		}
		protected override string NextKey()
		{
			string theNewElementsKey = FileExtensionDictionary.NamingServicePattern;
			theNewElementsKey = theNewElementsKey.Replace("*", this.NamingServiceCounter.ToString());

			// If the first candidate is already a key, the candidate is advanced and the counter
			// bumped until a free key is found.
			while(this.m_collection.ContainsKey(theNewElementsKey))
				{
					theNewElementsKey = AomMapNamingServiceString.Next(theNewElementsKey, FileExtensionDictionary.NamingServicePattern);
					this.NamingServiceCounter++;
				}

			// Example: in an empty map with the counter at 1, this returns "New Ext(1)" and leaves
			// the counter at 2 for the next call.
			this.NamingServiceCounter++;
			return(theNewElementsKey);
		}
				
		protected ulong NamingServiceCounter; // used by naming service

		#endregion
		#region Standard Methods
		public override string ToString()
		{
			return (this.Xml);
		}

		#endregion
	}
	#endregion // FileExtensionDictionary
}
